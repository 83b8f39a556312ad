/*
 * Drives client start-up and the connect-and-login cycle, then rebuilds the hall or game screens
 * when the player enters or rejoins a table. The cycle is a state machine held in
 * ConnectLoginState. It connects to the P server, sends the client version, downloads missing hint
 * pictures, logs in on P as an account or a visitor, then connects to the H server and sends
 * HLogin. Each network callback advances the state only when it arrives in the expected state; in
 * any other running state it restarts the cycle. UpdateCL runs every frame and restarts any state
 * that lasts longer than its timeout, measured from _curStateStartTime, which every transition
 * resets. The login credentials are kept in _curLoginUsername and _curLoginPassword and are read
 * only after the version step.
 */
using Assets.Scripts;
using Assets.Scripts.Communication;
using Assets.Scripts.Communication.Proto;
using Assets.Scripts.Communication.UpperPart;
using Assets.Scripts.Data.Helpers;
using Assets.Scripts.UI.Foreground;
using Com.Calvalin.Unity.Plugin;
using Facade;
using UnityEngine;
using System.Collections;
using Data;
using VersionResult = Assets.Scripts.Communication.UpperPart.VersionResult;
using PLoginResult = Assets.Scripts.Communication.UpperPart.PLoginResult;
using VisitorLoginResult = Assets.Scripts.Communication.UpperPart.VisitorLoginResult;
using HLoginResult = Assets.Scripts.Communication.UpperPart.HLoginResult;
using BHuanGongPoker = Assets.Scripts.Communication.UpperPart.BHuanGongPoker;
using BHuanGongRequest = Assets.Scripts.Communication.UpperPart.BHuanGongRequest;
using BJinGongPoker = Assets.Scripts.Communication.UpperPart.BJinGongPoker;
using BJinGongRequest = Assets.Scripts.Communication.UpperPart.BJinGongRequest;
using BJinGongResult = Assets.Scripts.Communication.UpperPart.BJinGongResult;
using ChuPaiResult = Assets.Scripts.Communication.UpperPart.ChuPaiResult;
using HLogin = Assets.Scripts.Communication.UpperPart.HLogin;
using PLogin = Assets.Scripts.Communication.UpperPart.PLogin;
using VisitorLogin = Assets.Scripts.Communication.UpperPart.VisitorLogin;

/// <summary>
/// A single scene-wide instance, reached through the static Instance. It is registered as a
/// lifecycle listener so that GoForeground and GoBackground can be called on it.
/// </summary>
public class MainController : MonoBehaviour, LifeCycle.LifeCycleListener
{
    /// <summary>
    /// Seconds, used in two places: as the start-up grace period before Update may retry a cached
    /// login, and as the per-state limit in UpdateCL after which the cycle restarts.
    /// </summary>
    const float CLTimeOut = 10f;

    public HttpPIPManager HttpConfigManager;

    [SerializeField]
    public GameObject PresenterControlPanel;

    private string _lastXiaomiID;

    public static MainController Instance {get; private set;}
	/// <summary>
	/// Instance is set in Awake, which Unity runs before any Start in the scene, so other objects
	/// can use it from their own Start. Enterprise builds show the presenter panel; SyncWindsData
	/// hides it again once the local user is found in a seat.
	/// </summary>
	protected void Awake () 
	{
		Instance = this;
	    if (ClientInfoHolder.IsEnterprise)
	    {
            // Chooses the P server address before any login starts, because ForceStartCLCycle
            // connects to ServerAddressManager.CurPServerAddr.
            ServerAddressManager.UseCachedOrDefaultPAddress();
            PresenterControlPanel.SetActive(true);
	    }
	    else
	    {
	        PresenterControlPanel.SetActive(false);
	    }
	    LifeCycle.Instance.AddLifeCycListener(this);
	}

    private void Start()
    {
        // The launch screen comes first; FinishLaunch switches to the entrance screen after the
        // splash delay.
        MainRoot.Goto(MainRoot.UIStateName.Launch);

        // Records the current version as seen, so the next run of the same version takes the else
        // branch.
        if (Setting.IsANewVersion)
        {
            Debug.Log("第一次运行该版本ver" + Setting.version);
            Setting.RefreshLastVersion();
        }
        else
        {
            Debug.Log("版本ver" + Setting.version + "，不是第一次运行该版本");
        }

        Screen.sleepTimeout = SleepTimeout.NeverSleep;//长时间不触摸屏幕也不会进入待机模式

        if (LaunchUI.Instance)
        {
            // The countdown is display only; the real screen switch is timed by FinishLaunch
            // below.
            LaunchUI.Instance.ShowCountdown(3);
        }

        StartCoroutine(FinishLaunch(2.5f));

        WechatShare.Instance.RegisterApp("YOUR_WECHAT_APP_ID");
        CalvalinAnalysis.Instance.Init("YOUR_ANALYTICS_APP_KEY", ClientInfoHolder.Instance.SaleChannel.ToString());
    }

