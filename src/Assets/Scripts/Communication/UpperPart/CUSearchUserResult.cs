/*
 * Shows a user search result. A found user opens the user base panel filled with that user and
 * closes the search panel, and any message in Result is shown as a toast whether or not a user was
 * found.
 */
using Assets.Scripts.Communication.Proto;

namespace Assets.Scripts.Communication.UpperPart
{
    public class CUSearchUserResult : Assets.Scripts.Communication.Proto.CUSearchUserResult, ProtoBuffer.IReceiveable, IUpperReceivedCmd
    {
        #region IReceiveable

        public CUSearchUserResult() { }

        public int LogLevel
        {
            get { return 2; }
        }

        public void Execute()
        {
            if (HasUser)
            {
                UserBasePanel.Load(User.UserId, false);
                UserBasePanel.Refresh(User, false);
                SearchUserPanel.UnloadInterface();
            }
            if (Result.HasMsg)
            {
                Toast.CreateToast(Result.Msg);
            }
        }

        #endregion
    }
}
