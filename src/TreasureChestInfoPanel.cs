/*
 * Singleton panel showing the treasure chest description and round progress from CommonData. Awake
 * subscribes Refresh to DataRefresher's round-count event and OnDestroy unsubscribes, so the
 * progress follows updates while the panel lives. Opening checks the remaining rounds: if any
 * remain it shows how many, otherwise it sends RequestAward with AwardCode and closes the panel.
 */
using Assets.Scripts.Communication;
using UnityEngine;
using RequestAward = Assets.Scripts.Communication.UpperPart.RequestAward;

/// <summary>
/// 宝箱：说明和进度（TreasureChestData），打满局数后开启领奖（TreasureChestReward）。
/// </summary>
public class TreasureChestInfoPanel : BaseTempSingletonPanel
{
    #region Singleton

    private static TreasureChestInfoPanel _instance;

    public static TreasureChestInfoPanel Instance
    {
        get { return _instance; }
        private set
        {
            // The older object is destroyed only when both values are live.
            if (_instance && value)
            {
                Debug.LogError("more than 1 TreasureChestInfoPanel instance now!");
                Destroy(_instance.gameObject);
            }
            _instance = value;
        }
    }

    private void Awake()
    {
        Instance = this;
        DataRefresher.Instance.RefreshTreasureChestRoundCountHandler += Refresh;
    }

    protected override void OnDestroy()
    {
        // Without this, DataRefresher would keep calling Refresh on a destroyed panel.
        DataRefresher.Instance.RefreshTreasureChestRoundCountHandler -= Refresh;
        Instance = null;
        base.OnDestroy();
    }

    private static GameObject Prefab
    {
        get { return Resources.Load("UI/Foreground/TreasureChestInfoPanel") as GameObject; }
    }

    public static void Load()
    {
        if (Instance)
        {
            MainRoot.FocusPanel(Instance);
        }
        else if (Prefab)
        {
            MainRoot.ShowPanel(Prefab);
        }
        if (Instance)
        {
            Instance.Initialize();
        }
    }

    public static void UnloadInterface()
    {
        if (Instance)
        {
            Instance.Unload();
        }
    }

    #endregion

    /// <summary>
    /// 开宝箱时RequestAward的代码
    /// </summary>
    public const string AwardCode = "treasurechest";

    public UILabel LblInfo;
    public UILabel LblProgress;

    protected override void Initialize()
    {
        Refresh();
    }

    void Refresh()
    {
        LblInfo.text = CommonData.TreasureChestInfo;
        // 3 rounds played of 5 needed shows "3/5".
        LblProgress.text = string.Format("{0}/{1}", CommonData.TreasureChestRoundCount, CommonData.TreasureChestNeedRoundCount);
    }

    public void OnOpenClick()
    {
        // With 5 needed and 3 played, 2 are left and the request is blocked; counts at or past the
        // need give 0 or less and go on.
        var left = CommonData.TreasureChestNeedRoundCount - CommonData.TreasureChestRoundCount;
        if (left > 0)
        {
            Toast.CreateErrorToast(string.Format("再玩{0}局才能开启宝箱哦", left));
            return;
        }
        HRequester.Instance.Send(new RequestAward(AwardCode));
        // The panel closes as soon as the request is sent, without waiting for a reply.
        UnloadInterface();
    }
}
