/*
 * Handles the notice that a seat now holds the turn. It makes sure the game UI is loaded, and for
 * another seat it starts the centre timer and clears that seat's play area. If the gong info panel
 * is open, it also schedules the panel to unload.
 */
using UnityEngine;
using Assets.Scripts.Communication;

namespace Assets.Scripts.Communication.UpperPart
{
    public class BChuPaiKeyOwner : Proto.BChuPaiKeyOwner, IUpperReceivedCmd
    {
        public int LogLevel
        {
            get { return 2; }
        }

        public void Execute()
        {
            // Outside the on-table and local states the command is only logged and ignored.
            if (!(StateManager.IsOnTable || StateManager.IsLocal))
            {
                Debug.LogWarning("Error State = " + StateManager.State.GetType());
                return;
            }
            // Without a GameUI the client switches to the Game UI state and refreshes both table
            // views before touching the timer or pool.
            if (!GameUI.Instance)
            {
                MainRoot.Goto(MainRoot.UIStateName.Game);
                FirstPersonGamePanel.RefreshInterface();
                TopdownGamePanel.RefreshInterface();
            }
            // For the local seat no timer or pool clearing happens here.
            if (Seat != CommonData.WindID)
            {
                int fig = CommonData.WindID2FigID(Seat);
                // 时钟
                GameTimer.ShowCenterTimer(LeftTime, new int[]{fig});
                // 出牌区
                CardPool.Instance.ClearFig(fig);
            }
            if (GongInfoPanel.Instance)
            {
                // Skips scheduling when a coroutine with the ID "HideGongInfoPanel" is already
                // listed.
                if (!CoroutineManager.CoroutineList.Exists(x => x.ID == "HideGongInfoPanel"))
                {
                    CoroutineManager.Coroutine cor = new CoroutineManager.Coroutine();
                    // True once more than 8 seconds of real time have passed since the coroutine
                    // was created; realtimeSinceStartup is not affected by Time.timeScale.
                    cor.Condition = () => Time.realtimeSinceStartup - cor.CreateRealTime > 8;
                    cor.Action = GongInfoPanel.UnloadInterface;
                    CoroutineManager.StartCoroutineOverrideOld(cor);
                }
            }
        }
    }
}
