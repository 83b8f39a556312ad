/*
 * Carries three strings, a double price, a currency type and count, a repeated list of ints, a
 * picture string and an optional tag as fields 1 to 8 and 10, serialized and parsed through the
 * ProtoBuffer writer and reader. Every field except Tag is written on each serialization
 * regardless of its flag, and those flags are private. Tag alone is optional on the wire and
 * exposes HasTag. PayChannelList is created in the parameterless constructor and, like the other
 * reference setters, ignores null.
 */
#pragma warning disable 1591, 0612, 3021
using ProtoBuffer;
using System;
using System.Collections.Generic;
using System.Text;

namespace Assets.Scripts.Communication.Proto
{
    #region Prepayment
    public class Prepayment : ISendable, IReceiveable
    {
        public Prepayment()
        {
            // The seven-argument constructor chains here, so PayChannelList exists before any of
            // its own assignments run.
            PayChannelList = new List<int>();
        }
        
        /// <summary>
        /// Fills every scalar and string field except Tag. PayChannelList stays the empty list
        /// created by this().
        /// </summary>
        public Prepayment(string name, string displayName, string description, double price, int currencyType, long currencyCount, string pic) : this()
        {
            Name = name;
            DisplayName = displayName;
            Description = description;
            Price = price;
            CurrencyType = currencyType;
            CurrencyCount = currencyCount;
            Pic = pic;
        }
        
        #region Name = 1(optional, BufferType.String, string.Empty)
        private bool HasName {get; set;}
        private string name;
        public string Name {
            get {
                return name;
            }
            set
            {
                // Null is dropped, so a string field that was never given a value keeps its
                // initial null, and that null is what GetProtoBufferBytes passes to the writer.
                if (value != null)
                {
                    HasName = true;
                    name = value;
                }
            }
        }
        #endregion
        
        #region DisplayName = 2(optional, BufferType.String, string.Empty)
        private bool HasDisplayName {get; set;}
        private string displayName;
        public string DisplayName {
            get {
                return displayName;
            }
            set
            {
                if (value != null)
                {
                    HasDisplayName = true;
                    displayName = value;
                }
            }
        }
        #endregion
        
