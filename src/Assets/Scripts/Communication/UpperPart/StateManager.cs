/*
 * Holds the upper-layer command classes. Each one either carries a fixed CmdType so it can be
 * sent, or implements Execute so that a received reply updates shared client state and refreshes
 * UI. Received handlers read and write the static stores CommonData, GuandanData, ChatLogData and
 * FriendData. Before touching a panel singleton they check that it exists, because any panel may
 * be unloaded at that moment. Several handlers end by sending RequestUserInfo, whose reply,
 * UserInfoResult, syncs MyUser and redraws the hall, game and shop views. StartRound resets
 * per-round state before dealing, and VersionResult registers prepayments and caches configs
 * before handing control to MainController.
 */
using System;
using System.Net.Sockets;
using UnityEngine;
using Com.Calvalin.Unity.Plugin;
using System.Collections.Generic;
using System.Linq;

using Assets.Scripts.Communication.Proto;
using Assets.Scripts.Data.Helpers;

namespace Assets.Scripts.Communication.UpperPart
{
    /// <summary>
    /// Reply to our own friend-removal request. On success it drops the entry from the local friend
    /// list; on failure it only reports the server message.
    /// </summary>
    public class SRemoveFriendResultToSender : Assets.Scripts.Communication.Proto.SRemoveFriendResultToSender, IUpperReceivedCmd
    {
        public SRemoveFriendResultToSender()
        {
        }

        public int LogLevel { get { return 2; } }
        /// <summary>
        /// RemoveAll drops every entry whose Username matches, so duplicate entries go too. The
        /// list is redrawn only on success; a failure leaves FriendInfoList untouched and shows
        /// Result.Msg as an error toast.
        /// </summary>
        public void Execute()
        {
            if (Result.Code == (int)ResultType.OK)
            {
                FriendData.FriendInfoList.RemoveAll(x => x.Username == FriendUsername);
                FriendListPanel.RefreshAll();
            }
            else
            {
                Toast.CreateErrorToast(Result.Msg);
            }
        }


    }

    /// <summary>
    /// Echo of a text message we sent. It shows our own chat bubble and logs the line only after
    /// the server confirms it.
    /// </summary>
    public class STextMsgResult : Assets.Scripts.Communication.Proto.STextMsgResult, IUpperReceivedCmd
    {
        public STextMsgResult() : base() { }

        public int LogLevel { get { return 2; } }
        public void Execute()
        {
            if (Result.Code == (int)ResultType.OK)
            {
                // Friend messages appear in the figureless container and go to the single-chat log
                // keyed by ToUsername. Everything else, including a reply with no channel set, is
                // treated as table chat.
                if (HasChatChannel && ChatChannel == ChatChannel.ToFriend)
                {
                    MainRoot.Instance.FigurelessChatCloudContainer.PopupTextCloud(CommonData.Nickname, Content);
                    ChatLogData.AddSingleLog(ToUsername, new ChatLogData.TextLogItem(CommonData.Nickname, true, Content, Time.frameCount));
                }
                else
                {
                    // Picks the first loaded view in this order: wind sub panel, then game UI,
                    // then the figureless container. A table message therefore always appears
                    // somewhere.
                    if (WindSubPanel.Instance)
                    {
                        WindSubPanel.Instance.WindChatCloudContainer.PopupTextCloud(CommonData.WindID, CommonData.Nickname, Content);
                    }
                    else if (GameUI.Instance)
                    {
                        // The game container is indexed by figure ID, so the local seat is
                        // converted from WindID first.
                        int figID = CommonData.WindID2FigID(CommonData.WindID);
                        GameUI.Instance.GameChatCloudContainer.PopupTextCloud(figID, CommonData.Nickname, Content);
                    }
                    else
                    {
                        MainRoot.Instance.FigurelessChatCloudContainer.PopupTextCloud(CommonData.Nickname, Content);
                    }

                    ChatLogData.AddTableLog(new ChatLogData.TextLogItem(CommonData.Nickname, true, Content, Time.frameCount));
                }
                // Runs for both channels, so an open chat log shows the new line at once.
                if (LiaotianPanel.Instance) { LiaotianPanel.Instance.RefreshChatLog(); }
            }
            else if(Result.HasMsg)
            {
                Toast.CreateToast(Result.Msg);
            }
        }
    }

