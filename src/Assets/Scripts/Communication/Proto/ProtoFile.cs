/*
 * Defines the message classes that turn game and lobby data into a byte payload and back, using
 * the ProtoBufferWriter and ProtoBufferReader helpers. To send, a class builds a writer, writes
 * its fields under fixed field numbers and returns the writer's bytes. To receive, it hands a byte
 * range to a reader and switches on each decoded field's number to copy the value into the
 * matching property, skipping numbers it does not know. Nested messages travel as byte arrays that
 * a fresh child instance parses, and repeated fields are written once per element and appended one
 * at a time on receipt. Property setters keep per-field Has flags, and three classes use them to
 * leave optional fields out of the payload and the debug string.
 */
namespace Assets.Scripts.Communication.Proto
{
    using System;
    using System.Text;
    using System.Collections.Generic;
    using ProtoBuffer;

    //-------------------------------- protoFile ProtoMessages --------------------------------
	/// <summary>
	/// ChatReq
	/// </summary>	
	public class ChatReq : ISendable, IReceiveable
	{
		/// <summary>
		/// Backing value for Actor, carried as field number 1; it stays 0 when no field 1 arrives.
		/// </summary>
		int actor;
		/// <summary>
		/// Backing value for Content, carried as field number 2; it stays null until a non-null
		/// string is assigned.
		/// </summary>
		String content;
		/// <summary>
		/// Leaves both fields at their defaults, which is the state that ParseFrom then fills in.
		/// </summary>
		public ChatReq() 
		{
		}
		/// <summary>
		/// Assigns through the properties instead of the fields so the Has flags are raised too. A
		/// null content leaves Content null and HasContent false.
		/// </summary>
		public ChatReq( int actor, String content)
			: this()
		{
			this.Actor = actor;
			this.Content = content;
		}		
		/// <summary>
		/// The Actor setter raises this on every assignment, including 0, so it separates an
		/// explicit value from the default.
		/// </summary>
		bool HasActor { get; set; }
		public int Actor
		{
			get
			{
				return actor;
			}
			set
			{
				HasActor = true;
				this.actor = value;
			}
		}
		
		/// <summary>
		/// Becomes true only for a non-null string, because the setter below skips null.
		/// </summary>
		bool HasContent { get; set; }
		public String Content
		{
			get
			{
				return content;
			}
			set
			{
				// A null assignment is dropped, so the previous text and flag survive. Content
				// cannot be cleared back to null through this property.
				if (value != null)
				{
					HasContent = true;
					this.content = value;
				}
			}
		}
		
	
		/// <summary>
		/// Passes Actor and then Content to the writer in field-number order, whether or not either
		/// was ever set.
		/// </summary>
		public byte[] GetProtoBufferBytes()
		{
			ProtoBufferWriter stream = new ProtoBufferWriter();
			stream.Write(1, this.Actor);
			
			stream.Write(2, this.Content);
			
			
			return stream.GetProtoBufferBytes();
		}
	
		/// <summary>
		/// Parses the whole array by delegating with offset 0 and the array length.
		/// </summary>
		public void ParseFrom(byte[] buffer)
		{
			this.ParseFrom(buffer, 0, buffer.Length);
		}
		/// <summary>
		/// Decodes size bytes starting at offset and assigns each field found. Fields missing from
		/// the payload keep their current values instead of being reset, so a reused instance can
		/// mix old and new data.
		/// </summary>
		public void ParseFrom(byte[] buffer, int offset, int size)
		{
			// A null buffer leaves the object unchanged and no reader is constructed.
			if (buffer == null)
			{
				return ;
			}
			ProtoBufferReader stream = new ProtoBufferReader(buffer, offset, size);
			// The reader yields decoded fields in sequence; if a number appears twice, the later
			// value overwrites the earlier one.
			foreach(ProtoBufferObject obj in stream.ProtoBufferObjs)
			{
				switch (obj.FieldNumber)
				{
					case 1:
						// Unboxing requires the boxed value to be exactly an int; any other boxed
						// type throws InvalidCastException.
						this.Actor = (int)obj.Value;
						break;
					case 2:
						this.Content = (String)obj.Value;
						break;
					// Unknown field numbers are ignored, so a payload with extra fields still
					// parses.
					default:
						break;
				}
			}
		}
		
		/// <summary>
		/// For Actor 7 and Content "hi" this builds {Actor : 7,Content : hi}. A null Content prints
		/// as nothing after the colon, because concatenating null yields an empty string.
		/// </summary>
		public override string ToString() 
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("{");
			
			
			builder.Append("Actor : " + this.Actor);
			builder.Append(",");
			
			
			
			builder.Append("Content : " + this.Content);
			
			builder.Append("}");
			return builder.ToString();
		}
	}
	
//-------------------------------- protoFile ProtoMessages --------------------------------
	/// <summary>
	/// ICREQ
	/// </summary>	
	public class ICREQ : ISendable, IReceiveable
	{
	
		/// <summary>
		/// Carries no fields, so two instances differ only by their type.
		/// </summary>
		public ICREQ() 
		{
		}
		
	
		/// <summary>
		/// Returns the output of a writer that received no Write calls.
		/// </summary>
		public byte[] GetProtoBufferBytes()
		{
			ProtoBufferWriter stream = new ProtoBufferWriter();
			
			return stream.GetProtoBufferBytes();
		}
	
		public void ParseFrom(byte[] buffer)
		{
			this.ParseFrom(buffer, 0, buffer.Length);
		}
		/// <summary>
		/// Walks the decoded fields only to discard them, because the switch has nothing but a
		/// default branch; a null buffer returns at once.
		/// </summary>
		public void ParseFrom(byte[] buffer, int offset, int size)
		{
			if (buffer == null)
			{
				return ;
			}
			ProtoBufferReader stream = new ProtoBufferReader(buffer, offset, size);
			foreach(ProtoBufferObject obj in stream.ProtoBufferObjs)
			{
				switch (obj.FieldNumber)
				{
					default:
						break;
				}
			}
		}
		
		/// <summary>
		/// Always yields the text {}.
		/// </summary>
		public override string ToString() 
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("{");
			builder.Append("}");
			return builder.ToString();
		}
	}
	
//-------------------------------- protoFile ProtoMessages --------------------------------
	/// <summary>
	/// ICRES
	/// </summary>	
	public class ICRES : ISendable, IReceiveable
	{
	
		/// <summary>
		/// Has no fields, like ICREQ; neither the constructor nor the serializer holds any state.
		/// </summary>
		public ICRES() 
		{
		}
		
	
		/// <summary>
		/// Nothing is written, so the payload is whatever an empty writer returns.
		/// </summary>
		public byte[] GetProtoBufferBytes()
		{
			ProtoBufferWriter stream = new ProtoBufferWriter();
			
			return stream.GetProtoBufferBytes();
		}
	
		public void ParseFrom(byte[] buffer)
		{
			this.ParseFrom(buffer, 0, buffer.Length);
		}
		/// <summary>
		/// Every decoded field falls to the default branch and is dropped, so parsing never changes
		/// the instance.
		/// </summary>
		public void ParseFrom(byte[] buffer, int offset, int size)
		{
			if (buffer == null)
			{
				return ;
			}
			ProtoBufferReader stream = new ProtoBufferReader(buffer, offset, size);
			foreach(ProtoBufferObject obj in stream.ProtoBufferObjs)
			{
				switch (obj.FieldNumber)
				{
					default:
						break;
				}
			}
		}
		
		/// <summary>
		/// Returns the fixed string {}.
		/// </summary>
		public override string ToString() 
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("{");
			builder.Append("}");
			return builder.ToString();
		}
	}
	
//-------------------------------- protoFile ProtoMessages --------------------------------
	/// <summary>
	/// ICRESP
	/// </summary>	
	public class ICRESP : ISendable, IReceiveable
	{
		/// <summary>
		/// Backing value for Result, field number 1.
		/// </summary>
		int result;
		public ICRESP() 
		{
		}
		/// <summary>
		/// Goes through the Result setter so that HasResult becomes true.
		/// </summary>
		public ICRESP( int result)
			: this()
		{
			this.Result = result;
		}		
		bool HasResult { get; set; }
		public int Result
		{
			get
			{
				return result;
			}
			set
			{
				HasResult = true;
				this.result = value;
			}
		}
		
	
		public byte[] GetProtoBufferBytes()
		{
			ProtoBufferWriter stream = new ProtoBufferWriter();
			// Result goes to the writer even if it was never set, in which case its value is 0.
			stream.Write(1, this.Result);
			
			
			return stream.GetProtoBufferBytes();
		}
	
		public void ParseFrom(byte[] buffer)
		{
			this.ParseFrom(buffer, 0, buffer.Length);
		}
		public void ParseFrom(byte[] buffer, int offset, int size)
		{
			if (buffer == null)
			{
				return ;
			}
			ProtoBufferReader stream = new ProtoBufferReader(buffer, offset, size);
			foreach(ProtoBufferObject obj in stream.ProtoBufferObjs)
			{
				switch (obj.FieldNumber)
				{
					case 1:
						// Unboxes the decoded value as an int; a value boxed as another numeric
						// type would throw.
						this.Result = (int)obj.Value;
						break;
					default:
						break;
				}
			}
		}
		
		/// <summary>
		/// Prints Result inside braces for logging, for example {Result : 3,} when Result is 3.
		/// </summary>
		public override string ToString() 
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("{");
			
			
			builder.Append("Result : " + this.Result);
			builder.Append(",");
			
			builder.Append("}");
			return builder.ToString();
		}
	}
	
