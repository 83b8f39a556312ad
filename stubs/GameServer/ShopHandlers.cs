// Stand-in for the game's H server: the shop's commodities, exchanges, VIP exchanges and recharge trades.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    using Assets.Scripts.Communication;
    using Assets.Scripts.Communication.Proto;
    using Cmd = Assets.Scripts.Communication.UpperPart.Cmd;
    using Up = Assets.Scripts.Communication.UpperPart;

    public static class ShopHandlers
    {
        /// <summary>
        /// The shop's requests, then the profile's and the rewards' (ProfileHandlers).
        /// </summary>
        public static void Register(Listener h)
        {
            h.On<Up.BuyCommodity, BuyCommodity>(OnBuyCommodity);
            h.On<Up.UseCommodity, UseCommodity>(OnUseCommodity);
            h.On<Up.SaleCommodity, SaleCommodity>(OnSaleCommodity);
            h.On<Up.RequestExchange, RequestExchange>(OnExchange);
            h.On<Up.RequestVipExchangeList>(conn =>
                conn.Send(Cmd.VipExchangeListResult, new VipExchangeListResult(conn.Account.Vip, conn.Account.VipLeftDays) { ExchangeList = conn.State.VipExchanges }));
            h.On<Up.RequestExchangeVip, RequestExchangeVip>(OnExchangeVip);
            h.On<Up.RequestTradeNo, RequestTradeNo>(OnTradeNo);
            h.On<Up.CheckTrade, CheckTrade>(OnCheckTrade);
            ProfileHandlers.Register(h);
        }

        static void OnBuyCommodity(Connection conn, BuyCommodity msg)
        {
            Account account = conn.Account;
            Commodity commodity = conn.State.Commodities.Find(x => x.Name == msg.Name);
            if (commodity == null || !account.Spend(commodity.CurrencyType, (long)commodity.Price * msg.Count))
            {
                var result = commodity == null ? ResultType.COMMODITY_NOT_FOUND : ResultType.COMMODITY_BUY_MONEY_LIMIT;
                // BuyCommodityResult shows nothing on a failure, so the reason goes out as a toast too.
                conn.Send(Cmd.SToast, new Toast { Type = ToastType.ErrorToast, Content = FailedReason.GetReasonFromResult(result) });
                conn.Send(Cmd.BuyCommodityResult, new BuyCommodityResult((int)result, msg.Name, account.Money, 0));
                return;
            }
            BagItem item = account.AddToBag(msg.Name, msg.Count);
            conn.Send(Cmd.BuyCommodityResult, new BuyCommodityResult((int)ResultType.OK, msg.Name, account.Money, item.Count) { CurrentSecondMoney = account.SecondMoney });
        }

        /// <summary>
        /// Wears (UseOrNot 1) or takes off (0) a commodity of the bag: one hair, one body and one desk
        /// item at a time.
        /// </summary>
        static void OnUseCommodity(Connection conn, UseCommodity msg)
        {
            Account account = conn.Account;
            BagItem item = account.Bag.Find(x => x.Name == msg.Cname);
            Commodity commodity = conn.State.Commodities.Find(x => x.Name == msg.Cname);
            if (item == null || commodity == null)
            {
                conn.Send(Cmd.UseCommodityResult, new UseCommodityResult((int)ResultType.COMMODITY_USER_NOT_HAVE, msg.Cname, msg.UseOrNot, 0));
                return;
            }
            Wear(account, commodity, msg.UseOrNot == 1);
            conn.Send(Cmd.UseCommodityResult, new UseCommodityResult((int)ResultType.OK, msg.Cname, msg.UseOrNot, item.Count));
            // The tablemates see it at once.
            HallTable table = conn.State.TableOf(conn);
            if (table != null)
            {
                foreach (Connection other in table.Conns.Where(x => x != null && x != conn))
                {
                    other.Send(Cmd.BUseCommodity, new BUseCommodity(account.Username, msg.Cname, msg.UseOrNot, item.Count));
                }
            }
        }

        static void Wear(Account account, Commodity commodity, bool use)
        {
            string name = use ? commodity.Name : string.Empty;
            switch (commodity.Type)
            {
                case CommodityExtensions.TYPE_HAIR:
                    account.Hair = name;
                    break;
                case CommodityExtensions.TYPE_BODY:
                    account.Body = name;
                    break;
                case CommodityExtensions.TYPE_DESK_ITEM:
                    account.ItemShowList.Clear();
                    account.ItemShowList.Add(name);
                    break;
            }
        }

        /// <summary>
        /// Sells commodities of the bag for SaleCutoff percent of their price, taking them off first.
        /// </summary>
        static void OnSaleCommodity(Connection conn, SaleCommodity msg)
        {
            Account account = conn.Account;
            BagItem item = account.Bag.Find(x => x.Name == msg.Cname);
            Commodity commodity = conn.State.Commodities.Find(x => x.Name == msg.Cname);
            if (item == null || commodity == null || item.Count < msg.Count)
            {
                var failure = new MsgResult { Code = (int)ResultType.COMMODITY_COUNT_NOT_ENOUGH, Msg = FailedReason.GetReasonFromResult(ResultType.COMMODITY_COUNT_NOT_ENOUGH) };
                conn.Send(Cmd.SaleCommodityResult, new SaleCommodityResult(failure, msg.Cname));
                return;
            }
            if (account.Hair == msg.Cname || account.Body == msg.Cname || account.ItemShowList.Contains(msg.Cname))
            {
                Wear(account, commodity, false);
            }
            if ((item.Count -= msg.Count) == 0)
            {
                account.Bag.Remove(item);
            }
            var profit = new Currency(commodity.CurrencyType, (long)commodity.Price * msg.Count * State.SaleCutoff / 100);
            account.Earn(profit.Type, profit.Count);
            var result = new MsgResult { Code = (int)ResultType.OK, Msg = "出售成功" };
            conn.Send(Cmd.SaleCommodityResult, new SaleCommodityResult(result, msg.Cname) { ProfitList = new List<Currency> { profit } });
        }

        static void OnExchange(Connection conn, RequestExchange msg)
        {
            Account account = conn.Account;
            Exchange exchange = conn.State.Exchanges.Find(x => x.Name == msg.ExName);
            if (exchange == null || !account.Spend(exchange.SourceType, exchange.SourceAmount * msg.Count))
            {
                // ExchangeResult shows nothing on a failure, so the reason goes out as a toast too.
                conn.Send(Cmd.SToast, new Toast { Type = ToastType.ErrorToast, Content = "余额不足，无法兑换" });
                conn.Send(Cmd.ExchangeResult, new ExchangeResult((int)ResultType.H_EXCHANGE_SOURCE_NOT_ENOUGH, msg.ExName));
                return;
            }
            account.Earn(exchange.TargetType, exchange.TargetAmount * msg.Count);
            conn.Send(Cmd.ExchangeResult, new ExchangeResult((int)ResultType.OK, msg.ExName)
            {
                SourceType = exchange.SourceType,
                SourceAmount = exchange.SourceAmount * msg.Count,
                TargetType = exchange.TargetType,
                TargetAmount = exchange.TargetAmount * msg.Count,
                NewUserInfo = account.ToUser()
            });
        }

        /// <summary>
        /// Buys VipDays more days of VIP; the level is the highest bought.
        /// </summary>
        static void OnExchangeVip(Connection conn, RequestExchangeVip msg)
        {
            Account account = conn.Account;
            VipExchange exchange = conn.State.VipExchanges.Find(x => x.Name == msg.Name);
            if (exchange == null || !account.Spend(exchange.Price.Type, exchange.Price.Count))
            {
                var failure = new MsgResult { Code = (int)ResultType.COMMODITY_BUY_MONEY_LIMIT, Msg = FailedReason.GetReasonFromResult(ResultType.COMMODITY_BUY_MONEY_LIMIT) };
                conn.Send(Cmd.RequestExchangeVipResult, new RequestExchangeVipResult(failure));
                return;
            }
            account.Vip = Math.Max(account.Vip, exchange.TargetLevel);
            account.VipLeftDays += State.VipDays;
            var result = new MsgResult { Code = (int)ResultType.OK, Msg = string.Format("兑换成功，VIP{0}剩余{1}天", account.Vip, account.VipLeftDays) };
            conn.Send(Cmd.RequestExchangeVipResult, new RequestExchangeVipResult(result));
        }

        /// <summary>
        /// Gives out a trade number for a prepayment; the payment SDK is then asked to pay it.
        /// </summary>
        static void OnTradeNo(Connection conn, RequestTradeNo msg)
        {
            Prepayment prepayment = conn.State.Prepayments.Find(x => x.Name == msg.Pname);
            if (prepayment == null)
            {
                conn.Send(Cmd.TradeNoResult, new TradeNoResult { Result = (int)ResultType.INVALID_PARAM });
                return;
            }
            var trade = new Trade { OutTradeNo = Guid.NewGuid().ToString("N"), PrepaymentName = prepayment.Name, TotalFee = prepayment.Price * msg.Count, PayChannel = msg.PayChannel };
            conn.State.Trades[trade.OutTradeNo] = Tuple.Create(conn.Account, prepayment, msg.Count);
            conn.Send(Cmd.TradeNoResult, new TradeNoResult(prepayment.Name, msg.Count, prepayment.CurrencyType, prepayment.CurrencyCount * msg.Count, trade)
            {
                Result = (int)ResultType.OK,
                Extra = "{\"notifyUrl\":\"\"}"
            });
        }

        /// <summary>
        /// Credits a trade of this account once, and only when the payment SDK reported it paid.
        /// </summary>
        static void OnCheckTrade(Connection conn, CheckTrade msg)
        {
            Tuple<Account, Prepayment, int> trade;
            if (!conn.State.Trades.TryGetValue(msg.OuterTradeNo, out trade) || trade.Item1 != conn.Account || !Payment.BillingService.IsPaid(msg.OuterTradeNo))
            {
                conn.Send(Cmd.CheckTradeResult, new CheckTradeResult((int)ResultType.DATA_FAILED));
                return;
            }
            conn.State.Trades.Remove(msg.OuterTradeNo);
            Prepayment prepayment = trade.Item2;
            long added = prepayment.CurrencyCount * trade.Item3;
            conn.Account.Earn(prepayment.CurrencyType, added);
            conn.Send(Cmd.CheckTradeResult, new CheckTradeResult((int)ResultType.OK)
            {
                Trade = new Trade { OutTradeNo = msg.OuterTradeNo, PrepaymentName = prepayment.Name, TotalFee = prepayment.Price * trade.Item3 },
                CurrencyType = prepayment.CurrencyType,
                AddedCurrencyCount = added,
                CurrentCurrencyCount = prepayment.CurrencyType == 0 ? conn.Account.Money : conn.Account.SecondMoney
            });
        }
    }
}
