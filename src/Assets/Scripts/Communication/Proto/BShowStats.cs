/*
 * Carries a typed stats message with two team scores and a list of RoundScore entries, encoded
 * with ProtoBufferWriter and decoded with ProtoBufferReader. The default constructor creates the
 * list, the other constructor chains to it, and the list setter refuses null, so ScoreList is
 * never null on an instance made here. Serializing writes Type, then every list entry under field
 * 2, then both team scores. Parsing appends each field-2 entry to the existing list and sets the
 * scalar fields through their setters.
 */
using System.Text;
using System.Collections.Generic;
using ProtoBuffer;
using System;
/// BShowStats.cs
namespace Assets.Scripts.Communication.Proto
{
      public class BShowStats : ISendable, IReceiveable	
      {
            public BShowStats():base()	
            {
                  // Creating the list here lets GetProtoBufferBytes, ParseFrom and ToString walk
                  // it without a null check.
                  this.ScoreList = new List<RoundScore>();
            }
            
            /// <summary>
            /// Chains to the default constructor first, so the list exists before the scalars are
            /// set; ScoreList starts empty.
            /// </summary>
            public BShowStats( int type, int team1Score, int team2Score ):this()	
            {
                  this.Type = type;
                  this.Team1Score = team1Score;
                  this.Team2Score = team2Score;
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

            private List<RoundScore> scoreList;
            public List<RoundScore> ScoreList
            {
                  get 
                  { 
                        return scoreList;
                  }

                  set {
                        // Null is ignored and the previous list stays in place; the list has no
                        // Has flag, and an empty list simply produces no field-2 entries.
                        if (value == null)
                            return;

                        scoreList = value;
                  }
            }

            /* ++++++++++++++++++++++++++ */

            private bool HasTeam1Score
            {
                  get;
                  set;
            }
            private int team1Score;
            public int Team1Score
            {
                  get 
                  { 
                        return team1Score;
                  }

                  set {
                        this.HasTeam1Score = true;
                        team1Score = value;
                  }
            }

            /* ++++++++++++++++++++++++++ */

            private bool HasTeam2Score
            {
                  get;
                  set;
            }
            private int team2Score;
            public int Team2Score
            {
                  get 
                  { 
                        return team2Score;
                  }

                  set {
                        this.HasTeam2Score = true;
                        team2Score = value;
                  }
            }

            /* ++++++++++++++++++++++++++ */

            public byte[] GetProtoBufferBytes()	
            {
                  ProtoBufferWriter pbwriter = new ProtoBufferWriter();
                  pbwriter.Write(1, Type);

                  // Each RoundScore is written as its own field-2 record in list order, so three
                  // entries give three field-2 records.
                  foreach (RoundScore item in ScoreList)
                  {
                        pbwriter.Write(2, item);
                  }
                  // Both team scores are written on every call, as 0 when never assigned.
                  pbwriter.Write(3, Team1Score);
                  pbwriter.Write(4, Team2Score);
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
	                                    // Appends rather than replaces: parsing into an instance
	                                    // that already holds entries, or parsing twice, keeps the
	                                    // earlier entries ahead of the new ones.
	                                    RoundScore pb2 = new RoundScore();
                                    pb2.ParseFrom((byte[])pbo.Value);
                                    this.ScoreList.Add(pb2);
       break;
                              case 3:
	                                    this.Team1Score = (int)pbo.Value;
       break;
                              case 4:
	                                    this.Team2Score = (int)pbo.Value;
       break;
                        }
                  }
            }

            public override string ToString()		
            {
                  StringBuilder result = new StringBuilder();
                  result.Append("{");
                  result.Append("Type : " + Type + ",");
                  result.Append("ScoreList : [");
                  // Separates entries with commas but puts none after the last; an empty list
                  // prints as "ScoreList : [],".
                  for (int i = 0; i < ScoreList.Count; i++)
                  {
                        if (i == ScoreList.Count - 1)
                        {
                              result.Append(ScoreList[i]);
                        }
                        else
                        {
                              result.Append(ScoreList[i] + ",");
                        }
                  }
                  result.Append("],");
                  result.Append("Team1Score : " + Team1Score + ",");
                  result.Append("Team2Score : " + Team2Score);
                  result.Append("}");
                  return result.ToString();
            }
      }
}
