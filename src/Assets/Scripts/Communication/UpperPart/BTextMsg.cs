/*
 * Routes an incoming chat text to a cloud popup and the chat log. Friend-channel texts go to the
 * figureless cloud and a per-sender log. Other texts are dropped while this round's chat is
 * blocked; otherwise they appear above the sender's seat in whichever panel is up, or in the
 * figureless cloud for senders without a seat. The chat panel's log is refreshed in every case.
 */
using UnityEngine;
using Assets.Scripts.Data.Helpers;

namespace Assets.Scripts.Communication.UpperPart
{
    public class BTextMsg : Assets.Scripts.Communication.Proto.BTextMsg, ProtoBuffer.IReceiveable, IUpperReceivedCmd
    {
        #region IReceiveable

        public BTextMsg() { }

        public int LogLevel
        {
            get { return 2; }
        }

        public void Execute()
        {
            var fromNickname = FromNickname;
            // Marks log items as the local user's own when the sender is this user.
            var is_sender_me = FromUsername == CommonData.Username;
            if (HasChatChannel && ChatChannel == Proto.ChatChannel.ToFriend)
            {
                if (FromUsername == "system")
                {
                    fromNickname = "系统客服";
                }
                MainRoot.Instance.FigurelessChatCloudContainer.PopupTextCloud(fromNickname, Content);
                // The current frame count is stored with each log item.
                ChatLogData.AddSingleLog(FromUsername, new ChatLogData.TextLogItem(fromNickname, is_sender_me, Content, Time.frameCount));
            }
            else
            {
                // Outside play the block is lifted first, so the flag only drops texts while
                // playing.
                if (!StateManager.IsPlaying)
                {
                    LiaotianPanel.IsThisRoundChatBlocked = false;
                }
                if (!LiaotianPanel.IsThisRoundChatBlocked)
                {
                    int windID = CommonData.GetPlayerWindID(FromUsername);
                    // For seats 0 to 3, the wind panel takes the wind ID directly, while the game
                    // UI needs it converted to a figure ID. With neither panel up, the figureless
                    // cloud is used.
                    if (0 <= windID && windID <= 3)
                    {
                        if (WindSubPanel.Instance)
                        {
                            WindSubPanel.Instance.WindChatCloudContainer.PopupTextCloud(windID, fromNickname, Content);
                        }
                        else if (GameUI.Instance)
                        {
                            int figID = CommonData.WindID2FigID(windID);
                            GameUI.Instance.GameChatCloudContainer.PopupTextCloud(figID, fromNickname, Content);
                        }
                        else
                        {
                            MainRoot.Instance.FigurelessChatCloudContainer.PopupTextCloud(fromNickname, Content);
                        }
                        ChatLogData.AddTableLog(new ChatLogData.TextLogItem(fromNickname, is_sender_me, Content, Time.frameCount));
                    }
                    else
                    {
                        // 系统消息
                        if (FromUsername == "system")
                        {
                            fromNickname = "系统客服";
                        }
                        MainRoot.Instance.FigurelessChatCloudContainer.PopupTextCloud(fromNickname, Content);
                        ChatLogData.AddTableLog(new ChatLogData.TextLogItem(fromNickname, is_sender_me, Content, Time.frameCount));
                    }
                }
            }

            if (LiaotianPanel.Instance)
            {
                LiaotianPanel.Instance.RefreshChatLog();
            }
        }

        #endregion
    }
}
