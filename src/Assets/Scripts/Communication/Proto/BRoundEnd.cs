/*
 * Holds the data for one round-end message and converts it to and from field-numbered protobuf
 * bytes through ProtoBufferWriter and ProtoBufferReader. Each property setter stores its value and
 * raises a matching Has flag. The string and Table setters ignore null, so on a null assignment
 * the flag stays as it was and the old value is kept. GetProtoBufferBytes always writes fields 1
 * to 15 and 24, and writes the rest only when their public Has flag is set. ParseFrom routes each
 * decoded field by number through the same setters, so a parsed instance carries the same flags as
 * one filled by hand, and ToString follows the writer's choice of fields.
 */
using System.Text;
using ProtoBuffer;
/// BRoundEnd.cs
namespace Assets.Scripts.Communication.Proto
{
      /// <summary>
      /// Implements both ISendable and IReceiveable, so one type serves outgoing and incoming
      /// round-end messages; an incoming one is usually an empty instance from the default
      /// constructor that ParseFrom then fills.
      /// </summary>
      public class BRoundEnd : ISendable, IReceiveable	
      {
            /// <summary>
            /// Leaves every field at its default: null usernames and Table, 0 for every int, the
            /// zero value of PokerNumType, and every Has flag false.
            /// </summary>
            public BRoundEnd():base()	
            {
            }
            
            /// <summary>
            /// Assigns the sixteen always-written values through the property setters, so their Has
            /// flags are raised; a null username or table is dropped by its setter and that
            /// property stays null. The optional score, money, race, total and multiple fields are
            /// not parameters here and must be assigned afterwards if they are to be sent.
            /// </summary>
            public BRoundEnd( string username1, string username2, string username3, string username4, PokerNumType nextTeam1Host, PokerNumType nextTeam2Host, int hostTeam, int score1, int score2, int score3, int score4, int money1, int money2, int money3, int money4, Table table ):this()	
            {
                  this.Username1 = username1;
                  this.Username2 = username2;
                  this.Username3 = username3;
                  this.Username4 = username4;
                  this.NextTeam1Host = nextTeam1Host;
                  this.NextTeam2Host = nextTeam2Host;
                  this.HostTeam = hostTeam;
                  this.Score1 = score1;
                  this.Score2 = score2;
                  this.Score3 = score3;
                  this.Score4 = score4;
                  this.Money1 = money1;
                  this.Money2 = money2;
                  this.Money3 = money3;
                  this.Money4 = money4;
                  this.Table = table;
            }
            
            /* ++++++++++++++++++++++++++ */

            private bool HasUsername1
            {
                  // Private and raised only by the Username1 setter; GetProtoBufferBytes writes
                  // field 1 without consulting it.
                  get;
                  set;
            }
            private string username1;
            public string Username1
            {
                  get 
                  { 
                        return username1;
                  }

                  set {
                        // A null assignment returns early, so Username1 keeps whatever it held and
                        // HasUsername1 is not raised; this setter offers no way to clear the name
                        // back to null.
                        if (value == null)
                            return;

                        this.HasUsername1 = true;
                        username1 = value;
                  }
            }

            /* ++++++++++++++++++++++++++ */

            private bool HasUsername2
            {
                  get;
                  set;
            }
            private string username2;
            public string Username2
            {
                  get 
                  { 
                        return username2;
                  }

                  set {
                        // Same null rule as Username1, applied to field 2.
                        if (value == null)
                            return;

                        this.HasUsername2 = true;
                        username2 = value;
                  }
            }

            /* ++++++++++++++++++++++++++ */

            private bool HasUsername3
            {
                  get;
                  set;
            }
            private string username3;
            public string Username3
            {
                  get 
                  { 
                        return username3;
                  }

                  set {
                        // Same null rule, applied to field 3.
                        if (value == null)
                            return;

                        this.HasUsername3 = true;
                        username3 = value;
                  }
            }

            /* ++++++++++++++++++++++++++ */