//-------------------------------- protoFile ProtoMessages --------------------------------
	/// <summary>
	/// JGameEnd
	/// </summary>	
	public class JGameEnd : ISendable, IReceiveable
	{
	
		/// <summary>
		/// Has no fields; the constructor has nothing to set up.
		/// </summary>
		public JGameEnd() 
		{
		}
		
	
		/// <summary>
		/// Returns the bytes of a writer that nothing was written to.
		/// </summary>
		public byte[] GetProtoBufferBytes()
		{
			ProtoBufferWriter stream = new ProtoBufferWriter();
			
			return stream.GetProtoBufferBytes();
		}
	
		public void ParseFrom(byte[] buffer)
		{
			this.ParseFrom(buffer, 0, buffer.Length);
		}
		/// <summary>
		/// Parsing discards every field, so only the buffer's null check has an effect.
		/// </summary>
		public void ParseFrom(byte[] buffer, int offset, int size)
		{
			if (buffer == null)
			{
				return ;
			}
			ProtoBufferReader stream = new ProtoBufferReader(buffer, offset, size);
			foreach(ProtoBufferObject obj in stream.ProtoBufferObjs)
			{
				switch (obj.FieldNumber)
				{
					default:
						break;
				}
			}
		}
		
		/// <summary>
		/// Always returns {}.
		/// </summary>
		public override string ToString() 
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("{");
			builder.Append("}");
			return builder.ToString();
		}
	}
	
//-------------------------------- protoFile ProtoMessages --------------------------------
	/// <summary>
	/// JGameOver
	/// </summary>	
	public class JGameOver : ISendable, IReceiveable
	{
		/// <summary>
		/// Backing value for WinnerSeat, field number 1; its range is not checked here.
		/// </summary>
		int winnerSeat;
		public JGameOver() 
		{
		}
		/// <summary>
		/// Uses the property so that HasWinnerSeat is raised along with the value.
		/// </summary>
		public JGameOver( int winnerSeat)
			: this()
		{
			this.WinnerSeat = winnerSeat;
		}		
		bool HasWinnerSeat { get; set; }
		public int WinnerSeat
		{
			get
			{
				return winnerSeat;
			}
			set
			{
				HasWinnerSeat = true;
				this.winnerSeat = value;
			}
		}
		
	
		public byte[] GetProtoBufferBytes()
		{
			ProtoBufferWriter stream = new ProtoBufferWriter();
			// WinnerSeat is written unconditionally, so a default instance passes 0.
			stream.Write(1, this.WinnerSeat);
			
			
			return stream.GetProtoBufferBytes();
		}
	
		public void ParseFrom(byte[] buffer)
		{
			this.ParseFrom(buffer, 0, buffer.Length);
		}
		public void ParseFrom(byte[] buffer, int offset, int size)
		{
			if (buffer == null)
			{
				return ;
			}
			ProtoBufferReader stream = new ProtoBufferReader(buffer, offset, size);
			foreach(ProtoBufferObject obj in stream.ProtoBufferObjs)
			{
				switch (obj.FieldNumber)
				{
					case 1:
						// The last field-1 occurrence in the payload wins if the number repeats.
						this.WinnerSeat = (int)obj.Value;
						break;
					default:
						break;
				}
			}
		}
		
		/// <summary>
		/// With WinnerSeat 2 this gives {WinnerSeat : 2,}.
		/// </summary>
		public override string ToString() 
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("{");
			
			
			builder.Append("WinnerSeat : " + this.WinnerSeat);
			builder.Append(",");
			
			builder.Append("}");
			return builder.ToString();
		}
	}
	
//-------------------------------- protoFile ProtoMessages --------------------------------
	/// <summary>
	/// JGameSetOver
	/// </summary>	
	public class JGameSetOver : ISendable, IReceiveable
	{
		/// <summary>
		/// The scalar fields below map in declaration order to field numbers 1 to 5 and 7 to 10;
		/// statisList takes number 6.
		/// </summary>
		int winnerSeat;
		int deltaCoins;
		int deltaTotalCoins;
		int victoryNum;
		int setNum;
		/// <summary>
		/// Repeated nested field 6. The default constructor creates the list and the setter refuses
		/// null, so the reference is never null after construction.
		/// </summary>
		List<Statistics> statisList;
		int oldLevel;
		int newLevel;
		int oldLevelGold;
		int newLevelGold;
		/// <summary>
		/// Creating the list here lets ParseFrom call Add without a null check and lets
		/// GetProtoBufferBytes iterate it directly.
		/// </summary>
		public JGameSetOver() 
		{
			this.StatisList = new List<Statistics>();
		}
		/// <summary>
		/// Chains to this() first so that StatisList exists. The list is not a parameter and has to
		/// be filled afterwards through StatisList.
		/// </summary>
		public JGameSetOver( int winnerSeat, int deltaCoins, int deltaTotalCoins, int victoryNum, int setNum, int oldLevel, int newLevel, int oldLevelGold, int newLevelGold)
			: this()
		{
			this.WinnerSeat = winnerSeat;
			this.DeltaCoins = deltaCoins;
			this.DeltaTotalCoins = deltaTotalCoins;
			this.VictoryNum = victoryNum;
			this.SetNum = setNum;
			this.OldLevel = oldLevel;
			this.NewLevel = newLevel;
			this.OldLevelGold = oldLevelGold;
			this.NewLevelGold = newLevelGold;
		}		
		bool HasWinnerSeat { get; set; }
		public int WinnerSeat
		{
			get
			{
				return winnerSeat;
			}
			set
			{
				HasWinnerSeat = true;
				this.winnerSeat = value;
			}
		}
		
		bool HasDeltaCoins { get; set; }
		public int DeltaCoins
		{
			get
			{
				return deltaCoins;
			}
			set
			{
				HasDeltaCoins = true;
				this.deltaCoins = value;
			}
		}
		
		bool HasDeltaTotalCoins { get; set; }
		public int DeltaTotalCoins
		{
			get
			{
				return deltaTotalCoins;
			}
			set
			{
				HasDeltaTotalCoins = true;
				this.deltaTotalCoins = value;
			}
		}
		
		bool HasVictoryNum { get; set; }
		public int VictoryNum
		{
			get
			{
				return victoryNum;
			}
			set
			{
				HasVictoryNum = true;
				this.victoryNum = value;
			}
		}
		
		bool HasSetNum { get; set; }
		public int SetNum
		{
			get
			{
				return setNum;
			}
			set
			{
				HasSetNum = true;
				this.setNum = value;
			}
		}

		/// <summary>
		/// Has no Has flag: an empty list makes no Write calls for field 6. A non-null assignment
		/// replaces the reference, so the caller's list is shared, not copied.
		/// </summary>
		public List<Statistics> StatisList
		{
			get
			{
				return statisList;
			}
			set
			{
				if (value != null)
				{
					this.statisList = value;
				}
			}
		}
		
		bool HasOldLevel { get; set; }
		public int OldLevel
		{
			get
			{
				return oldLevel;
			}
			set
			{
				HasOldLevel = true;
				this.oldLevel = value;
			}
		}
		
		bool HasNewLevel { get; set; }
		public int NewLevel
		{
			get
			{
				return newLevel;
			}
			set
			{
				HasNewLevel = true;
				this.newLevel = value;
			}
		}
		
		bool HasOldLevelGold { get; set; }
		public int OldLevelGold
		{
			get
			{
				return oldLevelGold;
			}
			set
			{
				HasOldLevelGold = true;
				this.oldLevelGold = value;
			}
		}
		
		bool HasNewLevelGold { get; set; }
		public int NewLevelGold
		{
			get
			{
				return newLevelGold;
			}
			set
			{
				HasNewLevelGold = true;
				this.newLevelGold = value;
			}
		}
		
	
		/// <summary>
		/// Writes fields 1 to 10 in ascending order, emitting field 6 once per Statistics element
		/// between SetNum and OldLevel; two entries mean two field-6 writes.
		/// </summary>
		public byte[] GetProtoBufferBytes()
		{
			ProtoBufferWriter stream = new ProtoBufferWriter();
			stream.Write(1, this.WinnerSeat);
			
			stream.Write(2, this.DeltaCoins);
			
			stream.Write(3, this.DeltaTotalCoins);
			
			stream.Write(4, this.VictoryNum);
			
			stream.Write(5, this.SetNum);
			
			foreach(Statistics obj in this.StatisList)
			{
				// Each element goes to the writer as a nested message under the same field number.
				stream.Write(6, obj);
			}
			stream.Write(7, this.OldLevel);
			
			stream.Write(8, this.NewLevel);
			
			stream.Write(9, this.OldLevelGold);
			
			stream.Write(10, this.NewLevelGold);
			
			
			return stream.GetProtoBufferBytes();
		}
	
		public void ParseFrom(byte[] buffer)
		{
			this.ParseFrom(buffer, 0, buffer.Length);
		}
		public void ParseFrom(byte[] buffer, int offset, int size)
		{
			if (buffer == null)
			{
				return ;
			}
			ProtoBufferReader stream = new ProtoBufferReader(buffer, offset, size);
			foreach(ProtoBufferObject obj in stream.ProtoBufferObjs)
			{
				switch (obj.FieldNumber)
				{
					case 1:
						this.WinnerSeat = (int)obj.Value;
						break;
					case 2:
						this.DeltaCoins = (int)obj.Value;
						break;
					case 3:
						this.DeltaTotalCoins = (int)obj.Value;
						break;
					case 4:
						this.VictoryNum = (int)obj.Value;
						break;
					case 5:
						this.SetNum = (int)obj.Value;
						break;
					case 6:
						// Each field-6 occurrence holds one element's bytes. A fresh Statistics
						// parses them, so the list grows by one per occurrence and keeps payload
						// order.
						Statistics _statis = new Statistics();
						_statis.ParseFrom((byte[])obj.Value);
						// Appending without clearing means that a second ParseFrom on the same
						// instance adds to the statistics already present.
						this.StatisList.Add(_statis);
						break;
					case 7:
						this.OldLevel = (int)obj.Value;
						break;
					case 8:
						this.NewLevel = (int)obj.Value;
						break;
					case 9:
						this.OldLevelGold = (int)obj.Value;
						break;
					case 10:
						this.NewLevelGold = (int)obj.Value;
						break;
					default:
						break;
				}
			}
		}
		
		/// <summary>
		/// Prints the fields in field-number order, rendering StatisList elements through their own
		/// ToString.
		/// </summary>
		public override string ToString() 
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("{");
			
			
			builder.Append("WinnerSeat : " + this.WinnerSeat);
			builder.Append(",");
			
			
			
			builder.Append("DeltaCoins : " + this.DeltaCoins);
			builder.Append(",");
			
			
			
			builder.Append("DeltaTotalCoins : " + this.DeltaTotalCoins);
			builder.Append(",");
			
			
			
			builder.Append("VictoryNum : " + this.VictoryNum);
			builder.Append(",");
			
			
			
			builder.Append("SetNum : " + this.SetNum);
			builder.Append(",");
			
			builder.Append("StatisList : " + "[");
			// The last element is appended bare and every earlier one with a trailing comma, so
			// three entries a, b and c print as a,b,c.
			for (int i = 0; i < this.StatisList.Count; i++)
			{
				if (i == this.StatisList.Count - 1)
				{
					builder.Append(this.StatisList[i]);
				}
				else
				{
					builder.Append(this.StatisList[i] + ",");
				}
			}
			builder.Append("]");
			
			
			
			builder.Append("OldLevel : " + this.OldLevel);
			builder.Append(",");
			
			
			
			builder.Append("NewLevel : " + this.NewLevel);
			builder.Append(",");
			
			
			
			builder.Append("OldLevelGold : " + this.OldLevelGold);
			builder.Append(",");
			
			
			
			builder.Append("NewLevelGold : " + this.NewLevelGold);
			
			builder.Append("}");
			return builder.ToString();
		}
	}
	
