/*
 * Defines shop, daily-reward, device and account-edit messages that turn themselves into
 * protocol-buffer bytes through ProtoBuffer.ProtoBufferWriter and rebuild themselves from bytes
 * through ProtoBuffer.ProtoBufferReader. Each scalar, string or message setter records a Has flag.
 * GetProtoBufferBytes uses these flags to choose which optional fields to emit, writes required
 * fields unconditionally, and writes repeated fields once per list entry under a shared field
 * number. ParseFrom walks the reader's decoded objects, switches on field number and assigns
 * through the same setters, so parsed fields also set their flags; nested messages arrive as byte
 * arrays and are parsed into fresh child objects. ToString builds a brace-delimited summary that
 * lists optional fields only when their flag is set.
 */
using System;
using System.Text;
using UnityEngine;
using System.Collections.Generic;

namespace Assets.Scripts.Communication.Proto
{
    /// <summary>
    /// Commodity message with field numbers 1 to 21. Fields 1–5 are treated as required and always
    /// written. Fields 6, 8–16 and 21 are optional and written only when their Has flag is set.
    /// Fields 7 and 17–20 are repeated int lists.
    /// </summary>
    public class Commodity : ProtoBuffer.ISendable, ProtoBuffer.IReceiveable
    {
        private string name;
        private int type;
        private string displayName;
        private int price;
        private int buyMode;
        private string description;
        private List<int> permittedCurrencyList;
        private string iosProductId;
        private int minAmount;
        private int tagId;
        private int prePrice;
        private string discountDescription;
        private long salesVolume;
        private int vipLevel;
        private int currencyType;
        private string overridePic;
        private List<int> levelPriceList;
        private List<int> levelExpList;
        private List<int> levelThreshHoldList;
        private List<int> levelCurrencyTypeList;
        private bool hideSale;

        /// <summary>
        /// All five lists are created here, and the list setters ignore null, so serialization,
        /// parsing and ToString can iterate or append to every list without a null check.
        /// </summary>
        public Commodity()
        {
            PermittedCurrencyList = new List<int>();
            LevelPriceList = new List<int>();
            LevelExpList = new List<int>();
            LevelThreshHoldList = new List<int>();
            LevelCurrencyTypeList = new List<int>();
        }

        /// <summary>
        /// Chains to the parameterless constructor first so the lists exist before the five
        /// required fields are assigned.
        /// </summary>
        public Commodity(string name, int type, string displayName, int price, int buyMode)
            : this()
        {
            Name = name;
            Type = type;
            DisplayName = displayName;
            Price = price;
            BuyMode = buyMode;
        }

        /// <summary>
        /// Private flag for a required field: GetProtoBufferBytes writes Name whether or not this
        /// flag is set, so the flag only records that a non-null value was assigned.
        /// </summary>
        private bool HasName { get; set; }
        public string Name
        {
            get { return name; }
            set
            {
                // A null assignment is ignored entirely: the flag is not set and any earlier value
                // stays. For example, Name = "a" followed by Name = null leaves Name as "a".
                if (value != null)
                {
                    HasName = true;
                    name = value;
                }
            }
        }

        private bool HasType { get; set; }
        public int Type
        {
            get { return type; }
            set
            {
                // Value types have no null case, so any assignment marks the field present,
                // including an explicit 0.
                HasType = true;
                type = value;
            }
        }

        private bool HasDisplayName { get; set; }
        public string DisplayName
        {
            get { return displayName; }
            set
            {
                if (value != null)
                {
                    HasDisplayName = true;
                    displayName = value;
                }
            }
        }

        private bool HasPrice { get; set; }
        public int Price
        {
            get { return price; }
            set
            {
                HasPrice = true;
                price = value;
            }
        }

        private bool HasBuyMode { get; set; }
        public int BuyMode
        {
            get { return buyMode; }
            set
            {
                HasBuyMode = true;
                buyMode = value;
            }
        }

        /// <summary>
        /// Public so callers can tell an unset description from a set one. Description = "" still
        /// sets the flag, so an empty string counts as present and is written as field 6.
        /// </summary>
        public bool HasDescription { get; private set; }
        public string Description
        {
            get { return description; }
            set
            {
                if (value != null)
                {
                    HasDescription = true;
                    description = value;
                }
            }
        }

        /// <summary>
        /// Repeated fields carry no Has flag; an empty list simply produces no field 7 entries. The
        /// setter stores the caller's list reference, so later changes the caller makes to that
        /// list show up in this message. A null assignment keeps the current list.
        /// </summary>
        public List<int> PermittedCurrencyList
        {
            get { return permittedCurrencyList; }
            set
            {
                if (value != null)
                {
                    permittedCurrencyList = value;
                }
            }
        }

        public bool HasIosProductId { get; private set; }
        public string IosProductId
        {
            get { return iosProductId; }
            set
            {
                if (value != null)
                {
                    HasIosProductId = true;
                    iosProductId = value;
                }
            }
        }

