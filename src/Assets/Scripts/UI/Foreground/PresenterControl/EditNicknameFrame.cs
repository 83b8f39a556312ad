/*
 * Sends a request to rename the player seated at index WindId to the text in IptEditNickname. It
 * does nothing when no table content is loaded or that seat is empty.
 */
using Assets.Scripts.Communication;
using Assets.Scripts.Communication.UpperPart;
using Assets.Scripts.Data.Helpers;
using UnityEngine;

namespace Assets.Scripts.UI.Foreground.PresenterControl
{
    public class EditNicknameFrame : MonoBehaviour
    {
        public int WindId;
        public UIInput IptEditNickname;
        public void OnEditNicknameClick()
        {
            if (CommonData.CurTableContent == null)
            {
                return;
            }
            var userArray = CommonData.CurTableContent.GetUserArray();
            if (userArray[WindId] == null)
            {
                return;
            }
            HRequester.Instance.Send(new SetPlayerNickname(userArray[WindId].Username, IptEditNickname.value));
        }
    }
}