//-------------------------------- protoFile ProtoMessages --------------------------------
	/// <summary>
	/// JGameStart
	/// </summary>	
	public class JGameStart : ISendable, IReceiveable
	{
		/// <summary>
		/// Backing value for WinnerSeat, field 1.
		/// </summary>
		int winnerSeat;
		/// <summary>
		/// Backing value for PokerId, field 2; the value is passed through as received and not
		/// checked.
		/// </summary>
		int pokerId;
		public JGameStart() 
		{
		}
		/// <summary>
		/// Both values go through their setters, which raises both Has flags.
		/// </summary>
		public JGameStart( int winnerSeat, int pokerId)
			: this()
		{
			this.WinnerSeat = winnerSeat;
			this.PokerId = pokerId;
		}		
		bool HasWinnerSeat { get; set; }
		public int WinnerSeat
		{
			get
			{
				return winnerSeat;
			}
			set
			{
				HasWinnerSeat = true;
				this.winnerSeat = value;
			}
		}
		
		bool HasPokerId { get; set; }
		public int PokerId
		{
			get
			{
				return pokerId;
			}
			set
			{
				HasPokerId = true;
				this.pokerId = value;
			}
		}
		
	
		public byte[] GetProtoBufferBytes()
		{
			ProtoBufferWriter stream = new ProtoBufferWriter();
			stream.Write(1, this.WinnerSeat);
			
			// PokerId follows WinnerSeat, keeping ascending field order.
			stream.Write(2, this.PokerId);
			
			
			return stream.GetProtoBufferBytes();
		}
	
		public void ParseFrom(byte[] buffer)
		{
			this.ParseFrom(buffer, 0, buffer.Length);
		}
		public void ParseFrom(byte[] buffer, int offset, int size)
		{
			if (buffer == null)
			{
				return ;
			}
			ProtoBufferReader stream = new ProtoBufferReader(buffer, offset, size);
			foreach(ProtoBufferObject obj in stream.ProtoBufferObjs)
			{
				switch (obj.FieldNumber)
				{
					case 1:
						this.WinnerSeat = (int)obj.Value;
						break;
					case 2:
						// Unboxes field 2 as an int, the same type the writer was given.
						this.PokerId = (int)obj.Value;
						break;
					default:
						break;
				}
			}
		}
		
		/// <summary>
		/// With WinnerSeat 2 and PokerId 14 this returns {WinnerSeat : 2,PokerId : 14}.
		/// </summary>
		public override string ToString() 
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("{");
			
			
			builder.Append("WinnerSeat : " + this.WinnerSeat);
			builder.Append(",");
			
			
			
			builder.Append("PokerId : " + this.PokerId);
			
			builder.Append("}");
			return builder.ToString();
		}
	}
	
//-------------------------------- protoFile ProtoMessages --------------------------------
	/// <summary>
	/// JGetPokers
	/// </summary>	
	public class JGetPokers : ISendable, IReceiveable
	{
		/// <summary>
		/// Repeated int field 1. The constructor creates it and the setter refuses null.
		/// </summary>
		List<int> poker;
		int myseat;
		int friendseat;
		public JGetPokers() 
		{
			this.Poker = new List<int>();
		}
		/// <summary>
		/// Takes only the scalar fields; Poker starts empty from this() and is filled through the
		/// list itself.
		/// </summary>
		public JGetPokers( int myseat, int friendseat)
			: this()
		{
			this.Myseat = myseat;
			this.Friendseat = friendseat;
		}		
		/// <summary>
		/// Assigning a new non-null list swaps the reference, so later changes to that list show up
		/// here.
		/// </summary>
		public List<int> Poker
		{
			get
			{
				return poker;
			}
			set
			{
				if (value != null)
				{
					this.poker = value;
				}
			}
		}
		
		bool HasMyseat { get; set; }
		public int Myseat
		{
			get
			{
				return myseat;
			}
			set
			{
				HasMyseat = true;
				this.myseat = value;
			}
		}
		
		bool HasFriendseat { get; set; }
		public int Friendseat
		{
			get
			{
				return friendseat;
			}
			set
			{
				HasFriendseat = true;
				this.friendseat = value;
			}
		}
		
	
		public byte[] GetProtoBufferBytes()
		{
			ProtoBufferWriter stream = new ProtoBufferWriter();
			// Each list element is written separately under field number 1, so a three-value list
			// produces three field-1 writes before Myseat.
			foreach(int obj in this.Poker)
			{
				stream.Write(1, obj);
			}
			stream.Write(2, this.Myseat);
			
			stream.Write(3, this.Friendseat);
			
			
			return stream.GetProtoBufferBytes();
		}
	
		public void ParseFrom(byte[] buffer)
		{
			this.ParseFrom(buffer, 0, buffer.Length);
		}
		public void ParseFrom(byte[] buffer, int offset, int size)
		{
			if (buffer == null)
			{
				return ;
			}
			ProtoBufferReader stream = new ProtoBufferReader(buffer, offset, size);
			foreach(ProtoBufferObject obj in stream.ProtoBufferObjs)
			{
				switch (obj.FieldNumber)
				{
					case 1:
						// Each field-1 occurrence appends one value, so the list ends up in the
						// order the values appear in the payload.
						this.Poker.Add((int)obj.Value);
						break;
					case 2:
						this.Myseat = (int)obj.Value;
						break;
					case 3:
						this.Friendseat = (int)obj.Value;
						break;
					default:
						break;
				}
			}
		}
		
		public override string ToString() 
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("{");
			builder.Append("Poker : " + "[");
			// With Poker holding 3, 5 and 9, the loop appends "3," and "5," and then a bare 9,
			// giving Poker : [3,5,9].
			for (int i = 0; i < this.Poker.Count; i++)
			{
				if (i == this.Poker.Count - 1)
				{
					builder.Append(this.Poker[i]);
				}
				else
				{
					builder.Append(this.Poker[i] + ",");
				}
			}
			builder.Append("]");
			
			
			
			builder.Append("Myseat : " + this.Myseat);
			builder.Append(",");
			
			
			
			builder.Append("Friendseat : " + this.Friendseat);
			
			builder.Append("}");
			return builder.ToString();
		}
	}
	
