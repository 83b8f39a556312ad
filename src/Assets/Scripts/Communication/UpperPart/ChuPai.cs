/*
 * Makes the Proto.ChuPai message sendable, forwarding both constructor arguments unchanged to the
 * base.
 */
using Assets.Scripts.Communication.Proto;
using ProtoBuffer;

namespace Assets.Scripts.Communication.UpperPart
{
    public class ChuPai : Proto.ChuPai, ISendable, IUpperSentCmd
    {
        public ChuPai(string chupaiKey, PokerPattern chupai)
            : base(chupaiKey, chupai)
        { }

        /// <summary>
        /// Fixed command code, the same for every instance.
        /// </summary>
        public int CmdType { get { return 10191; } }
    }
}
