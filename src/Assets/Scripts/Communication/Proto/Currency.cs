/*
 * Protobuf message for an amount of one currency, with Type as field 1 and a 64-bit Count as field
 * 2. The two-argument constructor goes through both setters, so both fields are marked present and
 * serialized even when they are zero.
 */
using ProtoBuffer;

namespace Assets.Scripts.Communication.Proto
{
	/// <summary>
	/// An amount of one currency: Type is a CurrencyHelper.CurrencyType value.
	/// </summary>
	public class Currency : ISendable, IReceiveable
	{
		private int type;
		private bool HasType{ get; set; }
		public int Type{get{return type;} set{HasType = true; type = value;}}

		private long count;
		private bool HasCount{ get; set; }
		public long Count{get{return count;} set{HasCount = true; count = value;}}

		public Currency()
		{
		}

		public Currency(int type, long count) : this()
		{
			Type = type;
			Count = count;
		}

		public byte[] GetProtoBufferBytes()
		{
			ProtoBufferWriter writer = new ProtoBufferWriter();
			// An object made with the empty constructor and never assigned writes no fields.
			if(HasType)writer.Write(1, Type);
			if(HasCount)writer.Write(2, Count);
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
						Type = (int)obj.Value;
						break;
					case 2:
						// The boxed value is unboxed as long, so the reader must supply a long for
						// field 2, or the unboxing throws.
						Count = (long)obj.Value;
						break;
				}
			}
		}

		public override string ToString()
		{
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			builder.Append("{");
			// e.g. new Currency(1, 500) prints {Type : 1,Count : 500}.
			builder.Append("Type : " + Type + ",");
			builder.Append("Count : " + Count);
			builder.Append("}");
			return builder.ToString();
		}
	}
}
