    /*
     * Carries Jingong1, an optional Jingong2 and a Time value as ProtoBuffer fields 1, 2 and 3.
     * Fields 1 and 3 are always written. Field 2 depends on the public HasJingong2 flag, which
     * only the Jingong2 setter raises, whether it is called by user code or by ParseFrom when
     * field 2 arrives. The same flag decides whether ToString includes Jingong2.
     */
    using System.Text;
    using ProtoBuffer;

    namespace Assets.Scripts.Communication.Proto
    {
        public class BJinGongRequest : ISendable, IReceiveable
        {
            public BJinGongRequest() { }


            /// <summary>
            /// Jingong2 is not a parameter, so new BJinGongRequest(4, 20) serializes just fields 1
            /// and 3.
            /// </summary>
            public BJinGongRequest(int jingong1, int time)
                : this()
            {
                this.Jingong1 = jingong1;
                this.Time = time;
            }


            private int jingong1;
            private bool HasJingong1 { get; set; }
            public int Jingong1
            {
                get { return jingong1; }
                set
                {
                    this.HasJingong1 = true;
                    this.jingong1 = value;
                }
            }


            private int jingong2;
            /// <summary>
            /// Public so a receiver can tell an explicit Jingong2 of 0 from an absent one; no code
            /// resets it to false.
            /// </summary>
            public bool HasJingong2 { get; private set; }
            public int Jingong2
            {
                get { return jingong2; }
                set
                {
                    this.HasJingong2 = true;
                    this.jingong2 = value;
                }
            }


            private int time;
            private bool HasTime { get; set; }
            public int Time
            {
                get { return time; }
                set
                {
                    this.HasTime = true;
                    this.time = value;
                }
            }


            public byte[] GetProtoBufferBytes()
            {
                ProtoBufferWriter writer = new ProtoBufferWriter();
                writer.Write(1, this.Jingong1);
                // Presence, not value, decides here: once assigned, Jingong2 = 0 is still written.
                if (HasJingong2)
                {
                    writer.Write(2, this.Jingong2);
                }

                writer.Write(3, this.Time);
                return writer.GetProtoBufferBytes();
            }

            public void ParseFrom(byte[] buffer)
            {
                this.ParseFrom(buffer, 0, buffer.Length);
            }

            /// <summary>
            /// Parsing does not reset state, so a reused instance keeps an earlier Jingong2 and its
            /// flag when the next buffer omits field 2.
            /// </summary>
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
                        case 1:
                            this.Jingong1 = (int)obj.Value;
                            break;
                        case 2:
                            this.Jingong2 = (int)obj.Value;
                            break;
                        case 3:
                            this.Time = (int)obj.Value;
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
                sb.Append("Jingong1 : " + this.Jingong1 + ",");
                // The output is {Jingong1 : 4,Time : 20} without Jingong2 and {Jingong1 :
                // 4,Jingong2 : 9,Time : 20} with it.
                if (HasJingong2)
                {
                    sb.Append("Jingong2 : " + this.Jingong2 + ",");
                }
                sb.Append("Time : " + this.Time);
                sb.Append("}");
                return sb.ToString();
            }
        }
    }
