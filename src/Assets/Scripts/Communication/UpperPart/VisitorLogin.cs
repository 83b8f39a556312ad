/*
 * Makes the proto visitor-login message sendable with a constant command type.
 */
namespace Assets.Scripts.Communication.UpperPart
{
    public class VisitorLogin : Assets.Scripts.Communication.Proto.VisitorLogin, ProtoBuffer.ISendable, IUpperSentCmd
    {
        public VisitorLogin(string nickname, string uniqueId) : base(nickname, uniqueId) { }
        /// <summary>
        /// Fixed for every instance, whatever the field values.
        /// </summary>
        public int CmdType { get { return 31; } }
    }
}
