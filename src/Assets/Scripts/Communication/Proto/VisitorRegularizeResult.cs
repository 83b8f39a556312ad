/*
 * Reply message with a single int Result as field 1. It is serialized through ProtoBufferWriter
 * and parsed back through ProtoBufferReader.
 */
using System.Text;
using ProtoBuffer;

/// <summary>
/// 消息名: VisitorRegularizeResult 
/// </summary>
namespace Assets.Scripts.Communication.Proto
{
	public class VisitorRegularizeResult : ISendable, IReceiveable
	{
		public VisitorRegularizeResult()
		{

		}
		
		public VisitorRegularizeResult(
			int result)
			:this()
		{
			// Routed through the property, so the private flag is set too.
			this.Result = result;
		}
		
		private bool HasResult { get; set; }
		private int result = default(int);
		public int Result
		{
			get { return result; }
			// Any assignment, including 0, marks the field as set.
			set { HasResult = true; result = value; }
		}
		

		/// <summary>
		/// 将消息序列化为二进制的方法
		/// </summary>
		public byte[] GetProtoBufferBytes()
		{
			var writer = new ProtoBufferWriter();
			// Always written, so a default 0 is still sent.
			writer.Write(1, Result);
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
			// A null buffer leaves Result unchanged.
			if (buffer == null) { return; }
		    var reader = new ProtoBufferReader(buffer, offset, size);
			foreach (var obj in reader.ProtoBufferObjs)
			{
				switch (obj.FieldNumber)
				{
					case 1:
					    // An unboxing cast: field 1 must arrive as a boxed int, or
					    // InvalidCastException is thrown.
					    Result = (int)obj.Value;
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
			sb.Append("Result : " + Result);
			sb.Append("}");
			return sb.ToString();
		}
	}
}
