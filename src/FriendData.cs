/*
 * Keeps the friend list in memory and tests membership by comparing each friend's Username with
 * the given ID.
 */
using System.Collections.Generic;
using Assets.Scripts.Communication.Proto;

public static  class FriendData
{
    public static readonly List<FriendInfo> FriendInfoList = new List<FriendInfo>();
    public static bool IsMyFriend(string userID)
    {
        return FriendInfoList.Exists(x => x.Username == userID);
    }

}
