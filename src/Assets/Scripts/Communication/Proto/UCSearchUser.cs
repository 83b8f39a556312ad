/*
 * Holds the nickname to search for and maps it to and from field 1 of the ProtoBuffer format. The
 * name-taking constructor sets it through the property, so the Has flag decides whether
 * GetProtoBufferBytes writes it. ParseFrom fills the nickname only from field 1 and skips other
 * numbers.
 */
using ProtoBuffer;

namespace Assets.Scripts.Communication.Proto
{
	/// <summary>
	/// Searches a user by nickname.
	/// </summary>
	public class UCSearchUser : ISendable, IReceiveable
	{
		private string targetNickname;
		private bool HasTargetNickname{ get; set; }
		/// <summary>
		/// A null nickname leaves the field unset and omitted, while an empty string is marked set
		/// and written.
		/// </summary>
		public string TargetNickname{get{return targetNickname;} set{if(value != null){HasTargetNickname = true; targetNickname = value;}}}

		public UCSearchUser()
		{
		}

		public UCSearchUser(string targetNickname) : this()
		{
			TargetNickname = targetNickname;
		}

		public byte[] GetProtoBufferBytes()
		{
			ProtoBufferWriter writer = new ProtoBufferWriter();
			if(HasTargetNickname)writer.Write(1, TargetNickname);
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
						// Expects field 1 decoded as a string; any other type throws
						// InvalidCastException.
						TargetNickname = (string)obj.Value;
						break;
				}
			}
		}

		public override string ToString()
		{
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			builder.Append("{");
			builder.Append("TargetNickname : " + TargetNickname);
			builder.Append("}");
			return builder.ToString();
		}
	}
}
