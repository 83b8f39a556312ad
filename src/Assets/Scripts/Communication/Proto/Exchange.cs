/*
 * Describes one exchange entry: a name, display name, description and pic string, plus a source
 * type and amount and a target type and amount. It converts these to and from ProtoBuffer bytes.
 * Unlike the optional-field messages here, all eight fields are always written and printed. The
 * private Has flags only record that a setter ran. The eight-argument constructor sends every
 * value through the setters, so a null string argument leaves that field null.
 */
using System.Text;
using ProtoBuffer;

namespace Assets.Scripts.Communication.Proto {
    public class Exchange : ISendable, IReceiveable {
        private string name;
        private string displayName;
        private string description;
        private string pic;
        private int sourceType;
        private long sourceAmount;
        private int targetType;
        private long targetAmount;
        private bool HasName { get; set; }
        public string Name {
            get { return name; }
            set {
                // A null string is dropped and the previous value kept; on a new object, the field
                // stays null.
                if(value != null) {
                    HasName = true;
                    name = value;
                }
            }
        }
        private bool HasDisplayName { get; set; }
        public string DisplayName {
            get { return displayName; }
            set {
                if(value != null) {
                    HasDisplayName = true;
                    displayName = value;
                }
            }
        }
        private bool HasDescription { get; set; }
        public string Description {
            get { return description; }
            set {
                if(value != null) {
                    HasDescription = true;
                    description = value;
                }
            }
        }
        private bool HasPic { get; set; }
        public string Pic {
            get { return pic; }
            set {
                if(value != null) {
                    HasPic = true;
                    pic = value;
                }
            }
        }
        private bool HasSourceType { get; set; }
        public int SourceType {
            get { return sourceType; }
            set {
                // Numeric setters have no null case, so any value, including 0, is stored and
                // flagged.
                HasSourceType = true;
                sourceType = value;
            }
        }
        private bool HasSourceAmount { get; set; }
        /// <summary>
        /// Amounts are long while types are int. ParseFrom unboxes with these exact types, so the
        /// reader must deliver a long for fields 6 and 8.
        /// </summary>
        public long SourceAmount {
            get { return sourceAmount; }
            set {
                HasSourceAmount = true;
                sourceAmount = value;
            }
        }
        private bool HasTargetType { get; set; }
        public int TargetType {
            get { return targetType; }
            set {
                HasTargetType = true;
                targetType = value;
            }
        }
        private bool HasTargetAmount { get; set; }
        public long TargetAmount {
            get { return targetAmount; }
            set {
                HasTargetAmount = true;
                targetAmount = value;
            }
        }

        public Exchange() {
        }

        public Exchange(string name, string displayName, string description, string pic, int sourceType, long sourceAmount, int targetType, long targetAmount)
            : this() {
            Name = name;
            DisplayName = displayName;
            Description = description;
            Pic = pic;
            SourceType = sourceType;
            SourceAmount = sourceAmount;
            TargetType = targetType;
            TargetAmount = targetAmount;
        }

        public byte[] GetProtoBufferBytes() {
            ProtoBufferWriter writer= new ProtoBufferWriter();
            // Every field is written unconditionally under numbers 1 to 8. These numbers must stay
            // aligned with the cases in ParseFrom.
            writer.Write(1, Name);
            writer.Write(2, DisplayName);
            writer.Write(3, Description);
            writer.Write(4, Pic);
            writer.Write(5, SourceType);
            writer.Write(6, SourceAmount);
            writer.Write(7, TargetType);
            writer.Write(8, TargetAmount);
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
            ProtoBufferReader reader = new ProtoBufferReader(buffer, offset, size);
            // Fields missing from the buffer keep their current values, and unknown numbers fall
            // to default and are ignored.
            foreach(ProtoBufferObject obj in reader.ProtoBufferObjs) {
                switch(obj.FieldNumber) {
                    case 1:
                        Name = (string)obj.Value;
                        break;
                    case 2:
                        DisplayName = (string)obj.Value;
                        break;
                    case 3:
                        Description = (string)obj.Value;
                        break;
                    case 4:
                        Pic = (string)obj.Value;
                        break;
                    case 5:
                        SourceType = (int)obj.Value;
                        break;
                    case 6:
                        // Unboxing requires the boxed object to be exactly a long. An int boxed by
                        // the reader would throw InvalidCastException here.
                        SourceAmount = (long)obj.Value;
                        break;
                    case 7:
                        TargetType = (int)obj.Value;
                        break;
                    case 8:
                        TargetAmount = (long)obj.Value;
                        break;
                    default:
                        break;
                }
            }
        }

        public override string ToString() {
            StringBuilder builder = new StringBuilder();
            builder.Append("{");
            // All eight fields are printed. Concatenating a null string yields an empty segment,
            // so an unset Name prints as "Name : ,".
            builder.Append("Name : " + Name + ",");
            builder.Append("DisplayName : " + DisplayName + ",");
            builder.Append("Description : " + Description + ",");
            builder.Append("Pic : " + Pic + ",");
            builder.Append("SourceType : " + SourceType + ",");
            builder.Append("SourceAmount : " + SourceAmount + ",");
            builder.Append("TargetType : " + TargetType + ",");
            builder.Append("TargetAmount : " + TargetAmount);
            builder.Append("}");
            return builder.ToString();
        }
    }
}
