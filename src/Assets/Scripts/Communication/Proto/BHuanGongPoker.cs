    /*
     * Names a PokerId along with a FromSeat and a ToSeat, and serializes them as ProtoBuffer
     * fields 1, 2 and 3. GetProtoBufferBytes writes the three in field-number order and ParseFrom
     * dispatches on the same numbers, so any renumbering must change the writer and the switch
     * together. All three values are plain ints, with no check that the seats differ or that the
     * id is in range.
     */
    using System.Text;
    using ProtoBuffer;

    namespace Assets.Scripts.Communication.Proto
    {
        public class BHuanGongPoker : ISendable, IReceiveable
        {
            public BHuanGongPoker() { }


            /// <summary>
            /// Example: new BHuanGongPoker(0, 2, 41) sets FromSeat 0, ToSeat 2 and PokerId 41, and
            /// raises all three private Has flags.
            /// </summary>
            public BHuanGongPoker(int fromSeat, int toSeat, int pokerId)
                : this()
            {
                this.FromSeat = fromSeat;
                this.ToSeat = toSeat;
                this.PokerId = pokerId;
            }


            private int fromSeat;
            private bool HasFromSeat { get; set; }
            public int FromSeat
            {
                get { return fromSeat; }
                set
                {
                    this.HasFromSeat = true;
                    this.fromSeat = value;
                }
            }


            private int toSeat;
            private bool HasToSeat { get; set; }
            public int ToSeat
            {
                get { return toSeat; }
                set
                {
                    this.HasToSeat = true;
                    this.toSeat = value;
                }
            }


            private int pokerId;
            private bool HasPokerId { get; set; }
            public int PokerId
            {
                get { return pokerId; }
                set
                {
                    this.HasPokerId = true;
                    this.pokerId = value;
                }
            }


            public byte[] GetProtoBufferBytes()
            {
                ProtoBufferWriter writer = new ProtoBufferWriter();
                // All three fields are written whether or not they were set, so an unassigned seat
                // goes out as its default 0.
                writer.Write(1, this.FromSeat);
                writer.Write(2, this.ToSeat);
                writer.Write(3, this.PokerId);
                return writer.GetProtoBufferBytes();
            }

            public void ParseFrom(byte[] buffer)
            {
                this.ParseFrom(buffer, 0, buffer.Length);
            }

            /// <summary>
            /// Decoded values overlay the current ones. A field number that appears twice keeps the
            /// last value, and numbers outside 1 to 3 are ignored.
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
                            // Each case unboxes to int and throws InvalidCastException on any
                            // other boxed type.
                            this.FromSeat = (int)obj.Value;
                            break;
                        case 2:
                            this.ToSeat = (int)obj.Value;
                            break;
                        case 3:
                            this.PokerId = (int)obj.Value;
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
                // For the constructor example the result is {FromSeat : 0,ToSeat : 2,PokerId :
                // 41}.
                sb.Append("FromSeat : " + this.FromSeat + ",");
                sb.Append("ToSeat : " + this.ToSeat + ",");
                sb.Append("PokerId : " + this.PokerId);
                sb.Append("}");
                return sb.ToString();
            }
        }
    }
