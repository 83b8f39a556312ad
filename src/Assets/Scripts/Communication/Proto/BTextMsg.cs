/*
 * Represents a chat text message with a sender username and content, plus an optional timestamp,
 * sender nickname and channel, and encodes it to or decodes it from ProtoBuffer fields 1 through
 * 5. The first two fields are always handed to the writer. The last three have public Has flags
 * that their setters turn on, and both GetProtoBufferBytes and ToString emit those only when the
 * flag is true. ParseFrom sets the same properties, so after decoding, the flags report which
 * optional fields were present.
 */
using System.Text;
using ProtoBuffer;

namespace Assets.Scripts.Communication.Proto
{
    public class BTextMsg : ISendable, IReceiveable
    {
        private string fromUsername;
        private string content;
        private long timestamp;
        private string fromNickname;
        private ChatChannel chatChannel;

        public BTextMsg()
        {
        }

        /// <summary>
        /// Only the two always-written fields are set here, and the optional ones keep their flags
        /// false until assigned.
        /// </summary>
        public BTextMsg(string fromUsername, string content) : this()
        {
            this.FromUsername = fromUsername;
            this.Content = content;
        }

        private bool HasFromUsername { get; set; }
        public string FromUsername
        {
            get { return fromUsername; }
            set
            {
                if (value != null)
                {
                    this.HasFromUsername = true;
                    this.fromUsername = value;
                }
            }
        }

        private bool HasContent { get; set; }
        public string Content
        {
            get { return content; }
            set
            {
                if (value != null)
                {
                    this.HasContent = true;
                    this.content = value;
                }
            }
        }

        /// <summary>
        /// Set by any assignment to Timestamp, including zero, so a timestamp of 0 is still written
        /// once assigned. Nothing in this class sets it back to false.
        /// </summary>
        public bool HasTimestamp { get; private set; }
        public long Timestamp
        {
            get { return timestamp; }
            set
            {
                this.HasTimestamp = true;
                this.timestamp = value;
            }
        }

        /// <summary>
        /// Turns true only on a non-null nickname. Assigning null changes neither the flag nor the
        /// stored name.
        /// </summary>
        public bool HasFromNickname { get; private set; }
        public string FromNickname
        {
            get { return fromNickname; }
            set
            {
                if (value != null)
                {
                    this.HasFromNickname = true;
                    this.fromNickname = value;
                }
            }
        }

        public bool HasChatChannel { get; private set; }
        public ChatChannel ChatChannel
        {
            get { return chatChannel; }
            set 
            {
                this.HasChatChannel = true;
                this.chatChannel = value;
            }
        }

        public byte[] GetProtoBufferBytes()
        {
            ProtoBufferWriter writer = new ProtoBufferWriter();
            // Field numbers 1 to 5 must match the cases in ParseFrom for a message to round-trip.
            writer.Write(1, this.FromUsername);
            writer.Write(2, this.Content);
            if (this.HasTimestamp)
            {
                writer.Write(3, this.Timestamp);
            }
            if (this.HasFromNickname)
            {
                writer.Write(4, this.FromNickname);
            }
            if (this.HasChatChannel)
            {
                // The enum is sent as its int value and restored by casting back to ChatChannel in
                // ParseFrom.
                writer.Write(5, (int)this.ChatChannel);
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
            // Decoding into an object that already has values overwrites only the fields present
            // in the buffer. Absent fields keep their earlier values and flags.
            foreach (ProtoBufferObject item in reader.ProtoBufferObjs)
            {
                switch (item.FieldNumber)
                {
                    case 1:
                        this.FromUsername = (string)item.Value;
                        break;
                    case 2:
                        this.Content = (string)item.Value;
                        break;
                    case 3:
                        // Requires a boxed long from the reader, because an unboxing cast from any
                        // other boxed type throws.
                        this.Timestamp = (long)item.Value;
                        break;
                    case 4:
                        this.FromNickname = (string)item.Value;
                        break;
                    case 5:
                        // Any int is accepted here, including one with no named ChatChannel
                        // member, since a cast from int to an enum does not check the value.
                        this.ChatChannel = (ChatChannel)(int)item.Value;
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
            sp.Append("FromUsername : " + FromUsername + ",");
            sp.Append("Content : " + Content + ",");
            // Example: a message from "u" with content "hi" and only a timestamp of 5 prints
            // {FromUsername : u,Content : hi,Timestamp : 5,}.
            if (this.HasTimestamp)
            {
                sp.Append("Timestamp : " + Timestamp + ",");
            }
            if (this.HasFromNickname)
            {
                sp.Append("FromNickname : " + FromNickname + ",");
            }
            if (this.HasChatChannel)
            {
                sp.Append("ChatChannel : " + this.ChatChannel);
            }
            sp.Append("}");
            return sp.ToString();
        }
    }
}