    /// <summary>
    /// Waits splashTime seconds, starts the cached login, switches to the entrance screen and
    /// applies the saved music and sound settings.
    /// </summary>
    private IEnumerator FinishLaunch(float splashTime)
    {
        yield return new WaitForSeconds(splashTime);

        if (ClientInfoHolder.Instance.Test)
        {
            // In test mode the P server address is replaced before LoginAsCachedUser starts
            // connecting.
            ServerAddressManager.UpdatePServerIP(ClientInfoHolder.Instance.IP);
        }

        LoginAsCachedUser();

        MainRoot.Goto(MainRoot.UIStateName.Entrance);

        if (Setting.MusicOn)
        {
            MusicManager.Instance.TuneMusicSmoothly(1f);
        }

        // Sound effects and NGUI volume are set together from the same setting, either full (1) or
        // muted (0).
        AudioManager.Instance.TurnSound(Setting.AudioOn ? 1 : 0);
        NGUITools.soundVolume = Setting.AudioOn ? 1 : 0;
    }

	// Update is called once per frame
	void Update ()
	{
        // Outside test mode, once 10 seconds have passed since start-up, this retries the cached
        // login. It does so when neither server is connected, nobody is logged in, the game is not
        // local and the cycle is idle. The frame test is true only on frames 100, 600, 1100 and so
        // on, so a retry can start at most once every 500 frames, not every frame.
        if (!ClientInfoHolder.Instance.Test)
        {
            if (Time.realtimeSinceStartup > CLTimeOut)
            {
                if (!PServerClient.Instance.HasConnectedToServer&&!HServerClient.Instance.HasConnectedToServer)
                {
                    if (!StateManager.IsLoggedIn && !StateManager.IsLocal &&
                        Time.frameCount % 500 == 100 && !PServerClient.Instance.HasConnectedToServer
                        && ConnectLoginState == ConnectLoginStateEnum.NotStart)
                    {
                        LoginAsCachedUser();
                    }
                }
            }
        }
        // Runs every frame, in test mode as well, so the timeouts of a running cycle are enforced
        // there too.
        UpdateCL();
    }

    private void OnApplicationQuit()
    {
    }

    /// <summary>
    /// The current step of the connect-and-login cycle. NotStart means idle: either fully logged in
    /// or not connected at all.
    /// </summary>
    public ConnectLoginStateEnum ConnectLoginState;
    /// <summary>
    /// Realtime at which the current state began. UpdateCL measures timeouts from it, so every
    /// transition resets it.
    /// </summary>
    float _curStateStartTime;
    /// <summary>
    /// Seconds allowed for hint picture downloads before login continues without them.
    /// </summary>
    const float DownloadHintPicTimeOut = 60;
    /// <summary>
    /// Connection callback. A P connection is expected only in InitPServer, where it sends the
    /// client version; an H connection is expected only in InitHServer, where it sends HLogin with
    /// the stored username and token. A connection that arrives in any other running state restarts
    /// the cycle. In NotStart it is ignored, so after a reconnect from DisConnectToServer only that
    /// method's own HLogin is sent.
    /// </summary>
    public void ConnectedToServer(NetworkManager.ServerEnum serverCode)
    {      
        Debug.Log("ConnectedToServer(" + serverCode);

        switch (serverCode)
        {
            case NetworkManager.ServerEnum.P:
                if (ConnectLoginState == ConnectLoginStateEnum.InitPServer)
                {
                    // PConnected is passed through at once; ClientVersion is the state that waits
                    // for VersionResult.
                    ConnectLoginState = ConnectLoginStateEnum.PConnected;
                    ConnectLoginState = ConnectLoginStateEnum.ClientVersion;
                    _curStateStartTime = Time.realtimeSinceStartup;

                    PRequester.Instance.Send(new Assets.Scripts.Communication.UpperPart.ClientVersion(Setting.version));
                }
                else if (ConnectLoginState != ConnectLoginStateEnum.NotStart)
                {
                    ForceStartCLCycle();
                }
                break;
            case NetworkManager.ServerEnum.H:
                if (ConnectLoginState == ConnectLoginStateEnum.InitHServer)
                {
                    ConnectLoginState = ConnectLoginStateEnum.HConnected;
                    ConnectLoginState = ConnectLoginStateEnum.HLogin;
                    _curStateStartTime = Time.realtimeSinceStartup;
                    HRequester.Instance.Send(new HLogin(CommonData.Username, CommonData.Token));
                }
                else if (ConnectLoginState != ConnectLoginStateEnum.NotStart)
                {
                    ForceStartCLCycle();
                }
                break;
        }
    }

