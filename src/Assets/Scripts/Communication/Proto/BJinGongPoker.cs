    /*
     * Pairs a FromSeat with a PokerId and carries them as ProtoBuffer fields 1 and 2.
     * GetProtoBufferBytes writes them in that order and ParseFrom maps the same numbers back. Both
     * properties raise private Has flags in their setters, and no range check is applied to either
     * value.
     */
    using System.Text;
    using ProtoBuffer;

    namespace Assets.Scripts.Communication.Proto
    {
        public class BJinGongPoker : ISendable, IReceiveable
        {
            public BJinGongPoker() { }


            /// <summary>
            /// new BJinGongPoker(1, 52) sets FromSeat 1 and PokerId 52 through the setters.
            /// </summary>
            public BJinGongPoker(int fromSeat, int pokerId)
                : this()
            {
                this.FromSeat = fromSeat;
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
                // Both fields are written on every call, with 0 for any field never assigned.
                writer.Write(1, this.FromSeat);
                writer.Write(2, this.PokerId);
                return writer.GetProtoBufferBytes();
            }

            public void ParseFrom(byte[] buffer)
            {
                this.ParseFrom(buffer, 0, buffer.Length);
            }

            /// <summary>
            /// Decoding overlays onto the existing values: missing fields stay as they were and
            /// unknown numbers are skipped.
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
                            // Unboxing cast: anything other than a boxed int under field 1 or 2
                            // throws InvalidCastException.
                            this.FromSeat = (int)obj.Value;
                            break;
                        case 2:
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
                // The constructor example prints {FromSeat : 1,PokerId : 52}.
                sb.Append("FromSeat : " + this.FromSeat + ",");
                sb.Append("PokerId : " + this.PokerId);
                sb.Append("}");
                return sb.ToString();
            }
        }
    }
