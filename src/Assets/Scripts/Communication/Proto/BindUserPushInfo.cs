/*
 * Protobuf message carrying one string, the push token, as field 1. The token is written only
 * after a non-null value has been assigned.
 */
using ProtoBuffer;

namespace Assets.Scripts.Communication.Proto
{
	/// <summary>
	/// Binds the device's push token to the user.
	/// </summary>
	public class BindUserPushInfo : ISendable, IReceiveable
	{
		private string xgToken;
		private bool HasXgToken{ get; set; }
		/// <summary>
		/// A null assignment is ignored and leaves HasXgToken as it was.
		/// </summary>
		public string XgToken{get{return xgToken;} set{if(value != null){HasXgToken = true; xgToken = value;}}}

		public byte[] GetProtoBufferBytes()
		{
			ProtoBufferWriter writer = new ProtoBufferWriter();
			if(HasXgToken)writer.Write(1, XgToken);
			return writer.GetProtoBufferBytes();
		}

		public void ParseFrom(byte[] buffer)
		{
			ParseFrom(buffer, 0, buffer.Length);
		}

		/// <summary>
		/// A null buffer leaves XgToken unset, and field numbers other than 1 are skipped.
		/// </summary>
		public void ParseFrom(byte[] buffer, int offset, int size)
		{
			if(buffer == null) {
				return;
			}
			ProtoBufferReader reader = new ProtoBufferReader(buffer, offset, size);
			foreach(ProtoBufferObject obj in reader.ProtoBufferObjs){
				switch(obj.FieldNumber) {
					case 1:
						// The reader's value is cast straight to string, so field 1 must come back
						// from the reader as a string, or the cast throws.
						XgToken = (string)obj.Value;
						break;
				}
			}
		}

		public override string ToString()
		{
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			builder.Append("{");
			builder.Append("XgToken : " + XgToken);
			builder.Append("}");
			return builder.ToString();
		}
	}
}
