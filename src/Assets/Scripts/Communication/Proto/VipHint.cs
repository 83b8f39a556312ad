/*
 * Message with a Title and an optional Text, sent and parsed as fields 1 and 2. Text goes on the
 * wire, and into ToString, only after it has been given a non-null value.
 */
using System.Text;
using ProtoBuffer;

/// <summary>
/// 消息名: VipHint 
/// </summary>
namespace Assets.Scripts.Communication.Proto
{
	public class VipHint : ISendable, IReceiveable
	{
		public VipHint()
		{

		}
		
		public VipHint(
			string title)
			:this()
		{
			this.Title = title;
		}
		
		private bool HasTitle { get; set; }
		private string title;
		public string Title
		{
			get { return title; }
			// A null value is ignored, keeping the previous title.
			set { if (value != null) { HasTitle = true; title = value; } }
		}
		
		
		/// <summary>
		/// Public so a receiver can tell whether field 2 arrived at all, as opposed to arriving
		/// empty.
		/// </summary>
		public bool HasText { get; private set; }
		private string text;
		public string Text
		{
			get { return text; }
			set { if (value != null) { HasText = true; text = value; } }
		}
		

		/// <summary>
		/// 将消息序列化为二进制的方法
		/// </summary>
		public byte[] GetProtoBufferBytes()
		{
			var writer = new ProtoBufferWriter();
			// Title is written without any Has check, unlike Text on the next line.
			writer.Write(1, Title);
			if (HasText) { writer.Write(2, Text); }
		    return writer.GetProtoBufferBytes();
        }
		
		/// <summary>
		/// 解析消息
		/// </summary>
		public void ParseFrom(byte[] buffer)
		{
			// A null buffer throws here on buffer.Length; the three-argument overload is the one
			// that returns on null.
			ParseFrom(buffer, 0, buffer.Length);
		}
		
		/// <summary>
		/// 解析消息
		/// </summary>
		public void ParseFrom(byte[] buffer, int offset, int size)
		{
			if (buffer == null) { return; }
		    var reader = new ProtoBufferReader(buffer, offset, size);
			foreach (var obj in reader.ProtoBufferObjs)
			{
				switch (obj.FieldNumber)
				{
					case 1:
					    Title = (string)obj.Value;
					    break;
					case 2:
					    Text = (string)obj.Value;
					    break;
				    
                    default:
				        break;
				}
			}
		}

		public override string ToString()
		{
			var sb = new StringBuilder();
			sb.Append("{");
			sb.Append("Title : " + Title + ",");
			// When Text was never set, the output ends with the title's comma, e.g. "{Title :
			// x,}".
			if (HasText) { sb.Append("Text : " + Text); }
			sb.Append("}");
			return sb.ToString();
		}
	}
}
