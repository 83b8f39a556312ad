/*
 * Sets a player's temporary leave flag. For the local user it sets the flag on CommonData.MyUser
 * and refreshes the own leave view; otherwise it sets it on the player found by username and
 * refreshes that seat's view.
 */
using Assets.Scripts.Communication.Proto;
using Assets.Scripts.Data.Helpers;

namespace Assets.Scripts.Communication.UpperPart
{
    public class BTempLeave : Assets.Scripts.Communication.Proto.BTempLeave, ProtoBuffer.IReceiveable, IUpperReceivedCmd
    {
        #region IReceiveable

        public BTempLeave() { }

        public int LogLevel
        {
            get { return 2; }
        }

        public void Execute()
        {
            if (Username == CommonData.Username)
            {
                CommonData.MyUser.TempLeave = TempLeaveOrNot;
                FirstPersonGamePanel.RefreshZanliInterface();
            } 
            else
            {
                CommonData.GetPlayerByUsername(Username).TempLeave = TempLeaveOrNot;
                // The seat to refresh comes from a second lookup by the same username.
                int windID = CommonData.GetPlayerWindID(Username);
                FirstPersonGamePanel.RefreshPlayerInterface(windID);
            }
        }

        #endregion
    }
}
