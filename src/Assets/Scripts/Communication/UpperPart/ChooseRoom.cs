/*
 * Outgoing room selection request. The constructor sets RoomId directly on the message, and
 * CmdType is fixed at 41.
 */
using Assets.Scripts.Communication.Proto;

namespace Assets.Scripts.Communication.UpperPart
{
    public class ChooseRoom : Assets.Scripts.Communication.Proto.ChooseRoom,
        ProtoBuffer.ISendable, IUpperSentCmd
    {
        public ChooseRoom(int roomId)
        {
            RoomId = roomId;
        }

        public int CmdType
        {
            get { return 41; }
        }
    }
}