    /// <summary>
    /// Server-pushed notice. Type chooses between a toast, an error toast, a message box or an
    /// alert dialog; a type not listed here shows nothing.
    /// </summary>
    public class SToast : Assets.Scripts.Communication.Proto.Toast, IUpperReceivedCmd
    {
        public SToast() : base() { }

        public int LogLevel { get { return 2; } }
        public void Execute()
        {
            switch (Type)
            {
                case ToastType.Toast:
                    Toast.CreateToast(Content);
                    break;
                case ToastType.ErrorToast:
                    Toast.CreateErrorToast(Content);
                    break;
                case ToastType.MessageBox:
                    MessageBoxPanel.Load(Content);
                    break;
                case ToastType.AlertDialog:
                    AlertDialog.Load(Content);
                    break;
            }
        }
    }

    /// <summary>
    /// Echo of a voice message we sent. The recorded clip is read from AudioChatManager.BufferClip
    /// rather than from the reply, so that buffer must still hold the clip at the time this runs.
    /// </summary>
    public class SVoiceResult : Assets.Scripts.Communication.Proto.SVoiceResult, IUpperReceivedCmd
    {
        public SVoiceResult() : base() { }

        public int LogLevel { get { return 2; } }
        public void Execute()
        {
            // Result is a plain int in this message, so it is compared with the cast enum value
            // directly.
            if (Result == (int)ResultType.OK)
            {
                if (StateManager.IsLoggedIn)
                {
                    // A seat-anchored bubble is used only for table chat from a valid seat 0 to 3.
                    // A WindID of -1 or 4, or any other channel, falls through to the figureless
                    // container.
                    if(ChatChannel==ChatChannel.OnTable && 0 <= CommonData.WindID && CommonData.WindID < 4)
                    {
                        if (WindSubPanel.Instance)
                        {
                            WindSubPanel.Instance.WindChatCloudContainer.PopupAudioCloud(CommonData.WindID, CommonData.MyUser.Nickname, AudioChatManager.BufferClip);
                        }
                        else if (GameUI.Instance)
                        {
                            GameUI.Instance.GameChatCloudContainer.PopupAudioCloud(0, CommonData.MyUser.Nickname, AudioChatManager.BufferClip);
                        }
                        else
                        {
                            MainRoot.Instance.FigurelessChatCloudContainer.PopupAudioCloud(CommonData.MyUser.Nickname, AudioChatManager.BufferClip);
                        }
                    }
                    else
                    {
                        MainRoot.Instance.FigurelessChatCloudContainer.PopupAudioCloud(CommonData.MyUser.Nickname, AudioChatManager.BufferClip);
                    }
                    // Only ToFriend and OnTable clips are logged. Clips on other channels are
                    // shown as a bubble but kept in neither log.
                    if (ChatChannel == ChatChannel.ToFriend)
                    {
                        ChatLogData.AddSingleLog(ToUsername, new ChatLogData.AudioLogItem(CommonData.MyUser.Nickname, true,AudioChatManager.BufferClip, Time.frameCount));
                    }
                    else if ((int)ChatChannel == (int)ChatChannel.OnTable)
                    {
                        ChatLogData.AddTableLog(new ChatLogData.AudioLogItem(CommonData.MyUser.Nickname, true,AudioChatManager.BufferClip, Time.frameCount));
                    }
                }
            }
            else if(Result==(int)ResultType.P_SEND_VOICE_MSG_NOT_ONLINE)
            {
                // A recipient who is offline gets a dedicated error toast. Other failure codes
                // show nothing.
                Toast.CreateErrorToast("对方不在线，Ta将无法收到您的消息");
            }

            // Runs whatever the result, so the log panel also redraws after a failure.
            if (LiaotianPanel.Instance) { LiaotianPanel.Instance.RefreshChatLog(); }
        }
    }

