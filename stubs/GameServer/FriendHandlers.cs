// Stand-in for the game's H server: friend requests, removal, search, details, trace and online states.
using System;
using System.Linq;

namespace GameServer
{
    using Assets.Scripts.Communication;
    using Assets.Scripts.Communication.Proto;
    using Cmd = Assets.Scripts.Communication.UpperPart.Cmd;
    using Up = Assets.Scripts.Communication.UpperPart;

    public static class FriendHandlers
    {
        public static void Register(Listener h)
        {
            h.On<Up.UCSearchUser, UCSearchUser>(OnSearchUser);
            h.On<Up.UAddFriendRequestFromSender, UAddFriendRequestFromSender>(OnAddFriendRequest);
            h.On<Up.UAddFriendResponseFromReceiver, UAddFriendResponseFromReceiver>(OnAddFriendResponse);
            h.On<Up.URemoveFriend, URemoveFriend>(OnRemoveFriend);
            h.On<Up.UFriendDetail, UFriendDetail>(OnFriendDetail);
            h.On<Up.TraceUser, TraceUser>(OnTraceUser);
            // A user's last connection that closes takes the user offline.
            h.Closed += conn =>
            {
                if (conn.Account != null && Online(conn, conn.Account) == null)
                {
                    TellFriends(conn, OnlineState.Offline);
                }
            };
        }

        /// <summary>
        /// Tells the online friends of the connection's user that the user is now in that state.
        /// </summary>
        public static void TellFriends(Connection conn, OnlineState state)
        {
            foreach (Account friend in conn.Account.Friends)
            {
                Connection to = Online(conn, friend);
                if (to != null)
                {
                    to.Send(Cmd.BFriendOnlineState, new BFriendOnlineState(conn.Account.Username, state));
                }
            }
        }

        /// <summary>
        /// The newest connection where the account is logged in, or null when it is offline.
        /// </summary>
        public static Connection Online(Connection conn, Account account)
        {
            return conn.Listener.Connections.FindLast(x => account != null && x.Account == account);
        }

        public static Account Find(Connection conn, string username)
        {
            Account account;
            conn.State.Accounts.TryGetValue(username ?? string.Empty, out account);
            return account;
        }

        public static MsgResult Result(ResultType code, string msg = null)
        {
            return new MsgResult { Code = (int)code, Msg = msg };
        }

        /// <summary>
        /// UserId is the username: the profile panel matches the detail reply by it.
        /// </summary>
        static UserBase ToUserBase(Account a)
        {
            return new UserBase(a.Username)
            {
                Username = a.Username, Nickname = a.Nickname, Sex = a.Sex, LocalMoney = a.Money, Level = a.Level,
                RoundCount = a.RoundCount, WinCount = a.WinCount, EscapeCount = a.EscapeCount
            };
        }

        /// <summary>
        /// Finds a player by nickname or username.
        /// </summary>
        static void OnSearchUser(Connection conn, UCSearchUser msg)
        {
            Account a = conn.State.Accounts.Values.FirstOrDefault(x => x.Nickname == msg.TargetNickname || x.Username == msg.TargetNickname);
            conn.Send(Cmd.CUSearchUserResult, a == null ? new CUSearchUserResult(Result(ResultType.C_USER_NOT_FOUND, "没有找到该玩家"))
                : new CUSearchUserResult(Result(ResultType.OK)) { User = ToUserBase(a) });
        }

        /// <summary>
        /// Hands the request to the receiver, who must be online and not yet a friend.
        /// </summary>
        static void OnAddFriendRequest(Connection conn, UAddFriendRequestFromSender msg)
        {
            Account sender = conn.Account, receiver = Find(conn, msg.FriendUsername);
            Connection to = Online(conn, receiver);
            string reason = receiver == null || receiver == sender ? "没有找到该玩家"
                : sender.Friends.Contains(receiver) ? "对方已经是您的好友" : to == null ? "对方不在线" : null;
            if (reason != null)
            {
                conn.Send(Cmd.SAddFriendFail, new SAddFriendFail(Result(ResultType.INVALID_PARAM, reason)));
                return;
            }
            conn.State.FriendRequests.Add(Tuple.Create(sender, receiver));
            to.Send(Cmd.SAddFriendRequestToReceiver, new SAddFriendRequestToReceiver(sender.Username, sender.Nickname, sender.Sex));
        }

