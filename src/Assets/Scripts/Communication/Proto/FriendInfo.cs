/*
 * Describes a friend entry (username, nickname, online state, sex and level) and converts it to
 * and from ProtoBuffer bytes. All five fields are written and printed unconditionally; the private
 * Has flags only record that a setter ran. OnlineState travels as its int value and is cast back
 * to the enum on parse.
 */
using System.Text;
using ProtoBuffer;

namespace Assets.Scripts.Communication.Proto {
    public class FriendInfo : ISendable, IReceiveable {
        private string username;
        private string nickname;
        private OnlineState onlineState;
        private int sex;
        private int level;
        private bool HasUsername { get; set; }
        public string Username {
            get { return username; }
            set {
                // Null is ignored, so the name keeps its previous value, which is null on a new
                // object.
                if(value != null) {
                    HasUsername = true;
                    username = value;
                }
            }
        }
        private bool HasNickname { get; set; }
        public string Nickname {
            get { return nickname; }
            set {
                if(value != null) {
                    HasNickname = true;
                    nickname = value;
                }
            }
        }
        private bool HasOnlineState { get; set; }
        public OnlineState OnlineState {
            get { return onlineState; }
            set {
                HasOnlineState = true;
                onlineState = value;
            }
        }
        private bool HasSex { get; set; }
        public int Sex {
            get { return sex; }
            set {
                HasSex = true;
                sex = value;
            }
        }
        private bool HasLevel { get; set; }
        public int Level {
            get { return level; }
            set {
                HasLevel = true;
                level = value;
            }
        }

        public FriendInfo() {
        }

        /// <summary>
        /// Arguments go through the setters, so a null username or nickname is not stored and the
        /// field stays null.
        /// </summary>
        public FriendInfo(string username, string nickname, OnlineState onlineState, int sex, int level)
            : this() {
            Username = username;
            Nickname = nickname;
            OnlineState = onlineState;
            Sex = sex;
            Level = level;
        }

        public byte[] GetProtoBufferBytes() {
            ProtoBufferWriter writer= new ProtoBufferWriter();
            writer.Write(1, Username);
            writer.Write(2, Nickname);
            // The enum is sent as an int. ParseFrom reverses this with (OnlineState)(int), which
            // accepts any int without checking that it names a defined member.
            writer.Write(3, (int)OnlineState);
            // Sex and Level are always written, so an unset value goes out as 0.
            writer.Write(4, Sex);
            writer.Write(5, Level);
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
            // A buffer missing a field leaves that property unchanged, and unknown numbers are
            // skipped.
            foreach(ProtoBufferObject obj in reader.ProtoBufferObjs) {
                switch(obj.FieldNumber) {
                    case 1:
                        Username = (string)obj.Value;
                        break;
                    case 2:
                        Nickname = (string)obj.Value;
                        break;
                    case 3:
                        OnlineState = (OnlineState)(int)obj.Value;
                        break;
                    case 4:
                        Sex = (int)obj.Value;
                        break;
                    case 5:
                        Level = (int)obj.Value;
                        break;
                    default:
                        break;
                }
            }
        }

        public override string ToString() {
            StringBuilder builder = new StringBuilder();
            builder.Append("{");
            // Every field is printed, and a null string concatenates as empty, so a fresh object's
            // text starts {Username : ,Nickname : ,.
            builder.Append("Username : " + Username + ",");
            builder.Append("Nickname : " + Nickname + ",");
            builder.Append("OnlineState : " + OnlineState + ",");
            builder.Append("Sex : " + Sex + ",");
            builder.Append("Level : " + Level);
            builder.Append("}");
            return builder.ToString();
        }
    }
}