    /// <summary>
    /// Reply to selling a bag item. It credits the proceeds, removes the item locally and then asks
    /// the server for fresh user info.
    /// </summary>
    public class SaleCommodityResult : Assets.Scripts.Communication.Proto.SaleCommodityResult, IUpperReceivedCmd
    {
        public SaleCommodityResult() : base() { }

        public int LogLevel { get { return 2; } }
        public void Execute()
        {
            if(Result.HasMsg){Toast.CreateToast(Result.Msg);}

            // Only the two known currency types change the balances. A profit of any other type is
            // still shown by the gift panel below but adds nothing here.
            foreach(var profit in ProfitList)
            {
                switch((CurrencyHelper.CurrencyType)profit.Type)
                {
                case CurrencyHelper.CurrencyType.Jindan:
                    CommonData.MyUser.Money += profit.Count;break;
                case CurrencyHelper.CurrencyType.Yinpiao:
                    CommonData.MyUser.SecondMoney += profit.Count;break;
                }
            }

            if(GiftPanel.Instance)
            {
                // Animations are staggered by half a second per entry: with three profits the
                // delays are 0, 0.5 and 1.0 seconds.
                for (int i = 0; i < ProfitList.Count; ++i)
                {
                    var profit = ProfitList[i];
                    GiftPanel.Instance.ShowACurrencyGift(profit, i*0.5f);
                }
            }

            // Only the first bag entry with this name is removed, and it is removed whole,
            // whatever its count.
            int index = CommonData.MyBag.ItemList.FindIndex(x=>x.Name==Cname);
            if (index >= 0)
            {
                CommonData.MyBag.ItemList.RemoveAt(index);
            }
            if (CommoditySubPanel.Instance)
            {
                CommoditySubPanel.Instance.RefreshContent();
            }
            // The local edits above are shown at once. RequestUserInfo then fetches the server's
            // values, and its reply syncs MyUser again.
            DataRefresher.Instance.Refresh();
            HRequester.Instance.Send(new RequestUserInfo(CommonData.Username));
        }
    }

    /// <summary>
    /// Start of a round. It rebuilds the seat table from the four users in the message, resets
    /// per-round counters and flags, deals the local hand and switches to the game UI.
    /// </summary>
    public class StartRound : Assets.Scripts.Communication.Proto.StartRound, IUpperReceivedCmd
    {
        public StartRound() : base()
        {
        }

