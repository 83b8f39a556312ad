/*
 * Carries a username, a Cname string, an integer use flag and a count, and round-trips them
 * through ProtoBuffer fields 1 to 4. GetProtoBufferBytes writes all four fields unconditionally,
 * so an object made with the default constructor passes null strings and zero integers to the
 * writer. ParseFrom fills the properties from the decoded fields through their setters, and
 * ToString prints all four in field order.
 */
using System.Text;
using ProtoBuffer;

namespace Assets.Scripts.Communication.Proto
{
    public class BUseCommodity : ISendable, IReceiveable
    {
        private string username;
        private string cname;
        private int useOrNot;
        private int count;

        public BUseCommodity()
        {
        }

        /// <summary>
        /// Each argument passes through its setter. Null strings are dropped, while both integers
        /// are stored and flagged whatever their value.
        /// </summary>
        public BUseCommodity(string username, string cname, int useOrNot, int count) : this()
        {
            this.Username = username;
            this.Cname = cname;
            this.UseOrNot = useOrNot;
            this.Count = count;
        }

        private bool HasUsername { get; set; }
        public string Username
        {
            get { return username; }
            set
            {
                if (value != null)
                {
                    this.HasUsername = true;
                    this.username = value;
                }
            }
        }

        private bool HasCname { get; set; }
        public string Cname
        {
            get { return cname; }
            set
            {
                // Ignoring null keeps any earlier Cname, so a decoded null cannot erase it.
                if (value != null)
                {
                    this.HasCname = true;
                    this.cname = value;
                }
            }
        }

        private bool HasUseOrNot { get; set; }
        public int UseOrNot
        {
            get { return useOrNot; }
            set 
            {
                this.HasUseOrNot = true;
                this.useOrNot = value; 
            }
        }

        private bool HasCount { get; set; }
        public int Count
        {
            get { return count; }
            set 
            {
                this.HasCount = true;
                this.count = value; 
            }
        }

        public byte[] GetProtoBufferBytes()
        {
            ProtoBufferWriter writer = new ProtoBufferWriter();
            // ParseFrom matches on these field numbers, not on the order of the writes, so the
            // numbers are what must stay consistent.
            writer.Write(1, this.Username);
            writer.Write(2, this.Cname);
            writer.Write(3, this.UseOrNot);
            writer.Write(4, this.Count);
            return writer.GetProtoBufferBytes();
        }

        /// <summary>
        /// 解析数据
        /// </summary>
        /// <param name="buffer">需要解析的数据</param>
        public void ParseFrom(byte[] buffer)
        {
            this.ParseFrom(buffer, 0, buffer.Length);
        }

        public void ParseFrom(byte[] buffer, int offset, int size)
        {
            if (buffer == null)
            {
                return;
            }
            ProtoBufferReader reader = new ProtoBufferReader(buffer, offset, size);
            // Each recognised field goes through its setter, so a repeated number leaves its last
            // value, and numbers outside 1 to 4 are skipped.
            foreach (ProtoBufferObject item in reader.ProtoBufferObjs)
            {
                switch (item.FieldNumber)
                {
                    case 1:
                        this.Username = (string)item.Value;
                        break;
                    case 2:
                        this.Cname = (string)item.Value;
                        break;
                    case 3:
                        this.UseOrNot = (int)item.Value;
                        break;
                    case 4:
                        // This is an unboxing cast, so the reader must supply a boxed int for
                        // field 4.
                        this.Count = (int)item.Value;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        ///	A string that represents the current object.
        /// </returns>
        /// <filterpriority>2</filterpriority>
        public override string ToString()
        {
            StringBuilder sp = new StringBuilder();
            sp.Append("{");
            // Example: ("u", "c", 1, 3) prints {Username : u,Cname : c,UseOrNot : 1,Count : 3}.
            sp.Append("Username : " + Username + ",");
            sp.Append("Cname : " + Cname + ",");
            sp.Append("UseOrNot : " + UseOrNot + ",");
            sp.Append("Count : " + Count);
            sp.Append("}");
            return sp.ToString();
        }
    }
}
