/*
 * Holds the username of the friend to remove and maps it to and from field 1 of the ProtoBuffer
 * format. The name-taking constructor goes through the property, so a null name is left unset and
 * omitted. ParseFrom reads only field 1 and skips other numbers.
 */
using ProtoBuffer;

namespace Assets.Scripts.Communication.Proto
{
	/// <summary>
	/// Removes a friend.
	/// </summary>
	public class URemoveFriend : ISendable, IReceiveable
	{
		private string friendUsername;
		private bool HasFriendUsername{ get; set; }
		/// <summary>
		/// A null assignment keeps the old value and flag; an empty string is marked set and
		/// written.
		/// </summary>
		public string FriendUsername{get{return friendUsername;} set{if(value != null){HasFriendUsername = true; friendUsername = value;}}}

		public URemoveFriend()
		{
		}

		public URemoveFriend(string friendUsername) : this()
		{
			FriendUsername = friendUsername;
		}

		public byte[] GetProtoBufferBytes()
		{
			ProtoBufferWriter writer = new ProtoBufferWriter();
			if(HasFriendUsername)writer.Write(1, FriendUsername);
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
						FriendUsername = (string)obj.Value;
						break;
				}
			}
		}

		public override string ToString()
		{
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			builder.Append("{");
			builder.Append("FriendUsername : " + FriendUsername);
			builder.Append("}");
			return builder.ToString();
		}
	}
}