        public int LogLevel { get { return 2; } }
        public void Execute()
        {
            // In local mode the state machine is left as it is; only the data and UI are reset.
            if (!StateManager.IsLocal)
            {
                StateManager.State.TransitionTo(new StateManager.Playing());
            }
            GuandanData.Clear();
            // The loop indexes this four-element array by seat, so WindPlayers must not be longer
            // than four.
            User[] users = {User1, User2, User3, User4 };
            for (int i = 0; i < CommonData.WindPlayers.Length; ++i)
            {
                if(users[i] != null)
                {
                    // The local user's seat keeps the MyUser object itself, and only its score
                    // fields are copied in, so other references to MyUser stay valid. WindID is
                    // set only here; if no seat matches, it keeps its previous value.
                    if (users[i].IsSameUsernameWith(CommonData.MyUser))
                    {
                        CommonData.WindPlayers[i] = CommonData.MyUser;
                        CommonData.WindID = i;
                        // 复制玩家的积分信息
                        CommonData.WindPlayers[i].SyncWith(users[i]);
                    }
                    else
                    {
                        CommonData.WindPlayers[i] = users[i];
                    }
                }
                else
                {
                    CommonData.WindPlayers[i] = null;
                }
            }
            CommonData.CurTableContent.RoundCount = RoundCount;
            CommonData.HostTeam = HostTeam;
            CommonData.Team1Host = Team1Host;
            CommonData.Team2Host = Team2Host;
            // Every seat's remaining-card counter starts at the same value, 27.
            for (int i = 0; i < GuandanData.LeftNoPokersArray.Length; ++i)
            {
                GuandanData.LeftNoPokersArray[i] = 27;
            }
            for (int i = 0; i < CommonData.VerticalCardsLayouts.Length; ++i)
            {
                CommonData.VerticalCardsLayouts[i] = null;
            }

            // The UI moves to the game state before the panels are refreshed, and the round-end
            // panel is closed so it does not cover the new deal.
            MainRoot.Goto(MainRoot.UIStateName.Game);
            RoundEndPanel.UnloadInterface();
            FirstPersonGamePanel.RefreshInterface();

            if (CardPool.Instance)
            {
                CardPool.Instance.ClearAll();
            }
            // A reply without cards leaves MyPokers unfilled. The sort and deal below still run on
            // whatever it holds.
            if (Pokers != null)
            {
                GuandanData.MyPokers.AddRange(Pokers.Select(x => new Poker(x)));
            }
            // Cards are ordered relative to the current host number, which must already be set in
            // CommonData.
            GuandanData.MyPokers.Sort(new SortByNumWithHost((PokerNumType)CommonData.HostNum));
            if (FirstPersonGamePanel.Instance)
            {
                FirstPersonGamePanel.Instance.CleanUp();
                FirstPersonGamePanel.Instance.DealCards();
            }
            if (CardPool.Instance)
            {
                CardPool.Instance.RefreshVoiceSexes();
            }
            // Ready flags are cleared for the new round, and every occupied seat is marked as
            // playing; empty seats are skipped.
            for (int i = 0; i < CommonData.ReadyList.Length; ++i)
            {
                CommonData.ReadyList[i] = false;
                if (CommonData.WindPlayers[i] != null)
                {
                    CommonData.WindPlayers[i].Ready = (int)RoomerState.Playing.OK;
                }
            }
            for (int i = 0; i < CommonData.ZanliList.Length; ++i)
            {
                CommonData.ZanliList[i] = false;
            }
            // Indexes by WindID, so it relies on the local seat having been found in the loop
            // above or set before.
            CommonData.WindPlayers[CommonData.WindID].TempLeave = (int)RoomerState.TempLeaveState.OnBack;
            CommonData.PatternValue.CurrentHost = CommonData.HostNum;

            // Closes a leftover score dialog from the previous round, recognised by its text
            // prefix. Other alert dialogs stay open.
            if(AlertDialog.Instance && AlertDialog.Instance.LblContent.text.StartsWith("本局得分"))
            {
                AlertDialog.UnloadInterface();
            }

            // The analytics level name joins room and table IDs: room 3 and table 12 give "r3t12".
            // Nothing is recorded when either content is missing.
            if (CommonData.CurRoomContent != null&&CommonData.CurTableContent!=null)
            {
                CalvalinAnalysis.Instance.StartLevel(string.Format("r{0}t{1}", CommonData.CurRoomContent.RoomId, CommonData.CurTableContent.TableId));
            }
        }
    }

    /// <summary>
    /// Sent command; the int passed to the constructor goes straight to the base message, and
    /// CmdType is fixed.
    /// </summary>
    public class TempLeave : Assets.Scripts.Communication.Proto.TempLeave, IUpperSentCmd
    {
        public TempLeave(int tempLeaveOrNot) : base(tempLeaveOrNot) { }

        public int CmdType
        {
            get
            {
                return 10131;
            }
        }
    }

    public class TraceUser : Assets.Scripts.Communication.Proto.TraceUser, IUpperSentCmd
    {
        public TraceUser(string username) : base(username) { }

        public int CmdType
        {
            get
            {
                return 1431;
            }
        }
    }

    /// <summary>
    /// Reply to a trace request. It only shows the server message, if there is one.
    /// </summary>
    public class TraceUserResult : Assets.Scripts.Communication.Proto.TraceUserResult, IUpperReceivedCmd
    {
        public TraceUserResult() : base() { }
        public int LogLevel { get { return 2; } }
        public void Execute()
        {
            if (Result.HasMsg)
            {
                Toast.CreateToast(Result.Msg);
            }
        }
    }

