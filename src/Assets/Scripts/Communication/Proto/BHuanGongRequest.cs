    /*
     * Carries Huangong1, an optional Huangong2 and a Time value as ProtoBuffer fields 1, 2 and 3.
     * Unlike fields 1 and 3, field 2 is optional. Its public HasHuangong2 flag, raised only by the
     * Huangong2 setter, decides whether GetProtoBufferBytes writes it and whether ToString shows
     * it. Parsing a buffer that contains field 2 goes through the same setter, so the flag
     * survives a round trip.
     */
    using System.Text;
    using ProtoBuffer;

    namespace Assets.Scripts.Communication.Proto
    {
        public class BHuanGongRequest : ISendable, IReceiveable
        {
            public BHuanGongRequest() { }


            /// <summary>
            /// The constructor leaves Huangong2 unset, so new BHuanGongRequest(5, 30) serializes
            /// fields 1 and 3 only.
            /// </summary>
            public BHuanGongRequest(int huangong1, int time)
                : this()
            {
                this.Huangong1 = huangong1;
                this.Time = time;
            }


            private int huangong1;
            private bool HasHuangong1 { get; set; }
            public int Huangong1
            {
                get { return huangong1; }
                set
                {
                    this.HasHuangong1 = true;
                    this.huangong1 = value;
                }
            }


            private int huangong2;
            /// <summary>
            /// Public so callers can test presence; it is the only way to tell an explicit
            /// Huangong2 of 0 from one never assigned. Once true it stays true, since nothing
            /// resets it.
            /// </summary>
            public bool HasHuangong2 { get; private set; }
            public int Huangong2
            {
                get { return huangong2; }
                set
                {
                    this.HasHuangong2 = true;
                    this.huangong2 = value;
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
                writer.Write(1, this.Huangong1);
                // Assigning Huangong2 = 0 still raises the flag, so a zero is written; only a
                // never-assigned value is left out.
                if (HasHuangong2)
                {
                    writer.Write(2, this.Huangong2);
                }

                writer.Write(3, this.Time);
                return writer.GetProtoBufferBytes();
            }

            public void ParseFrom(byte[] buffer)
            {
                this.ParseFrom(buffer, 0, buffer.Length);
            }

            /// <summary>
            /// A reused instance keeps HasHuangong2 and the old Huangong2 when the new buffer lacks
            /// field 2, because parsing never clears state.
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
                            this.Huangong1 = (int)obj.Value;
                            break;
                        case 2:
                            this.Huangong2 = (int)obj.Value;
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
                sb.Append("Huangong1 : " + this.Huangong1 + ",");
                // The comma sits inside the optional part, so the output reads {Huangong1 : 5,Time
                // : 30} when unset and {Huangong1 : 5,Huangong2 : 7,Time : 30} when set.
                if (HasHuangong2)
                {
                    sb.Append("Huangong2 : " + this.Huangong2 + ",");
                }
                sb.Append("Time : " + this.Time);
                sb.Append("}");
                return sb.ToString();
            }
        }
    }
