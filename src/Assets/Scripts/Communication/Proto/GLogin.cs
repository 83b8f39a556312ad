/*
 * Carries a username and token pair and converts it to and from ProtoBuffer bytes, always writing
 * both as fields 1 and 2. Setters ignore null, so a value once set cannot be cleared and a null
 * constructor argument leaves that field null.
 */
using System.Text;
using ProtoBuffer;

namespace Assets.Scripts.Communication.Proto {
    public class GLogin : ISendable, IReceiveable {
        private string username;
        private string token;
        private bool HasUsername { get; set; }
        public string Username {
            get { return username; }
            set {
                if(value != null) {
                    HasUsername = true;
                    username = value;
                }
            }
        }
        private bool HasToken { get; set; }
        public string Token {
            get { return token; }
            set {
                if(value != null) {
                    HasToken = true;
                    token = value;
                }
            }
        }

        public GLogin() {
        }

        /// <summary>
        /// Both values pass through the setters, so their private Has flags are raised only for
        /// non-null arguments.
        /// </summary>
        public GLogin(string username, string token)
            : this() {
            Username = username;
            Token = token;
        }

        public byte[] GetProtoBufferBytes() {
            ProtoBufferWriter writer= new ProtoBufferWriter();
            // Both fields are written whether or not they were set; the Has flags are not
            // consulted.
            writer.Write(1, Username);
            writer.Write(2, Token);
            return writer.GetProtoBufferBytes();
        }

        public void ParseFrom(byte[] buffer) {
            ParseFrom(buffer, 0, buffer.Length);
        }

        /// <summary>
        /// A null buffer returns with the object unchanged. Otherwise each decoded entry is applied
        /// through the setters, and fields missing from the buffer keep their current values.
        /// </summary>
        public void ParseFrom(byte[] buffer, int offset, int size) {
            if(buffer == null) {
                return;
            }
            ProtoBufferReader reader = new ProtoBufferReader(buffer, offset, size);
            foreach(ProtoBufferObject obj in reader.ProtoBufferObjs) {
                switch(obj.FieldNumber) {
                    case 1:
                        Username = (string)obj.Value;
                        break;
                    case 2:
                        // The cast unboxes the reader's value for field 2 and throws
                        // InvalidCastException if it is not a string.
                        Token = (string)obj.Value;
                        break;
                    default:
                        break;
                }
            }
        }

        public override string ToString() {
            StringBuilder builder = new StringBuilder();
            builder.Append("{");
            builder.Append("Username : " + Username + ",");
            builder.Append("Token : " + Token);
            builder.Append("}");
            return builder.ToString();
        }
    }
}