    /// <summary>
    /// Only an H failure is handled here: the user falls back to not logged in, the hall connection
    /// is closed and the entrance screen is shown. A P failure is left to UpdateCL, whose timeout
    /// restarts the cycle if one is running.
    /// </summary>
    public void CannotConnectToServer(NetworkManager.ServerEnum serverCode)
    {
        Debug.LogWarning("CannotConnectToServer(" + serverCode);

        switch (serverCode)
        {
            case NetworkManager.ServerEnum.P:
                break;
            case NetworkManager.ServerEnum.H:
                StateManager.State.TransitionTo(new StateManager.NotLoggedIn());
                HServerClient.Instance.Close();
                MainRoot.Goto(MainRoot.UIStateName.Entrance);
                EntranceUI.RefreshInterface();
                break;
        }
    }

    /// <summary>
    /// When the H server is lost, the client reconnects outside the login cycle. Once
    /// HasConnectedToServer turns true, it sends HLogin again with the stored username and token.
    /// The waiting coroutine is keyed by the name TryConnectHServer. P disconnects are ignored
    /// here.
    /// </summary>
    public void DisConnectToServer(NetworkManager.ServerEnum serverCode)
    {
        Debug.LogWarning("DisConnectToServer(" + serverCode);
        switch (serverCode)
        {
            case NetworkManager.ServerEnum.P:
                break;
            case NetworkManager.ServerEnum.H:
                HServerClient.Instance.InitAndConnect(ServerAddressManager.HallServerIP,
                            ServerAddressManager.HallServerPort);
                CoroutineManager.StartCoroutineOverrideOld("TryConnectHServer",
                    () => HServerClient.Instance.HasConnectedToServer,
                    () =>
                    {
                        HRequester.Instance.Send(new HLogin(CommonData.Username, CommonData.Token));
                    });
                break;
        }
    }

    /// <summary>
    /// Each panel is refreshed through a static call. UserInfoPanel is refreshed only when an
    /// instance exists.
    /// </summary>
    public void RefreshMyInfo()//刷新界面上我自己的信息
    {
        EntranceUI.RefreshInterface();
        PersonInfoPanel.RefreshInterface();
        FirstPersonGamePanel.RefreshPlayersInterface();
        if (UserInfoPanel.Instance)
        {
            UserInfoPanel.Instance.Refresh();
        }
    }

    /// <summary>
    /// Per-frame timeout watchdog. In VersionResult the picture download gets 60 seconds, after
    /// which the user is warned and login goes on without the pictures. Any other running state
    /// gets 10 seconds, then a toast and a full restart. For example, if a PLogin sent at 30.0 s
    /// gets no answer, the cycle restarts just after 40.0 s.
    /// </summary>
    void UpdateCL()
    {
        if (ConnectLoginState == ConnectLoginStateEnum.VersionResult)    //下载图片
        {
            if (Time.realtimeSinceStartup - _curStateStartTime > DownloadHintPicTimeOut) //图片下载超时的话，走不下去
            {
                Debug.LogWarning("图片没有下载完，自动开始登录");
                AlertDialog.Load("更新内容下载未完成，部分界面可能无法正常显示！", "确定");
                DidFinishDownloadHintPic();
            }
        }
        else if (ConnectLoginState != ConnectLoginStateEnum.NotStart) //连接登录异常监控
        {  
            if (Time.realtimeSinceStartup - _curStateStartTime > CLTimeOut)
            {
                Toast.CreateErrorToast("连接异常 正在重试\n请确保网络顺畅\n如有问题，可点击[FFFF00]在线客服[-]");
                ForceStartCLCycle();     //超时重连
            }
        }
    }

    /// <summary>
    /// Credentials for the current cycle. When the username is null or empty, visitor login is
    /// used.
    /// </summary>
    string _curLoginUsername;
    string _curLoginPassword;

    /// <summary>
    /// Starts the cycle, or redirects it to new credentials. When idle, it stores them and starts.
    /// When running with identical credentials, it does nothing, so repeated calls don't restart.
    /// Up to ClientVersion the new credentials are only stored, because DidFinishDownloadHintPic
    /// first reads them after the version step. Later states restart the cycle so that the new
    /// account is used. The &lt;= test depends on the declaration order of ConnectLoginStateEnum.
    /// </summary>
    public void Login(string username, string password)
    {
        if (ConnectLoginState == ConnectLoginStateEnum.NotStart)
        {
            _curLoginUsername = username;
            _curLoginPassword = password;
            ForceStartCLCycle();
            return;
        }
        else
        {
            if (_curLoginUsername == username && _curLoginPassword == password)
            {
                return;
            }
        }//账户切换时的特殊处理

        if (ConnectLoginState <= ConnectLoginStateEnum.ClientVersion)
        {
            _curLoginUsername = username;
            _curLoginPassword = password;

            return;
        }

        _curLoginUsername = username;
        _curLoginPassword = password;
        ForceStartCLCycle();
    }

    /// <summary>
    /// With null credentials, DidFinishDownloadHintPic chooses visitor login; two visitor calls in
    /// a row count as identical credentials.
    /// </summary>
    public void VisitorLogin()
    {
        Login(null, null);
    }

