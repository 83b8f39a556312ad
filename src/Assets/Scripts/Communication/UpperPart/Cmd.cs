/*
 * Defines the client's network command classes. Each outgoing command pairs a proto message, or
 * nothing, with a numeric CmdType. Each incoming command derives from a proto result type and
 * applies itself in Execute. Execute handlers move the StateManager state, overwrite shared static
 * data in CommonData, FriendData and GuandanData, and then refresh or switch UI panels. Most
 * handlers change the state before they rebuild data, and rebuild data before they navigate.
 * Several handlers end by sending a RequestUserInfo so the server's copy of the user replaces
 * local values. The Cmd class holds the numeric ids of incoming messages, grouped by server.
 */
using Com.Calvalin;
using Com.Calvalin.Unity.Plugin;
using Assets.Scripts.Data.Helpers;

namespace Assets.Scripts.Communication.UpperPart
{
    /// <summary>
    /// Applies the outcome of an exchange to the locally held balances, shows rewards and
    /// analytics, and then refreshes the shop.
    /// </summary>
    public class ExchangeResult : Proto.ExchangeResult, ProtoBuffer.IReceiveable, IUpperReceivedCmd
    {

        public ExchangeResult() { }

        /// <summary>
        /// A constant 2 here, as in every received class in this file except LeaveRoomResult, which
        /// returns 1.
        /// </summary>
        public int LogLevel { get { return 2; } }

        public void Execute()
        {
            // Only OK changes anything. H_EXCHANGE_SOURCE_NOT_ENOUGH, and any value the switch
            // does not name, skips straight to the shop refresh below.
            switch ((ResultType)Result)
            {
                case ResultType.OK:
                    AudioManager.PlayOneShot(AudioManager.Instance.用金币);

                    // The debit needs both Has flags and a positive amount, so an absent or zero
                    // source leaves every balance alone. Example: SourceType 1 and SourceAmount 50
                    // lower SecondMoney by 50 and report Buy("exchange_jindan", 50, 100).
                    // SourceType 10001 changes no balance and only raises BuyVipSuccess.
                    // OnPurchase runs for every source type, including values the branches do not
                    // name.
                    if (HasSourceType && HasSourceAmount && SourceAmount > 0)
                    {
                        if (SourceType == 0)
                        {
                            CommonData.MyUser.Money -= SourceAmount;
                        }
                        else if (SourceType == 1)
                        {
                            CommonData.MyUser.SecondMoney -= SourceAmount;
                            CalvalinAnalysis.Instance.Buy("exchange_jindan", (int)SourceAmount, 100);

                        }
                        else if (SourceType == 10001)
                        {
                            GuandanAnalysis.OnEvent(Com.Calvalin.ActionType.BuyVipSuccess);
                        }

                        GuandanAnalysis.OnPurchase(ExName, (int)SourceAmount, SourceAmount);


                    }
                    // The credit mirrors the debit. Example: TargetType 0 and TargetAmount 200 add
                    // 200 to Money. TargetType 10001 changes no balance and instead asks the hall
                    // server for fresh user info. The gift panel is used only when an instance
                    // exists, while OnReward fires for every qualifying target.
                    if (HasTargetType && HasTargetAmount && TargetAmount > 0)
                    {
                        if (TargetType == 0)
                        {
                            CommonData.MyUser.Money += TargetAmount;

                        }
                        else if (TargetType == 1)
                        {
                            CommonData.MyUser.SecondMoney += TargetAmount;
                        }
                        else if (TargetType == 10001)
                        {
                            HRequester.Instance.Send(new RequestUserInfo(CommonData.Username));
                        }
                        if (GiftPanel.Instance)
                        {
                            GiftPanel.Instance.ShowACurrencyGift(new Proto.Currency(TargetType, TargetAmount));
                        }
                        GuandanAnalysis.OnReward(TargetAmount, ExName);
                    }
                    if (HasGift)
                    {
                        BaseGiftPack.PopGiftPacks(Gift, new UnityEngine.Vector3());
                    }
                    // Runs after the local += and -= steps, so whatever SyncWith copies from
                    // NewUserInfo lands on top of them. The two panels are refreshed afterwards so
                    // they show the synced values.
                    if (HasNewUserInfo)
                    {
                        CommonData.MyUser.SyncWith(NewUserInfo);
                        WindSubPanel.RefreshInterface();
                        FirstPersonGamePanel.RefreshInterface();
                    }

                    // Reached only on OK. A failed exchange refreshes the shop but not
                    // DataRefresher.
                    DataRefresher.Instance.Refresh();
                    break;
                case ResultType.H_EXCHANGE_SOURCE_NOT_ENOUGH:
                    break;
            }

            // Runs for every result, success or failure, whenever a shop panel is open.
            if (ShopPanel.Instance)
                ShopPanel.Instance.Refresh();
        }
    }

    /// <summary>
    /// Handles the reply to entering a room on the game server, either dropping the player into a
    /// table or showing the room's table list.
    /// </summary>
    public class GLoginResult : Proto.GLoginResult, ProtoBuffer.IReceiveable, IUpperReceivedCmd
    {

        public GLoginResult() { }

        public int LogLevel { get { return 2; } }

        public void Execute()
        {
            // On success the state moves to InsideRoom first, then the room and its tables are
            // stored. The table list is always cleared, so data from a previous room never
            // survives.
            if (this.Result == 0)
            {
                StateManager.State.TransitionTo(new StateManager.InsideRoom());
                CommonData.CurRoomContent = Room;
                CommonData.TotalTableInfoList.Clear();


                // Only RoomType 1 refills the table list. Any other room type leaves it empty
                // after the Clear above.
                switch (CommonData.RoomType)
                {
                    case 1:
                        {
                            CommonData.TotalTableInfoList.AddRange(Room.TableList);
                            // Sorts ascending by TableId. Example: ids 5, 2, 9 become 2, 5, 9.
                            CommonData.TotalTableInfoList.Sort(delegate(Proto.Table x, Proto.Table y) { return (int)(x.TableId - y.TableId); });
                        }
                        break;
                }
               
                PersonInfoPanel.RefreshInfoInterface();
                // With TableData the client goes straight into that table. Without it, the hall
                // opens on the table sub-panel, which reads the list built above.
                if (HasTableData)
                {
                    MainController.Instance.EnterTable(this.TableData);
                }
                else
                {
                    MainRoot.Goto(MainRoot.UIStateName.Hall);
                    HallPanel.Instance.GotoTableSubPanel();
                }
            }
            else if (StateManager.IsInGServer)
            {
                StateManager.State.TransitionTo(new StateManager.RoomSubPanel());
                CommonData.ClearPlayingData();
                MainRoot.Goto(MainRoot.UIStateName.Hall);
                HallPanel.RefreshInterface();
                PersonInfoPanel.RefreshInterface();

            }
        }
    }

