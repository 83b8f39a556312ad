/*
 * Updates the online state of the friend whose Username matches, then refreshes every friend list
 * panel.
 */
using UnityEngine;
using Assets.Scripts.Communication;
using Assets.Scripts.Communication.UpperPart;

namespace Assets.Scripts.Communication.UpperPart
{
    public class BFriendOnlineState : Proto.BFriendOnlineState, IUpperReceivedCmd
    {
        public int LogLevel
        {
            get { return 2; }
        }

        public void Execute()
        {
            Proto.FriendInfo fi = FriendData.FriendInfoList.Find(x => x.Username == Username);
            // A username not in the list is ignored. With duplicate usernames only the first
            // match, from List.Find, is updated.
            if (fi != null)
            {
                fi.OnlineState = OnlineState;
                FriendListPanel.RefreshAll();
            }
        }
    }
}
