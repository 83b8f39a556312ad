/*
 * Represents a reply with a result code, a list of tables and two optional counters, and converts
 * it to and from ProtoBuffer bytes. Result and the table list are always written. UsedCount and
 * LeftCount are written only when a setter has raised their public Has flags. Each Table is a
 * nested message: it is written once per list element under field 2, and on parsing it is rebuilt
 * from its own byte slice and appended.
 */
using System.Collections.Generic;
using System.Text;
using ProtoBuffer;

namespace Assets.Scripts.Communication.Proto {
    public class EscapeResult : ISendable, IReceiveable {
        private int result;
        private List<Table> tableList;
        private int usedCount;
        private int leftCount;
        private bool HasResult { get; set; }
        public int Result {
            get { return result; }
            set {
                HasResult = true;
                result = value;
            }
        }
        public List<Table> TableList {
            get { return tableList; }
            set {
                // Null is ignored, so the list created in the constructor never becomes null. This
                // lets GetProtoBufferBytes, ParseFrom and ToString use it without checks.
                if(value != null) {
                    tableList = value;
                }
            }
        }
        public bool HasUsedCount { get; private set; }
        public int UsedCount {
            get { return usedCount; }
            set {
                HasUsedCount = true;
                usedCount = value;
            }
        }
        public bool HasLeftCount { get; private set; }
        public int LeftCount {
            get { return leftCount; }
            set {
                HasLeftCount = true;
                leftCount = value;
            }
        }

        public EscapeResult() {
            // The list is allocated here so ParseFrom can append to it directly.
            TableList = new List<Table>();
        }

        public EscapeResult(int result)
            : this() {
            Result = result;
        }

        public byte[] GetProtoBufferBytes() {
            ProtoBufferWriter writer= new ProtoBufferWriter();
            // Result is written even if never set, so a default instance sends 0.
            writer.Write(1, Result);
            // A repeated field: each table becomes its own field-2 entry. Three tables produce
            // three entries, and an empty list produces none.
            foreach(var item in TableList) {
                writer.Write(2, item);
            }
            if(HasUsedCount) {
                writer.Write(3, UsedCount);
            }
            if(HasLeftCount) {
                writer.Write(4, LeftCount);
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
                        // Each field-2 entry decodes into a fresh Table that is appended to the
                        // list. Existing entries are not cleared, so parsing twice into the same
                        // object accumulates tables.
                        Table v2 = new Table();
                        v2.ParseFrom((byte[])obj.Value);
                        TableList.Add(v2);
                        break;
                    case 3:
                        // Counters take their Has flag from the setter, so only counters present
                        // in the buffer are written again on re-serialization.
                        UsedCount = (int)obj.Value;
                        break;
                    case 4:
                        LeftCount = (int)obj.Value;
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
            builder.Append("TableList : [");
            // Commas go between tables but not after the last one, so two tables give [t0,t1] and
            // none give [].
            for(int i=0; i<TableList.Count; i++) {
                if(i == TableList.Count - 1) {
                    builder.Append(TableList[i]);
                } else {
                    builder.Append(TableList[i] + ",");
                }
            }
            builder.Append("],");
            // The counters appear only when flagged. With only UsedCount = 2 set, the text ends
            // "],UsedCount : 2,}".
            if(HasUsedCount) {
                builder.Append("UsedCount : " + UsedCount + ",");
            }
            if(HasLeftCount) {
                builder.Append("LeftCount : " + LeftCount);
            }
            builder.Append("}");
            return builder.ToString();
        }
    }
}
