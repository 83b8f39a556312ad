/*
 * Handles a request that one or two seats choose a card to return as tribute. When the local seat
 * is among them, it shows a toast, stores this command as LastPleaseCmd, shows the return button
 * and switches the hand to single selection. It then starts the centre timer for the named seats.
 */
using UnityEngine;
using Assets.Scripts.Communication;
using Assets.Scripts.Communication.UpperPart;

namespace Assets.Scripts.Communication.UpperPart
{
    public class BHuanGongRequest : Proto.BHuanGongRequest, IUpperReceivedCmd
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
            // Without a second seat, only Huangong1 is asked; otherwise either seat may be the
            // local one.
            if (!HasHuangong2)
            {
                if (Huangong1 == CommonData.WindID)
                {
                    Toast.CreateToast("请选一张牌还贡");
                    if(FirstPersonGamePanel.Instance)
                    {
                        // The command is stored only when the first-person panel exists.
                        GuandanData.LastPleaseCmd = this;
                        FirstPersonGamePanel.Instance.ShowHuangongBtn();
                        FirstPersonGamePanel.Instance.myCardLayout.singleSelect = true;
                    }
                }
                // The timer runs for the asked seat whether or not it is the local one.
                GameTimer.ShowCenterTimer((float)Time, CommonData.WindID2FigID(Huangong1));
            }
            else
            {
                if (Huangong1 == CommonData.WindID || Huangong2 == CommonData.WindID)
                {
                    Toast.CreateToast("请选一张牌还贡");
                    if (FirstPersonGamePanel.Instance != null)
                    {
                        GuandanData.LastPleaseCmd = this;
                        FirstPersonGamePanel.Instance.ShowHuangongBtn();
                        FirstPersonGamePanel.Instance.myCardLayout.singleSelect = true;
                    }
                }

                // 时钟
                GameTimer.ShowCenterTimer((float)Time, CommonData.WindID2FigID(Huangong1), CommonData.WindID2FigID(Huangong2));
            }
        }
    }
}
