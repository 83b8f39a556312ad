/*
 * Wraps a single optional integer, Ping, in a protocol-buffer message at field number 1.
 */
namespace Assets.Scripts.Communication.Proto {
	using ProtoBuffer;
	using System.Collections.Generic;
	
	public class QuickStart : ISendable,IReceiveable {
		
		private bool hasPing= false;
		private int ping;
		
		public QuickStart() {
		}
		
		/// <summary>
		/// This becomes true only through the Ping setter, including when a parse finds field 1.
		/// Until then GetProtoBufferBytes writes no fields and ToString prints {}.
		/// </summary>
		public bool HasPing {
			private set {hasPing=value;}
			get {return hasPing;}
		}
		public int Ping {
			set {
				HasPing = true;
				ping = value;
			}
			get {return ping;}
		}
		
		public byte[] GetProtoBufferBytes() {
			ProtoBufferWriter pbw = new ProtoBufferWriter();
			if ( HasPing ) {
				pbw.Write(1, Ping);
			}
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
						// Assigning through the property also raises HasPing, so a parsed message
						// re-serializes with the ping included.
						Ping = (int)pbo.Value;
						break;
					default:
						break;
				}
			}
		}
		
		public override string ToString() {
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append("{");
			if ( HasPing ) {
				sb.Append("Ping : " + Ping);
			}
			sb.Append("}");
			return sb.ToString();
		}
	}
}
