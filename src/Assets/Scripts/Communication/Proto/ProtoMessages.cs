/*
 * Defines message objects that carry item-upgrade, item-use and user data, each able to turn
 * itself into bytes and to fill itself back from bytes. Setters record whether a field was
 * assigned in a Has flag, and GetProtoBufferBytes and ToString read those flags to decide which
 * fields to emit. Public flags gate optional fields, while private flags sit beside fields that
 * are written unconditionally. ParseFrom walks the field objects decoded by ProtoBufferReader and
 * dispatches on field number, handing nested byte blocks to a fresh MsgResult or User. Because
 * parsing merges into the current state instead of resetting it, a new instance per incoming
 * message gives a clean result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ProtoBuffer;

namespace Assets.Scripts.Communication.Proto
{
    /// <summary>
    /// 升级物品返回
    /// </summary>
    public class UpgradeCommodityResult : ISendable, IReceiveable
    {
        /// <summary>
        /// Leaves every flag false and every field at its default, so until something is assigned,
        /// only fields 1 to 4 would reach the writer: a null Result, a null Cname and two zeros.
        /// </summary>
        public UpgradeCommodityResult()
        {
        }

        /// <summary>
        /// Routes each argument through its property setter so the matching flag is raised. A null
        /// result or cname is ignored by those setters and leaves the field null. Money and
        /// SecondMoney are not taken here, so they stay unflagged and are left out of the bytes
        /// unless assigned later.
        /// </summary>
        public UpgradeCommodityResult(MsgResult result, string cname, int currentCount, int currentLevel)
            :this()
        {
            Result = result;
            Cname = cname;
            CurrentCount = currentCount;
            CurrentLevel = currentLevel;
        }
        /// <summary>
        /// Raised only by the Result setter when it gets a non-null value. GetProtoBufferBytes
        /// passes field 1 whether or not this is set.
        /// </summary>
        private bool HasResult
        {
            get;
            set;
        }

        private MsgResult result;
        public MsgResult Result
        {
            get
            {
                return result;
            }
            set
            {
                // A null assignment is dropped, so the previous MsgResult and the flag both
                // survive. A field cannot be cleared back to null through this property.
                if (value != null)
                {
                    HasResult = true;
                    result = value;
                }
            }
        }
        private bool HasCname
        {
            get;
            set;
        }

        private string cname;
        public string Cname
        {
            get
            {
                return cname;
            }
            set
            {
                if (value != null)
                {
                    HasCname = true;
                    cname = value;
                }
            }
        }
        private bool HasCurrentCount
        {
            get;
            set;
        }

        private int currentCount;
        public int CurrentCount
        {
            get
            {
                return currentCount;
            }
            set
            {
                // Numeric setters have no null case, so the flag rises on any assignment, zero
                // included. After CurrentCount = 0 the field counts as set.
                HasCurrentCount = true;
                currentCount = value;
            }
        }
        private bool HasCurrentLevel
        {
            get;
            set;
        }

        private int currentLevel;
        public int CurrentLevel
        {
            get
            {
                return currentLevel;
            }
            set
            {
                HasCurrentLevel = true;
                currentLevel = value;
            }
        }
        /// <summary>
        /// Readable by callers but settable only through the Money setter. Once raised, it stays
        /// true for the life of the instance.
        /// </summary>
        public bool HasMoney
        {
            get;
            private set;
        }

        private long money;
        public long Money
        {
            get
            {
                return money;
            }
            set
            {
                HasMoney = true;
                money = value;
            }
        }
        /// <summary>
        /// Gates field 6 in GetProtoBufferBytes and the SecondMoney entry in ToString, the same way
        /// HasMoney gates field 5.
        /// </summary>
        public bool HasSecondMoney
        {
            get;
            private set;
        }

        private long secondMoney;
        public long SecondMoney
        {
            get
            {
                return secondMoney;
            }
            set
            {
                HasSecondMoney = true;
                secondMoney = value;
            }
        }
        /// <summary>
        /// Hands fields 1 to 4 to the writer on every call and adds fields 5 and 6 only when their
        /// flags are up. For example, an instance built with the four-argument constructor and
        /// never given Money produces Write calls for field numbers 1, 2, 3 and 4 only.
        /// </summary>
        public byte[] GetProtoBufferBytes()
        {
            ProtoBufferWriter writer = new ProtoBufferWriter();
            // Result is passed as a MsgResult object rather than as bytes; how it is nested is
            // left to the writer.
            writer.Write(1, Result);
            writer.Write(2, Cname);
            writer.Write(3, CurrentCount);
            writer.Write(4, CurrentLevel);
            // A Money of 0 that was explicitly assigned is still written, because the test is on
            // the flag, not on the value.
            if (HasMoney)
            {
                writer.Write(5, Money);
            }
            if (HasSecondMoney)
            {
                writer.Write(6, SecondMoney);
            }
            return writer.GetProtoBufferBytes();
        }
        /// <summary>
        /// Treats the whole array as the message, starting at offset 0 with length buffer.Length.
        /// </summary>
        public void ParseFrom(byte[] buffer)
        {
            ParseFrom(buffer, 0, buffer.Length);
        }
        /// <summary>
        /// Merges decoded fields into this instance instead of replacing it. Any field number that
        /// is not present in the buffer keeps whatever value and flag it had before the call.
        /// </summary>
        public void ParseFrom(byte[] buffer, int offset, int size)
        {
            // A null buffer leaves the object exactly as it was, with no fields or flags changed.
            if (buffer == null)
            {
                return;
            }
            ProtoBufferReader reader = new ProtoBufferReader(buffer, offset, size);
            // Visits the decoded fields in the order the reader yields them. If a field number
            // appears twice, the later value overwrites the earlier one.
            foreach (ProtoBufferObject obj in reader.ProtoBufferObjs)
            {
                switch (obj.FieldNumber)
                {
                    case 1:
                        // Field 1 carries a nested message. Each occurrence builds a new MsgResult
                        // from the nested bytes, so an earlier Result object is replaced rather
                        // than updated.
                        Result = new MsgResult();
                        Result.ParseFrom((byte[])obj.Value);
                        break;
                    case 2:
                        Cname = (string)obj.Value;
                        break;
                    case 3:
                        // The cast assumes the reader produced an int for field 3. Fields 5 and 6
                        // are read as long to match the long properties.
                        CurrentCount = (int)obj.Value;
                        break;
                    case 4:
                        CurrentLevel = (int)obj.Value;
                        break;
                    case 5:
                        Money = (long)obj.Value;
                        break;
                    case 6:
                        SecondMoney = (long)obj.Value;
                        break;
                    // Unrecognised field numbers are skipped, so extra fields in the input do not
                    // disturb the known ones.
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// Prints the four core fields unconditionally and Money or SecondMoney only when flagged.
        /// For Cname "sword", CurrentCount 3, CurrentLevel 2 and a null Result, string
        /// concatenation turns the null into an empty text, giving "{Result : ,Cname :
        /// sword,CurrentCount : 3,CurrentLevel : 2,}".
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("{");
            sb.Append("Result : " + Result + ",");
            sb.Append("Cname : " + Cname + ",");
            sb.Append("CurrentCount : " + CurrentCount + ",");
            sb.Append("CurrentLevel : " + CurrentLevel + ",");
            if (HasMoney)
            {
                sb.Append("Money : " + Money + ",");
            }
            if (HasSecondMoney)
            {
                sb.Append("SecondMoney : " + SecondMoney);
            }
            sb.Append("}");
            return sb.ToString();
        }
    }
    /// <summary>
    /// 使用物品
    /// </summary>
    public class UseCommodity : ISendable, IReceiveable
    {
        /// <summary>
        /// Starts with a null Cname, zero Count, zero UseOrNot and all flags false.
        /// </summary>
        public UseCommodity()
        {
        }

        /// <summary>
        /// Assigns through the setters, so a null cname leaves Cname null and HasCname false, while
        /// both ints are flagged even when zero.
        /// </summary>
        public UseCommodity(string cname, int count, int useOrNot)
            :this()
        {
            Cname = cname;
            Count = count;
            UseOrNot = useOrNot;
        }
        /// <summary>
        /// Set by the Cname setter but not consulted by serialisation, because field 1 is always
        /// handed to the writer.
        /// </summary>
        private bool HasCname
        {
            get;
            set;
        }

        private string cname;
        public string Cname
        {
            get
            {
                return cname;
            }
            set
            {
                // Null is ignored, keeping any earlier name, so a caller cannot blank Cname by
                // assigning null.
                if (value != null)
                {
                    HasCname = true;
                    cname = value;
                }
            }
        }
        private bool HasCount
        {
            get;
            set;
        }

        private int count;
        public int Count
        {
            get
            {
                return count;
            }
            set
            {
                // Any int, including zero and negatives, is accepted and flagged; there is no
                // range check here.
                HasCount = true;
                count = value;
            }
        }
        private bool HasUseOrNot
        {
            get;
            set;
        }

        private int useOrNot;
        public int UseOrNot
        {
            get
            {
                return useOrNot;
            }
            set
            {
                HasUseOrNot = true;
                useOrNot = value;
            }
        }
        /// <summary>
        /// Writes fields 1, 2 and 3 in that order with no flag checks. A default-constructed
        /// instance therefore still passes a null Cname and two zeros to the writer.
        /// </summary>
        public byte[] GetProtoBufferBytes()
        {
            ProtoBufferWriter writer = new ProtoBufferWriter();
            writer.Write(1, Cname);
            writer.Write(2, Count);
            writer.Write(3, UseOrNot);
            return writer.GetProtoBufferBytes();
        }
        public void ParseFrom(byte[] buffer)
        {
            // Parses the whole array from offset 0.
            ParseFrom(buffer, 0, buffer.Length);
        }
        /// <summary>
        /// Fills this instance from the buffer without clearing it first. A field number missing
        /// from the input keeps its earlier value.
        /// </summary>
        public void ParseFrom(byte[] buffer, int offset, int size)
        {
            // A null buffer is a no-op that returns before a reader is created.
            if (buffer == null)
            {
                return;
            }
            ProtoBufferReader reader = new ProtoBufferReader(buffer, offset, size);
            // A repeated field number overwrites the earlier value, so the last occurrence in the
            // buffer wins.
            foreach (ProtoBufferObject obj in reader.ProtoBufferObjs)
            {
                switch (obj.FieldNumber)
                {
                    case 1:
                        Cname = (string)obj.Value;
                        break;
                    case 2:
                        // The int cast expects the reader to have decoded field 2 as an int; Count
                        // and UseOrNot share this expectation.
                        Count = (int)obj.Value;
                        break;
                    case 3:
                        UseOrNot = (int)obj.Value;
                        break;
                    // Field numbers other than 1 to 3 are dropped silently.
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// Prints all three fields with no flag checks. For example, new UseCommodity("potion", 2,
        /// 1) renders as "{Cname : potion,Count : 2,UseOrNot : 1}".
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("{");
            sb.Append("Cname : " + Cname + ",");
            sb.Append("Count : " + Count + ",");
            sb.Append("UseOrNot : " + UseOrNot);
            sb.Append("}");
            return sb.ToString();
        }
    }
    /// <summary>
    /// 使用物品反馈
    /// </summary>
    public class UseCommodityResult : ISendable, IReceiveable
    {
        /// <summary>
        /// Default state has a zero Result, a null Cname and zero counts, with every private flag
        /// false.
        /// </summary>
        public UseCommodityResult()
        {
        }

        /// <summary>
        /// Feeds each argument through its setter. Only cname can be rejected, and only when it is
        /// null.
        /// </summary>
        public UseCommodityResult(int result, string cname, int useOrNot, int leftCount)
            :this()
        {
            Result = result;
            Cname = cname;
            UseOrNot = useOrNot;
            LeftCount = leftCount;
        }
        /// <summary>
        /// Tracks assignment only; field 1 is written whether or not it is set.
        /// </summary>
        private bool HasResult
        {
            get;
            set;
        }

        private int result;
        public int Result
        {
            get
            {
                return result;
            }
            set
            {
                // Result is a plain int here, unlike UpgradeCommodityResult where field 1 holds a
                // nested MsgResult, so the two results are not decoded the same way.
                HasResult = true;
                result = value;
            }
        }
        private bool HasCname
        {
            get;
            set;
        }

        private string cname;
        public string Cname
        {
            get
            {
                return cname;
            }
            set
            {
                // A null name is discarded and the old one kept, the same rule as the other string
                // properties in this file.
                if (value != null)
                {
                    HasCname = true;
                    cname = value;
                }
            }
        }
        private bool HasUseOrNot
        {
            get;
            set;
        }

        private int useOrNot;
        public int UseOrNot
        {
            get
            {
                return useOrNot;
            }
            set
            {
                HasUseOrNot = true;
                useOrNot = value;
            }
        }
        private bool HasLeftCount
        {
            get;
            set;
        }

        private int leftCount;
        public int LeftCount
        {
            get
            {
                return leftCount;
            }
            set
            {
                // Accepts any int and marks it assigned, so a LeftCount of 0 is recorded as set.
                HasLeftCount = true;
                leftCount = value;
            }
        }
        /// <summary>
        /// Emits fields 1 to 4 in order, each unconditionally. The private flags play no part in
        /// what is written.
        /// </summary>
        public byte[] GetProtoBufferBytes()
        {
            ProtoBufferWriter writer = new ProtoBufferWriter();
            writer.Write(1, Result);
            writer.Write(2, Cname);
            writer.Write(3, UseOrNot);
            writer.Write(4, LeftCount);
            return writer.GetProtoBufferBytes();
        }
        /// <summary>
        /// Delegates with offset 0 and the full array length.
        /// </summary>
        public void ParseFrom(byte[] buffer)
        {
            ParseFrom(buffer, 0, buffer.Length);
        }
        /// <summary>
        /// Decodes into the existing object; fields not found in the buffer are left untouched
        /// rather than reset.
        /// </summary>
        public void ParseFrom(byte[] buffer, int offset, int size)
        {
            // Returns at once on a null buffer, so the instance keeps its current values.
            if (buffer == null)
            {
                return;
            }
            ProtoBufferReader reader = new ProtoBufferReader(buffer, offset, size);
            // Each decoded field overwrites the matching property. A duplicate field number means
            // the last one read wins.
            foreach (ProtoBufferObject obj in reader.ProtoBufferObjs)
            {
                switch (obj.FieldNumber)
                {
                    case 1:
                        // The cast assumes field 1 arrives as an int, matching the int Result
                        // property.
                        Result = (int)obj.Value;
                        break;
                    case 2:
                        Cname = (string)obj.Value;
                        break;
                    case 3:
                        UseOrNot = (int)obj.Value;
                        break;
                    case 4:
                        LeftCount = (int)obj.Value;
                        break;
                    // Any other field number is ignored without error.
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// Renders all four fields unconditionally. Result 0, Cname "potion", UseOrNot 1 and
        /// LeftCount 4 give "{Result : 0,Cname : potion,UseOrNot : 1,LeftCount : 4}".
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("{");
            sb.Append("Result : " + Result + ",");
            sb.Append("Cname : " + Cname + ",");
            sb.Append("UseOrNot : " + UseOrNot + ",");
            sb.Append("LeftCount : " + LeftCount);
            sb.Append("}");
            return sb.ToString();
        }
    }
    /// <summary>
    /// 用户
    /// </summary>
    public class User : ISendable, IReceiveable
    {
        /// <summary>
        /// Creates the list up front so ItemShowList is never null. This lets ParseFrom add to it
        /// and GetProtoBufferBytes and ToString loop over it without a null check.
        /// </summary>
        public User()
        {
            this.itemShowList = new List<string>();
        }
        /// <summary>
        /// Each public flag here is raised only by its own setter and has no reset path, so a User
        /// that has had a field assigned keeps reporting it as present.
        /// </summary>
        public bool HasUsername
        {
            get;
            private set;
        }

        private string username;
        public string Username
        {
            get
            {
                return username;
            }
            set
            {
                // Assigning null is ignored, so the earlier Username and its flag remain in place.
                if (value != null)
                {
                    HasUsername = true;
                    username = value;
                }
            }
        }
        public bool HasNickname
        {
            get;
            private set;
        }

        private string nickname;
        public string Nickname
        {
            get
            {
                return nickname;
            }
            set
            {
                if (value != null)
                {
                    HasNickname = true;
                    nickname = value;
                }
            }
        }
        public bool HasSex
        {
            get;
            private set;
        }

        private int sex;
        public int Sex
        {
            get
            {
                return sex;
            }
            set
            {
                // Numeric fields are flagged on any assignment, so Sex = 0 still makes field 5
                // appear in the bytes.
                HasSex = true;
                sex = value;
            }
        }
        public bool HasLevel
        {
            get;
            private set;
        }

        private int level;
        public int Level
        {
            get
            {
                return level;
            }
            set
            {
                HasLevel = true;
                level = value;
            }
        }
        public bool HasType
        {
            get;
            private set;
        }

        private int type;
        public int Type
        {
            get
            {
                return type;
            }
            set
            {
                HasType = true;
                type = value;
            }
        }
        public bool HasMoney
        {
            get;
            private set;
        }

        private long money;
        public long Money
        {
            get
            {
                return money;
            }
            set
            {
                HasMoney = true;
                money = value;
            }
        }
        public bool HasExp
        {
            get;
            private set;
        }

        private long exp;
        public long Exp
        {
            get
            {
                return exp;
            }
            set
            {
                HasExp = true;
                exp = value;
            }
        }
        public bool HasVip
        {
            get;
            private set;
        }

        private int vip;
        public int Vip
        {
            get
            {
                return vip;
            }
            set
            {
                HasVip = true;
                vip = value;
            }
        }
        public bool HasRoundCount
        {
            get;
            private set;
        }

        private long roundCount;
        public long RoundCount
        {
            get
            {
                return roundCount;
            }
            set
            {
                HasRoundCount = true;
                roundCount = value;
            }
        }
        public bool HasWinCount
        {
            get;
            private set;
        }

        private long winCount;
        public long WinCount
        {
            get
            {
                return winCount;
            }
            set
            {
                HasWinCount = true;
                winCount = value;
            }
        }
        public bool HasEscapeCount
        {
            get;
            private set;
        }

        private long escapeCount;
        public long EscapeCount
        {
            get
            {
                return escapeCount;
            }
            set
            {
                HasEscapeCount = true;
                escapeCount = value;
            }
        }
        public bool HasHair
        {
            get;
            private set;
        }

        private string hair;
        public string Hair
        {
            get
            {
                return hair;
            }
            set
            {
                if (value != null)
                {
                    HasHair = true;
                    hair = value;
                }
            }
        }
        public bool HasBody
        {
            get;
            private set;
        }

        private string body;
        public string Body
        {
            get
            {
                return body;
            }
            set
            {
                if (value != null)
                {
                    HasBody = true;
                    body = value;
                }
            }
        }

        /// <summary>
        /// The list has no presence flag; the number of entries decides how many field-19 values
        /// are written.
        /// </summary>
        private List<string> itemShowList;
        public List<string> ItemShowList
        {
            get
            {
                return itemShowList;
            }
            set
            {
                // Null is refused, which preserves the never-null rule set up by the constructor.
                // A non-null list is stored by reference, so later changes to the caller's list
                // show up here.
                if (value != null)
                {
                    itemShowList = value;
                }
            }
        }
        public bool HasReady
        {
            get;
            private set;
        }

        private int ready;
        public int Ready
        {
            get
            {
                return ready;
            }
            set
            {
                HasReady = true;
                ready = value;
            }
        }
        public bool HasTempLeave
        {
            get;
            private set;
        }

        private int tempLeave;
        public int TempLeave
        {
            get
            {
                return tempLeave;
            }
            set
            {
                HasTempLeave = true;
                tempLeave = value;
            }
        }
        public bool HasVipLeftDays
        {
            get;
            private set;
        }

        private int vipLeftDays;
        public int VipLeftDays
        {
            get
            {
                return vipLeftDays;
            }
            set
            {
                HasVipLeftDays = true;
                vipLeftDays = value;
            }
        }
        public bool HasEmail
        {
            get;
            private set;
        }

        private string email;
        public string Email
        {
            get
            {
                return email;
            }
            set
            {
                if (value != null)
                {
                    HasEmail = true;
                    email = value;
                }
            }
        }
        public bool HasDescription
        {
            get;
            private set;
        }

        private string description;
        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                if (value != null)
                {
                    HasDescription = true;
                    description = value;
                }
            }
        }
        public bool HasSecondMoney
        {
            get;
            private set;
        }

        private long secondMoney;
        public long SecondMoney
        {
            get
            {
                return secondMoney;
            }
            set
            {
                HasSecondMoney = true;
                secondMoney = value;
            }
        }
        public bool HasVipGrowth
        {
            get;
            private set;
        }

        private long vipGrowth;
        public long VipGrowth
        {
            get
            {
                return vipGrowth;
            }
            set
            {
                HasVipGrowth = true;
                vipGrowth = value;
            }
        }
        public bool HasTitle
        {
            get;
            private set;
        }

        private string title;
        public string Title
        {
            get
            {
                return title;
            }
            set
            {
                if (value != null)
                {
                    HasTitle = true;
                    title = value;
                }
            }
        }
        public bool HasExpCeil
        {
            get;
            private set;
        }

        private long expCeil;
        public long ExpCeil
        {
            get
            {
                return expCeil;
            }
            set
            {
                HasExpCeil = true;
                expCeil = value;
            }
        }
        public bool HasExpFloor
        {
            get;
            private set;
        }

        private long expFloor;
        public long ExpFloor
        {
            get
            {
                return expFloor;
            }
            set
            {
                HasExpFloor = true;
                expFloor = value;
            }
        }
        public bool HasCity
        {
            get;
            private set;
        }

        private string city;
        public string City
        {
            get
            {
                return city;
            }
            set
            {
                if (value != null)
                {
                    HasCity = true;
                    city = value;
                }
            }
        }
        /// <summary>
        /// Writes each scalar only when its flag is up, and the list as one field-19 entry per
        /// element. The field numbers skip 1, 2, 10, 17, 18, 20, 23, 24 and 28; these are neither
        /// written nor read by this class.
        /// </summary>
        public byte[] GetProtoBufferBytes()
        {
            ProtoBufferWriter writer = new ProtoBufferWriter();
            if (HasUsername)
            {
                writer.Write(3, Username);
            }
            if (HasNickname)
            {
                writer.Write(4, Nickname);
            }
            if (HasSex)
            {
                writer.Write(5, Sex);
            }
            if (HasLevel)
            {
                writer.Write(6, Level);
            }
            if (HasType)
            {
                writer.Write(7, Type);
            }
            if (HasMoney)
            {
                writer.Write(8, Money);
            }
            if (HasExp)
            {
                writer.Write(9, Exp);
            }
            if (HasVip)
            {
                writer.Write(11, Vip);
            }
            if (HasRoundCount)
            {
                writer.Write(12, RoundCount);
            }
            if (HasWinCount)
            {
                writer.Write(13, WinCount);
            }
            if (HasEscapeCount)
            {
                writer.Write(14, EscapeCount);
            }
            if (HasHair)
            {
                writer.Write(15, Hair);
            }
            if (HasBody)
            {
                writer.Write(16, Body);
            }
            // Each element becomes its own field-19 write, in list order. For ["a","b"] that is
            // Write(19, "a") then Write(19, "b"). An empty list writes nothing for field 19.
            foreach (string obj in ItemShowList)
            {
                writer.Write(19, obj);
            }
            if (HasReady)
            {
                writer.Write(21, Ready);
            }
            if (HasTempLeave)
            {
                writer.Write(22, TempLeave);
            }
            // VipLeftDays goes out as field 25, so there is a jump from 22 here, matching the case
            // labels in ParseFrom.
            if (HasVipLeftDays)
            {
                writer.Write(25, VipLeftDays);
            }
            if (HasEmail)
            {
                writer.Write(26, Email);
            }
            if (HasDescription)
            {
                writer.Write(27, Description);
            }
            if (HasSecondMoney)
            {
                writer.Write(29, SecondMoney);
            }
            if (HasVipGrowth)
            {
                writer.Write(30, VipGrowth);
            }
            if (HasTitle)
            {
                writer.Write(31, Title);
            }
            if (HasExpCeil)
            {
                writer.Write(32, ExpCeil);
            }
            if (HasExpFloor)
            {
                writer.Write(33, ExpFloor);
            }
            if (HasCity)
            {
                writer.Write(34, City);
            }
            return writer.GetProtoBufferBytes();
        }
        public void ParseFrom(byte[] buffer)
        {
            // Parses the whole array from its first byte.
            ParseFrom(buffer, 0, buffer.Length);
        }
        /// <summary>
        /// Merges into the current User. Scalars not in the buffer keep their values, and field 19
        /// entries are appended to whatever ItemShowList already holds.
        /// </summary>
        public void ParseFrom(byte[] buffer, int offset, int size)
        {
            // A null buffer leaves all fields, flags and the list untouched.
            if (buffer == null)
            {
                return;
            }
            ProtoBufferReader reader = new ProtoBufferReader(buffer, offset, size);
            // Fields are applied in reader order. A scalar field that appears twice ends up with
            // its last value, while the list keeps every occurrence.
            foreach (ProtoBufferObject obj in reader.ProtoBufferObjs)
            {
                switch (obj.FieldNumber)
                {
                    // Numbering starts at 3 for Username, matching the first field number written
                    // by GetProtoBufferBytes.
                    case 3:
                        Username = (string)obj.Value;
                        break;
                    case 4:
                        Nickname = (string)obj.Value;
                        break;
                    case 5:
                        Sex = (int)obj.Value;
                        break;
                    case 6:
                        Level = (int)obj.Value;
                        break;
                    case 7:
                        Type = (int)obj.Value;
                        break;
                    case 8:
                        Money = (long)obj.Value;
                        break;
                    case 9:
                        Exp = (long)obj.Value;
                        break;
                    case 11:
                        Vip = (int)obj.Value;
                        break;
                    case 12:
                        RoundCount = (long)obj.Value;
                        break;
                    case 13:
                        WinCount = (long)obj.Value;
                        break;
                    case 14:
                        EscapeCount = (long)obj.Value;
                        break;
                    case 15:
                        Hair = (string)obj.Value;
                        break;
                    case 16:
                        Body = (string)obj.Value;
                        break;
                    case 19:
                        // Appends instead of assigning, because field 19 is repeated. Parsing the
                        // same bytes twice into one User yields each item twice: ["a","b"] becomes
                        // ["a","b","a","b"].
                        ItemShowList.Add((string)obj.Value);
                        break;
                    case 21:
                        Ready = (int)obj.Value;
                        break;
                    case 22:
                        TempLeave = (int)obj.Value;
                        break;
                    case 25:
                        VipLeftDays = (int)obj.Value;
                        break;
                    case 26:
                        Email = (string)obj.Value;
                        break;
                    case 27:
                        Description = (string)obj.Value;
                        break;
                    case 29:
                        SecondMoney = (long)obj.Value;
                        break;
                    case 30:
                        VipGrowth = (long)obj.Value;
                        break;
                    case 31:
                        Title = (string)obj.Value;
                        break;
                    case 32:
                        ExpCeil = (long)obj.Value;
                        break;
                    case 33:
                        ExpFloor = (long)obj.Value;
                        break;
                    case 34:
                        City = (string)obj.Value;
                        break;
                    // Field numbers outside the handled set, including the gaps, are discarded.
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// Prints only the flagged scalars, but prints ItemShowList in every case, even when it is
        /// empty. A User with only Username "a" set renders as "{Username : a,ItemShowList : [],}".
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("{");
            if (HasUsername)
            {
                sb.Append("Username : " + Username + ",");
            }
            if (HasNickname)
            {
                sb.Append("Nickname : " + Nickname + ",");
            }
            if (HasSex)
            {
                sb.Append("Sex : " + Sex + ",");
            }
            if (HasLevel)
            {
                sb.Append("Level : " + Level + ",");
            }
            if (HasType)
            {
                sb.Append("Type : " + Type + ",");
            }
            if (HasMoney)
            {
                sb.Append("Money : " + Money + ",");
            }
            if (HasExp)
            {
                sb.Append("Exp : " + Exp + ",");
            }
            if (HasVip)
            {
                sb.Append("Vip : " + Vip + ",");
            }
            if (HasRoundCount)
            {
                sb.Append("RoundCount : " + RoundCount + ",");
            }
            if (HasWinCount)
            {
                sb.Append("WinCount : " + WinCount + ",");
            }
            if (HasEscapeCount)
            {
                sb.Append("EscapeCount : " + EscapeCount + ",");
            }
            if (HasHair)
            {
                sb.Append("Hair : " + Hair + ",");
            }
            if (HasBody)
            {
                sb.Append("Body : " + Body + ",");
            }
            sb.Append("ItemShowList : [");
            // Puts a comma after every element except the last, so ["a","b","c"] prints as "a,b,c"
            // between the brackets.
            for (int i = 0; i < ItemShowList.Count; i++)
            {
                if (i == ItemShowList.Count - 1)
                {
                    sb.Append(ItemShowList[i]);
                }
                else
                {
                    sb.Append(ItemShowList[i] + ",");
                }
            }
            sb.Append("],");
            if (HasReady)
            {
                sb.Append("Ready : " + Ready + ",");
            }
            if (HasTempLeave)
            {
                sb.Append("TempLeave : " + TempLeave + ",");
            }
            if (HasVipLeftDays)
            {
                sb.Append("VipLeftDays : " + VipLeftDays + ",");
            }
            if (HasEmail)
            {
                sb.Append("Email : " + Email + ",");
            }
            if (HasDescription)
            {
                sb.Append("Description : " + Description + ",");
            }
            if (HasSecondMoney)
            {
                sb.Append("SecondMoney : " + SecondMoney + ",");
            }
            if (HasVipGrowth)
            {
                sb.Append("VipGrowth : " + VipGrowth + ",");
            }
            if (HasTitle)
            {
                sb.Append("Title : " + Title + ",");
            }
            if (HasExpCeil)
            {
                sb.Append("ExpCeil : " + ExpCeil + ",");
            }
            if (HasExpFloor)
            {
                sb.Append("ExpFloor : " + ExpFloor + ",");
            }
            // City is printed without a trailing separator and placed just before the closing
            // brace.
            if (HasCity)
            {
                sb.Append("City : " + City);
            }
            sb.Append("}");
            return sb.ToString();
        }
    }
    /// <summary>
    /// 用户简化信息
    /// </summary>
    public class UserBase : ISendable, IReceiveable
    {
        /// <summary>
        /// Leaves UserId null and every flag false.
        /// </summary>
        public UserBase()
        {
        }

        /// <summary>
        /// The only constructor argument is the id; every other field must be set through its
        /// property to be flagged.
        /// </summary>
        public UserBase(string userId)
            :this()
        {
            UserId = userId;
        }
        /// <summary>
        /// Private because UserId is not optional on the way out: field 1 is handed to the writer
        /// unconditionally.
        /// </summary>
        private bool HasUserId
        {
            get;
            set;
        }

        private string userId;
        public string UserId
        {
            get
            {
                return userId;
            }
            set
            {
                // A null id is ignored, keeping the prior id and the flag.
                if (value != null)
                {
                    HasUserId = true;
                    userId = value;
                }
            }
        }
        public bool HasUsername
        {
            get;
            private set;
        }

        private string username;
        public string Username
        {
            get
            {
                return username;
            }
            set
            {
                if (value != null)
                {
                    HasUsername = true;
                    username = value;
                }
            }
        }
        public bool HasNickname
        {
            get;
            private set;
        }

        private string nickname;
        public string Nickname
        {
            get
            {
                return nickname;
            }
            set
            {
                if (value != null)
                {
                    HasNickname = true;
                    nickname = value;
                }
            }
        }
        public bool HasNameColor
        {
            get;
            private set;
        }

        private int nameColor;
        public int NameColor
        {
            get
            {
                return nameColor;
            }
            set
            {
                // NameColor is an int with no null case, so any assignment, including 0, marks it
                // present.
                HasNameColor = true;
                nameColor = value;
            }
        }
        public bool HasSex
        {
            get;
            private set;
        }

        private int sex;
        public int Sex
        {
            get
            {
                return sex;
            }
            set
            {
                HasSex = true;
                sex = value;
            }
        }
        public bool HasDescription
        {
            get;
            private set;
        }

        private string description;
        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                if (value != null)
                {
                    HasDescription = true;
                    description = value;
                }
            }
        }
        public bool HasLocalMoney
        {
            get;
            private set;
        }

        private long localMoney;
        public long LocalMoney
        {
            get
            {
                return localMoney;
            }
            set
            {
                // LocalMoney is a long; ParseFrom casts field 7 to long to match.
                HasLocalMoney = true;
                localMoney = value;
            }
        }
        public bool HasLevel
        {
            get;
            private set;
        }

        private int level;
        public int Level
        {
            get
            {
                return level;
            }
            set
            {
                HasLevel = true;
                level = value;
            }
        }
        public bool HasTitle
        {
            get;
            private set;
        }

        private string title;
        public string Title
        {
            get
            {
                return title;
            }
            set
            {
                if (value != null)
                {
                    HasTitle = true;
                    title = value;
                }
            }
        }
        public bool HasVip
        {
            get;
            private set;
        }

        private int vip;
        public int Vip
        {
            get
            {
                return vip;
            }
            set
            {
                HasVip = true;
                vip = value;
            }
        }
        public bool HasRoundCount
        {
            get;
            private set;
        }

        private long roundCount;
        public long RoundCount
        {
            get
            {
                return roundCount;
            }
            set
            {
                HasRoundCount = true;
                roundCount = value;
            }
        }
        public bool HasWinCount
        {
            get;
            private set;
        }

        private long winCount;
        public long WinCount
        {
            get
            {
                return winCount;
            }
            set
            {
                HasWinCount = true;
                winCount = value;
            }
        }
        public bool HasEscapeCount
        {
            get;
            private set;
        }

        private long escapeCount;
        public long EscapeCount
        {
            get
            {
                return escapeCount;
            }
            set
            {
                HasEscapeCount = true;
                escapeCount = value;
            }
        }
        public bool HasHair
        {
            get;
            private set;
        }

        private string hair;
        public string Hair
        {
            get
            {
                return hair;
            }
            set
            {
                if (value != null)
                {
                    HasHair = true;
                    hair = value;
                }
            }
        }
        public bool HasBody
        {
            get;
            private set;
        }

        private string body;
        public string Body
        {
            get
            {
                return body;
            }
            set
            {
                if (value != null)
                {
                    HasBody = true;
                    body = value;
                }
            }
        }
        public bool HasDeskItem
        {
            get;
            private set;
        }

        private string deskItem;
        public string DeskItem
        {
            get
            {
                return deskItem;
            }
            set
            {
                // Like the other strings, DeskItem refuses null and keeps its previous value.
                if (value != null)
                {
                    HasDeskItem = true;
                    deskItem = value;
                }
            }
        }
        /// <summary>
        /// Field 1 is always passed, while fields 2 to 16 follow their flags. The numbering differs
        /// from User: Nickname is 3 here but 4 in User, and Vip is 10 here but 11 there, so bytes
        /// from one class do not decode correctly as the other.
        /// </summary>
        public byte[] GetProtoBufferBytes()
        {
            ProtoBufferWriter writer = new ProtoBufferWriter();
            writer.Write(1, UserId);
            // An unassigned Username is skipped entirely rather than written as null or empty.
            if (HasUsername)
            {
                writer.Write(2, Username);
            }
            if (HasNickname)
            {
                writer.Write(3, Nickname);
            }
            if (HasNameColor)
            {
                writer.Write(4, NameColor);
            }
            if (HasSex)
            {
                writer.Write(5, Sex);
            }
            if (HasDescription)
            {
                writer.Write(6, Description);
            }
            if (HasLocalMoney)
            {
                writer.Write(7, LocalMoney);
            }
            if (HasLevel)
            {
                writer.Write(8, Level);
            }
            if (HasTitle)
            {
                writer.Write(9, Title);
            }
            if (HasVip)
            {
                writer.Write(10, Vip);
            }
            if (HasRoundCount)
            {
                writer.Write(11, RoundCount);
            }
            if (HasWinCount)
            {
                writer.Write(12, WinCount);
            }
            if (HasEscapeCount)
            {
                writer.Write(13, EscapeCount);
            }
            if (HasHair)
            {
                writer.Write(14, Hair);
            }
            if (HasBody)
            {
                writer.Write(15, Body);
            }
            if (HasDeskItem)
            {
                writer.Write(16, DeskItem);
            }
            return writer.GetProtoBufferBytes();
        }
        public void ParseFrom(byte[] buffer)
        {
            // Uses offset 0 and the whole array length.
            ParseFrom(buffer, 0, buffer.Length);
        }
        /// <summary>
        /// Fills this instance in place; fields absent from the buffer stay as they were, with
        /// their flags unchanged.
        /// </summary>
        public void ParseFrom(byte[] buffer, int offset, int size)
        {
            // A null buffer returns immediately with the object unchanged.
            if (buffer == null)
            {
                return;
            }
            ProtoBufferReader reader = new ProtoBufferReader(buffer, offset, size);
            // Later duplicates of a field number overwrite earlier ones, because every case
            // assigns rather than accumulates.
            foreach (ProtoBufferObject obj in reader.ProtoBufferObjs)
            {
                switch (obj.FieldNumber)
                {
                    case 1:
                        // Field 1 is read as a string id; a null decoded value would be dropped by
                        // the setter.
                        UserId = (string)obj.Value;
                        break;
                    case 2:
                        Username = (string)obj.Value;
                        break;
                    case 3:
                        Nickname = (string)obj.Value;
                        break;
                    case 4:
                        NameColor = (int)obj.Value;
                        break;
                    case 5:
                        Sex = (int)obj.Value;
                        break;
                    case 6:
                        Description = (string)obj.Value;
                        break;
                    case 7:
                        LocalMoney = (long)obj.Value;
                        break;
                    case 8:
                        Level = (int)obj.Value;
                        break;
                    case 9:
                        Title = (string)obj.Value;
                        break;
                    case 10:
                        Vip = (int)obj.Value;
                        break;
                    case 11:
                        RoundCount = (long)obj.Value;
                        break;
                    case 12:
                        WinCount = (long)obj.Value;
                        break;
                    case 13:
                        EscapeCount = (long)obj.Value;
                        break;
                    case 14:
                        Hair = (string)obj.Value;
                        break;
                    case 15:
                        Body = (string)obj.Value;
                        break;
                    case 16:
                        DeskItem = (string)obj.Value;
                        break;
                    // Any field number outside 1 to 16 is ignored.
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// UserId always appears, null printing as empty text, and the other fields appear only
        /// when flagged. new UserBase("42") with Vip = 1 renders as "{UserId : 42,Vip : 1,}".
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("{");
            sb.Append("UserId : " + UserId + ",");
            if (HasUsername)
            {
                sb.Append("Username : " + Username + ",");
            }
            if (HasNickname)
            {
                sb.Append("Nickname : " + Nickname + ",");
            }
            if (HasNameColor)
            {
                sb.Append("NameColor : " + NameColor + ",");
            }
            if (HasSex)
            {
                sb.Append("Sex : " + Sex + ",");
            }
            if (HasDescription)
            {
                sb.Append("Description : " + Description + ",");
            }
            if (HasLocalMoney)
            {
                sb.Append("LocalMoney : " + LocalMoney + ",");
            }
            if (HasLevel)
            {
                sb.Append("Level : " + Level + ",");
            }
            if (HasTitle)
            {
                sb.Append("Title : " + Title + ",");
            }
            if (HasVip)
            {
                sb.Append("Vip : " + Vip + ",");
            }
            if (HasRoundCount)
            {
                sb.Append("RoundCount : " + RoundCount + ",");
            }
            if (HasWinCount)
            {
                sb.Append("WinCount : " + WinCount + ",");
            }
            if (HasEscapeCount)
            {
                sb.Append("EscapeCount : " + EscapeCount + ",");
            }
            if (HasHair)
            {
                sb.Append("Hair : " + Hair + ",");
            }
            if (HasBody)
            {
                sb.Append("Body : " + Body + ",");
            }
            if (HasDeskItem)
            {
                sb.Append("DeskItem : " + DeskItem);
            }
            sb.Append("}");
            return sb.ToString();
        }
    }
    /// <summary>
    /// 用户信息返回
    /// </summary>
    public class UserInfoResult : ISendable, IReceiveable
    {
        /// <summary>
        /// Result starts at 0 and User at null, with both flags false.
        /// </summary>
        public UserInfoResult()
        {
        }

        /// <summary>
        /// Sets Result, and its flag, through the setter; User has to be assigned separately.
        /// </summary>
        public UserInfoResult(int result)
            :this()
        {
            Result = result;
        }
        /// <summary>
        /// Only tracks assignment; field 1 is written regardless.
        /// </summary>
        private bool HasResult
        {
            get;
            set;
        }

        private int result;
        public int Result
        {
            get
            {
                return result;
            }
            set
            {
                HasResult = true;
                result = value;
            }
        }
        /// <summary>
        /// Public so callers can tell whether a User came back before reading it, since User stays
        /// null when field 2 was never seen.
        /// </summary>
        public bool HasUser
        {
            get;
            private set;
        }

        private User user;
        public User User
        {
            get
            {
                return user;
            }
            set
            {
                // A null User is ignored, so once a User is attached it cannot be removed through
                // this setter.
                if (value != null)
                {
                    HasUser = true;
                    user = value;
                }
            }
        }
        /// <summary>
        /// Always passes Result as field 1 and adds the nested User as field 2 only when HasUser is
        /// true.
        /// </summary>
        public byte[] GetProtoBufferBytes()
        {
            ProtoBufferWriter writer = new ProtoBufferWriter();
            writer.Write(1, Result);
            if (HasUser)
            {
                // The User object itself goes to the writer, leaving nested encoding to it rather
                // than calling User.GetProtoBufferBytes here.
                writer.Write(2, User);
            }
            return writer.GetProtoBufferBytes();
        }
        public void ParseFrom(byte[] buffer)
        {
            // Parses from offset 0 over the whole array.
            ParseFrom(buffer, 0, buffer.Length);
        }
        /// <summary>
        /// Updates this instance in place; an earlier User survives when the buffer has no field 2.
        /// </summary>
        public void ParseFrom(byte[] buffer, int offset, int size)
        {
            // Returns without change when the buffer is null.
            if (buffer == null)
            {
                return;
            }
            ProtoBufferReader reader = new ProtoBufferReader(buffer, offset, size);
            // Fields are handled in reader order; if field 2 appears twice, the second User
            // replaces the first.
            foreach (ProtoBufferObject obj in reader.ProtoBufferObjs)
            {
                switch (obj.FieldNumber)
                {
                    case 1:
                        Result = (int)obj.Value;
                        break;
                    case 2:
                        // A new User is created each time, so its ItemShowList starts empty and
                        // the nested items are not appended onto a previous user's list.
                        User = new User();
                        // The cast expects field 2 to arrive as the raw bytes of the nested
                        // message, which User.ParseFrom then decodes on its own.
                        User.ParseFrom((byte[])obj.Value);
                        break;
                    // Unknown field numbers are skipped.
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// Always prints Result and adds the nested User's own ToString text only when HasUser is
        /// true. A result of 0 with no user renders as "{Result : 0,}".
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("{");
            sb.Append("Result : " + Result + ",");
            if (HasUser)
            {
                sb.Append("User : " + User);
            }
            sb.Append("}");
            return sb.ToString();
        }
    }
}
