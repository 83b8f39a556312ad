/*
 * Outgoing purchase request. The constructor passes the item name, count and currency type to the
 * base message, and CmdType supplies the BuyCommodity header ID.
 */
using Assets.Scripts.Communication.Proto;

namespace Assets.Scripts.Communication.UpperPart
{
    public class BuyCommodity : Assets.Scripts.Communication.Proto.BuyCommodity, ProtoBuffer.ISendable, IUpperSentCmd
    {
        public BuyCommodity(string name, int count, int currencyType) : base(name, count, currencyType)
        {
        }

        public int CmdType
        {
            get { return (int)HeaderCmdId.BuyCommodity; }
        }
    }
}
