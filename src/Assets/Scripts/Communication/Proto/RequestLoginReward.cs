/*
 * Sends one integer request type as protocol-buffer field 1.
 */
namespace Assets.Scripts.Communication.Proto {
	using ProtoBuffer;
	using System.Collections.Generic;
	
	public class RequestLoginReward : ISendable,IReceiveable {
		
		private bool hasRequestType= false;
		private int requestType;
		
		public RequestLoginReward() {
		}
		
		/// <summary>
		/// The value is stored as given; no range of request types is checked here.
		/// </summary>
		public RequestLoginReward(int requestType) : this() {
			RequestType=requestType;
		}
		
		private bool HasRequestType {
			set {hasRequestType=value;}
			get {return hasRequestType;}
		}
		public int RequestType {
			set {
				HasRequestType = true;
				requestType = value;
			}
			get {return requestType;}
		}
		
		public byte[] GetProtoBufferBytes() {
			ProtoBufferWriter pbw = new ProtoBufferWriter();
			// Field 1 goes out even if RequestType was never assigned, carrying the int default 0.
			pbw.Write(1, RequestType);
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
						// The unboxing cast needs an int from the reader, otherwise
						// InvalidCastException is thrown.
						RequestType = (int)pbo.Value;
						break;
					default:
						break;
				}
			}
		}
		
		public override string ToString() {
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append("{");
			sb.Append("RequestType : " + RequestType);
			sb.Append("}");
			return sb.ToString();
		}
	}
}
