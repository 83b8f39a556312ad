/*
 * Holds the reply to a room choice: a result code, plus an optional game server address, room id,
 * title, description, nested Currency price and a repeated list of nested Field entries. The
 * result is always serialized, and each optional value is written only when its Has flag is set.
 * String and message setters raise that flag only for non-null values. Parsing walks the decoded
 * fields, routes each one through the matching setter, and decodes nested messages by calling
 * their own ParseFrom.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using ProtoBuffer;

namespace Assets.Scripts.Communication.Proto
{
	public  class ChooseRoomResult : ISendable, IReceiveable
	{
		private int    result;
		private string gameServerAddr;
		private long   roomId;
		private string title;
		private string description;
		private Currency needPrice;
        private List<Field> needFieldList;
		
		/// <summary>
		/// The list is created here so it is never null, and its setter also ignores null.
		/// </summary>
		public ChooseRoomResult()
		{
			NeedFieldList		= new List<Field>();
		}
		public ChooseRoomResult(int result) : this()
		{
			Result	= result;
		}
		
		/// <summary>
		/// Private and raised only by the setter. Serialization writes Result regardless, so an
		/// unset result goes out as 0.
		/// </summary>
		private bool HasResult{ get; set;}
		public int  Result
		{
			get { return result;} 
			set
			{
				HasResult = true;
				result = value;
			}
		}
		public bool HasGameServerAddr{ get; private set;}
		public string GameServerAddr
		{
			get { return gameServerAddr;} 
			set
			{
				if(value != null)
				{
					HasGameServerAddr = true;
					gameServerAddr = value;
				}
			}
		}
		public bool HasRoomId{ get; private set;}
		public long  RoomId
		{
			get { return roomId;} 
			set
			{
				HasRoomId = true;
				roomId = value;
			}
		}
		public bool HasTitle{ get; private set;}
		public string Title
		{
			get { return title;} 
			set
			{
				if(value != null)
				{
					HasTitle = true;
					title = value;
				}
			}
		}
		public bool HasDescription{ get; private set;}
		public string Description
		{
			get { return description;} 
			set
			{
				if(value != null)
				{
					HasDescription = true;
					description = value;
				}
			}
		}
		public bool HasNeedPrice{ get; private set;}
		public Currency NeedPrice
		{
			get { return needPrice;} 
			set
			{
				if(value != null)
				{
					HasNeedPrice = true;
					needPrice = value;
				}
			}
		}
        public List<Field> NeedFieldList
		{
		   get { return needFieldList;}
		   set
		   {
			  if(value != null)
			  {
				 needFieldList = value;
			  }
		   }
		}
		
		
		
		/** @return The ProtoBuffer bytes. **/
		public byte[] GetProtoBufferBytes()
		{
			ProtoBufferWriter protoBufferWriter = new ProtoBufferWriter();
			// The numbers map 1 to result, 2 to address, 3 to room id, 5 to title, 6 to
			// description, 7 to price and 8 to the list, and 4 is not used here. Protobuf
			// identifies fields on the wire by these numbers, so both ends must use the same ones.
			protoBufferWriter.Write(1, Result);
			if(HasGameServerAddr)
			{
				protoBufferWriter.Write(2, GameServerAddr);
			}
			if(HasRoomId)
			{
				protoBufferWriter.Write(3, RoomId);
			}
			if(HasTitle)
			{
				protoBufferWriter.Write(5, Title);
			}
			if(HasDescription)
			{
				protoBufferWriter.Write(6, Description);
			}
			if(HasNeedPrice)
			{
				protoBufferWriter.Write(7, NeedPrice);
			}
			// Writes one field-8 entry per list element, in list order. Nothing is written for an
			// empty list.
			foreach(Field value in NeedFieldList)
			{
                protoBufferWriter.Write(8, value);
			}
			return protoBufferWriter.GetProtoBufferBytes();
		}
		
		public void ParseFrom(byte[] buffer)
		{
			ParseFrom(buffer, 0, buffer.Length);
		}
		public void ParseFrom(byte[] buffer, int offset, int size)
		{
			if(buffer == null)
			{
				return;
			}
			
			ProtoBufferReader reader = new ProtoBufferReader(buffer, offset, size);
			IEnumerator enumerator = reader.ProtoBufferObjs.GetEnumerator();
			while(enumerator.MoveNext())
			{
				ProtoBufferObject protoObject = (ProtoBufferObject)enumerator.Current;
				switch(protoObject.FieldNumber)
				{
					case 1:
						Result= (int)protoObject.Value;
						break;
					case 2:
						GameServerAddr= (string)protoObject.Value;
						break;
					case 3:
						// This is an unboxing cast, so the reader must supply field 3 as a boxed
						// long. A boxed int here throws InvalidCastException.
						RoomId= (long)protoObject.Value;
						break;
					case 5:
						Title= (string)protoObject.Value;
						break;
					case 6:
						Description= (string)protoObject.Value;
						break;
					case 7:
						Currency needPrice	= new Currency();
						needPrice.ParseFrom((byte[])protoObject.Value);
						NeedPrice				= needPrice;
						break;
					case 8:
						Field needField = new Field();
						needField.ParseFrom((byte[])protoObject.Value);
						// Appends, so entries accumulate across repeated field 8 occurrences and
						// across repeated ParseFrom calls on the same instance.
						NeedFieldList.Add(needField);
						break;
					default:
						break;
				}
			}
		}	
		public override string ToString()
		{
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append("{");
			// Output is brace-wrapped "Name : value," pairs. For example, result 0 with only room
			// id 7 set gives "{Result : 0,RoomId : 7,NeedFieldList : []}".
			sb.Append("Result : " + Result + ",");
			if(HasGameServerAddr)
			{
				sb.Append("GameServerAddr : " + GameServerAddr + ",");
			}
			if(HasRoomId)
			{
				sb.Append("RoomId : " + RoomId + ",");
			}
			if(HasTitle)
			{
				sb.Append("Title : " + Title + ",");
			}
			if(HasDescription)
			{
				sb.Append("Description : " + Description + ",");
			}
			if(HasNeedPrice)
			{
				sb.Append("NeedPrice : " + NeedPrice + ",");
			}
			sb.Append("NeedFieldList : [");
			for(int i = 0; i < NeedFieldList.Count; i++)
			{
				if(i == NeedFieldList.Count - 1)
				{
					sb.Append(NeedFieldList[i]);
				}
				else
				{
					sb.Append(NeedFieldList[i] + ",");
				}
			}
			sb.Append("]");
			sb.Append("}");
			return sb.ToString();
		}
	}
}