        /// <summary>
        /// Any assignment, including 0, sets the flag, so an explicit zero minimum is written as
        /// field 9. A field that was never assigned is left out.
        /// </summary>
        public bool HasMinAmount { get; private set; }
        public int MinAmount
        {
            get { return minAmount; }
            set
            {
                HasMinAmount = true;
                minAmount = value;
            }
        }

        public bool HasTagId { get; private set; }
        public int TagId
        {
            get { return tagId; }
            set
            {
                HasTagId = true;
                tagId = value;
            }
        }

        public bool HasPrePrice { get; private set; }
        public int PrePrice
        {
            get { return prePrice; }
            set
            {
                HasPrePrice = true;
                prePrice = value;
            }
        }

        public bool HasDiscountDescription { get; private set; }
        public string DiscountDescription
        {
            get { return discountDescription; }
            set
            {
                if (value != null)
                {
                    HasDiscountDescription = true;
                    discountDescription = value;
                }
            }
        }

        /// <summary>
        /// Stored as long and written as field 13. ParseFrom unboxes it with a long cast, so the
        /// decoded value must be a boxed long.
        /// </summary>
        public bool HasSalesVolume { get; private set; }
        public long SalesVolume
        {
            get { return salesVolume; }
            set
            {
                HasSalesVolume = true;
                salesVolume = value;
            }
        }

        public bool HasVipLevel { get; private set; }
        public int VipLevel
        {
            get { return vipLevel; }
            set
            {
                HasVipLevel = true;
                vipLevel = value;
            }
        }

        public bool HasCurrencyType { get; private set; }
        public int CurrencyType
        {
            get { return currencyType; }
            set
            {
                HasCurrencyType = true;
                currencyType = value;
            }
        }

        public bool HasOverridePic { get; private set; }
        public string OverridePic
        {
            get { return overridePic; }
            set
            {
                if (value != null)
                {
                    HasOverridePic = true;
                    overridePic = value;
                }
            }
        }

        /// <summary>
        /// LevelPriceList, LevelExpList, LevelThreshHoldList and LevelCurrencyTypeList are repeated
        /// fields 17, 18, 19 and 20. Each follows the same rules as PermittedCurrencyList: the
        /// setter rejects null and stores the reference it is given. Nothing in this class checks
        /// that the four lists have equal lengths.
        /// </summary>
        public List<int> LevelPriceList
        {
            get { return levelPriceList; }
            set
            {
                if (value != null)
                {
                    levelPriceList = value;
                }
            }
        }

        public List<int> LevelExpList
        {
            get { return levelExpList; }
            set
            {
                if (value != null)
                {
                    levelExpList = value;
                }
            }
        }

        public List<int> LevelThreshHoldList
        {
            get { return levelThreshHoldList; }
            set
            {
                if (value != null)
                {
                    levelThreshHoldList = value;
                }
            }
        }

        public List<int> LevelCurrencyTypeList
        {
            get { return levelCurrencyTypeList; }
            set
            {
                if (value != null)
                {
                    levelCurrencyTypeList = value;
                }
            }
        }

        /// <summary>
        /// Setting false still sets the flag, so an explicit false is written as field 21, while a
        /// never-assigned HideSale is left out.
        /// </summary>
        public bool HasHideSale { get; private set; }
        public bool HideSale
        {
            get { return hideSale; }
            set
            {
                HasHideSale = true;
                hideSale = value;
            }
        }

        /// <summary>
        /// Uses a new writer on each call and emits fields in ascending number order. For example,
        /// PermittedCurrencyList [3,5] produces two field 7 writes, 3 then 5, placed between field
        /// 6 and field 8. Calling this method does not change the object, so repeated calls hand
        /// the writer the same sequence.
        /// </summary>
        public byte[] GetProtoBufferBytes()
        {
            ProtoBuffer.ProtoBufferWriter writer = new ProtoBuffer.ProtoBufferWriter();

            // Fields 1–5 skip the Has check. An object built with the parameterless constructor
            // still passes Name null, Type 0, DisplayName null, Price 0 and BuyMode 0 to the
            // writer.
            writer.Write(1, Name);
            writer.Write(2, Type);
            writer.Write(3, DisplayName);
            writer.Write(4, Price);
            writer.Write(5, BuyMode);
            if (HasDescription)
            {
                writer.Write(6, Description);
            }
            // Each element goes to the writer separately under the same field number, in list
            // order. ParseFrom appends entries in the order it reads them, so list order survives
            // a round trip.
            foreach (int integer in PermittedCurrencyList)
            {
                writer.Write(7, integer);
            }
            if (HasIosProductId)
            {
                writer.Write(8, IosProductId);
            }
            if (HasMinAmount)
            {
                writer.Write(9, MinAmount);
            }
            if (HasTagId)
            {
                writer.Write(10, TagId);
            }
            if (HasPrePrice)
            {
                writer.Write(11, PrePrice);
            }
            if (HasDiscountDescription)
            {
                writer.Write(12, DiscountDescription);
            }
            if (HasSalesVolume)
            {
                writer.Write(13, SalesVolume);
            }
            if (HasVipLevel)
            {
                writer.Write(14, VipLevel);
            }
            if (HasCurrencyType)
            {
                writer.Write(15, CurrencyType);
            }
            if (HasOverridePic)
            {
                writer.Write(16, OverridePic);
            }
            foreach (int integer in LevelPriceList)
            {
                writer.Write(17, integer);
            }
            foreach (int integer in LevelExpList)
            {
                writer.Write(18, integer);
            }
            foreach (int integer in LevelThreshHoldList)
            {
                writer.Write(19, integer);
            }
            foreach (int integer in LevelCurrencyTypeList)
            {
                writer.Write(20, integer);
            }
            if (HasHideSale)
            {
                writer.Write(21, HideSale);
            }

            return writer.GetProtoBufferBytes();
        }

