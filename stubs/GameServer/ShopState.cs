// Stand-in for the game's H server: the shop's configuration, the balances and the open trades.
using System;
using System.Collections.Generic;

namespace GameServer
{
    using Assets.Scripts.Communication.Proto;

    public partial class Account
    {
        /// <summary>
        /// Takes the amount of currency type 0 (Money) or 1 (SecondMoney); false, taking nothing,
        /// when the balance is short.
        /// </summary>
        public bool Spend(int type, long amount)
        {
            if ((type == 0 ? Money : SecondMoney) < amount)
            {
                return false;
            }
            Earn(type, -amount);
            return true;
        }

        /// <summary>
        /// Adds count of a commodity to the bag; gives its bag item.
        /// </summary>
        public BagItem AddToBag(string name, int count)
        {
            BagItem item = Bag.Find(x => x.Name == name);
            if (item == null)
            {
                Bag.Add(item = new BagItem(name, 0, 0));
            }
            item.Count += count;
            return item;
        }

        public void Earn(int type, long amount)
        {
            if (type == 0)
            {
                Money += amount;
            }
            else
            {
                SecondMoney += amount;
            }
        }
    }

    public partial class State
    {
        /// <summary>
        /// The percentage of its price that a sold commodity gives back.
        /// </summary>
        public const int SaleCutoff = 50;
        public const int VipDays = 30;

        public readonly List<Commodity> Commodities = new List<Commodity>
        {
            new Commodity("hairCurly", CommodityExtensions.TYPE_HAIR, "卷发", 1000, 1) { Description = "时髦的卷发", CurrencyType = 0 },
            new Commodity("bodySuit", CommodityExtensions.TYPE_BODY, "西装", 2000, 1) { Description = "笔挺的西装", CurrencyType = 0 },
            new Commodity("deskTea", CommodityExtensions.TYPE_DESK_ITEM, "茶杯", 500, 1) { Description = "摆在牌桌上的茶杯", CurrencyType = 0 },
            new Commodity("deskFlower", CommodityExtensions.TYPE_DESK_ITEM, "鲜花", 20, 1) { Description = "摆在牌桌上的鲜花", CurrencyType = 1 }
        };

        public readonly List<Exchange> Exchanges = new List<Exchange>
        {
            new Exchange("jindan100", "100金蛋", "1银票换100金蛋", null, 1, 1, 0, 100),
            new Exchange("jindan1100", "1100金蛋", "10银票换1100金蛋", null, 1, 10, 0, 1100)
        };

        public readonly List<VipExchange> VipExchanges = new List<VipExchange>
        {
            new VipExchange("vip1", 1, new Currency(0, 3000)) { Description = "VIP1 30天" },
            new VipExchange("vip2", 2, new Currency(1, 50)) { Description = "VIP2 30天" }
        };

        public readonly List<Prepayment> Prepayments = new List<Prepayment>
        {
            new Prepayment("yinpiao60", "60银票", "6元充60银票", 6, 1, 60, null) { PayChannelList = new List<int> { CommonData.PaymentType.Alipay, CommonData.PaymentType.WeChat } },
            new Prepayment("yinpiao300", "300银票", "30元充300银票", 30, 1, 300, null) { PayChannelList = new List<int> { CommonData.PaymentType.Alipay, CommonData.PaymentType.WeChat } }
        };

        /// <summary>
        /// The trades given out and not yet credited, by outTradeNo: who pays, for what, how many.
        /// </summary>
        public readonly Dictionary<string, Tuple<Account, Prepayment, int>> Trades = new Dictionary<string, Tuple<Account, Prepayment, int>>();
    }
}
