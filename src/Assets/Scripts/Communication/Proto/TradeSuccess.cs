/*
 * Converts a set of game messages to and from protobuf-style byte arrays using ProtoBufferWriter
 * and ProtoBufferReader. Each class writes its properties under fixed field numbers in
 * GetProtoBufferBytes. ParseFrom walks the reader's decoded objects and assigns each value by its
 * field number, skipping any number it does not know. Property setters raise a Has flag, and where
 * that flag is public it decides whether an optional field is written and printed. Nested messages
 * (MsgResult, Trade) arrive as raw bytes and are parsed into a fresh instance; ToString gives
 * brace-wrapped text for logging.
 */
using System.Collections.Generic;
using ProtoBuffer;

namespace Assets.Scripts.Communication.Proto
{
	/// <summary>
	/// Message with a single int under field 1. It is written on every send, so an instance that
	/// was never set sends 0.
	/// </summary>
	public class TempLeave : ISendable, IReceiveable
	{
	    private int tempLeaveOrNot; 

		public TempLeave() {}
		public TempLeave(int tempLeaveOrNot)
	    {
	          TempLeaveOrNot = tempLeaveOrNot;
	    }	
				
		bool HasTempLeaveOrNot { get; set; }
		public int TempLeaveOrNot
		{
			get { return tempLeaveOrNot; }
	        set
	        {
				HasTempLeaveOrNot = true;
				tempLeaveOrNot = value; 
			}
		}

		public byte[] GetProtoBufferBytes()
		{
	        ProtoBufferWriter writer = new ProtoBufferWriter();
			// Written without checking HasTempLeaveOrNot, so the wire form cannot tell an unset
			// value from an explicit 0.
			writer.Write(1, TempLeaveOrNot);
	        return writer.GetProtoBufferBytes();
		}

		/// <summary>
		/// Parses the whole array by passing offset 0 and the full length to the three-argument
		/// overload.
		/// </summary>
		public void ParseFrom(byte[] buffer)
	    {
	        ParseFrom(buffer, 0, buffer.Length);
	    }

	    public void ParseFrom(byte[] buffer, int offset, int size)
	    {
	        // A null buffer returns early and leaves the current field values as they were.
	        if (buffer == null)
	        {
	            return;
	        }

	        ProtoBufferReader reader = new ProtoBufferReader(buffer, offset, size);
			// Values are assigned in wire order, so if field 1 appears twice the later value wins.
			foreach (ProtoBufferObject protoBufferObj in reader.ProtoBufferObjs)
			{
				int fieldNumber = protoBufferObj.FieldNumber;
				switch (fieldNumber)
				{
					case 1:
						// This is an unboxing cast, so it succeeds only if the reader boxed an int
						// for this field; any other boxed type throws InvalidCastException.
						TempLeaveOrNot = (int)protoBufferObj.Value;
						break;
					default:
						break;
				}
			}
		}

		public override string ToString()
		{
			System.Text.StringBuilder sbResult = new System.Text.StringBuilder();
			sbResult.Append("{");
		
			sbResult.Append("TempLeaveOrNot : " + TempLeaveOrNot);
			sbResult.Append("}");
			return sbResult.ToString();
		}	
	}

	/// <summary>
	/// Message holding a repeated string under field 1; the whole list is the message body.
	/// </summary>
	public class TextChatPresets : ISendable, IReceiveable
	{
	    private List<string> chatMsgList; 

		/// <summary>
		/// The list is created here so ParseFrom can append to it straight away. Because the setter
		/// rejects null, ChatMsgList is never null.
		/// </summary>
		public TextChatPresets() {
		    ChatMsgList = new List<string>();
		}	
				
		public List<string> ChatMsgList
		{
			get { return chatMsgList; }
	        set
	        {
				// Assigning null is silently ignored, which keeps the non-null list invariant that
				// GetProtoBufferBytes, ParseFrom and ToString rely on.
				if (value != null)
				{
					chatMsgList = value; 
				}
			}
		}

