/*
 * Makes the proto friend-response message sendable, tagging it with a constant command type code.
 */
namespace Assets.Scripts.Communication.UpperPart
{
    public class UAddFriendResponseFromReceiver : Assets.Scripts.Communication.Proto.UAddFriendResponseFromReceiver, ProtoBuffer.ISendable, IUpperSentCmd
    {
        /// <summary>
        /// Both arguments pass unchanged to the proto base constructor.
        /// </summary>
        public UAddFriendResponseFromReceiver(bool accept, string senderUsername) : base(accept, senderUsername) { }
        public int CmdType { get { return 20144; } }
    }
}
