/*
 * Makes the proto SaleCommodity message sendable as an upper-part command with a fixed type code.
 */
namespace Assets.Scripts.Communication.UpperPart
{
    public class SaleCommodity : Assets.Scripts.Communication.Proto.SaleCommodity, ProtoBuffer.ISendable, IUpperSentCmd
    {
        public SaleCommodity(string cname, int count) : base(cname, count) { }
        /// <summary>
        /// Same constant for every instance.
        /// </summary>
        public int CmdType { get { return 116; } }
    }
}
