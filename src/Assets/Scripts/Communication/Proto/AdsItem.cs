using ProtoBuffer;

namespace Assets.Scripts.Communication.Proto
{
	/// <summary>
	/// An ad entry of the version reply. The client reads none of its fields.
	/// </summary>
	public class AdsItem : ISendable, IReceiveable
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
