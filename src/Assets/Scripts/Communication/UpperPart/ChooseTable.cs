/*
 * Outgoing table choice that passes a table id and type to the base constructor, with CmdType
 * fixed at 10031.
 */
using Assets.Scripts.Communication.Proto;

namespace Assets.Scripts.Communication.UpperPart
{
    public class ChooseTable : Assets.Scripts.Communication.Proto.ChooseTable,
        ProtoBuffer.ISendable, IUpperSentCmd
    {
        public ChooseTable(long tableId, int type) : base(tableId, type)
        {
        }

        public int CmdType
        {
            get { return 10031; }
        }
    }
}
