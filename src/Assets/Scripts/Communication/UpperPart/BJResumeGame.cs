/*
 * Mirrors the pause handler for the server's resume notice. On enterprise clients only, it shows a
 * toast, hides the first-person pause mask and restarts the game timer with ContinueTimer.
 */
using Assets.Scripts.Communication.Proto;
using Assets.Scripts.UI.Foreground;
using ProtoBuffer;
using UnityEngine;

/* Protocol  
 * Service:  
 *    MOBILE
 * SSID:  
    393 (ClientMsgId)

 * From Client To Server:

    None

 * From Server To Client:
    no payload
 */

namespace Assets.Scripts.Communication.UpperPart
{
    public class BJResumeGame : Assets.Scripts.Communication.Proto.BJResumeGame, IReceiveable, IUpperReceivedCmd
    {
        public BJResumeGame()
        {
        }

        public int LogLevel
        {
            get { return 2; }
        }

        public void Execute()
        {
            if (!ClientInfoHolder.IsEnterprise) return;
            Toast.CreateToast("游戏继续");
            if (FirstPersonGamePanel.Instance)
                FirstPersonGamePanel.Instance.PauseMask.SetActive(false);
            // Skipped when no GameTimer exists, so a resume with no timer still clears the mask.
            if (GameTimer.Instance)
                GameTimer.Instance.ContinueTimer();
        }
    }
}