        /// <summary>
        /// Parses the whole array, from offset 0 for buffer.Length bytes.
        /// </summary>
        public void ParseFrom(byte[] buffer)
        {
            ParseFrom(buffer, 0, buffer.Length);
        }

        /// <summary>
        /// Merges into the current object rather than resetting it. Scalars present in the bytes
        /// overwrite earlier values, absent fields keep theirs, repeated fields append, and field
        /// numbers outside 1–21 fall through the switch and are ignored. Parsing the same bytes
        /// twice into one instance turns PermittedCurrencyList [3,5] into [3,5,3,5], so each
        /// incoming message needs a fresh instance.
        /// </summary>
        public void ParseFrom(byte[] buffer, int offset, int size)
        {
            // A null buffer returns at once and leaves the object unchanged.
            if (buffer == null) { return; }
            ProtoBuffer.ProtoBufferReader reader = new ProtoBuffer.ProtoBufferReader(buffer, offset, size);
            foreach (ProtoBuffer.ProtoBufferObject pbObj in reader.ProtoBufferObjs)
            {
                // Each cast unboxes pbObj.Value, so the boxed type must match exactly. A boxed
                // long under field 2, for example, throws InvalidCastException, and any fields
                // already assigned from earlier objects stay assigned.
                switch (pbObj.FieldNumber)
                {
                    case 1:
                        // Assignment goes through the property setter, so a null string value is
                        // ignored and HasName stays as it was.
                        Name = (string) pbObj.Value;
                        break;
                    case 2:
                        Type = (int) pbObj.Value;
                        break;
                    case 3:
                        DisplayName = (string) pbObj.Value;
                        break;
                    case 4:
                        Price = (int) pbObj.Value;
                        break;
                    case 5:
                        BuyMode = (int) pbObj.Value;
                        break;
                    case 6:
                        Description = (string) pbObj.Value;
                        break;
                    case 7:
                        // Each field 7 occurrence adds one element, so a list is rebuilt from its
                        // individual entries.
                        PermittedCurrencyList.Add((int) pbObj.Value);
                        break;
                    case 8:
                        IosProductId = (string) pbObj.Value;
                        break;
                    case 9:
                        MinAmount = (int) pbObj.Value;
                        break;
                    case 10:
                        TagId = (int) pbObj.Value;
                        break;
                    case 11:
                        PrePrice = (int) pbObj.Value;
                        break;
                    case 12:
                        DiscountDescription = (string) pbObj.Value;
                        break;
                    case 13:
                        // Unlike the int fields, SalesVolume is unboxed as long, matching its
                        // 64-bit storage.
                        SalesVolume = (long) pbObj.Value;
                        break;
                    case 14:
                        VipLevel = (int) pbObj.Value;
                        break;
                    case 15:
                        CurrencyType = (int) pbObj.Value;
                        break;
                    case 16:
                        OverridePic = (string) pbObj.Value;
                        break;
                    case 17:
                        LevelPriceList.Add((int) pbObj.Value);
                        break;
                    case 18:
                        LevelExpList.Add((int) pbObj.Value);
                        break;
                    case 19:
                        LevelThreshHoldList.Add((int) pbObj.Value);
                        break;
                    case 20:
                        LevelCurrencyTypeList.Add((int) pbObj.Value);
                        break;
                    case 21:
                        HideSale = (bool) pbObj.Value;
                        break;
                }
            }
        }

        /// <summary>
        /// Required fields and all five lists always appear in the output, even when empty.
        /// Optional fields appear only when their flag is set. With no optional fields and empty
        /// lists, the output reads "{Name : ...,Type : 0,...,PermittedCurrencyList :
        /// [],LevelPriceList : [],...,LevelCurrencyTypeList : [],}".
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();

