/*
 * Carries one seat number as field 1, which is always written and is read back through the Seat
 * setter.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using ProtoBuffer;

namespace Assets.Scripts.Communication.Proto
{
	public  class ClosePokerPeeper : ISendable, IReceiveable
	{
		private int    seat = 0;
		
		public ClosePokerPeeper(){}
		/// <summary>
		/// Setting through the property raises the private HasSeat flag. Serialization does not
		/// consult that flag, so a parameterless instance sends seat 0.
		/// </summary>
		public ClosePokerPeeper(int seat) : this()
		{
			Seat	= seat;
		}
		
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
			
			ProtoBufferReader reader = new ProtoBufferReader(buffer, offset, size);
			IEnumerator enumerator = reader.ProtoBufferObjs.GetEnumerator();
			while(enumerator.MoveNext())
			{
				ProtoBufferObject protoObject = (ProtoBufferObject)enumerator.Current;
				// Only field 1 is recognized. If it is missing, Seat keeps its prior value, which
				// is 0 on a fresh instance.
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
			// Always printed; for example, seat 2 gives "{Seat : 2}".
			sb.Append("Seat : " + Seat);
			sb.Append("}");
			return sb.ToString();
		}
	}
}
