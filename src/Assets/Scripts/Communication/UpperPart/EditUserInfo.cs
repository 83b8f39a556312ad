using Assets.Scripts.Communication.Proto;

/* Protocol  
 * Service:  
 *    MOBILE
 * SSID:  
   73 (ClientMsgId)

 * From Client To Server:

 * From Server To Client:
 */

namespace Assets.Scripts.Communication.UpperPart
{
    /// <summary>
    /// Profile edit request, command 73.
    /// </summary>
    public class EditUserInfo : Assets.Scripts.Communication.Proto.EditUserInfo,
        ProtoBuffer.ISendable, IUpperSentCmd
    {
        public EditUserInfo()
        {
        }

        public int CmdType
        {
            get { return 73; }
        }
    }
}