            private bool HasUsername4
            {
                  get;
                  set;
            }
            private string username4;
            public string Username4
            {
                  get 
                  { 
                        return username4;
                  }

                  set {
                        // Same null rule, applied to field 4.
                        if (value == null)
                            return;

                        this.HasUsername4 = true;
                        username4 = value;
                  }
            }

            /* ++++++++++++++++++++++++++ */

            private bool HasNextTeam1Host
            {
                  get;
                  set;
            }
            private PokerNumType nextTeam1Host;
            public PokerNumType NextTeam1Host
            {
                  get 
                  { 
                        return nextTeam1Host;
                  }

                  set {
                        // A value type has no null check, so every assignment, including the
                        // enum's zero value, raises the flag; the value goes out as field 5.
                        this.HasNextTeam1Host = true;
                        nextTeam1Host = value;
                  }
            }

            /* ++++++++++++++++++++++++++ */

            private bool HasNextTeam2Host
            {
                  get;
                  set;
            }
            private PokerNumType nextTeam2Host;
            public PokerNumType NextTeam2Host
            {
                  get 
                  { 
                        return nextTeam2Host;
                  }

                  set {
                        // Written as field 6 after the same enum-to-int conversion as
                        // NextTeam1Host.
                        this.HasNextTeam2Host = true;
                        nextTeam2Host = value;
                  }
            }

            /* ++++++++++++++++++++++++++ */

            private bool HasHostTeam
            {
                  get;
                  set;
            }
            private int hostTeam;
            public int HostTeam
            {
                  get 
                  { 
                        return hostTeam;
                  }

                  set {
                        // Field 7; no range is checked, so any int passes through to the writer.
                        this.HasHostTeam = true;
                        hostTeam = value;
                  }
            }

            /* ++++++++++++++++++++++++++ */

            private bool HasScore1
            {
                  get;
                  set;
            }
            private int score1;
            public int Score1
            {
                  get 
                  { 
                        return score1;
                  }

                  set {
                        // Field 8; Score2 to Score4 follow as fields 9 to 11, always written.
                        this.HasScore1 = true;
                        score1 = value;
                  }
            }

            /* ++++++++++++++++++++++++++ */

            private bool HasScore2
            {
                  get;
                  set;
            }
            private int score2;
            public int Score2
            {
                  get 
                  { 
                        return score2;
                  }

                  set {
                        this.HasScore2 = true;
                        score2 = value;
                  }
            }

            /* ++++++++++++++++++++++++++ */

            private bool HasScore3
            {
                  get;
                  set;
            }
            private int score3;
            public int Score3
            {
                  get 
                  { 
                        return score3;
                  }

                  set {
                        this.HasScore3 = true;
                        score3 = value;
                  }
            }

            /* ++++++++++++++++++++++++++ */

            private bool HasScore4
            {
                  get;
                  set;
            }
            private int score4;
            public int Score4
            {
                  get 
                  { 
                        return score4;
                  }

                  set {
                        this.HasScore4 = true;
                        score4 = value;
                  }
            }

            /* ++++++++++++++++++++++++++ */

            private bool HasMoney1
            {
                  get;
                  set;
            }
            private int money1;
            public int Money1
            {
                  get 
                  { 
                        return money1;
                  }

                  set {
                        // Field 12; Money2 to Money4 follow as 13 to 15, which closes the block of
                        // always-written scalar fields.
                        this.HasMoney1 = true;
                        money1 = value;
                  }
            }

            /* ++++++++++++++++++++++++++ */

            private bool HasMoney2
            {
                  get;
                  set;
            }
            private int money2;
            public int Money2
            {
                  get 
                  { 
                        return money2;
                  }

                  set {
                        this.HasMoney2 = true;
                        money2 = value;
                  }
            }

            /* ++++++++++++++++++++++++++ */

            private bool HasMoney3
            {
                  get;
                  set;
            }
            private int money3;
            public int Money3
            {
                  get 
                  { 
                        return money3;
                  }

                  set {
                        this.HasMoney3 = true;
                        money3 = value;
                  }
            }

