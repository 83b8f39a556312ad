    /*
     * Encodes a RoundCount, two PokerNumType values (Team1Host and Team2Host) and optional
     * Team1Cycle and Team2Cycle counts as ProtoBuffer fields 1 to 5. Fields 1 to 3 are always
     * written. Fields 4 and 5 are written and printed only when their public Has flags are true,
     * and those flags are raised solely by the cycle setters, either directly or while ParseFrom
     * decodes fields 4 and 5. The enums travel as their int values and are cast back on receipt.
     */
    using System.Text;
    using ProtoBuffer;

    namespace Assets.Scripts.Communication.Proto
    {
        public class BJStartRound : ISendable, IReceiveable
        {
            public BJStartRound() { }


            /// <summary>
            /// The cycle values are not constructor parameters, so new BJStartRound(3, a, b) sends
            /// only fields 1, 2 and 3 until Team1Cycle or Team2Cycle is assigned.
            /// </summary>
            public BJStartRound(int roundCount, PokerNumType team1Host, PokerNumType team2Host)
                : this()
            {
                this.RoundCount = roundCount;
                this.Team1Host = team1Host;
                this.Team2Host = team2Host;
            }


            private int roundCount;
            private bool HasRoundCount { get; set; }
            public int RoundCount
            {
                get { return roundCount; }
                set
                {
                    this.HasRoundCount = true;
                    this.roundCount = value;
                }
            }


            private PokerNumType team1Host;
            private bool HasTeam1Host { get; set; }
            public PokerNumType Team1Host
            {
                get { return team1Host; }
                set
                {
                    this.HasTeam1Host = true;
                    this.team1Host = value;
                }
            }


            private PokerNumType team2Host;
            private bool HasTeam2Host { get; set; }
            public PokerNumType Team2Host
            {
                get { return team2Host; }
                set
                {
                    this.HasTeam2Host = true;
                    this.team2Host = value;
                }
            }


            private int team1Cycle;
            /// <summary>
            /// Public so readers can tell a received cycle of 0 from one that was absent; it never
            /// returns to false once set.
            /// </summary>
            public bool HasTeam1Cycle { get; private set; }
            public int Team1Cycle
            {
                get { return team1Cycle; }
                set
                {
                    this.HasTeam1Cycle = true;
                    this.team1Cycle = value;
                }
            }


            private int team2Cycle;
            public bool HasTeam2Cycle { get; private set; }
            public int Team2Cycle
            {
                get { return team2Cycle; }
                set
                {
                    this.HasTeam2Cycle = true;
                    this.team2Cycle = value;
                }
            }


            public byte[] GetProtoBufferBytes()
            {
                ProtoBufferWriter writer = new ProtoBufferWriter();
                writer.Write(1, this.RoundCount);
                // Cast to the underlying int, so both ends depend on the same numeric PokerNumType
                // values.
                writer.Write(2, (int)this.Team1Host);
                writer.Write(3, (int)this.Team2Host);
                // Each optional field is checked on its own, so either cycle can be sent without
                // the other.
                if (HasTeam1Cycle)
                {
                    writer.Write(4, this.Team1Cycle);
                }
                if (HasTeam2Cycle)
                {
                    writer.Write(5, this.Team2Cycle);
                }
                return writer.GetProtoBufferBytes();
            }

            public void ParseFrom(byte[] buffer)
            {
                this.ParseFrom(buffer, 0, buffer.Length);
            }

            /// <summary>
            /// Decoded fields overwrite the current values and absent ones are kept, including
            /// cycle Has flags left over from an earlier parse.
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
                            this.RoundCount = (int)obj.Value;
                            break;
                        case 2:
                            // Int unboxing then an enum cast; a number outside PokerNumType's
                            // members is stored unchanged.
                            this.Team1Host = (PokerNumType)(int)obj.Value;
                            break;
                        case 3:
                            this.Team2Host = (PokerNumType)(int)obj.Value;
                            break;
                        case 4:
                            this.Team1Cycle = (int)obj.Value;
                            break;
                        case 5:
                            this.Team2Cycle = (int)obj.Value;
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
                sb.Append("RoundCount : " + this.RoundCount + ",");
                sb.Append("Team1Host : " + this.Team1Host + ",");
                sb.Append("Team2Host : " + this.Team2Host + ",");
                // With both cycles set, for example Team1Cycle 1 and Team2Cycle 2, the text ends
                // with Team1Cycle : 1,Team2Cycle : 2}.
                if (HasTeam1Cycle)
                {
                    sb.Append("Team1Cycle : " + this.Team1Cycle + ",");
                }
                if (HasTeam2Cycle)
                {
                    sb.Append("Team2Cycle : " + this.Team2Cycle);
                }
                sb.Append("}");
                return sb.ToString();
            }
        }
    }
