/*
 * Holds a result code plus an optional Room and an optional Table, and converts them to and from
 * ProtoBuffer bytes. Result is always written. Room and TableData are embedded as nested messages
 * only when a non-null assignment has raised their public Has flags. ParseFrom rebuilds each
 * nested object by creating a fresh instance and letting it parse its own byte slice.
 */
using System.Text;
using ProtoBuffer;

namespace Assets.Scripts.Communication.Proto {
    public class GLoginResult : ISendable, IReceiveable {
        private int result;
        private Room room;
        private Table tableData;
        private bool HasResult { get; set; }
        public int Result {
            get { return result; }
            set {
                HasResult = true;
                result = value;
            }
        }
        public bool HasRoom { get; private set; }
        public Room Room {
            get { return room; }
            set {
                // Null is ignored, so HasRoom turns true only when a Room instance is assigned.
                if(value != null) {
                    HasRoom = true;
                    room = value;
                }
            }
        }
        public bool HasTableData { get; private set; }
        public Table TableData {
            get { return tableData; }
            set {
                if(value != null) {
                    HasTableData = true;
                    tableData = value;
                }
            }
        }

        public GLoginResult() {
        }

        public GLoginResult(int result)
            : this() {
            Result = result;
        }

        public byte[] GetProtoBufferBytes() {
            ProtoBufferWriter writer= new ProtoBufferWriter();
            // Result is written even when never set, so a default instance sends 0.
            writer.Write(1, Result);
            if(HasRoom) {
                writer.Write(2, Room);
            }
            if(HasTableData) {
                // TableData uses field number 4, and field 3 is neither written nor parsed here.
                // This number must stay in step with case 4 in ParseFrom.
                writer.Write(4, TableData);
            }
            return writer.GetProtoBufferBytes();
        }

        public void ParseFrom(byte[] buffer) {
            ParseFrom(buffer, 0, buffer.Length);
        }

        public void ParseFrom(byte[] buffer, int offset, int size) {
            if(buffer == null) {
                return;
            }
            ProtoBufferReader reader = new ProtoBufferReader(buffer, offset, size);
            foreach(ProtoBufferObject obj in reader.ProtoBufferObjs) {
                switch(obj.FieldNumber) {
                    case 1:
                        Result = (int)obj.Value;
                        break;
                    case 2:
                        // The new Room is assigned before it is filled, which raises HasRoom even
                        // if the nested bytes are empty. A later re-serialization will then
                        // include field 2.
                        Room = new Room();
                        Room.ParseFrom((byte[])obj.Value);
                        break;
                    case 4:
                        // A repeated field 4 replaces TableData with a freshly parsed Table rather
                        // than merging into the old one.
                        TableData = new Table();
                        TableData.ParseFrom((byte[])obj.Value);
                        break;
                    default:
                        break;
                }
            }
        }

        public override string ToString() {
            StringBuilder builder = new StringBuilder();
            builder.Append("{");
            builder.Append("Result : " + Result + ",");
            // Nested objects are printed through their ToString. With only TableData set, the text
            // is {Result : 0,TableData : ...} with the Table's own text in place.
            if(HasRoom) {
                builder.Append("Room : " + Room + ",");
            }
            if(HasTableData) {
                builder.Append("TableData : " + TableData);
            }
            builder.Append("}");
            return builder.ToString();
        }
    }
}
