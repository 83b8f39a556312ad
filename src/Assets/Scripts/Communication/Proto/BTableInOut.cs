/*
 * Carries a seat event with an int InOrOut code, a seat number and the User involved, serialized
 * as fields 1, 2 and 3. All three are written on every call. The User goes out as a nested
 * message, and ParseFrom rebuilds it by creating a new User and parsing the nested bytes into it.
 * The code passes any int through for InOrOut and Seat without checking a range.
 */
using System.Text;
using ProtoBuffer;
/// BTableInOut.cs
namespace Assets.Scripts.Communication.Proto
{
      public class BTableInOut : ISendable, IReceiveable	
      {
            public BTableInOut():base()	
            {
            }
            
            /// <summary>
            /// A null player is dropped by the setter, leaving Player null.
            /// </summary>
            public BTableInOut( int inOrOut, int seat, User player ):this()	
            {
                  this.InOrOut = inOrOut;
                  this.Seat = seat;
                  this.Player = player;
            }
            
            /* ++++++++++++++++++++++++++ */

            private bool HasInOrOut
            {
                  get;
                  set;
            }
            private int inOrOut;
            public int InOrOut
            {
                  get 
                  { 
                        return inOrOut;
                  }

                  set {
                        // No check is made on the value; any int raises the flag and is stored.
                        this.HasInOrOut = true;
                        inOrOut = value;
                  }
            }

            /* ++++++++++++++++++++++++++ */

            private bool HasSeat
            {
                  get;
                  set;
            }
            private int seat;
            public int Seat
            {
                  get 
                  { 
                        return seat;
                  }

                  set {
                        // The seat number is stored as given, with no range check.
                        this.HasSeat = true;
                        seat = value;
                  }
            }

            /* ++++++++++++++++++++++++++ */

            private bool HasPlayer
            {
                  get;
                  set;
            }
            private User player;
            public User Player
            {
                  get 
                  { 
                        return player;
                  }

                  set {
                        // Null is ignored, so an earlier player stays assigned.
                        if (value == null)
                            return;

                        this.HasPlayer = true;
                        player = value;
                  }
            }

            /* ++++++++++++++++++++++++++ */

            public byte[] GetProtoBufferBytes()	
            {
                  ProtoBufferWriter pbwriter = new ProtoBufferWriter();
                  pbwriter.Write(1, InOrOut);
                  pbwriter.Write(2, Seat);
                  // Player is written as field 3 in whatever state it is in; an unassigned player
                  // passes null to the writer.
                  pbwriter.Write(3, Player);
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
	                                    this.InOrOut = (int)pbo.Value;
       break;
                              case 2:
	                                    this.Seat = (int)pbo.Value;
       break;
                              case 3:
	                                    // A fresh User is parsed for each field-3 entry, replacing
	                                    // any previous one.
	                                    this.Player = new User();
                                    this.Player.ParseFrom((byte[])pbo.Value);
       break;
                        }
                  }
            }

            public override string ToString()		
            {
                  StringBuilder result = new StringBuilder();
                  result.Append("{");
                  result.Append("InOrOut : " + InOrOut + ",");
                  result.Append("Seat : " + Seat + ",");
                  // The player prints through the User object's ToString, or as empty text when
                  // null.
                  result.Append("Player : " + Player);
                  result.Append("}");
                  return result.ToString();
            }
      }
}