            /* ++++++++++++++++++++++++++ */

            private bool HasMoney4
            {
                  get;
                  set;
            }
            private int money4;
            public int Money4
            {
                  get 
                  { 
                        return money4;
                  }

                  set {
                        this.HasMoney4 = true;
                        money4 = value;
                  }
            }

            /* ++++++++++++++++++++++++++ */

            public bool HasScoreWithoutCard1
            {
                  // Public to read, private to write: callers can test whether field 16 was
                  // received or assigned, but only the ScoreWithoutCard1 setter raises it and
                  // nothing in this class lowers it again.
                  get;
                  private set;
            }
            private int scoreWithoutCard1;
            public int ScoreWithoutCard1
            {
                  get 
                  { 
                        return scoreWithoutCard1;
                  }

                  set {
                        // Any assignment, even 0, raises the flag, so after ScoreWithoutCard1 = 0
                        // the writer emits field 16 holding 0, while an untouched instance emits
                        // nothing for it.
                        this.HasScoreWithoutCard1 = true;
                        scoreWithoutCard1 = value;
                  }
            }

            /* ++++++++++++++++++++++++++ */

            public bool HasScoreWithoutCard2
            {
                  get;
                  private set;
            }
            private int scoreWithoutCard2;
            public int ScoreWithoutCard2
            {
                  get 
                  { 
                        return scoreWithoutCard2;
                  }

                  set {
                        // Field 17, written only once this setter has run.
                        this.HasScoreWithoutCard2 = true;
                        scoreWithoutCard2 = value;
                  }
            }

            /* ++++++++++++++++++++++++++ */

            public bool HasScoreWithoutCard3
            {
                  get;
                  private set;
            }
            private int scoreWithoutCard3;
            public int ScoreWithoutCard3
            {
                  get 
                  { 
                        return scoreWithoutCard3;
                  }

                  set {
                        // Field 18, written only once this setter has run.
                        this.HasScoreWithoutCard3 = true;
                        scoreWithoutCard3 = value;
                  }
            }

            /* ++++++++++++++++++++++++++ */

            public bool HasScoreWithoutCard4
            {
                  get;
                  private set;
            }
            private int scoreWithoutCard4;
            public int ScoreWithoutCard4
            {
                  get 
                  { 
                        return scoreWithoutCard4;
                  }

                  set {
                        // Field 19, the last of the optional score group.
                        this.HasScoreWithoutCard4 = true;
                        scoreWithoutCard4 = value;
                  }
            }

            /* ++++++++++++++++++++++++++ */

            public bool HasMoneyWithoutCard1
            {
                  get;
                  private set;
            }
            private int moneyWithoutCard1;
            public int MoneyWithoutCard1
            {
                  get 
                  { 
                        return moneyWithoutCard1;
                  }

                  set {
                        // Field 20; MoneyWithoutCard2 to MoneyWithoutCard4 use 21 to 23 under the
                        // same assign-to-send rule.
                        this.HasMoneyWithoutCard1 = true;
                        moneyWithoutCard1 = value;
                  }
            }

            /* ++++++++++++++++++++++++++ */

            public bool HasMoneyWithoutCard2
            {
                  get;
                  private set;
            }
            private int moneyWithoutCard2;
            public int MoneyWithoutCard2
            {
                  get 
                  { 
                        return moneyWithoutCard2;
                  }

                  set {
                        this.HasMoneyWithoutCard2 = true;
                        moneyWithoutCard2 = value;
                  }
            }

            /* ++++++++++++++++++++++++++ */

            public bool HasMoneyWithoutCard3
            {
                  get;
                  private set;
            }
            private int moneyWithoutCard3;
            public int MoneyWithoutCard3
            {
                  get 
                  { 
                        return moneyWithoutCard3;
                  }

                  set {
                        this.HasMoneyWithoutCard3 = true;
                        moneyWithoutCard3 = value;
                  }
            }