    /// <summary>
    /// Reply with a trade number for a purchase. It reads channel-specific fields from the Extra
    /// JSON and then starts the payment through PayManager.
    /// </summary>
    public class TradeNoResult : Assets.Scripts.Communication.Proto.TradeNoResult, IUpperReceivedCmd
    {
        public TradeNoResult() : base(){ }

        public int LogLevel { get { return 2; } }
        public void Execute()
        {
            if (Result == (int)ResultType.OK)
            {
                string notifyUrl = string.Empty;
                string productId = string.Empty;

                // The first three channels need notifyUrl and the IOS channel needs productID. Any
                // other channel keeps both as empty strings.
                switch (Trade.PayChannel)
                {
                case CommonData.PaymentType.Alipay:
                case CommonData.PaymentType.WeChat:
                case CommonData.PaymentType.Guandong:
                    try
                    {
                        string json = Extra;
                        var node = SimpleJson.JsonNode.FromJson(json);
                        if (node.SubNodeNames.Contains("notifyUrl"))
                        {
                            notifyUrl = node["notifyUrl"].Value.ToString();
                        }
                        else
                        {
                            Debug.LogWarning("没有找到notifyUrl的内容。");
                        }
                    }
                    catch(Exception)
                    {
                        LoadingMask.EndLoading();
                        Toast.CreateErrorToast("解析订单数据失败！");
                    }
                    break;
                case CommonData.PaymentType.IOS:
                    try
                    {
                        string json = Extra;
                        var node = SimpleJson.JsonNode.FromJson(json);
                        if (node.SubNodeNames.Contains("productID"))
                        {
                            productId = node["productID"].Value.ToString();
                        }
                        else
                        {
                            Debug.LogWarning("没有找到productID的内容。");
                        }
                    }
                    catch (Exception e)
                    {
                        AlertDialog.Load("获取订单数据失败！");
                        Debug.LogError("解析extra发生的时候发生格式错误！e:" + e);
                    }
                    break;
                }
                // The prepayment is looked up by the name in the trade. Its DisplayName is passed
                // as both title and description.
                var prepayment = CommonData.GetPrepayment(Trade.PrepaymentName);
                // The fee is formatted with two decimals, so 6 becomes "6.00". The raw Extra is
                // passed on as well.
                PayManager.Instance.Pay(Trade.PrepaymentName,prepayment.DisplayName, prepayment.DisplayName, Trade.TotalFee.ToString("0.00"), Trade.OutTradeNo, Trade.PayChannel, notifyUrl, productId, Extra);
                ChoosePayChannelPanel.UnloadInterface();
            }
            else
            {
                // The failure text shows the enum name for Result.
                Toast.CreateErrorToast("对不起，无法获取交易号，请联系客服:" + ((ResultType)Result).ToString());
            }
        }
    }

    /// <summary>
    /// Progress toward the treasure chest. It stores the needed and current round counts, then
    /// refreshes the counters and, if loaded, the entrance view.
    /// </summary>
    public class TreasureChestData : Assets.Scripts.Communication.Proto.TreasureChestData, IUpperReceivedCmd
    {
        public TreasureChestData() : base() { }

        public int LogLevel { get { return 2; } }
        public void Execute()
        {
            CommonData.TreasureChestNeedRoundCount = NeedRoundCount;
            CommonData.TreasureChestRoundCount = UserRoundCount;
            DataRefresher.Instance.RefreshTreasureChestRoundCount();

            if(EntranceUI.Instance)
            {
                EntranceUI.Instance.RefreshTreasureChest();
            }
        }
    }

    public class TreasureChestReward : Assets.Scripts.Communication.Proto.TreasureChestReward, IUpperReceivedCmd
    {
        public TreasureChestReward() : base() { }

        public int LogLevel { get { return 2; } }
        public void Execute()
        {
            // When the reply has no text, null is passed rather than an empty string.
            GiftPanel.ShowATreasureChest(Gift, HasText ? Text : null);

            CalvalinAnalysis.Instance.OnEvent("open_treasurechesh");
        }
    }

