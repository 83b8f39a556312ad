/*
 * Holds the client's global session state as static members: server configs and shop lists, the
 * local user and bag, the current room and table, per-seat arrays for the four players, and lazily
 * built card-pattern helpers. Seats are indexed 0–3 as wind IDs, and WindID is the local player's
 * seat. A figure ID is a seat index rotated so that the local player is 0. Winds 0 and 2 form team
 * 1 and winds 1 and 3 form team 2. Most table properties read through CurTableContent and fall
 * back to defaults when it is null.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Communication.Proto;
using Com.Calvalin.Game.Guandan;
using Assets.Scripts.Data.Helpers;


public static class CommonData
{
    public static int MinVersion = 0;
    public static int LatestVersion = 0;

    public static VersionResult CurrentConfigs;

    public static List<PayChannel> PayChannelList = new List<PayChannel>();
    public static List<Commodity> CommodityList = new List<Commodity>();
    public static List<Exchange> ExchangeList = new List<Exchange>();
    public static List<VipExchange> VipExchangeList = new List<VipExchange>();
    public static List<Prepayment> RefillList = new List<Prepayment>(); //充值
    public static List<string> TipList;
    public static string TreasureChestInfo;
    public static int TreasureChestRoundCount = 0;
    public static int TreasureChestNeedRoundCount = 0;
    public static string UpdateContent;
    public static string UpdateDownloadUrl;
    public static string UpdateText;
    /// <summary>
    /// Null until CurrentConfigs is set.
    /// </summary>
    public static List<AdsItem> AdsItemList
    {
        get
        {
            return (CurrentConfigs == null) ? null : CurrentConfigs.AdsItemList;
        }
    }
    public static ReleaseConfig ReleaseConfig
    {
        get { return (CurrentConfigs == null) ? null : CurrentConfigs.ReleaseConfig; }
    }
    public static List<string> TextChatPresetList
    {
        // Null when the configs or their chat presets are absent.
        get { return (CurrentConfigs != null && CurrentConfigs.TextChatPresets != null) ? CurrentConfigs.TextChatPresets.ChatMsgList : null; }
    }
    public static bool BlockAllPayment
    {
        get
        {
            // Payment is blocked only when the release config explicitly carries EnableCharge set
            // to false. A missing config or a missing flag leaves payment allowed.
            return (ReleaseConfig != null) && ReleaseConfig.HasEnableCharge && (!ReleaseConfig.EnableCharge);
        }
    }

    public static string Float2Percent(float rate)
    {
        // NaN and values outside 0–1 give a placeholder instead of a number. Otherwise the value
        // is formatted as a percentage with two decimals; for example, 0.1234 gives 12.34% in the
        // current culture's format.
        if (float.IsNaN(rate) || rate > 1 || rate < 0)
        {
            return "██";
        }
        return string.Format("{0:P2}", rate);
    }

    public static string QQ
    {
        // Falls back to a built-in value when the configs, the in-game config or the field itself
        // is missing; QQGroup uses the same fallback chain.
        get { return (CurrentConfigs != null && CurrentConfigs.InGameConfig != null && CurrentConfigs.InGameConfig.HasServiceQq) ? CurrentConfigs.InGameConfig.ServiceQq : "1234567890"; }
    }

    public static string QQGroup
    {
        get { return (CurrentConfigs != null && CurrentConfigs.InGameConfig != null && CurrentConfigs.InGameConfig.HasServiceQqGroup) ? CurrentConfigs.InGameConfig.ServiceQqGroup : "123456789"; }
    }

    public static int HallBroadcastPrice; //毛/允许大厅广播一次

    public static User MyUser;  // 玩家自己的个人信息

    /// <summary>
    /// Casts -1 to UserType when no user is loaded.
    /// </summary>
    public static Data.UserType Type { get { return (Data.UserType)(MyUser == null ? -1 : MyUser.Type); } }

    public static string Username { get { return MyUser == null ? string.Empty : MyUser.Username; } } //真正的username
    public static string Nickname { get { return MyUser == null ? string.Empty : MyUser.Nickname; } }

    public static CharacterType Character;

    public static Bag MyBag;    // 我的背包
    public static bool IsFirstCharge = false;
    public static bool IsUpgradeCharge = false;

    public static string Token;

    /// <summary>
    /// 支付渠道（Trade.PayChannel的值）
    /// </summary>
    public static class PaymentType
    {
        public const int Alipay = 2;
        public const int IOS = 3;
        public const int WeChat = 4;
        public const int Guandong = 5;
    }

    public static int WindID;
    
    private static PatternValue _patternValue;
    private static PatternMatcher _matcher;
    private static PokerAI _ai;
    /// <summary>
    /// Built on first access in dependency order: PatternMatcher needs PatternValue, and PokerAI
    /// needs both. Each getter therefore creates the ones before it, and all three share a single
    /// PatternValue instance.
    /// </summary>
    public static PatternValue PatternValue { get { return (_patternValue == null) ? (_patternValue = new PatternValue()) : _patternValue; } }
    public static PatternMatcher PatternMatcher { get { return (_matcher == null) ? (_matcher = new PatternMatcher(PatternValue)) : _matcher; } }
    public static PokerAI PokerAI { get { return (_ai == null) ? (_ai = new PokerAI(PatternMatcher, PatternValue)) : _ai; } }
    
    public static bool IsPlayer { get { return Character == CharacterType.Player; } }
    public static bool IsPresenter { get { return Character == CharacterType.Presenter; } }
    public static bool IsWatcher { get { return Character == CharacterType.Watcher; } }
    /// <summary>
    /// Spectator covers both watchers and presenters.
    /// </summary>
    public static bool IsSpectator { get { return Character == CharacterType.Watcher || Character == CharacterType.Presenter; } }

    /// <summary>
    /// 注册一个道具，以便全局查询
    /// </summary>
    public static void RegisterPrepayment(Prepayment prepayment)
    {
        if (prepayment == null) return;
        // The first prepayment registered under a name is kept, and later ones with the same name
        // are ignored.
        if (PrepaymentDict.ContainsKey(prepayment.Name)) return;
        PrepaymentDict.Add(prepayment.Name, prepayment);
    }

    /// <summary>
    /// 注册一批道具，以便全局查询
    /// </summary>
    public static void RegisterPrepayments(List<Prepayment> prepayments)
    {
        // Applies the same rules as RegisterPrepayment to each element; the list itself must not
        // be null.
        foreach (var prepayment in prepayments)
        {
            if (prepayment == null) continue;
            if (PrepaymentDict.ContainsKey(prepayment.Name)) continue;
            PrepaymentDict.Add(prepayment.Name, prepayment);
        }
    }

    public static readonly Dictionary<string, Prepayment> PrepaymentDict =
        new Dictionary<string, Prepayment>();

    /// <summary>
    /// 通过名字查道具，注意可能没有
    /// </summary>
    public static Prepayment GetPrepayment(string name)
    {
        Prepayment prepayment;
        // Returns null for unknown names; a null name throws from the dictionary lookup.
        return PrepaymentDict.TryGetValue(name, out prepayment) ? prepayment : null;
    }

    #region 房间

    public static readonly List<Room> TotalRoomInfoList = new List<Room>();//服务端统计的全部房间信息

    /// <summary>
    /// Requires CurRoomContent to be set, because unlike RoomID it has no null fallback.
    /// </summary>
    public static int RoomType { get { return CurRoomContent.Type; } }
    public static long RoomID { get { return CurRoomContent == null ? -1 : CurRoomContent.RoomId; } }
    public static Room CurRoomContent { get; set; }

    public static Room GetRoomInfoByID(long roomID)
    {
        // Returns the first room with that ID, or null.
        return TotalRoomInfoList.FirstOrDefault(roomInfo => roomInfo.RoomId == roomID);
    }

    public static int GetRoomIndexByID(long roomID)
    {
        if (TotalRoomInfoList == null) return -1;
        for (int ind = 0; ind < TotalRoomInfoList.Count; ind++)
        {
            if (TotalRoomInfoList[ind].RoomId == roomID)
                return ind;
        }
        return -1;
    }

    #endregion

    public const int MAX_TABLE_SIZE = 4; //一桌的玩家数量
    public const int TableMaxPlayerNo = 4;

    #region 桌子

    public static readonly List<Table> TotalTableInfoList = new List<Table>();//服务端统计的全部桌子信息
    /// <summary>
    /// One slot per seat; the slots start out null.
    /// </summary>
    public static List<List<byte>>[] VerticalCardsLayouts = new List<List<byte>>[MAX_TABLE_SIZE];
    public static List<byte>[] ChosenCardss = new List<byte>[MAX_TABLE_SIZE];
    public static Table CurTableContent { get; set; }
    public static long TableID { get { return CurTableContent == null ? -1 : CurTableContent.TableId; } }
    /// <summary>
    /// One-based display number of the current table, or 99 when there is none; for example,
    /// TableId 5 shows as 6.
    /// </summary>
    public static long TableDispInd { get { return CurTableContent != null ? CurTableContent.TableId + 1 : 99; } }
    public static readonly bool[] ReadyList = new bool[MAX_TABLE_SIZE];//桌子准备准备
    public static readonly User[] WindPlayers = new User[MAX_TABLE_SIZE];//桌子上的玩家
    public static readonly bool[] ZanliList = new bool[MAX_TABLE_SIZE];
    //桌子中的玩家数量
    public static int TableSize { get { return CurTableContent != null ? CommonData.MAX_TABLE_SIZE : 0; } }
    public static bool Ready { 
        get 
        {
            // An out-of-range WindID, such as -1 before a seat is assigned, logs an error and
            // reads as not ready.
            if (CommonData.WindID >= 0 && CommonData.WindID < CommonData.ReadyList.Length)
                return CommonData.ReadyList[CommonData.WindID]; 
            else
                UnityEngine.Debug.LogError("my WindID error == " + CommonData.WindID);
            return false; 
        } 
    }
    public static bool Zanli
    {
        get
        {
            // Bounds are checked against ReadyList, which has the same length as ZanliList.
            if (CommonData.WindID >= 0 && CommonData.WindID < CommonData.ReadyList.Length)
                return ZanliList[CommonData.WindID];
            else
                UnityEngine.Debug.LogError("my WindID error == " + CommonData.WindID);
            return false;
        }
        set
        {
            // A write with a bad WindID is logged and discarded.
            if (CommonData.WindID >= 0 && CommonData.WindID < CommonData.ReadyList.Length)
                ZanliList[CommonData.WindID] = value;
            else
                UnityEngine.Debug.LogError("my WindID error == " + CommonData.WindID);
        }
    }
    
    #endregion

    #region 游戏潘略

    public static bool IsPaused = false;
    public static bool IsOurHost { get { return WhoseHost == OUR_HOST; } }
    /// <summary>
    /// Compares the table's HostTeam with the local team. For example, WindID 1 puts us on team 2,
    /// so HostTeam 2 gives OUR_HOST, HostTeam 1 gives THEIR_HOST, and 0 (no table) gives -1.
    /// </summary>
    public static int WhoseHost { get { return HostTeam == OurTeam ? OUR_HOST : (HostTeam == TheirTeam ? THEIR_HOST : -1); } }

    public static Assets.Scripts.Communication.Proto.PokerNumType OurHostNum { get { return OurTeam == 1 ? Team1Host : Team2Host; } }
    public static Assets.Scripts.Communication.Proto.PokerNumType TheirHostNum { get { return TheirTeam == 1 ? Team1Host : Team2Host; } }

    public static Assets.Scripts.Communication.Proto.PokerNumType Team1Host
    {
        // Without a current table, both team host values read as p2 and the setters do nothing.
        get { return CurTableContent == null ? Assets.Scripts.Communication.Proto.PokerNumType.p2 : CurTableContent.Team1Host; }
        set { if (CurTableContent != null) CurTableContent.Team1Host = value; }
    }

    public static Assets.Scripts.Communication.Proto.PokerNumType Team2Host
    {
        get { return CurTableContent == null ? Assets.Scripts.Communication.Proto.PokerNumType.p2 : CurTableContent.Team2Host; }
        set { if (CurTableContent != null) CurTableContent.Team2Host = value; }
    }

    public static int HostTeam
    {
        get { return CurTableContent == null ? 0 : CurTableContent.HostTeam; }
        set { if (CurTableContent != null) CurTableContent.HostTeam = value; }
    }

    public const int NONE_HOST = -1;
    public const int OUR_HOST = 3;
    public const int THEIR_HOST = 4;

    /// <summary>
    /// When neither team hosts, IsOurHost is false, so the other team's value is returned.
    /// </summary>
    public static Assets.Scripts.Communication.Proto.PokerNumType HostNum { get { return IsOurHost ? OurHostNum : TheirHostNum; } }
    
    public static int OurTeam 
    {
        get
        {
            // Winds 0 and 2 give team 1 and winds 1 and 3 give team 2. An unassigned negative
            // WindID also counts as team 1.
            return (WindID == 0 || WindID == 2 || WindID < 0) ? 1 : 2;
        }
    }
    public static int TheirTeam
    {
        get
        {
            return (WindID == 0 || WindID == 2 || WindID < 0) ? 2 : 1;
        }
    }
    #endregion

    public static void ClearPlayingData()
    {
        // Drops the card record list; GuandanData.Clear zeroes that list only when it is non-null.
        GuandanData.PokerRecords = null;
    }

    /// <summary>
    /// 清空所有数据
    /// </summary>
    public static void ClearAll()
    {
        // Resets only the user and the current room and table; the lists, seat arrays and WindID
        // keep their values.
        MyUser = null;
        CurRoomContent = null;
        CurTableContent = null;
    }

    /// <summary>
    /// 查找桌子相对ID
    /// </summary>
    public static int GetTableIndexByID(long tableID)
    {
        for (int ind = 0; ind < TotalTableInfoList.Count; ind++)
        {
            if (TotalTableInfoList[ind].TableId == tableID)
                return ind;
        }
        return -1;
    }
    /// <summary>
    /// 根据batchID查找table的信息
    /// </summary>
    public static Table GetTableInfoByID(long tableID)
    {
        return TotalTableInfoList.FirstOrDefault(tableInfo => tableInfo.TableId == tableID);
    }

    public static User GetPlayerByUsername(string username)
    {
        // Returns the first seated player whose username matches. If none matches, it logs an
        // error and returns null.
        foreach (var t in WindPlayers.Where(plyr => plyr != null && plyr.Username == username))
        {
            return t;
        }
        
        UnityEngine.Debug.LogError("in winds can't find username = " + username);
        return null;
    }

    public static int GetTeamByUsername(string username)
    {
        for (int ind = 0; ind < MAX_TABLE_SIZE; ind++)
        {
            // The team follows seat parity as in OurTeam: seats 0 and 2 give 1 and the others give
            // 2, while -1 means no seat matched.
            if (WindPlayers[ind].IsSameUsernameWith(username))
            {
                return (ind == 0 || ind == 2) ? 1 : 2;
            }
        }
        
        return -1;
    }

    public static int GetPlayerWindID(string username)
    {
        for (int i = 0; i < WindPlayers.Length; i++)
        {
            if (WindPlayers[i] != null)
            {
                if (WindPlayers[i].Username == username)
                {
                    return i;
                }
            }
        }
        return -1;
    }

    // get a list of players in this table.
    public static List<string> GetInTableUsernames()
    {
        // Empty seats are skipped, so the list can hold fewer than four names.
        var usernames = WindPlayers.Where(plyr => plyr != null).Select(plyr => plyr.Username).ToList();
        return usernames;
    }

    // get a list of players in this table except myself.
    public static List<string> GetInTableUsernamesWithoutMe()
    {
        // Requires MyUser to be set, because its Username is read for each seated player.
        return WindPlayers.Where(plyr => plyr != null && plyr.Username != MyUser.Username).Select(plyr => plyr.Username).ToList();
    }

    public static int FigID2WindID(int figID)
    {
        // Without an assigned seat, indexes pass through unchanged.
        if (WindID < 0) return figID;
        
        // Rotates by the local seat; for example, with WindID 2, figure 0 maps to wind 2 and
        // figure 3 to (3+2)%4 = 1.
        return (figID + WindID) % MAX_TABLE_SIZE; 
    }

    public static int WindID2FigID(int windID)
    {
        if (WindID < 0) return windID;
        
        // Inverse of FigID2WindID. Adding MAX_TABLE_SIZE keeps the dividend non-negative; for
        // example, with WindID 2, wind 1 gives (1-2+4)%4 = 3.
        return (windID - WindID + MAX_TABLE_SIZE) % MAX_TABLE_SIZE;
    }
}
