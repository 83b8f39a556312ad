/*
 * Reacts to a server pause notice on enterprise clients only. It shows a toast, shows the pause
 * mask on the first-person panel and pauses the game timer, and skips each step when its object is
 * missing.
 */
using Assets.Scripts.Communication.Proto;
using Assets.Scripts.UI.Foreground;
using ProtoBuffer;
using UnityEngine;

/* Protocol  
 * Service:  
 *    MOBILE
 * SSID:  
    391 (ClientMsgId)

 * From Client To Server:

    None

 * From Server To Client:
    no payload
 */

namespace Assets.Scripts.Communication.UpperPart
{
    public class BJPauseGame : Assets.Scripts.Communication.Proto.BJPauseGame, IReceiveable, IUpperReceivedCmd
    {
        public BJPauseGame()
        {
        }

        public int LogLevel
        {
            get { return 2; }
        }

        public void Execute()
        {
            if (!ClientInfoHolder.IsEnterprise) return;
            Toast.CreateToast("游戏暂停");
            // Unity's bool test is false for a missing or destroyed panel, so this step is skipped
            // instead of failing.
            if (FirstPersonGamePanel.Instance)
                FirstPersonGamePanel.Instance.PauseMask.SetActive(true);
            if (GameTimer.Instance)
                GameTimer.Instance.PauseTimer();
        }
    }
}
