using Assets.Scripts.Communication.Proto;
using Assets.Scripts.UI.Foreground;
using ProtoBuffer;
using UnityEngine;

/* Protocol  
 * Service:  
 *    MOBILE
 * SSID:  
    387 (ClientMsgId)

 * From Client To Server:

    N/A

 * From Server To Client:
    Integer Type 4
				0:  //OFF
				1:  //SINGLE
				2:  //SERIES
    Integer Win1 4
    Integer Win2 4
    Integer Left1 4// CurLevel-Win1, -1 elsewise
    Integer Left2 4// CurLevel-Win2, -1 elsewise
 */

namespace Assets.Scripts.Communication.UpperPart
{
    /// <summary>
    /// Scoreboard broadcast: types 1 and 2 reload the stats panel and type 0 closes it.
    /// </summary>
    public class BShowStats : Assets.Scripts.Communication.Proto.BShowStats, IReceiveable, IUpperReceivedCmd
    {
        public BShowStats()
        {
        }

        public int LogLevel
        {
            get { return 2; }
        }

        public void Execute()
        {
            switch (Type)
            {
                case 1:
                case 2:
                    // The panel is unloaded before loading so a fresh one is always refreshed with
                    // this data.
                    StatsPanel.UnloadInterface();
                    StatsPanel.Load();
                    StatsPanel.Instance.Refresh(this);
                    break;
                case 0:
                    StatsPanel.UnloadInterface();
                    break;
            }
        }
    }
}
