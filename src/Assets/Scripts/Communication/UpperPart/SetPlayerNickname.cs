/*
 * Makes the Proto.SetPlayerNickname message sendable, passing username and nickname unchanged to
 * the base constructor.
 */
using ProtoBuffer;

namespace Assets.Scripts.Communication.UpperPart
{
    public class SetPlayerNickname : Proto.SetPlayerNickname, ISendable, IUpperSentCmd
    {
        public SetPlayerNickname(string username, string nickname)
            : base(username, nickname)
        { }

        public int CmdType { get { return 303; } }
    }
}
