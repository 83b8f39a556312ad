/*
 * Defines message classes that each convert to and from the ProtoBuffer wire format.
 * GetProtoBufferBytes feeds numbered fields to a ProtoBufferWriter, and ParseFrom walks the field
 * objects a ProtoBufferReader yields, sending each one by field number to a property setter. Apart
 * from Room.TableList, each property setter records presence in a Has flag, and setters for
 * reference types ignore a null assignment, keeping the old value and flag. Fields written without
 * a presence check act as required; fields guarded by a public Has flag are optional and are left
 * out when unset. Nested messages (Gift, Table, MsgResult) arrive as byte arrays and are parsed by
 * a fresh instance of their own class, and ToString renders a brace-wrapped, comma-separated dump
 * for logging.
 */
using System;
using System.Collections.Generic;
using ProtoBuffer;

namespace Assets.Scripts.Communication.Proto
{
    ///<summary>
    ///表示请求获取玩家信息
    ///</summary>
    public class RequestUserInfo : ISendable, IReceiveable
    {
        /// <summary>
        /// Assigned only through the Username setter, so it stays null until a non-null name is set
        /// or parsed; once set it cannot be cleared back to null.
        /// </summary>
        private string username;

        /// <summary>
        /// Raw bytes sent as field 2; like username, it can only move from null to a non-null
        /// array, never back.
        /// </summary>
        private byte[] attr;

        public RequestUserInfo() { }

        /// <summary>
        /// Chains to the empty constructor and then goes through the Username setter, so passing
        /// null leaves the message with no username rather than failing.
        /// </summary>
        public RequestUserInfo(string username)
            : this()
        {
            Username = username;
        }
        #region Members

        private bool HasUsername { get; set; }
        ///<summary>
        ///目标玩家的id
        ///</summary>
        public string Username
        {
            get { return username; }
            set
            {
                // A null assignment is ignored entirely: both the stored name and the presence
                // flag keep their earlier values, so setting null cannot clear a username.
                if (null != value)
                {
                    HasUsername = true;
                    username = value;
                }

            }
        }

        /// <summary>
        /// Public so callers can check whether Attr was set or parsed; only the Attr setter turns
        /// it on and nothing turns it off, so a reused instance keeps it true.
        /// </summary>
        public bool HasAttr
        {
            get;
            private set;
        }

        public byte[] Attr
        {
            get { return attr; }
            set
            {
                if (null != value)
                {
                    HasAttr = true;
                    attr = value;
                }

            }
        }


        #endregion
        #region ISendable
        /// <summary>
        /// Username always goes out as field 1, while Attr is added as field 2 only when HasAttr is
        /// true, so an unset Attr is omitted rather than written as empty.
        /// </summary>
        public byte[] GetProtoBufferBytes()
        {
            ProtoBufferWriter writter = new ProtoBufferWriter();
            // Written without a presence check, so a message built with the empty constructor
            // still passes its current Username value to the writer even if it was never set.
            writter.Write(1, Username);
            if (HasAttr)
            {
                writter.Write(2, Attr);
            }
            return writter.GetProtoBufferBytes();
        }
        #endregion
        #region IReceiveable
        /// <summary>
        /// Convenience overload that parses the whole array by delegating with offset 0 and the
        /// full length.
        /// </summary>
        public void ParseFrom(byte[] buffer)
        {
            ParseFrom(buffer, 0, buffer.Length);
        }

