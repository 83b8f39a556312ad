/*
 * Converts a room's zero-based RoomId into a one-based number for display.
 */
using Assets.Scripts.Communication.Proto;

namespace Assets.Scripts.Data.Helpers
{
    public static class CRoomExtensions
    {
        public static long DispInd(this Room croom)
        {
            return croom.RoomId + 1;
        }
    }
}
