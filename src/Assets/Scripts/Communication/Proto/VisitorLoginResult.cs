/*
 * Reply to a visitor login: an int Result, always sent, plus optional Username, Token and
 * HallServerAddr as fields 2 to 4. Public Has flags let the receiver check which optional fields
 * arrived. Serialization and ToString include each optional field only when that flag is set.
 */
using System.Text;
using ProtoBuffer;

/// <summary>
/// 消息名: VisitorLoginResult 
/// </summary>
namespace Assets.Scripts.Communication.Proto
{
	public class VisitorLoginResult : ISendable, IReceiveable
	{
		public VisitorLoginResult()
		{

		}
		
		public VisitorLoginResult(
			int result)
			:this()
		{
			// Sets only Result. The optional strings stay unset, so GetProtoBufferBytes leaves
			// them out until they are assigned.
			this.Result = result;
		}
		
		private bool HasResult { get; set; }
		private int result = default(int);
		public int Result
		{
			get { return result; }
			// Any assignment marks the field as set, including 0.
			set { HasResult = true; result = value; }
		}
		
		
		/// <summary>
		/// Becomes true only on a non-null assignment, including one made while parsing field 2.
		/// </summary>
		public bool HasUsername { get; private set; }
		private string username;
		public string Username
		{
			get { return username; }
			set { if (value != null) { HasUsername = true; username = value; } }
		}
		
		
		public bool HasToken { get; private set; }
		private string token;
		public string Token
		{
			get { return token; }
			set { if (value != null) { HasToken = true; token = value; } }
		}
		
		
		public bool HasHallServerAddr { get; private set; }
		private string hallServerAddr;
		public string HallServerAddr
		{
			get { return hallServerAddr; }
			set { if (value != null) { HasHallServerAddr = true; hallServerAddr = value; } }
		}
		

		/// <summary>
		/// 将消息序列化为二进制的方法
		/// </summary>
		public byte[] GetProtoBufferBytes()
		{
			var writer = new ProtoBufferWriter();
			// Result is always written, so a default 0 is still sent.
			writer.Write(1, Result);
			// The optional fields are written only once they have been assigned; a reply carrying
			// only Result encodes field 1 alone.
			if (HasUsername) { writer.Write(2, Username); }
			if (HasToken) { writer.Write(3, Token); }
			if (HasHallServerAddr) { writer.Write(4, HallServerAddr); }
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
			// A null buffer leaves all fields and flags unchanged.
			if (buffer == null) { return; }
		    var reader = new ProtoBufferReader(buffer, offset, size);
			foreach (var obj in reader.ProtoBufferObjs)
			{
				switch (obj.FieldNumber)
				{
					case 1:
					    Result = (int)obj.Value;
					    break;
					case 2:
					    Username = (string)obj.Value;
					    break;
					case 3:
					    Token = (string)obj.Value;
					    break;
					case 4:
					    HallServerAddr = (string)obj.Value;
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
			sb.Append("Result : " + Result + ",");
			if (HasUsername) { sb.Append("Username : " + Username + ","); }
			if (HasToken) { sb.Append("Token : " + Token + ","); }
			// Separators follow the fields that are set. With Username and Token set but no
			// address, the output ends "Token : t,}".
			if (HasHallServerAddr) { sb.Append("HallServerAddr : " + HallServerAddr); }
			sb.Append("}");
			return sb.ToString();
		}
	}
}
