/*
 * Holds two int fields, Seat1 and Seat2, and converts them to and from numbered binary fields
 * through ProtoBufferWriter and ProtoBufferReader. Each setter also raises a presence flag, but
 * serialization and ToString check only the Seat2 flag. Field 1 is written every time, as 0 if it
 * was never set, while field 2 is written only after Seat2 has been assigned.
 */
using System.Text;

using ProtoBuffer;

namespace Assets.Scripts.Communication.Proto
{
	public class BKangGong : ISendable, IReceiveable
	{
		public BKangGong() { }

		public BKangGong(int seat1) : this()
		{
			Seat1 = seat1;
		}

		#region seat1 field
		// field seat1 define begin
		private int seat1;

		private bool HasSeat1
		{
			get;
			set;
		}

		public int Seat1
		{
			get { return this.seat1; }
			set
			{
				this.HasSeat1 = true;
				this.seat1 = value;
			}
		}
		// field seat1 define end
		#endregion
		#region seat2 field
		// field seat2 define begin
		private int seat2;

		public bool HasSeat2
		{
			get;
			private set;
		}

		public int Seat2
		{
			get { return this.seat2; }
			set
			{
				this.HasSeat2 = true;
				this.seat2 = value;
			}
		}
		// field seat2 define end
		#endregion
		/// <summary>
		/// Get protobuffer's binary bytes from this object
		/// </summary>
		public byte[] GetProtoBufferBytes()
		{
			ProtoBufferWriter bufferW = new ProtoBufferWriter();
			
			// Seat1 goes out without any flag check, so a message whose Seat1 was never assigned
			// still carries field 1 with value 0.
			bufferW.Write(1, this.Seat1);
			if(this.HasSeat2)
			{
				bufferW.Write(2, this.Seat2);
			}

			return bufferW.GetProtoBufferBytes();
		}
		/// <summary>
		///  Parse protoBuffer's binary bytes to construct BKangGongClass object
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
			
			// Fields are applied in stream order, so a repeated field number keeps its last value.
			// Unknown numbers are skipped, and fields absent from the buffer leave the existing
			// values untouched.
			foreach(ProtoBufferObject obj in bufferR.ProtoBufferObjs)
			{
				switch(obj.FieldNumber)
				{
					case 1:
						this.Seat1 = (int)obj.Value;
						break;
					case 2:
						this.Seat2 = (int)obj.Value;
						break;
					default:
						break;
				}
			}
		}

		public override string ToString()
		{
			StringBuilder tmpBuilder = new StringBuilder();
			// With Seat1 = 3 and Seat2 never set, this yields "{Seat1 : 3,}".
			tmpBuilder.Append("{");
			tmpBuilder.Append("Seat1" + " : " + this.Seat1 + ",");
			if(this.HasSeat2)
			{
				tmpBuilder.Append("Seat2" + " : " + this.Seat2);
			}
			tmpBuilder.Append("}");
			return tmpBuilder.ToString();
		}
	}
}
