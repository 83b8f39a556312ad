    /*
     * Wraps a single bool, Show, and moves it through the ProtoBuffer writer and reader under
     * field number 2. GetProtoBufferBytes and ParseFrom both use 2, so the sender and receiver
     * must agree on that number.
     */
    using System.Text;
    using ProtoBuffer;

    namespace Assets.Scripts.Communication.Proto
    {
        public class BJShowSlideAds : ISendable, IReceiveable
        {
            public BJShowSlideAds() { }


            public BJShowSlideAds(bool show)
                : this()
            {
                this.Show = show;
            }


            private bool show;
            private bool HasShow { get; set; }
            public bool Show
            {
                get { return show; }
                set
                {
                    this.HasShow = true;
                    this.show = value;
                }
            }


            public byte[] GetProtoBufferBytes()
            {
                ProtoBufferWriter writer = new ProtoBufferWriter();
                // Uses field number 2, not 1. ParseFrom reads the same number, and a buffer that
                // carries Show under any other number leaves Show unchanged.
                writer.Write(2, this.Show);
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

                ProtoBufferReader reader = new ProtoBufferReader(buffer, offset, size);
                foreach (ProtoBufferObject obj in reader.ProtoBufferObjs)
                {
                    switch (obj.FieldNumber)
                    {
                        case 2:
                            // Unboxing to bool throws InvalidCastException if the reader decoded
                            // this field as some other type, such as int.
                            this.Show = (bool)obj.Value;
                            break;
                        default:
                            break;
                    }
                }
            }

            public override string ToString()
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("{");
                // A bool concatenates as True or False, e.g. {Show : True}.
                sb.Append("Show : " + this.Show);
                sb.Append("}");
                return sb.ToString();
            }
        }
    }