//-------------------------------- protoFile ProtoMessages --------------------------------
	/// <summary>
	/// JGetPokersOk
	/// </summary>	
	public class JGetPokersOk : ISendable, IReceiveable
	{
		/// <summary>
		/// Backing value for Myseat, field 1.
		/// </summary>
		int myseat;
		int friendseat;
		public JGetPokersOk() 
		{
		}
		/// <summary>
		/// Sets both seats through their properties, which raises their Has flags.
		/// </summary>
		public JGetPokersOk( int myseat, int friendseat)
			: this()
		{
			this.Myseat = myseat;
			this.Friendseat = friendseat;
		}		
		bool HasMyseat { get; set; }
		public int Myseat
		{
			get
			{
				return myseat;
			}
			set
			{
				HasMyseat = true;
				this.myseat = value;
			}
		}
		
		bool HasFriendseat { get; set; }
		public int Friendseat
		{
			get
			{
				return friendseat;
			}
			set
			{
				HasFriendseat = true;
				this.friendseat = value;
			}
		}
		
	
		/// <summary>
		/// Writes Myseat and then Friendseat, both unconditionally.
		/// </summary>
		public byte[] GetProtoBufferBytes()
		{
			ProtoBufferWriter stream = new ProtoBufferWriter();
			stream.Write(1, this.Myseat);
			
			stream.Write(2, this.Friendseat);
			
			
			return stream.GetProtoBufferBytes();
		}
	
		public void ParseFrom(byte[] buffer)
		{
			this.ParseFrom(buffer, 0, buffer.Length);
		}
		/// <summary>
		/// Field 1 maps to Myseat and field 2 to Friendseat; this numbering differs from
		/// JGetPokers, where the seats are fields 2 and 3.
		/// </summary>
		public void ParseFrom(byte[] buffer, int offset, int size)
		{
			if (buffer == null)
			{
				return ;
			}
			ProtoBufferReader stream = new ProtoBufferReader(buffer, offset, size);
			foreach(ProtoBufferObject obj in stream.ProtoBufferObjs)
			{
				switch (obj.FieldNumber)
				{
					case 1:
						this.Myseat = (int)obj.Value;
						break;
					case 2:
						this.Friendseat = (int)obj.Value;
						break;
					default:
						break;
				}
			}
		}
		
		/// <summary>
		/// For seats 1 and 3 this gives {Myseat : 1,Friendseat : 3}.
		/// </summary>
		public override string ToString() 
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("{");
			
			
			builder.Append("Myseat : " + this.Myseat);
			builder.Append(",");
			
			
			
			builder.Append("Friendseat : " + this.Friendseat);
			
			builder.Append("}");
			return builder.ToString();
		}
	}
	
//-------------------------------- protoFile ProtoMessages --------------------------------
	/// <summary>
	/// JJianGong
	/// </summary>	
	public class JJianGong : ISendable, IReceiveable
	{
	
		/// <summary>
		/// A field-less message; an instance carries no data.
		/// </summary>
		public JJianGong() 
		{
		}
		
	
		public byte[] GetProtoBufferBytes()
		{
			ProtoBufferWriter stream = new ProtoBufferWriter();
			
			return stream.GetProtoBufferBytes();
		}
	
		public void ParseFrom(byte[] buffer)
		{
			this.ParseFrom(buffer, 0, buffer.Length);
		}
		/// <summary>
		/// Decoded fields are read and thrown away, so the instance is never altered.
		/// </summary>
		public void ParseFrom(byte[] buffer, int offset, int size)
		{
			if (buffer == null)
			{
				return ;
			}
			ProtoBufferReader stream = new ProtoBufferReader(buffer, offset, size);
			foreach(ProtoBufferObject obj in stream.ProtoBufferObjs)
			{
				switch (obj.FieldNumber)
				{
					default:
						break;
				}
			}
		}
		
		/// <summary>
		/// The result is always {}.
		/// </summary>
		public override string ToString() 
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("{");
			builder.Append("}");
			return builder.ToString();
		}
	}
	
//-------------------------------- protoFile ProtoMessages --------------------------------
	/// <summary>
	/// JShowSlideAds
	/// </summary>	
	public class JShowSlideAds : ISendable, IReceiveable
	{
		/// <summary>
		/// Single flag carried in field 1; false until it is set.
		/// </summary>
		bool show;
		public JShowSlideAds() 
		{
		}
		/// <summary>
		/// Routes through Show so that HasShow is raised even for false.
		/// </summary>
		public JShowSlideAds( bool show)
			: this()
		{
			this.Show = show;
		}		
		bool HasShow { get; set; }
		public bool Show
		{
			get
			{
				return show;
			}
			set
			{
				HasShow = true;
				this.show = value;
			}
		}
		
	
		public byte[] GetProtoBufferBytes()
		{
			ProtoBufferWriter stream = new ProtoBufferWriter();
			// The bool goes to the writer unconditionally, so false is passed as well.
			stream.Write(1, this.Show);
			
			
			return stream.GetProtoBufferBytes();
		}
	
		public void ParseFrom(byte[] buffer)
		{
			this.ParseFrom(buffer, 0, buffer.Length);
		}
		public void ParseFrom(byte[] buffer, int offset, int size)
		{
			if (buffer == null)
			{
				return ;
			}
			ProtoBufferReader stream = new ProtoBufferReader(buffer, offset, size);
			foreach(ProtoBufferObject obj in stream.ProtoBufferObjs)
			{
				switch (obj.FieldNumber)
				{
					case 1:
						// The reader must box this field as a bool; an integer box would fail the
						// unboxing cast.
						this.Show = (bool)obj.Value;
						break;
					default:
						break;
				}
			}
		}
		
		public override string ToString() 
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("{");
			
			
			// Prints Show as True or False, the casing that bool.ToString produces.
			builder.Append("Show : " + this.Show);
			
			builder.Append("}");
			return builder.ToString();
		}
	}
	
//-------------------------------- protoFile ProtoMessages --------------------------------
	/// <summary>
	/// JStartChupai
	/// </summary>	
	public class JStartChupai : ISendable, IReceiveable
	{
	
		/// <summary>
		/// Has no fields; the bare constructor is its only setup.
		/// </summary>
		public JStartChupai() 
		{
		}
		
	
		/// <summary>
		/// The writer receives no fields before its bytes are taken.
		/// </summary>
		public byte[] GetProtoBufferBytes()
		{
			ProtoBufferWriter stream = new ProtoBufferWriter();
			
			return stream.GetProtoBufferBytes();
		}
	
		public void ParseFrom(byte[] buffer)
		{
			this.ParseFrom(buffer, 0, buffer.Length);
		}
		/// <summary>
		/// Has only a default branch, so every decoded field is skipped.
		/// </summary>
		public void ParseFrom(byte[] buffer, int offset, int size)
		{
			if (buffer == null)
			{
				return ;
			}
			ProtoBufferReader stream = new ProtoBufferReader(buffer, offset, size);
			foreach(ProtoBufferObject obj in stream.ProtoBufferObjs)
			{
				switch (obj.FieldNumber)
				{
					default:
						break;
				}
			}
		}
		
		/// <summary>
		/// Always returns {}.
		/// </summary>
		public override string ToString() 
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("{");
			builder.Append("}");
			return builder.ToString();
		}
	}
	
//-------------------------------- protoFile ProtoMessages --------------------------------
	/// <summary>
	/// JStartRound
	/// </summary>	
	public class JStartRound : ISendable, IReceiveable
	{
	
		/// <summary>
		/// A message without fields, like JStartChupai.
		/// </summary>
		public JStartRound() 
		{
		}
		
	
		/// <summary>
		/// Serializes to the output of an empty writer.
		/// </summary>
		public byte[] GetProtoBufferBytes()
		{
			ProtoBufferWriter stream = new ProtoBufferWriter();
			
			return stream.GetProtoBufferBytes();
		}
	
		public void ParseFrom(byte[] buffer)
		{
			this.ParseFrom(buffer, 0, buffer.Length);
		}
		/// <summary>
		/// Apart from returning early on a null buffer, parsing has no effect.
		/// </summary>
		public void ParseFrom(byte[] buffer, int offset, int size)
		{
			if (buffer == null)
			{
				return ;
			}
			ProtoBufferReader stream = new ProtoBufferReader(buffer, offset, size);
			foreach(ProtoBufferObject obj in stream.ProtoBufferObjs)
			{
				switch (obj.FieldNumber)
				{
					default:
						break;
				}
			}
		}
		
		/// <summary>
		/// Returns {} regardless of the input.
		/// </summary>
		public override string ToString() 
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("{");
			builder.Append("}");
			return builder.ToString();
		}
	}
	