    public class UAddFriendRequestFromSender : Assets.Scripts.Communication.Proto.UAddFriendRequestFromSender, IUpperSentCmd
    {
        public UAddFriendRequestFromSender(string friendUsername) : base(friendUsername) { }

        public int CmdType
        {
            get
            {
                return 20141;
            }
        }

    }

    public class UCSearchUser : Assets.Scripts.Communication.Proto.UCSearchUser, IUpperSentCmd
    {
        public UCSearchUser(string targetNickname) : base(targetNickname) { }

        public int CmdType
        {
            get
            {
                return 20161;
            }
        }
    }

    public class UFriendDetail : Assets.Scripts.Communication.Proto.UFriendDetail, IUpperSentCmd
    {
        public UFriendDetail(string username) : base(username) { }

        public int CmdType
        {
            get
            {
                return 20121;
            }
        }
    }

    public class URefreshFriendList : Assets.Scripts.Communication.Proto.URefreshFriendList, IUpperSentCmd
    {
        public URefreshFriendList() : base() { }

        public int CmdType
        {
            get
            {
                return 20101;
            }
        }

    }

    public class URemoveFriend : Assets.Scripts.Communication.Proto.URemoveFriend, IUpperSentCmd
    {
        public URemoveFriend(string friendUsername) : base(friendUsername) { }

        public int CmdType
        {
            get
            {
                return 20151;
            }
        }
    }

    public class USendVoiceMsg : Assets.Scripts.Communication.Proto.USendVoiceMsg, IUpperSentCmd
    {
        public USendVoiceMsg(string fromUsername, byte[] content) : base(fromUsername, content) { }

        public int CmdType
        {
            get
            {
                return 20031;
            }
        }
    }

    public class UseCommodity : Assets.Scripts.Communication.Proto.UseCommodity, IUpperSentCmd
    {
        public UseCommodity(string cname, int count, int useOrNot) : base(cname, count, useOrNot) { }

        public int CmdType
        {
            get
            {
                return 111;
            }
        }
    }

    /// <summary>
    /// Reply to using or removing a bag item. It sets the item's count and state as the server
    /// reports them, then re-fetches user info.
    /// </summary>
    public class UseCommodityResult : Assets.Scripts.Communication.Proto.UseCommodityResult, IUpperReceivedCmd
    {
        public UseCommodityResult()
            : base()
        {
        }

        public int LogLevel { get { return 2; } }
        public void Execute()
        {
            ResultType res = (ResultType)Result;
            if (res == ResultType.OK)
            {
                // The item must exist in the commodity catalog. Otherwise the error is logged and
                // nothing is changed, including the bag and the user's worn items.
                Commodity cmd = CommonData.CommodityList.Find(x => x.Name == Cname);
                if (cmd == null)
                {
                    Debug.LogError("Fatal Error! _UseItem but can't find item " + Cname);
                    return;
                }
                // Updates the first matching bag entry in place, or adds a new one, so the bag
                // ends with LeftCount and UseOrNot from the reply.
                BagItem item = CommonData.MyBag.ItemList.Find(x => x.Name == Cname);
                if (item == null)
                {
                    item = new BagItem(Cname, LeftCount, UseOrNot);
                    CommonData.MyBag.ItemList.Add(item);
                }
                else
                {
                    item.Count = LeftCount;
                    item.State = UseOrNot;
                }
                // Worn at once, so the shop shows it in use before the user info comes back.
                CommonData.MyUser.InstallItem(Cname, UseOrNot == 1);
                if (CommoditySubPanel.Instance)
                {
                    CommoditySubPanel.Instance.RefreshContent();
                }
                // The server's user info replaces the locally installed state once its reply
                // arrives.
                HRequester.Instance.Send(new RequestUserInfo(CommonData.Username));
            }
            else
            {
                Debug.LogError("错误:" + Result);
            }
        }
    }

    public class UserInfoResult : Assets.Scripts.Communication.Proto.UserInfoResult, IUpperReceivedCmd
    {
        public UserInfoResult()
            : base()
        {
        }

