/*
 * Carries an optional room id (field 1) and an optional ping (field 2) as a protobuf message that
 * can be both sent and received. Each property setter raises its Has flag, and both serialization
 * and ToString emit only the fields whose flag is set.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using ProtoBuffer;

namespace Assets.Scripts.Communication.Proto
{
	public  class ChooseRoom : ISendable, IReceiveable
	{
		private int    roomId = 0;
		private int    ping = 0;
		
		/// <summary>
		/// This is the only constructor, so a fresh instance has no flags set and serializes with
		/// no fields at all.
		/// </summary>
		public ChooseRoom(){}
		public bool HasRoomId{ get; private set;}
		public int  RoomId
		{
			get { return roomId;} 
			set
			{
				HasRoomId = true;
				roomId = value;
			}
		}
		public bool HasPing{ get; private set;}
		public int  Ping
		{
			get { return ping;} 
			set
			{
				HasPing = true;
				ping = value;
			}
		}
		
		
		/** @return The ProtoBuffer bytes. **/
		public byte[] GetProtoBufferBytes()
		{
			ProtoBufferWriter protoBufferWriter = new ProtoBufferWriter();
			if(HasRoomId)
			{
				protoBufferWriter.Write(1, RoomId);
			}
			if(HasPing)
			{
				protoBufferWriter.Write(2, Ping);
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
			
			// Parsed values go through the property setters, so each field present in the buffer
			// raises its Has flag. Fields absent from the buffer keep whatever value and flag the
			// instance already had.
			ProtoBufferReader reader = new ProtoBufferReader(buffer, offset, size);
			IEnumerator enumerator = reader.ProtoBufferObjs.GetEnumerator();
			while(enumerator.MoveNext())
			{
				ProtoBufferObject protoObject = (ProtoBufferObject)enumerator.Current;
				switch(protoObject.FieldNumber)
				{
					case 1:
						RoomId= (int)protoObject.Value;
						break;
					case 2:
						Ping= (int)protoObject.Value;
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
			if(HasRoomId)
			{
				sb.Append("RoomId : " + RoomId + ",");
			}
			if(HasPing)
			{
				sb.Append("Ping : " + Ping);
			}
			sb.Append("}");
			return sb.ToString();
		}
	}
}
