// Stand-in for the game's chat server, served on H: text and voice to the table or to a friend, and the friends.
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    using Assets.Scripts.Communication;
    using Assets.Scripts.Communication.Proto;
    using Cmd = Assets.Scripts.Communication.UpperPart.Cmd;
    using Up = Assets.Scripts.Communication.UpperPart;

    public static class ChatHandlers
    {
        public static void Register(Listener h)
        {
            h.On<Up.USendTextMsg, USendTextMsg>(OnSendTextMsg);
            h.On<Up.USendVoiceMsg, USendVoiceMsg>(OnSendVoiceMsg);
            FriendHandlers.Register(h);
        }

        /// <summary>
        /// The connections that hear the sender: the others at its table, or the named friends who are online.
        /// </summary>
        static List<Connection> Receivers(Connection conn, ChatChannel channel, List<string> toUsernames)
        {
            if (channel == ChatChannel.ToFriend)
            {
                return toUsernames.Select(x => FriendHandlers.Online(conn, FriendHandlers.Find(conn, x))).Where(x => x != null).ToList();
            }
            HallTable table = conn.State.TableOf(conn);
            return table == null ? new List<Connection>() : table.Conns.Where(x => x != null && x != conn).ToList();
        }

        /// <summary>
        /// The text goes out as the client sent it (already masked); the sender shows it from STextMsgResult.
        /// </summary>
        static void OnSendTextMsg(Connection conn, USendTextMsg msg)
        {
            List<Connection> to = Receivers(conn, msg.ChatChannel, msg.ToUsernameList);
            if (msg.ChatChannel == ChatChannel.ToFriend && to.Count == 0)
            {
                conn.Send(Cmd.STextMsgResult, new STextMsgResult(FriendHandlers.Result(ResultType.P_SEND_VOICE_MSG_NOT_ONLINE, "对方不在线，Ta将无法收到您的消息"), msg.Content));
                return;
            }
            foreach (Connection c in to)
            {
                c.Send(Cmd.BTextMsg, new BTextMsg(conn.Account.Username, msg.Content) { FromNickname = conn.Account.Nickname, ChatChannel = msg.ChatChannel });
            }
            conn.Send(Cmd.STextMsgResult, new STextMsgResult(FriendHandlers.Result(ResultType.OK), msg.Content)
            {
                ChatChannel = msg.ChatChannel, ToUsername = msg.ToUsernameList.FirstOrDefault()
            });
        }

        /// <summary>
        /// The voice bytes are relayed unchanged; the sender shows its own recording on SVoiceResult.
        /// </summary>
        static void OnSendVoiceMsg(Connection conn, USendVoiceMsg msg)
        {
            List<Connection> to = Receivers(conn, msg.ChatChannel, msg.ToUsernameList);
            if (msg.ChatChannel == ChatChannel.ToFriend && to.Count == 0)
            {
                conn.Send(Cmd.SVoiceResult, new SVoiceResult((int)ResultType.P_SEND_VOICE_MSG_NOT_ONLINE));
                return;
            }
            foreach (Connection c in to)
            {
                c.Send(Cmd.BVoiceMsg, new BVoiceMsg(conn.Account.Username, msg.Content) { FromNickname = conn.Account.Nickname, ChatChannel = msg.ChatChannel });
            }
            conn.Send(Cmd.SVoiceResult, new SVoiceResult((int)ResultType.OK) { ChatChannel = msg.ChatChannel, ToUsername = msg.ToUsernameList.FirstOrDefault() });
        }
    }
}