            builder.Append("{");
            builder.Append("Name : " + Name + ",");
            builder.Append("Type : " + Type + ",");
            builder.Append("DisplayName : " + DisplayName + ",");
            builder.Append("Price : " + Price + ",");
            builder.Append("BuyMode : " + BuyMode + ",");
            if (HasDescription)
            {
                builder.Append("Description : " + Description + ",");
            }
            builder.Append("PermittedCurrencyList : [");
            // Puts a comma after every element except the last, so [3,5] renders as "[3,5]" and an
            // empty list as "[]".
            for (int i = 0; i < PermittedCurrencyList.Count; i++)
            {
                if (i == PermittedCurrencyList.Count - 1)
                {
                    builder.Append(PermittedCurrencyList[i]);
                }
                else
                {
                    builder.Append(PermittedCurrencyList[i] + ",");
                }
            }
            builder.Append("],");
            if (HasIosProductId)
            {
                builder.Append("IosProductId : " + IosProductId + ",");
            }
            if (HasMinAmount)
            {
                builder.Append("MinAmount : " + MinAmount + ",");
            }
            if (HasTagId)
            {
                builder.Append("TagId : " + TagId + ",");
            }
            if (HasPrePrice)
            {
                builder.Append("PrePrice : " + PrePrice + ",");
            }
            if (HasDiscountDescription)
            {
                builder.Append("DiscountDescription : " + DiscountDescription + ",");
            }
            if (HasSalesVolume)
            {
                builder.Append("SalesVolume : " + SalesVolume + ",");
            }
            if (HasVipLevel)
            {
                builder.Append("VipLevel : " + VipLevel + ",");
            }
            if (HasCurrencyType)
            {
                builder.Append("CurrencyType : " + CurrencyType + ",");
            }
            if (HasOverridePic)
            {
                builder.Append("OverridePic : " + OverridePic + ",");
            }
            builder.Append("LevelPriceList : [");
            for (int i = 0; i < LevelPriceList.Count; i++)
            {
                if (i == LevelPriceList.Count - 1)
                {
                    builder.Append(LevelPriceList[i]);
                }
                else
                {
                    builder.Append(LevelPriceList[i] + ",");
                }
            }
            builder.Append("],");
            builder.Append("LevelExpList : [");
            for (int i = 0; i < LevelExpList.Count; i++)
            {
                if (i == LevelExpList.Count - 1)
                {
                    builder.Append(LevelExpList[i]);
                }
                else
                {
                    builder.Append(LevelExpList[i] + ",");
                }
            }
            builder.Append("],");
            builder.Append("LevelThreshHoldList : [");
            for (int i = 0; i < LevelThreshHoldList.Count; i++)
            {
                if (i == LevelThreshHoldList.Count - 1)
                {
                    builder.Append(LevelThreshHoldList[i]);
                }
                else
                {
                    builder.Append(LevelThreshHoldList[i] + ",");
                }
            }
            builder.Append("],");
            builder.Append("LevelCurrencyTypeList : [");
            for (int i = 0; i < LevelCurrencyTypeList.Count; i++)
            {
                if (i == LevelCurrencyTypeList.Count - 1)
                {
                    builder.Append(LevelCurrencyTypeList[i]);
                }
                else
                {
                    builder.Append(LevelCurrencyTypeList[i] + ",");
                }
            }
            builder.Append("],");
            // HideSale is the only entry without a trailing comma. When it is absent, the text
            // ends with "],}".
            if (HasHideSale)
            {
                builder.Append("HideSale : " + HideSale);
            }
            builder.Append("}");

