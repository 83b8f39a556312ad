/*
 * Runs the entrance screen shown before the hall. EnterStage creates a single instance from a
 * prefab, Refresh fills its labels from StateManager and CommonData, and the click handlers open
 * panels, send analytics events or start a login. Other code can call the static RefreshInterface
 * at any time: with no live instance, the request is kept in a static flag that Update consumes
 * once an instance exists. Enterprise builds show a server IP field. OnSetIpClick resets login
 * state, reconnects to the entered server and sends the client version once connected, and the
 * enterprise login paths here call it before they send a login request.
 */
using UnityEngine;
using System;
using System.Reflection.Emit;
using System.Collections.Generic;
using Assets.Scripts;
using Assets.Scripts.Communication;
using Data;
using Assets.Scripts.Communication.UpperPart;
using Assets.Scripts.Communication.Proto;
using Pb = Assets.Scripts.Communication.Proto;
using System.Linq;
using Com.Calvalin.Unity.Plugin;
using System.Globalization;
using Evterel.Math;
using ClientVersion = Assets.Scripts.Communication.UpperPart.ClientVersion;
using PLogin = Assets.Scripts.Communication.UpperPart.PLogin;
using VersionResult = Assets.Scripts.Communication.UpperPart.VersionResult;
using VisitorLogin = Assets.Scripts.Communication.UpperPart.VisitorLogin;

/// <summary>
/// 进厅主界面。
/// </summary>
public class EntranceUI : BaseUI
{
    static EntranceUI _instance;

    /// <summary>
    /// Assigning a second live instance logs an error and destroys the older GameObject before
    /// replacing it. Assigning null only clears the reference.
    /// </summary>
    public static EntranceUI Instance {
        get { return _instance; }
        private set
        {
            if (_instance && value)
            {
                Debug.LogError("more than 1 EntranceUI instance now!");
                Destroy(_instance.gameObject);
            }
            _instance = value;
        }
    }


    //=========View==========

    public UIButton BtnEnterHall;
    public UILabel LblNickname;

    public UILabel LblLocalMoney;

    public UILabel LblUserType;

    public UISprite SprHeadIcon;

    public GameObject GrpForChestObtained;
    public GameObject GrpForChestNotObtained;
    public UILabel LblTreasureChestLeftCount;

    public GameObject BtnInvite;

    public GameObject BtnQuit;
    public UILabel LblSoftwareVersion;


    //-----EventHandler------
    protected override void Release() { }

    //=========工厂方法==========
    static GameObject Prefab { get { return Resources.Load("UI/EntranceUI") as GameObject; } }

    /// <summary>
    /// Reuses and reactivates a live instance instead of instantiating again. Returns null when the
    /// prefab cannot be loaded from Resources, so callers must handle a missing screen.
    /// </summary>
    public static EntranceUI EnterStage()
    {
        if (Instance)
        {
            Instance.gameObject.SetActive(true);
            return Instance;
        }
        var p = Prefab;
        if (!p) return null;
        Instance = p.InstantiateAndReset<EntranceUI>(MainRoot.UIParent);
        Instance.OnStage();

        return Instance;
    }