            /* ++++++++++++++++++++++++++ */

            public bool HasMoneyWithoutCard4
            {
                  get;
                  private set;
            }
            private int moneyWithoutCard4;
            public int MoneyWithoutCard4
            {
                  get 
                  { 
                        return moneyWithoutCard4;
                  }

                  set {
                        this.HasMoneyWithoutCard4 = true;
                        moneyWithoutCard4 = value;
                  }
            }

            /* ++++++++++++++++++++++++++ */

            public bool HasRaceId
            {
                  // Gates field 30, which lies outside the 1 to 25 range used by the other fields.
                  get;
                  private set;
            }
            private int raceId;
            public int RaceId
            {
                  get 
                  { 
                        return raceId;
                  }

                  set {
                        // Raising the flag here is what makes GetProtoBufferBytes and ToString
                        // include RaceId.
                        this.HasRaceId = true;
                        raceId = value;
                  }
            }

            /* ++++++++++++++++++++++++++ */

            public bool HasTotalScore1
            {
                  get;
                  private set;
            }
            private int totalScore1;
            public int TotalScore1
            {
                  get 
                  { 
                        return totalScore1;
                  }

                  set {
                        // Field 31; TotalScore2 to TotalScore4 use 32 to 34 and are written only
                        // when assigned.
                        this.HasTotalScore1 = true;
                        totalScore1 = value;
                  }
            }

            /* ++++++++++++++++++++++++++ */

            public bool HasTotalScore2
            {
                  get;
                  private set;
            }
            private int totalScore2;
            public int TotalScore2
            {
                  get 
                  { 
                        return totalScore2;
                  }

                  set {
                        this.HasTotalScore2 = true;
                        totalScore2 = value;
                  }
            }

            /* ++++++++++++++++++++++++++ */

            public bool HasTotalScore3
            {
                  get;
                  private set;
            }
            private int totalScore3;
            public int TotalScore3
            {
                  get 
                  { 
                        return totalScore3;
                  }

                  set {
                        this.HasTotalScore3 = true;
                        totalScore3 = value;
                  }
            }

            /* ++++++++++++++++++++++++++ */

            public bool HasTotalScore4
            {
                  get;
                  private set;
            }
            private int totalScore4;
            public int TotalScore4
            {
                  get 
                  { 
                        return totalScore4;
                  }

                  set {
                        this.HasTotalScore4 = true;
                        totalScore4 = value;
                  }
            }

            /* ++++++++++++++++++++++++++ */

            private bool HasTable
            {
                  // Private and raised only by a non-null Table assignment.
                  get;
                  set;
            }
            private Table table;
            public Table Table
            {
                  get 
                  { 
                        return table;
                  }

                  set {
                        // Null is ignored, so the default constructor and a null constructor
                        // argument both leave Table null with HasTable false.
                        if (value == null)
                            return;

                        this.HasTable = true;
                        table = value;
                  }
            }

            /* ++++++++++++++++++++++++++ */

            public bool HasTotalMultiple
            {
                  // Gates field 25, the last optional value written and printed.
                  get;
                  private set;
            }
            private int totalMultiple;
            public int TotalMultiple
            {
                  get 
                  { 
                        return totalMultiple;
                  }

                  set {
                        this.HasTotalMultiple = true;
                        totalMultiple = value;
                  }
            }

            /* ++++++++++++++++++++++++++ */

