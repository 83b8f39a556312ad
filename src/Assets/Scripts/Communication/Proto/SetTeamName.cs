/*
 * Carries a team number and a team name as one message. It encodes them as protocol-buffer fields
 * 1 and 2 and decodes them back into the same properties. The constructor and ParseFrom both
 * assign through the setters, so a null name is ignored in either path while the team number is
 * always stored.
 */
using ProtoBuffer;

// 设置队名
namespace Assets.Scripts.Communication.Proto
{
    public class SetTeamName : ISendable, IReceiveable
    {
        // 字段定义
        private int team;
        private string name;


        // 用于 `ParseFrom`
        public SetTeamName() { }

        /// <summary>
        ///  字段
        /// </summary>
        /// <param name="team"> 01队 / 23队 </param>
        /// <param name="name"> 队名 </param>
        public SetTeamName(int team, string name)
        : this()
        {
            this.Team = team;
            this.Name = name;
        }

        /// <summary>
        /// team 的属性和方法
        /// </summary>
        private bool HasTeam { get; set; }

        /// <summary>
        /// （int）：01队 / 23队
        /// </summary>
        public int Team
        {
            get
            {
                return team;
            }
            set
            {
                // An int cannot be null, so every assignment is stored, unlike Name.
                HasTeam = true;
                team = value;
            }
        }

        /// <summary>
        /// name 的属性和方法
        /// </summary>
        private bool HasName { get; set; }

        /// <summary>
        /// （string）：队名
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                if (value != null)
                {
                    HasName = true;
                    name = value;
                }
            }
        }

        public byte[] GetProtoBufferBytes()
        {
            var writer = new ProtoBufferWriter();

            // Field 1 carries the number and field 2 the name, and ParseFrom must use the same
            // numbers.
            writer.Write(1, this.Team);
            writer.Write(2, this.Name);

            return writer.GetProtoBufferBytes();
        }

        public void ParseFrom(byte[] buffer)
        {
            // A null buffer is given size 0, and the overload below returns at once.
            this.ParseFrom(buffer, 0, buffer == null ? 0 : buffer.Length);
        }

        public void ParseFrom(byte[] buffer, int offset, int size)
        {
            if (buffer == null)
            {
                return;
            }

            var reader = new ProtoBufferReader(buffer, offset, size);

            // A repeated field number ends with its last value, and unknown field numbers are
            // skipped.
            foreach (var obj in reader.ProtoBufferObjs)
            {
                switch (obj.FieldNumber)
                {
                    case 1:
                        // The cast unboxes the decoded value, so it succeeds only when the reader
                        // stored it as an int. A null value or another boxed type throws.
                        this.Team = (int)obj.Value;
                        break;
                    case 2:
                        // If the decoded name is null, the setter ignores it and the earlier name
                        // is kept.
                        this.Name = (string)obj.Value;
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
            // Team prints as its number, e.g. team 2 named x gives {Team : 2,Name : x}.
            builder.Append("Team : " + this.Team + ",");
            builder.Append("Name : " + this.Name);
            builder.Append("}");

            return builder.ToString();
        }
    }
}
