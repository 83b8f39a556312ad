/*
 * Carries a single result code as field 1, which is written on every serialization and read back
 * through the Result setter.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using ProtoBuffer;

namespace Assets.Scripts.Communication.Proto
{
	public  class ClosePokerRecorderResult : ISendable, IReceiveable
	{
		private int    result = 0;
		
		public ClosePokerRecorderResult(){}
		public ClosePokerRecorderResult(int result) : this()
		{
			Result	= result;
		}
		
		/// <summary>
		/// Raised by the setter but not consulted when writing, so an instance built without a
		/// result sends 0.
		/// </summary>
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
		
		
		/** @return The ProtoBuffer bytes. **/
		public byte[] GetProtoBufferBytes()
		{
			ProtoBufferWriter protoBufferWriter = new ProtoBufferWriter();
			protoBufferWriter.Write(1, Result);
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
			
			// Only field 1 is handled and any other field number is skipped. A missing field 1
			// leaves Result as it was.
			ProtoBufferReader reader = new ProtoBufferReader(buffer, offset, size);
			IEnumerator enumerator = reader.ProtoBufferObjs.GetEnumerator();
			while(enumerator.MoveNext())
			{
				ProtoBufferObject protoObject = (ProtoBufferObject)enumerator.Current;
				switch(protoObject.FieldNumber)
				{
					case 1:
						Result= (int)protoObject.Value;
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
			// For example, result 1 prints as "{Result : 1}".
			sb.Append("Result : " + Result);
			sb.Append("}");
			return sb.ToString();
		}
	}
}
