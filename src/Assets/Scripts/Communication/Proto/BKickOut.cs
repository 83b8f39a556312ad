/*
 * Holds an int reason, two nickname strings and a nested User, and converts them to and from
 * tagged binary fields 1 to 4. The setters record presence, and the string and User setters ignore
 * null, so assigning null keeps the previous value and flag. GetProtoBufferBytes writes Reason and
 * KickedNickname every time, and KickerNickname and KickedUser only when their flags are set.
 * ParseFrom reverses this by field number and builds a fresh User for field 4.
 */
using System.Text;

using ProtoBuffer;

namespace Assets.Scripts.Communication.Proto
{
	public class BKickOut : ISendable, IReceiveable
	{
		public BKickOut() { }

		/// <summary>
		/// This constructor leaves KickerNickname and KickedUser unset, so a message built this way
		/// serializes only fields 1 and 3.
		/// </summary>
		public BKickOut(int reason, string kickedNickname) : this()
		{
			Reason = reason;
			KickedNickname = kickedNickname;
		}

		#region reason field
		// field reason define begin
		private int reason;

		private bool HasReason
		{
			get;
			set;
		}

		public int Reason
		{
			get { return this.reason; }
			set
			{
				this.HasReason = true;
				this.reason = value;
			}
		}
		// field reason define end
		#endregion
		#region kickerNickname field
		// field kickerNickname define begin
		private string kickerNickname;

		public bool HasKickerNickname
		{
			get;
			private set;
		}

		public string KickerNickname
		{
			get { return this.kickerNickname; }
			set
			{
				if(value != null)
				{
					this.HasKickerNickname = true;
					this.kickerNickname = value;
				}
			}
		}
		// field kickerNickname define end
		#endregion
		#region kickedNickname field
		// field kickedNickname define begin
		private string kickedNickname;

		private bool HasKickedNickname
		{
			get;
			set;
		}

		public string KickedNickname
		{
			get { return this.kickedNickname; }
			set
			{
				if(value != null)
				{
					this.HasKickedNickname = true;
					this.kickedNickname = value;
				}
			}
		}
		// field kickedNickname define end
		#endregion
		#region kickedUser field
		// field kickedUser define begin
		private User kickedUser;

		public bool HasKickedUser
		{
			get;
			private set;
		}

		public User KickedUser
		{
			get { return this.kickedUser; }
			set
			{
				if(value != null)
				{
					this.HasKickedUser = true;
					this.kickedUser = value;
				}
			}
		}
		// field kickedUser define end
		#endregion
		/// <summary>
		/// Get protobuffer's binary bytes from this object
		/// </summary>
		public byte[] GetProtoBufferBytes()
		{
			ProtoBufferWriter bufferW = new ProtoBufferWriter();
			
			bufferW.Write(1, this.Reason);
			if(this.HasKickerNickname)
			{
				bufferW.Write(2, this.KickerNickname);
			}
			// This is written without a flag check, so a KickedNickname that was never assigned is
			// handed to the writer as null.
			bufferW.Write(3, this.KickedNickname);
			if(this.HasKickedUser)
			{
				// The nested User is passed to the writer as a whole. On the read side it arrives
				// as a byte[] that is handed to User.ParseFrom.
				bufferW.Write(4, this.KickedUser);
			}

			return bufferW.GetProtoBufferBytes();
		}
		/// <summary>
		///  Parse protoBuffer's binary bytes to construct BKickOutClass object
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
				switch(obj.FieldNumber)
				{
					case 1:
						this.Reason = (int)obj.Value;
						break;
					case 2:
						this.KickerNickname = (string)obj.Value;
						break;
					case 3:
						this.KickedNickname = (string)obj.Value;
						break;
					case 4:
						// A new User replaces any earlier one before parsing, so a repeated field
						// 4 keeps only the last nested message rather than merging them.
						this.KickedUser = new User();
						 this.KickedUser.ParseFrom((byte[])obj.Value);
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
			tmpBuilder.Append("Reason" + " : " + this.Reason + ",");
			if(this.HasKickerNickname)
			{
				tmpBuilder.Append("KickerNickname" + " : " + this.KickerNickname + ",");
			}
			tmpBuilder.Append("KickedNickname" + " : " + this.KickedNickname + ",");
			if(this.HasKickedUser)
			{
				tmpBuilder.Append("KickedUser" + " : " + this.KickedUser);
			}
			tmpBuilder.Append("}");
			return tmpBuilder.ToString();
		}
	}
}
