/*
 * Seats or unseats a player when they enter or leave the current table, then refreshes the player
 * and wind views. Entry updates CommonData.WindPlayers and the table content. Leaving clears the
 * seat and, outside enterprise clients, takes a playing client back to the hall and stops the
 * interval countdowns.
 */
using Assets.Scripts.Communication.Proto;
using UnityEngine;
using Assets.Scripts.Data.Helpers;

namespace Assets.Scripts.Communication.UpperPart
{
    public class BTableInOut : Assets.Scripts.Communication.Proto.BTableInOut, ProtoBuffer.IReceiveable, IUpperReceivedCmd
    {
        #region IReceiveable

        public BTableInOut() { }

        public int LogLevel
        {
            get { return 2; }
        }

        public void Execute()
        {
            // A missing table or a seat outside 0 to 3 is dropped before any array is touched.
            if (CommonData.CurTableContent == null || Seat >= 4 || Seat < 0)
            {
                return;
            }
            if (InOrOut == 1) 
            {
                // For the local user, the existing MyUser object stays in the seat and takes
                // Player's data through SyncWith, and WindID moves to this seat. Other players are
                // stored as received.
                if (Player.IsSameUsernameWith(CommonData.MyUser))
                {
                    CommonData.WindPlayers[Seat] = CommonData.MyUser;
                    CommonData.WindID = Seat;
                    CommonData.WindPlayers[Seat].SyncWith(Player);
                }
                else
                {
                    CommonData.WindPlayers[Seat] = Player;
                }

                CommonData.CurTableContent.SetUser(Seat, Player);
            } else
            {
                CommonData.WindPlayers[Seat] = null;
                if (!ClientInfoHolder.IsEnterprise)
                {
                    if (StateManager.IsPlaying)
                    {
                        StateManager.State.TransitionTo(new StateManager.WindSubPanel());
                        MainRoot.Goto(MainRoot.UIStateName.Hall);
                        PersonInfoPanel.RefreshInterface();
                        HallPanel.RefreshInterface();
                    }
                    if (WindSubPanel.Instance)
                    {
                        WindSubPanel.Instance.StopAllTimers(); // 如果在局间状态，则停掉计时器
                    }
                    if (RoundEndPanel.Instance)
                    {
                        RoundEndPanel.Instance.HideCountdown();
                    }
                }
            } 
            FirstPersonGamePanel.RefreshPlayersInterface();
            WindSubPanel.RefreshInterface();
        }

        #endregion
    }
}
