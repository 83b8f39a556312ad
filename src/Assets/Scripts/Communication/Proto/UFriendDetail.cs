/*
 * Holds one username and maps it to and from field 1 of the ProtoBuffer format. The name-taking
 * constructor assigns through the property, so a null name leaves nothing to write. ParseFrom sets
 * the username only from field 1 and ignores other numbers.
 */
using ProtoBuffer;

namespace Assets.Scripts.Communication.Proto
{
	/// <summary>
	/// Asks for a friend's details.
	/// </summary>
	public class UFriendDetail : ISendable, IReceiveable
	{
		private string username;
		private bool HasUsername{ get; set; }
		/// <summary>
		/// A null is ignored, so the flag and old value stay; an empty string is set and written.
		/// </summary>
		public string Username{get{return username;} set{if(value != null){HasUsername = true; username = value;}}}

		public UFriendDetail()
		{
		}

		public UFriendDetail(string username) : this()
		{
			Username = username;
		}

		public byte[] GetProtoBufferBytes()
		{
			ProtoBufferWriter writer = new ProtoBufferWriter();
			if(HasUsername)writer.Write(1, Username);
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
						Username = (string)obj.Value;
						break;
				}
			}
		}

		public override string ToString()
		{
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			builder.Append("{");
			builder.Append("Username : " + Username);
			builder.Append("}");
			return builder.ToString();
		}
	}
}
