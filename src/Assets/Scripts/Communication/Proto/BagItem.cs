/*
 * Describes one bag entry with a name, count and state that are always encoded, plus an optional
 * level, using ProtoBuffer fields 1 to 4. Level has a public HasLevel flag that its setter turns
 * on, and GetProtoBufferBytes and ToString include the level only when that flag is true. Bag
 * encodes these items as nested messages and builds a new one from each nested payload through
 * ParseFrom.
 */
using System.Text;
using ProtoBuffer;

namespace Assets.Scripts.Communication.Proto
{
    public class BagItem : ISendable, IReceiveable
    {
        private string name;
        private int count;
        private int state;
        private int level;

        public BagItem()
        {
        }

        /// <summary>
        /// Level is not set here, so an item made with this constructor is encoded without field 4
        /// until Level is assigned.
        /// </summary>
        public BagItem(string name, int count, int state) : this()
        {
            this.Name = name;
            this.Count = count;
            this.State = state;
        }

        private bool HasName { get; set; }
        public string Name
        {
            get { return name; }
            set
            {
                if (value != null)
                {
                    this.HasName = true;
                    this.name = value;
                }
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

        private bool HasState { get; set; }
        public int State
        {
            get { return state; }
            set 
            {
                this.HasState = true;
                this.state = value; 
            }
        }

        /// <summary>
        /// Becomes true on any assignment, including 0, and nothing here resets it. Decoding a
        /// field 4 also sets it.
        /// </summary>
        public bool HasLevel { get; private set; }
        public int Level
        {
            get { return level; }
            set 
            {
                this.HasLevel = true;
                this.level = value;
            }
        }

        public byte[] GetProtoBufferBytes()
        {
            ProtoBufferWriter writer = new ProtoBufferWriter();
            // Name, Count and State are handed to the writer unconditionally as fields 1 to 3.
            writer.Write(1, this.Name);
            writer.Write(2, this.Count);
            writer.Write(3, this.State);
            if (this.HasLevel)
            {
                // Example: BagItem("gem", 2, 0) with Level 3 writes four fields, and without a
                // Level it writes only three.
                writer.Write(4, this.Level);
            }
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
            // Recognised fields pass through their setters, so a missing field 4 leaves HasLevel
            // false, and other numbers are skipped.
            foreach (ProtoBufferObject item in reader.ProtoBufferObjs)
            {
                switch (item.FieldNumber)
                {
                    case 1:
                        this.Name = (string)item.Value;
                        break;
                    case 2:
                        this.Count = (int)item.Value;
                        break;
                    case 3:
                        this.State = (int)item.Value;
                        break;
                    case 4:
                        // This is an unboxing cast, so the reader must give a boxed int for field
                        // 4.
                        this.Level = (int)item.Value;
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
            sp.Append("Name : " + Name + ",");
            sp.Append("Count : " + Count + ",");
            sp.Append("State : " + State + ",");
            // Example: ("gem", 2, 0) without a level prints {Name : gem,Count : 2,State : 0,}, and
            // with level 3 it ends State : 0,Level : 3}.
            if (this.HasLevel)
            {
                sp.Append("Level : " + this.Level);
            }
            sp.Append("}");
            return sp.ToString();
        }
    }
}
