    /*
     * Carries a Seat and a LeftTime value as a two-field message that round-trips through the
     * ProtoBuffer writer and reader. GetProtoBufferBytes tags Seat as field 1 and LeftTime as
     * field 2, and ParseFrom maps those same numbers back onto the properties, so the two methods
     * must keep their numbering in step. Each setter also raises a private Has flag.
     */
    using System.Text;
    using ProtoBuffer;

    namespace Assets.Scripts.Communication.Proto
    {
        public class BChuPaiKeyOwner : ISendable, IReceiveable
        {
            public BChuPaiKeyOwner() { }


            /// <summary>
            /// Assigns through the property setters so the Has flags are raised as well; the empty
            /// default constructor it chains to adds nothing.
            /// </summary>
            public BChuPaiKeyOwner(int seat, int leftTime)
                : this()
            {
                this.Seat = seat;
                this.LeftTime = leftTime;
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


            private int leftTime;
            private bool HasLeftTime { get; set; }
            public int LeftTime
            {
                get { return leftTime; }
                set
                {
                    this.HasLeftTime = true;
                    this.leftTime = value;
                }
            }


            public byte[] GetProtoBufferBytes()
            {
                ProtoBufferWriter writer = new ProtoBufferWriter();
                // Both fields are written on every call, whether or not they were ever assigned,
                // so an untouched instance sends their defaults of 0.
                writer.Write(1, this.Seat);
                writer.Write(2, this.LeftTime);
                return writer.GetProtoBufferBytes();
            }

            public void ParseFrom(byte[] buffer)
            {
                this.ParseFrom(buffer, 0, buffer.Length);
            }

            /// <summary>
            /// Fields absent from the buffer keep their current values because nothing is cleared
            /// first; a repeated field number overwrites the earlier value, and unknown numbers
            /// fall to default and are skipped.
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
                            // Unboxing cast: it throws InvalidCastException unless the reader
                            // produced a boxed int for this field.
                            this.Seat = (int)obj.Value;
                            break;
                        case 2:
                            this.LeftTime = (int)obj.Value;
                            break;
                        default:
                            break;
                    }
                }
            }

            public override string ToString()
            {
                StringBuilder sb = new StringBuilder();
                // For Seat 3 and LeftTime 15 this builds {Seat : 3,LeftTime : 15}.
                sb.Append("{");
                sb.Append("Seat : " + this.Seat + ",");
                sb.Append("LeftTime : " + this.LeftTime);
                sb.Append("}");
                return sb.ToString();
            }
        }
    }
