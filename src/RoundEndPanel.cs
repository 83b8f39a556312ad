/*
 * Shows the end of a round. For each of the four finishing positions it fills one slot with
 * nickname, rank name, signed score and money change, and an optional multiplier, then shows which
 * rank each team plays next from our team's side. A countdown label ticks once a second through
 * InvokeRepeating until HideCountdown or DidGetReady stops it. The ready button sends a Ready
 * packet to the local game or to the hall server, depending on StateManager.IsLocal.
 */
using System.Linq;
using Assets.Scripts.Communication;
using Assets.Scripts.Communication.UpperPart;
using Assets.Scripts.UI.Foreground;
using UnityEngine;
using User = Assets.Scripts.Communication.Proto.User;

/// <summary>
/// 一局结束：按名次显示四人的得分、金币和双方下局打几，准备进入下一局。
/// </summary>
public class RoundEndPanel : BaseTempSingletonPanel
{
    #region Singleton

    private static RoundEndPanel _instance;

    public static RoundEndPanel Instance
    {
        get { return _instance; }
        private set
        {
            // The older object is destroyed only when both the old and the new value are live, so
            // the null assigned in OnDestroy passes straight through.
            if (_instance && value)
            {
                Debug.LogError("more than 1 RoundEndPanel instance now!");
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
        get { return Resources.Load("UI/Foreground/RoundEndPanel") as GameObject; }
    }

    public static void Load()
    {
        if (Instance)
            MainRoot.FocusPanel(Instance);
        else if (Prefab)
            MainRoot.ShowPanel(Prefab);

        // Initialize runs on every Load, so a refocused panel also gets its ready button back and
        // its countdown hidden.
        if (Instance)
            Instance.Initialize();
    }

    public static void UnloadInterface()
    {
        if (Instance)
            Instance.Unload();
    }

    #endregion

    static readonly string[] RankNames = { "头游", "二游", "三游", "末游" };

    /// <summary>
    /// 按名次排列的四行
    /// </summary>
    public MySlot[] Slots;
    public UILabel LblOurHost;
    public UILabel LblTheirHost;
    public UILabel LblCountdown;
    public GameObject BtnReady;

    int _leftTime;
    bool _kickOut;

    protected override void Initialize()
    {
        BtnReady.SetActive(true);
        HideCountdown();
    }

    /// <summary>
    /// Usernames1..4 are the finishing order; winds gives their nicknames.
    /// </summary>
    public void Show(BRoundEnd cmd, User[] winds)
    {
        var usernames = new[] { cmd.Username1, cmd.Username2, cmd.Username3, cmd.Username4 };
        var scores = new[] { cmd.Score1, cmd.Score2, cmd.Score3, cmd.Score4 };
        var moneys = new[] { cmd.Money1, cmd.Money2, cmd.Money3, cmd.Money4 };
        for (var i = 0; i < 4; i++)
        {
            // Users are matched by username among the seat users, with null seats skipped; an
            // unmatched name falls back to the raw username.
            var user = winds.FirstOrDefault(u => u != null && u.Username == usernames[i]);
            var slot = Slots[i];
            slot.LblNickname.text = user == null ? usernames[i] : NicknameFrame.GetVipNicknameString(user.Vip, user.Nickname);
            slot.LblScoreName.text = RankNames[i];
            // "+0;-0;0" signs each value: 12 shows "+12", -5 shows "-5" and 0 shows "0".
            slot.LblAddExp.text = scores[i].ToString("+0;-0;0");
            slot.LblAddMoney.text = moneys[i].ToString("+0;-0;0");
            slot.GrpMultiple.SetActive(cmd.HasTotalMultiple);
            // Without a multiple, the label is cleared as well as its group being hidden.
            slot.LblMultiple.text = cmd.HasTotalMultiple ? "x" + cmd.TotalMultiple : "";
        }
        // OurTeam 1 maps team 1's next host to our side; any other value treats us as team 2.
        var ourHost = CommonData.OurTeam == 1 ? cmd.NextTeam1Host : cmd.NextTeam2Host;
        var theirHost = CommonData.OurTeam == 1 ? cmd.NextTeam2Host : cmd.NextTeam1Host;
        LblOurHost.text = "我方打" + StatsPanel.HostName(ourHost);
        LblTheirHost.text = "对方打" + StatsPanel.HostName(theirHost);
    }

    /// <summary>
    /// 未准备倒计时，kickOut时提示到时将被请出
    /// </summary>
    public void ShowCountdown(int leftTime, bool kickOut)
    {
        _leftTime = leftTime;
        _kickOut = kickOut;
        LblCountdown.gameObject.SetActive(true);
        // Cancelling first keeps repeated calls from stacking timers; the first tick runs at once,
        // then once each second.
        CancelInvoke("TickCountdown");
        InvokeRepeating("TickCountdown", 0, 1);
    }

    void TickCountdown()
    {
        LblCountdown.text = _kickOut ? _leftTime + "秒后未准备将被请出" : _leftTime.ToString();
        // The count stops at 0: a start of 3 shows 3, 2, 1, 0, 0… until the countdown is hidden.
        if (_leftTime > 0)
            _leftTime--;
    }

    public void HideCountdown()
    {
        CancelInvoke("TickCountdown");
        LblCountdown.gameObject.SetActive(false);
    }

    public void DidGetReady()
    {
        BtnReady.SetActive(false);
        HideCountdown();
    }

    public void OnReadyClick()
    {
        var ready = new Ready(1);
        if (StateManager.IsLocal)
            LocalGameRequest.Instance.Send(ready);
        else
            HRequester.Instance.Send(ready);
    }
}
