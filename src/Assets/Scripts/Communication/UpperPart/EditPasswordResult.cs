/*
 * Handles the password change reply. Success saves login data, confirms and closes the edit panel;
 * two known errors get their own toasts, and other codes show nothing.
 */
using Assets.Scripts.Communication.Proto;
using UnityEngine;

namespace Assets.Scripts.Communication.UpperPart
{
    public class EditPasswordResult : Assets.Scripts.Communication.Proto.EditPasswordResult,
        ProtoBuffer.IReceiveable, IUpperReceivedCmd
    {
        public EditPasswordResult()
        {
        }

        public int LogLevel
        {
            get { return 2; }
        }

        public void Execute()
        {
            switch ((ResultType)Result)
            {
                case ResultType.OK:
                    Toast.CreateToast("修改成功，要牢记密码哦");
                    LoginDataManager.SaveAndUnlock();
                    EditPasswordPanel.UnloadInterface();
                    break;
                case ResultType.H_EDIT_PASSWORD_ILLEGAL:
                    Toast.CreateErrorToast("密码只能包含字母、数字和一些简单的符号哦！");
                    break;
                case ResultType.H_EDIT_PASSWORD_NOT_AUTH:
                    Toast.CreateErrorToast("旧密码输入错误！");
                    break;
            }
            // Runs after every branch, including right after SaveAndUnlock on success.
            LoginDataManager.ClearAndUnlock();
        }
    }
}
