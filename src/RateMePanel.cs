/*
 * Rating prompt panel kept as a single instance, with the same load, focus and unload flow as the
 * other temporary panels, plus analytics events when it starts and when the player chooses to
 * rate.
 */
using Com.Calvalin.Unity.Plugin;
using UnityEngine;

/// <summary>
/// 这个Panel设计为在一个专门的Scene下面运行.
/// </summary>
public class RateMePanel : BaseTempSingletonPanel
{
    private const string key = "LastShownRateRoundCount";

    private static RateMePanel _instance;

    public static RateMePanel Instance
    {
        get { return _instance; }
        private set
        {
            if (_instance && value)
            {
                Debug.LogError("more than 1 RateMePanel instance now!");
                Destroy(_instance.gameObject);
            }
            _instance = value;
        }
    }

    private void Awake()
    {
        Instance = this;
    }

    protected override void OnDestroy()
    {
        Instance = null;
        base.OnDestroy();
    }

    static GameObject Prefab
    {
        get { return Resources.Load("UI/Foreground/RateMePanel") as GameObject; }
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
        else
        {
            return;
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

    /// <summary>
    /// 最后一次弹出的时候，玩家参加的round数量。
    /// </summary>
    public static int LastShownRateVersion
    {
        // Stored in PlayerPrefs so it survives restarts; it reads 0 when nothing has been stored
        // yet.
        get { return PlayerPrefs.GetInt(key, 0); }
        set { PlayerPrefs.SetInt(key, value); }
    }

    private void Start()
    {
        // Logged once per instance, when Unity runs Start.
        CalvalinAnalysis.Instance.OnEvent("rateme_show");
    }

    public void GotoRate()
    {
        // The panel is unloaded before the event is logged; this method itself opens no rating
        // page.
        UnloadInterface();
        CalvalinAnalysis.Instance.OnEvent("rateme_gotorate");
    }
}