    /// <summary>
    /// Marks the cycle idle, which stops the UpdateCL timeouts and makes stray callbacks be
    /// ignored. Open connections are left as they are.
    /// </summary>
    public void StopCLCycle()
    {
        Debug.Log("终止连接登录循环@" + Time.realtimeSinceStartup);
        ConnectLoginState = ConnectLoginStateEnum.NotStart;
        _curStateStartTime = Time.realtimeSinceStartup;
    }

    /// <summary>
    /// Restarts from the first step: sets InitPServer, closes any hall connection, then connects to
    /// the P server. ConnectedToServer continues the chain from there.
    /// </summary>
    void ForceStartCLCycle()
    {
        Debug.Log("开始连接登录循环@" + Time.realtimeSinceStartup);
        ConnectLoginState = ConnectLoginStateEnum.InitPServer;
        _curStateStartTime = Time.realtimeSinceStartup;

        HServerClient.Instance.Close();

        PServerClient.Instance.InitAndConnect(ServerAddressManager.CurPServerAddr, ServerAddressManager.PlayerServerPort);
    }

    /// <summary>
    /// Counters shared with the download callbacks. The total counts only pictures that are not
    /// already on disk.
    /// </summary>
    int _picTotalCountToDownload;
    int _picCountDownloaded;

    /// <summary>
    /// Answer to ClientVersion. Each hint picture URL is saved under its file name; files already
    /// present are skipped, and each missing one is downloaded. Each download's callback updates
    /// the progress panel and, on the last completion, moves on to login. For example, 3 URLs with
    /// 1 file cached give a total of 2, progress 0.5 after the first callback, and login after the
    /// second. A failed download deletes any partial file, so a later cycle downloads it again.
    /// </summary>
    public void DidReceive(VersionResult cmd)
    {
        if (ConnectLoginState == ConnectLoginStateEnum.ClientVersion)
        {
            ConnectLoginState = ConnectLoginStateEnum.VersionResult;
            _curStateStartTime = Time.realtimeSinceStartup;

            _picCountDownloaded = 0;
            _picTotalCountToDownload = 0;

            if (cmd.HintPicUrls != null && cmd.HintPicUrls.UrlList != null)
            {
                var urllist = cmd.HintPicUrls.UrlList;

                foreach (string url in urllist)
                {
                    string picName = System.IO.Path.GetFileName(url);

                    string savedPath = RemotePicturesConfigManager.GetSavedPicPath(picName);
                    if (System.IO.File.Exists(savedPath))
                    {
                        continue;
                    }
                    _picTotalCountToDownload++;

                    DownloadMgr.Instance.DownloadFile(url, savedPath, (DownloadMgr.DownloadResult result) =>
                    {           
                        _picCountDownloaded++;
                   
                        if (PicDownloadPanel.Instance)
                        {
                            PicDownloadPanel.Instance.Progress = 1f * _picCountDownloaded / _picTotalCountToDownload;
                        }

                        if (result.StatusCode != 200)
                        {
                            if (System.IO.File.Exists(savedPath))
                            {
                                System.IO.File.Delete(savedPath);
                            }

                            Debug.LogWarning("Download Pic failed.StatusCode:" + result.StatusCode + ",Url:" + result.Url);
                        }

                        if (_picCountDownloaded >= _picTotalCountToDownload)
                        {
                            DidFinishDownloadHintPic();
                        }
                    });
                }
            }

            // Zero means every listed picture was cached or no list was sent, so login starts at
            // once.
            if (_picTotalCountToDownload == 0)
            {
                DidFinishDownloadHintPic();
            }
            else
            {
                PicDownloadPanel.Load();
            }
        }
        else if (ConnectLoginState != ConnectLoginStateEnum.NotStart)
        {
            ForceStartCLCycle();
        }
    }

    /// <summary>
    /// Also called from the download timeout and from late download callbacks. The state check
    /// means that repeat calls only close the panel. An empty username chooses visitor login with a
    /// generated name: a fixed prefix plus a random integer from Range(1000000, 9999999), whose
    /// upper bound is excluded, so it always has seven digits. The device id is sent with it.
    /// </summary>
    public void DidFinishDownloadHintPic()
    {
        PicDownloadPanel.UnloadInterface();

        if (ConnectLoginState == ConnectLoginStateEnum.VersionResult)
        {
            if (string.IsNullOrEmpty(_curLoginUsername))
            {
                ConnectLoginState = ConnectLoginStateEnum.PVisitorLogin;
                _curStateStartTime = Time.realtimeSinceStartup;
                string visitorName = "游客" + UnityEngine.Random.Range(1000000, 9999999);
                PRequester.Instance.Send(new VisitorLogin(visitorName, Setting.DeviceUID));
            }
            else
            {
                ConnectLoginState = ConnectLoginStateEnum.PLogin;
                _curStateStartTime = Time.realtimeSinceStartup;
                PRequester.Instance.Send(new PLogin(_curLoginUsername, _curLoginPassword));
            }
        }
    }

