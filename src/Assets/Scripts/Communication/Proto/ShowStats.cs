/*
 * Protobuf request with a single int, field 1, that says which scoreboard to show, using the
 * ShowWhat constants.
 */
using ProtoBuffer;

namespace Assets.Scripts.Communication.Proto
{
	/// <summary>
	/// Scoreboard request; Type is one of ShowWhat.
	/// </summary>
	public class ShowStats : ISendable, IReceiveable
	{
		/// <summary>
		/// These are plain int constants rather than an enum, so Type takes any int.
		/// </summary>
		public static class ShowWhat
		{
			public const int Nothing = 0;
			public const int MidRoundStat = 1;
			public const int EndRoundStat = 2;
		}

		private int type;
		private bool HasType{ get; set; }
		public int Type{get{return type;} set{HasType = true; type = value;}}

		public ShowStats()
		{
		}

		/// <summary>
		/// Setting Type through the constructor marks it present, so even ShowWhat.Nothing is
		/// written.
		/// </summary>
		public ShowStats(int type) : this()
		{
			Type = type;
		}

		public byte[] GetProtoBufferBytes()
		{
			ProtoBufferWriter writer = new ProtoBufferWriter();
			// An unset Type is left out, and this class's ParseFrom then leaves it at 0, which
			// equals Nothing.
			if(HasType)writer.Write(1, Type);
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
			// Field numbers other than 1 are skipped.
			foreach(ProtoBufferObject obj in reader.ProtoBufferObjs){
				switch(obj.FieldNumber) {
					case 1:
						Type = (int)obj.Value;
						break;
				}
			}
		}

		public override string ToString()
		{
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			builder.Append("{");
			builder.Append("Type : " + Type);
			builder.Append("}");
			return builder.ToString();
		}
	}
}