        /// <summary>
        /// Answers a waiting request; an accepted one makes both friends and tells both.
        /// </summary>
        static void OnAddFriendResponse(Connection conn, UAddFriendResponseFromReceiver msg)
        {
            Account sender = Find(conn, msg.SenderUsername), receiver = conn.Account;
            if (!conn.State.FriendRequests.Remove(Tuple.Create(sender, receiver)))
            {
                return;
            }
            Connection back = Online(conn, sender);
            if (back != null)
            {
                back.Send(Cmd.SAddFriendResponseToSender, new SAddFriendResponseToSender(msg.Accept, receiver.Nickname));
            }
            if (msg.Accept && !receiver.Friends.Contains(sender))
            {
                receiver.Friends.Add(sender);
                sender.Friends.Add(receiver);
                conn.Send(Cmd.SNewFriend, new SNewFriend(new FriendInfo(sender.Username, sender.Nickname, back != null ? OnlineState.Online : OnlineState.Offline, sender.Sex, sender.Level)));
                if (back != null)
                {
                    back.Send(Cmd.SNewFriend, new SNewFriend(new FriendInfo(receiver.Username, receiver.Nickname, OnlineState.Online, receiver.Sex, receiver.Level)));
                }
            }
        }

        static void OnRemoveFriend(Connection conn, URemoveFriend msg)
        {
            Account friend = Find(conn, msg.FriendUsername);
            if (!conn.Account.Friends.Remove(friend))
            {
                conn.Send(Cmd.SRemoveFriendResultToSender, new SRemoveFriendResultToSender(Result(ResultType.C_USER_NOT_FOUND, "对方不是您的好友")) { FriendUsername = msg.FriendUsername });
                return;
            }
            friend.Friends.Remove(conn.Account);
            conn.Send(Cmd.SRemoveFriendResultToSender, new SRemoveFriendResultToSender(Result(ResultType.OK)) { FriendUsername = friend.Username, FriendNickname = friend.Nickname });
            Connection to = Online(conn, friend);
            if (to != null)
            {
                to.Send(Cmd.SFriendRemovedToReceiver, new SFriendRemovedToReceiver(conn.Account.Username, conn.Account.Nickname));
            }
        }

        /// <summary>
        /// The profile, with the room and table where the user sits, if any.
        /// </summary>
        static void OnFriendDetail(Connection conn, UFriendDetail msg)
        {
            Account a = Find(conn, msg.Username);
            var result = new SFriendDetailResult(Result(ResultType.OK)) { Userbase = ToUserBase(a) };
            Room room;
            HallTable table = Where(conn, a, out room);
            if (room != null)
            {
                result.TraceRoomId = room.RoomId;
            }
            if (table != null)
            {
                result.TraceTableId = table.Info.TableId;
            }
            conn.Send(Cmd.SFriendDetailResult, result);
        }

        /// <summary>
        /// The room and the table where the account plays; null when it is offline or outside.
        /// </summary>
        static HallTable Where(Connection conn, Account account, out Room room)
        {
            Connection at = Online(conn, account);
            room = null;
            return at != null && conn.State.RoomOf.TryGetValue(at, out room) ? conn.State.TableOf(at) : null;
        }

        /// <summary>
        /// Tells where the user is, as the toast that TraceUserResult shows; tables are numbered from 1, as the hall shows them.
        /// </summary>
        static void OnTraceUser(Connection conn, TraceUser msg)
        {
            Account a = Find(conn, msg.Username);
            Room room;
            HallTable table = Where(conn, a, out room);
            string where = Online(conn, a) == null ? a.Nickname + " 不在线"
                : table != null ? string.Format("{0} 在{1} {2}号桌", a.Nickname, room.RoomName, table.Info.TableId + 1)
                : room != null ? a.Nickname + " 在" + room.RoomName : a.Nickname + " 不在房间中";
            conn.Send(Cmd.TraceUserResult, new TraceUserResult(Result(ResultType.OK, where)));
        }
    }
}
