/*
 * Carries a code string and a nested HintItem, serialized as fields 1 and 2 of a protocol-buffer
 * message. Both fields are passed to the writer on every call to GetProtoBufferBytes. When
 * parsing, field 2 arrives as raw bytes and is decoded by a fresh HintItem's own ParseFrom.
 */
namespace Assets.Scripts.Communication.Proto {
	using ProtoBuffer;
	using System.Collections.Generic;
	
	public class PushHint : ISendable,IReceiveable {
		
		private bool hasCode= false;
		private string code;
		
		private bool hasItem= false;
		private Assets.Scripts.Communication.Proto.HintItem item;
		
		public PushHint() {
		}
		
		public PushHint(string code,Assets.Scripts.Communication.Proto.HintItem item) : this() {
			Code=code;
			Item=item;
		}
		
		private bool HasCode {
			set {hasCode=value;}
			get {return hasCode;}
		}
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
		
		private bool HasItem {
			set {hasItem=value;}
			get {return hasItem;}
		}
		/// <summary>
		/// Null is ignored, leaving any previous item and its flag in place.
		/// </summary>
		public Assets.Scripts.Communication.Proto.HintItem Item {
			set {
				if ( value == null ) {
					return;
				}
				HasItem = true;
				item = value;
			}
			get {return item;}
		}
		
		public byte[] GetProtoBufferBytes() {
			ProtoBufferWriter pbw = new ProtoBufferWriter();
			pbw.Write(1, Code);
			pbw.Write(2, Item);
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
						Code = (string)pbo.Value;
						break;
					case 2:
						// A new HintItem replaces the current one rather than merging into it, so
						// a second field 2 in the buffer discards the first.
						Item = new Assets.Scripts.Communication.Proto.HintItem();
						// The cast assumes the reader returns nested messages as byte arrays; any
						// other type throws InvalidCastException.
						Item.ParseFrom((byte[])pbo.Value);
						break;
					default:
						break;
				}
			}
		}
		
		public override string ToString() {
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append("{");
			sb.Append("Code : " + Code + ",");
			// Item is appended through its own ToString, and a null Item adds nothing after the
			// label.
			sb.Append("Item : " + Item);
			sb.Append("}");
			return sb.ToString();
		}
	}
}