//-------------------------------- protoFile ProtoMessages --------------------------------
	/// <summary>
	/// JinGong
	/// </summary>	
	public class JinGong : ISendable, IReceiveable
	{
		/// <summary>
		/// Backing value for PokerId, field 1.
		/// </summary>
		int pokerId;
		public JinGong() 
		{
		}
		/// <summary>
		/// Uses the setter so that HasPokerId is set.
		/// </summary>
		public JinGong( int pokerId)
			: this()
		{
			this.PokerId = pokerId;
		}		
		bool HasPokerId { get; set; }
		public int PokerId
		{
			get
			{
				return pokerId;
			}
			set
			{
				HasPokerId = true;
				this.pokerId = value;
			}
		}
		
	
		public byte[] GetProtoBufferBytes()
		{
			ProtoBufferWriter stream = new ProtoBufferWriter();
			// PokerId is written whether or not it was assigned.
			stream.Write(1, this.PokerId);
			
			
			return stream.GetProtoBufferBytes();
		}
	
		public void ParseFrom(byte[] buffer)
		{
			this.ParseFrom(buffer, 0, buffer.Length);
		}
		public void ParseFrom(byte[] buffer, int offset, int size)
		{
			if (buffer == null)
			{
				return ;
			}
			ProtoBufferReader stream = new ProtoBufferReader(buffer, offset, size);
			foreach(ProtoBufferObject obj in stream.ProtoBufferObjs)
			{
				switch (obj.FieldNumber)
				{
					case 1:
						// Unboxes as an int; a repeated field 1 keeps the last value.
						this.PokerId = (int)obj.Value;
						break;
					default:
						break;
				}
			}
		}
		
		/// <summary>
		/// For PokerId 14 this gives {PokerId : 14}.
		/// </summary>
		public override string ToString() 
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("{");
			
			
			builder.Append("PokerId : " + this.PokerId);
			
			builder.Append("}");
			return builder.ToString();
		}
	}
	
//-------------------------------- protoFile ProtoMessages --------------------------------
	/// <summary>
	/// JinGongResult
	/// </summary>	
	public class JinGongResult : ISendable, IReceiveable
	{
		int result;
		/// <summary>
		/// Optional field 2; its value means something only when HasPokerId is true.
		/// </summary>
		int pokerId;
		public JinGongResult() 
		{
		}
		/// <summary>
		/// Takes only Result, so PokerId stays unset and is left out of the payload unless it is
		/// assigned later.
		/// </summary>
		public JinGongResult( int result)
			: this()
		{
			this.Result = result;
		}		
		
		/// <summary>
		/// Public so that callers can tell a received PokerId from the default 0. Only the setter
		/// below raises it, and nothing lowers it again.
		/// </summary>
		public bool HasPokerId { get; private set; }
		public int PokerId
		{
			get
			{
				return pokerId;
			}
			set
			{
				HasPokerId = true;
				this.pokerId = value;
			}
		}
		bool HasResult { get; set; }
		public int Result
		{
			get
			{
				return result;
			}
			set
			{
				HasResult = true;
				this.result = value;
			}
		}
		
	
		public byte[] GetProtoBufferBytes()
		{
			ProtoBufferWriter stream = new ProtoBufferWriter();
			stream.Write(1, this.Result);
			// PokerId is written only after it has been assigned, either directly or by ParseFrom
			// meeting field 2. A payload without field 2 therefore round-trips without it.
			if (this.HasPokerId)
			{
				stream.Write(2, this.PokerId);
			}
			
			return stream.GetProtoBufferBytes();
		}
	
		public void ParseFrom(byte[] buffer)
		{
			this.ParseFrom(buffer, 0, buffer.Length);
		}
		public void ParseFrom(byte[] buffer, int offset, int size)
		{
			if (buffer == null)
			{
				return ;
			}
			ProtoBufferReader stream = new ProtoBufferReader(buffer, offset, size);
			foreach(ProtoBufferObject obj in stream.ProtoBufferObjs)
			{
				switch (obj.FieldNumber)
				{
					case 1:
						this.Result = (int)obj.Value;
						break;
					case 2:
						// Setting through the property raises HasPokerId, so the field is echoed
						// by GetProtoBufferBytes and ToString.
						this.PokerId = (int)obj.Value;
						break;
					default:
						break;
				}
			}
		}
		
		public override string ToString() 
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("{");
			
			
			builder.Append("Result : " + this.Result);
			builder.Append(",");
			
			// For Result 1 with no PokerId the output is {Result : 1,}; with PokerId 12 it is
			// {Result : 1,PokerId : 12}.
			if(this.HasPokerId)
			{
				
				builder.Append("PokerId : " + this.PokerId);
			}
			
			builder.Append("}");
			return builder.ToString();
		}
	}
	
//-------------------------------- protoFile ProtoMessages --------------------------------
	/// <summary>
	/// KickOut
	/// </summary>	
	public class KickOut : ISendable, IReceiveable
	{
		/// <summary>
		/// Backing value for Seat, field 1; the seat index is not range-checked.
		/// </summary>
		int seat;
		public KickOut() 
		{
		}
		/// <summary>
		/// Uses the Seat setter so that HasSeat is raised.
		/// </summary>
		public KickOut( int seat)
			: this()
		{
			this.Seat = seat;
		}		
		bool HasSeat { get; set; }
		public int Seat
		{
			get
			{
				return seat;
			}
			set
			{
				HasSeat = true;
				this.seat = value;
			}
		}
		
	
		public byte[] GetProtoBufferBytes()
		{
			ProtoBufferWriter stream = new ProtoBufferWriter();
			// The seat is always written, even as 0 on a default instance.
			stream.Write(1, this.Seat);
			
			
			return stream.GetProtoBufferBytes();
		}
	
		public void ParseFrom(byte[] buffer)
		{
			this.ParseFrom(buffer, 0, buffer.Length);
		}
		public void ParseFrom(byte[] buffer, int offset, int size)
		{
			if (buffer == null)
			{
				return ;
			}
			ProtoBufferReader stream = new ProtoBufferReader(buffer, offset, size);
			foreach(ProtoBufferObject obj in stream.ProtoBufferObjs)
			{
				switch (obj.FieldNumber)
				{
					case 1:
						// The value is unboxed as an int and stored through the property.
						this.Seat = (int)obj.Value;
						break;
					default:
						break;
				}
			}
		}
		
		/// <summary>
		/// Seat 3 prints as {Seat : 3}.
		/// </summary>
		public override string ToString() 
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("{");
			
			
			builder.Append("Seat : " + this.Seat);
			
			builder.Append("}");
			return builder.ToString();
		}
	}
	
//-------------------------------- protoFile ProtoMessages --------------------------------
	/// <summary>
	/// KickOutResult
	/// </summary>	
	public class KickOutResult : ISendable, IReceiveable
	{
		/// <summary>
		/// Backing value for Result, field 1; what its values mean is defined outside this class.
		/// </summary>
		int result;
		public KickOutResult() 
		{
		}
		/// <summary>
		/// Stores the result through the property so its flag is raised.
		/// </summary>
		public KickOutResult( int result)
			: this()
		{
			this.Result = result;
		}		
		bool HasResult { get; set; }
		public int Result
		{
			get
			{
				return result;
			}
			set
			{
				HasResult = true;
				this.result = value;
			}
		}
		
	
		public byte[] GetProtoBufferBytes()
		{
			ProtoBufferWriter stream = new ProtoBufferWriter();
			// Result is written unconditionally.
			stream.Write(1, this.Result);
			
			
			return stream.GetProtoBufferBytes();
		}
	
		public void ParseFrom(byte[] buffer)
		{
			this.ParseFrom(buffer, 0, buffer.Length);
		}
		public void ParseFrom(byte[] buffer, int offset, int size)
		{
			if (buffer == null)
			{
				return ;
			}
			ProtoBufferReader stream = new ProtoBufferReader(buffer, offset, size);
			foreach(ProtoBufferObject obj in stream.ProtoBufferObjs)
			{
				switch (obj.FieldNumber)
				{
					case 1:
						// A repeated field 1 leaves the last value seen.
						this.Result = (int)obj.Value;
						break;
					default:
						break;
				}
			}
		}
		
		/// <summary>
		/// Renders as {Result : n} with no trailing comma.
		/// </summary>
		public override string ToString() 
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("{");
			
			
			builder.Append("Result : " + this.Result);
			
			builder.Append("}");
			return builder.ToString();
		}
	}
	
