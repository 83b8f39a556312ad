/*
 * Describes a room-choice failure: a room id, a code, an optional description, an optional nested
 * Prepayment and a repeated list of nested Field messages. Room id and code are always serialized.
 * Description and prepayment are written only when their Has flags are set, and the setters raise
 * those flags only for non-null values. Nested values are decoded by creating a fresh instance and
 * calling its own ParseFrom on the embedded bytes.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using ProtoBuffer;

namespace Assets.Scripts.Communication.Proto
{
	public  class ChooseRoomFail : ISendable, IReceiveable
	{
		private long   roomId;
		private int    code;
		private string description;
		private Prepayment prepayment;
        /// <summary>
        /// Never null, because the constructor creates it and the setter ignores null.
        /// Serialization and ToString therefore iterate it without checks.
        /// </summary>
        private List<Field> needFieldList;
		
		public ChooseRoomFail()
		{
			NeedFieldList		= new List<Field>();
		}
		/// <summary>
		/// Convenience form for the two values that every serialized instance carries.
		/// </summary>
		public ChooseRoomFail(long roomId, int code) : this()
		{
			RoomId	= roomId;
			Code	= code;
		}
		
		private bool HasRoomId{ get; set;}
		public long  RoomId
		{
			get { return roomId;} 
			set
			{
				HasRoomId = true;
				roomId = value;
			}
		}
		private bool HasCode{ get; set;}
		public int  Code
		{
			get { return code;} 
			set
			{
				HasCode = true;
				code = value;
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
		public bool HasPrepayment{ get; private set;}
		public Prepayment Prepayment
		{
			get { return prepayment;} 
			set
			{
				if(value != null)
				{
					HasPrepayment = true;
					prepayment = value;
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
			// Written without a flag check, so an instance built with the parameterless
			// constructor sends 0 for both room id and code.
			protoBufferWriter.Write(1, RoomId);
			protoBufferWriter.Write(2, Code);
			if(HasDescription)
			{
				protoBufferWriter.Write(3, Description);
			}
			if(HasPrepayment)
			{
				protoBufferWriter.Write(6, Prepayment);
			}
			// Each list entry becomes its own occurrence of field 7, in list order. An empty list
			// writes nothing for field 7.
			foreach(Field value in NeedFieldList)
			{
                protoBufferWriter.Write(7, value);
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
						RoomId= (long)protoObject.Value;
						break;
					case 2:
						Code= (int)protoObject.Value;
						break;
					case 3:
						Description= (string)protoObject.Value;
						break;
					// Field numbers 4 and 5 have no case here, so they fall to default with any
					// other unknown number and are skipped.
					case 6:
						Prepayment prepayment	= new Prepayment();
						prepayment.ParseFrom((byte[])protoObject.Value);
						Prepayment				= prepayment;
						break;
					case 7:
						Field needField = new Field();
						needField.ParseFrom((byte[])protoObject.Value);
						// Adds rather than replaces, so repeated field 7 entries accumulate in
						// order. Parsing into an instance that already holds entries appends to
						// them.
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
			sb.Append("RoomId : " + RoomId + ",");
			sb.Append("Code : " + Code + ",");
			if(HasDescription)
			{
				sb.Append("Description : " + Description + ",");
			}
			if(HasPrepayment)
			{
				sb.Append("Prepayment : " + Prepayment + ",");
			}
			// Entries are joined with commas and no trailing comma, so two entries print as
			// "[a,b]". Each entry's text comes from its own ToString.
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