    /// <summary>
    /// Answer to PLogin or to a visitor login. OK in either state moves to InitHServer and opens a
    /// fresh hall connection. A failed account login falls back to visitor login.
    /// P_LOGIN_NO_HALL_SERVER, and failures during visitor login, leave the state unchanged, so
    /// UpdateCL restarts the cycle after 10 seconds. In any other running state the cycle restarts
    /// at once.
    /// </summary>
    public void DidReceive(PLoginResult cmd)
    {
        if (ConnectLoginState == ConnectLoginStateEnum.PLogin)
        {
            switch ((ResultType)cmd.Result)
            {
                case ResultType.OK:
                    // PLoginResult is passed through; InitHServer is the state that
                    // ConnectedToServer waits for.
                    ConnectLoginState = ConnectLoginStateEnum.PLoginResult;
                    ConnectLoginState = ConnectLoginStateEnum.InitHServer;

                    _curStateStartTime = Time.realtimeSinceStartup;

                    HServerClient.Instance.Close();
                    HServerClient.Instance.InitAndConnect(ServerAddressManager.HallServerIP,
                        ServerAddressManager.HallServerPort);

                    break;

                case ResultType.P_LOGIN_NO_HALL_SERVER:

                    break;

                default:
                    ConnectLoginState = ConnectLoginStateEnum.PLoginResult;
                    ConnectLoginState = ConnectLoginStateEnum.PVisitorLogin;
                    _curStateStartTime = Time.realtimeSinceStartup;

                    string visitorName = "游客" + UnityEngine.Random.Range(1000000, 9999999);
                    PRequester.Instance.Send(new VisitorLogin(visitorName, Setting.DeviceUID));
                    break;
            }
        }
        else if (ConnectLoginState == ConnectLoginStateEnum.PVisitorLogin)
        {
            switch ((ResultType)cmd.Result)
            {
                case ResultType.OK:

                    ConnectLoginState = ConnectLoginStateEnum.PLoginResult;
                    ConnectLoginState = ConnectLoginStateEnum.InitHServer;

                    _curStateStartTime = Time.realtimeSinceStartup;

                    HServerClient.Instance.Close();
                    HServerClient.Instance.InitAndConnect(ServerAddressManager.HallServerIP,
                        ServerAddressManager.HallServerPort);

                    break;

                case ResultType.P_LOGIN_NO_HALL_SERVER:

                    break;

                default:
                    break;
            }
        }
        else if (ConnectLoginState != ConnectLoginStateEnum.NotStart)
        {
            ForceStartCLCycle();
        }
    }

    /// <summary>
    /// Takes the same OK path as PLoginResult. A failure keeps PVisitorLogin until the UpdateCL
    /// timeout restarts the cycle.
    /// </summary>
    public void DidReceive(VisitorLoginResult cmd)
    {
        if (ConnectLoginState == ConnectLoginStateEnum.PVisitorLogin)
        {
            var res = (ResultType)cmd.Result;
            switch (res)
            {
                case ResultType.OK:

                    ConnectLoginState = ConnectLoginStateEnum.PLoginResult;
                    ConnectLoginState = ConnectLoginStateEnum.InitHServer;

                    _curStateStartTime = Time.realtimeSinceStartup;

                    HServerClient.Instance.Close();
                    HServerClient.Instance.InitAndConnect(ServerAddressManager.HallServerIP,
                        ServerAddressManager.HallServerPort);

                    break;

                default:
                    break;
            }
        }
        else if (ConnectLoginState != ConnectLoginStateEnum.NotStart)
        {
            ForceStartCLCycle();
        }
    }

    /// <summary>
    /// Final step. OK marks the cycle idle and closes the P connection, leaving only the hall
    /// connection. The method returns false only when the result arrived in another running state
    /// and the cycle was restarted. It returns true in every other case, including when the cycle
    /// is idle, as after a reconnect from DisConnectToServer.
    /// </summary>
    public bool DidReceive(HLoginResult cmd)
    {
        if (ConnectLoginState == ConnectLoginStateEnum.HLogin)
        {
            var result = (ResultType)cmd.Result;
            switch (result)
            {
                case ResultType.OK:
                    ConnectLoginState = ConnectLoginStateEnum.NotStart;
                    _curStateStartTime = Time.realtimeSinceStartup;
                    PServerClient.Instance.Close();
                    break;

                default:
                    break;
            }
        }
        else if (ConnectLoginState != ConnectLoginStateEnum.NotStart)
        {
            ForceStartCLCycle();

            return false;
        }

        return true;
    }