    /// <summary>
    /// Shows a received gift, if any, and then asks for user info so the balances follow the
    /// server.
    /// </summary>
    public class GiftResult : Proto.GiftResult, ProtoBuffer.IReceiveable, IUpperReceivedCmd
    {

        public GiftResult() { }

        public int LogLevel { get { return 2; } }

        public void Execute()
        {
            if (this.Gift != null)
            {
                BaseGiftPack.PopGiftPacks(Gift, new UnityEngine.Vector3());
            }
            // Sent even when Gift is null, so every GiftResult triggers a user info refresh.
            HRequester.Instance.Send(new RequestUserInfo(CommonData.Username));
        }
    }

    /// <summary>
    /// Handles the hall login reply. On success it seeds CommonData from the hall snapshot. On
    /// failure it tears the connection and session down and returns to the entrance.
    /// </summary>
    public class HLoginResult : Proto.HLoginResult, ProtoBuffer.IReceiveable, IUpperReceivedCmd
    {

        public HLoginResult() { }

        public int LogLevel { get { return 2; } }
        public void Execute()
        {
            // The whole handler is gated by MainController.DidReceive. When that returns false the
            // message has no effect at all.
            if (MainController.Instance.DidReceive(this))
            {
                if (Result == 0)
                {
                    if (HasRoomData)
                    {
                        UnityEngine.Debug.LogWarning("******这是断线重连");
                    }
                    // The state changes before the data copy. Each HallData list and flag then
                    // replaces the CommonData value outright. The prepayment list is both stored
                    // as RefillList and passed to RegisterPrepayments.
                    StateManager.State.TransitionTo(new StateManager.RoomSubPanel());
                    CommonData.Character = CharacterType.Player;
                    CommonData.MyUser = User;
                    // Clear then AddRange replaces the room list rather than appending to a list
                    // left from an earlier login.
                    CommonData.TotalRoomInfoList.Clear();
                    CommonData.TotalRoomInfoList.AddRange(HallData.RoomList);
                    CommonData.CommodityList = HallData.CommodityList;
                    CommonData.ExchangeList = HallData.ExchangeList;
                    CommonData.RefillList = HallData.PrepaymentList;
                    CommonData.RegisterPrepayments(HallData.PrepaymentList);
                    CommonData.MyBag = HallData.Bag;
                    CommonData.IsFirstCharge = HallData.IsFirstCharge;
                    CommonData.IsUpgradeCharge = HallData.HasUpgradeCharge;
                    CommonData.PayChannelList = HallData.PayChannelList;
                    // EntranceUI is refreshed only when an instance exists. The other two panels
                    // use static refreshes.
                    if (EntranceUI.Instance)
                    {
                        EntranceUI.Instance.Refresh();
                    }
                    PersonInfoPanel.RefreshInterface();
                    HallPanel.RefreshInterface();

                    if (HasRoomData)
                    {
                        UnityEngine.Debug.Log("重连：登录GServer");
                    }
                    PushManager.CheckAndSendPushInfo();
                    // The friend list request is handed to CoroutineManager with the value 3
                    // instead of being sent inline with the rest of the login work.
                    CoroutineManager.StartCoroutine(new CoroutineManager.Coroutine(3, () =>
                    {
                        HRequester.Instance.Send(new URefreshFriendList());
                    }));
                }
                else
                {
                    // The failure path logs the code, moves to NotLoggedIn, closes the hall
                    // connection and clears all data before switching the UI to the entrance. The
                    // UI switch comes last, so the entrance screen refreshes against emptied data.
                    UnityEngine.Debug.LogWarning("HLoginResult Error:" + Result);
                    StateManager.State.TransitionTo(new StateManager.NotLoggedIn());
                    HServerClient.Instance.Close();
                    CommonData.ClearAll();
                    MainRoot.Goto(MainRoot.UIStateName.Entrance);
                    EntranceUI.RefreshInterface();
                }
            }
        }
    }

    /// <summary>
    /// CmdType 1300. Cmd.HRegisterResult, the matching incoming id, is 1301.
    /// </summary>
    public class HRegister : Proto.HRegister, ProtoBuffer.ISendable, IUpperSentCmd
    {

        public HRegister(string username, string password, int sex, string nickname)
            : base(username, password, sex, nickname) { }

        public int CmdType { get { return 1300; } }

    }

    /// <summary>
    /// Handles the result of registering through the hall server. It has the same body as
    /// PRegisterResult.
    /// </summary>
    public class HRegisterResult : Proto.HRegisterResult, ProtoBuffer.IReceiveable, IUpperReceivedCmd
    {

        public HRegisterResult() { }

        public int LogLevel { get { return 2; } }

        /// <summary>
        /// 注册成功，转到登录界面并自动填上账户名密码，然后清空注册界面，清除信息
        /// </summary>
        public void Execute()
        {
            if (Result == 0)
            {
                LoginPanel.Load();
                // The values must be copied before RegisterPanel.UnloadInterface, because they are
                // read from the register panel's inputs. If either panel has no instance, the
                // login panel opens without pre-filled values.
                if (LoginPanel.Instance && RegisterPanel.Instance)
                {
                    LoginPanel.Instance.IptUsername.value = RegisterPanel.Instance.IptUsername.value;
                    LoginPanel.Instance.IptPassword.value = RegisterPanel.Instance.IptPassword.value;
                }
                RegisterPanel.UnloadInterface();
            }
        }
    }


