/*
 * Holds a username and a nickname, both strings, and serializes them as fields 1 and 2 through
 * ProtoBufferWriter, then parses them back by field number through ProtoBufferReader. Both strings
 * are written on every call, whether or not they were assigned. Their setters drop null, so a
 * field that has been set cannot be cleared through the property.
 */
using System.Text;

using ProtoBuffer;

namespace Assets.Scripts.Communication.Proto
{
	public class BPlayerNicknameChanged : ISendable, IReceiveable
	{
		public BPlayerNicknameChanged() { }

		/// <summary>
		/// Passing null for either argument leaves that field null, and GetProtoBufferBytes still
		/// hands that null to the writer.
		/// </summary>
		public BPlayerNicknameChanged(string username, string nickname) : this()
		{
			Username = username;
			Nickname = nickname;
		}

		#region username field
		// field username define begin
		private string username;

		private bool HasUsername
		{
			get;
			set;
		}

		public string Username
		{
			get { return this.username; }
			set
			{
				if(value != null)
				{
					this.HasUsername = true;
					this.username = value;
				}
			}
		}
		// field username define end
		#endregion
		#region nickname field
		// field nickname define begin
		private string nickname;

		private bool HasNickname
		{
			get;
			set;
		}

		public string Nickname
		{
			get { return this.nickname; }
			set
			{
				if(value != null)
				{
					this.HasNickname = true;
					this.nickname = value;
				}
			}
		}
		// field nickname define end
		#endregion
		/// <summary>
		/// Get protobuffer's binary bytes from this object
		/// </summary>
		public byte[] GetProtoBufferBytes()
		{
			ProtoBufferWriter bufferW = new ProtoBufferWriter();
			
			bufferW.Write(1, this.Username);
			bufferW.Write(2, this.Nickname);

			return bufferW.GetProtoBufferBytes();
		}
		/// <summary>
		///  Parse protoBuffer's binary bytes to construct BPlayerNicknameChangedClass object
		/// </summary>
		public void ParseFrom(byte[] buffer)
		{
			ParseFrom(buffer, 0, buffer.Length);
		}
		public void ParseFrom(byte[] buffer, int offset, int size)
		{
			if (buffer == null)
			{
				return;
			}
			ProtoBufferReader bufferR = new ProtoBufferReader(buffer, offset, size);
			
			// The casts expect the reader to return each field as a string object. Any field
			// number other than 1 or 2 is skipped.
			foreach(ProtoBufferObject obj in bufferR.ProtoBufferObjs)
			{
				switch(obj.FieldNumber)
				{
					case 1:
						this.Username = (string)obj.Value;
						break;
					case 2:
						this.Nickname = (string)obj.Value;
						break;
					default:
						break;
				}
			}
		}

		public override string ToString()
		{
			StringBuilder tmpBuilder = new StringBuilder();
			tmpBuilder.Append("{");
			// A Username that was never set prints as empty text, because C# string concatenation
			// turns null into an empty string.
			tmpBuilder.Append("Username" + " : " + this.Username + ",");
			tmpBuilder.Append("Nickname" + " : " + this.Nickname);
			tmpBuilder.Append("}");
			return tmpBuilder.ToString();
		}
	}
}
