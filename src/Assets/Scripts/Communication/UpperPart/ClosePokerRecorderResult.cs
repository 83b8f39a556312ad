/*
 * On the server's reply to closing the poker recorder, unloads the recorder panel. No field of the
 * message is read and no other state is set.
 */
using Assets.Scripts.Communication.Proto;
using Assets.Scripts.UI.Foreground;
using UnityEngine;

/* Protocol  
 * Service:  
 *    MOBILE
 * SSID:  
    338 (ClientMsgId)
 * From Client To Server:

    none
	
 */

namespace Assets.Scripts.Communication.UpperPart
{
    public class ClosePokerRecorderResult : Assets.Scripts.Communication.Proto.ClosePokerRecorderResult,
        ProtoBuffer.IReceiveable, IUpperReceivedCmd
    {
        public ClosePokerRecorderResult()
        {
        }

        public int LogLevel
        {
            get { return 2; }
        }

        public void Execute()
        {
            PokerRecorderPanel.UnloadInterface();
        }
    }
}