		public byte[] GetProtoBufferBytes()
		{
	        ProtoBufferWriter writer = new ProtoBufferWriter();
	        // Each entry becomes its own occurrence of field 1, so an empty list produces a
	        // message with no fields.
	        foreach (string data in ChatMsgList)
	        {
	            writer.Write(1, data);            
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
			foreach (ProtoBufferObject protoBufferObj in reader.ProtoBufferObjs)
			{
				int fieldNumber = protoBufferObj.FieldNumber;
				switch (fieldNumber)
				{
					case 1:
						// Appends rather than replaces. Parsing into an object that already holds
						// ["a"] from a buffer carrying "b" and "c" leaves ["a","b","c"].
						ChatMsgList.Add((string)protoBufferObj.Value);
						break;
					default:
						break;
				}
			}
		}

		public override string ToString()
		{
			System.Text.StringBuilder sbResult = new System.Text.StringBuilder();
			sbResult.Append("{");
		
			sbResult.Append("ChatMsgList : [");
			// Puts commas only between entries, so ["hi","ok"] prints as {ChatMsgList : [hi,ok]}
			// and an empty list prints as {ChatMsgList : []}.
			for (int i = 0; i < ChatMsgList.Count; i++)
			{
				if (i == ChatMsgList.Count - 1)
					sbResult.Append(ChatMsgList[i]);
				else
					sbResult.Append(ChatMsgList[i] + ",");
			}
			sbResult.Append("]");
			sbResult.Append("}");
			return sbResult.ToString();
		}	
	}

	/// <summary>
	/// Request message carrying one string, the username, under field 1.
	/// </summary>
	public class TraceUser : ISendable, IReceiveable
	{
	    private string username; 

		public TraceUser() {}
		public TraceUser(string username)
	    {
	          Username = username;
	    }	
				
		bool HasUsername { get; set; }
		public string Username
		{
			get { return username; }
	        set
	        {
				// Null is ignored, so the previous username and the HasUsername flag both stay as
				// they were.
				if (value != null)
				{
					HasUsername = true;
					username = value; 
				}
			}
		}

		public byte[] GetProtoBufferBytes()
		{
	        ProtoBufferWriter writer = new ProtoBufferWriter();
	        // Written without a HasUsername check, so a never-assigned Username is still passed to
	        // the writer.
	        writer.Write(1, Username);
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
			foreach (ProtoBufferObject protoBufferObj in reader.ProtoBufferObjs)
			{
				int fieldNumber = protoBufferObj.FieldNumber;
				switch (fieldNumber)
				{
					case 1:
						Username = (string)protoBufferObj.Value;
						break;
					default:
						break;
				}
			}
		}

		public override string ToString()
		{
			System.Text.StringBuilder sbResult = new System.Text.StringBuilder();
			sbResult.Append("{");
		
			sbResult.Append("Username : " + Username);
			sbResult.Append("}");
			return sbResult.ToString();
		}	
	}

	/// <summary>
	/// Reply message wrapping one nested MsgResult under field 1.
	/// </summary>
	public class TraceUserResult : ISendable, IReceiveable
	{
	    private MsgResult result; 

		public TraceUserResult() {}
		public TraceUserResult(MsgResult result)
	    {
	          Result = result;
	    }	
				
		bool HasResult { get; set; }
		public MsgResult Result
		{
			get { return result; }
	        set
	        {
				if (value != null)
				{
					HasResult = true;
					result = value; 
				}
			}
		}

		public byte[] GetProtoBufferBytes()
		{
	        ProtoBufferWriter writer = new ProtoBufferWriter();
	        // Passes the MsgResult object itself; encoding it as a nested message is left to the
	        // writer.
	        writer.Write(1, Result);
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
			foreach (ProtoBufferObject protoBufferObj in reader.ProtoBufferObjs)
			{
				int fieldNumber = protoBufferObj.FieldNumber;
				switch (fieldNumber)
				{
					case 1:
						// The nested message arrives as a byte array. A new MsgResult is parsed
						// from it, replacing any earlier Result rather than merging into it.
						Result = new MsgResult();
						Result.ParseFrom((byte[])protoBufferObj.Value);
						break;
					default:
						break;
				}
			}
		}

		public override string ToString()
		{
			System.Text.StringBuilder sbResult = new System.Text.StringBuilder();
			sbResult.Append("{");
		
			// String concatenation calls MsgResult's own ToString, and a null Result contributes
			// empty text.
			sbResult.Append("Result : " + Result);
			sbResult.Append("}");
			return sbResult.ToString();
		}	
	}