//-------------------------------- protoFile ProtoMessages --------------------------------
	/// <summary>
	/// LeaveHallResult
	/// </summary>	
	public class LeaveHallResult : ISendable, IReceiveable
	{
		/// <summary>
		/// Backing value for Result, field 1.
		/// </summary>
		int result;
		public LeaveHallResult() 
		{
		}
		/// <summary>
		/// Goes through the setter, which raises HasResult.
		/// </summary>
		public LeaveHallResult( int result)
			: this()
		{
			this.Result = result;
		}		
		bool HasResult { get; set; }
		public int Result
		{
			get
			{
				return result;
			}
			set
			{
				HasResult = true;
				this.result = value;
			}
		}
		
	
		public byte[] GetProtoBufferBytes()
		{
			ProtoBufferWriter stream = new ProtoBufferWriter();
			// Writes the single field regardless of whether it was set.
			stream.Write(1, this.Result);
			
			
			return stream.GetProtoBufferBytes();
		}
	
		public void ParseFrom(byte[] buffer)
		{
			this.ParseFrom(buffer, 0, buffer.Length);
		}
		public void ParseFrom(byte[] buffer, int offset, int size)
		{
			if (buffer == null)
			{
				return ;
			}
			ProtoBufferReader stream = new ProtoBufferReader(buffer, offset, size);
			foreach(ProtoBufferObject obj in stream.ProtoBufferObjs)
			{
				switch (obj.FieldNumber)
				{
					case 1:
						// Unboxes as an int; other numbers are ignored by the default branch.
						this.Result = (int)obj.Value;
						break;
					default:
						break;
				}
			}
		}
		
		/// <summary>
		/// Result 0 prints as {Result : 0}.
		/// </summary>
		public override string ToString() 
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("{");
			
			
			builder.Append("Result : " + this.Result);
			
			builder.Append("}");
			return builder.ToString();
		}
	}
	
//-------------------------------- protoFile ProtoMessages --------------------------------
	/// <summary>
	/// LeaveRoomResult
	/// </summary>	
	public class LeaveRoomResult : ISendable, IReceiveable
	{
		int result;
		/// <summary>
		/// Repeated nested field 2, holding Room messages.
		/// </summary>
		List<Room> roomList;
		/// <summary>
		/// Allocates RoomList so it is never null; the other constructor also runs this one through
		/// this().
		/// </summary>
		public LeaveRoomResult() 
		{
			this.RoomList = new List<Room>();
		}
		public LeaveRoomResult( int result)
			: this()
		{
			this.Result = result;
		}		
		bool HasResult { get; set; }
		public int Result
		{
			get
			{
				return result;
			}
			set
			{
				HasResult = true;
				this.result = value;
			}
		}
		
		/// <summary>
		/// A non-null assignment replaces the list reference without copying, and null is ignored.
		/// </summary>
		public List<Room> RoomList
		{
			get
			{
				return roomList;
			}
			set
			{
				if (value != null)
				{
					this.roomList = value;
				}
			}
		}
		
	
		public byte[] GetProtoBufferBytes()
		{
			ProtoBufferWriter stream = new ProtoBufferWriter();
			stream.Write(1, this.Result);
			
			// Each Room is written as its own field-2 entry after Result; an empty list adds
			// nothing.
			foreach(Room obj in this.RoomList)
			{
				stream.Write(2, obj);
			}
			
			return stream.GetProtoBufferBytes();
		}
	
		public void ParseFrom(byte[] buffer)
		{
			this.ParseFrom(buffer, 0, buffer.Length);
		}
		public void ParseFrom(byte[] buffer, int offset, int size)
		{
			if (buffer == null)
			{
				return ;
			}
			ProtoBufferReader stream = new ProtoBufferReader(buffer, offset, size);
			foreach(ProtoBufferObject obj in stream.ProtoBufferObjs)
			{
				switch (obj.FieldNumber)
				{
					case 1:
						this.Result = (int)obj.Value;
						break;
					case 2:
						// A fresh Room parses the nested bytes, so entries never share state. The
						// cast expects the reader to deliver nested messages as byte[].
						Room _room = new Room();
						_room.ParseFrom((byte[])obj.Value);
						this.RoomList.Add(_room);
						break;
					default:
						break;
				}
			}
		}
		
		public override string ToString() 
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("{");
			
			
			builder.Append("Result : " + this.Result);
			builder.Append(",");
			
			builder.Append("RoomList : " + "[");
			// Rooms print through Room.ToString inside brackets, separated by commas.
			for (int i = 0; i < this.RoomList.Count; i++)
			{
				if (i == this.RoomList.Count - 1)
				{
					builder.Append(this.RoomList[i]);
				}
				else
				{
					builder.Append(this.RoomList[i] + ",");
				}
			}
			builder.Append("]");
			
			
			builder.Append("}");
			return builder.ToString();
		}
	}
	
//-------------------------------- protoFile ProtoMessages --------------------------------
	/// <summary>
	/// LeaveTableResult
	/// </summary>	
	public class LeaveTableResult : ISendable, IReceiveable
	{
		int result;
		/// <summary>
		/// Repeated nested field 2, holding Table messages.
		/// </summary>
		List<Table> tableList;
		/// <summary>
		/// Creates TableList up front so that the serializer, parser and ToString can use it
		/// without checks.
		/// </summary>
		public LeaveTableResult() 
		{
			this.TableList = new List<Table>();
		}
		/// <summary>
		/// Result alone is set; tables are added afterwards through TableList.
		/// </summary>
		public LeaveTableResult( int result)
			: this()
		{
			this.Result = result;
		}		
		bool HasResult { get; set; }
		public int Result
		{
			get
			{
				return result;
			}
			set
			{
				HasResult = true;
				this.result = value;
			}
		}
		
		/// <summary>
		/// Refuses null, which keeps the invariant that TableList is always a list.
		/// </summary>
		public List<Table> TableList
		{
			get
			{
				return tableList;
			}
			set
			{
				if (value != null)
				{
					this.tableList = value;
				}
			}
		}
		
	
		public byte[] GetProtoBufferBytes()
		{
			ProtoBufferWriter stream = new ProtoBufferWriter();
			stream.Write(1, this.Result);
			
			// Writes one field-2 entry per table, in list order.
			foreach(Table obj in this.TableList)
			{
				stream.Write(2, obj);
			}
			
			return stream.GetProtoBufferBytes();
		}
	
		public void ParseFrom(byte[] buffer)
		{
			this.ParseFrom(buffer, 0, buffer.Length);
		}
		public void ParseFrom(byte[] buffer, int offset, int size)
		{
			if (buffer == null)
			{
				return ;
			}
			ProtoBufferReader stream = new ProtoBufferReader(buffer, offset, size);
			foreach(ProtoBufferObject obj in stream.ProtoBufferObjs)
			{
				switch (obj.FieldNumber)
				{
					case 1:
						this.Result = (int)obj.Value;
						break;
					case 2:
						// Each field-2 occurrence becomes a new Table that parses its own byte
						// slice and is appended, so two occurrences yield two tables.
						Table _table = new Table();
						_table.ParseFrom((byte[])obj.Value);
						this.TableList.Add(_table);
						break;
					default:
						break;
				}
			}
		}
		
		public override string ToString() 
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("{");
			
			
			builder.Append("Result : " + this.Result);
			builder.Append(",");
			
			builder.Append("TableList : " + "[");
			// Tables are joined by commas with no comma after the last one.
			for (int i = 0; i < this.TableList.Count; i++)
			{
				if (i == this.TableList.Count - 1)
				{
					builder.Append(this.TableList[i]);
				}
				else
				{
					builder.Append(this.TableList[i] + ",");
				}
			}
			builder.Append("]");
			
			
			builder.Append("}");
			return builder.ToString();
		}
	}
	
//-------------------------------- protoFile ProtoMessages --------------------------------
	/// <summary>
	/// Level
	/// </summary>	
	public class Level : ISendable, IReceiveable
	{
		int levelNum;
		/// <summary>
		/// Field 2; stays null, with HasLevelName false, until a non-null string arrives.
		/// </summary>
		String levelName;
		/// <summary>
		/// Field 3, a 64-bit value. ParseFrom unboxes it as a long, so the reader must box it as a
		/// long and not as an int.
		/// </summary>
		long minExp;
		public Level() 
		{
		}
		/// <summary>
		/// All three values pass through setters; a null levelName is ignored and leaves the name
		/// unset.
		/// </summary>
		public Level( int levelNum, String levelName, long minExp)
			: this()
		{
			this.LevelNum = levelNum;
			this.LevelName = levelName;
			this.MinExp = minExp;
		}		
		bool HasLevelNum { get; set; }
		public int LevelNum
		{
			get
			{
				return levelNum;
			}
			set
			{
				HasLevelNum = true;
				this.levelNum = value;
			}
		}
		
		bool HasLevelName { get; set; }
		public String LevelName
		{
			get
			{
				return levelName;
			}
			set
			{
				if (value != null)
				{
					HasLevelName = true;
					this.levelName = value;
				}
			}
		}
		
		bool HasMinExp { get; set; }
		public long MinExp
		{
			get
			{
				return minExp;
			}
			set
			{
				HasMinExp = true;
				this.minExp = value;
			}
		}
		
	
		/// <summary>
		/// Writes the number, the name and the minimum in field order, all unconditionally.
		/// </summary>
		public byte[] GetProtoBufferBytes()
		{
			ProtoBufferWriter stream = new ProtoBufferWriter();
			stream.Write(1, this.LevelNum);
			
			stream.Write(2, this.LevelName);
			
			stream.Write(3, this.MinExp);
			
			
			return stream.GetProtoBufferBytes();
		}
	
		public void ParseFrom(byte[] buffer)
		{
			this.ParseFrom(buffer, 0, buffer.Length);
		}
		public void ParseFrom(byte[] buffer, int offset, int size)
		{
			if (buffer == null)
			{
				return ;
			}
			ProtoBufferReader stream = new ProtoBufferReader(buffer, offset, size);
			foreach(ProtoBufferObject obj in stream.ProtoBufferObjs)
			{
				switch (obj.FieldNumber)
				{
					case 1:
						this.LevelNum = (int)obj.Value;
						break;
					case 2:
						this.LevelName = (String)obj.Value;
						break;
					case 3:
						// The long cast matches the type handed to the writer in
						// GetProtoBufferBytes.
						this.MinExp = (long)obj.Value;
						break;
					default:
						break;
				}
			}
		}
		
		/// <summary>
		/// LevelNum 2, LevelName B and MinExp 500 print as {LevelNum : 2,LevelName : B,MinExp :
		/// 500}.
		/// </summary>
		public override string ToString() 
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("{");
			
			
			builder.Append("LevelNum : " + this.LevelNum);
			builder.Append(",");
			
			
			
			builder.Append("LevelName : " + this.LevelName);
			builder.Append(",");
			
			
			
			builder.Append("MinExp : " + this.MinExp);
			
			builder.Append("}");
			return builder.ToString();
		}
	}
	
