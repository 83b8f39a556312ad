/*
 * Handles the server's seat rotation. Outside table or local play it only logs. Otherwise it
 * passes itself to FirstPersonGamePanel.MingpaiAndRotateHeads and then refreshes the card pool's
 * voice sexes.
 */
using Assets.Scripts.Communication.Proto;
using UnityEngine;
using Assets.Scripts.Data.Helpers;

namespace Assets.Scripts.Communication.UpperPart
{
    public class BRotateSeat : Assets.Scripts.Communication.Proto.BRotateSeat, ProtoBuffer.IReceiveable, IUpperReceivedCmd
    {
        #region IReceiveable

        public BRotateSeat() { }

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
            
            // The first entry of MingpaiSeatList must be present and within 0 to 4; otherwise an
            // error is logged.
            if (MingpaiSeatList.Count < 1 || MingpaiSeatList[0] < 0 || MingpaiSeatList[0] > 4)
            {
                UnityEngine.Debug.LogError("收到的名牌座位错误！");
            }
            User winPlayer = CommonData.WindPlayers[MingpaiSeatList[0]];

            if (FirstPersonGamePanel.Instance)
            {
                FirstPersonGamePanel.Instance.MingpaiAndRotateHeads(this);
            }

            if (CardPool.Instance)
            {
                CardPool.Instance.RefreshVoiceSexes();
            }
        }

        #endregion
    }
}
