/*
 * Keeps a single table screen. EnterStage reuses and shows an existing instance, or builds one
 * from the Resources prefab under MainRoot and picks the seated or spectator panel from
 * CommonData.WindID. OffStage clears the instance before the base teardown, and the Instance
 * setter destroys an older live object when a second one is assigned.
 */
using UnityEngine;

/// <summary>
/// 牌桌界面：玩家视角或旁观视角的牌桌、出牌区、计时器与聊天气泡。
/// </summary>
public class GameUI : BaseUI
{
    static GameUI _instance;

    public static GameUI Instance
    {
        get { return _instance; }
        private set
        {
            // Only assigning a live object over another live one reaches this branch; setting null
            // on exit passes straight through.
            if (_instance && value)
            {
                Debug.LogError("more than 1 GameUI instance now!");
                Destroy(_instance.gameObject);
            }
            _instance = value;
        }
    }

    public FirstPersonGamePanel FirstPersonGamePanel;
    public TopdownGamePanel TopdownGamePanel;
    public CardPool CardPool;
    public GameTimer GameTimer;
    public CardsRecyclePool CardsRecyclePool;
    public MultiSeatChatCloudContainer GameChatCloudContainer;
    public UIPlayTween PlayTween;
    public UILabel LblMultiple;

    protected override void Release() { }

    static GameObject Prefab { get { return Resources.Load("UI/GameUI") as GameObject; } }

    public static GameUI EnterStage()
    {
        if (Instance)
        {
            Instance.gameObject.SetActive(true);
            return Instance;
        }
        var prefab = Prefab;
        // A missing prefab returns null and leaves Instance unchanged.
        if (!prefab) return null;
        Instance = PrefabHelper.InstantiateAndReset<GameUI>(prefab, MainRoot.UIParent);
        // 旁观者（无座位）用俯视牌桌
        Instance.FirstPersonGamePanel.gameObject.SetActive(CommonData.WindID >= 0);
        Instance.TopdownGamePanel.gameObject.SetActive(CommonData.WindID < 0);
        Instance.OnStage();
        return Instance;
    }

    public override void OffStage()
    {
        Instance = null;
        base.OffStage();
    }

    public static void ExitStage()
    {
        if (Instance)
        {
            Instance.OffStage();
        }
    }

    /// <summary>
    /// 显示翻倍
    /// </summary>
    public void ShowMultipleFrame(int multiple)
    {
        LblMultiple.text = "x" + multiple;
        TweenScale.Begin(LblMultiple.gameObject, 0.3f, Vector3.one);
    }
}
