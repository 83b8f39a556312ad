/*
 * Wraps one nested MsgResult as protocol-buffer field 1. It is passed to the writer on every
 * serialization and decoded from embedded bytes when parsed.
 */
namespace Assets.Scripts.Communication.Proto {
	using ProtoBuffer;
	using System.Collections.Generic;
	
	public class RequestExchangeVipResult : ISendable,IReceiveable {
		
		private bool hasResult= false;
		private Assets.Scripts.Communication.Proto.MsgResult result;
		
		public RequestExchangeVipResult() {
		}
		
		public RequestExchangeVipResult(Assets.Scripts.Communication.Proto.MsgResult result) : this() {
			Result=result;
		}
		
		private bool HasResult {
			set {hasResult=value;}
			get {return hasResult;}
		}
		/// <summary>
		/// Null assignments are ignored, so once set, the result can be replaced but not cleared.
		/// </summary>
		public Assets.Scripts.Communication.Proto.MsgResult Result {
			set {
				if ( value == null ) {
					return;
				}
				HasResult = true;
				result = value;
			}
			get {return result;}
		}
		
		public byte[] GetProtoBufferBytes() {
			ProtoBufferWriter pbw = new ProtoBufferWriter();
			pbw.Write(1, Result);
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
						// A new MsgResult replaces the existing one before its own ParseFrom fills
						// it from field 1's bytes.
						Result = new Assets.Scripts.Communication.Proto.MsgResult();
						Result.ParseFrom((byte[])pbo.Value);
						break;
					default:
						break;
				}
			}
		}
		
		public override string ToString() {
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append("{");
			// This relies on MsgResult's ToString; a null result prints nothing after the label.
			sb.Append("Result : " + Result);
			sb.Append("}");
			return sb.ToString();
		}
	}
}
