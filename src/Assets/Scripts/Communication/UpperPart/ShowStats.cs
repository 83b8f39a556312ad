using ProtoBuffer;
using UnityEngine;

/* Protocol  
 * Service:  
 *    MOBILE
 * SSID:  
    311 (ClientMsgId)
 * 
 * From Client To Server:
    Integer type 4
				0: //OFF
				1: //SINGLE
				2: //SERIES
 * From Server To Client:

 */
namespace Assets.Scripts.Communication.UpperPart
{
    /// <summary>
    /// Requests the scoreboard mode: 0 off, 1 single, 2 series.
    /// </summary>
    public class ShowStats : Assets.Scripts.Communication.Proto.ShowStats,
        ProtoBuffer.ISendable, IUpperSentCmd
    {
        public ShowStats(int type) : base(type)
        {
        }

        public int CmdType
        {
            get { return 311; }
        }
    }
}
