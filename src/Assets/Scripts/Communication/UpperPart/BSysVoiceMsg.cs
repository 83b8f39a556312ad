/*
 * Plays a system voice message through an audio receive task on the friend channel, marked as not
 * sent by the local user. It passes a fixed 4 where BVoiceMsg passes the sender's seat, and uses a
 * fixed system nickname when no sender nickname is given.
 */
using Assets.Scripts.Communication.Proto;

namespace Assets.Scripts.Communication.UpperPart
{
    public class BSysVoiceMsg : Assets.Scripts.Communication.Proto.BSysVoiceMsg, ProtoBuffer.IReceiveable, IUpperReceivedCmd
    {
        public BSysVoiceMsg() { }

        public int LogLevel
        {
            get { return 2; }
        }

        public void Execute()
        {
            new AudioChatManager.AudioReceiveTask(Content, 4, false, HasFromNickname ? FromNickname : "系统", Proto.ChatChannel.ToFriend, null).Start();
        }
    }
}
