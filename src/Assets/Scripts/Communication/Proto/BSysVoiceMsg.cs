/*
 * Holds a voice message: a numeric type, raw content bytes, and an optional sender nickname and
 * timestamp, written with ProtoBufferWriter and read back with ProtoBufferReader. Type and Content
 * are written on every call, and the nickname and timestamp only once their public Has flags have
 * been raised by assignment. The content array is stored by reference, so changes a caller makes
 * to that array after assigning it show up in the next serialization. ParseFrom applies each
 * decoded field through the setters, and unknown field numbers are skipped.
 */
using System.Text;
using ProtoBuffer;
using System;
/// BSysVoiceMsg.cs
namespace Assets.Scripts.Communication.Proto
{
      public class BSysVoiceMsg : ISendable, IReceiveable	
      {
            public BSysVoiceMsg():base()	
            {
            }
            
            /// <summary>
            /// Sets only the two always-written fields; a null content array is dropped by its
            /// setter and Content stays null.
            /// </summary>
            public BSysVoiceMsg( int type, byte[] content ):this()	
            {
                  this.Type = type;
                  this.Content = content;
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

            private bool HasContent
            {
                  get;
                  set;
            }
            private byte[] content;
            public byte[] Content
            {
                  get 
                  { 
                        return content;
                  }

                  set {
                        // Null is ignored; otherwise the array reference itself is stored, so the
                        // caller and this instance share one buffer.
                        if (value == null)
                            return;

                        this.HasContent = true;
                        content = value;
                  }
            }

            /* ++++++++++++++++++++++++++ */

            public bool HasFromNickname
            {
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

                        // Raised only by a non-null nickname, which makes field 3 part of the
                        // output.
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
                        // Any value, 0 included, raises the flag and sends field 4.
                        this.HasTimestamp = true;
                        timestamp = value;
                  }
            }

            /* ++++++++++++++++++++++++++ */

            public byte[] GetProtoBufferBytes()	
            {
                  ProtoBufferWriter pbwriter = new ProtoBufferWriter();
                  pbwriter.Write(1, Type);
                  // Content goes out whole as field 2 on every call.
                  pbwriter.Write(2, Content);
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
	                                    // Keeps the array object the reader produced for this
	                                    // field.
	                                    this.Content = (byte[]) pbo.Value;
       break;
                              case 3:
	                                    this.FromNickname = (string)pbo.Value;
       break;
                              case 4:
	                                    // The unbox succeeds only when the reader stored field 4
	                                    // as a boxed long.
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
                  // Concatenating a byte[] prints its type name, System.Byte[], not its bytes, so
                  // the dump does not show the voice data.
                  result.Append("Content : " + Content + ",");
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
