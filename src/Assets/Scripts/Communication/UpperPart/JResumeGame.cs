using Assets.Scripts.Communication.Proto;

/* Protocol  
 * Service:  
 *    MOBILE
 * SSID:  
    333 (ClientMsgId)

 * From Client To Server:

    None

 * From Server To Client:

 */

namespace Assets.Scripts.Communication.UpperPart
{
    /// <summary>
    /// Client request to resume the game, command 333; it carries no payload.
    /// </summary>
    public class JResumeGame : Assets.Scripts.Communication.Proto.JResumeGame,
        ProtoBuffer.ISendable, IUpperSentCmd
    {
        public JResumeGame()
        {
        }

        public int CmdType
        {
            get { return 333; }
        }
    }
}
