    /*
     * Reports one required triple (FromSeat1, ToSeat1, PokerId1) and an optional second triple
     * (FromSeat2, ToSeat2, PokerId2) as ProtoBuffer fields 1 to 6. Fields 1 to 3 are written on
     * every call. Each of fields 4 to 6 is written only when its own public Has flag is true, and
     * those flags are raised only by the matching setters, which ParseFrom also uses. The three
     * second-triple fields are gated independently, so nothing forces them to be set together.
     */
    using System.Text;
    using ProtoBuffer;

    namespace Assets.Scripts.Communication.Proto
    {
        public class BJinGongResult : ISendable, IReceiveable
        {
            public BJinGongResult() { }


            /// <summary>
            /// Only the first triple is taken, so new BJinGongResult(0, 1, 30) serializes fields 1
            /// to 3 and leaves all three second-triple flags false.
            /// </summary>
            public BJinGongResult(int fromSeat1, int toSeat1, int pokerId1)
                : this()
            {
                this.FromSeat1 = fromSeat1;
                this.ToSeat1 = toSeat1;
                this.PokerId1 = pokerId1;
            }


            private int fromSeat1;
            private bool HasFromSeat1 { get; set; }
            public int FromSeat1
            {
                get { return fromSeat1; }
                set
                {
                    this.HasFromSeat1 = true;
                    this.fromSeat1 = value;
                }
            }


            private int toSeat1;
            private bool HasToSeat1 { get; set; }
            public int ToSeat1
            {
                get { return toSeat1; }
                set
                {
                    this.HasToSeat1 = true;
                    this.toSeat1 = value;
                }
            }


            private int pokerId1;
            private bool HasPokerId1 { get; set; }
            public int PokerId1
            {
                get { return pokerId1; }
                set
                {
                    this.HasPokerId1 = true;
                    this.pokerId1 = value;
                }
            }


            private int fromSeat2;
            /// <summary>
            /// This is one of three independent public flags. Callers that need the second triple
            /// should check each of them, since a buffer may carry some of fields 4 to 6 and not
            /// others.
            /// </summary>
            public bool HasFromSeat2 { get; private set; }
            public int FromSeat2
            {
                get { return fromSeat2; }
                set
                {
                    this.HasFromSeat2 = true;
                    this.fromSeat2 = value;
                }
            }


            private int toSeat2;
            public bool HasToSeat2 { get; private set; }
            public int ToSeat2
            {
                get { return toSeat2; }
                set
                {
                    this.HasToSeat2 = true;
                    this.toSeat2 = value;
                }
            }


            private int pokerId2;
            public bool HasPokerId2 { get; private set; }
            public int PokerId2
            {
                get { return pokerId2; }
                set
                {
                    this.HasPokerId2 = true;
                    this.pokerId2 = value;
                }
            }


            public byte[] GetProtoBufferBytes()
            {
                ProtoBufferWriter writer = new ProtoBufferWriter();
                writer.Write(1, this.FromSeat1);
                writer.Write(2, this.ToSeat1);
                writer.Write(3, this.PokerId1);
                // Each optional field gets its own check, so assigning only PokerId2 writes field
                // 6 without fields 4 or 5.
                if (HasFromSeat2)
                {
                    writer.Write(4, this.FromSeat2);
                }
                if (HasToSeat2)
                {
                    writer.Write(5, this.ToSeat2);
                }
                if (HasPokerId2)
                {
                    writer.Write(6, this.PokerId2);
                }
                return writer.GetProtoBufferBytes();
            }

            public void ParseFrom(byte[] buffer)
            {
                this.ParseFrom(buffer, 0, buffer.Length);
            }

            /// <summary>
            /// Decoded fields overwrite, absent ones are kept along with their Has flags, and
            /// numbers beyond 6 are ignored.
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
                            this.FromSeat1 = (int)obj.Value;
                            break;
                        case 2:
                            this.ToSeat1 = (int)obj.Value;
                            break;
                        case 3:
                            this.PokerId1 = (int)obj.Value;
                            break;
                        case 4:
                            // Assigning through the setter here is what raises HasFromSeat2, so a
                            // received field 4 is written again if this instance is serialized.
                            this.FromSeat2 = (int)obj.Value;
                            break;
                        case 5:
                            this.ToSeat2 = (int)obj.Value;
                            break;
                        case 6:
                            this.PokerId2 = (int)obj.Value;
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
                sb.Append("FromSeat1 : " + this.FromSeat1 + ",");
                sb.Append("ToSeat1 : " + this.ToSeat1 + ",");
                sb.Append("PokerId1 : " + this.PokerId1 + ",");
                // With all six set to 0, 1, 30, 2, 3 and 31, the text is {FromSeat1 : 0,ToSeat1 :
                // 1,PokerId1 : 30,FromSeat2 : 2,ToSeat2 : 3,PokerId2 : 31}.
                if (HasFromSeat2)
                {
                    sb.Append("FromSeat2 : " + this.FromSeat2 + ",");
                }
                if (HasToSeat2)
                {
                    sb.Append("ToSeat2 : " + this.ToSeat2 + ",");
                }
                if (HasPokerId2)
                {
                    sb.Append("PokerId2 : " + this.PokerId2);
                }
                sb.Append("}");
                return sb.ToString();
            }
        }
    }
