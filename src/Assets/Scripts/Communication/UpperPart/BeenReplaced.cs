/*
 * Reacts to the account being logged in elsewhere. It moves to the not-logged-in state, closes the
 * server connection, returns to the entrance, starts a visitor login unless in test mode, and
 * shows a dialog offering to log in again or switch accounts. It has no base message type, and
 * both ParseFrom overloads read nothing from the buffer.
 */
using Assets.Scripts.Communication.Proto;
using UnityEngine;

namespace Assets.Scripts.Communication.UpperPart
{
    public class BeenReplaced : ProtoBuffer.IReceiveable, IUpperReceivedCmd
    {
        #region IReceiveable
        
        public BeenReplaced() { }

        public int LogLevel
        {
            get { return 2; }
        }

        public void Execute()
        {
            StateManager.State.TransitionTo(new StateManager.NotLoggedIn());
            HServerClient.Instance.Close();
            MainRoot.Goto(MainRoot.UIStateName.Entrance);
            if (!ClientInfoHolder.Instance.Test)
            {
                MainController.Instance.VisitorLogin();
            }
            AlertDialog.Load(
                "该账号已在别处登录\n您被迫下线",
                "重新登录", () =>
                {
                    // Enterprise clients ignore the re-login button.
                    if (ClientInfoHolder.IsEnterprise)
                    {
                        return;
                    }
                    MainController.LoginAsCachedUser();
                },
                "切换账号", () =>
                {
                    SwitchAccountPanel.Load();
                }, false);
        }

        public void ParseFrom(byte[] buffer, int offset, int size)
        {
        }

        public void ParseFrom(byte[] buffer)
        {
        }

        #endregion
        
    }
}
