/*
 * Carries four values, InOrOut, RoomId (a long), RoomPlayerCount and Nickname, and encodes them as
 * numbered fields 1 to 4 through ProtoBufferWriter, decoding them back through ProtoBufferReader.
 * All four fields are written on every call, so unset numbers go out as 0 and an unset Nickname as
 * null. The presence flags raised by the setters are private and affect no output. ParseFrom
 * updates only the fields present in the buffer.
 */
using System.Text;

using ProtoBuffer;

namespace Assets.Scripts.Communication.Proto
{
	public class BRoomInOut : ISendable, IReceiveable
	{
		public BRoomInOut() { }

		/// <summary>
		/// Every field is assigned here, but a null nickname is dropped by the Nickname setter and
		/// stays null.
		/// </summary>
		public BRoomInOut(int inOrOut, long roomId, int roomPlayerCount, string nickname) : this()
		{
			InOrOut = inOrOut;
			RoomId = roomId;
			RoomPlayerCount = roomPlayerCount;
			Nickname = nickname;
		}

		#region inOrOut field
		// field inOrOut define begin
		private int inOrOut;

		private bool HasInOrOut
		{
			get;
			set;
		}

		public int InOrOut
		{
			get { return this.inOrOut; }
			set
			{
				this.HasInOrOut = true;
				this.inOrOut = value;
			}
		}
		// field inOrOut define end
		#endregion
		#region roomId field
		// field roomId define begin
		private long roomId;

		private bool HasRoomId
		{
			get;
			set;
		}

		public long RoomId
		{
			get { return this.roomId; }
			set
			{
				this.HasRoomId = true;
				this.roomId = value;
			}
		}
		// field roomId define end
		#endregion
		#region roomPlayerCount field
		// field roomPlayerCount define begin
		private int roomPlayerCount;

		private bool HasRoomPlayerCount
		{
			get;
			set;
		}

		public int RoomPlayerCount
		{
			get { return this.roomPlayerCount; }
			set
			{
				this.HasRoomPlayerCount = true;
				this.roomPlayerCount = value;
			}
		}
		// field roomPlayerCount define end
		#endregion
		#region nickname field
		// field nickname define begin
		private string nickname;

		private bool HasNickname
		{
			get;
			set;
		}

		public string Nickname
		{
			get { return this.nickname; }
			set
			{
				if(value != null)
				{
					this.HasNickname = true;
					this.nickname = value;
				}
			}
		}
		// field nickname define end
		#endregion
		/// <summary>
		/// Get protobuffer's binary bytes from this object
		/// </summary>
		public byte[] GetProtoBufferBytes()
		{
			ProtoBufferWriter bufferW = new ProtoBufferWriter();
			
			bufferW.Write(1, this.InOrOut);
			// RoomId is passed as a long, and ParseFrom unboxes field 2 as long. The reader must
			// therefore yield a boxed long there, because a boxed int would fail that cast.
			bufferW.Write(2, this.RoomId);
			bufferW.Write(3, this.RoomPlayerCount);
			bufferW.Write(4, this.Nickname);

			return bufferW.GetProtoBufferBytes();
		}
		/// <summary>
		///  Parse protoBuffer's binary bytes to construct BRoomInOutClass object
		/// </summary>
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
			ProtoBufferReader bufferR = new ProtoBufferReader(buffer, offset, size);
			
			foreach(ProtoBufferObject obj in bufferR.ProtoBufferObjs)
			{
				// These field numbers must match the ones used in GetProtoBufferBytes. Any other
				// number is ignored.
				switch(obj.FieldNumber)
				{
					case 1:
						this.InOrOut = (int)obj.Value;
						break;
					case 2:
						this.RoomId = (long)obj.Value;
						break;
					case 3:
						this.RoomPlayerCount = (int)obj.Value;
						break;
					case 4:
						this.Nickname = (string)obj.Value;
						break;
					default:
						break;
				}
			}
		}

		public override string ToString()
		{
			StringBuilder tmpBuilder = new StringBuilder();
			tmpBuilder.Append("{");
			// For InOrOut 1, RoomId 42, count 3 and nickname "n", this builds "{InOrOut : 1,RoomId
			// : 42,RoomPlayerCount : 3,Nickname : n}".
			tmpBuilder.Append("InOrOut" + " : " + this.InOrOut + ",");
			tmpBuilder.Append("RoomId" + " : " + this.RoomId + ",");
			tmpBuilder.Append("RoomPlayerCount" + " : " + this.RoomPlayerCount + ",");
			tmpBuilder.Append("Nickname" + " : " + this.Nickname);
			tmpBuilder.Append("}");
			return tmpBuilder.ToString();
		}
	}
}
