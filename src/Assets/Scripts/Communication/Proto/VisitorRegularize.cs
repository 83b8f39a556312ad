/*
 * Request that turns a visitor account into a regular one. It carries a username, nickname and
 * password as fields 1 to 3. ToString masks the password, while the serialized bytes still contain
 * it.
 */
using System.Text;
using ProtoBuffer;

/// <summary>
/// 消息名: VisitorRegularize 
/// </summary>
namespace Assets.Scripts.Communication.Proto
{
	public class VisitorRegularize : ISendable, IReceiveable
	{
		public VisitorRegularize()
		{

		}
		
		public VisitorRegularize(
			string username,
			string nickname,
			string password)
			:this()
		{
			// Each setter ignores null, so a null argument leaves that field unset.
			this.Username = username;
			this.Nickname = nickname;
			this.Password = password;
		}
		
		private bool HasUsername { get; set; }
		private string username;
		public string Username
		{
			get { return username; }
			// A null value is ignored, keeping the previous value and flag.
			set { if (value != null) { HasUsername = true; username = value; } }
		}
		
		
		private bool HasNickname { get; set; }
		private string nickname;
		public string Nickname
		{
			get { return nickname; }
			set { if (value != null) { HasNickname = true; nickname = value; } }
		}
		
		
		private bool HasPassword { get; set; }
		private string password;
		public string Password
		{
			get { return password; }
			set { if (value != null) { HasPassword = true; password = value; } }
		}
		

		/// <summary>
		/// 将消息序列化为二进制的方法
		/// </summary>
		public byte[] GetProtoBufferBytes()
		{
			var writer = new ProtoBufferWriter();
			// All three fields are written without checking the Has flags.
			writer.Write(1, Username);
			writer.Write(2, Nickname);
			writer.Write(3, Password);
		    return writer.GetProtoBufferBytes();
        }
		
		/// <summary>
		/// 解析消息
		/// </summary>
		public void ParseFrom(byte[] buffer)
		{
			// A null buffer throws here on buffer.Length; only the three-argument overload returns
			// on null.
			ParseFrom(buffer, 0, buffer.Length);
		}
		
		/// <summary>
		/// 解析消息
		/// </summary>
		public void ParseFrom(byte[] buffer, int offset, int size)
		{
			// A null buffer leaves the object unchanged.
			if (buffer == null) { return; }
		    var reader = new ProtoBufferReader(buffer, offset, size);
			foreach (var obj in reader.ProtoBufferObjs)
			{
				switch (obj.FieldNumber)
				{
					// The field numbers match GetProtoBufferBytes: 1 Username, 2 Nickname, 3
					// Password.
					case 1:
					    Username = (string)obj.Value;
					    break;
					case 2:
					    Nickname = (string)obj.Value;
					    break;
					case 3:
					    Password = (string)obj.Value;
					    break;
				    
                    // Unknown field numbers are skipped.
                    default:
				        break;
				}
			}
		}

		public override string ToString()
		{
			var sb = new StringBuilder();
			sb.Append("{");
			sb.Append("Username : " + Username + ",");
			sb.Append("Nickname : " + Nickname + ",");
			// The password is replaced by a fixed mask, so any text built from ToString, such as a
			// debug log line, does not contain it.
			sb.Append("Password : ******");
			sb.Append("}");
			return sb.ToString();
		}
	}
}
