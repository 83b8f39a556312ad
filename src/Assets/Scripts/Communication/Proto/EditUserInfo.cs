/*
 * Holds a partial profile edit (nickname, sex, email, description, city) and converts it to and
 * from ProtoBuffer bytes. Every field is optional. Each setter raises a matching public Has flag,
 * and GetProtoBufferBytes and ToString include only fields whose flag is set, so a sender can
 * change a single attribute. ParseFrom feeds decoded values back through the same setters, so a
 * decoded object carries the flags for the fields that were on the wire.
 */
using System.Text;
using ProtoBuffer;

namespace Assets.Scripts.Communication.Proto {
    public class EditUserInfo : ISendable, IReceiveable {
        /// <summary>
        /// Backing fields for the properties below. Assign through the properties, because only the
        /// setters raise the Has flags that serialization checks.
        /// </summary>
        private string newNickname;
        private int newSex;
        private string email;
        private string description;
        private string city;

        public EditUserInfo() {
        }

        public bool HasNewNickname { get; private set; }
        public string NewNickname {
            get { return newNickname; }
            set {
                // A null assignment is ignored: the old value and the Has flag stay as they were.
                // Once a flag is raised, no assignment can clear it.
                if(value != null) {
                    HasNewNickname = true;
                    newNickname = value;
                }
            }
        }
        public bool HasNewSex { get; private set; }
        public int NewSex {
            get { return newSex; }
            set {
                // An int has no null case, so any assignment, including 0, marks the sex as
                // present, and it will be sent.
                HasNewSex = true;
                newSex = value;
            }
        }
        public bool HasEmail { get; private set; }
        public string Email {
            get { return email; }
            set {
                if(value != null) {
                    HasEmail = true;
                    email = value;
                }
            }
        }
        public bool HasDescription { get; private set; }
        public string Description {
            get { return description; }
            set {
                if(value != null) {
                    HasDescription = true;
                    description = value;
                }
            }
        }
        public bool HasCity { get; private set; }
        public string City {
            get { return city; }
            set {
                if(value != null) {
                    HasCity = true;
                    city = value;
                }
            }
        }
        public byte[] GetProtoBufferBytes() {
            ProtoBufferWriter writer= new ProtoBufferWriter();
            // Field numbers 1 to 5 must match the cases ParseFrom switches on. A field whose flag
            // is unset is left out of the bytes entirely.
            if(HasNewNickname) {
                writer.Write(1, NewNickname);
            }
            if(HasNewSex) {
                writer.Write(2, NewSex);
            }
            if(HasEmail) {
                writer.Write(3, Email);
            }
            if(HasDescription) {
                writer.Write(4, Description);
            }
            if(HasCity) {
                writer.Write(5, City);
            }
            return writer.GetProtoBufferBytes();
        }

        public void ParseFrom(byte[] buffer) {
            ParseFrom(buffer, 0, buffer.Length);
        }

        public void ParseFrom(byte[] buffer, int offset, int size) {
            // A null buffer returns with the object unchanged.
            if(buffer == null) {
                return;
            }
            // Decoded values are applied on top of the current state without clearing it. Fields
            // absent from the buffer keep what they held, and a repeated field number leaves its
            // last value.
            ProtoBufferReader reader = new ProtoBufferReader(buffer, offset, size);
            foreach(ProtoBufferObject obj in reader.ProtoBufferObjs) {
                switch(obj.FieldNumber) {
                    case 1:
                        // The cast unboxes whatever the reader produced for field 1. A value of
                        // another type throws InvalidCastException.
                        NewNickname = (string)obj.Value;
                        break;
                    case 2:
                        NewSex = (int)obj.Value;
                        break;
                    case 3:
                        Email = (string)obj.Value;
                        break;
                    case 4:
                        Description = (string)obj.Value;
                        break;
                    case 5:
                        City = (string)obj.Value;
                        break;
                    // Unrecognised field numbers are skipped, so extra fields in the buffer do not
                    // stop parsing.
                    default:
                        break;
                }
            }
        }

        public override string ToString() {
            StringBuilder builder = new StringBuilder();
            builder.Append("{");
            // Only flagged fields are printed, each followed by a comma except City. With only
            // NewSex = 1 set, the text is {NewSex : 1,}.
            if(HasNewNickname) {
                builder.Append("NewNickname : " + NewNickname + ",");
            }
            if(HasNewSex) {
                builder.Append("NewSex : " + NewSex + ",");
            }
            if(HasEmail) {
                builder.Append("Email : " + Email + ",");
            }
            if(HasDescription) {
                builder.Append("Description : " + Description + ",");
            }
            if(HasCity) {
                builder.Append("City : " + City);
            }
            builder.Append("}");
            return builder.ToString();
        }
    }
}
