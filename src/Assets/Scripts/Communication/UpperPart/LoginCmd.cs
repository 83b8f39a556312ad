/*
 * Wraps two protocol login messages, token-based and password-based, as sendable commands that
 * pass their two strings to the protocol base.
 */
using ProtoBuffer;

namespace Assets.Scripts.Communication.UpperPart
{
    public class HLogin : Proto.HLogin, ISendable, IUpperSentCmd
    {
        public HLogin(string username, string token)
            : base(username, token)
        {
        }
        /// <summary>
        /// A fixed type number; PLogin reports 21 instead.
        /// </summary>
        public int CmdType { get { return 1; } }
    }

    public class PLogin : Proto.PLogin, ISendable, IUpperSentCmd
    {
        public PLogin(string username, string password)
            : base(username, password)
        {
        }
        public int CmdType { get { return 21; } }
    }
}