    public override void OffStage()
    {
        // Cleared before the base teardown so that a later EnterStage builds a fresh instance
        // instead of reactivating this one.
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

    void Start()
    {
        Refresh();

        // The quit button is removed on iOS and for one sale channel.
        if (Application.platform == RuntimePlatform.IPhonePlayer || ClientInfoHolder.Instance.SaleChannel == SaleChannelEnum.Xiaomi)
        {
            Destroy(BtnQuit);
        }

        // Marks in PlayerPrefs that the entrance has run at least once; the value is only ever
        // raised from 0 to 1.
        if (PlayerPrefs.GetInt("EntranceHasFirstRunGame", 0) != 1)
        {
            PlayerPrefs.SetInt("EntranceHasFirstRunGame", 1);
        }
        ShowBillboardIfHasAndSuitable ();
        // Enterprise builds show the IP group and put the cached or default player-server address
        // into the input, which OnSetIpClick later reads back.
        if (ClientInfoHolder.IsEnterprise)
        {
            GrpEnterprise.SetActive(true);
            GrpNonEnterprise.SetActive(false);
            ServerAddressManager.UseCachedOrDefaultPAddress();
            IptSetIp.value = ServerAddressManager.CurPServerAddr;
        }
        else
        {
            GrpEnterprise.SetActive(false);
            GrpNonEnterprise.SetActive(true);
        }
        LblSoftwareVersion.text = (ClientInfoHolder.IsEnterprise ? "企业版" : "当前版本 ")+ ClientInfoHolder.Instance.SoftwareVersion;
    }

    void OnDestroy()
    {
        BillboardPanel.UnloadInterface();
    }

    /// <summary>
    /// Static so the show interval survives the screen being destroyed and recreated. Negative
    /// infinity lets the very first check pass.
    /// </summary>
    static float _lastShowBillboardTime = float.NegativeInfinity;
    /// <summary>
    /// Shows the billboard if have new and configs and this.
    /// </summary>
    public void ShowBillboardIfHasAndSuitable()
    {
        // 1200 seconds, so the billboard pops up at most once every 20 minutes of real time, even
        // across new instances.
        if (Time.realtimeSinceStartup - _lastShowBillboardTime > 1200f)      //间隔太短不弹
        {
            var board = CommonData.CurrentConfigs == null ? null : CommonData.CurrentConfigs.Billboard;
            // Needs loaded configs, a board with content, a live entrance instance and no
            // billboard already open.
            if (board != null && board.HasContent && Instance && !BillboardPanel.Instance)
            {
                // A board missing either its timestamp or its validity never expires. Otherwise it
                // expires Timestamp + Validity milliseconds after MathConst.JavaDateTimeOrigin;
                // for example, Timestamp 1000 and Validity 500 expire 1500 ms after that origin.
                if (!board.HasTimestamp || !board.HasValidity ||
                   DateTime.Now < MathConst.JavaDateTimeOrigin.AddMilliseconds(board.Timestamp + board.Validity))
                {
                    _lastShowBillboardTime = Time.realtimeSinceStartup;
                    BillboardPanel.Load();
                }
            }
        }
    }

    static bool _refreshNow;
    static bool _justShowedFirstRecharge;
    public void Refresh()
    {
        // Clearing the flag first means a pending RefreshInterface request is satisfied by this
        // call.
        _refreshNow = false;
        RefreshNetworkState();
        RefreshUserInfo();
        RefreshTreasureChest();
    }

    void RefreshNetworkState()
    {
        // The hall button is usable only while logged in; DidLogIn and DidLogout set the same flag
        // directly.
        if (StateManager.IsLoggedIn)
        {
            BtnEnterHall.isEnabled = true;
        }
        else
        {
            BtnEnterHall.isEnabled = false;
        }
    }

    void RefreshUserInfo()
    {
        // Three display states: logged out, logged in without user data (asks the user to log in
        // again), and a normal user with a VIP-styled nickname and a money label.
        if (!StateManager.IsLoggedIn)
        {
            LblNickname.text = "...";
            LblLocalMoney.text = null;
        }
        else if (CommonData.MyUser == null)
        {
            LblNickname.text = "错误，请重新登录";
            LblLocalMoney.text = null;
        }
        else
        {
            LblNickname.text = NicknameFrame.GetVipNicknameString(CommonData.MyUser.Vip,CommonData.MyUser.Nickname);
                	LblLocalMoney.text = CurrencyHelper.GetPriceLabel(CommonData.MyUser.Money, CurrencyHelper.CurrencyType.Jindan);
        }
        // The type label maps each login type to a status text and uses a fallback text for
        // unknown types. When logged out, the whole string is replaced rather than appended.
        string typeStr = "状态：";
        if (StateManager.IsLoggedIn)
        {
            switch (CommonData.Type)
            {
                case UserType.Account:
                    typeStr += "已注册";
                    break;
                case UserType.DeviceVisitor:
                    typeStr += "游客";
                    break;
                case UserType.Weibo:
                    typeStr += "微博登录";
                    break;
                case UserType.QQ:
                    typeStr += "QQ登录";
                    break;
                case UserType.Renren:
                    typeStr += "人人网登录";
                    break;
                case UserType.Weixin:
                    typeStr += "微信登录";
                    break;
                default:
                    typeStr += "幽灵";
                    break;
            }
        }
        else
        {
            typeStr = "未登录";
        }
        LblUserType.text = typeStr;
        if (SprHeadIcon)
        {
            // A missing user or Sex 0 gives the default head icon; any other value gives the other
            // icon.
            SprHeadIcon.spriteName = ((CommonData.MyUser == null || CommonData.MyUser.Sex == 0) ? "headicon-default" : "headicon-m");
        }
    }

    void Update()
    {
        // Picks up a refresh requested through RefreshInterface while no instance existed.
        if (_refreshNow) Refresh();
    }


    public static void RefreshInterface() { if (Instance) Instance.Refresh(); else _refreshNow = true; }

    /// <summary>
    /// 刷新宝箱
    /// </summary>
    public void RefreshTreasureChest()
    {
        // Clamped at zero: needing 10 rounds with 7 played shows 3, while 12 played gives 0 and
        // switches to the obtained group.
        var leftCount = Mathf.Max(0, CommonData.TreasureChestNeedRoundCount - CommonData.TreasureChestRoundCount);
        if (leftCount > 0)
        {
            GrpForChestNotObtained.SetActive(true);
            LblTreasureChestLeftCount.text = leftCount.ToString(CultureInfo.InvariantCulture);

            GrpForChestObtained.SetActive(false);
        }
        else
        {
            GrpForChestNotObtained.SetActive(false);
            GrpForChestObtained.SetActive(true);
        }
    }

    //-----View Event Handler------

    public void OnBillboardBtnClick()
    {
        CalvalinAnalysis.Instance.OnEvent("entrance_click_billboard", null);
        // The button toggles the billboard, closing it if open; it ignores the 20-minute interval
        // used by ShowBillboardIfHasAndSuitable.
        if (BillboardPanel.Instance)
        {
            BillboardPanel.UnloadInterface();
        }
        else
        {
            BillboardPanel.Load();
        }
    }

    public void OnEditUserInfoBtnClick()
    {
		if (StateManager.IsLoggedIn)
		{
			UserInfoPanel.Load();
		}
    }
    public void OnSwitchAccountBtnClick()
    {
		// In enterprise builds a logged-out user is first reconnected to the server in the IP
		// field before the switch-account panel opens.
		if (!StateManager.IsLoggedIn && ClientInfoHolder.IsEnterprise)
		{
			OnSetIpClick();
		}
        SwitchAccountPanel.Load();
    }


    public void OnEnterHallBtnClick()
    {
        // A click while logged out starts a login attempt instead of entering the hall.
        if (!StateManager.IsLoggedIn)
        {
            DidEnterHallClickButNotLoggedIn();
            return;
        }
        LoadingMask.StartLoading();
        // The character type is set before the state change so the hall and person panels
        // refreshed next see the player role.
        CommonData.Character = CharacterType.Player;
        MainRoot.Goto(MainRoot.UIStateName.Hall);
        HallPanel.RefreshInterface();
        PersonInfoPanel.RefreshInterface();
        // A user of type 1 whose nickname still begins with the generated visitor prefix is asked
        // to choose a nickname.
        if (CommonData.MyUser != null && CommonData.MyUser.Type == 1 && CommonData.MyUser.Nickname.StartsWith("游客"))
        {
            GenerateNicknamePanel.Load();
        }

        BillboardPanel.UnloadInterface();
        if (CommonData.MyUser != null)
        {
            // Adding 1 keeps the logarithm defined for new users: 0 rounds logs "0.0" and 99
            // rounds logs log10(100) = "2.0".
            long rc = CommonData.MyUser.RoundCount+1;
            CalvalinAnalysis.Instance.OnEvent("entrance_enterhall",
                new Dictionary<string, object>() { { "roundcountlog10", Mathf.Log10(rc).ToString("0.0") } }
            );
        }
    }
    public void OnLocalPlayBtnClick()
    {
        // The event records whether the user was logged in; local play starts either way.
        CalvalinAnalysis.Instance.OnEvent("entrance_localplay", new Dictionary<string, object>() {
            {"loggedin",StateManager.IsLoggedIn}
        });
        LocalGameRequest.StartLocalTableServer();
    }

    public void DidLogout()
    {
        BtnEnterHall.isEnabled = false;
    }
    public void DidLogIn()
    {

        BtnEnterHall.isEnabled = true;
    }

    public void OnVipBtnClick()
    {
    }

    public void OnSettingsBtnClick()
    {
        SettingsPanel.Load();
    }

    public void OnHelpBtnClick()
    {
        HelpPanel.Load();
    }

    public void OnKefuBtnClick()
    {
        MessageBoxPanel.Load(string.Format("微信公众号：爱掼蛋\n客服QQ：{0}\n粉丝QQ群：{1}",CommonData.QQ,CommonData.QQGroup));
    }

    public void OnContinueLoginBtnClick()
    {
        // Returns early only when a release config exists and explicitly disables VIP. A missing
        // config or an unset flag still opens the panel.
        if (CommonData.ReleaseConfig != null && CommonData.ReleaseConfig.HasEnableVip && !CommonData.ReleaseConfig.EnableVip)
        {
            return;
        }
        // The reward config request is sent first, then the panel is opened.
        HRequester.Instance.Send(new RequestLoginRewardConfig());
        ContinueLoginPanel.Load();
    }

    public void OnTreasureChestBtnClick()
    {
        TreasureChestInfoPanel.Load();
    }

    public void OnQuitBtnClick()
    {
        CalvalinAnalysis.Instance.OnEvent("entrance_click_quit", null);
        ConfirmLogoutPanel.Load();
    }

    public void OnDevInfoClick()
    {
        // Shows the sale channel and Setting.version in a toast.
        string info = "SaleChannel=" + ClientInfoHolder.Instance.SaleChannel;
        info += "\nVersion=" + Setting.version;

        Toast.CreateToast(info);
    }

    #region 快速默认登录方法
    /// <summary>
    /// Same flow as OnEnterHallBtnClick with the presenter role, but without the loading mask, the
    /// nickname prompt or the analytics event.
    /// </summary>
    public void OnPresenterEnterHallClick()
    {
        if (!StateManager.IsLoggedIn)
        {
            DidEnterHallClickButNotLoggedIn();
            return;
        }
        CommonData.Character = CharacterType.Presenter;
        MainRoot.Goto(MainRoot.UIStateName.Hall);
        HallPanel.RefreshInterface();
        PersonInfoPanel.RefreshInterface();
    }

    public void OnWatcherEnterHallClick()
    {
        if (!StateManager.IsLoggedIn)
        {
            DidEnterHallClickButNotLoggedIn();
            return;
        }
        CommonData.Character = CharacterType.Watcher;
        MainRoot.Goto(MainRoot.UIStateName.Hall);
        HallPanel.RefreshInterface();
        PersonInfoPanel.RefreshInterface();
    }

    /// <summary>
    /// Shared by the enter-hall buttons when logged out. Enterprise builds reconnect and log in as
    /// a visitor; other builds show a toast and retry the cached user's login.
    /// </summary>
    void DidEnterHallClickButNotLoggedIn()
    {
        if (ClientInfoHolder.IsEnterprise)
        {
            OnSetIpClick();
            // Random.Range with int bounds excludes the maximum, so the suffix is a seven-digit
            // number from 1000000 to 9999998.
            var randomName = "游客" + UnityEngine.Random.Range(1000000, 9999999);
            PRequester.Instance.Send(new VisitorLogin(randomName, Setting.DeviceUID));
        }
        else
        {
            Toast.CreateErrorToast("正在尝试登录，请稍候");
            MainController.LoginAsCachedUser();
        }
    }
    #endregion
	public UnityEngine.GameObject GrpEnterprise;
	public UnityEngine.GameObject GrpNonEnterprise;
	public UIInput IptSetIp;
	public void OnSetIpClick(){
		// Order matters: login state and cached data are reset and the screen redrawn before the
		// address is taken from IptSetIp and the client connects to it.
		StateManager.State.TransitionTo(new StateManager.NotLoggedIn());
		CommonData.ClearAll();
		RefreshInterface();
		ServerAddressManager.UpdatePServerIP(IptSetIp.value, null);
		PServerClient.Instance.InitAndConnect(ServerAddressManager.CurPServerAddr, ServerAddressManager.PlayerServerPort);
		// Set before the version request goes out, so the version result does not start a login on
		// its own; the caller sends its own login instead.
		VersionResult.DontAutoLogin=true;
		// The first lambda is the condition polled by the coroutine, and the second sends the
		// client version once the player server reports a connection.
		CoroutineManager.StartCoroutineOverrideOld("TryConnectPServer", () =>
			{
				return PServerClient.Instance.HasConnectedToServer;
			}, () =>
				{
					PRequester.Instance.Send(new ClientVersion(Setting.version));
				});
	}
	/// <summary>
	/// LoginW1 to LoginW6 each reconnect through OnSetIpClick and then send a PLogin with a fixed
	/// account.
	/// </summary>
	public void LoginW1(){
		OnSetIpClick();
		PRequester.Instance.Send(new PLogin("w1", "w"));
	}
	public void LoginW2(){
		OnSetIpClick();
		PRequester.Instance.Send(new PLogin("w2", "w"));
	}
	public void LoginW3(){
		OnSetIpClick();
		PRequester.Instance.Send(new PLogin("w3", "w"));
	}
	public void LoginW4(){
		OnSetIpClick();
		PRequester.Instance.Send(new PLogin("w4", "w"));
	}
	public void LoginW5(){
		OnSetIpClick();
		PRequester.Instance.Send(new PLogin("w5", "w"));
	}
	public void LoginW6(){
		OnSetIpClick();
		PRequester.Instance.Send(new PLogin("w6", "w"));
	}

	public override bool OnEscapeClick ()
	{
		// Escape on this screen always opens the logout confirmation and returns true.
		CalvalinAnalysis.Instance.OnEvent("entrance_esc", null);
		ConfirmLogoutPanel.Load();
		return true;
	}
}
