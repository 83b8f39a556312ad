/*
 * Handles the server's call for tribute from one or two seats. When the local seat is among them,
 * it stores the command in GuandanData.LastPleaseCmd, preselects one card, shows the tribute
 * button and switches the hand to single selection. Every client then starts the center timer for
 * the paying seats, and spectators also get a toast.
 */
using System.Linq;
using Assets.Scripts.Communication.Proto;
using UnityEngine;
using Assets.Scripts.Data.Helpers;

namespace Assets.Scripts.Communication.UpperPart
{
    public class BJinGongRequest : Proto.BJinGongRequest, ProtoBuffer.IReceiveable, IUpperReceivedCmd
    {
        #region IReceiveable

        public BJinGongRequest() { }

        public int LogLevel
        {
            get { return 2; }
        }

        public void Execute()
        {
            if (!StateManager.IsOnTable && !StateManager.IsLocal)
            {
                UnityEngine.Debug.LogWarning("Error State = " + StateManager.State.GetType());
                return;
            }

            // Jingong2 only counts when HasJingong2 is set, so an unset second field can't match
            // the local wind ID.
            if (Jingong1 == CommonData.WindID || (HasJingong2 && Jingong2 == CommonData.WindID))
            {
                GuandanData.LastPleaseCmd = this;
                if (FirstPersonGamePanel.Instance)
                {
                    FirstPersonGamePanel.Instance.myCardLayout.DeselectAll();
                    if (GuandanData.MyPokers.Count >= 3)
                    {
                        // The search starts at the last card of MyPokers and steps down past every
                        // card for which IsHeartHost holds with the current host number. For
                        // example, with Count 10 and the last two cards qualifying, index 7 is
                        // selected. This only runs with at least three cards in hand.
                        int iHighestLevelCardIndex = GuandanData.MyPokers.Count - 1;
                        while (iHighestLevelCardIndex < GuandanData.MyPokers.Count && GuandanData.MyPokers[iHighestLevelCardIndex].IsHeartHost((PokerNumType) CommonData.HostNum))
                        {
                            iHighestLevelCardIndex -= 1;
                        }

                        if (iHighestLevelCardIndex < GuandanData.MyPokers.Count)
                        {
                            FirstPersonGamePanel.Instance.myCardLayout.Select(
                                FirstPersonGamePanel.Instance.myCardLayout.GetCardByPokerID(
                                    GuandanData.MyPokers[iHighestLevelCardIndex].pokerID));
                            FirstPersonGamePanel.Instance.myCardLayout.ShouldEvolve = true;
                        }
                    }
                    FirstPersonGamePanel.ShowJingongBtn();
                    FirstPersonGamePanel.Instance.myCardLayout.singleSelect = true;
                }
            }
            
            // The timer gets one figure ID per paying seat, converted from wind IDs so it matches
            // this client's view of the table.
            if (!HasJingong2)
            {
                GameTimer.ShowCenterTimer(Time, new int[] {CommonData.WindID2FigID(Jingong1)});
            }
            else
            {
                GameTimer.ShowCenterTimer(Time, new int[] {CommonData.WindID2FigID(Jingong1), CommonData.WindID2FigID(Jingong2)});
            }

            if (CommonData.IsSpectator)
            {
                Toast.CreateToast("进贡阶段");
            }
        }

        #endregion
    }
}
