/*
 * Applies the server's tribute outcome. It records whether one or two tributes happened, lets the
 * first-person panel finish the exchange, appends a row describing each tribute to the gong info
 * panel and hides the timer interface.
 */
using Assets.Scripts.Communication.Proto;

namespace Assets.Scripts.Communication.UpperPart
{
    public class BJinGongResult : Proto.BJinGongResult, ProtoBuffer.IReceiveable, IUpperReceivedCmd
    {
        #region IReceiveable

        public BJinGongResult() { }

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
            // HasPokerId2 decides the count: 2 when a second card was paid, otherwise 1.
            GuandanData.HowManyHuangong = HasPokerId2 ? 2 : 1;

            if (FirstPersonGamePanel.Instance)
            {
                FirstPersonGamePanel.Instance.JingongFinish(this);
            }
            // Instance is checked again after Load rather than assumed to be set, so the text is
            // only added when a panel exists.
            if (!GongInfoPanel.Instance)
            {
                GongInfoPanel.Load();
            }
            if (GongInfoPanel.Instance)
            {
                // Each row gives the giver's nickname, a colored connector, the receiver's
                // nickname and the card's Chinese name. A second tribute goes on a new line within
                // the same row.
                string text = string.Format("{0}[FFFF00]进贡给[-]{1}  {2}", CommonData.WindPlayers[FromSeat1].Nickname, CommonData.WindPlayers[ToSeat1].Nickname, Poker.PokerChineseName(PokerId1));
                if (HasPokerId2)
                {
                    text += string.Format("\n{0}[FFFF00]进贡给[-]{1}  {2}", CommonData.WindPlayers[FromSeat2].Nickname, CommonData.WindPlayers[ToSeat2].Nickname, Poker.PokerChineseName(PokerId2));
                }
                GongInfoPanel.Instance.AddOneRow(text);
            }

            GameTimer.HideInterface();
        }

        #endregion
    }
}
