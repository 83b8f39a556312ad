/*
 * Turns each incoming packet into a command object and hands it on for execution. One shared
 * responder is reached through Instance. Response maps the packet type to a new IUpperReceivedCmd,
 * fills it from the packet content, logs it according to its LogLevel and passes it to the
 * inherited Execute. Host-detect probes are not turned into commands: each one is answered at once
 * with an HBRes sent through HRequester.Instance. Their acknowledgements, WatchGameResult and
 * unknown types end with no command, so nothing is parsed or executed for them.
 */
using System;
using Assets.Scripts.Communication.Proto;
using UnityEngine;

namespace Assets.Scripts.Communication {
    using Assets.Scripts.Communication.UpperPart;

    /// <summary>
    /// Only Response is overridden here; the Execute it calls at the end comes from BaseResponder.
    /// </summary>
    public class HResponder : BaseResponder {

        /// <summary>
        /// Starts out null and is filled on the first read of Instance; after that, every read
        /// returns this same object.
        /// </summary>
        static HResponder _instance;

        /// <summary>
        /// Protected, so code outside the class and its subclasses cannot call new on it and has to
        /// go through Instance.
        /// </summary>
        protected HResponder() { }

        public static HResponder Instance {
            // The null-coalescing assignment builds the responder only while the field is still
            // null. Every later read returns the stored object.
            get { return _instance ?? (_instance = new HResponder()); }
        }

