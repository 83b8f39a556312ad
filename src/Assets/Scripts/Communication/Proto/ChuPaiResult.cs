/*
 * Holds a Result code that is always sent as field 1, an optional nested PokerPattern as field 2
 * and an optional byte array MyPokers as field 3. Optional parts are written and printed only when
 * their public Has flags are set, and their setters ignore null. Field 2 is decoded as a nested
 * message, while field 3 is kept as the raw byte array itself.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using ProtoBuffer;

namespace Assets.Scripts.Communication.Proto
{
	public  class ChuPaiResult : ISendable, IReceiveable
	{
		private int    result;
		private PokerPattern pattern;
		private byte[] myPokers;
		
		public ChuPaiResult(){}
		public ChuPaiResult(int result) : this()
		{
			Result	= result;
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
		public bool HasPattern{ get; private set;}
		public PokerPattern Pattern
		{
			get { return pattern;} 
			set
			{
				if(value != null)
				{
					HasPattern = true;
					pattern = value;
				}
			}
		}
		public bool HasMyPokers{ get; private set;}
		public byte[] MyPokers
		{
			get { return myPokers;} 
			set
			{
				if(value != null)
				{
					HasMyPokers = true;
					// The array reference is stored as given, so later changes to the caller's
					// array also show up here.
					myPokers = value;
				}
			}
		}
		
		
		/** @return The ProtoBuffer bytes. **/
		public byte[] GetProtoBufferBytes()
		{
			ProtoBufferWriter protoBufferWriter = new ProtoBufferWriter();
			protoBufferWriter.Write(1, Result);
			if(HasPattern)
			{
				protoBufferWriter.Write(2, Pattern);
			}
			if(HasMyPokers)
			{
				protoBufferWriter.Write(3, MyPokers);
			}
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
				switch(protoObject.FieldNumber)
				{
					case 1:
						Result= (int)protoObject.Value;
						break;
					case 2:
						PokerPattern pattern	= new PokerPattern();
						pattern.ParseFrom((byte[])protoObject.Value);
						Pattern				= pattern;
						break;
					case 3:
						// The reader's byte array is kept directly rather than copied, so this
						// instance shares it with the decoded object.
						MyPokers= (byte[])protoObject.Value;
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
			sb.Append("Result : " + Result + ",");
			if(HasPattern)
			{
				sb.Append("Pattern : " + Pattern + ",");
			}
			if(HasMyPokers)
			{
				// Concatenating a byte array appends its type name rather than its contents, so
				// the individual bytes do not appear in this text.
				sb.Append("MyPokers : " + MyPokers);
			}
			sb.Append("}");
			return sb.ToString();
		}
	}
}
