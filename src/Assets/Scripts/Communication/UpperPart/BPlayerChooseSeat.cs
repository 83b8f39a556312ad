/*
 * Moves a player to the seat they chose. It updates both CommonData.WindPlayers and the current
 * table content, then refreshes the affected seats and player views.
 */
using Assets.Scripts.Communication.Proto;
using Assets.Scripts.Data.Helpers;

namespace Assets.Scripts.Communication.UpperPart
{
    public class BPlayerChooseSeat : Assets.Scripts.Communication.Proto.BPlayerChooseSeat, ProtoBuffer.IReceiveable, IUpperReceivedCmd
    {
        public BPlayerChooseSeat() { }

        public int LogLevel
        {
            get { return 2; }
        }

        public void Execute()
        {
            int playerWindID = CommonData.GetPlayerWindID(Username);
            // A username not found at any seat still fills the chosen seat, with an empty User in
            // place of the player.
            if (playerWindID < 0)
            {
                UnityEngine.Debug.LogError("Can't find user:" + Username + " among windPlayers");

                CommonData.WindPlayers[Seat] = new Proto.User();
                CommonData.CurTableContent.SetUser(Seat, CommonData.WindPlayers[Seat]);
            }
            else
            {
                // The player object is copied to the new seat before the old seat is cleared; the
                // reverse order would move null.
                CommonData.WindPlayers[Seat] = CommonData.WindPlayers[playerWindID];
                CommonData.CurTableContent.SetUser(Seat, CommonData.WindPlayers[Seat]);
                
                CommonData.WindPlayers[playerWindID] = null;
                CommonData.CurTableContent.SetUser(playerWindID, null);
                
                // CommonData.WindID follows only when the mover is the local user, so later
                // wind-to-figure conversions use the new seat.
                if (Username == CommonData.Username)
                {
                    CommonData.WindID = Seat;
                }
                WindSubPanel.RefreshWindInterface(playerWindID);
            }
            WindSubPanel.RefreshWindInterface(Seat);
            FirstPersonGamePanel.RefreshPlayersInterface();            
        }
    }
}
