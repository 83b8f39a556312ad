/*
 * Applies a room choice: sets the current room from the known room list, stores the game server's
 * IP and port when the reply names one, then closes the race info panel.
 */
using ProtoBuffer;
using UnityEngine;

namespace Assets.Scripts.Communication.UpperPart
{
    public class ChooseRoomResult : Assets.Scripts.Communication.Proto.ChooseRoomResult, IReceiveable, IUpperReceivedCmd
    {
        public ChooseRoomResult()
        {
        }

        public int LogLevel
        {
            get { return 2; }
        }

        public void Execute()
        {
            // Find yields null when RoomId is not in TotalRoomInfoList, and that null becomes the
            // current room.
            CommonData.CurRoomContent = CommonData.TotalRoomInfoList.Find((x) => x.RoomId == RoomId);
            if (HasGameServerAddr)
            {
                var addr = new ServerAddressManager.Address(GameServerAddr, 11132);
                ServerAddressManager.GameServerIP = addr.IP;
                ServerAddressManager.GameServerPort = addr.Port;
            }
            RaceInfoPanel.UnloadInterface();
        }
    }
}
