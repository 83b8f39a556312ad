/*
 * Handles the nickname edit reply. On Result 0 it confirms, closes the nickname panel, requests
 * fresh user info and reports the purchase cost. Any message text from the server is shown as a
 * toast whatever the result.
 */
using Assets.Scripts.Communication.Proto;
using Assets.Scripts.Communication.UpperPart;
using Com.Calvalin.Unity.Plugin;
using UnityEngine;

namespace Assets.Scripts.Communication.UpperPart
{
    public class EditNicknameResult : Assets.Scripts.Communication.Proto.EditNicknameResult, ProtoBuffer.IReceiveable, IUpperReceivedCmd
    {
        public static Assets.Scripts.Communication.Proto.Currency EditCost;
        public EditNicknameResult()
        {
        }

        public int LogLevel
        {
            get { return 2; }
        }

        public void Execute()
        {
            if (Result == 0)
            {
                Toast.CreateToast("修改昵称成功");
                GenerateNicknamePanel.UnloadInterface();
                HRequester.Instance.Send(new RequestUserInfo(CommonData.Username));
                // EditCost is static, so it holds whatever was last stored in it. The reported
                // amount is Count times 100; for example, 2 gives 200.
                if (EditCost != null)
                    CalvalinAnalysis.Instance.Buy("editnickname", 1, EditCost.Count * 100);
            }
            if (HasMsg)
                Toast.CreateToast(Msg);
        }
    }
}