        public int LogLevel { get { return 2; } }
        /// <summary>
        /// Copies the server's user into MyUser, then redraws every view that shows user data. The
        /// shop is refreshed only when it is loaded; the other views are called through their
        /// static refresh methods.
        /// </summary>
        public void Execute()
        {
            ResultType res = (ResultType)Result;
            if (res == ResultType.OK)
            {
                CommonData.MyUser.SyncWith(User);
                DataRefresher.Instance.Refresh();
                HallPanel.RefreshInterface();
                MainController.Instance.RefreshMyInfo();
                FirstPersonGamePanel.RefreshInterface();
                TopdownGamePanel.RefreshInterface();
                if(ShopPanel.Instance)
                {
                    ShopPanel.Instance.Refresh();
                }
            }
            else
            {
                Toast.CreateErrorToast("错误：" + Result);
            }
        }
    }
    /// <summary>
    /// Startup configuration reply. It caches this object as the current configs, prepares ads and
    /// prepayments, and hands off to MainController, which performs the automatic login.
    /// </summary>
    public class VersionResult : Assets.Scripts.Communication.Proto.VersionResult, IUpperReceivedCmd
    {
        /// <summary>
        /// Static flag. It is reset to false whenever a version reply arrives; nothing in this
        /// class reads it for any other purpose.
        /// </summary>
        public static bool DontAutoLogin = false;

        public VersionResult() : base() { }

        public int LogLevel { get { return 2; } }
        public void Execute()
        {
            // The message object itself is kept, so later reads of CurrentConfigs see exactly
            // these fields.
            CommonData.CurrentConfigs = this;

            if (HasBillboard && EntranceUI.Instance)
            {
                EntranceUI.Instance.ShowBillboardIfHasAndSuitable();
            }

            // Prepayments are registered from every hint item that has one. The ad cached for
            // launch is the first item at position 1, or nulls when there is none or the list is
            // missing.
            if (CommonData.CurrentConfigs.HintItemList!=null)
            {
                foreach(var item in HintItemList)
                {
                    if(item != null && item.Prepayment != null)
                        CommonData.RegisterPrepayment(item.Prepayment);
                }
                var ads = CommonData.CurrentConfigs.HintItemList.Find((x) => x.Pos == 1);
                if (ads != null)
                {
                    LaunchUI.CacheAds1Info(ads.OuterPic, ads.Url);
                }
                else
                {
                    LaunchUI.CacheAds1Info(null, null);
                }
            }
            else
            {
                LaunchUI.CacheAds1Info(null, null);
            }
            // A missing or empty treasure chest info leaves the previously stored content
            // unchanged.
            if (TreasureChestInfo != null && TreasureChestInfo.HasContent)
            {
                CommonData.TreasureChestInfo = TreasureChestInfo.Content;
            }
            if (DontAutoLogin)
            {
                DontAutoLogin = false;
            }
            // 刚进入游戏，自动登录
            MainController.Instance.DidReceive(this);
            // The remote pictures are downloaded only when the reply lists them and the manager
            // exists.
            if (HasPicurls && RemotePicturesConfigManager.Instance)
            {
                RemotePicturesConfigManager.Instance.DownloadAllPics(Picurls.UrlList);
            }

            // 必须在所有信息提醒项(HintItems之后)
            TradeManager.CheckAndInitAlipay();
        }
    }

    /// <summary>
    /// Request that carries no body: GetProtoBufferBytes returns null, so only CmdType identifies
    /// it.
    /// </summary>
    public class RequestVipExchangeList:ProtoBuffer.ISendable,IUpperSentCmd
    {
        public RequestVipExchangeList() : base() { }

        public int CmdType
        {
            get
            {
                return 245;
            }
        }

        public byte[] GetProtoBufferBytes()
        {
            return null;
        }
    }

    /// <summary>
    /// Stores the VIP level, the days left and the exchange list, then redraws the VIP panel if it
    /// is loaded.
    /// </summary>
    public class VipExchangeListResult : Assets.Scripts.Communication.Proto.VipExchangeListResult, IUpperReceivedCmd
    {
        public VipExchangeListResult() : base() { }

