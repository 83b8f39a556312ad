using Assets.Scripts.Communication.Proto;

/* Protocol  
 * Service:  
 *    MOBILE
 * SSID:  
    331 (ClientMsgId)

 * From Client To Server:

    None

 * From Server To Client:

 */

namespace Assets.Scripts.Communication.UpperPart
{
    /// <summary>
    /// Client request to pause the game, command 331; it carries no payload.
    /// </summary>
    public class JPauseGame : Assets.Scripts.Communication.Proto.JPauseGame,
        ProtoBuffer.ISendable, IUpperSentCmd
    {
        public JPauseGame()
        {
        }

        public int CmdType
        {
            get { return 331; }
        }
    }
}
