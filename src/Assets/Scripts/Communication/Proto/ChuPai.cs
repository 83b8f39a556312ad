/*
 * Pairs a string key (field 1) with a nested PokerPattern message (field 2). Both fields are
 * written with no flag check, and both setters ignore null. On receipt, the pattern bytes are
 * decoded into a fresh PokerPattern by that type's own ParseFrom.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using ProtoBuffer;

namespace Assets.Scripts.Communication.Proto
{
	public  class ChuPai : ISendable, IReceiveable
	{
		private string chupaiKey;
		private PokerPattern chupai;
		
		public ChuPai(){}
		public ChuPai(string chupaiKey, PokerPattern chupai) : this()
		{
			ChupaiKey	= chupaiKey;
			Chupai		= chupai;
		}
		
		private bool HasChupaiKey{ get; set;}
		public string ChupaiKey
		{
			get { return chupaiKey;} 
			set
			{
				if(value != null)
				{
					HasChupaiKey = true;
					chupaiKey = value;
				}
			}
		}
		private bool HasChupai{ get; set;}
		public PokerPattern Chupai
		{
			get { return chupai;} 
			set
			{
				if(value != null)
				{
					HasChupai = true;
					chupai = value;
				}
			}
		}
		
		
		/** @return The ProtoBuffer bytes. **/
		public byte[] GetProtoBufferBytes()
		{
			// Neither field is guarded here, so callers must assign both before serializing,
			// typically through the two-argument constructor.
			ProtoBufferWriter protoBufferWriter = new ProtoBufferWriter();
			protoBufferWriter.Write(1, ChupaiKey);
			protoBufferWriter.Write(2, Chupai);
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
						ChupaiKey= (string)protoObject.Value;
						break;
					case 2:
						// This local has the same name as the backing field and shadows it. The
						// property assignment below is what stores the parsed pattern and raises
						// its flag.
						PokerPattern chupai	= new PokerPattern();
						chupai.ParseFrom((byte[])protoObject.Value);
						Chupai				= chupai;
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
			sb.Append("ChupaiKey : " + ChupaiKey + ",");
			sb.Append("Chupai : " + Chupai);
			sb.Append("}");
			return sb.ToString();
		}
	}
}
