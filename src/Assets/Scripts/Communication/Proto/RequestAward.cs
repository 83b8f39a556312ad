/*
 * Sends a single string code as protocol-buffer field 1 and can read it back from bytes.
 */
namespace Assets.Scripts.Communication.Proto {
	using ProtoBuffer;
	using System.Collections.Generic;
	
	public class RequestAward : ISendable,IReceiveable {
		
		private bool hasCode= false;
		private string code;
		
		public RequestAward() {
		}
		
		public RequestAward(string code) : this() {
			Code=code;
		}
		
		private bool HasCode {
			set {hasCode=value;}
			get {return hasCode;}
		}
		/// <summary>
		/// Null is ignored, so constructing with null leaves Code null and HasCode false.
		/// </summary>
		public string Code {
			set {
				if ( value == null ) {
					return;
				}
				HasCode = true;
				code = value;
			}
			get {return code;}
		}
		
		public byte[] GetProtoBufferBytes() {
			ProtoBufferWriter pbw = new ProtoBufferWriter();
			// This is written without a flag check, so if the code was never set, null is handed
			// to the writer.
			pbw.Write(1, Code);
			return pbw.GetProtoBufferBytes();
		}
		
		public void ParseFrom(byte[] buffer) {ParseFrom(buffer, 0, buffer.Length);}
		
		public void ParseFrom(byte[] buffer, int offset, int size) {
			if ( buffer == null ) {
				return;
			}
			ProtoBufferReader reader = new ProtoBufferReader(buffer, offset, size);
			List<ProtoBufferObject> objects = reader.ProtoBufferObjs;
			foreach ( ProtoBufferObject pbo in objects ) {
				switch ( pbo.FieldNumber ) {
					case 1:
						// A non-string Value throws InvalidCastException, while a null Value
						// leaves the current code in place.
						Code = (string)pbo.Value;
						break;
					default:
						break;
				}
			}
		}
		
		public override string ToString() {
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append("{");
			sb.Append("Code : " + Code);
			sb.Append("}");
			return sb.ToString();
		}
	}
}
