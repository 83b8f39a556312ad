/*
 * Protobuf message for a message shown to the user: a ToastType sent as an int (field 1) and its
 * text (field 2). ToastType, declared below, names the four display forms.
 */
using ProtoBuffer;

namespace Assets.Scripts.Communication.Proto
{
	/// <summary>
	/// A message for the user, shown as Type says.
	/// </summary>
	public class Toast : ISendable, IReceiveable
	{
		private ToastType type;
		private bool HasType{ get; set; }
		/// <summary>
		/// An unset Type reads as 0, which is ToastType.Toast.
		/// </summary>
		public ToastType Type{get{return type;} set{HasType = true; type = value;}}

		private string content;
		private bool HasContent{ get; set; }
		/// <summary>
		/// Null text is ignored, so HasContent stays false and field 2 is left out.
		/// </summary>
		public string Content{get{return content;} set{if(value != null){HasContent = true; content = value;}}}

		public byte[] GetProtoBufferBytes()
		{
			ProtoBufferWriter writer = new ProtoBufferWriter();
			if(HasType)writer.Write(1, (int)Type);
			if(HasContent)writer.Write(2, Content);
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
						// Any int is accepted; a value outside 0 to 3 becomes an unnamed
						// ToastType, which ToString prints as the number.
						Type = (ToastType)(int)obj.Value;
						break;
					case 2:
						Content = (string)obj.Value;
						break;
				}
			}
		}

		public override string ToString()
		{
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			builder.Append("{");
			builder.Append("Type : " + Type + ",");
			builder.Append("Content : " + Content);
			builder.Append("}");
			return builder.ToString();
		}
	}

	/// <summary>
	/// The values are the ints that go on the wire, so renumbering them changes how received
	/// messages are read.
	/// </summary>
	public enum ToastType : int
	{
		Toast = 0,
		ErrorToast = 1,
		MessageBox = 2,
		AlertDialog = 3
	}
}
