/*
 * Pairs a team number with a new name and converts them to and from field-numbered bytes, Team as
 * field 1 and Name as field 2. Both are written on every call, and ParseFrom sets them through
 * their setters, where a null name is ignored and the previous one is kept.
 */
using System.Text;
using ProtoBuffer;
/// BTeamNameChanged.cs
namespace Assets.Scripts.Communication.Proto
{
      public class BTeamNameChanged : ISendable, IReceiveable	
      {
            public BTeamNameChanged():base()	
            {
            }
            
            /// <summary>
            /// A null name is dropped by the setter and leaves Name null.
            /// </summary>
            public BTeamNameChanged( int team, string name ):this()	
            {
                  this.Team = team;
                  this.Name = name;
            }
            
            /* ++++++++++++++++++++++++++ */

            private bool HasTeam
            {
                  get;
                  set;
            }
            private int team;
            public int Team
            {
                  get 
                  { 
                        return team;
                  }

                  set {
                        // No range is checked; the int is sent exactly as assigned.
                        this.HasTeam = true;
                        team = value;
                  }
            }

            /* ++++++++++++++++++++++++++ */

            private bool HasName
            {
                  get;
                  set;
            }
            private string name;
            public string Name
            {
                  get 
                  { 
                        return name;
                  }

                  set {
                        // Null is ignored, so the name can be replaced but never cleared.
                        if (value == null)
                            return;

                        this.HasName = true;
                        name = value;
                  }
            }

            /* ++++++++++++++++++++++++++ */

            public byte[] GetProtoBufferBytes()	
            {
                  ProtoBufferWriter pbwriter = new ProtoBufferWriter();
                  pbwriter.Write(1, Team);
                  // Name is written even when unset, in which case the writer receives null.
                  pbwriter.Write(2, Name);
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
	                                    // Unboxing cast; it throws InvalidCastException if the
	                                    // reader stored field 1 as any type other than int.
	                                    this.Team = (int)pbo.Value;
       break;
                              case 2:
	                                    this.Name = (string)pbo.Value;
       break;
                        }
                  }
            }

            public override string ToString()		
            {
                  StringBuilder result = new StringBuilder();
                  result.Append("{");
                  result.Append("Team : " + Team + ",");
                  // For example, Team 1 and Name "Red" print as {Team : 1,Name : Red}.
                  result.Append("Name : " + Name);
                  result.Append("}");
                  return result.ToString();
            }
      }
}
