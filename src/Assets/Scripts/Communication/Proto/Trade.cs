/*
 * Holds a payment order and converts it to and from the ProtoBuffer format. Each field has a
 * private Has flag that its setter raises, so GetProtoBufferBytes writes only fields that were
 * assigned, under numbers 1 to 4. ParseFrom walks the reader's decoded objects and sets each known
 * number through the same setters, so parsed fields are marked present and are written again if
 * the object is resent. Unknown field numbers are skipped.
 */
using ProtoBuffer;

namespace Assets.Scripts.Communication.Proto
{
	/// <summary>
	/// A payment order: the game order number, the prepayment bought, its fee and the pay channel.
	/// </summary>
	public class Trade : ISendable, IReceiveable
	{
		private string outTradeNo;
		private bool HasOutTradeNo{ get; set; }
		/// <summary>
		/// A null assignment is ignored, so the old value and the Has flag stay; once set, a string
		/// field can't be cleared back to unset.
		/// </summary>
		public string OutTradeNo{get{return outTradeNo;} set{if(value != null){HasOutTradeNo = true; outTradeNo = value;}}}

		private string prepaymentName;
		private bool HasPrepaymentName{ get; set; }
		public string PrepaymentName{get{return prepaymentName;} set{if(value != null){HasPrepaymentName = true; prepaymentName = value;}}}

		private double totalFee;
		private bool HasTotalFee{ get; set; }
		/// <summary>
		/// Value-type setters always raise the flag, so assigning 0 still writes field 3.
		/// </summary>
		public double TotalFee{get{return totalFee;} set{HasTotalFee = true; totalFee = value;}}

		private int payChannel;
		private bool HasPayChannel{ get; set; }
		public int PayChannel{get{return payChannel;} set{HasPayChannel = true; payChannel = value;}}

		public byte[] GetProtoBufferBytes()
		{
			ProtoBufferWriter writer = new ProtoBufferWriter();
			if(HasOutTradeNo)writer.Write(1, OutTradeNo);
			if(HasPrepaymentName)writer.Write(2, PrepaymentName);
			if(HasTotalFee)writer.Write(3, TotalFee);
			if(HasPayChannel)writer.Write(4, PayChannel);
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
			// Fields apply in the order the reader yields them, and a repeated number overwrites
			// the earlier value. Each cast expects a fixed decoded type: string for 1 and 2,
			// double for 3, int for 4. Any other type throws InvalidCastException.
			foreach(ProtoBufferObject obj in reader.ProtoBufferObjs){
				switch(obj.FieldNumber) {
					case 1:
						OutTradeNo = (string)obj.Value;
						break;
					case 2:
						PrepaymentName = (string)obj.Value;
						break;
					case 3:
						TotalFee = (double)obj.Value;
						break;
					case 4:
						PayChannel = (int)obj.Value;
						break;
				}
			}
		}

		public override string ToString()
		{
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			builder.Append("{");
			// An unset string prints as empty text, since concatenating null gives an empty
			// string.
			builder.Append("OutTradeNo : " + OutTradeNo + ",");
			builder.Append("PrepaymentName : " + PrepaymentName + ",");
			builder.Append("TotalFee : " + TotalFee + ",");
			builder.Append("PayChannel : " + PayChannel);
			builder.Append("}");
			return builder.ToString();
		}
	}
}
