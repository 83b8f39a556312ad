/*
 * Protobuf message for a result code (field 1) and optional text (field 2). HasMsg is public, so
 * callers can tell whether any text arrived.
 */
using ProtoBuffer;

namespace Assets.Scripts.Communication.Proto
{
	/// <summary>
	/// Result code with an optional message, nested in many replies. Code 0 is OK.
	/// </summary>
	public class MsgResult : ISendable, IReceiveable
	{
		private int code;
		private bool HasCode{ get; set; }
		/// <summary>
		/// When field 1 is absent, Code keeps its default of 0, which looks the same as an explicit
		/// 0.
		/// </summary>
		public int Code{get{return code;} set{HasCode = true; code = value;}}

		private string msg;
		public bool HasMsg{ get; private set; }
		/// <summary>
		/// A null assignment is ignored, so HasMsg stays false until real text is set.
		/// </summary>
		public string Msg{get{return msg;} set{if(value != null){HasMsg = true; msg = value;}}}

		public byte[] GetProtoBufferBytes()
		{
			ProtoBufferWriter writer = new ProtoBufferWriter();
			if(HasCode)writer.Write(1, Code);
			if(HasMsg)writer.Write(2, Msg);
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
			// Field numbers other than 1 and 2 are skipped; a null buffer leaves both fields
			// unset.
			foreach(ProtoBufferObject obj in reader.ProtoBufferObjs){
				switch(obj.FieldNumber) {
					case 1:
						Code = (int)obj.Value;
						break;
					case 2:
						Msg = (string)obj.Value;
						break;
				}
			}
		}

		public override string ToString()
		{
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			builder.Append("{");
			builder.Append("Code : " + Code + ",");
			builder.Append("Msg : " + Msg);
			builder.Append("}");
			return builder.ToString();
		}
	}
}
