// Stand-in for the game's H server: the hall login, registration and the requests of the entrance.
using System;

namespace GameServer
{
    using Assets.Scripts.Communication;
    using Assets.Scripts.Communication.Proto;
    using Cmd = Assets.Scripts.Communication.UpperPart.Cmd;
    using Up = Assets.Scripts.Communication.UpperPart;

    public static class HHandlers
    {
        public static void Register(Listener h)
        {
            h.On<Up.HLogin, HLogin>(OnHLogin);
            h.On<Up.HRegister, HRegister>((conn, msg) =>
                conn.Send(Cmd.HRegisterResult, new HRegisterResult((int)PHandlers.Register(conn, msg.Username, msg.Password, msg.Sex, msg.Nickname, Cmd.SToast))));
            h.On<Up.URefreshFriendList>(OnRefreshFriendList);
            h.On<Up.RequestLoginRewardConfig>(conn => conn.Send(Cmd.NLoginRewardConfigResult, new LoginRewardConfig { MyLoginDays = conn.Account.LoginDays }));
            // The push token needs no answer.
        }

        /// <summary>
        /// Accepts the username with the token of its last P login.
        /// </summary>
        static void OnHLogin(Connection conn, HLogin msg)
        {
            Account account;
            if (!conn.State.Accounts.TryGetValue(msg.Username, out account))
            {
                conn.Send(Cmd.HLoginResult, new HLoginResult((int)ResultType.H_VALIDATE_PLAYER_NOT_FOUND));
                return;
            }
            if (account.Token == null || account.Token != msg.Token)
            {
                conn.Send(Cmd.HLoginResult, new HLoginResult((int)ResultType.H_VALIDATE_INVALID_TOKEN));
                return;
            }
            conn.Account = account;
            DateTime today = DateTime.Today;
            if (account.LastLogin != today)
            {
                account.LoginDays = account.LastLogin == today.AddDays(-1) ? account.LoginDays + 1 : 1;
                account.LastLogin = today;
            }
            conn.Send(Cmd.HLoginResult, new HLoginResult((int)ResultType.OK)
            {
                User = account.ToUser(),
                HallData = new HallData { RoomList = conn.State.Rooms, Bag = new Bag { ItemList = account.Bag }, CommodityList = conn.State.Commodities, ExchangeList = conn.State.Exchanges, PrepaymentList = conn.State.Prepayments }
            });
            conn.Send(Cmd.TreasureChestAck, State.TreasureChest(account));
            FriendHandlers.TellFriends(conn, OnlineState.Online);
        }

        static void OnRefreshFriendList(Connection conn)
        {
            var result = new SFriendListResult(new MsgResult { Code = (int)ResultType.OK });
            foreach (Account friend in conn.Account.Friends)
            {
                bool online = conn.Listener.Connections.Exists(x => x.Account == friend);
                result.InfoList.Add(new FriendInfo(friend.Username, friend.Nickname, online ? OnlineState.Online : OnlineState.Offline, friend.Sex, friend.Level));
            }
            conn.Send(Cmd.SFriendListResult, result);
        }
    }
}
