/*
 * Defines request and response messages that each convert to and from a tagged protocol-buffer
 * byte form through ProtoBufferWriter and ProtoBufferReader. Each class keeps its fields behind
 * properties whose setters record that the field was assigned, and reference-typed setters ignore
 * null and keep the earlier value. GetProtoBufferBytes writes the required fields unconditionally.
 * It writes the optional fields, whose presence flags are public, only when those flags are set.
 * ParseFrom walks the decoded field list and routes each field number into the matching setter,
 * building a fresh child object for nested messages. ToString renders the same fields as a
 * brace-wrapped string, following the same required and optional split.
 */
using System;
using ProtoBuffer;
using System.Text;

namespace Assets.Scripts.Communication.Proto
{
    /// <summary>
    /// Purchase request with a name, a count, a currency type and an optional receiver. Field
    /// number 4 is never written, and a field 4 found in input falls to ParseFrom's default branch
    /// and is dropped.
    /// </summary>
    public class BuyCommodity : ISendable, IReceiveable
    {
        public BuyCommodity()
        {
        }

        /// <summary>
        /// Sets the three fields that GetProtoBufferBytes writes unconditionally. Receiver is left
        /// unset, so HasReceiver stays false and field 3 is omitted until a non-null receiver is
        /// assigned.
        /// </summary>
        public BuyCommodity(string name, int count, int currencyType)
            : this()
        {
            this.Name = name;
            this.Count = count;
            this.CurrencyType = currencyType;
        }

        private bool HasName { get; set; }
        private string name;
        public string Name
        {
            get { return name; }
            set
            {
                // A null assignment is ignored: the presence flag is not touched and the previous
                // name is kept, so Name = null can never clear a name once set.
                if (value != null)
                {
                    this.HasName = true;
                    this.name = value;
                }
            }
        }

        private bool HasCount { get; set; }
        private int count;
        public int Count
        {
            get { return count; }
            set
            {
                // Value-type setters have no guard, so every assignment, including 0, marks the
                // field as present.
                HasCount = true;
                count = value;
            }
        }

        /// <summary>
        /// Public presence flag that decides whether Receiver is serialized and printed. It can
        /// only become true, because the null-guarded setter never resets it.
        /// </summary>
        public bool HasReceiver { get; private set; } 
        private string receiver;
        public string Receiver
        {
            get { return receiver; }
            set
            {
                if (value != null)
                {
                    this.HasReceiver = true;
                    this.receiver = value;
                }
            }
        }

        private bool HasCurrencyType { get; set; }
        private int currencyType;
        public int CurrencyType
        {
            get { return currencyType; }
            set
            {
                HasCurrencyType = true;
                currencyType = value;
            }
        }
        
        public byte[] GetProtoBufferBytes()
        {
            ProtoBufferWriter writer = new ProtoBufferWriter();
            // Name, Count and CurrencyType are written without checking whether they were
            // assigned, so a default-constructed instance still sends Count and CurrencyType as 0.
            writer.Write(1, this.Name);
            writer.Write(2, this.Count);
            // Only the optional field is gated; leaving Receiver unassigned keeps field 3 out of
            // the output entirely.
            if(this.HasReceiver)
            {
                writer.Write(3, this.Receiver);
            }
            writer.Write(5, this.CurrencyType);
            return writer.GetProtoBufferBytes();
		}
        
        public void ParseFrom(byte[] buffer)
        {
            // Parses the whole array, starting at index 0 and spanning buffer.Length bytes.
            ParseFrom(buffer, 0, buffer.Length);
        }
        public void ParseFrom(byte[] buffer, int offset, int size)
        {
            // A null buffer returns without touching any field, rather than resetting the message.
            if (buffer == null)
            {
                return;
            }
            // The reader is given the offset and size window, so only that slice of the array is
            // decoded.
            ProtoBufferReader reader = new ProtoBufferReader(buffer, offset, size);
			// Fields are applied in the order the reader yields them, and parsing merges into the
			// current state. A field absent from the buffer keeps its earlier value, and a
			// repeated field number ends with the last value seen.
			foreach (ProtoBufferObject protoObj in reader.ProtoBufferObjs)
            {
                switch (protoObj.FieldNumber)
                {
                    case 1:
                        // If the reader yields null for a string field, the cast succeeds and the
                        // null-guarded setter ignores it, leaving the earlier name in place.
                        this.Name = (string)protoObj.Value;
                        break;
                    case 2:
                        // These casts unbox, so each succeeds only when the boxed value has
                        // exactly the target type. For example, field 2 must arrive as a boxed
                        // int, and a boxed long would throw InvalidCastException.
                        this.Count = (int)protoObj.Value;
                        break;
                    case 3:
                        this.Receiver = (string)protoObj.Value;
                        break;
                    case 5:
                        this.CurrencyType = (int)protoObj.Value;
                        break;
                    // Unknown field numbers, including 4, are skipped instead of failing the
                    // parse.
                    default:
                        break;
                } 
            } 
        }
        