    /// <summary>
    /// Replays the saved login through Instance, so Awake must already have run. Only the account
    /// type with both a saved username and a saved password logs in with them. QQ, Renren, unknown
    /// types and missing credentials log in as a visitor.
    /// </summary>
    public static void LoginAsCachedUser()
    {
        bool visitorLogin = false;
        UserType savedUserType = Data.LoginDataSaver.SavedUserType;
        if (savedUserType == UserType.Account)
        {
            string savedUsername = Data.LoginDataSaver.SavedUsername;
            string savedPassword = Data.LoginDataSaver.SavedPassword;

            if (!string.IsNullOrEmpty(savedUsername)
                && !string.IsNullOrEmpty(savedPassword))
            {
                Instance.Login(savedUsername, savedPassword);
            }
            else
            {
                visitorLogin = true;
            }
        }
        else if (savedUserType == UserType.Weibo)
        {
            string savedToken = Data.LoginDataSaver.SavedToken;
            if (!string.IsNullOrEmpty(savedToken))
            {

            }
            else
            {
                visitorLogin = true;
            }
        }
        else if (savedUserType == UserType.QQ)
        {
            visitorLogin = true;
        }
        else if (savedUserType == UserType.Renren)
        {
            visitorLogin = true;
        }
        else
        {
            visitorLogin = true;
        }

        if (visitorLogin)
        {
            Instance.VisitorLogin();
        }
    }