            public byte[] GetProtoBufferBytes()	
            {
                  // A fresh writer on each call, so every call returns new bytes built from the
                  // property values at that moment.
                  ProtoBufferWriter pbwriter = new ProtoBufferWriter();
                  // Fields 1 to 15 are written unconditionally from the current values, whether or
                  // not their flags are set; for an instance from the default constructor, that
                  // means null usernames and zeros.
                  pbwriter.Write(1, Username1);
                  pbwriter.Write(2, Username2);
                  pbwriter.Write(3, Username3);
                  pbwriter.Write(4, Username4);
                  // The enum goes out as its underlying int; ParseFrom reverses this by unboxing
                  // to int and then casting to PokerNumType.
                  pbwriter.Write(5, (int)NextTeam1Host);
                  pbwriter.Write(6, (int)NextTeam2Host);
                  pbwriter.Write(7, HostTeam);
                  pbwriter.Write(8, Score1);
                  pbwriter.Write(9, Score2);
                  pbwriter.Write(10, Score3);
                  pbwriter.Write(11, Score4);
                  pbwriter.Write(12, Money1);
                  pbwriter.Write(13, Money2);
                  pbwriter.Write(14, Money3);
                  pbwriter.Write(15, Money4);
                  // Optional fields are written only when their public Has flag is true. For
                  // example, an instance built with the sixteen-argument constructor plus
                  // TotalScore2 = 40 writes fields 1 to 15, then 32, then 24, and nothing for 16
                  // to 23, 25, 30, 31, 33 or 34.
                  if (HasScoreWithoutCard1)
                  {
                        pbwriter.Write(16, ScoreWithoutCard1);
                  }
                  if (HasScoreWithoutCard2)
                  {
                        pbwriter.Write(17, ScoreWithoutCard2);
                  }
                  if (HasScoreWithoutCard3)
                  {
                        pbwriter.Write(18, ScoreWithoutCard3);
                  }
                  if (HasScoreWithoutCard4)
                  {
                        pbwriter.Write(19, ScoreWithoutCard4);
                  }
                  if (HasMoneyWithoutCard1)
                  {
                        pbwriter.Write(20, MoneyWithoutCard1);
                  }
                  if (HasMoneyWithoutCard2)
                  {
                        pbwriter.Write(21, MoneyWithoutCard2);
                  }
                  if (HasMoneyWithoutCard3)
                  {
                        pbwriter.Write(22, MoneyWithoutCard3);
                  }
                  if (HasMoneyWithoutCard4)
                  {
                        pbwriter.Write(23, MoneyWithoutCard4);
                  }
                  if (HasRaceId)
                  {
                        pbwriter.Write(30, RaceId);
                  }
                  if (HasTotalScore1)
                  {
                        pbwriter.Write(31, TotalScore1);
                  }
                  if (HasTotalScore2)
                  {
                        pbwriter.Write(32, TotalScore2);
                  }
                  if (HasTotalScore3)
                  {
                        pbwriter.Write(33, TotalScore3);
                  }
                  if (HasTotalScore4)
                  {
                        pbwriter.Write(34, TotalScore4);
                  }
                  // Table (field 24) is written after the 30 to 34 group, so the output is not in
                  // field-number order; ParseFrom selects each property by the field number in its
                  // switch, so position in the stream does not decide which property is set.
                  pbwriter.Write(24, Table);
                  if (HasTotalMultiple)
                  {
                        pbwriter.Write(25, TotalMultiple);
                  }
                  // Hands back whatever byte array the writer assembled from the calls above.
                  return pbwriter.GetProtoBufferBytes();
            }

            /// <summary>
            /// Parses the whole array by passing offset 0 and the array's length to the
            /// three-argument overload.
            /// </summary>
            public void ParseFrom(byte[] buffer)		
            {
                  ParseFrom(buffer, 0, buffer.Length);
            }