        /// <summary>
        /// Decodes size bytes starting at offset and applies each recognised field through its
        /// setter, so fields missing from the buffer keep whatever values the instance already
        /// held; parsing into a used instance merges rather than resets.
        /// </summary>
        public void ParseFrom(byte[] buffer, int offset, int size)
        {
            // A null buffer leaves the instance unchanged instead of reaching the reader.
            if (null == buffer) return;
            ProtoBufferReader reader = new ProtoBufferReader(buffer, offset, size);
            // Each decoded field is matched by number; numbers not listed in the switch have no
            // default case and are skipped, and if the same number appears twice the later value
            // overwrites the earlier one.
            foreach (var item in reader.ProtoBufferObjs)
            {
                switch (item.FieldNumber)
                {
                    case 1:
                        // The value must be a string or null, otherwise the cast throws
                        // InvalidCastException; a null string is then absorbed by the setter's
                        // null check.
                        Username = (System.String)item.Value;
                        break;
                    case 2:
                        Attr = (System.Byte[])item.Value;
                        break;
                }
            }
        }
        #endregion
        #region ToString
        /// <summary>
        /// With no Attr this produces, for example, {Username : p1,}; the comma after Username is
        /// always appended, so it trails when Attr is absent.
        /// </summary>
        public override string ToString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("{");
            sb.Append("Username : " + Username + ",");
            if (HasAttr)
            {
                // Concatenating a byte array calls the default object ToString, so this shows the
                // type name System.Byte[] rather than the bytes.
                sb.Append("Attr : " + Attr);
            }
            sb.Append("}");
            return sb.ToString();
        }
        #endregion

    }


    ///<summary>
    ///重置胜利率的结果
    ///</summary>
    public class ResetWinRateResult : ISendable, IReceiveable
    {
        /// <summary>
        /// Backing value for Result; because int has no null, a never-set 0 looks the same as a
        /// parsed 0 apart from HasResult.
        /// </summary>
        private int result;
        /// <summary>
        /// 重置的结果
        /// </summary>
        private string msg;

        public ResetWinRateResult() { }

        /// <summary>
        /// Sets Result through its setter, so HasResult becomes true even when 0 is passed.
        /// </summary>
        public ResetWinRateResult(int result)
            : this()
        {
            Result = result;
        }
        #region Members

        /// <summary>
        /// Raised by the Result setter; serialization writes field 1 whether or not it is set.
        /// </summary>
        private bool HasResult { get; set; }
        ///<summary>
        ///重置的结果
        ///</summary>
        public int Result
        {
            get { return result; }
            set
            {
                // The flag is raised on every assignment, including assigning the default 0,
                // because a value type has no null to screen out.
                HasResult = true;
                result = value;
            }
        }

        /// <summary>
        /// Presence flag for the optional Msg; it only turns true, through a non-null Msg, and
        /// decides whether field 2 is written and printed.
        /// </summary>
        public bool HasMsg
        {
            get;
            private set;
        }
        ///<summary>
        ///重置的结果
        ///</summary>
        public string Msg
        {
            get { return msg; }
            set
            {
                if (null != value)
                {
                    HasMsg = true;
                    msg = value;
                }

            }
        }


        #endregion
        #region ISendable
        /// <summary>
        /// Result is always written as field 1 (0 when never set), and Msg joins as field 2 only
        /// after a non-null string has been assigned or parsed.
        /// </summary>
        public byte[] GetProtoBufferBytes()
        {
            ProtoBufferWriter writter = new ProtoBufferWriter();
            writter.Write(1, Result);
            if (HasMsg)
            {
                writter.Write(2, Msg);
            }
            return writter.GetProtoBufferBytes();
        }
        #endregion
        #region IReceiveable
        public void ParseFrom(byte[] buffer)
        {
            ParseFrom(buffer, 0, buffer.Length);
        }

        public void ParseFrom(byte[] buffer, int offset, int size)
        {
            if (null == buffer) return;
            ProtoBufferReader reader = new ProtoBufferReader(buffer, offset, size);
            foreach (var item in reader.ProtoBufferObjs)
            {
                switch (item.FieldNumber)
                {
                    case 1:
                        // Unboxing cast: the value must be exactly a boxed Int32, so a value boxed
                        // as another numeric type such as Int64 throws InvalidCastException rather
                        // than converting, and a null throws NullReferenceException.
                        Result = (System.Int32)item.Value;
                        break;
                    case 2:
                        Msg = (System.String)item.Value;
                        break;
                }
            }
        }
        #endregion
        #region ToString
        /// <summary>
        /// For Result 3 with no Msg this yields {Result : 3,}; with Msg ok it yields {Result :
        /// 3,Msg : ok}.
        /// </summary>
        public override string ToString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("{");
            sb.Append("Result : " + Result + ",");
            if (HasMsg)
            {
                sb.Append("Msg : " + Msg);
            }
            sb.Append("}");
            return sb.ToString();
        }
        #endregion

    }


    ///<summary>
    ///奖励结果
    ///</summary>
    public class RewardResult : ISendable, IReceiveable
    {
        /// <summary>
        /// Backing value for Result; the gift field below holds a nested message and can only
        /// change from null to a Gift instance.
        /// </summary>
        private int result;
        /// <summary>
        /// 奖品
        /// </summary>
        private Gift gift;

        public RewardResult() { }

        /// <summary>
        /// Only Result is set here; Gift stays null and HasGift false until assigned, so the
        /// serialized form then carries field 1 alone.
        /// </summary>
        public RewardResult(int result)
            : this()
        {
            Result = result;
        }
        #region Members

        private bool HasResult { get; set; }

        public int Result
        {
            get { return result; }
            set
            {
                HasResult = true;
                result = value;
            }
        }

        /// <summary>
        /// Guards both serialization and printing of the nested Gift; once true it stays true for
        /// the life of the instance.
        /// </summary>
        public bool HasGift
        {
            get;
            private set;
        }
        ///<summary>
        ///奖品
        ///</summary>
        public Gift Gift
        {
            get { return gift; }
            set
            {
                // Null is screened out here; ParseFrom always assigns a new Gift before parsing
                // into it, so the flag is raised whenever field 2 is seen.
                if (null != value)
                {
                    HasGift = true;
                    gift = value;
                }

            }
        }


        #endregion
        #region ISendable
        public byte[] GetProtoBufferBytes()
        {
            ProtoBufferWriter writter = new ProtoBufferWriter();
            writter.Write(1, Result);
            if (HasGift)
            {
                // Hands the nested Gift object to the writer as field 2; on the read side the same
                // field arrives as a byte array that ParseFrom turns back into a Gift.
                writter.Write(2, Gift);
            }
            return writter.GetProtoBufferBytes();
        }
        #endregion
        #region IReceiveable
        public void ParseFrom(byte[] buffer)
        {
            ParseFrom(buffer, 0, buffer.Length);
        }

        public void ParseFrom(byte[] buffer, int offset, int size)
        {
            if (null == buffer) return;
            ProtoBufferReader reader = new ProtoBufferReader(buffer, offset, size);
            foreach (var item in reader.ProtoBufferObjs)
            {
                switch (item.FieldNumber)
                {
                    case 1:
                        Result = (System.Int32)item.Value;
                        break;
                    case 2:
                        // A fresh Gift is created for each field-2 entry, so a repeated entry
                        // replaces the earlier gift instead of merging into it; it is assigned
                        // first, so the next line parses into the instance the property already
                        // holds, and the value must be a byte array or the cast throws
                        // InvalidCastException.
                        Gift = new Gift();
                        Gift.ParseFrom((System.Byte[])item.Value);
                        break;
                }
            }
        }
        #endregion
        #region ToString
        public override string ToString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("{");
            sb.Append("Result : " + Result + ",");
            if (HasGift)
            {
                // Concatenation calls Gift's ToString for the nested text; no trailing comma is
                // added because this is the last entry.
                sb.Append("Gift : " + Gift);
            }
            sb.Append("}");
            return sb.ToString();
        }
        #endregion

    }


    /// <summary>
    /// Room record with a repeated list of Table messages plus many scalar and string fields;
    /// RoomId, Type, RoomName, Description and RaceId are always serialized, while every other
    /// scalar or string field is emitted only when its public Has flag is set.
    /// </summary>
    public class Room : ISendable, IReceiveable
    {
        private long roomId;
        private int type;
        private long maxPlayerNum;
        private long currentPlayerNum;
        private int vipThreshhold;
        private int baseMoney;
        /// <summary>
        /// 上一把的赢方执先手牌
        /// </summary>
        private PokerNumType targetHost;
        /// <summary>
        /// Never null after construction: the constructor creates an empty list and the setter
        /// ignores null, which lets serialization and ToString iterate it without checks.
        /// </summary>
        private List<Table> tableList;
        private string roomName;
        private string description;
        private long raceId;
        private string tag;
        private string tag1;
        private int expMultiple;
        private long moneyThreshhold;
        private int currencyType;
        private string extra;
        private string roomPicV5;
        private int playMode;
        private bool containTreasureChest;

        /// <summary>
        /// Both constructors run this, so TableList exists before any property is set or any buffer
        /// parsed.
        /// </summary>
        public Room()
        {
            TableList = new List<Table>();
        }

        /// <summary>
        /// Covers exactly the five fields that are serialized unconditionally; the optional fields
        /// stay unset and their Has flags false until assigned, and null strings passed here are
        /// ignored by the setters, leaving those fields null.
        /// </summary>
        public Room(long roomId, int type, string roomName, string description, long raceId)
            : this()
        {
            RoomId = roomId;
            Type = type;
            RoomName = roomName;
            Description = description;
            RaceId = raceId;
        }
        #region Members

        /// <summary>
        /// Presence flags for the always-written fields are private, while optional fields expose
        /// public Has flags so callers can check what a received room actually carried.
        /// </summary>
        private bool HasRoomId { get; set; }
        public long RoomId
        {
            get { return roomId; }
            set
            {
                HasRoomId = true;
                roomId = value;
            }
        }
        private bool HasType { get; set; }
        public int Type
        {
            get { return type; }
            set
            {
                HasType = true;
                type = value;
            }
        }

        /// <summary>
        /// True only after MaxPlayerNum is assigned or parsed; it decides whether field 3 is
        /// written and printed.
        /// </summary>
        public bool HasMaxPlayerNum
        {
            get;
            private set;
        }
        public long MaxPlayerNum
        {
            get { return maxPlayerNum; }
            set
            {
                HasMaxPlayerNum = true;
                maxPlayerNum = value;
            }
        }

        public bool HasCurrentPlayerNum
        {
            get;
            private set;
        }
        public long CurrentPlayerNum
        {
            get { return currentPlayerNum; }
            set
            {
                HasCurrentPlayerNum = true;
                currentPlayerNum = value;
            }
        }

        public bool HasVipThreshhold
        {
            get;
            private set;
        }
        public int VipThreshhold
        {
            get { return vipThreshhold; }
            set
            {
                HasVipThreshhold = true;
                vipThreshhold = value;
            }
        }

        public bool HasBaseMoney
        {
            get;
            private set;
        }
        public int BaseMoney
        {
            get { return baseMoney; }
            set
            {
                HasBaseMoney = true;
                baseMoney = value;
            }
        }

        /// <summary>
        /// Because enums are value types, the TargetHost setter raises this flag on any assignment,
        /// including the enum's zero value.
        /// </summary>
        public bool HasTargetHost
        {
            get;
            private set;
        }
        ///<summary>
        ///上一把的赢方执先手牌
        ///</summary>
        public PokerNumType TargetHost
        {
            get { return targetHost; }
            set
            {
                HasTargetHost = true;
                targetHost = value;
            }
        }

        /// <summary>
        /// Unlike the other properties it has no presence flag; an empty list simply means no
        /// field-9 entries.
        /// </summary>
        public List<Table> TableList
        {
            get { return tableList; }
            // Assigning null is ignored, keeping the current list; assigning a list stores that
            // reference, so later changes made through the caller's list show up in this room.
            set { if (null != value) tableList = value; }
        }
        private bool HasRoomName { get; set; }
        public string RoomName
        {
            get { return roomName; }
            set
            {
                if (null != value)
                {
                    HasRoomName = true;
                    roomName = value;
                }

            }
        }
        private bool HasDescription { get; set; }
        public string Description
        {
            get { return description; }
            set
            {
                if (null != value)
                {
                    HasDescription = true;
                    description = value;
                }

            }
        }
        private bool HasRaceId { get; set; }
        public long RaceId
        {
            get { return raceId; }
            set
            {
                HasRaceId = true;
                raceId = value;
            }
        }

        public bool HasTag
        {
            get;
            private set;
        }
        public string Tag
        {
            get { return tag; }
            set
            {
                if (null != value)
                {
                    HasTag = true;
                    tag = value;
                }

            }
        }

        public bool HasTag1
        {
            get;
            private set;
        }
        public string Tag1
        {
            get { return tag1; }
            set
            {
                if (null != value)
                {
                    HasTag1 = true;
                    tag1 = value;
                }

            }
        }

        public bool HasExpMultiple
        {
            get;
            private set;
        }
        public int ExpMultiple
        {
            get { return expMultiple; }
            set
            {
                HasExpMultiple = true;
                expMultiple = value;
            }
        }

        public bool HasMoneyThreshhold
        {
            get;
            private set;
        }
        public long MoneyThreshhold
        {
            get { return moneyThreshhold; }
            set
            {
                HasMoneyThreshhold = true;
                moneyThreshhold = value;
            }
        }

        public bool HasCurrencyType
        {
            get;
            private set;
        }
        public int CurrencyType
        {
            get { return currencyType; }
            set
            {
                HasCurrencyType = true;
                currencyType = value;
            }
        }

        public bool HasExtra
        {
            get;
            private set;
        }
        public string Extra
        {
            get { return extra; }
            set
            {
                if (null != value)
                {
                    HasExtra = true;
                    extra = value;
                }

            }
        }

        public bool HasRoomPicV5
        {
            get;
            private set;
        }
        public string RoomPicV5
        {
            get { return roomPicV5; }
            set
            {
                if (null != value)
                {
                    HasRoomPicV5 = true;
                    roomPicV5 = value;
                }

            }
        }

        public bool HasPlayMode
        {
            get;
            private set;
        }
        public int PlayMode
        {
            get { return playMode; }
            set
            {
                HasPlayMode = true;
                playMode = value;
            }
        }

        public bool HasContainTreasureChest
        {
            get;
            private set;
        }
        public bool ContainTreasureChest
        {
            get { return containTreasureChest; }
            set
            {
                HasContainTreasureChest = true;
                containTreasureChest = value;
            }
        }


        #endregion
        #region ISendable
        /// <summary>
        /// Emits fields in the order of these statements rather than by ascending number: 1, 2,
        /// optional 3, 4, 6, 7, 8, one 9 per table, 10, 11, 14, then optional 17, 32, 18, 19, 20,
        /// 30, 31, 33, 34; ParseFrom below matches on number, so this order does not affect it.
        /// </summary>
        public byte[] GetProtoBufferBytes()
        {
            ProtoBufferWriter writter = new ProtoBufferWriter();
            // Written even when never set, in which case the default 0 is passed to the writer.
            writter.Write(1, RoomId);
            writter.Write(2, Type);
            if (HasMaxPlayerNum)
            {
                writter.Write(3, MaxPlayerNum);
            }
            if (HasCurrentPlayerNum)
            {
                writter.Write(4, CurrentPlayerNum);
            }
            if (HasVipThreshhold)
            {
                writter.Write(6, VipThreshhold);
            }
            if (HasBaseMoney)
            {
                writter.Write(7, BaseMoney);
            }
            if (HasTargetHost)
            {
                // The enum is written as its underlying int and cast back on parse, so any integer
                // round-trips, including values with no named member.
                writter.Write(8, (int)TargetHost);
            }
            // Each table becomes its own field-9 entry in list order; for a list of three tables
            // the writer receives three separate field-9 writes.
            foreach (var item in TableList)
            {
                writter.Write(9, item);
            }
            // RoomName and Description are written without a presence check, so a room built
            // without them passes their null values to the writer.
            writter.Write(10, RoomName);
            writter.Write(11, Description);
            writter.Write(14, RaceId);
            if (HasTag)
            {
                writter.Write(17, Tag);
            }
            if (HasTag1)
            {
                writter.Write(32, Tag1);
            }
            if (HasExpMultiple)
            {
                writter.Write(18, ExpMultiple);
            }
            if (HasMoneyThreshhold)
            {
                writter.Write(19, MoneyThreshhold);
            }
            if (HasCurrencyType)
            {
                writter.Write(20, CurrencyType);
            }
            if (HasExtra)
            {
                writter.Write(30, Extra);
            }
            if (HasRoomPicV5)
            {
                writter.Write(31, RoomPicV5);
            }
            if (HasPlayMode)
            {
                writter.Write(33, PlayMode);
            }
            if (HasContainTreasureChest)
            {
                // Written only once ContainTreasureChest has been assigned, so an explicit false
                // is sent while an untouched value is omitted.
                writter.Write(34, ContainTreasureChest);
            }
            return writter.GetProtoBufferBytes();
        }
        #endregion
        #region IReceiveable
        public void ParseFrom(byte[] buffer)
        {
            ParseFrom(buffer, 0, buffer.Length);
        }

        /// <summary>
        /// Merges into the existing instance like the other messages, and field-9 entries are
        /// appended to TableList, so parsing twice into one Room accumulates tables from both
        /// buffers.
        /// </summary>
        public void ParseFrom(byte[] buffer, int offset, int size)
        {
            if (null == buffer) return;
            ProtoBufferReader reader = new ProtoBufferReader(buffer, offset, size);
            foreach (var item in reader.ProtoBufferObjs)
            {
                switch (item.FieldNumber)
                {
                    case 1:
                        RoomId = (System.Int64)item.Value;
                        break;
                    case 2:
                        Type = (System.Int32)item.Value;
                        break;
                    case 3:
                        MaxPlayerNum = (System.Int64)item.Value;
                        break;
                    case 4:
                        CurrentPlayerNum = (System.Int64)item.Value;
                        break;
                    case 6:
                        VipThreshhold = (System.Int32)item.Value;
                        break;
                    case 7:
                        BaseMoney = (System.Int32)item.Value;
                        break;
                    case 8:
                        // Two-step cast: unbox to exactly Int32, then convert to the enum; the
                        // conversion does not check that the number is a defined member.
                        TargetHost = (PokerNumType)(System.Int32)item.Value;
                        break;
                    case 9:
                        // Each field-9 entry is decoded into a new Table from its byte array and
                        // appended, keeping wire order.
                        Table value9 = new Table();
                        value9.ParseFrom((System.Byte[])item.Value);
                        TableList.Add(value9);
                        break;
                    case 10:
                        RoomName = (System.String)item.Value;
                        break;
                    case 11:
                        Description = (System.String)item.Value;
                        break;
                    case 14:
                        RaceId = (System.Int64)item.Value;
                        break;
                    case 17:
                        Tag = (System.String)item.Value;
                        break;
                    // Sits by source order rather than by number; a switch matches by value, so
                    // its position among the cases has no effect.
                    case 32:
                        Tag1 = (System.String)item.Value;
                        break;
                    case 18:
                        ExpMultiple = (System.Int32)item.Value;
                        break;
                    case 19:
                        MoneyThreshhold = (System.Int64)item.Value;
                        break;
                    case 20:
                        CurrencyType = (System.Int32)item.Value;
                        break;
                    case 30:
                        Extra = (System.String)item.Value;
                        break;
                    case 31:
                        RoomPicV5 = (System.String)item.Value;
                        break;
                    case 33:
                        PlayMode = (System.Int32)item.Value;
                        break;
                    case 34:
                        ContainTreasureChest = (System.Boolean)item.Value;
                        break;
                }
            }
        }
        #endregion
        #region ToString
        /// <summary>
        /// Optional entries are printed only when their Has flag is set; required ones always
        /// appear, even when they hold default values.
        /// </summary>
        public override string ToString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("{");
            sb.Append("RoomId : " + RoomId + ",");
            sb.Append("Type : " + Type + ",");
            if (HasMaxPlayerNum)
            {
                sb.Append("MaxPlayerNum : " + MaxPlayerNum + ",");
            }
            if (HasCurrentPlayerNum)
            {
                sb.Append("CurrentPlayerNum : " + CurrentPlayerNum + ",");
            }
            if (HasVipThreshhold)
            {
                sb.Append("VipThreshhold : " + VipThreshhold + ",");
            }
            if (HasBaseMoney)
            {
                sb.Append("BaseMoney : " + BaseMoney + ",");
            }
            if (HasTargetHost)
            {
                sb.Append("TargetHost : " + TargetHost + ",");
            }
            sb.Append("TableList : [");
            // Joins the tables with commas and no trailing comma: for tables T1 and T2 this
            // produces TableList : [T1,T2], and an empty list gives TableList : [],
            for (int i = 0; i < TableList.Count; i++)
            {
                if (i == TableList.Count - 1)
                {
                    sb.Append(TableList[i]);
                }
                else
                {
                    sb.Append(TableList[i] + ",");
                }
            }
            sb.Append("],");
            sb.Append("RoomName : " + RoomName + ",");
            sb.Append("Description : " + Description + ",");
            sb.Append("RaceId : " + RaceId + ",");
            if (HasTag)
            {
                sb.Append("Tag : " + Tag + ",");
            }
            if (HasTag1)
            {
                sb.Append("Tag1 : " + Tag1 + ",");
            }
            if (HasExpMultiple)
            {
                sb.Append("ExpMultiple : " + ExpMultiple + ",");
            }
            if (HasMoneyThreshhold)
            {
                sb.Append("MoneyThreshhold : " + MoneyThreshhold + ",");
            }
            if (HasCurrencyType)
            {
                sb.Append("CurrencyType : " + CurrencyType + ",");
            }
            if (HasExtra)
            {
                sb.Append("Extra : " + Extra + ",");
            }
            if (HasRoomPicV5)
            {
                sb.Append("RoomPicV5 : " + RoomPicV5 + ",");
            }
            if (HasPlayMode)
            {
                sb.Append("PlayMode : " + PlayMode + ",");
            }
            if (HasContainTreasureChest)
            {
                // This is the only entry without a trailing comma, so when it is absent the dump
                // ends with a comma before the closing brace, as in PlayMode : 1,}.
                sb.Append("ContainTreasureChest : " + ContainTreasureChest);
            }
            sb.Append("}");
            return sb.ToString();
        }
        #endregion

    }


    /// <summary>
    /// 匹配服务器返回的匹配的房间数据
    /// </summary>
    public class RoomData : ISendable, IReceiveable
    {
        /// <summary>
        /// Both fields are treated as required: they are written without presence checks.
        /// </summary>
        private long roomId;
        private string gameServerAddr;

        public RoomData() { }

        /// <summary>
        /// A null gameServerAddr is ignored by the setter, so GameServerAddr stays null and
        /// HasGameServerAddr false.
        /// </summary>
        public RoomData(long roomId, string gameServerAddr)
            : this()
        {
            RoomId = roomId;
            GameServerAddr = gameServerAddr;
        }
        #region Members

        private bool HasRoomId { get; set; }
        public long RoomId
        {
            get { return roomId; }
            set
            {
                HasRoomId = true;
                roomId = value;
            }
        }
        /// <summary>
        /// Raised by the setter but not consulted by serialization, which writes field 2
        /// regardless.
        /// </summary>
        private bool HasGameServerAddr { get; set; }
        public string GameServerAddr
        {
            get { return gameServerAddr; }
            set
            {
                if (null != value)
                {
                    HasGameServerAddr = true;
                    gameServerAddr = value;
                }

            }
        }


        #endregion
        #region ISendable
        /// <summary>
        /// Both fields always go out: RoomId as field 1 (0 if never set) and GameServerAddr as
        /// field 2.
        /// </summary>
        public byte[] GetProtoBufferBytes()
        {
            ProtoBufferWriter writter = new ProtoBufferWriter();
            writter.Write(1, RoomId);
            writter.Write(2, GameServerAddr);
            return writter.GetProtoBufferBytes();
        }
        #endregion
        #region IReceiveable
        public void ParseFrom(byte[] buffer)
        {
            ParseFrom(buffer, 0, buffer.Length);
        }

        /// <summary>
        /// Only fields 1 and 2 are recognised; anything else in the buffer is skipped.
        /// </summary>
        public void ParseFrom(byte[] buffer, int offset, int size)
        {
            if (null == buffer) return;
            ProtoBufferReader reader = new ProtoBufferReader(buffer, offset, size);
            foreach (var item in reader.ProtoBufferObjs)
            {
                switch (item.FieldNumber)
                {
                    case 1:
                        RoomId = (System.Int64)item.Value;
                        break;
                    case 2:
                        GameServerAddr = (System.String)item.Value;
                        break;
                }
            }
        }
        #endregion
        #region ToString
        /// <summary>
        /// Prints both fields unconditionally, for example {RoomId : 42,GameServerAddr : a}; an
        /// unset address concatenates as empty text.
        /// </summary>
        public override string ToString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("{");
            sb.Append("RoomId : " + RoomId + ",");
            sb.Append("GameServerAddr : " + GameServerAddr);
            sb.Append("}");
            return sb.ToString();
        }
        #endregion

    }


    ///<summary>
    ///小局分数
    ///</summary>
    public class RoundScore : ISendable, IReceiveable
    {
        /// <summary>
        /// Three required fields, all value types, so each setter raises its flag on any assignment
        /// and none can be left null.
        /// </summary>
        private int round;
        private PokerNumType team1Host;
        private PokerNumType team2Host;

        public RoundScore() { }

        /// <summary>
        /// Sets all three fields, which covers everything this message serializes.
        /// </summary>
        public RoundScore(int round, PokerNumType team1Host, PokerNumType team2Host)
            : this()
        {
            Round = round;
            Team1Host = team1Host;
            Team2Host = team2Host;
        }
        #region Members

        private bool HasRound { get; set; }
        ///<summary>
        ///小局编号
        ///</summary>
        public int Round
        {
            get { return round; }
            set
            {
                HasRound = true;
                round = value;
            }
        }
        private bool HasTeam1Host { get; set; }
        ///<summary>
        ///小局玩家队伍1的几
        ///</summary>
        public PokerNumType Team1Host
        {
            get { return team1Host; }
            set
            {
                HasTeam1Host = true;
                team1Host = value;
            }
        }
        private bool HasTeam2Host { get; set; }
        ///<summary>
        ///小局玩家队伍2的几
        ///</summary>
        public PokerNumType Team2Host
        {
            get { return team2Host; }
            set
            {
                HasTeam2Host = true;
                team2Host = value;
            }
        }


        #endregion
        #region ISendable
        /// <summary>
        /// All three fields are written unconditionally; the two enums travel as their underlying
        /// ints.
        /// </summary>
        public byte[] GetProtoBufferBytes()
        {
            ProtoBufferWriter writter = new ProtoBufferWriter();
            writter.Write(1, Round);
            // Casting to int selects the writer's integer overload; ParseFrom reverses this with
            // an Int32 unbox followed by an enum conversion.
            writter.Write(2, (int)Team1Host);
            writter.Write(3, (int)Team2Host);
            return writter.GetProtoBufferBytes();
        }
        #endregion
        #region IReceiveable
        public void ParseFrom(byte[] buffer)
        {
            ParseFrom(buffer, 0, buffer.Length);
        }

        public void ParseFrom(byte[] buffer, int offset, int size)
        {
            if (null == buffer) return;
            ProtoBufferReader reader = new ProtoBufferReader(buffer, offset, size);
            foreach (var item in reader.ProtoBufferObjs)
            {
                switch (item.FieldNumber)
                {
                    case 1:
                        Round = (System.Int32)item.Value;
                        break;
                    case 2:
                        // No range check: an integer with no named PokerNumType member is stored
                        // as is.
                        Team1Host = (PokerNumType)(System.Int32)item.Value;
                        break;
                    case 3:
                        Team2Host = (PokerNumType)(System.Int32)item.Value;
                        break;
                }
            }
        }
        #endregion
        #region ToString
        /// <summary>
        /// For round 2 this gives {Round : 2,Team1Host : X,Team2Host : Y}, where X and Y are the
        /// enum member names, or the bare number for a value with no named member.
        /// </summary>
        public override string ToString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("{");
            sb.Append("Round : " + Round + ",");
            sb.Append("Team1Host : " + Team1Host + ",");
            sb.Append("Team2Host : " + Team2Host);
            sb.Append("}");
            return sb.ToString();
        }
        #endregion

    }


    ///<summary>
    ///添加好友结果
    ///</summary>
    public class SAddFriendFail : ISendable, IReceiveable
    {
        /// <summary>
        /// Holds a nested MsgResult message, the only field this class carries.
        /// </summary>
        private MsgResult result;

        public SAddFriendFail() { }

        /// <summary>
        /// A null argument is ignored by the setter, leaving Result null and HasResult false.
        /// </summary>
        public SAddFriendFail(MsgResult result)
            : this()
        {
            Result = result;
        }
        #region Members

        private bool HasResult { get; set; }
        ///<summary>
        ///添加好友结果
        ///</summary>
        public MsgResult Result
        {
            get { return result; }
            set
            {
                if (null != value)
                {
                    HasResult = true;
                    result = value;
                }

            }
        }


        #endregion
        #region ISendable
        /// <summary>
        /// Writes Result as field 1 without a presence check, so the writer receives the property
        /// value even if it was never set.
        /// </summary>
        public byte[] GetProtoBufferBytes()
        {
            ProtoBufferWriter writter = new ProtoBufferWriter();
            writter.Write(1, Result);
            return writter.GetProtoBufferBytes();
        }
        #endregion
        #region IReceiveable
        public void ParseFrom(byte[] buffer)
        {
            ParseFrom(buffer, 0, buffer.Length);
        }

        public void ParseFrom(byte[] buffer, int offset, int size)
        {
            if (null == buffer) return;
            ProtoBufferReader reader = new ProtoBufferReader(buffer, offset, size);
            foreach (var item in reader.ProtoBufferObjs)
            {
                switch (item.FieldNumber)
                {
                    case 1:
                        // A new MsgResult is assigned first and then filled from the field's byte
                        // array; a repeated field 1 replaces the previous result rather than
                        // merging.
                        Result = new MsgResult();
                        Result.ParseFrom((System.Byte[])item.Value);
                        break;
                }
            }
        }
        #endregion
        #region ToString
        public override string ToString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("{");
            // Concatenation calls MsgResult's ToString; a null Result prints as empty text, giving
            // {Result : }.
            sb.Append("Result : " + Result);
            sb.Append("}");
            return sb.ToString();
        }
        #endregion

    }


    ///<summary>
    ///添加好友时发给接收者的请求
    ///</summary>
    public class SAddFriendRequestToReceiver : ISendable, IReceiveable
    {
        /// <summary>
        /// Three required fields describing the sender; all are written without presence checks.
        /// </summary>
        private string senderUsername;
        private string senderNickname;
        private int senderSex;

        public SAddFriendRequestToReceiver() { }

        /// <summary>
        /// Null strings are dropped by the setters, so those fields stay null, while SenderSex is
        /// always recorded.
        /// </summary>
        public SAddFriendRequestToReceiver(string senderUsername, string senderNickname, int senderSex)
            : this()
        {
            SenderUsername = senderUsername;
            SenderNickname = senderNickname;
            SenderSex = senderSex;
        }
        #region Members

        private bool HasSenderUsername { get; set; }
        ///<summary>
        ///发送者的用户id
        ///</summary>
        public string SenderUsername
        {
            get { return senderUsername; }
            set
            {
                if (null != value)
                {
                    HasSenderUsername = true;
                    senderUsername = value;
                }

            }
        }
        private bool HasSenderNickname { get; set; }
        ///<summary>
        ///发送者的用户昵称
        ///</summary>
        public string SenderNickname
        {
            get { return senderNickname; }
            set
            {
                if (null != value)
                {
                    HasSenderNickname = true;
                    senderNickname = value;
                }

            }
        }
        /// <summary>
        /// Sex is an int; the setter raises the flag for any value including 0, and no range is
        /// enforced here.
        /// </summary>
        private bool HasSenderSex { get; set; }
        ///<summary>
        ///发送者的性别
        ///</summary>
        public int SenderSex
        {
            get { return senderSex; }
            set
            {
                HasSenderSex = true;
                senderSex = value;
            }
        }


        #endregion
        #region ISendable
        /// <summary>
        /// Writes username, nickname and sex as fields 1 to 3 in that order; this message has no
        /// optional fields.
        /// </summary>
        public byte[] GetProtoBufferBytes()
        {
            ProtoBufferWriter writter = new ProtoBufferWriter();
            writter.Write(1, SenderUsername);
            writter.Write(2, SenderNickname);
            writter.Write(3, SenderSex);
            return writter.GetProtoBufferBytes();
        }
        #endregion
        #region IReceiveable
        public void ParseFrom(byte[] buffer)
        {
            ParseFrom(buffer, 0, buffer.Length);
        }

        public void ParseFrom(byte[] buffer, int offset, int size)
        {
            if (null == buffer) return;
            ProtoBufferReader reader = new ProtoBufferReader(buffer, offset, size);
            foreach (var item in reader.ProtoBufferObjs)
            {
                switch (item.FieldNumber)
                {
                    case 1:
                        SenderUsername = (System.String)item.Value;
                        break;
                    case 2:
                        SenderNickname = (System.String)item.Value;
                        break;
                    case 3:
                        // The unbox requires a boxed Int32; a different boxed type throws
                        // InvalidCastException.
                        SenderSex = (System.Int32)item.Value;
                        break;
                }
            }
        }
        #endregion
        #region ToString
        /// <summary>
        /// For example {SenderUsername : u1,SenderNickname : n1,SenderSex : 1}; unset strings print
        /// as empty text.
        /// </summary>
        public override string ToString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("{");
            sb.Append("SenderUsername : " + SenderUsername + ",");
            sb.Append("SenderNickname : " + SenderNickname + ",");
            sb.Append("SenderSex : " + SenderSex);
            sb.Append("}");
            return sb.ToString();
        }
        #endregion

    }


    ///<summary>
    ///添加好友时洗风响应
    ///</summary>
    public class SAddFriendResponseToSender : ISendable, IReceiveable
    {
        /// <summary>
        /// accept defaults to false, so an instance whose Accept was never assigned still
        /// serializes false.
        /// </summary>
        private bool accept;
        private string receiverNickname;

        public SAddFriendResponseToSender() { }

        /// <summary>
        /// Sets both fields; a null nickname is ignored and ReceiverNickname stays null.
        /// </summary>
        public SAddFriendResponseToSender(bool accept, string receiverNickname)
            : this()
        {
            Accept = accept;
            ReceiverNickname = receiverNickname;
        }
        #region Members

        private bool HasAccept { get; set; }
        ///<summary>
        ///是否同意
        ///</summary>
        public bool Accept
        {
            get { return accept; }
            set
            {
                HasAccept = true;
                accept = value;
            }
        }
        private bool HasReceiverNickname { get; set; }
        ///<summary>
        ///接受者的昵称
        ///</summary>
        public string ReceiverNickname
        {
            get { return receiverNickname; }
            set
            {
                if (null != value)
                {
                    HasReceiverNickname = true;
                    receiverNickname = value;
                }

            }
        }


        #endregion
        #region ISendable
        /// <summary>
        /// Accept is always written, so false is sent explicitly rather than omitted;
        /// ReceiverNickname follows as field 2.
        /// </summary>
        public byte[] GetProtoBufferBytes()
        {
            ProtoBufferWriter writter = new ProtoBufferWriter();
            writter.Write(1, Accept);
            writter.Write(2, ReceiverNickname);
            return writter.GetProtoBufferBytes();
        }
        #endregion
        #region IReceiveable
        public void ParseFrom(byte[] buffer)
        {
            ParseFrom(buffer, 0, buffer.Length);
        }

        public void ParseFrom(byte[] buffer, int offset, int size)
        {
            if (null == buffer) return;
            ProtoBufferReader reader = new ProtoBufferReader(buffer, offset, size);
            foreach (var item in reader.ProtoBufferObjs)
            {
                switch (item.FieldNumber)
                {
                    case 1:
                        // Field 1 must arrive as a boxed Boolean; a boxed integer throws
                        // InvalidCastException rather than converting.
                        Accept = (System.Boolean)item.Value;
                        break;
                    case 2:
                        ReceiverNickname = (System.String)item.Value;
                        break;
                }
            }
        }
        #endregion
        #region ToString
        /// <summary>
        /// Boolean concatenation yields True or False, for example {Accept : True,ReceiverNickname
        /// : n1}.
        /// </summary>
        public override string ToString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("{");
            sb.Append("Accept : " + Accept + ",");
            sb.Append("ReceiverNickname : " + ReceiverNickname);
            sb.Append("}");
            return sb.ToString();
        }
        #endregion

    }

}
