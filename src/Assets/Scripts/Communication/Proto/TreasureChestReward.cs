/*
 * Carries an opened chest's gift and optional text in the ProtoBuffer format. The gift is a nested
 * message: GetProtoBufferBytes writes the gift's own serialized bytes as field 1, and ParseFrom
 * builds a new Gift from the bytes of field 1. Text is field 2, and only fields whose setter ran
 * are written.
 */
using ProtoBuffer;

namespace Assets.Scripts.Communication.Proto
{
	/// <summary>
	/// The gift from an opened treasure chest, with an optional text.
	/// </summary>
	public class TreasureChestReward : ISendable, IReceiveable
	{
		private Gift gift;
		private bool HasGift{ get; set; }
		public Gift Gift{get{return gift;} set{if(value != null){HasGift = true; gift = value;}}}

		private string text;
		/// <summary>
		/// Unlike HasGift, this flag can be read from outside, so callers can tell a missing text
		/// from an empty one.
		/// </summary>
		public bool HasText{ get; private set; }
		public string Text{get{return text;} set{if(value != null){HasText = true; text = value;}}}

		public byte[] GetProtoBufferBytes()
		{
			ProtoBufferWriter writer = new ProtoBufferWriter();
			if(HasGift)writer.Write(1, Gift.GetProtoBufferBytes());
			if(HasText)writer.Write(2, Text);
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
						// A fresh Gift is made for each field 1, so a repeated field replaces the
						// earlier gift rather than merging into it.
						Gift = new Gift();
						Gift.ParseFrom((byte[])obj.Value);
						break;
					case 2:
						Text = (string)obj.Value;
						break;
				}
			}
		}

		public override string ToString()
		{
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			builder.Append("{");
			// Gift prints through its own ToString, and an unset gift prints as nothing.
			builder.Append("Gift : " + Gift + ",");
			builder.Append("Text : " + Text);
			builder.Append("}");
			return builder.ToString();
		}
	}
}
