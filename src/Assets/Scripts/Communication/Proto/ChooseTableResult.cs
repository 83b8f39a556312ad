/*
 * Represents the answer to a table choice: a result code always sent as field 1, an optional type
 * as field 2 and an optional nested Table as field 3. Optional fields are written and printed only
 * when their public Has flags are set. The Table setter ignores null, so assigning null never
 * clears an earlier table.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using ProtoBuffer;

namespace Assets.Scripts.Communication.Proto
{
	public  class ChooseTableResult : ISendable, IReceiveable
	{
		private int    result;
		private int    type;
		private Table table;
		
		public ChooseTableResult(){}
		public ChooseTableResult(int result) : this()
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
		public bool HasType{ get; private set;}
		public int  Type
		{
			get { return type;} 
			set
			{
				HasType = true;
				type = value;
			}
		}
		/// <summary>
		/// Once true it stays true, because null assignments are ignored and no member resets it.
		/// </summary>
		public bool HasTable{ get; private set;}
		public Table Table
		{
			get { return table;} 
			set
			{
				if(value != null)
				{
					HasTable = true;
					table = value;
				}
			}
		}
		
		
		
		/** @return The ProtoBuffer bytes. **/
		public byte[] GetProtoBufferBytes()
		{
			ProtoBufferWriter protoBufferWriter = new ProtoBufferWriter();
			protoBufferWriter.Write(1, Result);
			if(HasType)
			{
				protoBufferWriter.Write(2, Type);
			}
			if(HasTable)
			{
				protoBufferWriter.Write(3, Table);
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
						Type= (int)protoObject.Value;
						break;
					case 3:
						// The embedded bytes are decoded into a new Table, and only the finished
						// object is assigned. HasTable therefore turns true only after the nested
						// parse returns.
						Table table	= new Table();
						table.ParseFrom((byte[])protoObject.Value);
						Table				= table;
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
			if(HasType)
			{
				sb.Append("Type : " + Type + ",");
			}
			if(HasTable)
			{
				// The nested table is printed through its own ToString.
				sb.Append("Table : " + Table);
			}
			sb.Append("}");
			return sb.ToString();
		}
	}
}
