/*
 * Carries a string Key (field 1) and two integers, LeftTime (field 2) and MustChupai (field 3).
 * All three are written on every serialization and printed by ToString. The Has flags are private
 * and only record whether a setter ran. Parsing routes each recognized field through its setter,
 * so Key stays unchanged if the incoming string is null.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using ProtoBuffer;

namespace Assets.Scripts.Communication.Proto
{
	public  class ChuPaiKey : ISendable, IReceiveable
	{
		private string key;
		private int    leftTime = 0;
		private int    mustChupai = 0;
		
		public ChuPaiKey(){}
		public ChuPaiKey(string key, int leftTime, int mustChupai) : this()
		{
			Key				= key;
			LeftTime		= leftTime;
			MustChupai		= mustChupai;
		}
		
		/// <summary>
		/// The key setter skips null, so HasKey means that a non-null key has been assigned at
		/// least once.
		/// </summary>
		private bool HasKey{ get; set;}
		public string Key
		{
			get { return key;} 
			set
			{
				if(value != null)
				{
					HasKey = true;
					key = value;
				}
			}
		}
		private bool HasLeftTime{ get; set;}
		public int  LeftTime
		{
			get { return leftTime;} 
			set
			{
				HasLeftTime = true;
				leftTime = value;
			}
		}
		private bool HasMustChupai{ get; set;}
		public int  MustChupai
		{
			get { return mustChupai;} 
			set
			{
				HasMustChupai = true;
				mustChupai = value;
			}
		}
		
		
		/** @return The ProtoBuffer bytes. **/
		public byte[] GetProtoBufferBytes()
		{
			ProtoBufferWriter protoBufferWriter = new ProtoBufferWriter();
			// Key is written even if it was never set, in which case its value is null. The two
			// integers default to 0.
			protoBufferWriter.Write(1, Key);
			protoBufferWriter.Write(2, LeftTime);
			protoBufferWriter.Write(3, MustChupai);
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
					// For these casts, field 1 must arrive as a boxed string, and fields 2 and 3
					// must arrive as boxed ints.
					case 1:
						Key= (string)protoObject.Value;
						break;
					case 2:
						LeftTime= (int)protoObject.Value;
						break;
					case 3:
						MustChupai= (int)protoObject.Value;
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
			sb.Append("Key : " + Key + ",");
			sb.Append("LeftTime : " + LeftTime + ",");
			sb.Append("MustChupai : " + MustChupai);
			sb.Append("}");
			return sb.ToString();
		}
	}
}
