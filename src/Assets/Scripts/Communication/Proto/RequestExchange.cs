/*
 * Protobuf request naming an exchange (field 1) and a 64-bit count (field 2). The two-argument
 * constructor sets both, so Count is written even when it is 0, while a null name is dropped by
 * its setter and left out.
 */
using ProtoBuffer;

namespace Assets.Scripts.Communication.Proto
{
	/// <summary>
	/// Asks to run the named exchange Count times.
	/// </summary>
	public class RequestExchange : ISendable, IReceiveable
	{
		private string exName;
		private bool HasExName{ get; set; }
		public string ExName{get{return exName;} set{if(value != null){HasExName = true; exName = value;}}}

		private long count;
		private bool HasCount{ get; set; }
		/// <summary>
		/// Count is a long on both sides: it is written as a long and unboxed as a long in
		/// ParseFrom.
		/// </summary>
		public long Count{get{return count;} set{HasCount = true; count = value;}}

		public RequestExchange()
		{
		}

		public RequestExchange(string exName, long count) : this()
		{
			ExName = exName;
			Count = count;
		}

		public byte[] GetProtoBufferBytes()
		{
			ProtoBufferWriter writer = new ProtoBufferWriter();
			// Fields are written in field-number order, and only when present.
			if(HasExName)writer.Write(1, ExName);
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
						ExName = (string)obj.Value;
						break;
					case 2:
						// A field 2 value that the reader did not box as a long throws here.
						Count = (long)obj.Value;
						break;
				}
			}
		}

		public override string ToString()
		{
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			builder.Append("{");
			// e.g. new RequestExchange("x", 3) prints {ExName : x,Count : 3}.
			builder.Append("ExName : " + ExName + ",");
			builder.Append("Count : " + Count);
			builder.Append("}");
			return builder.ToString();
		}
	}
}
