using Assets.Scripts.Communication.Proto;

/* Protocol  
 * Service:  
 *    MOBILE
 * SSID:  
    321 (ClientMsgId)

 * From Client To Server:

    None

 * From Server To Client:

 */

namespace Assets.Scripts.Communication.UpperPart
{
    /// <summary>
    /// Client request to end the game, command 321; it carries no payload.
    /// </summary>
    public class JEndGame :
        Assets.Scripts.Communication.Proto.JEndGame,
        ProtoBuffer.ISendable, IUpperSentCmd
    {
        public JEndGame()
        {
        }

        public int CmdType
        {
            get { return 321; }
        }
    }
}