	/// <summary>
	/// Message whose fields 1 to 5 are always written and whose fields 6 to 8 (Result, Url, Extra)
	/// are written only once they have been assigned.
	/// </summary>
	public class TradeNoResult : ISendable, IReceiveable
	{
	    private string pname; 
	    private int count; 
	    private int currencyType; 
	    private long currencyCount; 
	    private Trade trade; 
	    private int result; 
	    private string url; 
	    private string extra; 

		public TradeNoResult() {}
		/// <summary>
		/// Sets only the five always-written fields. Result, Url and Extra stay absent until their
		/// properties are set, for example by ParseFrom.
		/// </summary>
		public TradeNoResult(string pname, int count, int currencyType, long currencyCount, Trade trade)
	    {
	          Pname = pname;
	          Count = count;
	          CurrencyType = currencyType;
	          CurrencyCount = currencyCount;
	          Trade = trade;
	    }	
				
		bool HasPname { get; set; }
		public string Pname
		{
			get { return pname; }
	        set
	        {
				if (value != null)
				{
					HasPname = true;
					pname = value; 
				}
			}
		}
					
		bool HasCount { get; set; }
		public int Count
		{
			get { return count; }
	        set
	        {
				HasCount = true;
				count = value; 
			}
		}
					
		bool HasCurrencyType { get; set; }
		public int CurrencyType
		{
			get { return currencyType; }
	        set
	        {
				HasCurrencyType = true;
				currencyType = value; 
			}
		}
					
		bool HasCurrencyCount { get; set; }
		public long CurrencyCount
		{
			get { return currencyCount; }
	        set
	        {
				HasCurrencyCount = true;
				currencyCount = value; 
			}
		}
					
		bool HasTrade { get; set; }
		public Trade Trade
		{
			get { return trade; }
	        set
	        {
				if (value != null)
				{
					HasTrade = true;
					trade = value; 
				}
			}
		}
			
        /// <summary>
        /// A public flag that lets callers tell a received Result of 0 apart from a Result the
        /// sender never included.
        /// </summary>
        public bool HasResult { get; private set; }				
		public int Result
		{
			get { return result; }
	        set
	        {
				HasResult = true;
				result = value; 
			}
		}
		
        public bool HasUrl { get; private set; }				
		public string Url
		{
			get { return url; }
	        set
	        {
				if (value != null)
				{
					HasUrl = true;
					url = value; 
				}
			}
		}
		
        public bool HasExtra { get; private set; }				
		public string Extra
		{
			get { return extra; }
	        set
	        {
				if (value != null)
				{
					HasExtra = true;
					extra = value; 
				}
			}
		}

		public byte[] GetProtoBufferBytes()
		{
	        ProtoBufferWriter writer = new ProtoBufferWriter();
	        writer.Write(1, Pname);
	        writer.Write(2, Count);
	        writer.Write(3, CurrencyType);
	        writer.Write(4, CurrencyCount);
	        writer.Write(5, Trade);
	        // Because the check uses the flag and not the value, an explicitly assigned Result of
	        // 0 is still sent.
	        if (HasResult)
	        {
				writer.Write(6, Result);
			}
	        if (HasUrl)
	        {
				writer.Write(7, Url);
			}
	        if (HasExtra)
	        {
				writer.Write(8, Extra);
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
			foreach (ProtoBufferObject protoBufferObj in reader.ProtoBufferObjs)
			{
				int fieldNumber = protoBufferObj.FieldNumber;
				switch (fieldNumber)
				{
					case 1:
						Pname = (string)protoBufferObj.Value;
						break;
					case 2:
						Count = (int)protoBufferObj.Value;
						break;
					case 3:
						CurrencyType = (int)protoBufferObj.Value;
						break;
					case 4:
						// Field 4 must be boxed as a long for this cast; a boxed int would throw
						// InvalidCastException.
						CurrencyCount = (long)protoBufferObj.Value;
						break;
					case 5:
						// Same nested-message handling as Result in TraceUserResult: a fresh Trade
						// is parsed from the field's bytes.
						Trade = new Trade();
						Trade.ParseFrom((byte[])protoBufferObj.Value);
						break;
					case 6:
						Result = (int)protoBufferObj.Value;
						break;
					case 7:
						Url = (string)protoBufferObj.Value;
						break;
					case 8:
						Extra = (string)protoBufferObj.Value;
						break;
					default:
						break;
				}
			}
		}

		public override string ToString()
		{
			System.Text.StringBuilder sbResult = new System.Text.StringBuilder();
			sbResult.Append("{");
		
			sbResult.Append("Pname : " + Pname + ",");
			sbResult.Append("Count : " + Count + ",");
			sbResult.Append("CurrencyType : " + CurrencyType + ",");
			sbResult.Append("CurrencyCount : " + CurrencyCount + ",");
			sbResult.Append("Trade : " + Trade + ",");
			// Each optional part carries its own trailing comma except Extra. With Url set and
			// Extra absent, the text therefore ends in ",}".
			if (HasResult)
			{
				sbResult.Append("Result : " + Result + ",");
			}
			if (HasUrl)
			{
				sbResult.Append("Url : " + Url + ",");
			}
			if (HasExtra)
			{
				sbResult.Append("Extra : " + Extra);
			}
			sbResult.Append("}");
			return sbResult.ToString();
		}	
	}

