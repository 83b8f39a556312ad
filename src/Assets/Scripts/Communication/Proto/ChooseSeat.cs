/*
 * Wraps a single seat number as protobuf field 1, which is always sent and is read back through
 * the Seat setter.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using ProtoBuffer;

namespace Assets.Scripts.Communication.Proto
{
	public  class ChooseSeat : ISendable, IReceiveable
	{
		private int    seat = 0;
		
		public ChooseSeat(){}
		public ChooseSeat(int seat) : this()
		{
			Seat	= seat;
		}
		
		/// <summary>
		/// Private, and raised only by the setter. GetProtoBufferBytes writes the seat whether or
		/// not it was set, so a parameterless instance sends 0.
		/// </summary>
		private bool HasSeat{ get; set;}
		public int  Seat
		{
			get { return seat;} 
			set
			{
				HasSeat = true;
				seat = value;
			}
		}
		
		
		/** @return The ProtoBuffer bytes. **/
		public byte[] GetProtoBufferBytes()
		{
			ProtoBufferWriter protoBufferWriter = new ProtoBufferWriter();
			protoBufferWriter.Write(1, Seat);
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
			
			// Only field 1 is read and any other field number is skipped. If field 1 is absent,
			// Seat keeps its current value.
			ProtoBufferReader reader = new ProtoBufferReader(buffer, offset, size);
			IEnumerator enumerator = reader.ProtoBufferObjs.GetEnumerator();
			while(enumerator.MoveNext())
			{
				ProtoBufferObject protoObject = (ProtoBufferObject)enumerator.Current;
				switch(protoObject.FieldNumber)
				{
					case 1:
						Seat= (int)protoObject.Value;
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
			sb.Append("Seat : " + Seat);
			sb.Append("}");
			return sb.ToString();
		}
	}
}
