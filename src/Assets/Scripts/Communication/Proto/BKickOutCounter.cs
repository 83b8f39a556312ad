/*
 * Carries three int fields, StartOrStop, Seat and LeftTime, and maps them to numbered fields 1, 2
 * and 3 for the ProtoBuffer writer and reader. Only LeftTime has a public presence flag, and it is
 * the only field whose output is conditional. Fields 1 and 2 are always written, defaulting to 0,
 * while field 3 appears only after LeftTime has been assigned, either by code or by ParseFrom.
 */
using System.Text;

using ProtoBuffer;

namespace Assets.Scripts.Communication.Proto
{
	public class BKickOutCounter : ISendable, IReceiveable
	{
		public BKickOutCounter() { }

		/// <summary>
		/// LeftTime is not set here, so the resulting message omits field 3 until it is assigned.
		/// </summary>
		public BKickOutCounter(int startOrStop, int seat) : this()
		{
			StartOrStop = startOrStop;
			Seat = seat;
		}

		#region startOrStop field
		// field startOrStop define begin
		private int startOrStop;

		private bool HasStartOrStop
		{
			get;
			set;
		}

		public int StartOrStop
		{
			get { return this.startOrStop; }
			set
			{
				this.HasStartOrStop = true;
				this.startOrStop = value;
			}
		}
		// field startOrStop define end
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
		#region leftTime field
		// field leftTime define begin
		private int leftTime;

		public bool HasLeftTime
		{
			get;
			private set;
		}

		public int LeftTime
		{
			get { return this.leftTime; }
			set
			{
				this.HasLeftTime = true;
				this.leftTime = value;
			}
		}
		// field leftTime define end
		#endregion
		/// <summary>
		/// Get protobuffer's binary bytes from this object
		/// </summary>
		public byte[] GetProtoBufferBytes()
		{
			ProtoBufferWriter bufferW = new ProtoBufferWriter();
			
			bufferW.Write(1, this.StartOrStop);
			bufferW.Write(2, this.Seat);
			if(this.HasLeftTime)
			{
				bufferW.Write(3, this.LeftTime);
			}

			return bufferW.GetProtoBufferBytes();
		}
		/// <summary>
		///  Parse protoBuffer's binary bytes to construct BKickOutCounterClass object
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
				// Each value is unboxed straight to int, so the reader must yield a boxed int for
				// fields 1 to 3. Any other field number falls through to default and is ignored.
				switch(obj.FieldNumber)
				{
					case 1:
						this.StartOrStop = (int)obj.Value;
						break;
					case 2:
						this.Seat = (int)obj.Value;
						break;
					case 3:
						this.LeftTime = (int)obj.Value;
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
			tmpBuilder.Append("StartOrStop" + " : " + this.StartOrStop + ",");
			tmpBuilder.Append("Seat" + " : " + this.Seat + ",");
			// For example, StartOrStop 1 and Seat 2 with no LeftTime give "{StartOrStop : 1,Seat :
			// 2,}".
			if(this.HasLeftTime)
			{
				tmpBuilder.Append("LeftTime" + " : " + this.LeftTime);
			}
			tmpBuilder.Append("}");
			return tmpBuilder.ToString();
		}
	}
}
