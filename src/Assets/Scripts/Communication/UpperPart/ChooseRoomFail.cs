/*
 * Shows why entering a room failed by handing the whole message to one of two panels.
 */
using ProtoBuffer;
using UnityEngine;

namespace Assets.Scripts.Communication.UpperPart
{
    /// <summary>无权进入指定的位置，可能已经有人进入了该位置，也有可能已经关停了</summary>
    public class ChooseRoomFail : Assets.Scripts.Communication.Proto.ChooseRoomFail, IReceiveable, IUpperReceivedCmd
    {
        public ChooseRoomFail()
        {
        }

        public int LogLevel
        {
            get { return 2; }
        }

        public void Execute()
        {
            // Code 4 goes to the race info panel; every other code goes to the room hint panel.
            if (Code == 4)
            {
                RaceInfoPanel.Load(this);
            }
            else
            {
                RoomHintPanel.Load(this);
            }
        }
    }
}
