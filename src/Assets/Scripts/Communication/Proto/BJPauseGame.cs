    /*
     * A message with no fields: GetProtoBufferBytes returns whatever an empty ProtoBufferWriter
     * produces, and ParseFrom walks the decoded entries without keeping any. The type itself is
     * the only information it carries.
     */
    using System.Text;
    using ProtoBuffer;

    namespace Assets.Scripts.Communication.Proto
    {
        public class BJPauseGame : ISendable, IReceiveable
        {
            public BJPauseGame() { }


            public byte[] GetProtoBufferBytes()
            {
                ProtoBufferWriter writer = new ProtoBufferWriter();
                return writer.GetProtoBufferBytes();
            }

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

                // Every field number falls to default, so any entries in the buffer are read and
                // discarded and the instance is unchanged.
                ProtoBufferReader reader = new ProtoBufferReader(buffer, offset, size);
                foreach (ProtoBufferObject obj in reader.ProtoBufferObjs)
                {
                    switch (obj.FieldNumber)
                    {
                        default:
                            break;
                    }
                }
            }

            public override string ToString()
            {
                // Always renders as {}.
                StringBuilder sb = new StringBuilder();
                sb.Append("{");
                sb.Append("}");
                return sb.ToString();
            }
        }
    }
