using Assets.Scripts.Communication.Proto;

/* Protocol  
 * Service:  
 *    MOBILE
 * SSID:  
   77 (ClientMsgId)

 * From Client To Server:

 * From Server To Client:
 */

namespace Assets.Scripts.Communication.UpperPart
{
    /// <summary>
    /// Password change request, command 77.
    /// </summary>
    public class EditPassword : Assets.Scripts.Communication.Proto.EditPassword,
        ProtoBuffer.ISendable, IUpperSentCmd
    {
        public EditPassword()
        {
        }

        public int CmdType
        {
            get { return 77; }
        }
    }
}
