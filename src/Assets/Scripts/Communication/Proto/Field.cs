/*
 * Models one named, typed field and its value, and converts it to and from ProtoBuffer bytes. Name
 * and Type are always written. DisplayName and the six value slots (string, int, long, float,
 * double, bool) are optional, each guarded by a public Has flag its setter raises. The code does
 * not tie Type to a slot: any combination of slots may be set, and every flagged slot is sent and
 * printed. So the Has flags, not Type, show which slots hold data.
 */
using System;
using System.Text;
using ProtoBuffer;

namespace Assets.Scripts.Communication.Proto {
    public class Field : ISendable, IReceiveable {
        private string name;
        private FieldType type;
        private string displayName;
        private string stringValue;
        private int intValue;
        private long longValue;
        private float floatValue;
        private double doubleValue;
        private bool boolValue;
        private bool HasName { get; set; }
        public string Name {
            get { return name; }
            set {
                // Null is ignored, leaving the previous name, which is null on a new object. Name
                // is still written unconditionally as field 1.
                if(value != null) {
                    HasName = true;
                    name = value;
                }
            }
        }
        private bool HasType { get; set; }
        public FieldType Type {
            get { return type; }
            set {
                HasType = true;
                type = value;
            }
        }
        public bool HasDisplayName { get; private set; }
        public string DisplayName {
            get { return displayName; }
            set {
                if(value != null) {
                    HasDisplayName = true;
                    displayName = value;
                }
            }
        }
        public bool HasStringValue { get; private set; }
        public string StringValue {
            get { return stringValue; }
            set {
                // An empty string counts as set and is sent, but a null assignment cannot clear an
                // existing value.
                if(value != null) {
                    HasStringValue = true;
                    stringValue = value;
                }
            }
        }
        public bool HasIntValue { get; private set; }
        public int IntValue {
            get { return intValue; }
            set {
                // Each numeric and bool setter flags its slot on any assignment, so IntValue = 0
                // or BoolValue = false is still sent.
                HasIntValue = true;
                intValue = value;
            }
        }
        public bool HasLongValue { get; private set; }
        public long LongValue {
            get { return longValue; }
            set {
                HasLongValue = true;
                longValue = value;
            }
        }
        public bool HasFloatValue { get; private set; }
        public float FloatValue {
            get { return floatValue; }
            set {
                HasFloatValue = true;
                floatValue = value;
            }
        }
        public bool HasDoubleValue { get; private set; }
        public double DoubleValue {
            get { return doubleValue; }
            set {
                HasDoubleValue = true;
                doubleValue = value;
            }
        }
        public bool HasBoolValue { get; private set; }
        public bool BoolValue {
            get { return boolValue; }
            set {
                HasBoolValue = true;
                boolValue = value;
            }
        }

        public Field() {
        }

        /// <summary>
        /// Sets only the two always-sent members. Value slots are filled afterwards through their
        /// setters.
        /// </summary>
        public Field(string name, FieldType type)
            : this() {
            Name = name;
            Type = type;
        }

        public byte[] GetProtoBufferBytes() {
            ProtoBufferWriter writer= new ProtoBufferWriter();
            writer.Write(1, Name);
            // The enum is sent as its int value, and ParseFrom casts it back with
            // (FieldType)(int).
            writer.Write(2, (int)Type);
            if(HasDisplayName) {
                writer.Write(3, DisplayName);
            }
            if(HasStringValue) {
                // Numbering jumps from 3 to 5, and ParseFrom has no case 4 either, so a field 4 in
                // a buffer is ignored.
                writer.Write(5, StringValue);
            }
            if(HasIntValue) {
                writer.Write(6, IntValue);
            }
            if(HasLongValue) {
                writer.Write(7, LongValue);
            }
            if(HasFloatValue) {
                // Float and double use separate numbers, 8 and 9. ParseFrom unboxes each with its
                // exact type, so the reader must return a float for 8 and a double for 9.
                writer.Write(8, FloatValue);
            }
            if(HasDoubleValue) {
                writer.Write(9, DoubleValue);
            }
            if(HasBoolValue) {
                writer.Write(10, BoolValue);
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
                        Name = (string)obj.Value;
                        break;
                    case 2:
                        // Casting an int to an enum does not check the value. A number with no
                        // FieldType member is stored as-is, and ToString prints it as that number.
                        Type = (FieldType)(int)obj.Value;
                        break;
                    case 3:
                        DisplayName = (string)obj.Value;
                        break;
                    case 5:
                        StringValue = (string)obj.Value;
                        break;
                    case 6:
                        IntValue = (int)obj.Value;
                        break;
                    case 7:
                        LongValue = (long)obj.Value;
                        break;
                    case 8:
                        // Unboxing demands a boxed float. A double produced for field 8 would
                        // throw InvalidCastException.
                        FloatValue = (float)obj.Value;
                        break;
                    case 9:
                        DoubleValue = (double)obj.Value;
                        break;
                    case 10:
                        BoolValue = (bool)obj.Value;
                        break;
                    default:
                        break;
                }
            }
        }

        public override string ToString() {
            StringBuilder builder = new StringBuilder();
            builder.Append("{");
            builder.Append("Name : " + Name + ",");
            // Type is printed by concatenation, giving the enum member name for defined values.
            builder.Append("Type : " + Type + ",");
            if(HasDisplayName) {
                builder.Append("DisplayName : " + DisplayName + ",");
            }
            if(HasStringValue) {
                builder.Append("StringValue : " + StringValue + ",");
            }
            if(HasIntValue) {
                builder.Append("IntValue : " + IntValue + ",");
            }
            if(HasLongValue) {
                builder.Append("LongValue : " + LongValue + ",");
            }
            if(HasFloatValue) {
                builder.Append("FloatValue : " + FloatValue + ",");
            }
            if(HasDoubleValue) {
                builder.Append("DoubleValue : " + DoubleValue + ",");
            }
            if(HasBoolValue) {
                // BoolValue is the last optional entry and has no trailing comma. If it is unset,
                // the preceding entry's comma remains, e.g. {Name : a,Type : ...,IntValue : 1,}.
                builder.Append("BoolValue : " + BoolValue);
            }
            builder.Append("}");
            return builder.ToString();
        }
    }
}
