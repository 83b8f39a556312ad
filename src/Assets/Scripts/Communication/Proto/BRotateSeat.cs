/*
 * Carries an int Mingpai plus two int lists, MingpaiSeatList and SeatChangeList, and encodes them
 * as field 1 and repeated fields 2 and 3. Each list element is written as its own entry under its
 * field number, and ParseFrom appends every such entry to the matching list in stream order. The
 * constructor creates both lists and their setters ignore null, so the lists are never null and
 * the foreach loops need no null check.
 */
using System.Text;
using System.Collections.Generic;

using ProtoBuffer;

namespace Assets.Scripts.Communication.Proto
{
	public class BRotateSeat : ISendable, IReceiveable
	{
		public BRotateSeat() 
		{
			MingpaiSeatList = new List<int>();
			SeatChangeList = new List<int>();
		}

		public BRotateSeat(int mingpai) : this()
		{
			Mingpai = mingpai;
		}

		#region mingpai field
		// field mingpai define begin
		private int mingpai;

		private bool HasMingpai
		{
			get;
			set;
		}

		public int Mingpai
		{
			get { return this.mingpai; }
			set
			{
				this.HasMingpai = true;
				this.mingpai = value;
			}
		}
		// field mingpai define end
		#endregion
		#region mingpaiSeatList field
		// field mingpaiSeatList define begin
		private List<int> mingpaiSeatList;

		public List<int> MingpaiSeatList
		{
			get { return this.mingpaiSeatList; }
			set
			{
				if(value != null)
				{
					this.mingpaiSeatList = value;
				}
			}
		}
		// field mingpaiSeatList define end
		#endregion
		#region seatChangeList field
		// field seatChangeList define begin
		private List<int> seatChangeList;

		public List<int> SeatChangeList
		{
			get { return this.seatChangeList; }
			set
			{
				if(value != null)
				{
					this.seatChangeList = value;
				}
			}
		}
		// field seatChangeList define end
		#endregion
		/// <summary>
		/// Get protobuffer's binary bytes from this object
		/// </summary>
		public byte[] GetProtoBufferBytes()
		{
			ProtoBufferWriter bufferW = new ProtoBufferWriter();
			
			// Mingpai is written even when it was never assigned, in which case it goes out as 0.
			bufferW.Write(1, this.Mingpai);
			// An empty list writes nothing for field 2, so the receiver cannot tell it apart from
			// an absent list.
			foreach(int element in this.MingpaiSeatList)
			{
				bufferW.Write(2, element);
			}
			foreach(int element in this.SeatChangeList)
			{
				bufferW.Write(3, element);
			}

			return bufferW.GetProtoBufferBytes();
		}
		/// <summary>
		///  Parse protoBuffer's binary bytes to construct BRotateSeatClass object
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
						this.Mingpai = (int)obj.Value;
						break;
					case 2:
						// Parsing appends rather than replaces. Calling ParseFrom twice on one
						// object, or on one whose lists were already filled, yields the combined
						// elements, and a buffer holding field 2 three times adds three items.
						this.MingpaiSeatList.Add((int)obj.Value);
						break;
					case 3:
						this.SeatChangeList.Add((int)obj.Value);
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
			tmpBuilder.Append("Mingpai" + " : " + this.Mingpai + ",");
			tmpBuilder.Append("MingpaiSeatList" + " : [");
			// The last element is appended without a trailing comma, so [1,2] prints as "1,2", and
			// an empty list leaves just "[]".
			for(int i = 0; i < this.MingpaiSeatList.Count; i++)
			{
				if(i == this.MingpaiSeatList.Count - 1)
				{
					tmpBuilder.Append(this.MingpaiSeatList[i]);
				}
				else
				{
					tmpBuilder.Append(this.MingpaiSeatList[i] + ",");
				}
			}
			tmpBuilder.Append("],");
			tmpBuilder.Append("SeatChangeList" + " : [");
			for(int i = 0; i < this.SeatChangeList.Count; i++)
			{
				if(i == this.SeatChangeList.Count - 1)
				{
					tmpBuilder.Append(this.SeatChangeList[i]);
				}
				else
				{
					tmpBuilder.Append(this.SeatChangeList[i] + ",");
				}
			}
			tmpBuilder.Append("]");
			tmpBuilder.Append("}");
			return tmpBuilder.ToString();
		}
	}
}