        public int LogLevel { get { return 2; } }
        public void Execute()
        {
            CommonData.MyUser.Vip = CurrentVipLevel;
            CommonData.MyUser.VipLeftDays = LeftVipDays;
            CommonData.VipExchangeList = ExchangeList;

            if (VipSubPanel.Instance)
            {
                VipSubPanel.Instance.Refresh();
            }
        }
    }

    public class VisitorLoginResult : Assets.Scripts.Communication.Proto.VisitorLoginResult, IUpperReceivedCmd
    {
        public VisitorLoginResult()
            : base()
        {
        }

        public int LogLevel { get { return 2; } }
        /// <summary>
        /// Each field is applied only when present, and before Result is checked, so a failed reply
        /// can still replace MyUser, the token or the hall address.
        /// </summary>
        public void Execute()
        {
            if (HasUsername)
            {
                CommonData.MyUser = new User { Username = this.Username };
            }
            if (HasToken)
            {
                CommonData.Token = this.Token;
            }

            if (HasHallServerAddr)
            {
                // The address is built from HallServerAddr with 11122 as the second argument, and
                // the resulting IP and port are stored separately.
                var addr = new ServerAddressManager.Address(HallServerAddr, 11122);
                ServerAddressManager.HallServerIP = addr.IP;
                ServerAddressManager.HallServerPort = addr.Port;
            }

            // MainController sees the reply before the success branch. Login data is saved only if
            // it has moved the state to logged in.
            MainController.Instance.DidReceive(this);
            if (Result == (int)ResultType.OK)
            {
                if(StateManager.IsLoggedIn)
                {
                    LoginDataManager.SaveAndUnlock();
                }
                SwitchAccountPanel.UnloadInterface();
            }

        }
    }
    public class VisitorRegularizeResult : Assets.Scripts.Communication.Proto.VisitorRegularizeResult, IUpperReceivedCmd
    {
        public VisitorRegularizeResult()
            : base()
        {
        }

        public int LogLevel { get { return 2; } }
        /// <summary>
        /// Maps the result of a visitor-to-account upgrade to a toast. On success it also saves the
        /// login data and logs in again from the entrance screen.
        /// </summary>
        public void Execute()
        {
            switch ((ResultType)Result)
            {
                case ResultType.OK:
                    LoginDataManager.SaveAndUnlock();
                    Toast.CreateToast("转正成功！\n以后可以在任意设备上登录了\n牢记账号和密码哦！");
                    MainRoot.Goto(MainRoot.UIStateName.Entrance);
                    EntranceUI.RefreshInterface();
                    MainController.LoginAsCachedUser();
                    VisitorRegularizePanel.UnloadInterface();
                   break;
                case ResultType.P_REGISTER_NICKNAME_ILLEGAL:
                    Toast.CreateErrorToast("昵称不合法！");
                    break;
                case ResultType.P_REGISTER_USER_EXIST:
                    Toast.CreateErrorToast("用户名已存在!");
                    break;
                case ResultType.P_REGISTER_USERNAME_ILLEGAL:
                    Toast.CreateErrorToast("用户名不合法！");
                    break;
                case ResultType.P_REGISTER_NICKNAME_EXIST:
                    Toast.CreateErrorToast("昵称已存在 T T");
                    break;
                case ResultType.P_REGISTER_PASSWORD_ILLEGAL:
                    Toast.CreateErrorToast("密码包含非法字符！");
                    break;
                default:
                    Toast.CreateErrorToast("错误:" + Result);
                    break;
            }
            // Runs after every outcome, including success, where SaveAndUnlock has already run
            // above.
            LoginDataManager.ClearAndUnlock();
        }
    }


    /// <summary>
    /// Sent command carrying the new username, nickname and password for the upgrade. Its reply is
    /// VisitorRegularizeResult.
    /// </summary>
    public class VisitorRegularize : Assets.Scripts.Communication.Proto.VisitorRegularize, IUpperSentCmd
    {
        public VisitorRegularize(string username, string nickname, string password) : base(username, nickname, password) { }

        public int CmdType
        {
            get
            {
                return 251;
            }
        }
    }
}