	/// <summary>
	/// Message with two ints, NeedRoundCount under field 1 and UserRoundCount under field 2. Both
	/// are written on every send, including when they are zero.
	/// </summary>
	public class TreasureChestData : ISendable, IReceiveable
	{
	    private int needRoundCount; 
	    private int userRoundCount; 

		public TreasureChestData() {}
		public TreasureChestData(int needRoundCount, int userRoundCount)
	    {
	          NeedRoundCount = needRoundCount;
	          UserRoundCount = userRoundCount;
	    }	
				
		bool HasNeedRoundCount { get; set; }
		public int NeedRoundCount
		{
			get { return needRoundCount; }
	        set
	        {
				HasNeedRoundCount = true;
				needRoundCount = value; 
			}
		}
					
		bool HasUserRoundCount { get; set; }
		public int UserRoundCount
		{
			get { return userRoundCount; }
	        set
	        {
				HasUserRoundCount = true;
				userRoundCount = value; 
			}
		}

		public byte[] GetProtoBufferBytes()
		{
	        ProtoBufferWriter writer = new ProtoBufferWriter();
	        // Written in field-number order without checking the private Has flags.
	        writer.Write(1, NeedRoundCount);
	        writer.Write(2, UserRoundCount);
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
			foreach (ProtoBufferObject protoBufferObj in reader.ProtoBufferObjs)
			{
				int fieldNumber = protoBufferObj.FieldNumber;
				switch (fieldNumber)
				{
					case 1:
						NeedRoundCount = (int)protoBufferObj.Value;
						break;
					case 2:
						UserRoundCount = (int)protoBufferObj.Value;
						break;
					default:
						break;
				}
			}
		}

		public override string ToString()
		{
			System.Text.StringBuilder sbResult = new System.Text.StringBuilder();
			sbResult.Append("{");
		
			sbResult.Append("NeedRoundCount : " + NeedRoundCount + ",");
			sbResult.Append("UserRoundCount : " + UserRoundCount);
			sbResult.Append("}");
			return sbResult.ToString();
		}	
	}

	/// <summary>
	/// Message whose only field, Content, is optional. A default instance serializes to a message
	/// with no fields.
	/// </summary>
	public class TreasureChestInfo : ISendable, IReceiveable
	{
	    private string content; 

		public TreasureChestInfo() {}
				
        public bool HasContent { get; private set; }				
		public string Content
		{
			get { return content; }
	        set
	        {
				if (value != null)
				{
					HasContent = true;
					content = value; 
				}
			}
		}

		public byte[] GetProtoBufferBytes()
		{
	        ProtoBufferWriter writer = new ProtoBufferWriter();
	        // Content is written only after a non-null value has been assigned, since the setter
	        // ignores null and leaves HasContent false.
	        if (HasContent)
	        {
				writer.Write(1, Content);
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
			foreach (ProtoBufferObject protoBufferObj in reader.ProtoBufferObjs)
			{
				int fieldNumber = protoBufferObj.FieldNumber;
				switch (fieldNumber)
				{
					case 1:
						Content = (string)protoBufferObj.Value;
						break;
					default:
						break;
				}
			}
		}

		public override string ToString()
		{
			System.Text.StringBuilder sbResult = new System.Text.StringBuilder();
			sbResult.Append("{");
			// An instance without Content prints as "{}".
			if (HasContent)
			{
				sbResult.Append("Content : " + Content);
			}
			sbResult.Append("}");
			return sbResult.ToString();
		}	
	}
}
