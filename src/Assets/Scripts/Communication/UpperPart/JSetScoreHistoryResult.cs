using Assets.Scripts.Communication.Proto;
using Assets.Scripts.UI.Foreground;
using ProtoBuffer;
using UnityEngine;

/* Protocol  
 * Service:  
 *    MOBILE
 * SSID:  
    312 (ClientMsgId)

 * From Client To Server:

    Integer Type 4 //by this order:  OFF, SINGLE, SERIES
    Integer Win1 4
    Integer Win2 4
	
 * From Server To Client:

 */

namespace Assets.Scripts.Communication.UpperPart
{
    /// <summary>
    ///     管理员对观战台管理面板中的计分器的操作结果
    /// </summary>
    public class JSetScoreHistoryResult : Assets.Scripts.Communication.Proto.JSetScoreHistoryResult, IReceiveable,
        IUpperReceivedCmd
    {
        /// <summary>
        /// Only a zero Result means success.
        /// </summary>
        public JSetScoreHistoryResult()
        {
        }

        public int LogLevel
        {
            get { return 2; }
        }

        public void Execute()
        {
            // The edit panel closes only on success, so the entered values stay on screen after a
            // failure.
            if (Result == 0)
            {
                Toast.CreateToast("设置成功");
                EditStatsPanel.UnloadInterface();
            }
            else
                Toast.CreateErrorToast("设置失败");
        }
    }
}
