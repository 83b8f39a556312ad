/*
 * Starts playback of a received voice message unless this round's chat is blocked; system messages
 * always play. Outside play the block is lifted first.
 */
using UnityEngine;
using Assets.Scripts.Communication.Proto;

namespace Assets.Scripts.Communication.UpperPart
{
    public class BVoiceMsg : Assets.Scripts.Communication.Proto.BVoiceMsg, ProtoBuffer.IReceiveable, IUpperReceivedCmd
    {
        public BVoiceMsg() { }

        public int LogLevel
        {
            get { return 2; }
        }

        public void Execute()
        {
            int windID = CommonData.GetPlayerWindID(FromUsername);
            string fromUserNickName = FromUsername;

            if (!StateManager.IsPlaying)
            {
                LiaotianPanel.IsThisRoundChatBlocked = false;
            }
            if (!LiaotianPanel.IsThisRoundChatBlocked || FromUsername == "system")
            {
                // Seated senders are named by their nickname, or by the username in parentheses
                // when no player is found. Other senders keep the raw username and pass their
                // negative windID unchanged.
                if (0 <= windID && windID <= 3)
                {
                    var player = CommonData.GetPlayerByUsername(FromUsername);
                    fromUserNickName = player == null ? string.Format("({0})", FromUsername) : player.Nickname;
                }
                new AudioChatManager.AudioReceiveTask(Content, windID,
                    (FromUsername == CommonData.Username), fromUserNickName, ChatChannel, FromUsername).Start();
            }
        }
    }
}