    /// <summary>
    /// 进入牌桌
    /// </summary>
    /// <param name="table"></param>
    public void EnterTable(Assets.Scripts.Communication.Proto.Table table)
    {
        // Entering a table always goes through the WindSubPanel state first; rejoining a running
        // game then moves on to Playing below.
        StateManager.State.TransitionTo(new StateManager.WindSubPanel());
        CommonData.CurTableContent = table;
        // 旁观者（主持人、观战者）不在座位上：没有座位号，直到SyncWindsData找到自己
        CommonData.WindID = -1;
        // Sets WindID when the local user holds a seat at this table; otherwise it stays -1.
        SyncWindsData(table);

        // Without playing data the table is shown in the hall. With playing data, the game screen
        // is rebuilt from the snapshot.
        if (!table.HasPlayingData)       //大厅
        {
            MainRoot.Goto(MainRoot.UIStateName.Hall);

            HallPanel.RefreshInterface(); 
            WindSubPanel.RefreshInterface();
            WindSubPanel.Instance.StopAllTimers();
        }
        else       //游戏界面
        {
            StateManager.State.TransitionTo(new StateManager.Playing());
            MainRoot.Goto(MainRoot.UIStateName.Game);

            Debug.LogWarning("重连进入游戏");

            // A negative WindID means no seat was found, so the top-down view is used; seated
            // players get the first-person view.
            if (CommonData.WindID < 0)
            {
                TopdownGamePanel.RefreshInterface();
            }
            else
            {
                FirstPersonGamePanel.RefreshInterface();
            }
            var data = table.PlayingData;

            if (data.HasFanbei)
            {
                GuandanData.CurMultiple = data.Fanbei;
            }

            //刷新剩余牌数
            GuandanData.LeftNoPokersArray[CommonData.WindID2FigID(0)] = data.LeftCount1;
            GuandanData.LeftNoPokersArray[CommonData.WindID2FigID(1)] = data.LeftCount2;
            GuandanData.LeftNoPokersArray[CommonData.WindID2FigID(2)] = data.LeftCount3;
            GuandanData.LeftNoPokersArray[CommonData.WindID2FigID(3)] = data.LeftCount4;

            FirstPersonGamePanel.RefreshPlayersInterface();

            //显示牌
            GuandanData.MyPokers.Clear();
            // Without HasMyPokers the hand stays empty after the Clear above.
            if (data.HasMyPokers)
            {
                GuandanData.MyPokers.AddRange(Poker.GetPokerListFromProto(data.MyPokers));
            }
            // The hand is sorted with the current host rank passed in, then dealt to the layout.
            GuandanData.MyPokers.Sort(new SortByNumWithHost((PokerNumType)CommonData.HostNum));
            if (FirstPersonGamePanel.Instance != null)
                FirstPersonGamePanel.Instance.DealCards();
            //显示各家的最后一手牌
            BasePokersPattern[] lastPatterns = new BasePokersPattern[16];
            // Last plays indexed by seat; seats without one stay null and are skipped.
            lastPatterns[0] = data.HasLastChupai1 ? BasePokersPattern.GetPatternFromProto(data.LastChupai1) : null;
            lastPatterns[1] = data.HasLastChupai2 ? BasePokersPattern.GetPatternFromProto(data.LastChupai2) : null;
            lastPatterns[2] = data.HasLastChupai3 ? BasePokersPattern.GetPatternFromProto(data.LastChupai3) : null;
            lastPatterns[3] = data.HasLastChupai4 ? BasePokersPattern.GetPatternFromProto(data.LastChupai4) : null;

            // A last play counts as cards only when TypeCode is positive and it has at least one
            // poker; otherwise the seat is shown as having passed. Figure 0 is replayed through
            // ChupaiOrBuchuSucceed with a built result whose Result is 0; other figures go through
            // OtherChuPai.
            for (int i = 0; i < lastPatterns.Length; i++)
            {
                int curFigID = CommonData.WindID2FigID(i);

                if (lastPatterns[i] != null)
                {
                    bool hasPokers = lastPatterns[i].TypeCode > 0 && lastPatterns[i].Pokers != null &&
                                     lastPatterns[i].Pokers.Count > 0;
                    if (hasPokers)
                    {
                        if (curFigID == 0)
                        {
                            if (FirstPersonGamePanel.Instance != null)
                                FirstPersonGamePanel.Instance.
                                    ChupaiOrBuchuSucceed(new ChuPaiResult(){ Pattern = lastPatterns[i].ToPokerPattern() , MyPokers = data.MyPokers, Result = 0});
                        }
                        else
                        {
                            if (FirstPersonGamePanel.Instance != null)
                                FirstPersonGamePanel.Instance.OtherChuPai(curFigID, lastPatterns[i], true);
                        }
                    }
                    else
                    {
                        CardPool.Instance.BuChu(curFigID, true);
                    }
                }
            }

            GuandanData.LastChuPai = null;

            //进贡阶段重连，补进贡缺失的卡牌信息
            if (data.ChupaiKeyOwnerSeat < 0)
            {

                #region 重连添加进贡还贡收卡牌数据
                //进贡
                if (data.Period == 1 || data.Period == 2 || data.Period == 3)
                {
                    // No seat holds the play key, so the tribute state is replayed as messages
                    // executed through HResponder: the tribute request, then each tribute card,
                    // then the tribute result. This applies to periods 1 to 3. A negative seat,
                    // card or destination means that part is absent, and its message or field is
                    // left out.
                    BJinGongRequest jingongFigs = new BJinGongRequest()
                    {
                        Jingong1 = data.JgSeat1
                    };
                    if (data.JgSeat2 >= 0)
                        jingongFigs.Jingong2 = data.JgSeat2;
                    HResponder.Instance.Execute(jingongFigs);

                    if (data.JgPoker1 >= 0)
                    {
                        HResponder.Instance.Execute(new BJinGongPoker() { FromSeat = data.JgSeat1, PokerId = data.JgPoker1 });
                    }
                    if (data.JgPoker2 >= 0)
                    {
                        HResponder.Instance.Execute(new BJinGongPoker() { FromSeat = data.JgSeat2, PokerId = data.JgPoker2 });
                    }


                    if (data.JgDest1 >= 0)
                    {
                        BJinGongResult jingongFrom = new BJinGongResult()
                        {
                            FromSeat1 = data.JgSeat1,
                            PokerId1 = data.JgPoker1,
                            ToSeat1 = data.JgDest1
                        };
                        if (data.JgDest2 >= 0)
                        {
                            jingongFrom.FromSeat2 = data.JgSeat2;
                            jingongFrom.PokerId2 = data.JgPoker2;
                            jingongFrom.ToSeat2 = data.JgDest2;
                        }
                        HResponder.Instance.Execute(jingongFrom);
                    }

                    //还贡
                    if (data.Period == 2 || data.Period == 3)
                    {
                        // Return tribute is replayed from period 2 on. Each return card is
                        // replayed only when both the card and its destination are non-negative.
                        if (data.HgSeat1 >= 0)
                        {
                            BHuanGongRequest huangongFigs = new BHuanGongRequest()
                            {
                                Huangong1 = data.HgSeat1
                            };
                            if (data.HgSeat2 >= 0)
                                huangongFigs.Huangong2 = data.HgSeat2;
                            HResponder.Instance.Execute(huangongFigs);

                            if (data.HgPoker1 >= 0 && data.HgDest1 >= 0)
                            {
                                HResponder.Instance.Execute(new BHuanGongPoker()
                                {
                                    FromSeat = data.HgSeat1,
                                    PokerId = data.HgPoker1,
                                    ToSeat = data.HgDest1
                                });
                            }

                            if (data.HgPoker2 >= 0 && data.HgDest2 >= 0)
                            {
                                HResponder.Instance.Execute(new BHuanGongPoker()
                                {
                                    FromSeat = data.HgSeat2,
                                    PokerId = data.HgPoker2,
                                    ToSeat = data.HgDest2
                                });
                            }
                        }
                    }
                }
                #endregion
            }
            else if (data.ChupaiKeyOwnerSeat == CommonData.WindID)
            {
                // It is the local player's turn. The play button is shown with the value
                // MustChupai == 1, the card layout switches to multiple selection, figure 0 is
                // cleared in the card pool and the centre timer starts at LeftTime.
                Debug.Log("重连后轮到我出牌 key=" + data.ChupaiKey + " owner_seat=" + data.ChupaiKeyOwnerSeat);

                if (data.HasChupaiKey)
                {
                    FirstPersonGamePanel.ShowChuPaiBtn(data.MustChupai == 1);
                    AudioManager.PlayOneShot(AudioManager.Instance.pleaseChupai);

                    if (FirstPersonGamePanel.Instance != null)
                        FirstPersonGamePanel.Instance.myCardLayout.singleSelect = false;
                    if (CardPool.Instance != null)
                        CardPool.Instance.ClearFig(0);

                    GameTimer.ShowCenterTimer(data.LeftTime, 0);
                }
                else
                {
                    Debug.LogError("轮到我出牌，却has_chupai_key == false");
                }
            }
            else
            {
                // Another seat holds the key, so the timer runs on that seat's figure.
                int num = CommonData.WindID2FigID(data.ChupaiKeyOwnerSeat);
                GameTimer.ShowCenterTimer(data.LeftTime, num);
            }

            if (FirstPersonGamePanel.Instance != null)
            {
                // Each tribute button is kept only in its own period: jingong in period 1,
                // huangong in period 2.
                if (data.Period != 1)
                {
                    FirstPersonGamePanel.HideJingongBtn();
                }
                if (data.Period != 2)
                {
                    FirstPersonGamePanel.Instance.HideHuangongBtn();
                }
            }
        }
        // Runs after both the hall branch and the game branch.
        Assets.Scripts.UI.Foreground.PresenterControlPanel.RefreshInterface();
	
	}

