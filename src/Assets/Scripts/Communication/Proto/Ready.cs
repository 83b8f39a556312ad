/*
 * Sends or receives one integer, ReadyOrNot, as field 1 of a protocol-buffer message.
 */
namespace Assets.Scripts.Communication.Proto {
	using ProtoBuffer;
	using System.Collections.Generic;
	
	public class Ready : ISendable,IReceiveable {
		
		private bool hasReadyOrNot= false;
		private int readyOrNot;
		
		public Ready() {
		}
		
		public Ready(int readyOrNot) : this() {
			ReadyOrNot=readyOrNot;
		}
		
		private bool HasReadyOrNot {
			set {hasReadyOrNot=value;}
			get {return hasReadyOrNot;}
		}
		public int ReadyOrNot {
			set {
				HasReadyOrNot = true;
				readyOrNot = value;
			}
			get {return readyOrNot;}
		}
		
		public byte[] GetProtoBufferBytes() {
			ProtoBufferWriter pbw = new ProtoBufferWriter();
			// The flag is not checked here, so an object made with the empty constructor passes 0
			// to the writer for field 1.
			pbw.Write(1, ReadyOrNot);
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
						// Parsing does not clear the object first; if the buffer has no field 1,
						// the previous value stays.
						ReadyOrNot = (int)pbo.Value;
						break;
					default:
						break;
				}
			}
		}
		
		public override string ToString() {
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append("{");
			sb.Append("ReadyOrNot : " + ReadyOrNot);
			sb.Append("}");
			return sb.ToString();
		}
	}
}
