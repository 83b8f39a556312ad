using ProtoBuffer;

namespace Assets.Scripts.Communication.Proto
{
	/// <summary>
	/// A statistics entry of JGameSetOver. The client reads none of its fields.
	/// </summary>
	public class Statistics : ISendable, IReceiveable
	{
		public byte[] GetProtoBufferBytes()
		{
			return new byte[0];
		}

		public void ParseFrom(byte[] buffer)
		{
			ParseFrom(buffer, 0, buffer.Length);
		}

		public void ParseFrom(byte[] buffer, int offset, int size)
		{
			// No fields: anything in the buffer is skipped.
		}

		public override string ToString()
		{
			return "{}";
		}
	}
}
