/*
 * Protobuf message for a table: its id (field 1), four seats (fields 2 to 5), the round count (6),
 * the team levels (7 and 8), the host team (9) and an optional PlayingData (10). Unlike the other
 * messages here, the seat and PlayingData setters take their presence flag from the value, so
 * assigning null clears the flag and drops the field from the next write. The public HasUser1 to
 * HasUser4 and HasPlayingData let callers test seats and the game in progress without null checks.
 */
using ProtoBuffer;

namespace Assets.Scripts.Communication.Proto
{
	/// <summary>
	/// A table: its id, the players in seats 0 to 3 (User1 to User4), the round count, both teams' levels,
	/// the team that holds the level, and the game in progress when there is one. Setting a
	/// user to null empties the seat.
	/// </summary>
	public class Table : ISendable, IReceiveable
	{
		private long tableId;
		private bool HasTableId{ get; set; }
		/// <summary>
		/// TableId is a long, and ParseFrom unboxes field 1 as a long to match.
		/// </summary>
		public long TableId{get{return tableId;} set{HasTableId = true; tableId = value;}}

		private User user1;
		public bool HasUser1{ get; private set; }
		/// <summary>
		/// e.g. setting User1 to null after a parse sets HasUser1 to false, so field 2 is missing
		/// from the next GetProtoBufferBytes.
		/// </summary>
		public User User1{get{return user1;} set{HasUser1 = value != null; user1 = value;}}

		private User user2;
		public bool HasUser2{ get; private set; }
		public User User2{get{return user2;} set{HasUser2 = value != null; user2 = value;}}

		private User user3;
		public bool HasUser3{ get; private set; }
		public User User3{get{return user3;} set{HasUser3 = value != null; user3 = value;}}

		private User user4;
		public bool HasUser4{ get; private set; }
		public User User4{get{return user4;} set{HasUser4 = value != null; user4 = value;}}

		private int roundCount;
		private bool HasRoundCount{ get; set; }
		public int RoundCount{get{return roundCount;} set{HasRoundCount = true; roundCount = value;}}

		private PokerNumType team1Host;
		private bool HasTeam1Host{ get; set; }
		public PokerNumType Team1Host{get{return team1Host;} set{HasTeam1Host = true; team1Host = value;}}

		private PokerNumType team2Host;
		private bool HasTeam2Host{ get; set; }
		public PokerNumType Team2Host{get{return team2Host;} set{HasTeam2Host = true; team2Host = value;}}

		private int hostTeam;
		private bool HasHostTeam{ get; set; }
		public int HostTeam{get{return hostTeam;} set{HasHostTeam = true; hostTeam = value;}}

		private PlayingData playingData;
		public bool HasPlayingData{ get; private set; }
		public PlayingData PlayingData{get{return playingData;} set{HasPlayingData = value != null; playingData = value;}}

		public byte[] GetProtoBufferBytes()
		{
			ProtoBufferWriter writer = new ProtoBufferWriter();
			if(HasTableId)writer.Write(1, TableId);
			if(HasUser1)writer.Write(2, User1.GetProtoBufferBytes());
			if(HasUser2)writer.Write(3, User2.GetProtoBufferBytes());
			if(HasUser3)writer.Write(4, User3.GetProtoBufferBytes());
			if(HasUser4)writer.Write(5, User4.GetProtoBufferBytes());
			if(HasRoundCount)writer.Write(6, RoundCount);
			// Levels are written as their int values and cast back to PokerNumType in ParseFrom.
			if(HasTeam1Host)writer.Write(7, (int)Team1Host);
			if(HasTeam2Host)writer.Write(8, (int)Team2Host);
			if(HasHostTeam)writer.Write(9, HostTeam);
			if(HasPlayingData)writer.Write(10, PlayingData.GetProtoBufferBytes());
			return writer.GetProtoBufferBytes();
		}

		public void ParseFrom(byte[] buffer)
		{
			ParseFrom(buffer, 0, buffer.Length);
		}

		public void ParseFrom(byte[] buffer, int offset, int size)
		{
			if(buffer == null) {
				return;
			}
			ProtoBufferReader reader = new ProtoBufferReader(buffer, offset, size);
			foreach(ProtoBufferObject obj in reader.ProtoBufferObjs){
				switch(obj.FieldNumber) {
					case 1:
						TableId = (long)obj.Value;
						break;
					case 2:
						// A seat that appears in the buffer gets a new User, while seats absent
						// from it keep what the object held, so parse into a new Table to get only
						// the seats received.
						User1 = new User();
						User1.ParseFrom((byte[])obj.Value);
						break;
					case 3:
						User2 = new User();
						User2.ParseFrom((byte[])obj.Value);
						break;
					case 4:
						User3 = new User();
						User3.ParseFrom((byte[])obj.Value);
						break;
					case 5:
						User4 = new User();
						User4.ParseFrom((byte[])obj.Value);
						break;
					case 6:
						RoundCount = (int)obj.Value;
						break;
					case 7:
						Team1Host = (PokerNumType)(int)obj.Value;
						break;
					case 8:
						Team2Host = (PokerNumType)(int)obj.Value;
						break;
					case 9:
						HostTeam = (int)obj.Value;
						break;
					// Without field 10, HasPlayingData stays false and PlayingData stays null.
					case 10:
						PlayingData = new PlayingData();
						PlayingData.ParseFrom((byte[])obj.Value);
						break;
				}
			}
		}

		public override string ToString()
		{
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			builder.Append("{");
			builder.Append("TableId : " + TableId + ",");
			builder.Append("User1 : " + User1 + ",");
			builder.Append("User2 : " + User2 + ",");
			builder.Append("User3 : " + User3 + ",");
			builder.Append("User4 : " + User4 + ",");
			builder.Append("RoundCount : " + RoundCount + ",");
			builder.Append("Team1Host : " + Team1Host + ",");
			builder.Append("Team2Host : " + Team2Host + ",");
			builder.Append("HostTeam : " + HostTeam + ",");
			// A null PlayingData, like an empty seat, prints as nothing after its label.
			builder.Append("PlayingData : " + PlayingData);
			builder.Append("}");
			return builder.ToString();
		}
	}
}
