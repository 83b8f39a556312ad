/*
 * Pairs a result code (field 1) with a seat number (field 2). Both are always serialized and
 * printed, and parsing sets them through their setters.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using ProtoBuffer;

namespace Assets.Scripts.Communication.Proto
{
	public  class ClosePokerPeeperResult : ISendable, IReceiveable
	{
		private int    result = 0;
		private int    seat = 0;
		
		public ClosePokerPeeperResult(){}
		/// <summary>
		/// Fills both fields in one step. With the parameterless constructor, both stay 0 and are
		/// still sent.
		/// </summary>
		public ClosePokerPeeperResult(int result, int seat) : this()
		{
			Result	= result;
			Seat	= seat;
		}
		
		private bool HasResult{ get; set;}
		public int  Result
		{
			get { return result;} 
			set
			{
				HasResult = true;
				result = value;
			}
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
			protoBufferWriter.Write(1, Result);
			protoBufferWriter.Write(2, Seat);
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
			
			// Parsing does not clear earlier state, so a buffer containing only field 1 leaves
			// Seat unchanged.
			ProtoBufferReader reader = new ProtoBufferReader(buffer, offset, size);
			IEnumerator enumerator = reader.ProtoBufferObjs.GetEnumerator();
			while(enumerator.MoveNext())
			{
				ProtoBufferObject protoObject = (ProtoBufferObject)enumerator.Current;
				switch(protoObject.FieldNumber)
				{
					case 1:
						// This unboxing cast requires the decoded value to be a boxed int.
						Result= (int)protoObject.Value;
						break;
					case 2:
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
			// For example, result 0 and seat 3 print as "{Result : 0,Seat : 3}".
			sb.Append("Result : " + Result + ",");
			sb.Append("Seat : " + Seat);
			sb.Append("}");
			return sb.ToString();
		}
	}
}
