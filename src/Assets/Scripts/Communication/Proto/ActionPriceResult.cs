/*
 * Protobuf message that pairs an action code (field 1) with its Currency price (field 2). Each
 * setter records presence, and GetProtoBufferBytes writes only the fields that are present.
 */
using ProtoBuffer;

namespace Assets.Scripts.Communication.Proto
{
	/// <summary>
	/// The price of a paid action; ActionCode 0 is win-rate reset and 1 is nickname change.
	/// </summary>
	public class ActionPriceResult : ISendable, IReceiveable
	{
		private int actionCode;
		private bool HasActionCode{ get; set; }
		public int ActionCode{get{return actionCode;} set{HasActionCode = true; actionCode = value;}}

		private Currency price;
		private bool HasPrice{ get; set; }
		/// <summary>
		/// A null price is ignored, so HasPrice can't be cleared once it is set.
		/// </summary>
		public Currency Price{get{return price;} set{if(value != null){HasPrice = true; price = value;}}}

		public byte[] GetProtoBufferBytes()
		{
			ProtoBufferWriter writer = new ProtoBufferWriter();
			if(HasActionCode)writer.Write(1, ActionCode);
			if(HasPrice)writer.Write(2, Price.GetProtoBufferBytes());
			return writer.GetProtoBufferBytes();
		}

		public void ParseFrom(byte[] buffer)
		{
			// Reads buffer.Length, so a null buffer throws here instead of returning as the
			// three-argument overload does.
			ParseFrom(buffer, 0, buffer.Length);
		}

		public void ParseFrom(byte[] buffer, int offset, int size)
		{
			if(buffer == null) {
				return;
			}
			// Field numbers other than 1 and 2 are skipped.
			ProtoBufferReader reader = new ProtoBufferReader(buffer, offset, size);
			foreach(ProtoBufferObject obj in reader.ProtoBufferObjs){
				switch(obj.FieldNumber) {
					case 1:
						ActionCode = (int)obj.Value;
						break;
					case 2:
						// Each field 2 replaces Price with a newly parsed Currency, so if the
						// field repeats, the last one wins.
						Price = new Currency();
						Price.ParseFrom((byte[])obj.Value);
						break;
				}
			}
		}

		public override string ToString()
		{
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			builder.Append("{");
			builder.Append("ActionCode : " + ActionCode + ",");
			builder.Append("Price : " + Price);
			builder.Append("}");
			return builder.ToString();
		}
	}
}
