/*
 * Carries a score history: a repeated list of RoundScore messages in field 1, plus a team 1 score,
 * a team 2 score and a win level in fields 2 to 4. GetProtoBufferBytes writes one field-1 entry
 * per RoundScore, in list order, followed by the three integers, which are always written.
 * ParseFrom builds a new RoundScore from each field-1 payload and appends it, so the list order
 * follows the order in the buffer.
 */
using System.Collections.Generic;
using ProtoBuffer;
using System.Text;

namespace Assets.Scripts.Communication.Proto {
  public class JSetScoreHistory : ISendable, IReceiveable {

    #region Members

    private List<RoundScore> scoreList;
    private int team1Score;
    private int team2Score;
    private int winLevel;

    #region Constructors

    public JSetScoreHistory() {
      ScoreList = new List<RoundScore>();
    }

    /// <summary>
    /// Chaining to this() creates the empty ScoreList before the scores are set, so instances from
    /// either constructor start with a non-null list.
    /// </summary>
    public JSetScoreHistory(int team1Score, int team2Score, int winLevel) : this() {
      Team1Score = team1Score;
      Team2Score = team2Score;
      WinLevel = winLevel;
    }

    #endregion

    public List<RoundScore> ScoreList {
      get { return scoreList; }
      set {
        // Null is ignored, which keeps the list usable by the writer loop and by the Add calls in
        // ParseFrom.
        if (value != null) scoreList = value;
      }
    }
    private bool HasTeam1Score { get; set; }
    public int Team1Score {
      get { return team1Score; }
      set {
        HasTeam1Score = true;
        team1Score = value;
      }
    }
    private bool HasTeam2Score { get; set; }
    public int Team2Score {
      get { return team2Score; }
      set {
        HasTeam2Score = true;
        team2Score = value;
      }
    }
    private bool HasWinLevel { get; set; }
    public int WinLevel {
      get { return winLevel; }
      set {
        HasWinLevel = true;
        winLevel = value;
      }
    }
    #endregion

    #region ISendable Members

    public byte[] GetProtoBufferBytes() {
      var writer = new ProtoBufferWriter();
      
      foreach (var item in ScoreList) writer.Write(1, item);
      
      writer.Write(2, Team1Score);
      
      writer.Write(3, Team2Score);
      
      writer.Write(4, WinLevel);
      
      return writer.GetProtoBufferBytes();
    }

    #endregion

    #region IReceiveable Members

    public void ParseFrom(byte[] buffer) {
      ParseFrom(buffer, 0, buffer.Length);
    }

    public void ParseFrom(byte[] buffer, int offset, int size) {
      if (buffer == null) return;

      var reader = new ProtoBufferReader(buffer, offset, size);

      foreach (var obj in reader.ProtoBufferObjs) {
        switch (obj.FieldNumber) {
          // Each field-1 entry carries a complete RoundScore as its own bytes. Parsed rounds are
          // appended to the existing list rather than replacing it.
          case 1: var message_1 = new RoundScore();
                  message_1.ParseFrom((byte[])obj.Value);
                  ScoreList.Add(message_1); break;

          case 2: Team1Score = (int)obj.Value; break;

          case 3: Team2Score = (int)obj.Value; break;

          case 4: WinLevel = (int)obj.Value; break;

        }
      }
    }

    #endregion

    public override string ToString() {
      var builder = new StringBuilder();

      builder.Append("{");
      
      // Rounds are comma-separated inside brackets and followed by "],". Two rounds with scores 3
      // and 5 and level 2 give "{ScoreList : [r1,r2],Team1Score : 3,Team2Score : 5,WinLevel : 2}",
      // where r1 and r2 stand for each RoundScore's own text.
      builder.Append("ScoreList : [");
      for (int i = 0; i < ScoreList.Count; i++) {
        if (i == ScoreList.Count - 1) builder.Append(ScoreList[i]);
        else builder.Append(ScoreList[i] + ",");
      }
      builder.Append("],");
      
      builder.Append("Team1Score : " + Team1Score + ",");
       
      builder.Append("Team2Score : " + Team2Score + ",");
       
      builder.Append("WinLevel : " + WinLevel);
       
      builder.Append("}");
      
      return builder.ToString();
    }
  }
}
