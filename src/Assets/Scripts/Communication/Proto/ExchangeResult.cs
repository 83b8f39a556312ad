/*
 * Reports the outcome of an exchange. It holds a result code and exchange name that are always
 * sent, plus optional source and target types and amounts, an updated User and a Gift. Optional
 * members use public Has flags raised by their setters, and GetProtoBufferBytes and ToString
 * include a member only when its flag is set. The nested User and Gift are written as whole
 * messages, and ParseFrom rebuilds each by creating a fresh instance that parses its own byte
 * slice.
 */
using System.Text;
using ProtoBuffer;

namespace Assets.Scripts.Communication.Proto {
    public class ExchangeResult : ISendable, IReceiveable {
        private int result;
        private string exName;
        private int sourceType;
        private long sourceAmount;
        private int targetType;
        private long targetAmount;
        private User newUserInfo;
        private Gift gift;
        private bool HasResult { get; set; }
        public int Result {
            get { return result; }
            set {
                HasResult = true;
                result = value;
            }
        }
        private bool HasExName { get; set; }
        public string ExName {
            get { return exName; }
            set {
                // A null name is ignored, leaving the field null on a new object. It is still
                // written as field 2 regardless.
                if(value != null) {
                    HasExName = true;
                    exName = value;
                }
            }
        }
        public bool HasSourceType { get; private set; }
        public int SourceType {
            get { return sourceType; }
            set {
                HasSourceType = true;
                sourceType = value;
            }
        }
        public bool HasSourceAmount { get; private set; }
        public long SourceAmount {
            get { return sourceAmount; }
            set {
                HasSourceAmount = true;
                sourceAmount = value;
            }
        }
        public bool HasTargetType { get; private set; }
        public int TargetType {
            get { return targetType; }
            set {
                HasTargetType = true;
                targetType = value;
            }
        }
        public bool HasTargetAmount { get; private set; }
        public long TargetAmount {
            get { return targetAmount; }
            set {
                HasTargetAmount = true;
                targetAmount = value;
            }
        }
        public bool HasNewUserInfo { get; private set; }
        public User NewUserInfo {
            get { return newUserInfo; }
            set {
                // Null is ignored, so HasNewUserInfo turns true only when an actual User is
                // assigned.
                if(value != null) {
                    HasNewUserInfo = true;
                    newUserInfo = value;
                }
            }
        }
        public bool HasGift { get; private set; }
        public Gift Gift {
            get { return gift; }
            set {
                if(value != null) {
                    HasGift = true;
                    gift = value;
                }
            }
        }

        public ExchangeResult() {
        }

        /// <summary>
        /// Takes only the two always-sent fields. Optional members are assigned afterwards through
        /// their setters, which raise their flags.
        /// </summary>
        public ExchangeResult(int result, string exName)
            : this() {
            Result = result;
            ExName = exName;
        }

        public byte[] GetProtoBufferBytes() {
            ProtoBufferWriter writer= new ProtoBufferWriter();
            // Result and ExName are written even when unset, so a default instance still sends
            // field 1 as 0.
            writer.Write(1, Result);
            writer.Write(2, ExName);
            // Each optional scalar is written only if its setter ran. A value set to 0 is still
            // sent, because the flag, not the value, decides.
            if(HasSourceType) {
                writer.Write(3, SourceType);
            }
            if(HasSourceAmount) {
                writer.Write(4, SourceAmount);
            }
            if(HasTargetType) {
                writer.Write(5, TargetType);
            }
            if(HasTargetAmount) {
                writer.Write(6, TargetAmount);
            }
            if(HasNewUserInfo) {
                // The User is embedded as a nested message under field 7.
                writer.Write(7, NewUserInfo);
            }
            if(HasGift) {
                writer.Write(8, Gift);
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
                        ExName = (string)obj.Value;
                        break;
                    case 3:
                        SourceType = (int)obj.Value;
                        break;
                    case 4:
                        SourceAmount = (long)obj.Value;
                        break;
                    case 5:
                        TargetType = (int)obj.Value;
                        break;
                    case 6:
                        TargetAmount = (long)obj.Value;
                        break;
                    case 7:
                        // The new User is assigned before it is filled, which raises
                        // HasNewUserInfo even if the nested bytes are empty. A re-serialized
                        // result will then include field 7.
                        NewUserInfo = new User();
                        NewUserInfo.ParseFrom((byte[])obj.Value);
                        break;
                    case 8:
                        // A repeated field 8 replaces the Gift with a newly parsed instance rather
                        // than merging into the old one.
                        Gift = new Gift();
                        Gift.ParseFrom((byte[])obj.Value);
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
            builder.Append("ExName : " + ExName + ",");
            // Optional members appear only when flagged. With only TargetAmount = 5 among them,
            // the text ends "TargetAmount : 5,}".
            if(HasSourceType) {
                builder.Append("SourceType : " + SourceType + ",");
            }
            if(HasSourceAmount) {
                builder.Append("SourceAmount : " + SourceAmount + ",");
            }
            if(HasTargetType) {
                builder.Append("TargetType : " + TargetType + ",");
            }
            if(HasTargetAmount) {
                builder.Append("TargetAmount : " + TargetAmount + ",");
            }
            if(HasNewUserInfo) {
                // The nested User is turned into text by string concatenation, i.e. through its
                // ToString.
                builder.Append("NewUserInfo : " + NewUserInfo + ",");
            }
            if(HasGift) {
                builder.Append("Gift : " + Gift);
            }
            builder.Append("}");
            return builder.ToString();
        }
    }
}
