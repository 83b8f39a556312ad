/*
 * Carries a reply to a friend request: whether it was accepted (field 1) and the username of the
 * request's sender (field 2). The two-argument constructor assigns both through their setters, so
 * Accept is always marked present and written, even when false, while a null username is left out.
 * ParseFrom reads both back by field number and ignores other numbers.
 */
using ProtoBuffer;

namespace Assets.Scripts.Communication.Proto
{
	/// <summary>
	/// The receiver's answer to a friend request.
	/// </summary>
	public class UAddFriendResponseFromReceiver : ISendable, IReceiveable
	{
		private bool accept;
		private bool HasAccept{ get; set; }
		/// <summary>
		/// Setting false still raises HasAccept, so a refusal is written out rather than omitted.
		/// </summary>
		public bool Accept{get{return accept;} set{HasAccept = true; accept = value;}}

		private string senderUsername;
		private bool HasSenderUsername{ get; set; }
		public string SenderUsername{get{return senderUsername;} set{if(value != null){HasSenderUsername = true; senderUsername = value;}}}

		public UAddFriendResponseFromReceiver()
		{
		}

		public UAddFriendResponseFromReceiver(bool accept, string senderUsername) : this()
		{
			Accept = accept;
			SenderUsername = senderUsername;
		}

		public byte[] GetProtoBufferBytes()
		{
			ProtoBufferWriter writer = new ProtoBufferWriter();
			if(HasAccept)writer.Write(1, Accept);
			if(HasSenderUsername)writer.Write(2, SenderUsername);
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
						// Expects field 1 decoded as a bool; any other type throws
						// InvalidCastException.
						Accept = (bool)obj.Value;
						break;
					case 2:
						SenderUsername = (string)obj.Value;
						break;
				}
			}
		}

		public override string ToString()
		{
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			builder.Append("{");
			// Accept prints as True or False through bool's ToString.
			builder.Append("Accept : " + Accept + ",");
			builder.Append("SenderUsername : " + SenderUsername);
			builder.Append("}");
			return builder.ToString();
		}
	}
}
