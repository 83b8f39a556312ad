/*
 * Holds a text content, a timestamp and a validity value, all optional, and converts them to and
 * from ProtoBuffer fields 1 to 3. Every property has a public Has flag set by its setter, and
 * GetProtoBufferBytes and ToString emit only fields whose flag is true. There is only a default
 * constructor, so a fresh Billboard encodes to no fields until values are assigned or ParseFrom
 * fills them.
 */
using System.Text;
using ProtoBuffer;

namespace Assets.Scripts.Communication.Proto
{
    public class Billboard : ISendable, IReceiveable
    {
        private string content;
        private long timestamp;
        private long validity;

        public Billboard()
        {
        }

        public bool HasContent { get; private set; }
        public string Content
        {
            get { return content; }
            set
            {
                // A null Content leaves HasContent false, so that field is not written.
                if (value != null)
                {
                    this.HasContent = true;
                    this.content = value;
                }
            }
        }

        public bool HasTimestamp { get; private set; }
        public long Timestamp
        {
            get { return timestamp; }
            set
            {
                // Zero still counts as set, so only an unassigned timestamp is left out.
                this.HasTimestamp = true;
                this.timestamp = value;
            }
        }

        public bool HasValidity { get; private set; }
        public long Validity
        {
            get { return validity; }
            set 
            {
                this.HasValidity = true;
                this.validity = value;
            }
        }

        public byte[] GetProtoBufferBytes()
        {
            ProtoBufferWriter writer = new ProtoBufferWriter();
            // Example: with only Content "sale" assigned, just field 1 is written, and a decoder
            // sees no timestamp or validity.
            if (this.HasContent)
            {
                writer.Write(1, this.Content);
            }
            if (this.HasTimestamp)
            {
                writer.Write(2, this.Timestamp);
            }
            if (this.HasValidity)
            {
                // Validity is a long like Timestamp, and ParseFrom reads field 3 back with a long
                // unboxing cast.
                writer.Write(3, this.Validity);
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
            // Each field present sets its Has flag through the setter, while fields absent from
            // the buffer keep their previous values and flags.
            foreach (ProtoBufferObject item in reader.ProtoBufferObjs)
            {
                switch (item.FieldNumber)
                {
                    case 1:
                        this.Content = (string)item.Value;
                        break;
                    case 2:
                        this.Timestamp = (long)item.Value;
                        break;
                    case 3:
                        this.Validity = (long)item.Value;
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
            // Example: Content "sale" and Timestamp 10 print {Content : sale,Timestamp : 10,}, and
            // with nothing set the result is {}.
            if (this.HasContent)
            {
                sp.Append("Content : " + Content + ",");
            }
            if (this.HasTimestamp)
            {
                sp.Append("Timestamp : " + Timestamp + ",");
            }
            if (this.HasValidity)
            {
                sp.Append("Validity : " + Validity);
            }
            sp.Append("}");
            return sp.ToString();
        }
    }
}
