/*
 * Wraps one integer action code as protocol-buffer field 1, with a nested class of named code
 * constants.
 */
namespace Assets.Scripts.Communication.Proto {
	using ProtoBuffer;
	using System.Collections.Generic;
	
	public class RequestActionPrice : ISendable,IReceiveable {
		
		/// <summary>
		/// ActionCode values; 0 asks the price of resetting the win rate.
		/// </summary>
		public static class ActionTypes {
			public const int Nothing = 0;
		}
		
		private bool hasActionCode= false;
		private int actionCode;
		
		public RequestActionPrice() {
		}
		
		/// <summary>
		/// The code is stored exactly as given; nothing here checks it against ActionTypes.
		/// </summary>
		public RequestActionPrice(int actionCode) : this() {
			ActionCode=actionCode;
		}
		
		private bool HasActionCode {
			set {hasActionCode=value;}
			get {return hasActionCode;}
		}
		public int ActionCode {
			set {
				HasActionCode = true;
				actionCode = value;
			}
			get {return actionCode;}
		}
		
		public byte[] GetProtoBufferBytes() {
			ProtoBufferWriter pbw = new ProtoBufferWriter();
			// Field 1 is written even if no code was assigned, which passes the int default 0, the
			// same value as ActionTypes.Nothing.
			pbw.Write(1, ActionCode);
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
						// Decoding also sets HasActionCode; a buffer without field 1 leaves the
						// prior code untouched.
						ActionCode = (int)pbo.Value;
						break;
					default:
						break;
				}
			}
		}
		
		public override string ToString() {
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append("{");
			sb.Append("ActionCode : " + ActionCode);
			sb.Append("}");
			return sb.ToString();
		}
	}
}