    /// <summary>
    /// Tables：Table的Players：GamePlayer的User
    /// 自己User -> CommonData.MyUser
    /// 同步桌子数据到 WindPlayers
    /// </summary>
    /// <param name="table"></param>
    public void SyncWindsData(Assets.Scripts.Communication.Proto.Table table)
	{
        // Copies the table's seats into CommonData.WindPlayers by seat index. The local user is
        // matched by username. That seat keeps the same MyUser object, updated from the server
        // copy, and WindID and the player character are set. Empty seats become null. The users
        // array is read at every index below WindPlayers.Length, so it must be at least that long.
        if (table == null)
        {
            return;
        }
	    User[] users = table.GetUserArray();

	    for (int windID = 0; windID < CommonData.WindPlayers.Length; windID++)
        {
            if (users[windID] != null)
            {
                if (users[windID].IsSameUsernameWith(CommonData.MyUser))   //自己
                {
                    CommonData.WindPlayers[windID] = CommonData.MyUser;
                    CommonData.WindID = windID;
                    CommonData.WindPlayers[windID].SyncWith(users[windID]);  //CommonData.MyUser的信息同步最新的，防止找不到本地数据，自己消失
                    CommonData.Character = CharacterType.Player;

                    // A seated enterprise user no longer gets the presenter panel that Awake
                    // showed.
                    if (ClientInfoHolder.IsEnterprise)
                    {
                        PresenterControlPanel.SetActive(false);
                    }
                }
                else
                {
                    CommonData.WindPlayers[windID] = users[windID];
                }
            }
            else
            {
                CommonData.WindPlayers[windID] = null;
            }
        }
	}

    /// <summary>
    /// 以登录用户的身份打开网址，拼接username和token参数
    /// </summary>
    /// <param name="url"></param>
    public static void OpenWebPageWithUsername(string url)
    {
        // Username and token are appended only when logged in; otherwise the URL opens unchanged
        // in the plugin's web page.
        Debug.Log("OpenWebPageWithUsername(newUrl:" + url);
        if (StateManager.IsLoggedIn)
        {
            url = BuildUrl(url);
        }
        NormalPlugin.OpenWebPage(url);
    }

    /// <summary>
    /// Same as OpenWebPageWithUsername, but opened through Application.OpenURL.
    /// </summary>
    public static void OpenUrlInBrowserWithUsername(string url)
    {
        Debug.Log("OpenUrlInBrowserWithUsername(newUrl:" + url);
        if (StateManager.IsLoggedIn)
        {
            url = BuildUrl(url);
        }
        Application.OpenURL(url);
    }

    static string BuildUrl(string url)
    {
        string newUrl = url;

        if (!url.Contains("http://") && !url.Contains("https://"))
        {
            newUrl = "http://" + url;
        }

        if (url.Contains("?"))
        {
            newUrl += "&username=" + CommonData.Username + "&token=" + CommonData.Token;
        }
        else
        {
            newUrl += "?username=" + CommonData.Username + "&token=" + CommonData.Token;
        }

        return newUrl;
    }

    /// <summary>
    /// Lifecycle callbacks; they only report analytics events.
    /// </summary>
    public void GoForeground()
    {
        CalvalinAnalysis.Instance.OnEvent("goforeground");
    }

    public void GoBackground()
    {
        CalvalinAnalysis.Instance.OnEvent("home_quit");
    }

    /// <summary>
    /// Declaration order matters: Login compares states with &lt;=, so NotStart through
    /// ClientVersion must stay before VersionResult. PConnected, PLoginResult and HConnected are
    /// assigned only on the way to the next state.
    /// </summary>
    public enum ConnectLoginStateEnum
    {
        NotStart,           //可能已连接+已登录|未连接
        InitPServer,

        PConnected,
        ClientVersion,

        VersionResult,      //下载图片
        PLogin,
        PLoginResult,
        PVisitorLogin,
        PVisitorLoginResult,

        InitHServer,
        HConnected,
        HLogin,
    }
}
