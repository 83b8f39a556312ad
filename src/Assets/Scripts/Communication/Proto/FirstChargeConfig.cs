/*
 * Holds three optional strings, CenterBigPic, LeftBarPic and Prepayment, and converts them to and
 * from ProtoBuffer bytes. Each setter ignores null and otherwise raises a public Has flag.
 * Serialization and ToString include only flagged fields, so a config with nothing set writes no
 * fields and prints {}.
 */
using System.Text;
using ProtoBuffer;

namespace Assets.Scripts.Communication.Proto {
    public class FirstChargeConfig : ISendable, IReceiveable {
        private string centerBigPic;
        private string leftBarPic;
        private string prepayment;
        public bool HasCenterBigPic { get; private set; }
        public string CenterBigPic {
            get { return centerBigPic; }
            set {
                // Null is ignored and the Has flag stays false. An empty string does count as set
                // and will be sent.
                if(value != null) {
                    HasCenterBigPic = true;
                    centerBigPic = value;
                }
            }
        }
        public bool HasLeftBarPic { get; private set; }
        public string LeftBarPic {
            get { return leftBarPic; }
            set {
                if(value != null) {
                    HasLeftBarPic = true;
                    leftBarPic = value;
                }
            }
        }
        public bool HasPrepayment { get; private set; }
        public string Prepayment {
            get { return prepayment; }
            set {
                if(value != null) {
                    HasPrepayment = true;
                    prepayment = value;
                }
            }
        }

        public FirstChargeConfig() {
        }

        public byte[] GetProtoBufferBytes() {
            ProtoBufferWriter writer= new ProtoBufferWriter();
            // Field numbers 1 to 3 must match the cases in ParseFrom, and each is written only
            // when flagged.
            if(HasCenterBigPic) {
                writer.Write(1, CenterBigPic);
            }
            if(HasLeftBarPic) {
                writer.Write(2, LeftBarPic);
            }
            if(HasPrepayment) {
                writer.Write(3, Prepayment);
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
            // Parsing goes through the setters, so only fields present in the buffer raise their
            // flags. Fields absent from it keep their earlier values.
            ProtoBufferReader reader = new ProtoBufferReader(buffer, offset, size);
            foreach(ProtoBufferObject obj in reader.ProtoBufferObjs) {
                switch(obj.FieldNumber) {
                    case 1:
                        CenterBigPic = (string)obj.Value;
                        break;
                    case 2:
                        LeftBarPic = (string)obj.Value;
                        break;
                    case 3:
                        Prepayment = (string)obj.Value;
                        break;
                    default:
                        break;
                }
            }
        }

        public override string ToString() {
            StringBuilder builder = new StringBuilder();
            builder.Append("{");
            // With only LeftBarPic set to "a", the text is {LeftBarPic : a,}. Prepayment alone
            // would give {Prepayment : a}.
            if(HasCenterBigPic) {
                builder.Append("CenterBigPic : " + CenterBigPic + ",");
            }
            if(HasLeftBarPic) {
                builder.Append("LeftBarPic : " + LeftBarPic + ",");
            }
            if(HasPrepayment) {
                builder.Append("Prepayment : " + Prepayment);
            }
            builder.Append("}");
            return builder.ToString();
        }
    }
}