        #region Description = 3(optional, BufferType.String, string.Empty)
        private bool HasDescription {get; set;}
        private string description;
        public string Description {
            get {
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
        #endregion
        
        #region Price = 4(optional, BufferType.Double, 0.0)
        /// <summary>
        /// Price is a double, and the (double) cast in ParseFrom unboxes, so the reader must yield
        /// a boxed double for field 4.
        /// </summary>
        private bool HasPrice {get; set;}
        private double price;
        public double Price {
            get {
                return price;
            }
            set
            {
                HasPrice = true;
                price = value;
            }
        }
        #endregion
        
        #region CurrencyType = 5(optional, BufferType.Int32)
        /// <summary>
        /// Unlike the other regions, this one lists no default, but the field still starts at 0 as
        /// any int does.
        /// </summary>
        private bool HasCurrencyType {get; set;}
        private int currencyType;
        public int CurrencyType {
            get {
                return currencyType;
            }
            set
            {
                HasCurrencyType = true;
                currencyType = value;
            }
        }
        #endregion
        
        #region CurrencyCount = 6(optional, BufferType.Int64, 0)
        /// <summary>
        /// CurrencyCount is a long and is read back with a (long) cast, so a boxed int from the
        /// reader would make that unboxing throw.
        /// </summary>
        private bool HasCurrencyCount {get; set;}
        private long currencyCount;
        public long CurrencyCount {
            get {
                return currencyCount;
            }
            set
            {
                HasCurrencyCount = true;
                currencyCount = value;
            }
        }
        #endregion
        
        #region PayChannelList = 7(repeated, BufferType.Int32)
        /// <summary>
        /// Repeated field 7 has no Has flag; whether it is empty is shown only by the list's Count.
        /// </summary>
        private List<int> payChannelList;
        public List<int> PayChannelList {
            get {
                return payChannelList;
            }
            set
            {
                if (value != null)
                {
                    payChannelList = value;
                }
            }
        }
        #endregion
        
        #region Pic = 8(optional, BufferType.String, string.Empty)
        private bool HasPic {get; set;}
        private string pic;
        public string Pic {
            get {
                return pic;
            }
            set
            {
                if (value != null)
                {
                    HasPic = true;
                    pic = value;
                }
            }
        }
        #endregion
        
        #region Tag = 10(optional, BufferType.String, string.Empty)
        public bool HasTag {get; private set;}
        private string tag;
        public string Tag {
            get {
                return tag;
            }
            set
            {
                if (value != null)
                {
                    HasTag = true;
                    tag = value;
                }
            }
        }
        #endregion
		
        public byte[] GetProtoBufferBytes()
        {
            ProtoBufferWriter pbWriter = new ProtoBufferWriter();
            // Fields 1 to 6 and 8 are written without checking their flags. An instance built with
            // the parameterless constructor still sends them, with the strings as null and the
            // numbers as 0.
            pbWriter.Write(1, Name);
            pbWriter.Write(2, DisplayName);
            pbWriter.Write(3, Description);
            pbWriter.Write(4, Price);
            pbWriter.Write(5, CurrencyType);
            pbWriter.Write(6, CurrencyCount);
            // Writes one field-7 entry per list element, in order; an empty list writes none.
            foreach (var item in PayChannelList)
            {
                pbWriter.Write(7, item);
            }
            pbWriter.Write(8, Pic);
            // Tag is the only gated field. It appears in the bytes only after a non-null
            // assignment, so HasTag after ParseFrom tells whether the sender set it.
            if (HasTag)
            {
                pbWriter.Write(10, Tag);
            }
            return pbWriter.GetProtoBufferBytes();
        }

        public void ParseFrom(byte[] buffer)
        {
            ParseFrom(buffer, 0, buffer.Length);
        }

        public void ParseFrom(byte[] buffer, int offset, int size)
        {
            if (buffer == null)
                return;

            var reader = new ProtoBufferReader(buffer, offset, size);
            // Fields are applied in stream order through the setters and are not cleared first.
            // Field 9 is not handled here; it falls to the default case along with any other
            // unknown number.
            foreach (var item in reader.ProtoBufferObjs)
            {
                switch (item.FieldNumber)
                {
                    case 1:
                        Name = (string)item.Value;
                        break;
                    case 2:
                        DisplayName = (string)item.Value;
                        break;
                    case 3:
                        Description = (string)item.Value;
                        break;
                    case 4:
                        Price = (double)item.Value;
                        break;
                    case 5:
                        CurrencyType = (int)item.Value;
                        break;
                    case 6:
                        CurrencyCount = (long)item.Value;
                        break;
                    case 7:
                        // Entries are appended to the existing list, so a second ParseFrom into
                        // the same instance extends it rather than replacing it.
                        PayChannelList.Add((int)item.Value);
                        break;
                    case 8:
                        Pic = (string)item.Value;
                        break;
                    case 10:
                        Tag = (string)item.Value;
                        break;
                    default:
                        break;
                }
            }
        }
		
        /// <summary>
        /// Prints every field except Tag unconditionally, showing the list as [a,b,...] with no
        /// comma after the last element. Tag comes last, only when set, and has no trailing comma.
        /// For example, a PayChannelList holding 1 and 2 prints as PayChannelList : [1,2],.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("{");
            sb.Append("Name : " + Name + ",");
            sb.Append("DisplayName : " + DisplayName + ",");
            sb.Append("Description : " + Description + ",");
            sb.Append("Price : " + Price + ",");
            sb.Append("CurrencyType : " + CurrencyType + ",");
            sb.Append("CurrencyCount : " + CurrencyCount + ",");
            sb.Append("PayChannelList : [");
            for (int i = 0; i < PayChannelList.Count; i++)
            {
                if(i == PayChannelList.Count -1)
                {
                    sb.Append(PayChannelList[i]);
                }
                else
                {
                    sb.Append(PayChannelList[i] + ",");
                }
            }
            sb.Append("],");
            sb.Append("Pic : " + Pic + ",");
            if (HasTag)
            {
                sb.Append("Tag : " + Tag);
            }
            sb.Append("}");
            return sb.ToString();
        }
    }
    #endregion
}