        /// <summary>
        /// Works in two stages. The switch chooses a command class from packet.Type, or handles the
        /// packet itself. The block after it then parses, logs and executes whatever command was
        /// chosen.
        /// </summary>
        public override void Response(Packet packet) {
            // Stays null for host-detect probes, their acks, WatchGameResult and unknown types,
            // and the null check after the switch then skips them.
            IUpperReceivedCmd upperReceivedCmd = null;

            switch (packet.Type) {
                // Every case builds a new command object, so parsed fields never carry over from
                // one packet to the next packet of the same type.
                case Cmd.HLoginResult:
                    upperReceivedCmd = new HLoginResult();
                    break;
                case Cmd.NLoginRewardConfigResult:
                    upperReceivedCmd = new LoginRewardConfig();
                    break;
                case Cmd.SGiftResult:
                    upperReceivedCmd = new GiftResult();
                    break;
                case Cmd.VisitorRegularizeResult:
                    upperReceivedCmd = new VisitorRegularizeResult();
                    break;
                case Cmd.ChooseRoomResult:
                    upperReceivedCmd = new ChooseRoomResult();
                    break;
                case Cmd.ChooseRoomFail:
                    upperReceivedCmd = new ChooseRoomFail();
                    break;
                case Cmd.LeaveRoomResult:
                    upperReceivedCmd = new LeaveRoomResult();
                    break;
                case Cmd.BRoomInOut:
                    upperReceivedCmd = new BRoomInOut();
                    break;
                case Cmd.LeaveHallResult:
                    upperReceivedCmd = new LeaveHallResult();
                    break;
                case Cmd.UserInfoResult:
                    upperReceivedCmd = new UserInfoResult();
                    break;
                // This upgrade reply is parsed and executed by EditUserInfoResult, the same class
                // used by the EditUserInfoResult case below it.
                case Cmd.Level2UpgradeRequestResult:
                    upperReceivedCmd = new EditUserInfoResult();
                    break;
                case Cmd.EditUserInfoResult:
                    upperReceivedCmd = new EditUserInfoResult();
                    break;
                case Cmd.EditPasswordResult:
                    upperReceivedCmd = new EditPasswordResult();
                    break;
                case Cmd.ChooseNicknameResult:
                    upperReceivedCmd = new ChooseNicknameResult();
                    break;
                case Cmd.HostDetect:
                    // Local time; Ticks counts 100-nanosecond intervals since midnight, 1 January
                    // of year 1, and that count is what the HBRes reply carries.
                    var now = DateTime.Now;
                    // The reply is tagged Cmd.HHostDetectAck, the same constant that the next case
                    // swallows when it comes in.
                    var bRes = new HBRes(now.Ticks) { CmdType = Cmd.HHostDetectAck };
                    // Sent from inside the switch and outside the try block below, so an exception
                    // thrown by Send leaves Response instead of being logged there.
                    HRequester.Instance.Send(bRes);
                    break;
                // Acks must stay listed: without this case they would fall to default and log an
                // error on every one.
                case Cmd.HHostDetectAck:
                    break;
                case Cmd.BuyCommodityResult:
                    upperReceivedCmd = new BuyCommodityResult();
                    break;
                case Cmd.UseCommodityResult:
                    upperReceivedCmd = new UseCommodityResult();
                    break;
                case Cmd.BUseCommodity:
                    upperReceivedCmd = new BUseCommodity();
                    break;
                case Cmd.SaleCommodityResult:
                    upperReceivedCmd = new SaleCommodityResult();
                    break;
                case Cmd.BeenReplaced:
                    upperReceivedCmd = new BeenReplaced();
                    break;
                case Cmd.TradeNoResult:
                    upperReceivedCmd = new TradeNoResult();
                    break;
                case Cmd.CheckTradeResult:
                    upperReceivedCmd = new CheckTradeResult();
                    break;
                case Cmd.ExchangeResult:
                    upperReceivedCmd = new ExchangeResult();
                    break;
                case Cmd.VipExchangeListResult:
                    upperReceivedCmd = new VipExchangeListResult();
                    break;
                case Cmd.RequestExchangeVipResult:
                    upperReceivedCmd = new RequestExchangeVipResult();
                    break;
                // Parsed by VisitorRegularizeResult, the same class used for the
                // VisitorRegularizeResult case, so both types take one execution path.
                case Cmd.SRegularizeResult:
                    upperReceivedCmd = new VisitorRegularizeResult();
                    break;
                case Cmd.SToast:
                    upperReceivedCmd = new SToast();
                    break;
                // Handled by BSysTextMsg, which the BSysTextMsg case further down also uses.
                case Cmd.SSysTextMsg:
                    upperReceivedCmd = new BSysTextMsg();
                    break;
                // Both this ack and GTreasureChestAck produce TreasureChestData.
                case Cmd.TreasureChestAck:
                    upperReceivedCmd = new TreasureChestData();
                    break;
                case Cmd.HRegisterResult:
                    upperReceivedCmd = new HRegisterResult();
                    break;
                case Cmd.ResetWinRateResult:
                    upperReceivedCmd = new ResetWinRateResult();
                    break;
                case Cmd.EditNicknameResult:
                    upperReceivedCmd = new EditNicknameResult();
                    break;
                // ActionPriceResult also serves GActionPriceResult further down.
                case Cmd.ActionPriceResult:
                    upperReceivedCmd = new ActionPriceResult();
                    break;
                case Cmd.TraceUserResult:
                    upperReceivedCmd = new TraceUserResult();
                    break;
                case Cmd.AwardResult:
                    upperReceivedCmd = new RequestAwardResult();
                    break;
                case Cmd.PushHint:
                    upperReceivedCmd = new PushHint();
                    break;
                case Cmd.GLoginResult:
                    upperReceivedCmd = new GLoginResult();
                    break;
                case Cmd.ChooseTableResult:
                    upperReceivedCmd = new ChooseTableResult();
                    break;
                case Cmd.LeaveTableResult:
                    upperReceivedCmd = new LeaveTableResult();
                    break;
                case Cmd.BEscape:
                    upperReceivedCmd = new BEscape();
                    break;
                case Cmd.BTableInOut:
                    upperReceivedCmd = new BTableInOut();
                    break;
                case Cmd.BTableChanged:
                    upperReceivedCmd = new BTableChanged();
                    break;
                case Cmd.BKickOut:
                    upperReceivedCmd = new BKickOut();
                    break;
                case Cmd.BKickOutCounter:
                    upperReceivedCmd = new BKickOutCounter();
                    break;
                // The seat broadcast maps to BPlayerChooseSeat, a class name that differs from the
                // Cmd name.
                case Cmd.BChooseSeat:
                    upperReceivedCmd = new BPlayerChooseSeat();
                    break;
                // A table refresh uses BTableChanged, the same class as the BTableChanged case, so
                // both take the same path.
                case Cmd.BRefreshTable:
                    upperReceivedCmd = new BTableChanged();
                    break;
                case Cmd.BUserReady:
                    upperReceivedCmd = new BUserReady();
                    break;
                // The round-start broadcast maps to StartRound, without the B prefix.
                case Cmd.BStartRound:
                    upperReceivedCmd = new StartRound();
                    break;
                case Cmd.BTempLeave:
                    upperReceivedCmd = new BTempLeave();
                    break;
                case Cmd.BJinGongRequest:
                    upperReceivedCmd = new BJinGongRequest();
                    break;
                case Cmd.JinGongResult:
                    upperReceivedCmd = new JinGongResult();
                    break;
                case Cmd.BJinGongPoker:
                    upperReceivedCmd = new BJinGongPoker();
                    break;
                case Cmd.BJinGongResult:
                    upperReceivedCmd = new BJinGongResult();
                    break;
                case Cmd.BHuanGongRequest:
                    upperReceivedCmd = new BHuanGongRequest();
                    break;
                case Cmd.HuanGongResult:
                    upperReceivedCmd = new HuanGongResult();
                    break;
                case Cmd.BHuanGongPoker:
                    upperReceivedCmd = new BHuanGongPoker();
                    break;
                case Cmd.BKangGong:
                    upperReceivedCmd = new BKangGong();
                    break;
                case Cmd.BJieFeng:
                    upperReceivedCmd = new BJieFeng();
                    break;
                case Cmd.ChuPaiKey:
                    upperReceivedCmd = new ChuPaiKey();
                    break;
                case Cmd.BChuPaiKeyOwner:
                    upperReceivedCmd = new BChuPaiKeyOwner();
                    break;
                case Cmd.ChuPaiResult:
                    upperReceivedCmd = new ChuPaiResult();
                    break;
                case Cmd.BChuPai:
                    upperReceivedCmd = new BChuPai();
                    break;
                case Cmd.BFanbei:
                    upperReceivedCmd = new BFanbei();
                    break;
                case Cmd.BRoundEnd:
                    upperReceivedCmd = new BRoundEnd();
                    break;
                case Cmd.HostInfoResult:
                    upperReceivedCmd = new HostInfoResult();
                    break;
                // 观战结果
                case Cmd.WatchGameResult:
                    // Listed only so it does not reach the default error log. No command is
                    // created, so the packet content is ignored.
                    break;
                case Cmd.PokerPeeperResult:
                    upperReceivedCmd = new PokerPeeperResult();
                    break;
                case Cmd.PokerRecorderResult:
                    upperReceivedCmd = new PokerRecorderResult();
                    break;
                case Cmd.ClosePokerRecorderResult:
                    upperReceivedCmd = new ClosePokerRecorderResult();
                    break;
                case Cmd.BTeamNameChanged:
                    upperReceivedCmd = new BTeamNameChanged();
                    break;
                case Cmd.BPlayerNicknameChanged:
                    upperReceivedCmd = new BPlayerNicknameChanged();
                    break;
                case Cmd.BShowStats:
                    upperReceivedCmd = new BShowStats();
                    break;
                case Cmd.BJStartRound:
                    upperReceivedCmd = new BJStartRound();
                    break;
                case Cmd.BJPauseGame:
                    upperReceivedCmd = new BJPauseGame();
                    break;
                case Cmd.BJResumeGame:
                    upperReceivedCmd = new BJResumeGame();
                    break;
                // Maps to PlayerCardLayout, without the J prefix.
                case Cmd.JPlayerCardLayout:
                    upperReceivedCmd = new PlayerCardLayout();
                    break;
                case Cmd.JSetScoreHistoryResult:
                    upperReceivedCmd = new JSetScoreHistoryResult();
                    break;
                case Cmd.BJShowSlideAds:
                    upperReceivedCmd = new BJShowSlideAds();
                    break;
                // Game toasts reuse SToast, as CToast does below.
                case Cmd.GToast:
                    upperReceivedCmd = new SToast();
                    break;
                case Cmd.GHostDetect:
                    // Same probe reply as HostDetect, tagged Cmd.GHostDetectAckCode. That is a
                    // separate constant from Cmd.GHostDetectAck, which the next case matches. The
                    // Send is again outside the try block.
                    var gameRes = new HBRes(DateTime.Now.Ticks) { CmdType = Cmd.GHostDetectAckCode };
                    HRequester.Instance.Send(gameRes);
                    break;
                // Incoming game acks are swallowed so they do not reach the default error log.
                case Cmd.GHostDetectAck:
                    break;
                case Cmd.GTreasureChestAck:
                    upperReceivedCmd = new TreasureChestData();
                    break;
                case Cmd.GTreasureChestReward:
                    upperReceivedCmd = new TreasureChestReward();
                    break;
                case Cmd.GActionPriceResult:
                    upperReceivedCmd = new ActionPriceResult();
                    break;
                case Cmd.CLoginResult:
                    upperReceivedCmd = new CLoginResult();
                    break;
                case Cmd.BTextMsg:
                    upperReceivedCmd = new BTextMsg();
                    break;
                case Cmd.STextMsgResult:
                    upperReceivedCmd = new STextMsgResult();
                    break;
                case Cmd.SVoiceResult:
                    upperReceivedCmd = new SVoiceResult();
                    break;
                case Cmd.BVoiceMsg:
                    upperReceivedCmd = new BVoiceMsg();
                    break;
                // Same class as the SSysTextMsg case.
                case Cmd.BSysTextMsg:
                    upperReceivedCmd = new BSysTextMsg();
                    break;
                case Cmd.BSysVoiceMsg:
                    upperReceivedCmd = new BSysVoiceMsg();
                    break;
                case Cmd.CHostDetect:
                    // Chat probe reply, built the same way and tagged Cmd.CHostDetectAckCode, a
                    // separate constant from Cmd.CHostDetectAck.
                    var chatRes = new HBRes(DateTime.Now.Ticks) { CmdType = Cmd.CHostDetectAckCode };
                    HRequester.Instance.Send(chatRes);
                    break;
                // Chat acks are consumed silently, as the other acks are.
                case Cmd.CHostDetectAck:
                    break;
                case Cmd.SFriendListResult:
                    upperReceivedCmd = new SFriendListResult();
                    break;
                case Cmd.BFriendOnlineState:
                    upperReceivedCmd = new BFriendOnlineState();
                    break;
                case Cmd.SFriendDetailResult:
                    upperReceivedCmd = new SFriendDetailResult();
                    break;
                case Cmd.SAddFriendFail:
                    upperReceivedCmd = new SAddFriendFail();
                    break;
                case Cmd.SAddFriendRequestToReceiver:
                    upperReceivedCmd = new SAddFriendRequestToReceiver();
                    break;
                case Cmd.SAddFriendResponseToSender:
                    upperReceivedCmd = new SAddFriendResponseToSender();
                    break;
                case Cmd.SNewFriend:
                    upperReceivedCmd = new SNewFriend();
                    break;
                case Cmd.SRemoveFriendResultToSender:
                    upperReceivedCmd = new SRemoveFriendResultToSender();
                    break;
                case Cmd.SFriendRemovedToReceiver:
                    upperReceivedCmd = new SFriendRemovedToReceiver();
                    break;
                case Cmd.CUSearchUserResult:
                    upperReceivedCmd = new CUSearchUserResult();
                    break;
                // Chat toasts also reuse SToast.
                case Cmd.CToast:
                    upperReceivedCmd = new SToast();
                    break;
                default:
                    // An unlisted type is logged as an error together with its value.
                    // upperReceivedCmd stays null, so the packet is dropped.
                    Debug.LogError("未处理的Cmd:" + packet.Type);
                    break;
            }

            // Guards against probes, acks, WatchGameResult and unknown types, which all leave the
            // command null.
            if (upperReceivedCmd != null) {
                try {
                    // With no content, parsing is skipped and the command goes to Execute with
                    // only the values its constructor set.
                    if (packet.Content != null) {
                        upperReceivedCmd.ParseFrom(packet.Content);
                    }
                    // LogLevel 1 logs just the class name, and 2 logs the class name plus the
                    // command's string form. For example, a GToast packet with LogLevel 2 logs
                    // "SToast:" followed by the SToast's ToString(). Any other level logs nothing.
                    if (upperReceivedCmd.LogLevel == 1) {
                        Debug.Log(upperReceivedCmd.GetType().Name);
                    } else if (upperReceivedCmd.LogLevel == 2) {
                        Debug.Log(string.Format("{0}:{1}", upperReceivedCmd.GetType().Name, upperReceivedCmd));
                    }
                    // Reached only when parsing and logging did not throw, so a packet that fails
                    // to parse is never executed.
                    Execute(upperReceivedCmd);
                } catch (Exception e) {
                    Debug.LogException(e);
                }
            }

        }

    }
}
