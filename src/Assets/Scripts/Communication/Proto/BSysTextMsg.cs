/*
 * Holds a system text message with a numeric type, a text body, and an optional sender nickname
 * and timestamp, encoded through ProtoBufferWriter and decoded through ProtoBufferReader. Type and
 * Msg are written on every call. FromNickname and Timestamp are written only after they have been
 * assigned, which their public Has flags record. The string setters ignore null, so a null
 * nickname keeps field 3 off the wire. ParseFrom goes through the same setters, so the flags after
 * a round trip match what the sender wrote.
 */
using System.Text;
using ProtoBuffer;
using System;
/// BSysTextMsg.cs
namespace Assets.Scripts.Communication.Proto
{
      public class BSysTextMsg : ISendable, IReceiveable	
      {
            public BSysTextMsg():base()	
            {
            }
            
            /// <summary>
            /// Sets only the two always-written fields; the nickname and timestamp must be assigned
            /// afterwards if they are to be sent.
            /// </summary>
            public BSysTextMsg( int type, string msg ):this()	
            {
                  this.Type = type;
                  this.Msg = msg;
            }
            
            /* ++++++++++++++++++++++++++ */

            private bool HasType
            {
                  get;
                  set;
            }
            private int type;
            public int Type
            {
                  get 
                  { 
                        return type;
                  }

                  set {
                        this.HasType = true;
                        type = value;
                  }
            }

            /* ++++++++++++++++++++++++++ */

            private bool HasMsg
            {
                  get;
                  set;
            }
            private string msg;
            public string Msg
            {
                  get 
                  { 
                        return msg;
                  }

                  set {
                        // A null message is ignored and the previous text is kept.
                        if (value == null)
                            return;

                        this.HasMsg = true;
                        msg = value;
                  }
            }

            /* ++++++++++++++++++++++++++ */

            public bool HasFromNickname
            {
                  // Lets callers tell whether field 3 was received or assigned; only the
                  // FromNickname setter can raise it.
                  get;
                  private set;
            }
            private string fromNickname;
            public string FromNickname
            {
                  get 
                  { 
                        return fromNickname;
                  }

                  set {
                        if (value == null)
                            return;

                        this.HasFromNickname = true;
                        fromNickname = value;
                  }
            }

            /* ++++++++++++++++++++++++++ */

            public bool HasTimestamp
            {
                  get;
                  private set;
            }
            private long timestamp;
            public long Timestamp
            {
                  get 
                  { 
                        return timestamp;
                  }

                  set {
                        // Any long, 0 included, raises the flag and puts field 4 in the output.
                        this.HasTimestamp = true;
                        timestamp = value;
                  }
            }

            /* ++++++++++++++++++++++++++ */

            public byte[] GetProtoBufferBytes()	
            {
                  ProtoBufferWriter pbwriter = new ProtoBufferWriter();
                  pbwriter.Write(1, Type);
                  // Msg is written even if it was never assigned, in which case the value passed
                  // to the writer is null.
                  pbwriter.Write(2, Msg);
                  if (HasFromNickname)
                  {
                        pbwriter.Write(3, FromNickname);
                  }
                  if (HasTimestamp)
                  {
                        pbwriter.Write(4, Timestamp);
                  }
                  return pbwriter.GetProtoBufferBytes();
            }

            public void ParseFrom(byte[] buffer)		
            {
                  ParseFrom(buffer, 0, buffer.Length);
            }

            public void ParseFrom(byte[] buffer, int offset, int size)	
            {
                  if (null == buffer)
                  {
                        return;
                  }
                  ProtoBufferReader reader = new ProtoBufferReader(buffer, offset, size);
                  foreach (ProtoBufferObject pbo in reader.ProtoBufferObjs)
                  {
                        switch (pbo.FieldNumber)
                        {
                              case 1:
	                                    this.Type = (int)pbo.Value;
       break;
                              case 2:
	                                    this.Msg = (string)pbo.Value;
       break;
                              case 3:
	                                    this.FromNickname = (string)pbo.Value;
       break;
                              case 4:
	                                    // Unboxing to long requires the reader to have stored
	                                    // field 4 as a boxed long; a boxed int would throw
	                                    // InvalidCastException.
	                                    this.Timestamp = (long)pbo.Value;
       break;
                        }
                  }
            }

            public override string ToString()		
            {
                  StringBuilder result = new StringBuilder();
                  result.Append("{");
                  result.Append("Type : " + Type + ",");
                  result.Append("Msg : " + Msg + ",");
                  // For example, Type 2, Msg "hi", no nickname and Timestamp 5 print as {Type :
                  // 2,Msg : hi,Timestamp : 5}.
                  if (HasFromNickname)
                  {
                        result.Append("FromNickname : " + FromNickname + ",");
                  }
                  if (HasTimestamp)
                  {
                        result.Append("Timestamp : " + Timestamp);
                  }
                  result.Append("}");
                  return result.ToString();
            }
      }
}
