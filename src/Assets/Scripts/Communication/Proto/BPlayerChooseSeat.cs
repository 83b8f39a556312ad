/*
 * Pairs a username string with a seat int and converts the pair to and from numbered fields 1 and
 * 2 via ProtoBufferWriter and ProtoBufferReader. Both fields are written on every call whether or
 * not they were assigned. The presence flags raised by the setters are private and take no part in
 * the output.
 */
using System.Text;

using ProtoBuffer;

namespace Assets.Scripts.Communication.Proto
{
	public class BPlayerChooseSeat : ISendable, IReceiveable
	{
		public BPlayerChooseSeat() { }

		public BPlayerChooseSeat(string username, int seat) : this()
		{
			Username = username;
			Seat = seat;
		}

		#region username field
		// field username define begin
		private string username;

		private bool HasUsername
		{
			get;
			set;
		}

		/// <summary>
		/// Null is rejected silently, so Username stays null only when it has never been given a
		/// non-null value, and once set it cannot be cleared through this property.
		/// </summary>
		public string Username
		{
			get { return this.username; }
			set
			{
				if(value != null)
				{
					this.HasUsername = true;
					this.username = value;
				}
			}
		}
		// field username define end
		#endregion
		#region seat field
		// field seat define begin
		private int seat;

		private bool HasSeat
		{
			get;
			set;
		}

		public int Seat
		{
			get { return this.seat; }
			set
			{
				this.HasSeat = true;
				this.seat = value;
			}
		}
		// field seat define end
		#endregion
		/// <summary>
		/// Get protobuffer's binary bytes from this object
		/// </summary>
		public byte[] GetProtoBufferBytes()
		{
			ProtoBufferWriter bufferW = new ProtoBufferWriter();
			
			bufferW.Write(1, this.Username);
			bufferW.Write(2, this.Seat);

			return bufferW.GetProtoBufferBytes();
		}
		/// <summary>
		///  Parse protoBuffer's binary bytes to construct BPlayerChooseSeatClass object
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
			
			// Later occurrences of a field number overwrite earlier ones, and fields missing from
			// the buffer leave the current values as they were.
			foreach(ProtoBufferObject obj in bufferR.ProtoBufferObjs)
			{
				switch(obj.FieldNumber)
				{
					case 1:
						this.Username = (string)obj.Value;
						break;
					case 2:
						this.Seat = (int)obj.Value;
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
			// Username "u1" with seat 2 gives "{Username : u1,Seat : 2}".
			tmpBuilder.Append("Username" + " : " + this.Username + ",");
			tmpBuilder.Append("Seat" + " : " + this.Seat);
			tmpBuilder.Append("}");
			return tmpBuilder.ToString();
		}
	}
}