    /// <summary>
    /// Copies the three host fields into CommonData and then redraws the three panels that show
    /// them. The data has to be stored first, because the refreshes read it.
    /// </summary>
    public class HostInfoResult : Proto.HostInfoResult, ProtoBuffer.IReceiveable, IUpperReceivedCmd
    {

        public HostInfoResult() { }

        public int LogLevel { get { return 2; } }

        public void Execute()
        {
            CommonData.HostTeam = HostTeam;
            CommonData.Team1Host = Team1Host;
            CommonData.Team2Host = Team2Host;
            WindSubPanel.RefreshHostInterface();
            FirstPersonGamePanel.RefreshInterface();
            TopdownGamePanel.RefreshInterface();
        }
    }

    /// <summary>
    /// CmdType 10152. It sits between Cmd.BHuanGongRequest 10151 and Cmd.HuanGongResult 10153.
    /// </summary>
    public class HuanGong : Proto.HuanGong, ProtoBuffer.ISendable, IUpperSentCmd
    {
        public HuanGong(int pokerId) : base(pokerId) { }

        public int CmdType { get { return 10152; } }
    }

    public class HuanGongResult : Proto.HuanGongResult, ProtoBuffer.IReceiveable, IUpperReceivedCmd
    {

        public HuanGongResult() { }

        public int LogLevel { get { return 2; } }

        public void Execute()
        {
            // Accepted only while on a table or in local play. In any other state the handler logs
            // the state's type and does nothing.
            if (!StateManager.IsOnTable && !StateManager.IsLocal)
            {
                UnityEngine.Debug.LogWarning("Error State = " + StateManager.State.GetType());
                return;
            }

            // Only a player acts on the result. A client in any other role only logs an error.
            if (CommonData.IsPlayer)
            {
                switch ((ResultType)this.Result)
                {
                    case ResultType.OK:
                        // On success the clock arrow for the player's own position is hidden;
                        // WindID is first mapped to a figure id. The return button is hidden and
                        // single selection of cards is switched off. The panel is used only when
                        // it exists.
                        GameTimer.HideClockArrowPauseIfNoneActive(CommonData.WindID2FigID(CommonData.WindID));
                        if (FirstPersonGamePanel.Instance != null)
                        {
                            FirstPersonGamePanel.Instance.HideHuangongBtn();
                            FirstPersonGamePanel.Instance.myCardLayout.singleSelect = false;
                        }

                        break;
                    // A rejected return shows an error toast and leaves the button and clock
                    // untouched, so the player can choose again. Any other code is only logged.
                    case ResultType.G_INVALID_HUANGONG:
                        Toast.CreateErrorToast("不能这样还贡，请重新还贡！");
                        break;
                    default:
                        UnityEngine.Debug.LogError("未知错误" + this.Result);
                        break;
                }

            }
            else
            {
                UnityEngine.Debug.LogError("非玩家不应该收到此消息");
            }
        }
    }

    /// <summary>
    /// CmdType 10142, followed by Cmd.JinGongResult 10143. The broadcast request that comes before
    /// it is Cmd.BJinGongRequest 10141.
    /// </summary>
    public class JinGong : Proto.JinGong, ProtoBuffer.ISendable, IUpperSentCmd
    {

        public JinGong(int pokerId) : base(pokerId) { }

        public int CmdType { get { return 10142; } }
    }

    public class JinGongResult : Proto.JinGongResult, ProtoBuffer.IReceiveable, IUpperReceivedCmd
    {

        public JinGongResult() { }

        public int LogLevel { get { return 2; } }

        public void Execute()
        {
            // Same state guard as HuanGongResult: the handler ignores the reply unless the client
            // is on a table or playing locally.
            if (!StateManager.IsOnTable && !StateManager.IsLocal)
            {
                UnityEngine.Debug.LogWarning("Error State = " + StateManager.State.GetType());
                return;
            }

            if (CommonData.IsPlayer)
            {
                switch ((ResultType)this.Result)
                {
                    case ResultType.OK:
                        // Unlike the return flow, the button is hidden through a static call that
                        // needs no instance check. The clock is hidden with HideClockArrow rather
                        // than the PauseIfNoneActive variant.
                        FirstPersonGamePanel.HideJingongBtn();
                        if (FirstPersonGamePanel.Instance)
                        {
                            FirstPersonGamePanel.Instance.myCardLayout.singleSelect = false;
                        }
                        GameTimer.HideClockArrow(CommonData.WindID2FigID(CommonData.WindID));
                        break;
                    // The error toast leaves the player's selection state as it was, so a
                    // different card can be offered.
                    case ResultType.G_INVALID_JINGONG:
                        Toast.CreateErrorToast("进贡失败，请进贡最大的一张牌，可以不进贡红桃主");
                        break;
                    default:
                        UnityEngine.Debug.LogError("未知错误" + this.Result);
                        break;
                }

            }
            else
            {
                UnityEngine.Debug.LogError("非玩家不应该收到此消息");
            }
        }
    }

    /// <summary>
    /// Carries the target seat under CmdType 10071. The kick broadcasts that follow use
    /// Cmd.BKickOut 10072 and Cmd.BKickOutCounter 10073.
    /// </summary>
    public class KickOut : Proto.KickOut, ProtoBuffer.ISendable, IUpperSentCmd
    {

        public KickOut(int seat) : base(seat) { }

        public int CmdType { get { return 10071; } }
    }


    public class LeaveHallResult : Proto.LeaveHallResult, ProtoBuffer.IReceiveable, IUpperReceivedCmd
    {

        public LeaveHallResult() { }

        public int LogLevel { get { return 2; } }

        public void Execute()
        {
        }
    }

    /// <summary>
    /// Has no proto base and no fields. Only its CmdType 51 distinguishes it, and the reply id is
    /// Cmd.LeaveRoomResult 52.
    /// </summary>
    public class LeaveRoom : ProtoBuffer.ISendable, IUpperSentCmd
    {

        public LeaveRoom() { }

        public int CmdType { get { return 51; } }

        public byte[] GetProtoBufferBytes()
        {
            // There are no message fields to serialize, so the body bytes are null.
            return null;
        }

    }

    /// <summary>
    /// On success it returns the client from a room to the hall. It picks the hall sub-panel from
    /// the kind of room just left, and may show a rating prompt.
    /// </summary>
    public class LeaveRoomResult : Proto.LeaveRoomResult, ProtoBuffer.IReceiveable, IUpperReceivedCmd
    {