            return builder.ToString();
        }
    }

    /// <summary>
    /// Wrapper holding a repeated nested Commodity field 1. Parsing builds one Commodity per entry
    /// from that entry's bytes.
    /// </summary>
    public class CommodityListResult : ProtoBuffer.ISendable, ProtoBuffer.IReceiveable
    {
        private List<Commodity> commodityList;

        public CommodityListResult()
        {
            // Creates the list up front; the setter rejects null, so the foreach and Add calls
            // below can rely on a non-null list.
            CommodityList = new List<Commodity>();
        }

        public List<Commodity> CommodityList
        {
            get { return commodityList; }
            set
            {
                if (value != null)
                {
                    commodityList = value;
                }
            }
        }

        /// <summary>
        /// Hands each Commodity object to the writer as a separate field 1 entry, in list order. An
        /// empty list yields a message with no fields.
        /// </summary>
        public byte[] GetProtoBufferBytes()
        {
            ProtoBuffer.ProtoBufferWriter writer = new ProtoBuffer.ProtoBufferWriter();

            foreach (Commodity message in CommodityList)
            {
                writer.Write(1, message);
            }

            return writer.GetProtoBufferBytes();
        }

        public void ParseFrom(byte[] buffer)
        {
            ParseFrom(buffer, 0, buffer.Length);
        }

        /// <summary>
        /// Each field 1 value is cast to a byte array and parsed into a new Commodity, so entries
        /// never share lists. Results are appended, so a reused instance accumulates commodities
        /// from every parse.
        /// </summary>
        public void ParseFrom(byte[] buffer, int offset, int size)
        {
            if (buffer == null) { return; }
            ProtoBuffer.ProtoBufferReader reader = new ProtoBuffer.ProtoBufferReader(buffer, offset, size);
            foreach (ProtoBuffer.ProtoBufferObject pbObj in reader.ProtoBufferObjs)
            {
                switch (pbObj.FieldNumber)
                {
                    case 1:
                        Commodity message = new Commodity();
                        message.ParseFrom((byte[]) pbObj.Value);
                        CommodityList.Add(message);
                        break;
                }
            }
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();

            builder.Append("{");
            builder.Append("CommodityList : [");
            // Append with a Commodity calls that object's ToString, so each entry appears as its
            // own brace-delimited block, separated by commas.
            for (int i = 0; i < CommodityList.Count; i++)
            {
                if (i == CommodityList.Count - 1)
                {
                    builder.Append(CommodityList[i]);
                }
                else
                {
                    builder.Append(CommodityList[i] + ",");
                }
            }
            builder.Append("]");
            builder.Append("}");

            return builder.ToString();
        }
    }

    /// <summary>
    /// Message whose four fields are all optional. Field 1 is an int day count and fields 2–4 are
    /// nested Gift messages, each written only when a non-null Gift has been assigned.
    /// </summary>
    public class DailyLoginReward : ProtoBuffer.ISendable, ProtoBuffer.IReceiveable
    {
        private int dayCount;
        private Gift currentNormalGift;
        private Gift currentVipGift;
        private Gift nextVipGift;

        /// <summary>
        /// There are no lists to create. The three Gift references stay null until assigned or
        /// parsed, and their Has flags stay false.
        /// </summary>
        public DailyLoginReward()
        {
        }

        public bool HasDayCount { get; private set; }
        public int DayCount
        {
            get { return dayCount; }
            set
            {
                HasDayCount = true;
                dayCount = value;
            }
        }

        /// <summary>
        /// Set only by assigning a non-null Gift; assigning null later leaves both the flag and the
        /// previous Gift in place.
        /// </summary>
        public bool HasCurrentNormalGift { get; private set; }
        public Gift CurrentNormalGift
        {
            get { return currentNormalGift; }
            set
            {
                if (value != null)
                {
                    HasCurrentNormalGift = true;
                    currentNormalGift = value;
                }
            }
        }

        public bool HasCurrentVipGift { get; private set; }
        public Gift CurrentVipGift
        {
            get { return currentVipGift; }
            set
            {
                if (value != null)
                {
                    HasCurrentVipGift = true;
                    currentVipGift = value;
                }
            }
        }

        public bool HasNextVipGift { get; private set; }
        public Gift NextVipGift
        {
            get { return nextVipGift; }
            set
            {
                if (value != null)
                {
                    HasNextVipGift = true;
                    nextVipGift = value;
                }
            }
        }

        /// <summary>
        /// Writes only the fields whose flags are set, so a fresh object produces no fields. Each
        /// Gift is handed to the writer as a nested message under its field number.
        /// </summary>
        public byte[] GetProtoBufferBytes()
        {
            ProtoBuffer.ProtoBufferWriter writer = new ProtoBuffer.ProtoBufferWriter();

            if (HasDayCount)
            {
                writer.Write(1, DayCount);
            }
            if (HasCurrentNormalGift)
            {
                writer.Write(2, CurrentNormalGift);
            }
            if (HasCurrentVipGift)
            {
                writer.Write(3, CurrentVipGift);
            }
            if (HasNextVipGift)
            {
                writer.Write(4, NextVipGift);
            }

            return writer.GetProtoBufferBytes();
        }

        public void ParseFrom(byte[] buffer)
        {
            ParseFrom(buffer, 0, buffer.Length);
        }

        public void ParseFrom(byte[] buffer, int offset, int size)
        {
            if (buffer == null) { return; }
            ProtoBuffer.ProtoBufferReader reader = new ProtoBuffer.ProtoBufferReader(buffer, offset, size);
            foreach (ProtoBuffer.ProtoBufferObject pbObj in reader.ProtoBufferObjs)
            {
                switch (pbObj.FieldNumber)
                {
                    case 1:
                        DayCount = (int) pbObj.Value;
                        break;
                    case 2:
                        // The new Gift is assigned first so the Has flag is set, then the bytes
                        // are parsed into it through the getter. If field 2 appears twice, the
                        // second occurrence replaces the first Gift instead of merging into it.
                        CurrentNormalGift = new Gift();
                        CurrentNormalGift.ParseFrom((byte[]) pbObj.Value);
                        break;
                    case 3:
                        CurrentVipGift = new Gift();
                        CurrentVipGift.ParseFrom((byte[]) pbObj.Value);
                        break;
                    case 4:
                        NextVipGift = new Gift();
                        NextVipGift.ParseFrom((byte[]) pbObj.Value);
                        break;
                }
            }
        }

        /// <summary>
        /// Gifts are rendered by concatenation, which calls Gift's ToString. NextVipGift is the
        /// only entry without a trailing comma, so when it is absent the output ends with ",}".
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();

            builder.Append("{");
            if (HasDayCount)
            {
                builder.Append("DayCount : " + DayCount + ",");
            }
            if (HasCurrentNormalGift)
            {
                builder.Append("CurrentNormalGift : " + CurrentNormalGift + ",");
            }
            if (HasCurrentVipGift)
            {
                builder.Append("CurrentVipGift : " + CurrentVipGift + ",");
            }
            if (HasNextVipGift)
            {
                builder.Append("NextVipGift : " + NextVipGift);
            }
            builder.Append("}");

            return builder.ToString();
        }
    }

    /// <summary>
    /// Message with a required string Key (field 1) and seven optional typed attribute slots
    /// (fields 2–8). Nothing here limits how many slots are set; every set slot is written.
    /// </summary>
    public class DeviceInfo : ProtoBuffer.ISendable, ProtoBuffer.IReceiveable
    {
        private string key;
        private int attrInteger;
        private long attrLong;
        private string attrString;
        private bool attrBool;
        private float attrFloat;
        private double attrDouble;
        private byte[] attrBytes;

        public DeviceInfo()
        {
        }

        /// <summary>
        /// Chains to the parameterless constructor and assigns Key through its setter, so a null
        /// key is ignored and HasKey stays false.
        /// </summary>
        public DeviceInfo(string key)
            : this()
        {
            Key = key;
        }

        /// <summary>
        /// Private flag for a required field; GetProtoBufferBytes writes Key whether or not it is
        /// set.
        /// </summary>
        private bool HasKey { get; set; }
        public string Key
        {
            get { return key; }
            set
            {
                if (value != null)
                {
                    HasKey = true;
                    key = value;
                }
            }
        }

        public bool HasAttrInteger { get; private set; }
        public int AttrInteger
        {
            get { return attrInteger; }
            set
            {
                HasAttrInteger = true;
                attrInteger = value;
            }
        }

        public bool HasAttrLong { get; private set; }
        public long AttrLong
        {
            get { return attrLong; }
            set
            {
                HasAttrLong = true;
                attrLong = value;
            }
        }

        public bool HasAttrString { get; private set; }
        public string AttrString
        {
            get { return attrString; }
            set
            {
                if (value != null)
                {
                    HasAttrString = true;
                    attrString = value;
                }
            }
        }

        public bool HasAttrBool { get; private set; }
        public bool AttrBool
        {
            get { return attrBool; }
            set
            {
                HasAttrBool = true;
                attrBool = value;
            }
        }

        public bool HasAttrFloat { get; private set; }
        public float AttrFloat
        {
            get { return attrFloat; }
            set
            {
                HasAttrFloat = true;
                attrFloat = value;
            }
        }

        public bool HasAttrDouble { get; private set; }
        public double AttrDouble
        {
            get { return attrDouble; }
            set
            {
                HasAttrDouble = true;
                attrDouble = value;
            }
        }

        /// <summary>
        /// Stores the array reference, not a copy, so later changes to the caller's array change
        /// what this message serializes.
        /// </summary>
        public bool HasAttrBytes { get; private set; }
        public byte[] AttrBytes
        {
            get { return attrBytes; }
            set
            {
                if (value != null)
                {
                    HasAttrBytes = true;
                    attrBytes = value;
                }
            }
        }

        /// <summary>
        /// Key is always written, then each set attribute in field order 2 through 8.
        /// </summary>
        public byte[] GetProtoBufferBytes()
        {
            ProtoBuffer.ProtoBufferWriter writer = new ProtoBuffer.ProtoBufferWriter();

            writer.Write(1, Key);
            if (HasAttrInteger)
            {
                writer.Write(2, AttrInteger);
            }
            if (HasAttrLong)
            {
                writer.Write(3, AttrLong);
            }
            if (HasAttrString)
            {
                writer.Write(4, AttrString);
            }
            if (HasAttrBool)
            {
                writer.Write(5, AttrBool);
            }
            if (HasAttrFloat)
            {
                writer.Write(6, AttrFloat);
            }
            if (HasAttrDouble)
            {
                writer.Write(7, AttrDouble);
            }
            if (HasAttrBytes)
            {
                writer.Write(8, AttrBytes);
            }

            return writer.GetProtoBufferBytes();
        }

        public void ParseFrom(byte[] buffer)
        {
            ParseFrom(buffer, 0, buffer.Length);
        }

        public void ParseFrom(byte[] buffer, int offset, int size)
        {
            if (buffer == null) { return; }
            ProtoBuffer.ProtoBufferReader reader = new ProtoBuffer.ProtoBufferReader(buffer, offset, size);
            foreach (ProtoBuffer.ProtoBufferObject pbObj in reader.ProtoBufferObjs)
            {
                switch (pbObj.FieldNumber)
                {
                    case 1:
                        Key = (string) pbObj.Value;
                        break;
                    case 2:
                        AttrInteger = (int) pbObj.Value;
                        break;
                    case 3:
                        AttrLong = (long) pbObj.Value;
                        break;
                    case 4:
                        AttrString = (string) pbObj.Value;
                        break;
                    case 5:
                        AttrBool = (bool) pbObj.Value;
                        break;
                    case 6:
                        // Unboxing needs a boxed float. A value decoded as double would throw
                        // InvalidCastException here.
                        AttrFloat = (float) pbObj.Value;
                        break;
                    case 7:
                        AttrDouble = (double) pbObj.Value;
                        break;
                    case 8:
                        // Keeps the array object the reader produced, going through the setter's
                        // null check.
                        AttrBytes = (byte[]) pbObj.Value;
                        break;
                }
            }
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();

            builder.Append("{");
            builder.Append("Key : " + Key + ",");
            if (HasAttrInteger)
            {
                builder.Append("AttrInteger : " + AttrInteger + ",");
            }
            if (HasAttrLong)
            {
                builder.Append("AttrLong : " + AttrLong + ",");
            }
            if (HasAttrString)
            {
                builder.Append("AttrString : " + AttrString + ",");
            }
            if (HasAttrBool)
            {
                builder.Append("AttrBool : " + AttrBool + ",");
            }
            if (HasAttrFloat)
            {
                builder.Append("AttrFloat : " + AttrFloat + ",");
            }
            if (HasAttrDouble)
            {
                builder.Append("AttrDouble : " + AttrDouble + ",");
            }
            if (HasAttrBytes)
            {
                // Concatenating a byte array with a string yields the array's type name, so this
                // entry does not show the bytes themselves.
                builder.Append("AttrBytes : " + AttrBytes);
            }
            builder.Append("}");

            return builder.ToString();
        }
    }

    /// <summary>
    /// Message carrying one required string, field 1.
    /// </summary>
    public class EditNickname : ProtoBuffer.ISendable, ProtoBuffer.IReceiveable
    {
        private string newNickname;

        public EditNickname()
        {
        }

        public EditNickname(string newNickname)
            : this()
        {
            NewNickname = newNickname;
        }

        private bool HasNewNickname { get; set; }
        public string NewNickname
        {
            get { return newNickname; }
            set
            {
                if (value != null)
                {
                    HasNewNickname = true;
                    newNickname = value;
                }
            }
        }

        public byte[] GetProtoBufferBytes()
        {
            ProtoBuffer.ProtoBufferWriter writer = new ProtoBuffer.ProtoBufferWriter();

            // Written without checking HasNewNickname, so a never-set object passes null to the
            // writer.
            writer.Write(1, NewNickname);

            return writer.GetProtoBufferBytes();
        }

        public void ParseFrom(byte[] buffer)
        {
            ParseFrom(buffer, 0, buffer.Length);
        }

        public void ParseFrom(byte[] buffer, int offset, int size)
        {
            if (buffer == null) { return; }
            ProtoBuffer.ProtoBufferReader reader = new ProtoBuffer.ProtoBufferReader(buffer, offset, size);
            foreach (ProtoBuffer.ProtoBufferObject pbObj in reader.ProtoBufferObjs)
            {
                switch (pbObj.FieldNumber)
                {
                    case 1:
                        NewNickname = (string) pbObj.Value;
                        break;
                }
            }
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();

            builder.Append("{");
            // Printed without a flag check. Concatenating a null string yields an empty string, so
            // an unset nickname renders as "{NewNickname : }".
            builder.Append("NewNickname : " + NewNickname);
            builder.Append("}");

            return builder.ToString();
        }
    }

    /// <summary>
    /// Message with a required int Result (field 1) and an optional string Msg (field 2).
    /// </summary>
    public class EditNicknameResult : ProtoBuffer.ISendable, ProtoBuffer.IReceiveable
    {
        private int result;
        private string msg;

        public EditNicknameResult()
        {
        }

        public EditNicknameResult(int result)
            : this()
        {
            Result = result;
        }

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

        public bool HasMsg { get; private set; }
        public string Msg
        {
            get { return msg; }
            set
            {
                if (value != null)
                {
                    HasMsg = true;
                    msg = value;
                }
            }
        }

        public byte[] GetProtoBufferBytes()
        {
            ProtoBuffer.ProtoBufferWriter writer = new ProtoBuffer.ProtoBufferWriter();

            // Result is always written; if it was never assigned, the int default 0 is sent.
            writer.Write(1, Result);
            if (HasMsg)
            {
                writer.Write(2, Msg);
            }

            return writer.GetProtoBufferBytes();
        }

        public void ParseFrom(byte[] buffer)
        {
            ParseFrom(buffer, 0, buffer.Length);
        }

        public void ParseFrom(byte[] buffer, int offset, int size)
        {
            if (buffer == null) { return; }
            ProtoBuffer.ProtoBufferReader reader = new ProtoBuffer.ProtoBufferReader(buffer, offset, size);
            foreach (ProtoBuffer.ProtoBufferObject pbObj in reader.ProtoBufferObjs)
            {
                switch (pbObj.FieldNumber)
                {
                    case 1:
                        Result = (int) pbObj.Value;
                        break;
                    case 2:
                        Msg = (string) pbObj.Value;
                        break;
                }
            }
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();

            builder.Append("{");
            // The comma is appended even when Msg is absent, producing for example "{Result :
            // 0,}".
            builder.Append("Result : " + Result + ",");
            if (HasMsg)
            {
                builder.Append("Msg : " + Msg);
            }
            builder.Append("}");

            return builder.ToString();
        }
    }

    /// <summary>
    /// Both fields are optional here, each written only when a non-null string has been assigned. A
    /// message with neither set serializes to no fields.
    /// </summary>
    public class EditPassword : ProtoBuffer.ISendable, ProtoBuffer.IReceiveable
    {
        private string password;
        private string newPassword;

        public EditPassword()
        {
        }

        public bool HasPassword { get; private set; }
        public string Password
        {
            get { return password; }
            set
            {
                if (value != null)
                {
                    HasPassword = true;
                    password = value;
                }
            }
        }

        public bool HasNewPassword { get; private set; }
        public string NewPassword
        {
            get { return newPassword; }
            set
            {
                if (value != null)
                {
                    HasNewPassword = true;
                    newPassword = value;
                }
            }
        }

        public byte[] GetProtoBufferBytes()
        {
            ProtoBuffer.ProtoBufferWriter writer = new ProtoBuffer.ProtoBufferWriter();

            if (HasPassword)
            {
                writer.Write(1, Password);
            }
            if (HasNewPassword)
            {
                writer.Write(2, NewPassword);
            }

            return writer.GetProtoBufferBytes();
        }

        public void ParseFrom(byte[] buffer)
        {
            ParseFrom(buffer, 0, buffer.Length);
        }

        public void ParseFrom(byte[] buffer, int offset, int size)
        {
            if (buffer == null) { return; }
            ProtoBuffer.ProtoBufferReader reader = new ProtoBuffer.ProtoBufferReader(buffer, offset, size);
            foreach (ProtoBuffer.ProtoBufferObject pbObj in reader.ProtoBufferObjs)
            {
                switch (pbObj.FieldNumber)
                {
                    case 1:
                        Password = (string) pbObj.Value;
                        break;
                    case 2:
                        NewPassword = (string) pbObj.Value;
                        break;
                }
            }
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();

            // The password values are replaced by a fixed mask, so the rendered text shows only
            // whether each password was set, never its characters. NewPassword has no trailing
            // comma.
            builder.Append("{");
            if (HasPassword)
            {
                builder.Append("Password : ******,");
            }
            if (HasNewPassword)
            {
                builder.Append("NewPassword : ******");
            }
            builder.Append("}");

            return builder.ToString();
        }
    }

    /// <summary>
    /// Message carrying a single required int Result, field 1.
    /// </summary>
    public class EditPasswordResult : ProtoBuffer.ISendable, ProtoBuffer.IReceiveable
    {
        private int result;

        public EditPasswordResult()
        {
        }

        public EditPasswordResult(int result)
            : this()
        {
            Result = result;
        }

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

        public byte[] GetProtoBufferBytes()
        {
            ProtoBuffer.ProtoBufferWriter writer = new ProtoBuffer.ProtoBufferWriter();

            // Always written; a never-assigned result is sent as 0.
            writer.Write(1, Result);

            return writer.GetProtoBufferBytes();
        }

        public void ParseFrom(byte[] buffer)
        {
            ParseFrom(buffer, 0, buffer.Length);
        }

        public void ParseFrom(byte[] buffer, int offset, int size)
        {
            if (buffer == null) { return; }
            ProtoBuffer.ProtoBufferReader reader = new ProtoBuffer.ProtoBufferReader(buffer, offset, size);
            foreach (ProtoBuffer.ProtoBufferObject pbObj in reader.ProtoBufferObjs)
            {
                switch (pbObj.FieldNumber)
                {
                    case 1:
                        Result = (int) pbObj.Value;
                        break;
                }
            }
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();

            builder.Append("{");
            // Printed without a flag check, so an unset result shows as 0.
            builder.Append("Result : " + Result);
            builder.Append("}");

            return builder.ToString();
        }
    }
}
