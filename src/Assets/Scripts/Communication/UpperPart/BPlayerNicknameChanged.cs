/*
 * Applies a nickname change pushed by the server to the matching user at the current table, then
 * redraws every panel that shows player names.
 */
using Assets.Scripts.Communication.Proto;
using Assets.Scripts.Data.Helpers;
using Assets.Scripts.UI.Foreground;
using UnityEngine;

/* Protocol  
 * Service:  
 *    MOBILE
 * SSID:  
    389 (ClientMsgId)

 * From Client To Server:

    N/A

 * From Server To Client:
    String Username MAX_FIELD_LEN
    String Nickname MAX_FIELD_LEN
 */
namespace Assets.Scripts.Communication.UpperPart
{
    public class BPlayerNicknameChanged : Assets.Scripts.Communication.Proto.BPlayerNicknameChanged,
        ProtoBuffer.IReceiveable, IUpperReceivedCmd
    {
        public BPlayerNicknameChanged()
        {
        }

        public int LogLevel
        {
            get { return 2; }
        }

        public void Execute()
        {
            User user = CommonData.CurTableContent.FindUser(Username);
            // A username not found at the table is ignored, and no panel is redrawn.
            if (user == null) return;
            user.Nickname = Nickname;
            // The nickname is set before these refreshes so each panel reads the new value.
            PresenterControlPanel.RefreshInterface();
            PersonInfoPanel.RefreshInfoInterface();
            WindSubPanel.RefreshInterface();
            TopdownGamePanel.RefreshInterface();
            FirstPersonGamePanel.RefreshPlayersInterface();
        }
    }
}