        public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("{");
			// Concatenating a null Name yields an empty segment rather than throwing. A default
			// instance prints "{Name : ,Count : 0,CurrencyType : 0}".
			sb.Append("Name : " + this.Name + ",");
			sb.Append("Count : " + this.Count + ",");
			if(this.HasReceiver)
			{
				sb.Append("Receiver : " + this.Receiver + ",");
			}
			sb.Append("CurrencyType : " + this.CurrencyType);
			sb.Append("}");
            return sb.ToString();
		}
	}

    /// <summary>
    /// Purchase response carrying a result code, a name, a money value and a count. It also has an
    /// optional nested Currency and an optional second money value.
    /// </summary>
    public class BuyCommodityResult : ISendable, IReceiveable
    {
        public BuyCommodityResult()
        {
        }

        /// <summary>
        /// Leaves CurrentCurrency and CurrentSecondMoney unset, so both are omitted from the bytes
        /// and from ToString until assigned.
        /// </summary>
        public BuyCommodityResult(int result, string name, long currentMoney, int currentCount)
            : this()
        {
            this.Result = result;
            this.Name = name;
            this.CurrentMoney = currentMoney;
            this.CurrentCount = currentCount;
        }

        private bool HasResult { get; set; }
        private int result;
        public int Result
        {
            get { return result; }
            set
            {
                HasResult = true;
                result = value;
            }
        }

        private bool HasName { get; set; }
        private string name;
        public string Name
        {
            get { return name; }
            set
            {
                if (value != null)
                {
                    this.HasName = true;
                    this.name = value;
                }
            }
        }

        private bool HasCurrentMoney { get; set; }
        private long currentMoney;
        /// <summary>
        /// The long type here must stay in step with the (long) unbox in ParseFrom case 3. That
        /// unbox succeeds only if the reader yields a boxed long for field 3.
        /// </summary>
        public long CurrentMoney
        {
            get { return currentMoney; }
            set
            {
                HasCurrentMoney = true;
                currentMoney = value;
            }
        }

        private bool HasCurrentCount { get; set; }
        private int currentCount;
        public int CurrentCount
        {
            get { return currentCount; }
            set
            {
                HasCurrentCount = true;
                currentCount = value;
            }
        }

        /// <summary>
        /// Set both when a caller assigns a non-null Currency and when ParseFrom meets field 5.
        /// </summary>
        public bool HasCurrentCurrency { get; private set; } 
        private Currency currentCurrency;
        public Currency CurrentCurrency
        {
            get { return currentCurrency; }
            set
            {
                if (value != null)
                {
                    this.HasCurrentCurrency = true;
                    this.currentCurrency = value;
                }
            }
        }

        /// <summary>
        /// Value-typed optional field, so an assigned 0 is still sent, while an unassigned one is
        /// not.
        /// </summary>
        public bool HasCurrentSecondMoney { get; private set; } 
        private long currentSecondMoney;
        public long CurrentSecondMoney
        {
            get { return currentSecondMoney; }
            set
            {
                HasCurrentSecondMoney = true;
                currentSecondMoney = value;
            }
        }
        
        public byte[] GetProtoBufferBytes()
        {
            ProtoBufferWriter writer = new ProtoBufferWriter();
            writer.Write(1, this.Result);
            writer.Write(2, this.Name);
            writer.Write(3, this.CurrentMoney);
            writer.Write(4, this.CurrentCount);
            if(this.HasCurrentCurrency)
            {
                // The Currency object itself is handed to the writer. On the receiving side,
                // ParseFrom expects field 5 as a byte array and decodes it into a new Currency.
                writer.Write(5, this.CurrentCurrency);
            }
            if(this.HasCurrentSecondMoney)
            {
                writer.Write(6, this.CurrentSecondMoney);
            }
            return writer.GetProtoBufferBytes();
		}
        
        public void ParseFrom(byte[] buffer)
        {
            ParseFrom(buffer, 0, buffer.Length);
        }
        public void ParseFrom(byte[] buffer, int offset, int size)
        {
            if (buffer == null)
            {
                return;
            }
            // Same slice-based decoding as the other messages: only the bytes from offset for size
            // bytes are read.
            ProtoBufferReader reader = new ProtoBufferReader(buffer, offset, size);
			foreach (ProtoBufferObject protoObj in reader.ProtoBufferObjs)
            {
                switch (protoObj.FieldNumber)
                {
                    case 1:
                        this.Result = (int)protoObj.Value;
                        break;
                    case 2:
                        this.Name = (string)protoObj.Value;
                        break;
                    case 3:
                        this.CurrentMoney = (long)protoObj.Value;
                        break;
                    case 4:
                        this.CurrentCount = (int)protoObj.Value;
                        break;
                    case 5:
                        // A fresh Currency is created for every field 5, so a previously held
                        // Currency is replaced, not merged. The setter marks HasCurrentCurrency
                        // before the nested parse runs, so even an empty payload leaves the flag
                        // true.
                        this.CurrentCurrency = new Currency();
                        this.CurrentCurrency.ParseFrom((byte[])protoObj.Value);
                        break;
                    case 6:
                        this.CurrentSecondMoney = (long)protoObj.Value;
                        break;
                    default:
                        break;
                } 
            } 
        }
        
        public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("{");
			sb.Append("Result : " + this.Result + ",");
			sb.Append("Name : " + this.Name + ",");
			sb.Append("CurrentMoney : " + this.CurrentMoney + ",");
			// With both optional fields absent, Result 0, Name "x", CurrentMoney 10 and
			// CurrentCount 2 give "{Result : 0,Name : x,CurrentMoney : 10,CurrentCount : 2,}",
			// because this segment ends with a comma whether or not anything follows.
			sb.Append("CurrentCount : " + this.CurrentCount + ",");
			if(this.HasCurrentCurrency)
			{
				// The nested Currency is rendered through its own ToString by string
				// concatenation.
				sb.Append("CurrentCurrency : " + this.CurrentCurrency + ",");
			}
			if(this.HasCurrentSecondMoney)
			{
				sb.Append("CurrentSecondMoney : " + this.CurrentSecondMoney);
			}
			sb.Append("}");
            return sb.ToString();
		}
	}

    /// <summary>
    /// Login request carrying a username and a token, with an optional NetState enum value.
    /// </summary>
    public class CLogin : ISendable, IReceiveable
    {
        public CLogin()
        {
        }

        /// <summary>
        /// NetState is not a constructor argument, so HasNetState stays false and field 3 is not
        /// sent until it is assigned.
        /// </summary>
        public CLogin(string username, string token)
            : this()
        {
            this.Username = username;
            this.Token = token;
        }

        private bool HasUsername { get; set; }
        private string username;
        public string Username
        {
            get { return username; }
            set
            {
                if (value != null)
                {
                    this.HasUsername = true;
                    this.username = value;
                }
            }
        }

        private bool HasToken { get; set; }
        private string token;
        public string Token
        {
            get { return token; }
            set
            {
                if (value != null)
                {
                    this.HasToken = true;
                    this.token = value;
                }
            }
        }

        /// <summary>
        /// NetState is a value type, so assigning any value, including the enum's default, makes it
        /// present.
        /// </summary>
        public bool HasNetState { get; private set; } 
        private NetState netState;
        public NetState NetState
        {
            get { return netState; }
            set
            {
                HasNetState = true;
                netState = value;
            }
        }
        
        public byte[] GetProtoBufferBytes()
        {
            ProtoBufferWriter writer = new ProtoBufferWriter();
            // Username and Token are written even if they were never assigned.
            writer.Write(1, this.Username);
            writer.Write(2, this.Token);
            if(this.HasNetState)
            {
				// The enum travels as its underlying int value.
				writer.Write(3, (int)this.NetState);
            }
            return writer.GetProtoBufferBytes();
		}
        
        public void ParseFrom(byte[] buffer)
        {
            ParseFrom(buffer, 0, buffer.Length);
        }
        public void ParseFrom(byte[] buffer, int offset, int size)
        {
            if (buffer == null)
            {
                return;
            }
            ProtoBufferReader reader = new ProtoBufferReader(buffer, offset, size);
			foreach (ProtoBufferObject protoObj in reader.ProtoBufferObjs)
            {
                switch (protoObj.FieldNumber)
                {
                    case 1:
                        this.Username = (string)protoObj.Value;
                        break;
                    case 2:
                        this.Token = (string)protoObj.Value;
                        break;
                    case 3:
					    // Double cast: the value is unboxed to int first, then converted to
					    // NetState. An int outside the defined members still converts without
					    // error and prints as a bare number in ToString.
					    this.NetState = (NetState)(int)protoObj.Value;
                        break;
                    default:
                        break;
                } 
            } 
        }
        
        public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("{");
			sb.Append("Username : " + this.Username + ",");
			sb.Append("Token : " + this.Token + ",");
			if(this.HasNetState)
			{
				// The enum prints by member name when the value is defined, for example "NetState
				// : X" rather than its number.
				sb.Append("NetState : " + this.NetState);
			}
			sb.Append("}");
            return sb.ToString();
		}
	}

    /// <summary>
    /// Login response with a result code and an optional upload interval.
    /// </summary>
    public class CLoginResult : ISendable, IReceiveable
    {
        public CLoginResult()
        {
        }

        public CLoginResult(int result)
            : this()
        {
            this.Result = result;
        }

        private bool HasResult { get; set; }
        private int result;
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
        /// The flag is public so callers can tell an interval of 0 that was sent apart from one
        /// that was absent.
        /// </summary>
        public bool HasUploadInterval { get; private set; } 
        private int uploadInterval;
        public int UploadInterval
        {
            get { return uploadInterval; }
            set
            {
                HasUploadInterval = true;
                uploadInterval = value;
            }
        }
        
        public byte[] GetProtoBufferBytes()
        {
            ProtoBufferWriter writer = new ProtoBufferWriter();
            writer.Write(1, this.Result);
            if(this.HasUploadInterval)
            {
                // Field 2 is written only after UploadInterval was assigned, either directly or by
                // a previous ParseFrom on this instance.
                writer.Write(2, this.UploadInterval);
            }
            return writer.GetProtoBufferBytes();
		}
        
        public void ParseFrom(byte[] buffer)
        {
            ParseFrom(buffer, 0, buffer.Length);
        }
        public void ParseFrom(byte[] buffer, int offset, int size)
        {
            if (buffer == null)
            {
                return;
            }
            ProtoBufferReader reader = new ProtoBufferReader(buffer, offset, size);
			foreach (ProtoBufferObject protoObj in reader.ProtoBufferObjs)
            {
                switch (protoObj.FieldNumber)
                {
                    case 1:
                        this.Result = (int)protoObj.Value;
                        break;
                    case 2:
                        // Assigning through the property sets HasUploadInterval, so a decoded
                        // message reports the interval as present when field 2 was in the buffer
                        // or was set earlier on this instance.
                        this.UploadInterval = (int)protoObj.Value;
                        break;
                    default:
                        break;
                } 
            } 
        }
        
        public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("{");
			sb.Append("Result : " + this.Result + ",");
			if(this.HasUploadInterval)
			{
				// Result 1 with no interval prints "{Result : 1,}", and with interval 30 prints
				// "{Result : 1,UploadInterval : 30}".
				sb.Append("UploadInterval : " + this.UploadInterval);
			}
			sb.Append("}");
            return sb.ToString();
		}
	}

    /// <summary>
    /// Message with a prepayment name, a title, an optional text body and a CanEnterShop flag.
    /// </summary>
    public class CURefillHint : ISendable, IReceiveable
    {
        public CURefillHint()
        {
        }

        /// <summary>
        /// Text is not a constructor argument, so it stays optional and is omitted until a non-null
        /// value is assigned.
        /// </summary>
        public CURefillHint(string prepaymentName, string title, bool canEnterShop)
            : this()
        {
            this.PrepaymentName = prepaymentName;
            this.Title = title;
            this.CanEnterShop = canEnterShop;
        }

        private bool HasPrepaymentName { get; set; }
        private string prepaymentName;
        public string PrepaymentName
        {
            get { return prepaymentName; }
            set
            {
                if (value != null)
                {
                    this.HasPrepaymentName = true;
                    this.prepaymentName = value;
                }
            }
        }

        private bool HasTitle { get; set; }
        private string title;
        public string Title
        {
            get { return title; }
            set
            {
                if (value != null)
                {
                    this.HasTitle = true;
                    this.title = value;
                }
            }
        }

        /// <summary>
        /// The public flag lets receivers distinguish an absent text from one that was sent; an
        /// empty string still counts as present.
        /// </summary>
        public bool HasText { get; private set; } 
        private string text;
        public string Text
        {
            get { return text; }
            set
            {
                if (value != null)
                {
                    this.HasText = true;
                    this.text = value;
                }
            }
        }

        private bool HasCanEnterShop { get; set; }
        private bool canEnterShop;
        /// <summary>
        /// For this bool field, assigning false still marks it present, and GetProtoBufferBytes
        /// writes field 4 whether or not it was assigned.
        /// </summary>
        public bool CanEnterShop
        {
            get { return canEnterShop; }
            set
            {
                HasCanEnterShop = true;
                canEnterShop = value;
            }
        }
        
        public byte[] GetProtoBufferBytes()
        {
            ProtoBufferWriter writer = new ProtoBufferWriter();
            writer.Write(1, this.PrepaymentName);
            writer.Write(2, this.Title);
            if(this.HasText)
            {
                writer.Write(3, this.Text);
            }
            writer.Write(4, this.CanEnterShop);
            return writer.GetProtoBufferBytes();
		}
        
        public void ParseFrom(byte[] buffer)
        {
            ParseFrom(buffer, 0, buffer.Length);
        }
        public void ParseFrom(byte[] buffer, int offset, int size)
        {
            if (buffer == null)
            {
                return;
            }
            ProtoBufferReader reader = new ProtoBufferReader(buffer, offset, size);
			foreach (ProtoBufferObject protoObj in reader.ProtoBufferObjs)
            {
                switch (protoObj.FieldNumber)
                {
                    case 1:
                        this.PrepaymentName = (string)protoObj.Value;
                        break;
                    case 2:
                        this.Title = (string)protoObj.Value;
                        break;
                    case 3:
                        this.Text = (string)protoObj.Value;
                        break;
                    case 4:
                        // The (bool) unbox requires the reader to yield a boxed bool for field 4,
                        // otherwise InvalidCastException is thrown.
                        this.CanEnterShop = (bool)protoObj.Value;
                        break;
                    default:
                        break;
                } 
            } 
        }
        
        public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("{");
			sb.Append("PrepaymentName : " + this.PrepaymentName + ",");
			sb.Append("Title : " + this.Title + ",");
			if(this.HasText)
			{
				sb.Append("Text : " + this.Text + ",");
			}
			// With Text unset, PrepaymentName "p", Title "t" and CanEnterShop true print
			// "{PrepaymentName : p,Title : t,CanEnterShop : True}". The bool renders as True or
			// False.
			sb.Append("CanEnterShop : " + this.CanEnterShop);
			sb.Append("}");
            return sb.ToString();
		}
	}

    /// <summary>
    /// Search response whose result is itself a nested MsgResult message, with an optional nested
    /// UserBase.
    /// </summary>
    public class CUSearchUserResult : ISendable, IReceiveable
    {
        public CUSearchUserResult()
        {
        }

        /// <summary>
        /// Passing null leaves Result unset, because the setter ignores null.
        /// </summary>
        public CUSearchUserResult(MsgResult result)
            : this()
        {
            this.Result = result;
        }

        private bool HasResult { get; set; }
        private MsgResult result;
        public MsgResult Result
        {
            get { return result; }
            set
            {
                if (value != null)
                {
                    this.HasResult = true;
                    this.result = value;
                }
            }
        }

        public bool HasUser { get; private set; } 
        private UserBase user;
        public UserBase User
        {
            get { return user; }
            set
            {
                if (value != null)
                {
                    this.HasUser = true;
                    this.user = value;
                }
            }
        }
        
        public byte[] GetProtoBufferBytes()
        {
            ProtoBufferWriter writer = new ProtoBufferWriter();
            // The MsgResult is handed to the writer without checking HasResult, while the user is
            // sent only when present.
            writer.Write(1, this.Result);
            if(this.HasUser)
            {
				writer.Write(2, this.User);
            }
            return writer.GetProtoBufferBytes();
		}
        
        public void ParseFrom(byte[] buffer)
        {
            ParseFrom(buffer, 0, buffer.Length);
        }
        public void ParseFrom(byte[] buffer, int offset, int size)
        {
            if (buffer == null)
            {
                return;
            }
            ProtoBufferReader reader = new ProtoBufferReader(buffer, offset, size);
			foreach (ProtoBufferObject protoObj in reader.ProtoBufferObjs)
            {
                switch (protoObj.FieldNumber)
                {
                    case 1:
                        // Both nested fields are decoded by handing the field's raw bytes to a new
                        // child instance's ParseFrom. A repeated field 1 replaces the earlier
                        // MsgResult instead of merging into it.
                        this.Result = new MsgResult();
                        this.Result.ParseFrom((byte[])protoObj.Value);
                        break;
                    case 2:
						this.User = new UserBase();
                        this.User.ParseFrom((byte[])protoObj.Value);
                        break;
                    default:
                        break;
                } 
            } 
        }
        
        public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("{");
			// A null Result prints as an empty value, so a default instance gives "{Result : ,}".
			sb.Append("Result : " + this.Result + ",");
			if(this.HasUser)
			{
				sb.Append("User : " + this.User);
			}
			sb.Append("}");
            return sb.ToString();
		}
	}

    /// <summary>
    /// Hint message with a title and an optional text; both are strings, so only non-null
    /// assignments count as present.
    /// </summary>
    public class CUVipHint : ISendable, IReceiveable
    {
        public CUVipHint()
        {
        }

        /// <summary>
        /// Only the title is set here; the text must be assigned separately to be sent.
        /// </summary>
        public CUVipHint(string title)
            : this()
        {
            this.Title = title;
        }

        private bool HasTitle { get; set; }
        private string title;
        public string Title
        {
            get { return title; }
            set
            {
                if (value != null)
                {
                    this.HasTitle = true;
                    this.title = value;
                }
            }
        }

        public bool HasText { get; private set; } 
        private string text;
        public string Text
        {
            get { return text; }
            set
            {
                if (value != null)
                {
                    this.HasText = true;
                    this.text = value;
                }
            }
        }
        
        public byte[] GetProtoBufferBytes()
        {
            ProtoBufferWriter writer = new ProtoBufferWriter();
            writer.Write(1, this.Title);
            if(this.HasText)
            {
                // Field 2 appears in the output only after a non-null Text was assigned.
                writer.Write(2, this.Text);
            }
            return writer.GetProtoBufferBytes();
		}
        
        public void ParseFrom(byte[] buffer)
        {
            ParseFrom(buffer, 0, buffer.Length);
        }
        public void ParseFrom(byte[] buffer, int offset, int size)
        {
            if (buffer == null)
            {
                return;
            }
            ProtoBufferReader reader = new ProtoBufferReader(buffer, offset, size);
			foreach (ProtoBufferObject protoObj in reader.ProtoBufferObjs)
            {
                switch (protoObj.FieldNumber)
                {
                    case 1:
                        this.Title = (string)protoObj.Value;
                        break;
                    case 2:
                        // A second field 2 in the same buffer overwrites the first, because
                        // assignments run in reader order.
                        this.Text = (string)protoObj.Value;
                        break;
                    default:
                        break;
                } 
            } 
        }
        
        public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("{");
			sb.Append("Title : " + this.Title + ",");
			if(this.HasText)
			{
				// Title "VIP" with text "hi" prints "{Title : VIP,Text : hi}", and without text
				// prints "{Title : VIP,}".
				sb.Append("Text : " + this.Text);
			}
			sb.Append("}");
            return sb.ToString();
		}
	}

    /// <summary>
    /// Response carrying only an integer result code in field 1.
    /// </summary>
    public class CancelMatchResult : ISendable, IReceiveable
    {
        public CancelMatchResult()
        {
        }

        public CancelMatchResult(int result)
            : this()
        {
            this.Result = result;
        }

        private bool HasResult { get; set; }
        private int result;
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
            ProtoBufferWriter writer = new ProtoBufferWriter();
            // Written even when Result was never assigned, so a default instance encodes result 0.
            writer.Write(1, this.Result);
            return writer.GetProtoBufferBytes();
		}
        
        public void ParseFrom(byte[] buffer)
        {
            ParseFrom(buffer, 0, buffer.Length);
        }
        public void ParseFrom(byte[] buffer, int offset, int size)
        {
            if (buffer == null)
            {
                return;
            }
            ProtoBufferReader reader = new ProtoBufferReader(buffer, offset, size);
			foreach (ProtoBufferObject protoObj in reader.ProtoBufferObjs)
            {
                switch (protoObj.FieldNumber)
                {
                    case 1:
                        // Any other field number in the input is ignored by the default branch.
                        this.Result = (int)protoObj.Value;
                        break;
                    default:
                        break;
                } 
            } 
        }
        
        public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("{");
			// A default instance renders as "{Result : 0}", with no trailing comma because there
			// is no following field.
			sb.Append("Result : " + this.Result);
			sb.Append("}");
            return sb.ToString();
		}
	}

    /// <summary>
    /// Response with a result code and an optional message string.
    /// </summary>
    public class ChangePrivacyResult : ISendable, IReceiveable
    {
        public ChangePrivacyResult()
        {
        }

        public ChangePrivacyResult(int result)
            : this()
        {
            this.Result = result;
        }

        private bool HasResult { get; set; }
        private int result;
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
        /// HasMsg only turns true on a non-null assignment, so Msg = null neither clears an
        /// existing message nor marks one present.
        /// </summary>
        public bool HasMsg { get; private set; } 
        private string msg;
        public string Msg
        {
            get { return msg; }
            set
            {
                if (value != null)
                {
                    this.HasMsg = true;
                    this.msg = value;
                }
            }
        }
        
        public byte[] GetProtoBufferBytes()
        {
            ProtoBufferWriter writer = new ProtoBufferWriter();
            writer.Write(1, this.Result);
            // An empty string is not null, so Msg = "" still sends field 2.
            if(this.HasMsg)
            {
                writer.Write(2, this.Msg);
            }
            return writer.GetProtoBufferBytes();
		}
        
        public void ParseFrom(byte[] buffer)
        {
            ParseFrom(buffer, 0, buffer.Length);
        }
        public void ParseFrom(byte[] buffer, int offset, int size)
        {
            if (buffer == null)
            {
                return;
            }
            ProtoBufferReader reader = new ProtoBufferReader(buffer, offset, size);
			foreach (ProtoBufferObject protoObj in reader.ProtoBufferObjs)
            {
                switch (protoObj.FieldNumber)
                {
                    case 1:
                        this.Result = (int)protoObj.Value;
                        break;
                    case 2:
                        this.Msg = (string)protoObj.Value;
                        break;
                    default:
                        break;
                } 
            } 
        }
        
        public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("{");
			sb.Append("Result : " + this.Result + ",");
			if(this.HasMsg)
			{
				// Result 2 with Msg "ok" prints "{Result : 2,Msg : ok}".
				sb.Append("Msg : " + this.Msg);
			}
			sb.Append("}");
            return sb.ToString();
		}
	}

    /// <summary>
    /// Carries a single address string in field 1.
    /// </summary>
    public class ChatServerAddr : ISendable, IReceiveable
    {
        public ChatServerAddr()
        {
        }

        public ChatServerAddr(string addr)
            : this()
        {
            this.Addr = addr;
        }

        private bool HasAddr { get; set; }
        private string addr;
        public string Addr
        {
            get { return addr; }
            set
            {
                if (value != null)
                {
                    this.HasAddr = true;
                    this.addr = value;
                }
            }
        }
        
        public byte[] GetProtoBufferBytes()
        {
            ProtoBufferWriter writer = new ProtoBufferWriter();
            // Field 1 is written without checking HasAddr.
            writer.Write(1, this.Addr);
            return writer.GetProtoBufferBytes();
		}
        
        public void ParseFrom(byte[] buffer)
        {
            ParseFrom(buffer, 0, buffer.Length);
        }
        public void ParseFrom(byte[] buffer, int offset, int size)
        {
            if (buffer == null)
            {
                return;
            }
            ProtoBufferReader reader = new ProtoBufferReader(buffer, offset, size);
			foreach (ProtoBufferObject protoObj in reader.ProtoBufferObjs)
            {
                switch (protoObj.FieldNumber)
                {
                    case 1:
                        // A repeated field 1 leaves the last address in place, and a null value
                        // keeps the earlier one.
                        this.Addr = (string)protoObj.Value;
                        break;
                    default:
                        break;
                } 
            } 
        }
        
        public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("{");
			sb.Append("Addr : " + this.Addr);
			sb.Append("}");
            return sb.ToString();
		}
	}

    /// <summary>
    /// Trade query with two trade identifiers and an optional extra string.
    /// </summary>
    public class CheckTrade : ISendable, IReceiveable
    {
        public CheckTrade()
        {
        }

        /// <summary>
        /// Extra is left unset, so field 3 is omitted unless a non-null value is assigned later.
        /// </summary>
        public CheckTrade(string tradeNo, string outerTradeNo)
            : this()
        {
            this.TradeNo = tradeNo;
            this.OuterTradeNo = outerTradeNo;
        }

        private bool HasTradeNo { get; set; }
        private string tradeNo;
        public string TradeNo
        {
            get { return tradeNo; }
            set
            {
                if (value != null)
                {
                    this.HasTradeNo = true;
                    this.tradeNo = value;
                }
            }
        }

        private bool HasOuterTradeNo { get; set; }
        private string outerTradeNo;
        public string OuterTradeNo
        {
            get { return outerTradeNo; }
            set
            {
                if (value != null)
                {
                    this.HasOuterTradeNo = true;
                    this.outerTradeNo = value;
                }
            }
        }

        public bool HasExtra { get; private set; } 
        private string extra;
        public string Extra
        {
            get { return extra; }
            set
            {
                if (value != null)
                {
                    this.HasExtra = true;
                    this.extra = value;
                }
            }
        }
        
        public byte[] GetProtoBufferBytes()
        {
            ProtoBufferWriter writer = new ProtoBufferWriter();
            // TradeNo and OuterTradeNo go out as fields 1 and 2 regardless of their flags, and
            // Extra follows only when present.
            writer.Write(1, this.TradeNo);
            writer.Write(2, this.OuterTradeNo);
            if(this.HasExtra)
            {
                writer.Write(3, this.Extra);
            }
            return writer.GetProtoBufferBytes();
		}
        
        public void ParseFrom(byte[] buffer)
        {
            ParseFrom(buffer, 0, buffer.Length);
        }
        public void ParseFrom(byte[] buffer, int offset, int size)
        {
            if (buffer == null)
            {
                return;
            }
            ProtoBufferReader reader = new ProtoBufferReader(buffer, offset, size);
			foreach (ProtoBufferObject protoObj in reader.ProtoBufferObjs)
            {
                switch (protoObj.FieldNumber)
                {
                    case 1:
                        this.TradeNo = (string)protoObj.Value;
                        break;
                    case 2:
                        this.OuterTradeNo = (string)protoObj.Value;
                        break;
                    case 3:
                        // Field 3 sets HasExtra through the setter, so a parsed instance
                        // re-encodes with Extra included.
                        this.Extra = (string)protoObj.Value;
                        break;
                    default:
                        break;
                } 
            } 
        }
        
        public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("{");
			sb.Append("TradeNo : " + this.TradeNo + ",");
			sb.Append("OuterTradeNo : " + this.OuterTradeNo + ",");
			if(this.HasExtra)
			{
				// With Extra absent, TradeNo "a" and OuterTradeNo "b" print "{TradeNo :
				// a,OuterTradeNo : b,}".
				sb.Append("Extra : " + this.Extra);
			}
			sb.Append("}");
            return sb.ToString();
		}
	}

    /// <summary>
    /// Trade check response. Only Result is written unconditionally; the trade, the currency type,
    /// the added and current currency counts, and the gift are each optional.
    /// </summary>
    public class CheckTradeResult : ISendable, IReceiveable
    {
        public CheckTradeResult()
        {
        }

        public CheckTradeResult(int result)
            : this()
        {
            this.Result = result;
        }

        private bool HasResult { get; set; }
        private int result;
        public int Result
        {
            get { return result; }
            set
            {
                HasResult = true;
                result = value;
            }
        }

        public bool HasTrade { get; private set; } 
        private Trade trade;
        public Trade Trade
        {
            get { return trade; }
            set
            {
                if (value != null)
                {
                    this.HasTrade = true;
                    this.trade = value;
                }
            }
        }

        /// <summary>
        /// Unlike the currency type in BuyCommodity, this one has a public flag and is optional. A
        /// currency type of 0 that was assigned is sent, while an unassigned one is not.
        /// </summary>
        public bool HasCurrencyType { get; private set; } 
        private int currencyType;
        public int CurrencyType
        {
            get { return currencyType; }
            set
            {
                HasCurrencyType = true;
                currencyType = value;
            }
        }

        public bool HasAddedCurrencyCount { get; private set; } 
        /// <summary>
        /// AddedCurrencyCount and CurrentCurrencyCount are longs, matching the (long) unboxes in
        /// ParseFrom cases 4 and 5.
        /// </summary>
        private long addedCurrencyCount;
        public long AddedCurrencyCount
        {
            get { return addedCurrencyCount; }
            set
            {
                HasAddedCurrencyCount = true;
                addedCurrencyCount = value;
            }
        }

        public bool HasCurrentCurrencyCount { get; private set; } 
        private long currentCurrencyCount;
        public long CurrentCurrencyCount
        {
            get { return currentCurrencyCount; }
            set
            {
                HasCurrentCurrencyCount = true;
                currentCurrencyCount = value;
            }
        }

        public bool HasGift { get; private set; } 
        private Gift gift;
        public Gift Gift
        {
            get { return gift; }
            set
            {
                if (value != null)
                {
                    this.HasGift = true;
                    this.gift = value;
                }
            }
        }
        
        public byte[] GetProtoBufferBytes()
        {
            ProtoBufferWriter writer = new ProtoBufferWriter();
            writer.Write(1, this.Result);
            // Each optional field is checked on its own, so any subset of fields 2 to 6 can
            // appear. For example, only Result and Gift gives fields 1 and 6.
            if(this.HasTrade)
            {
				writer.Write(2, this.Trade);
            }
            if(this.HasCurrencyType)
            {
                writer.Write(3, this.CurrencyType);
            }
            if(this.HasAddedCurrencyCount)
            {
                writer.Write(4, this.AddedCurrencyCount);
            }
            if(this.HasCurrentCurrencyCount)
            {
                writer.Write(5, this.CurrentCurrencyCount);
            }
            if(this.HasGift)
            {
				writer.Write(6, this.Gift);
            }
            return writer.GetProtoBufferBytes();
		}
        
        public void ParseFrom(byte[] buffer)
        {
            ParseFrom(buffer, 0, buffer.Length);
        }
        public void ParseFrom(byte[] buffer, int offset, int size)
        {
            if (buffer == null)
            {
                return;
            }
            ProtoBufferReader reader = new ProtoBufferReader(buffer, offset, size);
			foreach (ProtoBufferObject protoObj in reader.ProtoBufferObjs)
            {
                switch (protoObj.FieldNumber)
                {
                    case 1:
                        this.Result = (int)protoObj.Value;
                        break;
                    case 2:
						// Trade and Gift are each rebuilt from their raw bytes in a new instance,
						// discarding any object held before.
						this.Trade = new Trade();
                        this.Trade.ParseFrom((byte[])protoObj.Value);
                        break;
                    case 3:
                        this.CurrencyType = (int)protoObj.Value;
                        break;
                    case 4:
                        this.AddedCurrencyCount = (long)protoObj.Value;
                        break;
                    case 5:
                        this.CurrentCurrencyCount = (long)protoObj.Value;
                        break;
                    case 6:
						this.Gift = new Gift();
                        this.Gift.ParseFrom((byte[])protoObj.Value);
                        break;
                    default:
                        break;
                } 
            } 
        }
        
        public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("{");
			sb.Append("Result : " + this.Result + ",");
			if(this.HasTrade)
			{
				sb.Append("Trade : " + this.Trade + ",");
			}
			if(this.HasCurrencyType)
			{
				sb.Append("CurrencyType : " + this.CurrencyType + ",");
			}
			if(this.HasAddedCurrencyCount)
			{
				sb.Append("AddedCurrencyCount : " + this.AddedCurrencyCount + ",");
			}
			if(this.HasCurrentCurrencyCount)
			{
				sb.Append("CurrentCurrencyCount : " + this.CurrentCurrencyCount + ",");
			}
			if(this.HasGift)
			{
				// Result 0 with only CurrencyType 1 set prints "{Result : 0,CurrencyType : 1,}".
				// Gift is the only segment without a trailing comma.
				sb.Append("Gift : " + this.Gift);
			}
			sb.Append("}");
            return sb.ToString();
		}
	}

    /// <summary>
    /// Request carrying one nickname string in field 1.
    /// </summary>
    public class ChooseNickname : ISendable, IReceiveable
    {
        public ChooseNickname()
        {
        }

        /// <summary>
        /// A null nickname leaves the property unset and HasNickname false.
        /// </summary>
        public ChooseNickname(string nickname)
            : this()
        {
            this.Nickname = nickname;
        }

        private bool HasNickname { get; set; }
        private string nickname;
        public string Nickname
        {
            get { return nickname; }
            set
            {
                if (value != null)
                {
                    this.HasNickname = true;
                    this.nickname = value;
                }
            }
        }
        
        public byte[] GetProtoBufferBytes()
        {
            ProtoBufferWriter writer = new ProtoBufferWriter();
            // Field 1 is written without checking whether a nickname was assigned.
            writer.Write(1, this.Nickname);
            return writer.GetProtoBufferBytes();
		}
        
        public void ParseFrom(byte[] buffer)
        {
            ParseFrom(buffer, 0, buffer.Length);
        }
        public void ParseFrom(byte[] buffer, int offset, int size)
        {
            if (buffer == null)
            {
                return;
            }
            ProtoBufferReader reader = new ProtoBufferReader(buffer, offset, size);
			foreach (ProtoBufferObject protoObj in reader.ProtoBufferObjs)
            {
                switch (protoObj.FieldNumber)
                {
                    case 1:
                        // A null value from the reader is ignored by the setter, keeping the
                        // earlier nickname.
                        this.Nickname = (string)protoObj.Value;
                        break;
                    default:
                        break;
                } 
            } 
        }
        
        public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("{");
			sb.Append("Nickname : " + this.Nickname);
			sb.Append("}");
            return sb.ToString();
		}
	}

    /// <summary>
    /// Response carrying one integer result code.
    /// </summary>
    public class ChooseNicknameResult : ISendable, IReceiveable
    {
        public ChooseNicknameResult()
        {
        }

        public ChooseNicknameResult(int result)
            : this()
        {
            this.Result = result;
        }

        private bool HasResult { get; set; }
        private int result;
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
            ProtoBufferWriter writer = new ProtoBufferWriter();
            // A default instance encodes result 0 in field 1.
            writer.Write(1, this.Result);
            return writer.GetProtoBufferBytes();
		}
        
        public void ParseFrom(byte[] buffer)
        {
            ParseFrom(buffer, 0, buffer.Length);
        }
        public void ParseFrom(byte[] buffer, int offset, int size)
        {
            if (buffer == null)
            {
                return;
            }
            ProtoBufferReader reader = new ProtoBufferReader(buffer, offset, size);
			foreach (ProtoBufferObject protoObj in reader.ProtoBufferObjs)
            {
                switch (protoObj.FieldNumber)
                {
                    case 1:
                        // The result must arrive as a boxed int for this unbox to succeed; other
                        // field numbers are ignored.
                        this.Result = (int)protoObj.Value;
                        break;
                    default:
                        break;
                } 
            } 
        }
        
        public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("{");
			// Prints "{Result : 0}" for a default instance.
			sb.Append("Result : " + this.Result);
			sb.Append("}");
            return sb.ToString();
		}
	}
}
