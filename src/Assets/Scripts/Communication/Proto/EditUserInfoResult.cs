/*
 * Carries a single integer result code for a user-info edit reply and converts it to and from
 * ProtoBuffer bytes as field 1.
 */
using System.Text;
using ProtoBuffer;

namespace Assets.Scripts.Communication.Proto {
    public class EditUserInfoResult : ISendable, IReceiveable {
        private int result;
        private bool HasResult { get; set; }
        public int Result {
            get { return result; }
            set {
                HasResult = true;
                result = value;
            }
        }

        public EditUserInfoResult() {
        }

        /// <summary>
        /// Routes the code through the Result setter so its flag is raised as for any other
        /// assignment.
        /// </summary>
        public EditUserInfoResult(int result)
            : this() {
            Result = result;
        }

        public byte[] GetProtoBufferBytes() {
            ProtoBufferWriter writer= new ProtoBufferWriter();
            // Written unconditionally, so an object made with the parameterless constructor sends
            // Result as 0.
            writer.Write(1, Result);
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
                        // If field 1 is absent, Result keeps its previous value, which is 0 for a
                        // fresh object.
                        Result = (int)obj.Value;
                        break;
                    default:
                        break;
                }
            }
        }

        public override string ToString() {
            StringBuilder builder = new StringBuilder();
            builder.Append("{");
            // Result is always printed, e.g. new EditUserInfoResult(3) gives {Result : 3}.
            builder.Append("Result : " + Result);
            builder.Append("}");
            return builder.ToString();
        }
    }
}
