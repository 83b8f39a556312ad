/*
 * Singleton MonoBehaviour that drives the central countdown label and per-player arc indicators on
 * top of BaseTimer. Static entry points go through Instance and do nothing when no instance
 * exists. ShowCenterTimer records the starting time, starts BaseTimer's countdown and toggles the
 * arcs, while Tick updates the label and plays a hurry sound in the last third.
 */
using System.Linq;
using UnityEngine;

/// <summary>
/// 管理锄大地中显示的所有计时器
/// </summary>
public class GameTimer : BaseTimer
{
    private static GameTimer _instance;
    public static GameTimer Instance
    {
        get { return _instance; }
        private set
        {
            // A second live instance is logged but still replaces the first, so the latest Awake
            // wins.
            if (_instance && value)
            {
                Debug.LogError("more than 1 GameTimer instance now!");
            }
            _instance = value;
        }
    }

    private float _oriTime;     //计时器初始时间

    public UILabel LblCenterTimer;      //中央显示的簸箕数字倒计时
    public GameObject[] clockArrows;    //四个面的白色指示弧线


    private void Awake()
    {
        Instance = this;
    }

    void OnDestroy()
    {
        // Clear the static reference only if it still points here, so destroying a stale duplicate
        // leaves the active instance registered.
        if (_instance == this)
        {
            _instance = null;
        }
    }

    protected override void Tick(int intLeftTime)
    {
        // D2 pads to two digits, e.g. 7 shows as 07.
        LblCenterTimer.text = string.Format("{0:D2}", intLeftTime);
        LblCenterTimer.gameObject.SetActive(true);
        //倒数计时快时，加入计时音效

        if (intLeftTime < _oriTime * 0.33f)
        {
            AudioManager.PlayOneShot(AudioManager.Instance.hurryChupai);
        }

    }

    public override void PauseTimer()
    {
        base.PauseTimer();
        AudioManager.Stop(AudioManager.Instance.hurryChupai);
    }

    #region 计时器控制方法
    /// <summary>
    /// 
    /// 游戏中央的倒计时器
    /// </summary>
    /// <param name="time">倒计时秒数</param>
    /// <param name="figsToTick">要同时显示的人物指示弧线ID</param>
    public static void ShowCenterTimer(float time, params int[] figsToTick)
    {
        if (!Instance)
        {
            return;
        }

        bool[] bShowFig = new bool[_instance.clockArrows.Length];
        for (int i = 0; i < bShowFig.Length; i++)
        {
            bShowFig[i] = false;
        }
        foreach (int i in figsToTick)
        {
            // Negative IDs are skipped, so callers can pass -1 for no arc.
            if (i >= 0 ) bShowFig[i] = true;
        }

        ShowCenterTimer(time, bShowFig);

    }

    //新接口
    public static void ShowCenterTimer(float leftTime, bool[] isFigShows)
    {
        if (!Instance) return;

            if (!Instance.gameObject.activeSelf) Instance.gameObject.SetActive(true);
            // Stored before StartTick so Tick compares against this countdown's length rather than
            // the previous one.
            Instance._oriTime = leftTime;
            Instance.StartTick(leftTime);

            for (int figID = 0; figID < Instance.clockArrows.Length; figID++)
            {
                // isFigShows needs at least as many entries as clockArrows.
                Instance.clockArrows[figID].SetActive(isFigShows[figID]);
            }

    }

    public static void HideInterface()
    {
        if (Instance)
        {
            Instance.HideTimer();
        }
    }

    public static void HideClockArrows()
    {
        if (!Instance)
        {
            return;
        }
        foreach (GameObject clockArrow in Instance.clockArrows)
        {
            clockArrow.SetActive(false);
        }
        // HideTimer is not called here, so the countdown itself is not stopped.
        Instance.LblCenterTimer.gameObject.SetActive(false);
    }

    public static void HideClockArrow(int figID)
    {
        if (Instance)
        {
            Instance.clockArrows[figID].SetActive(false);
        }
    }

    public static void HideClockArrowPauseIfNoneActive(int figID)
    {
        if (!Instance) return;

        Instance.clockArrows[figID].SetActive(false);
        // Once the last arc's own active flag is off, the whole timer is hidden.
        if (Instance.clockArrows.All(x => !x.activeSelf))
        {
            Instance.HideTimer();
        }
    }
    #endregion
}
