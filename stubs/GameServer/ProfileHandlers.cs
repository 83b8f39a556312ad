// Stand-in for the game's H server: the user's profile, nickname, password, regularizing, the win rate reset and the rewards.
using System;
using System.Collections.Generic;

namespace GameServer
{
    using Assets.Scripts.Communication;
    using Assets.Scripts.Communication.Proto;
    using Cmd = Assets.Scripts.Communication.UpperPart.Cmd;
    using Up = Assets.Scripts.Communication.UpperPart;

    public static class ProfileHandlers
    {
        public static void Register(Listener h)
        {
            h.On<Up.RequestUserInfo>(conn =>
            {
                conn.Send(Cmd.UserInfoResult, new UserInfoResult((int)ResultType.OK) { User = conn.Account.ToUser() });
                // The progress changes with the rounds played, after which the client asks for its info.
                conn.Send(Cmd.TreasureChestAck, State.TreasureChest(conn.Account));
            });
            h.On<Up.EditUserInfo, EditUserInfo>(OnEditUserInfo);
            h.On<Up.ChooseNickname, ChooseNickname>(OnChooseNickname);
            h.On<Up.EditNickname, EditNickname>(OnEditNickname);
            h.On<Up.EditPassword, EditPassword>(OnEditPassword);
            h.On<Up.VisitorRegularize, VisitorRegularize>(OnVisitorRegularize);
            h.On<Up.RequestActionPrice, RequestActionPrice>((conn, msg) =>
                conn.Send(Cmd.ActionPriceResult, new ActionPriceResult { ActionCode = msg.ActionCode, Price = State.ActionPrices[msg.ActionCode] }));
            h.On<Up.ResetWinRate>(OnResetWinRate);
            h.On<Up.RequestLoginReward, RequestLoginReward>(OnLoginReward);
            h.On<Up.RequestAward, RequestAward>(OnAward);
        }

        /// <summary>
        /// A nickname must not be blank nor another account's.
        /// </summary>
        static ResultType CheckNickname(Connection conn, string nickname)
        {
            return string.IsNullOrWhiteSpace(nickname) ? ResultType.H_EDIT_NICKNAME_ILLEGAL
                : conn.State.NicknameOwner(nickname, conn.Account) != null ? ResultType.H_EDIT_NICKNAME_USED : ResultType.OK;
        }

        static string Reason(ResultType result)
        {
            switch (result)
            {
                case ResultType.H_EDIT_NICKNAME_ILLEGAL:
                    return "昵称不合法";
                case ResultType.H_EDIT_NICKNAME_USED:
                    return "昵称已被占用";
                default:
                    return FailedReason.GetReasonFromResult(result);
            }
        }

        static void SendReason(Connection conn, ResultType result)
        {
            conn.Send(Cmd.SToast, new Toast { Type = ToastType.ErrorToast, Content = Reason(result) });
        }

        static void OnEditUserInfo(Connection conn, EditUserInfo msg)
        {
            Account account = conn.Account;
            account.Sex = msg.NewSex;
            account.Email = msg.Email;
            account.Description = msg.Description;
            conn.Send(Cmd.EditUserInfoResult, new EditUserInfoResult((int)ResultType.OK));
        }

        /// <summary>
        /// A visitor's free first choice of a nickname.
        /// </summary>
        static void OnChooseNickname(Connection conn, ChooseNickname msg)
        {
            ResultType result = CheckNickname(conn, msg.Nickname);
            if (result == ResultType.OK)
            {
                conn.Account.Nickname = msg.Nickname;
            }
            else
            {
                // ChooseNicknameResult shows nothing on a failure.
                SendReason(conn, result);
            }
            conn.Send(Cmd.ChooseNicknameResult, new ChooseNicknameResult((int)result));
        }

        /// <summary>
        /// A nickname change, at the price of action 1.
        /// </summary>
        static void OnEditNickname(Connection conn, EditNickname msg)
        {
            Currency price = State.ActionPrices[1];
            ResultType result = CheckNickname(conn, msg.NewNickname);
            if (result == ResultType.OK && !conn.Account.Spend(price.Type, price.Count))
            {
                result = ResultType.COMMODITY_BUY_MONEY_LIMIT;
            }
            if (result == ResultType.OK)
            {
                conn.Account.Nickname = msg.NewNickname;
                conn.Send(Cmd.EditNicknameResult, new EditNicknameResult((int)result));
                return;
            }
            conn.Send(Cmd.EditNicknameResult, new EditNicknameResult((int)result) { Msg = Reason(result) });
        }

