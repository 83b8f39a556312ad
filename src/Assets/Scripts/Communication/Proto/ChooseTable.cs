/*
 * Carries a table id (a long, field 1) and a type (an int, field 2). Both are always serialized,
 * and ToString always prints both. The two-argument constructor is the usual way to fill them,
 * since the parameterless one leaves both at 0.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using ProtoBuffer;

namespace Assets.Scripts.Communication.Proto
{
	public  class ChooseTable : ISendable, IReceiveable
	{
		private long   tableId = 0;
		private int    type = 0;
		
		public ChooseTable(){}
		public ChooseTable(long tableId, int type) : this()
		{
			TableId	= tableId;
			Type	= type;
		}
		
		private bool HasTableId{ get; set;}
		public long  TableId
		{
			get { return tableId;} 
			set
			{
				HasTableId = true;
				tableId = value;
			}
		}
		private bool HasType{ get; set;}
		public int  Type
		{
			get { return type;} 
			set
			{
				HasType = true;
				type = value;
			}
		}
		
		
		/** @return The ProtoBuffer bytes. **/
		public byte[] GetProtoBufferBytes()
		{
			ProtoBufferWriter protoBufferWriter = new ProtoBufferWriter();
			// TableId is a long and Type is an int. ParseFrom unboxes field 1 as long and field 2
			// as int, so the reader must return values of exactly those boxed types.
			protoBufferWriter.Write(1, TableId);
			protoBufferWriter.Write(2, Type);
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
			
			// Parsing does not reset the instance, so a buffer lacking field 2 leaves Type at its
			// previous value.
			ProtoBufferReader reader = new ProtoBufferReader(buffer, offset, size);
			IEnumerator enumerator = reader.ProtoBufferObjs.GetEnumerator();
			while(enumerator.MoveNext())
			{
				ProtoBufferObject protoObject = (ProtoBufferObject)enumerator.Current;
				switch(protoObject.FieldNumber)
				{
					case 1:
						TableId= (long)protoObject.Value;
						break;
					case 2:
						Type= (int)protoObject.Value;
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
			sb.Append("TableId : " + TableId + ",");
			sb.Append("Type : " + Type);
			sb.Append("}");
			return sb.ToString();
		}
	}
}
