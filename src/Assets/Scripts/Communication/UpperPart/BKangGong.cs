/*
 * Handles the server's notice that one or two seats resist tribute. Outside table or local play it
 * only logs. Otherwise it hands the seats' figure IDs to the card pool and, for enterprise clients
 * with a presenter panel, prompts the presenter to start playing cards.
 */
using Assets.Scripts.Communication.Proto;
using UnityEngine;
using Assets.Scripts.Data.Helpers;

namespace Assets.Scripts.Communication.UpperPart
{
    public class BKangGong : Assets.Scripts.Communication.Proto.BKangGong, ProtoBuffer.IReceiveable, IUpperReceivedCmd
    {
        #region IReceiveable

        public BKangGong() { }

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
            
            // Seat2 is read only when HasSeat2 is set, giving an array of one or two figure IDs.
            if (!HasSeat2)
            {
                CardPool.Instance.Kanggong(new[] {CommonData.WindID2FigID(Seat1)});
            }
            else
            {
                CardPool.Instance.Kanggong(new[] { CommonData.WindID2FigID(Seat1), CommonData.WindID2FigID(Seat2) });
            }

            if (ClientInfoHolder.IsEnterprise && Assets.Scripts.UI.Foreground.PresenterControlPanel.Instance)
            {
                Assets.Scripts.UI.Foreground.PresenterControlPanel.Instance.PleaseClickStartChupai();
            }
            
        }

        #endregion
    }
}
