    /*
     * Pairs a username string with an OnlineState enum value and moves them through the
     * ProtoBuffer writer and reader as fields 1 and 2. The enum goes on the wire as its int value
     * and comes back through an int unboxing followed by an enum cast. The Username setter ignores
     * null, so once a name is set it can be replaced but not cleared.
     */
    using System.Text;
    using ProtoBuffer;

    namespace Assets.Scripts.Communication.Proto
    {
        public class BFriendOnlineState : ISendable, IReceiveable
        {
            public BFriendOnlineState() { }


            /// <summary>
            /// A null username leaves Username null, since the setter skips it.
            /// </summary>
            public BFriendOnlineState(string username, OnlineState onlineState)
                : this()
            {
                this.Username = username;
                this.OnlineState = onlineState;
            }


            private string username;
            private bool HasUsername { get; set; }
            public string Username
            {
                get { return username; }
                set
                {
                    if (value != null)
                    {
                        this.HasUsername = true;
                        this.username = value;
                    }
                }
            }


            private OnlineState onlineState;
            private bool HasOnlineState { get; set; }
            public OnlineState OnlineState
            {
                get { return onlineState; }
                set
                {
                    this.HasOnlineState = true;
                    this.onlineState = value;
                }
            }


            public byte[] GetProtoBufferBytes()
            {
                ProtoBufferWriter writer = new ProtoBufferWriter();
                writer.Write(1, this.Username);
                // The enum is sent as its underlying int, so both ends depend on the same numeric
                // values of OnlineState.
                writer.Write(2, (int)this.OnlineState);
                return writer.GetProtoBufferBytes();
            }

            public void ParseFrom(byte[] buffer)
            {
                this.ParseFrom(buffer, 0, buffer.Length);
            }

            /// <summary>
            /// Fields absent from the buffer keep their earlier values, a repeated number keeps the
            /// last value, and unrecognized numbers are skipped.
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
                            // This cast throws InvalidCastException if field 1 was not decoded as
                            // a string.
                            this.Username = (string)obj.Value;
                            break;
                        case 2:
                            // The value is unboxed to int first and then converted. C# allows an
                            // int with no matching OnlineState member, so such a value is stored
                            // as it is and prints as its number in ToString.
                            this.OnlineState = (OnlineState)(int)obj.Value;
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
                // A null Username concatenates as an empty string, leaving nothing between the
                // colon and the comma.
                sb.Append("Username : " + this.Username + ",");
                sb.Append("OnlineState : " + this.OnlineState);
                sb.Append("}");
                return sb.ToString();
            }
        }
    }
