/*
 * Protobuf request for an order number, holding a product name (field 1), a count (field 2) and a
 * pay channel (field 3). The three-argument constructor marks all three present, except that a
 * null name is dropped by its setter. GetProtoBufferBytes writes the present fields in
 * field-number order.
 */
using ProtoBuffer;

namespace Assets.Scripts.Communication.Proto
{
	/// <summary>
	/// Asks for an order number to buy Count of the named prepayment through a pay channel.
	/// </summary>
	public class RequestTradeNo : ISendable, IReceiveable
	{
		private string pname;
		private bool HasPname{ get; set; }
		/// <summary>
		/// A null name is ignored, so the request is then sent without field 1.
		/// </summary>
		public string Pname{get{return pname;} set{if(value != null){HasPname = true; pname = value;}}}

		private int count;
		private bool HasCount{ get; set; }
		/// <summary>
		/// Count here is an int, unlike the long Count in RequestExchange, and ParseFrom unboxes it
		/// as an int to match.
		/// </summary>
		public int Count{get{return count;} set{HasCount = true; count = value;}}

		private int payChannel;
		private bool HasPayChannel{ get; set; }
		public int PayChannel{get{return payChannel;} set{HasPayChannel = true; payChannel = value;}}

		public RequestTradeNo()
		{
		}

		public RequestTradeNo(string pname, int count, int payChannel) : this()
		{
			Pname = pname;
			Count = count;
			PayChannel = payChannel;
		}

		public byte[] GetProtoBufferBytes()
		{
			// An object made with the empty constructor and never assigned serializes to no
			// fields.
			ProtoBufferWriter writer = new ProtoBufferWriter();
			if(HasPname)writer.Write(1, Pname);
			if(HasCount)writer.Write(2, Count);
			if(HasPayChannel)writer.Write(3, PayChannel);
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
			// Field numbers other than 1 to 3 are skipped, and a null buffer changes nothing.
			foreach(ProtoBufferObject obj in reader.ProtoBufferObjs){
				switch(obj.FieldNumber) {
					case 1:
						Pname = (string)obj.Value;
						break;
					case 2:
						Count = (int)obj.Value;
						break;
					case 3:
						PayChannel = (int)obj.Value;
						break;
				}
			}
		}

		public override string ToString()
		{
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			builder.Append("{");
			builder.Append("Pname : " + Pname + ",");
			builder.Append("Count : " + Count + ",");
			// e.g. new RequestTradeNo("p", 2, 1) prints {Pname : p,Count : 2,PayChannel : 1}.
			builder.Append("PayChannel : " + PayChannel);
			builder.Append("}");
			return builder.ToString();
		}
	}
}
