/*
 * Carries a voice message's sender (field 1), raw audio bytes (field 2), recipient usernames
 * (field 3, repeated) and chat channel (field 4) in the ProtoBuffer format. The layout is the same
 * as the text message, except that content is a byte array. Recipients are written as one field 3
 * entry per name and gathered back in order by ParseFrom. The channel travels as the enum's int
 * value.
 */
using System.Collections.Generic;
using ProtoBuffer;

namespace Assets.Scripts.Communication.Proto
{
	/// <summary>
	/// A recorded voice message from the user.
	/// </summary>
	public class USendVoiceMsg : ISendable, IReceiveable
	{
		private string fromUsername;
		private bool HasFromUsername{ get; set; }
		public string FromUsername{get{return fromUsername;} set{if(value != null){HasFromUsername = true; fromUsername = value;}}}

		private byte[] content;
		private bool HasContent{ get; set; }
		/// <summary>
		/// The array reference is stored, not copied, so changing the caller's array afterwards
		/// changes what is sent.
		/// </summary>
		public byte[] Content{get{return content;} set{if(value != null){HasContent = true; content = value;}}}

		private List<string> toUsernameList = new List<string>();
		/// <summary>
		/// Starts empty so serialization never meets null. A non-null list is kept by reference,
		/// and a null one is ignored.
		/// </summary>
		public List<string> ToUsernameList{get{return toUsernameList;} set{if(value != null){toUsernameList = value;}}}

		private ChatChannel chatChannel;
		private bool HasChatChannel{ get; set; }
		public ChatChannel ChatChannel{get{return chatChannel;} set{HasChatChannel = true; chatChannel = value;}}

		public USendVoiceMsg()
		{
		}

		public USendVoiceMsg(string fromUsername, byte[] content) : this()
		{
			FromUsername = fromUsername;
			Content = content;
		}

		public byte[] GetProtoBufferBytes()
		{
			ProtoBufferWriter writer = new ProtoBufferWriter();
			if(HasFromUsername)writer.Write(1, FromUsername);
			if(HasContent)writer.Write(2, Content);
			// No Has flag is needed for the list, because an empty list writes no entries at all.
			foreach(string item in ToUsernameList){writer.Write(3, item);}
			if(HasChatChannel)writer.Write(4, (int)ChatChannel);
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
						FromUsername = (string)obj.Value;
						break;
					case 2:
						// Expects field 2 decoded as a byte array; the array is stored as given.
						Content = (byte[])obj.Value;
						break;
					case 3:
						ToUsernameList.Add((string)obj.Value);
						break;
					case 4:
						ChatChannel = (ChatChannel)(int)obj.Value;
						break;
				}
			}
		}

		public override string ToString()
		{
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			builder.Append("{");
			builder.Append("FromUsername : " + FromUsername + ",");
			// A byte array concatenates as its type name, not its contents, so this text never
			// shows the audio bytes.
			builder.Append("Content : " + Content + ",");
			builder.Append("ToUsernameList : [" + string.Join(",", ToUsernameList) + "]" + ",");
			builder.Append("ChatChannel : " + ChatChannel);
			builder.Append("}");
			return builder.ToString();
		}
	}
}
