using Assets.Scripts.Communication.Proto;
using Assets.Scripts.UI.Foreground;
using ProtoBuffer;
using UnityEngine;

/* Protocol  
 * Service:  
 *    MOBILE
 * SSID:  
    392 (ClientMsgId)

 * From Client To Server:

    None

 * From Server To Client:
    Integer Show 4
 */
namespace Assets.Scripts.Communication.UpperPart
{
    /// <summary>
    /// Shows or hides the sliding ads for spectators only, using the Show value sent by the server.
    /// </summary>
    public class BJShowSlideAds : Assets.Scripts.Communication.Proto.BJShowSlideAds, IReceiveable, IUpperReceivedCmd
    {
        public BJShowSlideAds()
        {
        }

        public int LogLevel
        {
            get { return 2; }
        }

        public void Execute()
        {
            // Players return here, and so does everyone when the game UI is not loaded.
            if (!CommonData.IsSpectator) return;
            if (!GameUI.Instance) return;
            GameUI.Instance.PlayTween.Play(Show);
        }
    }
}
