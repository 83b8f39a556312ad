using Assets.Scripts.Communication.Proto;
using Assets.Scripts.Communication.UpperPart;
using UnityEngine;

/* Protocol  
 * Service:  
 *    MOBILE
 * SSID:  
    324 (ClientMsgId)
 * 
    Integer set 4
    Integer bomb 4
    Integer maxRank 4
    Float mySetBonus 4
	
    Integer LeftTime 4
 */
namespace Assets.Scripts.Communication.UpperPart
{
    /// <summary>
    /// Client request under command 324; the constructor sets no fields.
    /// </summary>
    public class JStartChupai : Assets.Scripts.Communication.Proto.JStartChupai,
        ProtoBuffer.ISendable, IUpperSentCmd
    {
        public JStartChupai()
        {
        }

        public int CmdType
        {
            get { return 324; }
        }
    }
}