        public LeaveRoomResult() { }

        public int LogLevel { get { return 1; } }

        public void Execute()
        {
            if (Result == 0)
            {
                StateManager.State.TransitionTo(new StateManager.RoomSubPanel());
                // RaceId and PlayMode must be read before CurRoomContent is set to null a few
                // lines below. A null room yields 0 and 0.
                long lastRaceId = CommonData.CurRoomContent == null ? 0 : CommonData.CurRoomContent.RaceId;
                int lastRoomPlayMode = CommonData.CurRoomContent == null ? 0 : CommonData.CurRoomContent.PlayMode;
                CommonData.CurTableContent = null;
                CommonData.TotalTableInfoList.Clear();
                CommonData.CurRoomContent = null;
                CommonData.TotalRoomInfoList.Clear();
                // The room list is replaced by the RoomList carried in the reply, and the table
                // list is emptied, since no room is current any more.
                CommonData.TotalRoomInfoList.AddRange(RoomList);
                MainRoot.Goto(MainRoot.UIStateName.Hall);
                PersonInfoPanel.RefreshInterface();
                // Example: RaceId 7 opens the race sub-panel. RaceId 0 with PlayMode 1 opens the
                // Ttz sub-panel. RaceId 0 with PlayMode 0 opens the room sub-panel. RaceId wins
                // over PlayMode.
                if (lastRaceId > 0)
                {
                    HallPanel.Instance.GotoRaceSubPanel();
                }
                else if (lastRoomPlayMode == 1)
                {
                    HallPanel.Instance.GotoTtzSubPanel();
                }
                else
                {
                    HallPanel.Instance.GotoRoomSubPanel();
                }
                HRequester.Instance.Send(new RequestUserInfo(CommonData.Username));

                // The rating prompt needs ReleaseConfig with EnableRating, and an IPhonePlayer or
                // editor platform. It then shows at most once per Setting.version. Example: a
                // stored version of 5 and a current version of 6 load the panel and store 6, so
                // the next leave under version 6 skips it.
                if (CommonData.ReleaseConfig != null && CommonData.ReleaseConfig.EnableRating)
                {
                    if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.IPhonePlayer
                            || UnityEngine.Application.platform == UnityEngine.RuntimePlatform.WindowsEditor
                            || UnityEngine.Application.platform == UnityEngine.RuntimePlatform.OSXEditor)
                    {
                        int lastVer = RateMePanel.LastShownRateVersion;
                        if (lastVer != Setting.version)
                        {
                            RateMePanel.Load();
                            RateMePanel.LastShownRateVersion = Setting.version;
                        }
                    }
                }

            }
        }

    }

    /// <summary>
    /// CmdType 10041 with no body, answered by Cmd.LeaveTableResult 10042.
    /// </summary>
    public class LeaveTable : ProtoBuffer.ISendable, IUpperSentCmd
    {

        public LeaveTable() { }

        public int CmdType { get { return 10041; } }

        public byte[] GetProtoBufferBytes()
        {
            return null;
        }

    }

    public class LeaveTableResult : Proto.LeaveTableResult, ProtoBuffer.IReceiveable, IUpperReceivedCmd
    {

        public LeaveTableResult() { }

        public int LogLevel { get { return 2; } }

        public void Execute()
        {
            if (Result == 0)
            {
                if (StateManager.State as StateManager.RoomSubPanel != null)
                {
                    // 同时收到退桌和退出游戏服务器，不必理会退桌的消息
                    return;
                }
                // The client returns to InsideRoom. Ready and TempLeave are both set to 2, and the
                // current table is dropped.
                StateManager.State.TransitionTo(new StateManager.InsideRoom());
                CommonData.MyUser.Ready = 2;
                CommonData.MyUser.TempLeave = 2;
                CommonData.CurTableContent = null;
                // Each seat slot is set to null in place, so WindPlayers keeps its length for the
                // next table.
                for (var i = 0; i < CommonData.WindPlayers.Length; i++)
                {
                    CommonData.WindPlayers[i] = null;
                }
                CommonData.TotalTableInfoList.Clear();
                // The reply's TableList replaces the old one. It is not sorted here, unlike the
                // RoomType 1 path in GLoginResult.
                CommonData.TotalTableInfoList.AddRange(TableList);
                MainRoot.Goto(MainRoot.UIStateName.Hall);
                HallPanel.Instance.GotoTableSubPanel();
                PersonInfoPanel.RefreshInterface();
            }
        }

    }

    /// <summary>
    /// Opens the continuous-login panel with this configuration, unless the release config disables
    /// VIP.
    /// </summary>
    public class LoginRewardConfig : Proto.LoginRewardConfig, ProtoBuffer.IReceiveable, IUpperReceivedCmd
    {
        public LoginRewardConfig() { }

        public int LogLevel { get { return 2; } }

        public void Execute()
        {
            // Skipped only when the config exists, carries the EnableVip field and has it set to
            // false. A missing config or a missing field still shows the panel.
            if (CommonData.ReleaseConfig != null && CommonData.ReleaseConfig.HasEnableVip && !CommonData.ReleaseConfig.EnableVip)
            {
                return;
            }
            // Load comes before Refresh, because Refresh goes through the Instance that Load is
            // expected to create.
            ContinueLoginPanel.Load();
            ContinueLoginPanel.Instance.Refresh(this);
        }
    }

    /// <summary>
    /// CmdType 10221 with null body bytes; the class carries no fields.
    /// </summary>
    public class Match : ProtoBuffer.ISendable, IUpperSentCmd
    {

        public Match() { }

        public int CmdType { get { return 10221; } }

        public byte[] GetProtoBufferBytes()
        {
            return null;
        }
    }

    /// <summary>
    /// Handles the login server reply. It stores the user name, token and hall address whatever the
    /// result, then either finishes the login UI or reports the failure.
    /// </summary>
    public class PLoginResult : Proto.PLoginResult, ProtoBuffer.IReceiveable, IUpperReceivedCmd
    {

        public PLoginResult() { }

        public int LogLevel { get { return 2; } }

        /// <summary>
        /// 登录成功，验证本机-代理服务器
        /// 失败，出Toast提示
        /// </summary>
        public void Execute()
        {
            if (HasUsername)
            {
                // Replaces MyUser with a new User holding only the name. This happens before the
                // result is checked, so it also runs on a failed login.
                CommonData.MyUser = new Proto.User { Username = this.Username };
            }
            if (HasToken)
                CommonData.Token = Token;
            if (HasHallServerAddr)
            {
                // The hall address string is parsed together with the value 11122, and the parsed
                // IP and port are stored for the later hall connection.
                var address = new ServerAddressManager.Address(HallServerAddr, 11122);
                ServerAddressManager.HallServerIP = address.IP;
                ServerAddressManager.HallServerPort = address.Port;
            }

            // Called for every result, and its return value is ignored, unlike in HLoginResult,
            // where it gates the whole handler.
            MainController.Instance.DidReceive(this);

            if (Result == (int)ResultType.OK)
            {
                SwitchAccountPanel.UnloadInterface();
                // The login panel is closed only when the returned name equals the cached one. The
                // cached login data is then saved and the lock released.
                if (Username == LoginDataManager.CachedUsername)
                    LoginPanel.UnloadInterface();
                LoginDataManager.SaveAndUnlock();
            }
            else
            {
                // On failure an enterprise build shows the code in an error toast. Otherwise a
                // client that is still logged in has its cached login cleared and unlocked. Any
                // other failure has no visible effect.
                if (ClientInfoHolder.IsEnterprise)
                {
                    Toast.CreateErrorToast("登录失败，Code:" + Result + "，请检查服务器");
                }
                else if (StateManager.IsLoggedIn)
                {
                    LoginDataManager.ClearAndUnlock();
                }
            }
        }

    }

    /// <summary>
    /// CmdType 11, whose reply id is Cmd.PRegisterResult 12.
    /// </summary>
    public class PRegister : Proto.PRegister, ProtoBuffer.ISendable, IUpperSentCmd
    {

        public PRegister(string username, string password, int sex, string nickname)
            : base(username, password, sex, nickname) { }

        public int CmdType { get { return 11; } }
    }

    public class PRegisterResult : Proto.PRegisterResult, ProtoBuffer.IReceiveable, IUpperReceivedCmd
    {

        public PRegisterResult() { }

        public int LogLevel { get { return 2; } }

        /// <summary>
        /// 注册成功，转到登录界面并自动填上账户名密码，然后清空注册界面，清除信息
        /// </summary>
        public void Execute()
        {
            if (Result == 0)
            {
                LoginPanel.Load();
                // As in HRegisterResult, the inputs are copied before the register panel is
                // unloaded. Without both instances the login panel opens empty.
                if (LoginPanel.Instance && RegisterPanel.Instance)
                {
                    LoginPanel.Instance.IptUsername.value = RegisterPanel.Instance.IptUsername.value;
                    LoginPanel.Instance.IptPassword.value = RegisterPanel.Instance.IptPassword.value;
                }
                RegisterPanel.UnloadInterface();
            }
        }
    }


    /// <summary>
    /// Shows another player's cards when the server allows peeking.
    /// </summary>
    public class PokerPeeperResult : Proto.PokerPeeperResult, ProtoBuffer.IReceiveable, IUpperReceivedCmd
    {

        public PokerPeeperResult() { }

        public int LogLevel { get { return 2; } }

        public void Execute()
        {
            var result = (ResultType)Result;
            // Only OK is handled, and any other result is ignored silently. With a Seat the seat
            // is mapped to a figure id and the byte array to a card list. If the panel does not
            // exist, the data is dropped.
            if (result == ResultType.OK)
            {
                if (HasSeat)
                {
                    if (FirstPersonGamePanel.Instance != null)
                        FirstPersonGamePanel.Instance.PeeperShown(CommonData.WindID2FigID(Seat), Poker.ByteArrayToList(Pokers));
                }
                else
                {
                    UnityEngine.Debug.LogError("应该告诉我Peeper却没告诉我seat");
                }
            }
        }
    }

    public class PokerRecorderResult : Proto.PokerRecorderResult, ProtoBuffer.IReceiveable, IUpperReceivedCmd
    {

        public PokerRecorderResult() { }

        public int LogLevel { get { return 2; } }

        public void Execute()
        {
            // The counts are stored in GuandanData before the panel is touched, so they survive
            // even when no panel can be shown.
            if (this.Result == 0)
            {
                GuandanData.PokerRecords = LeftCountList;
                if (!PokerRecorderPanel.Instance)
                {
                    PokerRecorderPanel.Load();
                }
                // Instance is checked again after Load, so the Refresh is skipped if Load did not
                // produce a panel.
                if (PokerRecorderPanel.Instance)
                {
                    PokerRecorderPanel.Instance.Refresh(GuandanData.PokerRecords);
                }
            }

        }
    }

    /// <summary>
    /// Opens an ad panel for a pushed item. Code is kept in the static LastCode and in the trade
    /// and ad panel state.
    /// </summary>
    public class PushHint : Proto.PushHint, ProtoBuffer.IReceiveable, IUpperReceivedCmd
    {
        public PushHint() { }
        public static string LastCode;

        public int LogLevel { get { return 2; } }

        public void Execute()
        {
            // Does nothing when Item is null. Example: Code "abc" sets LastCode and
            // AdsContentPanel.LastCode to "abc" and TradeManager.LastPos to "abc_pushhint". The
            // prepayment is registered before the panel loads.
            if (Item != null)
            {
                LastCode = Code;
                TradeManager.LastPos = LastCode + "_pushhint";
                if (Item.Prepayment != null)
                {
                    CommonData.RegisterPrepayment(Item.Prepayment);
                }
                AdsContentPanel.LastCode = Code;
                AdsContentPanel.Load(Item);
            }
        }
    }

    /// <summary>
    /// CmdType 44, sent with an empty proto body.
    /// </summary>
    public class QuickStart : Proto.QuickStart, ProtoBuffer.ISendable, IUpperSentCmd
    {

        public QuickStart() { }

        public int CmdType { get { return 44; } }
    }

    /// <summary>
    /// Carries readyOrNot under CmdType 10091. The broadcast of a user's ready state is
    /// Cmd.BUserReady 10092.
    /// </summary>
    public class Ready : Proto.Ready, ProtoBuffer.ISendable, IUpperSentCmd
    {

        public Ready(int readyOrNot) : base(readyOrNot) { }

        public int CmdType { get { return 10091; } }
    }

    /// <summary>
    /// CmdType 1421, followed by Cmd.ActionPriceResult 1422.
    /// </summary>
    public class RequestActionPrice : Proto.RequestActionPrice, ProtoBuffer.ISendable, IUpperSentCmd
    {

        public RequestActionPrice(int actionCode) : base(actionCode) { }
        public int CmdType { get { return 1421; } }
    }

    /// <summary>
    /// Carries a code under CmdType 1441. Cmd.AwardResult 1442 follows it.
    /// </summary>
    public class RequestAward : Proto.RequestAward, ProtoBuffer.ISendable, IUpperSentCmd
    {

        public RequestAward(string code) : base(code) { }

        public int CmdType { get { return 1441; } }
    }

    public class RequestAwardResult : Proto.RequestAwardResult, ProtoBuffer.IReceiveable, IUpperReceivedCmd
    {

        public RequestAwardResult() { }

        public int LogLevel { get { return 2; } }

        /// <summary>
        /// Pops the award only when the reply carries one. Otherwise nothing happens.
        /// </summary>
        public void Execute()
        {
            if (HasAward)
            {
                UpperPart.Award.PopAward(this.Award);
            }
        }
    }

    /// <summary>
    /// Carries a room id under CmdType 45.
    /// </summary>
    public class RequestChooseRoom : Proto.RequestChooseRoom, ProtoBuffer.ISendable, IUpperSentCmd
    {

        public RequestChooseRoom(int roomId) : base(roomId) { }

        public int CmdType { get { return 45; } }
    }

    /// <summary>
    /// Carries the exchange name and a count under CmdType 241. Its result id, Cmd.ExchangeResult,
    /// is 242.
    /// </summary>
    public class RequestExchange : Proto.RequestExchange, ProtoBuffer.ISendable, IUpperSentCmd
    {

        public RequestExchange(string exName, long count) : base(exName, count) { }

        public int CmdType { get { return 241; } }

    }

    /// <summary>
    /// CmdType 247, answered by Cmd.RequestExchangeVipResult 248.
    /// </summary>
    public class RequestExchangeVip : Proto.RequestExchangeVip, ProtoBuffer.ISendable, IUpperSentCmd
    {

        public RequestExchangeVip(string name) : base(name) { }

        public int CmdType { get { return 247; } }

    }

    /// <summary>
    /// Handles a VIP exchange reply. The static LastVipExchangeClick, when non-null, supplies the
    /// name and price used for the analytics report.
    /// </summary>
    public class RequestExchangeVipResult : Proto.RequestExchangeVipResult, ProtoBuffer.IReceiveable, IUpperReceivedCmd
    {
        public RequestExchangeVipResult() { }

        public static Proto.VipExchange LastVipExchangeClick = null;

        public int LogLevel { get { return 2; } }

        public void Execute()
        {
            // The VIP exchange list is requested again for every reply, success or failure. The
            // result message, if any, becomes a toast, and code 0 also triggers a user info
            // refresh.
            HRequester.Instance.Send(new RequestVipExchangeList());
            if (Result.HasMsg)
            {
                Toast.CreateToast(Result.Msg);
            }
            if (Result.Code == 0)
            {
                HRequester.Instance.Send(new RequestUserInfo(CommonData.Username));
            }

            // Runs whatever the result code is, whenever a click is recorded. Example: Price.Count
            // 30 reports Buy(name, 1, 3000).
            if (LastVipExchangeClick != null)
            {
                CalvalinAnalysis.Instance.Buy(LastVipExchangeClick.Name, 1, LastVipExchangeClick.Price.Count * 100);
            }
        }

    }

    /// <summary>
    /// Carries a request type under CmdType 5. Cmd.SGiftResult is 6.
    /// </summary>
    public class RequestLoginReward : Proto.RequestLoginReward, ProtoBuffer.ISendable, IUpperSentCmd
    {

        public RequestLoginReward(int requestType) : base(requestType) { }

        public int CmdType { get { return 5; } }
    }

    /// <summary>
    /// CmdType 3 with null body bytes. Cmd.NLoginRewardConfigResult is 4.
    /// </summary>
    public class RequestLoginRewardConfig : ProtoBuffer.ISendable, IUpperSentCmd
    {

        public RequestLoginRewardConfig() { }

        public int CmdType { get { return 3; } }

        public byte[] GetProtoBufferBytes()
        {
            return null;
        }
    }

    /// <summary>
    /// Carries the product name, count and pay channel under CmdType 191. Cmd.TradeNoResult is 192.
    /// </summary>
    public class RequestTradeNo : Proto.RequestTradeNo, ProtoBuffer.ISendable, IUpperSentCmd
    {

        public RequestTradeNo(string pname, int count, int payChannel) : base(pname, count, payChannel) { }
        public int CmdType { get { return 191; } }
    }

    /// <summary>
    /// CmdType 71, answered by Cmd.UserInfoResult 72.
    /// </summary>
    public class RequestUserInfo : Proto.RequestUserInfo, ProtoBuffer.ISendable, IUpperSentCmd
    {

        public RequestUserInfo(string username) : base(username) { }

        public int CmdType { get { return 71; } }
        /// <summary>
        /// Builds the same request that many handlers here send inline, always for
        /// CommonData.Username.
        /// </summary>
        public static void RequestNow()
        {
            HRequester.Instance.Send(new RequestUserInfo(CommonData.Username));
        }
    }

    /// <summary>
    /// CmdType 1401 with no body. Cmd.ResetWinRateResult is 1402.
    /// </summary>
    public class ResetWinRate : ProtoBuffer.ISendable, IUpperSentCmd
    {

        public ResetWinRate() { }

        public int CmdType { get { return 1401; } }

        public byte[] GetProtoBufferBytes()
        {
            return null;
        }
    }

    public class ResetWinRateResult : Proto.ResetWinRateResult, ProtoBuffer.IReceiveable, IUpperReceivedCmd
    {
        /// <summary>
        /// Static price read when the reset succeeds. A null value skips only the analytics report.
        /// </summary>
        public static Proto.Currency ResetCost;

        public ResetWinRateResult() { }

        public int LogLevel { get { return 2; } }

        public void Execute()
        {
            // Success shows a toast, closes the alert dialog and refreshes user info. Example:
            // ResetCost.Count 5 reports Buy("reset_winrate", 1, 500).
            if (Result == 0)
            {
                Toast.CreateToast("胜率已恢复");
                AlertDialog.UnloadInterface();
                HRequester.Instance.Send(new RequestUserInfo(CommonData.Username));

                if (ResetCost != null)
                {
                    CalvalinAnalysis.Instance.Buy("reset_winrate", 1, ResetCost.Count * 100);
                }
            }
            // Checked apart from the result, so a success that also carries Msg shows two toasts.
            if (HasMsg)
            {
                Toast.CreateToast(Msg);
            }
        }

    }

    public class SAddFriendFail : Proto.SAddFriendFail, ProtoBuffer.IReceiveable, IUpperReceivedCmd
    {

        public SAddFriendFail() { }

        public int LogLevel { get { return 2; } }

        public void Execute()
        {
            // The failure message from Result.Msg is shown as an error toast, without any check
            // that Msg is present.
            Toast.CreateErrorToast(Result.Msg);
        }

    }

    public class SAddFriendRequestToReceiver : Proto.SAddFriendRequestToReceiver, ProtoBuffer.IReceiveable, IUpperReceivedCmd
    {

        public SAddFriendRequestToReceiver() { }

        public int LogLevel { get { return 2; } }

        public void Execute()
        {
            // Opens the incoming request panel with the sender's user name and nickname.
            AddFriendRequestPanel.Load(SenderUsername, SenderNickname);
        }

    }

    public class SAddFriendResponseToSender : Proto.SAddFriendResponseToSender, ProtoBuffer.IReceiveable, IUpperReceivedCmd
    {

        public SAddFriendResponseToSender() { }

        public int LogLevel { get { return 2; } }

        public void Execute()
        {
            string text;
            // The text starts with ReceiverNickname and ends with an accept or reject phrase,
            // chosen by Accept, and is shown in a message box.
            if (Accept)
            {
                text = ReceiverNickname + " 同意将您添加为好友";
            }
            else
            {
                text = ReceiverNickname + " 拒绝将您添加为好友T T";
            }
            MessageBoxPanel.Load(text);
        }

    }

    public class SFriendDetailResult : Proto.SFriendDetailResult, ProtoBuffer.IReceiveable, IUpperReceivedCmd
    {

        public SFriendDetailResult() { }

        public int LogLevel { get { return 2; } }

        public void Execute()
        {
            // Drops the reply unless the user panel is open, the reply carries a Userbase, and its
            // UserId matches the panel's UserID. A late reply for a different user therefore never
            // overwrites the panel.
            if (!UserBasePanel.Instance || !HasUserbase || UserBasePanel.Instance.UserID != Userbase.UserId)
                return;
            if (HasUserbase)
            {
                UserBasePanel.Refresh(Userbase);
            }
            // Three trace cases: no room id clears the trace, a room id alone traces the room, and
            // a room and table id trace the table.
            if (!HasTraceRoomId)
            {
                UserBasePanel.RefreshTrace();
            }
            else
            {
                if (!HasTraceTableId)
                {
                    UserBasePanel.RefreshTrace(TraceRoomId);
                }
                else
                {
                    UserBasePanel.RefreshTrace(TraceRoomId, TraceTableId);
                }
            }
        }
    }

    public class SFriendListResult : Proto.SFriendListResult, ProtoBuffer.IReceiveable, IUpperReceivedCmd
    {

        public SFriendListResult() { }

        public int LogLevel { get { return 2; } }

        public void Execute()
        {
            // Clear then AddRange makes the reply the whole friend list, and an empty InfoList
            // empties it.
            FriendData.FriendInfoList.Clear();
            FriendData.FriendInfoList.AddRange(InfoList);
            FriendListPanel.RefreshAll();
        }

    }

    public class SFriendRemovedToReceiver : Proto.SFriendRemovedToReceiver, ProtoBuffer.IReceiveable, IUpperReceivedCmd
    {

        public SFriendRemovedToReceiver() { }

        public int LogLevel { get { return 2; } }

        public void Execute()
        {
            // Removes every entry whose Username matches. With no match the list is unchanged, but
            // the panel is still refreshed.
            FriendData.FriendInfoList.RemoveAll(x => x.Username == this.RemoverUsername);
            FriendListPanel.RefreshAll();
        }

    }

    public class SNewFriend : Proto.SNewFriend, ProtoBuffer.IReceiveable, IUpperReceivedCmd
    {

        public SNewFriend() { }

        public int LogLevel { get { return 2; } }

        public void Execute()
        {
            // Removing first keeps one entry per user name. An existing friend is replaced by a
            // fresh entry at the end of the list, built from the five fields copied here.
            FriendData.FriendInfoList.RemoveAll(x => x.Username == this.NewFriend.Username);
            FriendData.FriendInfoList.Add(new Proto.FriendInfo(NewFriend.Username, NewFriend.Nickname, NewFriend.OnlineState, NewFriend.Sex, NewFriend.Level));
            FriendListPanel.RefreshAll();
        }

    }

    /// <summary>
    /// Ids of the commands that the servers send. Request ids are each sent class's CmdType; the
    /// reply and broadcast ids are chosen here (a reply XResult takes request X's id + 1 where that
    /// id is free), and the stand-in server uses this same class.
    /// </summary>
    public static class Cmd
    {
        // Login server (P)
        public const int GetVersionResult = 901;
        /// <summary>
        /// Login server replies use small ids next to their requests: PRegister 11 gets 12. No two
        /// constants in Cmd share a value, and none equals the CmdType of a sent class in this
        /// file.
        /// </summary>
        public const int PRegisterResult = 12;
        public const int PLoginResult = 22;
        public const int VisitorLoginResult = 32;
        public const int PToast = 902;

        // Hall server (H)
        public const int HLoginResult = 2;
        /// <summary>
        /// Follows the sent ids: RequestLoginRewardConfig 3 gets 4, and RequestLoginReward 5 sits
        /// next to SGiftResult 6.
        /// </summary>
        public const int NLoginRewardConfigResult = 4;
        public const int SGiftResult = 6;
        public const int ChooseRoomResult = 42;
        public const int ChooseRoomFail = 43;
        public const int LeaveRoomResult = 52;
        public const int BRoomInOut = 53;
        public const int UserInfoResult = 72;
        public const int EditUserInfoResult = 74;
        public const int ChooseNicknameResult = 76;
        public const int EditPasswordResult = 78;
        /// <summary>
        /// Derived from HeaderCmdId: BuyCommodity 101 + 1 gives 102. Changing the enum value moves
        /// this id too.
        /// </summary>
        public const int BuyCommodityResult = (int)HeaderCmdId.BuyCommodity + 1;
        public const int UseCommodityResult = 112;
        public const int BUseCommodity = 113;
        public const int SaleCommodityResult = 117;
        public const int TradeNoResult = 192;
        public const int CheckTradeResult = 202;
        public const int ExchangeResult = 242;
        public const int VipExchangeListResult = 246;
        public const int RequestExchangeVipResult = 248;
        public const int VisitorRegularizeResult = 252;
        public const int HRegisterResult = 1301;
        public const int ResetWinRateResult = 1402;
        public const int EditNicknameResult = 1412;
        public const int ActionPriceResult = 1422;
        public const int TraceUserResult = 1432;
        public const int AwardResult = 1442;
        /// <summary>
        /// Ids 903 to 912 continue the 900 band that starts with the login server's 901 and 902, so
        /// hall and login messages do not share numbers there.
        /// </summary>
        public const int SRegularizeResult = 903;
        public const int LeaveHallResult = 904;
        public const int Level2UpgradeRequestResult = 905;
        public const int HostDetect = 906;
        public const int HHostDetectAck = 907;
        public const int BeenReplaced = 908;
        public const int SToast = 909;
        public const int SSysTextMsg = 910;
        public const int TreasureChestAck = 911;
        public const int PushHint = 912;

        // Game server (G)
        public const int BTeamNameChanged = 302;
        /// <summary>
        /// The game server uses ids in the 300s as well as 10000 and above.
        /// </summary>
        public const int BPlayerNicknameChanged = 304;
        public const int BShowStats = 312;
        public const int BJStartRound = 323;
        public const int BJPauseGame = 332;
        public const int BJResumeGame = 334;
        public const int JPlayerCardLayout = 352;
        public const int JSetScoreHistoryResult = 362;
        public const int BJShowSlideAds = 372;
        public const int GLoginResult = 10002;
        public const int ChooseTableResult = 10032;
        public const int BTableInOut = 10033;
        public const int BTableChanged = 10034;
        public const int BRefreshTable = 10035;
        public const int LeaveTableResult = 10042;
        public const int BEscape = 10043;
        public const int BKickOut = 10072;
        public const int BKickOutCounter = 10073;
        public const int BChooseSeat = 10082;
        public const int BUserReady = 10092;
        public const int BStartRound = 10101;
        public const int BTempLeave = 10132;
        /// <summary>
        /// The tribute flow numbers run in sequence: 10141 is the request broadcast, 10142 is the
        /// sent JinGong, and 10143 to 10145 are its result and broadcasts. Return tribute repeats
        /// the pattern at 10151 to 10154.
        /// </summary>
        public const int BJinGongRequest = 10141;
        public const int JinGongResult = 10143;
        public const int BJinGongPoker = 10144;
        public const int BJinGongResult = 10145;
        public const int BHuanGongRequest = 10151;
        public const int HuanGongResult = 10153;
        public const int BHuanGongPoker = 10154;
        public const int BKangGong = 10161;
        public const int BJieFeng = 10171;
        public const int ChuPaiKey = 10181;
        public const int BChuPaiKeyOwner = 10182;
        public const int ChuPaiResult = 10192;
        public const int BChuPai = 10193;
        public const int BFanbei = 10201;
        public const int BRoundEnd = 10211;
        public const int HostInfoResult = 10231;
        public const int WatchGameResult = 10241;
        public const int PokerPeeperResult = 10251;
        public const int PokerRecorderResult = 10261;
        public const int ClosePokerRecorderResult = 10262;
        public const int GToast = 10901;
        public const int GHostDetect = 10902;
        public const int GHostDetectAck = 10903;
        public const int GHostDetectAckCode = 10904;
        public const int GTreasureChestAck = 10905;
        public const int GTreasureChestReward = 10906;
        public const int GActionPriceResult = 10907;

        // Chat server (C)
        public const int CLoginResult = 20002;
        /// <summary>
        /// Chat server ids live at 20000 and above, with a 20900 band at the end, like the 900 and
        /// 10900 bands above.
        /// </summary>
        public const int STextMsgResult = 20022;
        public const int BTextMsg = 20023;
        public const int SVoiceResult = 20032;
        public const int BVoiceMsg = 20033;
        public const int BSysTextMsg = 20041;
        public const int BSysVoiceMsg = 20042;
        public const int SFriendListResult = 20102;
        public const int BFriendOnlineState = 20103;
        public const int SFriendDetailResult = 20122;
        public const int SAddFriendFail = 20142;
        public const int SAddFriendRequestToReceiver = 20143;
        public const int SAddFriendResponseToSender = 20145;
        public const int SNewFriend = 20146;
        public const int SRemoveFriendResultToSender = 20152;
        public const int SFriendRemovedToReceiver = 20153;
        public const int CUSearchUserResult = 20162;
        public const int CHostDetect = 20901;
        public const int CHostDetectAck = 20902;
        public const int CHostDetectAckCode = 20903;
        public const int CToast = 20904;
    }

    /// <summary>
    /// Request ids that some sent commands take by name.
    /// </summary>
    public enum HeaderCmdId
    {
        /// <summary>
        /// BuyCommodity feeds Cmd.BuyCommodityResult through its value + 1.
        /// </summary>
        BuyCommodity = 101,
        BindUserPushInfo = 1451
    }
}
