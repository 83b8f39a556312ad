/*
 * Makes the proto text-message type sendable with a constant command type.
 */
namespace Assets.Scripts.Communication.UpperPart
{
    public class USendTextMsg : Assets.Scripts.Communication.Proto.USendTextMsg, ProtoBuffer.ISendable, IUpperSentCmd
    {
        /// <summary>
        /// The base constructor sets both fields.
        /// </summary>
        public USendTextMsg(string fromUsername, string content) : base(fromUsername, content) { }
        public int CmdType { get { return 20021; } }
    }
}
