/*
 * Visitor login request carrying a nickname and a device id as fields 1 and 2. The same class
 * serializes through ProtoBufferWriter and parses back through ProtoBufferReader.
 */
using System.Text;
using ProtoBuffer;

/// <summary>
/// 消息名: VisitorLogin 
/// </summary>
namespace Assets.Scripts.Communication.Proto
{
	public class VisitorLogin : ISendable, IReceiveable
	{
		public VisitorLogin()
		{

		}
		
		public VisitorLogin(
			string nickname,
			string deviceId)
			:this()
		{
			// Both setters drop null, so a null argument leaves that field unset.
			this.Nickname = nickname;
			this.DeviceId = deviceId;
		}
		
		private bool HasNickname { get; set; }
		private string nickname;
		public string Nickname
		{
			get { return nickname; }
			// A null value is ignored, keeping the previous nickname and its flag.
			set { if (value != null) { HasNickname = true; nickname = value; } }
		}
		
		
		private bool HasDeviceId { get; set; }
		private string deviceId;
		public string DeviceId
		{
			get { return deviceId; }
			set { if (value != null) { HasDeviceId = true; deviceId = value; } }
		}
		

		/// <summary>
		/// 将消息序列化为二进制的方法
		/// </summary>
		public byte[] GetProtoBufferBytes()
		{
			var writer = new ProtoBufferWriter();
			// Both fields are written without checking their Has flags.
			writer.Write(1, Nickname);
			writer.Write(2, DeviceId);
		    return writer.GetProtoBufferBytes();
        }
		
		/// <summary>
		/// 解析消息
		/// </summary>
		public void ParseFrom(byte[] buffer)
		{
			// A null buffer throws here on buffer.Length before the three-argument overload's null
			// check can run.
			ParseFrom(buffer, 0, buffer.Length);
		}
		
		/// <summary>
		/// 解析消息
		/// </summary>
		public void ParseFrom(byte[] buffer, int offset, int size)
		{
			// A null buffer returns with nothing changed.
			if (buffer == null) { return; }
		    var reader = new ProtoBufferReader(buffer, offset, size);
			foreach (var obj in reader.ProtoBufferObjs)
			{
				switch (obj.FieldNumber)
				{
					// Field 1 maps to Nickname and field 2 to DeviceId. The casts need the reader
					// to return string values for both.
					case 1:
					    Nickname = (string)obj.Value;
					    break;
					case 2:
					    DeviceId = (string)obj.Value;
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
			sb.Append("Nickname : " + Nickname + ",");
			sb.Append("DeviceId : " + DeviceId);
			sb.Append("}");
			return sb.ToString();
		}
	}
}
