/*
 * Sends a single name string as protocol-buffer field 1.
 */
namespace Assets.Scripts.Communication.Proto {
	using ProtoBuffer;
	using System.Collections.Generic;
	
	public class RequestExchangeVip : ISendable,IReceiveable {
		
		private bool hasName= false;
		private string name;
		
		public RequestExchangeVip() {
		}
		
		public RequestExchangeVip(string name) : this() {
			Name=name;
		}
		
		private bool HasName {
			set {hasName=value;}
			get {return hasName;}
		}
		/// <summary>
		/// A null name is dropped, leaving the field as it was.
		/// </summary>
		public string Name {
			set {
				if ( value == null ) {
					return;
				}
				HasName = true;
				name = value;
			}
			get {return name;}
		}
		
		public byte[] GetProtoBufferBytes() {
			ProtoBufferWriter pbw = new ProtoBufferWriter();
			// This is written unconditionally; the private HasName flag does not gate
			// serialization.
			pbw.Write(1, Name);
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
						// This reassigns through the setter, so a repeated field 1 keeps the last
						// non-null name.
						Name = (string)pbo.Value;
						break;
					default:
						break;
				}
			}
		}
		
		public override string ToString() {
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append("{");
			sb.Append("Name : " + Name);
			sb.Append("}");
			return sb.ToString();
		}
	}
}