        static void OnEditPassword(Connection conn, EditPassword msg)
        {
            Account account = conn.Account;
            bool auth = account.Password != null && account.Password == msg.Password;
            if (auth)
            {
                account.Password = msg.NewPassword;
            }
            conn.Send(Cmd.EditPasswordResult, new EditPasswordResult((int)(auth ? ResultType.OK : ResultType.H_EDIT_PASSWORD_NOT_AUTH)));
        }

        static void OnVisitorRegularize(Connection conn, VisitorRegularize msg)
        {
            ResultType result = conn.State.Accounts.ContainsKey(msg.Username) ? ResultType.P_REGISTER_USER_EXIST
                : conn.State.NicknameOwner(msg.Nickname, conn.Account) != null ? ResultType.P_REGISTER_NICKNAME_EXIST : ResultType.OK;
            if (result == ResultType.OK)
            {
                conn.State.Regularize(conn.Account, msg.Username, msg.Nickname, msg.Password);
            }
            conn.Send(Cmd.VisitorRegularizeResult, new VisitorRegularizeResult((int)result));
        }

        /// <summary>
        /// At the price of action 0, the win rate becomes 50%.
        /// </summary>
        static void OnResetWinRate(Connection conn)
        {
            Account account = conn.Account;
            Currency price = State.ActionPrices[0];
            if (!account.Spend(price.Type, price.Count))
            {
                conn.Send(Cmd.ResetWinRateResult, new ResetWinRateResult((int)ResultType.COMMODITY_BUY_MONEY_LIMIT) { Msg = Reason(ResultType.COMMODITY_BUY_MONEY_LIMIT) });
                return;
            }
            account.WinCount = account.RoundCount / 2;
            conn.Send(Cmd.ResetWinRateResult, new ResetWinRateResult((int)ResultType.OK));
        }

        /// <summary>
        /// The daily reward, once a day.
        /// </summary>
        static void OnLoginReward(Connection conn, RequestLoginReward msg)
        {
            Account account = conn.Account;
            if (account.LastReward == DateTime.Today)
            {
                // GiftResult shows nothing on a failure.
                SendReason(conn, ResultType.H_GIFT_HAVE_BEEN_RECEIVED);
                conn.Send(Cmd.SGiftResult, new GiftResult((int)ResultType.H_GIFT_HAVE_BEEN_RECEIVED));
                return;
            }
            account.LastReward = DateTime.Today;
            account.Money += State.DailyReward;
            var gift = new Gift { GiftName = "每日登录奖励", CurrenyList = new List<Currency> { new Currency(0, State.DailyReward) } };
            conn.Send(Cmd.SGiftResult, new GiftResult((int)ResultType.OK) { Gift = gift });
        }

        /// <summary>
        /// Opens a full treasure chest; the progress starts again.
        /// </summary>
        static void OnAward(Connection conn, RequestAward msg)
        {
            Account account = conn.Account;
            if (msg.Code != TreasureChestInfoPanel.AwardCode || State.TreasureChest(account).UserRoundCount < State.ChestRounds)
            {
                conn.Send(Cmd.AwardResult, new RequestAwardResult((int)ResultType.H_NO_GIFT));
                return;
            }
            account.ChestOpenedAt = account.RoundCount;
            account.Earn(State.ChestMoney.Type, State.ChestMoney.Count);
            account.AddToBag(State.ChestItem, 1);
            var gift = new Gift { GiftName = "宝箱", CurrenyList = new List<Currency> { State.ChestMoney }, ItemList = new List<BagItem> { new BagItem(State.ChestItem, 1, 0) } };
            conn.Send(Cmd.GTreasureChestReward, new TreasureChestReward { Gift = gift, Text = "恭喜打开宝箱！" });
            conn.Send(Cmd.UserInfoResult, new UserInfoResult((int)ResultType.OK) { User = account.ToUser() });
            conn.Send(Cmd.TreasureChestAck, State.TreasureChest(account));
        }
    }
}
