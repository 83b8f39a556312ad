/*
 * Protobuf message for one seat's turn: the seat (field 1), an optional PokerPattern (field 2) and
 * the number of cards left (field 3). Only HasChupai is public, so callers can tell a pass, which
 * has no pattern, from a play.
 */
using ProtoBuffer;

namespace Assets.Scripts.Communication.Proto
{
	/// <summary>
	/// A seat's play, or its pass when Chupai is absent, and the cards it has left.
	/// </summary>
	public class BChuPai : ISendable, IReceiveable
	{
		private int seat;
		private bool HasSeat{ get; set; }
		public int Seat{get{return seat;} set{HasSeat = true; seat = value;}}

		private PokerPattern chupai;
		public bool HasChupai{ get; private set; }
		/// <summary>
		/// Null is ignored, so HasChupai can't be cleared on the same object once it is set.
		/// </summary>
		public PokerPattern Chupai{get{return chupai;} set{if(value != null){HasChupai = true; chupai = value;}}}

		private int leftPokerCount;
		private bool HasLeftPokerCount{ get; set; }
		public int LeftPokerCount{get{return leftPokerCount;} set{HasLeftPokerCount = true; leftPokerCount = value;}}

		public byte[] GetProtoBufferBytes()
		{
			ProtoBufferWriter writer = new ProtoBufferWriter();
			if(HasSeat)writer.Write(1, Seat);
			// A field is written only if its setter ran. A Seat of 0 that was set on purpose is
			// still sent, but an unset Seat is left out.
			if(HasChupai)writer.Write(2, Chupai.GetProtoBufferBytes());
			if(HasLeftPokerCount)writer.Write(3, LeftPokerCount);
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
			// Unknown field numbers are skipped, and a null buffer leaves every field unset.
			foreach(ProtoBufferObject obj in reader.ProtoBufferObjs){
				switch(obj.FieldNumber) {
					case 1:
						Seat = (int)obj.Value;
						break;
					case 2:
						Chupai = new PokerPattern();
						Chupai.ParseFrom((byte[])obj.Value);
						break;
					case 3:
						LeftPokerCount = (int)obj.Value;
						break;
				}
			}
		}

		public override string ToString()
		{
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			builder.Append("{");
			builder.Append("Seat : " + Seat + ",");
			// For a pass, Chupai is null, so nothing is printed after the label.
			builder.Append("Chupai : " + Chupai + ",");
			builder.Append("LeftPokerCount : " + LeftPokerCount);
			builder.Append("}");
			return builder.ToString();
		}
	}
}
