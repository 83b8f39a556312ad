using Assets.Scripts.Communication.Proto;
using UnityEngine;

/* Protocol  
 * Service:  
 *    MOBILE
 * SSID:  
   1411 (ClientMsgId)

 * From Client To Server:
    String Nickname 20
 * From Server To Client:
 */
namespace Assets.Scripts.Communication.UpperPart
{
    /// <summary>
    /// Sends a new nickname under command 1411.
    /// </summary>
    public class EditNickname : Assets.Scripts.Communication.Proto.EditNickname,
        ProtoBuffer.ISendable, IUpperSentCmd
    {
        public EditNickname(string newNickname)
            : base(newNickname)
        {
        }

        public int CmdType
        {
            get { return 1411; }
        }
    }
}
