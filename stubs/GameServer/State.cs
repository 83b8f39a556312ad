// Stand-in for the game's P and H servers: the accounts and the hall's configuration, in memory.
using System;
using System.Collections.Generic;

namespace GameServer
{
    using Assets.Scripts.Communication.Proto;

    public partial class Account
    {
        public const int ExpPerLevel = 100;

        public string Username;
        /// <summary>
        /// Null for a visitor, who logs in by device only.
        /// </summary>
        public string Password;
        public string Nickname;
        public int Sex;
        public bool Visitor;
        /// <summary>
        /// The token of the last P login; H accepts only this one.
        /// </summary>
        public string Token;
        public long Money = State.StartMoney;
        public long Exp;
        public long RoundCount;
        public long WinCount;
        public long EscapeCount;
        /// <summary>
        /// Consecutive days with an H login, up to LastLogin.
        /// </summary>
        public int LoginDays;
        public DateTime LastLogin;
        public readonly List<Account> Friends = new List<Account>();

        public int Level { get { return (int)(Exp / ExpPerLevel) + 1; } }

        public User ToUser()
        {
            return new User
            {
                Username = Username,
                Nickname = Nickname,
                Sex = Sex,
                Type = (int)(Visitor ? Data.UserType.DeviceVisitor : Data.UserType.Account),
                Level = Level,
                Exp = Exp,
                ExpFloor = (Level - 1) * ExpPerLevel,
                ExpCeil = Level * ExpPerLevel,
                Money = Money,
                Vip = Vip,
                VipLeftDays = VipLeftDays,
                SecondMoney = SecondMoney,
                Hair = Hair,
                Body = Body,
                ItemShowList = ItemShowList,
                Email = Email,
                Description = Description,
                RoundCount = RoundCount,
                WinCount = WinCount,
                EscapeCount = EscapeCount
            };
        }
    }

    /// <summary>
    /// Everything P and H know, shared by both; used under its own lock.
    /// </summary>
    public partial class State
    {
        public const long StartMoney = 5000;

        readonly Random _random = new Random();
        readonly Dictionary<string, Account> _visitorsByDevice = new Dictionary<string, Account>();
        int _visitorCount;

        public readonly Dictionary<string, Account> Accounts = new Dictionary<string, Account>();

        /// <summary>
        /// The hall's rooms, sent as they are; CurrentPlayerNum counts the players inside.
        /// </summary>
        public readonly List<Room> Rooms = new List<Room>
        {
            new Room(1, 1, "新手场", "底注100", 0) { BaseMoney = 100, MoneyThreshhold = 0, MaxPlayerNum = 400, CurrentPlayerNum = 0 },
            new Room(2, 1, "初级场", "底注500", 0) { BaseMoney = 500, MoneyThreshhold = 5000, MaxPlayerNum = 400, CurrentPlayerNum = 0 },
            new Room(3, 1, "高级场", "底注2000", 0) { BaseMoney = 2000, MoneyThreshhold = 20000, MaxPlayerNum = 400, CurrentPlayerNum = 0 },
            new Room(4, 1, "周末赛", "报名参赛", 1)
            {
                BaseMoney = 100, MoneyThreshhold = 0, MaxPlayerNum = 400, CurrentPlayerNum = 0,
                Extra = "{\"detailUrl\":\"http://guandan.example/race\",\"leaderboardUrl\":\"http://guandan.example/race/rank\"}"
            },
            new Room(5, 1, "通天场", "底注100", 0) { PlayMode = 1, BaseMoney = 100, MoneyThreshhold = 0, MaxPlayerNum = 400, CurrentPlayerNum = 0 },
            new Room(6, 2, "匹配场", "底注100", 0) { BaseMoney = 100, MoneyThreshhold = 0, MaxPlayerNum = 400, CurrentPlayerNum = 0 },
            new Room(7, (int)RoomType.Friendroom, "朋友场", "好友同桌", 0) { BaseMoney = 100, MoneyThreshhold = 0, MaxPlayerNum = 400, CurrentPlayerNum = 0 }
        };

        /// <summary>
        /// Creates an account, or returns null when the name is taken.
        /// </summary>
        public Account Register(string username, string password, int sex, string nickname)
        {
            if (Accounts.ContainsKey(username))
            {
                return null;
            }
            var account = new Account { Username = username, Password = password, Sex = sex, Nickname = nickname };
            Accounts[username] = account;
            return account;
        }

        /// <summary>
        /// The visitor account of a device, created with the given nickname on its first login.
        /// </summary>
        public Account Visitor(string deviceId, string nickname)
        {
            Account account;
            if (!_visitorsByDevice.TryGetValue(deviceId, out account))
            {
                while (account == null)
                {
                    account = Register("visitor" + ++_visitorCount, null, 0, nickname);
                }
                account.Visitor = true;
                _visitorsByDevice[deviceId] = account;
            }
            return account;
        }

        /// <summary>
        /// A fresh random token for a login, kept on the account for H to check.
        /// </summary>
        public string NewToken(Account account)
        {
            var bytes = new byte[16];
            _random.NextBytes(bytes);
            return account.Token = Convert.ToHexString(bytes);
        }
    }
}
