/*
 * Protobuf message holding a list of Currency entries. Each entry is written and read as its own
 * field 1.
 */
using System.Collections.Generic;
using ProtoBuffer;

namespace Assets.Scripts.Communication.Proto
{
	/// <summary>
	/// Currencies awarded to the user.
	/// </summary>
	public class Award : ISendable, IReceiveable
	{
		private List<Currency> itemList = new List<Currency>();
		/// <summary>
		/// Null assignments are ignored, so ItemList is never null.
		/// </summary>
		public List<Currency> ItemList{get{return itemList;} set{if(value != null){itemList = value;}}}

		public byte[] GetProtoBufferBytes()
		{
			ProtoBufferWriter writer = new ProtoBufferWriter();
			foreach(Currency item in ItemList){writer.Write(1, item.GetProtoBufferBytes());}
			return writer.GetProtoBufferBytes();
		}

		public void ParseFrom(byte[] buffer)
		{
			ParseFrom(buffer, 0, buffer.Length);
		}

		public void ParseFrom(byte[] buffer, int offset, int size)
		{
			if(buffer == null) {
				return;
			}
			ProtoBufferReader reader = new ProtoBufferReader(buffer, offset, size);
			foreach(ProtoBufferObject obj in reader.ProtoBufferObjs){
				switch(obj.FieldNumber) {
					case 1:
						Currency itemListItem = new Currency();
						itemListItem.ParseFrom((byte[])obj.Value);
						// Parsing appends to the existing list, so parsing into an object that
						// already has entries keeps the old ones.
						ItemList.Add(itemListItem);
						break;
				}
			}
		}

		public override string ToString()
		{
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			builder.Append("{");
			// string.Join uses each Currency's ToString, e.g. [{Type : 1,Count : 5}].
			builder.Append("ItemList : [" + string.Join(",", ItemList) + "]");
			builder.Append("}");
			return builder.ToString();
		}
	}
}
