// Stand-in for the game's H server: the friend requests that wait for an answer.
using System;
using System.Collections.Generic;

namespace GameServer
{
    public partial class State
    {
        /// <summary>
        /// (sender, receiver) of each friend request not yet accepted or refused.
        /// </summary>
        public readonly HashSet<Tuple<Account, Account>> FriendRequests = new HashSet<Tuple<Account, Account>>();
    }
}
