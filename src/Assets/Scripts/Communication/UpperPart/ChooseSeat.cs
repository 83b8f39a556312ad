/*
 * Outgoing seat choice. The seat number goes to the base constructor, and CmdType is fixed at
 * 10081.
 */
using Assets.Scripts.Communication.Proto;

namespace Assets.Scripts.Communication.UpperPart
{
    public class ChooseSeat : Assets.Scripts.Communication.Proto.ChooseSeat, ProtoBuffer.ISendable, IUpperSentCmd
    {
        public ChooseSeat(int seat) : base(seat)
        {
        }

        public int CmdType
        {
            get { return 10081; }
        }
    }
}
