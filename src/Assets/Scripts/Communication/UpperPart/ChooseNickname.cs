/*
 * Outgoing message that passes the chosen nickname straight to the base constructor, with CmdType
 * fixed at 75.
 */
using Assets.Scripts.Communication.Proto;

namespace Assets.Scripts.Communication.UpperPart
{
    public class ChooseNickname : Assets.Scripts.Communication.Proto.ChooseNickname, ProtoBuffer.ISendable, IUpperSentCmd
    {
        public ChooseNickname(string nickname) : base(nickname)
        {
        }

        public int CmdType
        {
            get { return 75; }
        }
    }
}
