/*
 * Carries a username and a player nickname as one message. It turns them into protocol-buffer
 * bytes for sending and fills them back in from received bytes. The constructor assigns through
 * the property setters. GetProtoBufferBytes writes the two values as fields 1 and 2, and ParseFrom
 * reads the same field numbers back through the same setters, so both directions share the
 * setters' rule of ignoring null.
 */
using ProtoBuffer;

// 设置玩家昵称
namespace Assets.Scripts.Communication.Proto
{
    public class SetPlayerNickname : ISendable, IReceiveable
    {
        // 字段定义
        private string username;
        private string nickname;


        // 用于 `ParseFrom`
        public SetPlayerNickname() { }

        /// <summary>
        ///  字段
        /// </summary>
        /// <param name="username"> 用户名 </param>
        /// <param name="nickname"> 玩家昵称 </param>
        public SetPlayerNickname(string username, string nickname)
        : this()
        {
            this.Username = username;
            this.Nickname = nickname;
        }

        /// <summary>
        /// username 的属性和方法
        /// </summary>
        private bool HasUsername { get; set; }

        /// <summary>
        /// （string）：用户名
        /// </summary>
        public string Username
        {
            get
            {
                return username;
            }
            set
            {
                // A null value is ignored and the previous value stays, so passing null to the
                // constructor leaves that field null.
                if (value != null)
                {
                    HasUsername = true;
                    username = value;
                }
            }
        }

        /// <summary>
        /// nickname 的属性和方法
        /// </summary>
        private bool HasNickname { get; set; }

        /// <summary>
        /// （string）：玩家昵称
        /// </summary>
        public string Nickname
        {
            get
            {
                return nickname;
            }
            set
            {
                if (value != null)
                {
                    HasNickname = true;
                    nickname = value;
                }
            }
        }

        public byte[] GetProtoBufferBytes()
        {
            var writer = new ProtoBufferWriter();

            // These field numbers must match the cases in ParseFrom, or a round trip loses the
            // value.
            writer.Write(1, this.Username);
            writer.Write(2, this.Nickname);

            return writer.GetProtoBufferBytes();
        }

        public void ParseFrom(byte[] buffer)
        {
            // A null buffer is given size 0, and the overload below returns without changing
            // anything.
            this.ParseFrom(buffer, 0, buffer == null ? 0 : buffer.Length);
        }

        public void ParseFrom(byte[] buffer, int offset, int size)
        {
            if (buffer == null)
            {
                return;
            }

            var reader = new ProtoBufferReader(buffer, offset, size);

            // Fields are applied in the order read, so a repeated field number ends with its last
            // value. Unknown numbers are skipped, and an absent field keeps its current value.
            foreach (var obj in reader.ProtoBufferObjs)
            {
                switch (obj.FieldNumber)
                {
                    case 1:
                        // If the decoded value is null, Username keeps its earlier value, because
                        // the setter ignores null.
                        this.Username = (string)obj.Value;
                        break;
                    case 2:
                        this.Nickname = (string)obj.Value;
                        break;
                    default:
                        break;
                }
            }
        }

        public override string ToString()
        {
            var builder = new System.Text.StringBuilder();
            builder.Append("{");
            // String concatenation prints a null field as empty, e.g. username a with no nickname
            // gives {Username : a,Nickname : }.
            builder.Append("Username : " + this.Username + ",");
            builder.Append("Nickname : " + this.Nickname);
            builder.Append("}");

            return builder.ToString();
        }
    }
}
