/*
 * Encodes a room choice: an integer room id as field 1 and a list of Field messages, each written
 * as its own field 2 entry. The constructor creates the list, and its setter refuses null. As a
 * result, ValueList is non-null in GetProtoBufferBytes, ParseFrom and ToString.
 */
namespace Assets.Scripts.Communication.Proto {
	using ProtoBuffer;
	using System.Collections.Generic;
	
	public class RequestChooseRoom : ISendable,IReceiveable {
		
		private bool hasRoomId= false;
		private int roomId;
		
		private List<Assets.Scripts.Communication.Proto.Field> valueList;
		
		public RequestChooseRoom() {
			ValueList = new List<Assets.Scripts.Communication.Proto.Field>();
		}
		
		public RequestChooseRoom(int roomId) : this() {
			RoomId=roomId;
		}
		
		private bool HasRoomId {
			set {hasRoomId=value;}
			get {return hasRoomId;}
		}
		public int RoomId {
			set {
				HasRoomId = true;
				roomId = value;
			}
			get {return roomId;}
		}
		
		public List<Assets.Scripts.Communication.Proto.Field> ValueList {
			set {
				if ( value != null ) {
					valueList = value;
				}
			}
			get {return valueList;}
		}
		
		public byte[] GetProtoBufferBytes() {
			ProtoBufferWriter pbw = new ProtoBufferWriter();
			pbw.Write(1, RoomId);
			// Each element becomes a separate field 2 entry in list order; an empty list writes
			// only the room id.
			foreach ( Assets.Scripts.Communication.Proto.Field f in ValueList ) {
				pbw.Write(2, f);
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
						RoomId = (int)pbo.Value;
						break;
					case 2:
						Assets.Scripts.Communication.Proto.Field value = new Assets.Scripts.Communication.Proto.Field();
						value.ParseFrom((byte[])pbo.Value);
						// Parsed entries are appended, so parsing into an object that already
						// holds values, or parsing twice, accumulates them.
						ValueList.Add(value);
						break;
					default:
						break;
				}
			}
		}
		
		public override string ToString() {
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append("{");
			sb.Append("RoomId : " + RoomId + ",");
			sb.Append("ValueList : [");
			for ( int i = 0; i < ValueList.Count; i++ ) {
				// Only the final element skips the comma: three entries print as [a,b,c] and an
				// empty list as [].
				if ( i == ValueList.Count - 1 ) {
					sb.Append(ValueList[i]);
				} else {
					sb.Append(ValueList[i] + ",");
				}
			}
			sb.Append("]");
			sb.Append("}");
			return sb.ToString();
		}
	}
}