//-------------------------------- protoFile ProtoMessages --------------------------------
	/// <summary>
	/// LevelUp
	/// </summary>	
	public class LevelUp : ISendable, IReceiveable
	{
		/// <summary>
		/// Backing value for CurrentLevel, field 1.
		/// </summary>
		int currentLevel;
		public LevelUp() 
		{
		}
		/// <summary>
		/// Assigns through the property so that HasCurrentLevel becomes true.
		/// </summary>
		public LevelUp( int currentLevel)
			: this()
		{
			this.CurrentLevel = currentLevel;
		}		
		bool HasCurrentLevel { get; set; }
		public int CurrentLevel
		{
			get
			{
				return currentLevel;
			}
			set
			{
				HasCurrentLevel = true;
				this.currentLevel = value;
			}
		}
		
	
		public byte[] GetProtoBufferBytes()
		{
			ProtoBufferWriter stream = new ProtoBufferWriter();
			// The level is always written.
			stream.Write(1, this.CurrentLevel);
			
			
			return stream.GetProtoBufferBytes();
		}
	
		public void ParseFrom(byte[] buffer)
		{
			this.ParseFrom(buffer, 0, buffer.Length);
		}
		public void ParseFrom(byte[] buffer, int offset, int size)
		{
			if (buffer == null)
			{
				return ;
			}
			ProtoBufferReader stream = new ProtoBufferReader(buffer, offset, size);
			foreach(ProtoBufferObject obj in stream.ProtoBufferObjs)
			{
				switch (obj.FieldNumber)
				{
					case 1:
						// The decoded value is unboxed as an int.
						this.CurrentLevel = (int)obj.Value;
						break;
					default:
						break;
				}
			}
		}
		
		/// <summary>
		/// Level 5 prints as {CurrentLevel : 5}.
		/// </summary>
		public override string ToString() 
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("{");
			
			
			builder.Append("CurrentLevel : " + this.CurrentLevel);
			
			builder.Append("}");
			return builder.ToString();
		}
	}
	
//-------------------------------- protoFile ProtoMessages --------------------------------
	/// <summary>
	/// LoginRewardConfig
	/// </summary>	
	public class LoginRewardConfig : ISendable, IReceiveable
	{
		int myLoginDays;
		/// <summary>
		/// Repeated int field 2, created by the default constructor and never null afterwards.
		/// </summary>
		List<int> rewardMoneyList;
		int todayVipExtraMoney;
		/// <summary>
		/// Repeated int field 4, also created up front; it is kept apart from RewardMoneyList only
		/// by its field number.
		/// </summary>
		List<int> dayRewardStateList;
		int todayVipRewardState;
		/// <summary>
		/// Both lists are allocated here because ParseFrom appends to them directly.
		/// </summary>
		public LoginRewardConfig() 
		{
			this.RewardMoneyList = new List<int>();
			this.DayRewardStateList = new List<int>();
		}
		/// <summary>
		/// The two lists are not parameters and start empty from this().
		/// </summary>
		public LoginRewardConfig( int myLoginDays, int todayVipExtraMoney, int todayVipRewardState)
			: this()
		{
			this.MyLoginDays = myLoginDays;
			this.TodayVipExtraMoney = todayVipExtraMoney;
			this.TodayVipRewardState = todayVipRewardState;
		}		
		bool HasMyLoginDays { get; set; }
		public int MyLoginDays
		{
			get
			{
				return myLoginDays;
			}
			set
			{
				HasMyLoginDays = true;
				this.myLoginDays = value;
			}
		}
		
		public List<int> RewardMoneyList
		{
			get
			{
				return rewardMoneyList;
			}
			set
			{
				if (value != null)
				{
					this.rewardMoneyList = value;
				}
			}
		}
		
		bool HasTodayVipExtraMoney { get; set; }
		public int TodayVipExtraMoney
		{
			get
			{
				return todayVipExtraMoney;
			}
			set
			{
				HasTodayVipExtraMoney = true;
				this.todayVipExtraMoney = value;
			}
		}
		
		/// <summary>
		/// Replacing this list shares the caller's instance; null is rejected.
		/// </summary>
		public List<int> DayRewardStateList
		{
			get
			{
				return dayRewardStateList;
			}
			set
			{
				if (value != null)
				{
					this.dayRewardStateList = value;
				}
			}
		}
		
		bool HasTodayVipRewardState { get; set; }
		public int TodayVipRewardState
		{
			get
			{
				return todayVipRewardState;
			}
			set
			{
				HasTodayVipRewardState = true;
				this.todayVipRewardState = value;
			}
		}
		
	
		/// <summary>
		/// Interleaves scalars and lists by field number: 1, every field-2 value, 3, every field-4
		/// value, then 5. With RewardMoneyList holding 100 and 200, the writer sees field 2 twice
		/// in that order.
		/// </summary>
		public byte[] GetProtoBufferBytes()
		{
			ProtoBufferWriter stream = new ProtoBufferWriter();
			stream.Write(1, this.MyLoginDays);
			
			foreach(int obj in this.RewardMoneyList)
			{
				stream.Write(2, obj);
			}
			stream.Write(3, this.TodayVipExtraMoney);
			
			foreach(int obj in this.DayRewardStateList)
			{
				stream.Write(4, obj);
			}
			stream.Write(5, this.TodayVipRewardState);
			
			
			return stream.GetProtoBufferBytes();
		}
	
		public void ParseFrom(byte[] buffer)
		{
			this.ParseFrom(buffer, 0, buffer.Length);
		}
		public void ParseFrom(byte[] buffer, int offset, int size)
		{
			if (buffer == null)
			{
				return ;
			}
			ProtoBufferReader stream = new ProtoBufferReader(buffer, offset, size);
			foreach(ProtoBufferObject obj in stream.ProtoBufferObjs)
			{
				switch (obj.FieldNumber)
				{
					case 1:
						this.MyLoginDays = (int)obj.Value;
						break;
					case 2:
						this.RewardMoneyList.Add((int)obj.Value);
						break;
					case 3:
						this.TodayVipExtraMoney = (int)obj.Value;
						break;
					case 4:
						// Fields 2 and 4 are both repeated ints told apart only by number, so
						// swapping these case labels would route values into the wrong list.
						this.DayRewardStateList.Add((int)obj.Value);
						break;
					case 5:
						this.TodayVipRewardState = (int)obj.Value;
						break;
					default:
						break;
				}
			}
		}
		
		public override string ToString() 
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("{");
			
			
			builder.Append("MyLoginDays : " + this.MyLoginDays);
			builder.Append(",");
			
			builder.Append("RewardMoneyList : " + "[");
			// Each list prints in brackets, followed by a comma before the next scalar.
			for (int i = 0; i < this.RewardMoneyList.Count; i++)
			{
				if (i == this.RewardMoneyList.Count - 1)
				{
					builder.Append(this.RewardMoneyList[i]);
				}
				else
				{
					builder.Append(this.RewardMoneyList[i] + ",");
				}
			}
			builder.Append("]");
			builder.Append(",");
			
			
			builder.Append("TodayVipExtraMoney : " + this.TodayVipExtraMoney);
			builder.Append(",");
			
			builder.Append("DayRewardStateList : " + "[");
			for (int i = 0; i < this.DayRewardStateList.Count; i++)
			{
				if (i == this.DayRewardStateList.Count - 1)
				{
					builder.Append(this.DayRewardStateList[i]);
				}
				else
				{
					builder.Append(this.DayRewardStateList[i] + ",");
				}
			}
			builder.Append("]");
			builder.Append(",");
			
			
			builder.Append("TodayVipRewardState : " + this.TodayVipRewardState);
			
			builder.Append("}");
			return builder.ToString();
		}
	}
	
