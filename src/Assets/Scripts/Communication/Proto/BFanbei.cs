    /*
     * Holds two integers, NewMultiple and TotalMultiple, and converts them to and from the
     * ProtoBuffer wire form under field numbers 1 and 2. Writing and parsing use the same
     * numbering, so a value written by one instance is read back into the same property by
     * another. Setters raise private Has flags but apply no range check.
     */
    using System.Text;
    using ProtoBuffer;

    namespace Assets.Scripts.Communication.Proto
    {
        public class BFanbei : ISendable, IReceiveable
        {
            public BFanbei() { }


            /// <summary>
            /// Routes both arguments through the setters. For example, new BFanbei(2, 8) leaves
            /// NewMultiple 2 and TotalMultiple 8 with both flags raised; the class does not relate
            /// the two values to each other.
            /// </summary>
            public BFanbei(int newMultiple, int totalMultiple)
                : this()
            {
                this.NewMultiple = newMultiple;
                this.TotalMultiple = totalMultiple;
            }


            private int newMultiple;
            private bool HasNewMultiple { get; set; }
            public int NewMultiple
            {
                get { return newMultiple; }
                set
                {
                    this.HasNewMultiple = true;
                    this.newMultiple = value;
                }
            }


            private int totalMultiple;
            private bool HasTotalMultiple { get; set; }
            public int TotalMultiple
            {
                get { return totalMultiple; }
                set
                {
                    this.HasTotalMultiple = true;
                    this.totalMultiple = value;
                }
            }


            public byte[] GetProtoBufferBytes()
            {
                ProtoBufferWriter writer = new ProtoBufferWriter();
                // Both fields are written on every call, whether assigned or still at their
                // default of 0.
                writer.Write(1, this.NewMultiple);
                writer.Write(2, this.TotalMultiple);
                return writer.GetProtoBufferBytes();
            }

            public void ParseFrom(byte[] buffer)
            {
                this.ParseFrom(buffer, 0, buffer.Length);
            }

            /// <summary>
            /// Parsing overlays onto the current values: fields missing from the buffer keep what
            /// they held, and field numbers other than 1 and 2 are skipped.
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
                            // Throws InvalidCastException if the reader's value for field 1 is not
                            // a boxed int.
                            this.NewMultiple = (int)obj.Value;
                            break;
                        case 2:
                            this.TotalMultiple = (int)obj.Value;
                            break;
                        default:
                            break;
                    }
                }
            }

            public override string ToString()
            {
                StringBuilder sb = new StringBuilder();
                // For the constructor example above this yields {NewMultiple : 2,TotalMultiple :
                // 8}.
                sb.Append("{");
                sb.Append("NewMultiple : " + this.NewMultiple + ",");
                sb.Append("TotalMultiple : " + this.TotalMultiple);
                sb.Append("}");
                return sb.ToString();
            }
        }
    }