            /// <summary>
            /// Applies decoded fields on top of the current state rather than starting fresh: a
            /// field missing from the buffer keeps its existing value and flag, and a field that
            /// appears more than once in reader.ProtoBufferObjs ends with the value of its last
            /// entry.
            /// </summary>
            public void ParseFrom(byte[] buffer, int offset, int size)	
            {
                  if (null == buffer)
                  {
                        // A null buffer leaves the instance unchanged.
                        return;
                  }
                  ProtoBufferReader reader = new ProtoBufferReader(buffer, offset, size);
                  foreach (ProtoBufferObject pbo in reader.ProtoBufferObjs)
                  {
                        // Field numbers with no case, such as 26 to 29 or anything above 34, match
                        // nothing and are skipped.
                        switch (pbo.FieldNumber)
                        {
                              case 1:
	                                    // The string cast accepts null, and a null value then
	                                    // reaches the setter and is ignored.
	                                    this.Username1 = (string)pbo.Value;
       break;
                              case 2:
	                                    this.Username2 = (string)pbo.Value;
       break;
                              case 3:
	                                    this.Username3 = (string)pbo.Value;
       break;
                              case 4:
	                                    this.Username4 = (string)pbo.Value;
       break;
                              case 5:
	                                    // Unboxes to int, then converts to PokerNumType; a C# enum
	                                    // cast accepts any int, so a number with no named member
	                                    // still becomes a PokerNumType value.
	                                    this.NextTeam1Host = (PokerNumType)(int)pbo.Value;
       break;
                              case 6:
	                                    this.NextTeam2Host = (PokerNumType)(int)pbo.Value;
       break;
                              case 7:
	                                    // (int) is an unboxing cast: it succeeds only if the
	                                    // reader stored this field as a boxed int, and it throws
	                                    // InvalidCastException for any other boxed type, such as a
	                                    // long.
	                                    this.HostTeam = (int)pbo.Value;
       break;
                              case 8:
	                                    this.Score1 = (int)pbo.Value;
       break;
                              case 9:
	                                    this.Score2 = (int)pbo.Value;
       break;
                              case 10:
	                                    this.Score3 = (int)pbo.Value;
       break;
                              case 11:
	                                    this.Score4 = (int)pbo.Value;
       break;
                              case 12:
	                                    this.Money1 = (int)pbo.Value;
       break;
                              case 13:
	                                    this.Money2 = (int)pbo.Value;
       break;
                              case 14:
	                                    this.Money3 = (int)pbo.Value;
       break;
                              case 15:
	                                    this.Money4 = (int)pbo.Value;
       break;
                              case 16:
	                                    // Going through the setter raises the public flag, so a
	                                    // re-serialized copy writes field 16 again.
	                                    this.ScoreWithoutCard1 = (int)pbo.Value;
       break;
                              case 17:
	                                    this.ScoreWithoutCard2 = (int)pbo.Value;
       break;
                              case 18:
	                                    this.ScoreWithoutCard3 = (int)pbo.Value;
       break;
                              case 19:
	                                    this.ScoreWithoutCard4 = (int)pbo.Value;
       break;
                              case 20:
	                                    this.MoneyWithoutCard1 = (int)pbo.Value;
       break;
                              case 21:
	                                    this.MoneyWithoutCard2 = (int)pbo.Value;
       break;
                              case 22:
	                                    this.MoneyWithoutCard3 = (int)pbo.Value;
       break;
                              case 23:
	                                    this.MoneyWithoutCard4 = (int)pbo.Value;
       break;
                              case 30:
	                                    // Sets RaceId and its flag, so field 30 survives a
	                                    // parse-then-write round trip.
	                                    this.RaceId = (int)pbo.Value;
       break;
                              case 31:
	                                    this.TotalScore1 = (int)pbo.Value;
       break;
                              case 32:
	                                    this.TotalScore2 = (int)pbo.Value;
       break;
                              case 33:
	                                    this.TotalScore3 = (int)pbo.Value;
       break;
                              case 34:
	                                    this.TotalScore4 = (int)pbo.Value;
       break;
                              case 24:
	                                    // A new Table is created and filled from the nested bytes
	                                    // each time field 24 appears, replacing any earlier Table
	                                    // object rather than merging into it.
	                                    this.Table = new Table();
                                    this.Table.ParseFrom((byte[])pbo.Value);
       break;
                              case 25:
	                                    // Raises HasTotalMultiple, so ToString and
	                                    // GetProtoBufferBytes include the parsed multiple.
	                                    this.TotalMultiple = (int)pbo.Value;
       break;
                        }
                  }
            }

