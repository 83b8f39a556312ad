using Assets.Scripts.Communication.Proto;
using Assets.Scripts.UI.Foreground;
using ProtoBuffer;
using UnityEngine;

/* Protocol  
 * Service:  
 *    MOBILE
 * SSID:  
    384 (ClientMsgId)
 * From Client To Server:

    None

 * From Server To Client:
    Integer RoundCount 4
    Integer Team1Host 4
    Integer Team2Host 4
 */

namespace Assets.Scripts.Communication.UpperPart
{
    /// <summary>
    /// Start of a round: stores the round count and both team hosts, then switches to the game
    /// screen.
    /// </summary>
    public class BJStartRound : Assets.Scripts.Communication.Proto.BJStartRound, IReceiveable, IUpperReceivedCmd
    {
        public BJStartRound()
        {
        }

        public int LogLevel
        {
            get { return 2; }
        }

        public void Execute()
        {
            // Without a current table nothing is stored, but the screen switch and pool reset
            // below still run.
            if (CommonData.CurTableContent != null)
            {
                CommonData.CurTableContent.RoundCount = RoundCount;
                CommonData.Team1Host = Team1Host;
                CommonData.Team2Host = Team2Host;
            }
            MainRoot.Goto(MainRoot.UIStateName.Game);
            // Cards still shown from the previous round are cleared before the interface is
            // refreshed.
            CardPool.Instance.ClearAll();
            TopdownGamePanel.RefreshInterface();
        }
    }
}
