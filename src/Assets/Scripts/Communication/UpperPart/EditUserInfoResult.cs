/*
 * Handles the reply to a user info edit. On success it confirms, closes the user info, password
 * and nickname panels and requests fresh user info. Each known rejection (illegal or taken
 * nickname, illegal password, wrong old password, invalid sex) gets its own error toast.
 */
using Assets.Scripts.Communication.Proto;
using UnityEngine;

namespace Assets.Scripts.Communication.UpperPart
{
    public class EditUserInfoResult : Assets.Scripts.Communication.Proto.EditUserInfoResult, ProtoBuffer.IReceiveable, IUpperReceivedCmd
    {
        public EditUserInfoResult()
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
                    Toast.CreateToast("修改成功！");
                    UserInfoPanel.UnloadInterface();
                    EditPasswordPanel.UnloadInterface();
                    GenerateNicknamePanel.UnloadInterface();
                    HRequester.Instance.Send(new RequestUserInfo(CommonData.Username));
                    break;
                case ResultType.H_EDIT_NICKNAME_ILLEGAL:
                    Toast.CreateErrorToast("昵称中不可含有过于奇怪的字符，也不可以太长！");
                    break;
                case ResultType.H_EDIT_NICKNAME_USED:
                    Toast.CreateErrorToast("昵称已被占用，换一个吧！");
                    break;
                case ResultType.H_EDIT_PASSWORD_ILLEGAL:
                    Toast.CreateErrorToast("密码只能包含字母、数字和一些简单的符号哦！");
                    break;
                case ResultType.H_EDIT_PASSWORD_NOT_AUTH:
                    Toast.CreateErrorToast("旧密码输入错误！");
                    break;
                case ResultType.H_EDIT_SEX_ILLEGAL:
                    Toast.CreateErrorToast("请选一个性别，人妖选女的！");
                    break;
                // Any code not named in this switch shows the raw Result number in the toast.
                default:
                    Toast.CreateErrorToast("未知错误:" + Result);
                    break;
            }
        }
    }
}