//-------------------------------- protoFile ProtoMessages --------------------------------
	/// <summary>
	/// Mail
	/// </summary>	
	public class Mail : ISendable, IReceiveable
	{
		/// <summary>
		/// Field 1. Like every string field here, it ignores null assignments.
		/// </summary>
		String mailId;
		String sender;
		String receiver;
		String title;
		String content;
		/// <summary>
		/// Field 6, an int; the values it may take are not checked here.
		/// </summary>
		int readOrNot;
		/// <summary>
		/// Field 7, a 64-bit value written as a long and unboxed as a long.
		/// </summary>
		long time;
		bool withGift;
		/// <summary>
		/// Optional nested field 9; it stays null until a Gift is assigned or parsed.
		/// </summary>
		Gift gift;
		public Mail() 
		{
		}
		/// <summary>
		/// Covers every field except Content and Gift, the two optional ones, which stay unset and
		/// so stay out of the payload until they are assigned.
		/// </summary>
		public Mail( String mailId, String sender, String receiver, String title, int readOrNot, long time, bool withGift)
			: this()
		{
			this.MailId = mailId;
			this.Sender = sender;
			this.Receiver = receiver;
			this.Title = title;
			this.ReadOrNot = readOrNot;
			this.Time = time;
			this.WithGift = withGift;
		}		
		bool HasMailId { get; set; }
		public String MailId
		{
			get
			{
				return mailId;
			}
			set
			{
				if (value != null)
				{
					HasMailId = true;
					this.mailId = value;
				}
			}
		}
		
		bool HasSender { get; set; }
		public String Sender
		{
			get
			{
				return sender;
			}
			set
			{
				if (value != null)
				{
					HasSender = true;
					this.sender = value;
				}
			}
		}
		
		bool HasReceiver { get; set; }
		public String Receiver
		{
			get
			{
				return receiver;
			}
			set
			{
				if (value != null)
				{
					HasReceiver = true;
					this.receiver = value;
				}
			}
		}
		
		bool HasTitle { get; set; }
		public String Title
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
					this.title = value;
				}
			}
		}
		
		/// <summary>
		/// Public with a private setter. It becomes true only when a non-null Content is assigned,
		/// and it then controls field 5 in both serialization and ToString.
		/// </summary>
		public bool HasContent { get; private set; }
		public String Content
		{
			get
			{
				return content;
			}
			set
			{
				if (value != null)
				{
					HasContent = true;
					this.content = value;
				}
			}
		}
		
		bool HasReadOrNot { get; set; }
		public int ReadOrNot
		{
			get
			{
				return readOrNot;
			}
			set
			{
				HasReadOrNot = true;
				this.readOrNot = value;
			}
		}
		
		bool HasTime { get; set; }
		public long Time
		{
			get
			{
				return time;
			}
			set
			{
				HasTime = true;
				this.time = value;
			}
		}
		
		bool HasWithGift { get; set; }
		public bool WithGift
		{
			get
			{
				return withGift;
			}
			set
			{
				HasWithGift = true;
				this.withGift = value;
			}
		}
		
		/// <summary>
		/// Follows the same pattern for Gift: true only after a non-null Gift has been set.
		/// </summary>
		public bool HasGift { get; private set; }
		public Gift Gift
		{
			get
			{
				return gift;
			}
			set
			{
				if (value != null)
				{
					HasGift = true;
					this.gift = value;
				}
			}
		}
		
	
		/// <summary>
		/// Fields 1 to 4 and 6 to 8 are always written, while 5 and 9 are written only when their
		/// Has flags are true. A mail with no body and no gift makes seven Write calls.
		/// </summary>
		public byte[] GetProtoBufferBytes()
		{
			ProtoBufferWriter stream = new ProtoBufferWriter();
			stream.Write(1, this.MailId);
			
			stream.Write(2, this.Sender);
			
			stream.Write(3, this.Receiver);
			
			stream.Write(4, this.Title);
			
			if (this.HasContent)
			{
				stream.Write(5, this.Content);
			}
			
			stream.Write(6, this.ReadOrNot);
			
			stream.Write(7, this.Time);
			
			stream.Write(8, this.WithGift);
			
			if (this.HasGift)
			{
				// The Gift goes to the writer as a nested message.
				stream.Write(9, this.Gift);
			}
			
			
			return stream.GetProtoBufferBytes();
		}
	
		public void ParseFrom(byte[] buffer)
		{
			this.ParseFrom(buffer, 0, buffer.Length);
		}
		public void ParseFrom(byte[] buffer, int offset, int size)
		{
			if (buffer == null)
			{
				return ;
			}
			ProtoBufferReader stream = new ProtoBufferReader(buffer, offset, size);
			foreach(ProtoBufferObject obj in stream.ProtoBufferObjs)
			{
				switch (obj.FieldNumber)
				{
					case 1:
						this.MailId = (String)obj.Value;
						break;
					case 2:
						this.Sender = (String)obj.Value;
						break;
					case 3:
						this.Receiver = (String)obj.Value;
						break;
					case 4:
						this.Title = (String)obj.Value;
						break;
					case 5:
						this.Content = (String)obj.Value;
						break;
					case 6:
						this.ReadOrNot = (int)obj.Value;
						break;
					case 7:
						this.Time = (long)obj.Value;
						break;
					case 8:
						this.WithGift = (bool)obj.Value;
						break;
					case 9:
						// A new Gift is assigned before parsing so that HasGift is set. A repeated
						// field 9 replaces the earlier gift instead of merging into it.
						this.Gift = new Gift();
						this.Gift.ParseFrom((byte[])obj.Value);
						break;
					default:
						break;
				}
			}
		}
		
		/// <summary>
		/// Content and Gift appear only when flagged; for a mail with neither, the string runs from
		/// MailId to WithGift.
		/// </summary>
		public override string ToString() 
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("{");
			
			
			builder.Append("MailId : " + this.MailId);
			builder.Append(",");
			
			
			
			builder.Append("Sender : " + this.Sender);
			builder.Append(",");
			
			
			
			builder.Append("Receiver : " + this.Receiver);
			builder.Append(",");
			
			
			
			builder.Append("Title : " + this.Title);
			builder.Append(",");
			
			if(this.HasContent)
			{
				
				builder.Append("Content : " + this.Content);
				builder.Append(",");
			}
			
			
			builder.Append("ReadOrNot : " + this.ReadOrNot);
			builder.Append(",");
			
			
			
			builder.Append("Time : " + this.Time);
			builder.Append(",");
			
			
			
			builder.Append("WithGift : " + this.WithGift);
			builder.Append(",");
			
			if(this.HasGift)
			{
				
				builder.Append("Gift : " + this.Gift);
			}
			
			builder.Append("}");
			return builder.ToString();
		}
	}
	
//-------------------------------- protoFile ProtoMessages --------------------------------
	/// <summary>
	/// MatchResult
	/// </summary>	
	public class MatchResult : ISendable, IReceiveable
	{
		int result;
		/// <summary>
		/// Optional nested field 2.
		/// </summary>
		Table table;
		public MatchResult() 
		{
		}
		/// <summary>
		/// Table is not a parameter, so a response built this way carries only Result.
		/// </summary>
		public MatchResult( int result)
			: this()
		{
			this.Result = result;
		}		
		bool HasResult { get; set; }
		public int Result
		{
			get
			{
				return result;
			}
			set
			{
				HasResult = true;
				this.result = value;
			}
		}
		
		/// <summary>
		/// Public so that a receiver can check whether a Table came back; only a non-null
		/// assignment raises it.
		/// </summary>
		public bool HasTable { get; private set; }
		public Table Table
		{
			get
			{
				return table;
			}
			set
			{
				if (value != null)
				{
					HasTable = true;
					this.table = value;
				}
			}
		}
		
	
		public byte[] GetProtoBufferBytes()
		{
			ProtoBufferWriter stream = new ProtoBufferWriter();
			stream.Write(1, this.Result);
			
			// Field 2 is omitted entirely when no Table was set.
			if (this.HasTable)
			{
				stream.Write(2, this.Table);
			}
			
			
			return stream.GetProtoBufferBytes();
		}
	
		public void ParseFrom(byte[] buffer)
		{
			this.ParseFrom(buffer, 0, buffer.Length);
		}
		public void ParseFrom(byte[] buffer, int offset, int size)
		{
			if (buffer == null)
			{
				return ;
			}
			ProtoBufferReader stream = new ProtoBufferReader(buffer, offset, size);
			foreach(ProtoBufferObject obj in stream.ProtoBufferObjs)
			{
				switch (obj.FieldNumber)
				{
					case 1:
						this.Result = (int)obj.Value;
						break;
					case 2:
						// Assigning the new Table before parsing marks HasTable even if the nested
						// bytes decode to no fields.
						this.Table = new Table();
						this.Table.ParseFrom((byte[])obj.Value);
						break;
					default:
						break;
				}
			}
		}
		
		/// <summary>
		/// The Table part appears only when HasTable is true and is rendered through
		/// Table.ToString.
		/// </summary>
		public override string ToString() 
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("{");
			
			
			builder.Append("Result : " + this.Result);
			builder.Append(",");
			
			if(this.HasTable)
			{
				
				builder.Append("Table : " + this.Table);
			}
			
			builder.Append("}");
			return builder.ToString();
		}
	}
	}
