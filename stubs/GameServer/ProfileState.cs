// Stand-in for the game's H server: the profile, the daily reward and the treasure chest of each account.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    using Assets.Scripts.Communication.Proto;

    public partial class Account
    {
        public long SecondMoney;
        public string Email;
        public string Description;
        public int Vip;
        public int VipLeftDays;
        /// <summary>
        /// The worn hair and body commodities; an empty string for none.
        /// </summary>
        public string Hair;
        public string Body;
        /// <summary>
        /// The desk item in use first, or an empty string for none.
        /// </summary>
        public readonly List<string> ItemShowList = new List<string>();
        public readonly List<BagItem> Bag = new List<BagItem>();
        /// <summary>
        /// The day of the last daily reward.
        /// </summary>
        public DateTime LastReward;
        /// <summary>
        /// RoundCount when the treasure chest was last opened.
        /// </summary>
        public long ChestOpenedAt;
    }

    public partial class State
    {
        public const int ChestRounds = 5;
        public const long DailyReward = 500;
        /// <summary>
        /// The treasure chest's award: money and a commodity.
        /// </summary>
        public static readonly Currency ChestMoney = new Currency(0, 2000);
        public const string ChestItem = "deskTea";
        /// <summary>
        /// The prices of RequestActionPrice: 0 resets the win rate, 1 changes the nickname.
        /// </summary>
        public static readonly Currency[] ActionPrices = { new Currency(0, 1000), new Currency(0, 500) };

        /// <summary>
        /// The account with this nickname, other than the given one, or null.
        /// </summary>
        public Account NicknameOwner(string nickname, Account except)
        {
            return Accounts.Values.FirstOrDefault(x => x != except && x.Nickname == nickname);
        }

        /// <summary>
        /// The rounds played toward the next treasure chest, at most ChestRounds.
        /// </summary>
        public static TreasureChestData TreasureChest(Account account)
        {
            return new TreasureChestData(ChestRounds, (int)Math.Min(ChestRounds, account.RoundCount - account.ChestOpenedAt));
        }

        /// <summary>
        /// Makes a visitor an account under a new name; the device then gets a new visitor.
        /// </summary>
        public void Regularize(Account account, string username, string nickname, string password)
        {
            Accounts.Remove(account.Username);
            foreach (var device in _visitorsByDevice.Where(x => x.Value == account).Select(x => x.Key).ToList())
            {
                _visitorsByDevice.Remove(device);
            }
            account.Username = username;
            account.Nickname = nickname;
            account.Password = password;
            account.Visitor = false;
            Accounts[username] = account;
        }
    }
}
