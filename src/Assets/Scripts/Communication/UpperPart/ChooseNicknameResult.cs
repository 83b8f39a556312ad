/*
 * Handles the nickname choice reply. A Result of 0 triggers a fresh user info request, and the
 * nickname panel closes whatever the result.
 */
using Assets.Scripts.UI.Foreground;
using ProtoBuffer;
using UnityEngine;

namespace Assets.Scripts.Communication.UpperPart
{
    public class ChooseNicknameResult : Assets.Scripts.Communication.Proto.ChooseNicknameResult, IReceiveable, IUpperReceivedCmd
    {
        public ChooseNicknameResult()
        {
        }

        public int LogLevel
        {
            get { return 2; }
        }

        public void Execute()
        {
            if (Result == 0)
                HRequester.Instance.Send(new RequestUserInfo(CommonData.Username));
            GenerateNicknamePanel.UnloadInterface();
        }
    }
}
