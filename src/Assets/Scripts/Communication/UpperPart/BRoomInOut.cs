/*
 * Updates a room's current player count when someone enters or leaves it, then refreshes that
 * room's player number display. A room ID missing from TotalRoomInfoList is ignored.
 */
namespace Assets.Scripts.Communication.UpperPart
{
    public class BRoomInOut : Assets.Scripts.Communication.Proto.BRoomInOut, ProtoBuffer.IReceiveable, IUpperReceivedCmd
    {
        public BRoomInOut() { }

        public int LogLevel
        {
            get { return 0; }
        }

        public void Execute()
        {
            Assets.Scripts.Communication.Proto.Room theRoom = CommonData.TotalRoomInfoList.Find(x => x.RoomId == RoomId);
            if (theRoom != null)
            {
                theRoom.CurrentPlayerNum = RoomPlayerCount;
                RoomSubPanel.RefreshPlayerNoInterface(theRoom);
            }
        }
    }
}