            /// <summary>
            /// Builds a one-line, brace-wrapped dump of "name : value" pairs in the same order as
            /// GetProtoBufferBytes, listing each optional field only when its flag is set.
            /// </summary>
            public override string ToString()		
            {
                  StringBuilder result = new StringBuilder();
                  result.Append("{");
                  // String concatenation turns a null username into empty text, so an unset name
                  // prints as "Username1 : ,".
                  result.Append("Username1 : " + Username1 + ",");
                  result.Append("Username2 : " + Username2 + ",");
                  result.Append("Username3 : " + Username3 + ",");
                  result.Append("Username4 : " + Username4 + ",");
                  // Concatenation prints an enum by its member name, or as its number when no
                  // member matches.
                  result.Append("NextTeam1Host : " + NextTeam1Host + ",");
                  result.Append("NextTeam2Host : " + NextTeam2Host + ",");
                  result.Append("HostTeam : " + HostTeam + ",");
                  result.Append("Score1 : " + Score1 + ",");
                  result.Append("Score2 : " + Score2 + ",");
                  result.Append("Score3 : " + Score3 + ",");
                  result.Append("Score4 : " + Score4 + ",");
                  result.Append("Money1 : " + Money1 + ",");
                  result.Append("Money2 : " + Money2 + ",");
                  result.Append("Money3 : " + Money3 + ",");
                  result.Append("Money4 : " + Money4 + ",");
                  // Each optional entry ends with its own comma, so skipped fields leave no gaps
                  // in the output.
                  if (HasScoreWithoutCard1)
                  {
                        result.Append("ScoreWithoutCard1 : " + ScoreWithoutCard1 + ",");
                  }
                  if (HasScoreWithoutCard2)
                  {
                        result.Append("ScoreWithoutCard2 : " + ScoreWithoutCard2 + ",");
                  }
                  if (HasScoreWithoutCard3)
                  {
                        result.Append("ScoreWithoutCard3 : " + ScoreWithoutCard3 + ",");
                  }
                  if (HasScoreWithoutCard4)
                  {
                        result.Append("ScoreWithoutCard4 : " + ScoreWithoutCard4 + ",");
                  }
                  if (HasMoneyWithoutCard1)
                  {
                        result.Append("MoneyWithoutCard1 : " + MoneyWithoutCard1 + ",");
                  }
                  if (HasMoneyWithoutCard2)
                  {
                        result.Append("MoneyWithoutCard2 : " + MoneyWithoutCard2 + ",");
                  }
                  if (HasMoneyWithoutCard3)
                  {
                        result.Append("MoneyWithoutCard3 : " + MoneyWithoutCard3 + ",");
                  }
                  if (HasMoneyWithoutCard4)
                  {
                        result.Append("MoneyWithoutCard4 : " + MoneyWithoutCard4 + ",");
                  }
                  if (HasRaceId)
                  {
                        result.Append("RaceId : " + RaceId + ",");
                  }
                  if (HasTotalScore1)
                  {
                        result.Append("TotalScore1 : " + TotalScore1 + ",");
                  }
                  if (HasTotalScore2)
                  {
                        result.Append("TotalScore2 : " + TotalScore2 + ",");
                  }
                  if (HasTotalScore3)
                  {
                        result.Append("TotalScore3 : " + TotalScore3 + ",");
                  }
                  if (HasTotalScore4)
                  {
                        result.Append("TotalScore4 : " + TotalScore4 + ",");
                  }
                  // Table prints through its own ToString, or as nothing when null, and keeps a
                  // trailing comma; an instance from the default constructor ends its dump with
                  // "Money4 : 0,Table : ,}".
                  result.Append("Table : " + Table + ",");
                  if (HasTotalMultiple)
                  {
                        // The final optional entry has no trailing comma before the closing brace.
                        result.Append("TotalMultiple : " + TotalMultiple);
                  }
                  result.Append("}");
                  return result.ToString();
            }
      }
}
