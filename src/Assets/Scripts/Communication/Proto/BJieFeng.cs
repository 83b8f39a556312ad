    /*
     * Sends a single seat number as ProtoBuffer field 1 and reads it back from the same field
     * number. The constructor and ParseFrom both assign through the Seat setter, which raises a
     * private HasSeat flag.
     */
    using System.Text;
    using ProtoBuffer;

    namespace Assets.Scripts.Communication.Proto
    {
        public class BJieFeng : ISendable, IReceiveable
        {
            public BJieFeng() { }


            public BJieFeng(int seat)
                : this()
            {
                this.Seat = seat;
            }


            private int seat;
            private bool HasSeat { get; set; }
            public int Seat
            {
                get { return seat; }
                set
                {
                    this.HasSeat = true;
                    this.seat = value;
                }
            }


            public byte[] GetProtoBufferBytes()
            {
                ProtoBufferWriter writer = new ProtoBufferWriter();
                // Seat is written even if never assigned, going out as its default 0.
                writer.Write(1, this.Seat);
                return writer.GetProtoBufferBytes();
            }

            public void ParseFrom(byte[] buffer)
            {
                this.ParseFrom(buffer, 0, buffer.Length);
            }

            /// <summary>
            /// A buffer without field 1 leaves Seat as it was and other field numbers are skipped;
            /// a non-int value under field 1 makes the unboxing cast throw.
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
                            this.Seat = (int)obj.Value;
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
                // For seat 2 this prints {Seat : 2}.
                sb.Append("Seat : " + this.Seat);
                sb.Append("}");
                return sb.ToString();
            }
        }
    }
