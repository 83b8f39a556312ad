    /*
     * Encodes a four-field record of a seat, a nested User, a compensation value and a CardUsed
     * value for the ProtoBuffer writer, and decodes it back. Field numbers 1 to 4 are shared by
     * GetProtoBufferBytes and ParseFrom. The User travels as a nested message: it is written
     * through its ISendable side and read by handing its raw bytes to a fresh User's ParseFrom.
     * The integer properties raise their private Has flag on any assignment, while Player only
     * accepts non-null values.
     */
    using System.Text;
    using ProtoBuffer;

    namespace Assets.Scripts.Communication.Proto
    {
        public class BEscape : ISendable, IReceiveable
        {
            public BEscape() { }


            /// <summary>
            /// A null player argument leaves Player at its default null, because the setter ignores
            /// null.
            /// </summary>
            public BEscape(int seat, User player, int compensation, int cardUsed)
                : this()
            {
                this.Seat = seat;
                this.Player = player;
                this.Compensation = compensation;
                this.CardUsed = cardUsed;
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


            /// <summary>
            /// The Player setter drops null: assigning null keeps the previous user and does not
            /// raise HasPlayer, so a Player can be replaced but not cleared.
            /// </summary>
            private User player;
            private bool HasPlayer { get; set; }
            public User Player
            {
                get { return player; }
                set
                {
                    if (value != null)
                    {
                        this.HasPlayer = true;
                        this.player = value;
                    }
                }
            }


            private int compensation;
            private bool HasCompensation { get; set; }
            public int Compensation
            {
                get { return compensation; }
                set
                {
                    this.HasCompensation = true;
                    this.compensation = value;
                }
            }


            private int cardUsed;
            private bool HasCardUsed { get; set; }
            public int CardUsed
            {
                get { return cardUsed; }
                set
                {
                    this.HasCardUsed = true;
                    this.cardUsed = value;
                }
            }


            public byte[] GetProtoBufferBytes()
            {
                ProtoBufferWriter writer = new ProtoBufferWriter();
                writer.Write(1, this.Seat);
                // The cast chooses the Write overload that takes an ISendable, under which the
                // nested User is written as field 2.
                writer.Write(2, (ISendable)this.Player);
                writer.Write(3, this.Compensation);
                writer.Write(4, this.CardUsed);
                return writer.GetProtoBufferBytes();
            }

            public void ParseFrom(byte[] buffer)
            {
                this.ParseFrom(buffer, 0, buffer.Length);
            }

            /// <summary>
            /// Decoded fields overlay the current values; fields missing from the buffer keep what
            /// they held and unknown numbers are skipped.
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
                        case 2:
                            // Each field 2 entry builds a new User from the entry's payload, so
                            // the value must unbox to byte[]. A second field 2 replaces the first
                            // user rather than merging into it.
                            this.Player = new User();
                            this.Player.ParseFrom((byte[])obj.Value);
                            break;
                        case 3:
                            this.Compensation = (int)obj.Value;
                            break;
                        case 4:
                            this.CardUsed = (int)obj.Value;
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
                sb.Append("Seat : " + this.Seat + ",");
                // Concatenation uses the User's ToString, and a null Player adds nothing, e.g.
                // {Seat : 1,Player : ,Compensation : 0,CardUsed : 0}.
                sb.Append("Player : " + this.Player + ",");
                sb.Append("Compensation : " + this.Compensation + ",");
                sb.Append("CardUsed : " + this.CardUsed);
                sb.Append("}");
                return sb.ToString();
            }
        }
    }
