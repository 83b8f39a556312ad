/*
 * Handles one return-tribute card passed between two seats. A player updates the hand view
 * according to whether they gave, received or only watched the card. Every accepted command lowers
 * the count of pending returns; at zero the presenter is prompted and the timer hidden. A row
 * naming both players and the card is then added to GongInfoPanel.
 */
using UnityEngine;
using Assets.Scripts.Communication;
using Assets.Scripts.Communication.UpperPart;
using Assets.Scripts.UI.Foreground;

namespace Assets.Scripts.Communication.UpperPart
{
    public class BHuanGongPoker : Proto.BHuanGongPoker, IUpperReceivedCmd
    {
        public int LogLevel { get { return 2; } }

        public void Execute()
        {
            // Outside the on-table and local states the command is only logged and ignored.
            if (!(StateManager.IsOnTable || StateManager.IsLocal))
            {
                Debug.LogWarning("Error State = " + StateManager.State.GetType());
                return;
            }
            // Only players update hand views. Others still reach the counter and info panel below.
            if (CommonData.IsPlayer)
            {
                if (FromSeat == CommonData.WindID)
                {
                    if (FirstPersonGamePanel.Instance != null)
                    {
                        FirstPersonGamePanel.Instance.IHuangongedToOther(CommonData.WindID2FigID(ToSeat), (byte)PokerId);
                        // Turns off single selection once the local player has given their card.
                        FirstPersonGamePanel.Instance.myCardLayout.singleSelect = false;
                    }
                }
                else if (ToSeat == CommonData.WindID)
                {
                    if (FirstPersonGamePanel.Instance != null)
                    {
                        FirstPersonGamePanel.Instance.OtherHuangongedToMe(CommonData.WindID2FigID(FromSeat), (byte)PokerId);
                    }
                }
                else
                {
                    // Neither side is the local player, so the card is shown moving between two
                    // other seats.
                    Poker p = new Poker(PokerId);
                    FirstPersonGamePanel.Instance.OtherHuangongToOther(
                        CommonData.WindID2FigID(FromSeat), CommonData.WindID2FigID(ToSeat), p);
                }
            }
            // Decremented once for each accepted broadcast. With two pending returns, the second
            // broadcast brings it to 0 and triggers the branch below.
            GuandanData.HowManyHuangong--;
            if (GuandanData.HowManyHuangong <= 0)
            {
                if (CommonData.IsPresenter && PresenterControlPanel.Instance)
                {
                    PresenterControlPanel.Instance.PleaseClickStartChupai();
                }
                GameTimer.HideInterface();
            }
            // Loads the panel if it is missing, then checks again, because Load may still leave no
            // instance.
            if(!GongInfoPanel.Instance)
            {
                GongInfoPanel.Load();
            }
            if (GongInfoPanel.Instance)
            {
                // WindPlayers is indexed by server seat, so FromSeat and ToSeat are used directly
                // here, not their figure indices.
                string str = string.Format("{0}[FFFF00]还贡给[-]{1}  {2}",CommonData.WindPlayers[FromSeat].Nickname,
                    CommonData.WindPlayers[ToSeat].Nickname,Poker.PokerChineseName(PokerId));
                GongInfoPanel.Instance.AddOneRow(str);
            }
            // Converts FromSeat to a figure index because the timer is keyed by figure.
            GameTimer.HideClockArrowPauseIfNoneActive(CommonData.WindID2FigID(FromSeat));
        }
    }
}
