/*
 * Carries host information for two teams: two PokerNumType values, the host team number and two
 * optional cycle counts. GetProtoBufferBytes always writes fields 1 to 3, converting each enum to
 * int, and adds fields 6 and 7 only when their cycle was assigned. ParseFrom reverses this and
 * casts the integers in fields 1 and 2 back to PokerNumType. Field numbers 4 and 5 are neither
 * written nor read by this class.
 */
using ProtoBuffer;
using System.Text;

namespace Assets.Scripts.Communication.Proto {
  public class HostInfoResult : ISendable, IReceiveable {

    #region Members

    private PokerNumType team1Host;
    private PokerNumType team2Host;
    private int hostTeam;
    private int team1Cycle;
    private int team2Cycle;

    #region Constructors

    public HostInfoResult() {}

    public HostInfoResult(PokerNumType team1Host, PokerNumType team2Host, int hostTeam) : this() {
      Team1Host = team1Host;
      Team2Host = team2Host;
      HostTeam = hostTeam;
    }

    #endregion

    private bool HasTeam1Host { get; set; }
    public PokerNumType Team1Host {
      get { return team1Host; }
      set {
        HasTeam1Host = true;
        team1Host = value;
      }
    }
    private bool HasTeam2Host { get; set; }
    public PokerNumType Team2Host {
      get { return team2Host; }
      set {
        HasTeam2Host = true;
        team2Host = value;
      }
    }
    private bool HasHostTeam { get; set; }
    public int HostTeam {
      get { return hostTeam; }
      set {
        HasHostTeam = true;
        hostTeam = value;
      }
    }
    /// <summary>
    /// Only the cycle flags are public, so callers can tell a cycle that was never sent from a
    /// cycle of 0. The host fields give no such signal and read as their defaults when absent.
    /// </summary>
    public bool HasTeam1Cycle { get; private set; }
    public int Team1Cycle {
      get { return team1Cycle; }
      set {
        HasTeam1Cycle = true;
        team1Cycle = value;
      }
    }
    public bool HasTeam2Cycle { get; private set; }
    public int Team2Cycle {
      get { return team2Cycle; }
      set {
        HasTeam2Cycle = true;
        team2Cycle = value;
      }
    }
    #endregion

    #region ISendable Members

    public byte[] GetProtoBufferBytes() {
      var writer = new ProtoBufferWriter();
      
      // The enum goes out as its underlying int, so changing the numeric values of PokerNumType
      // members changes what is sent.
      writer.Write(1, (int)Team1Host);
      
      writer.Write(2, (int)Team2Host);
      
      writer.Write(3, HostTeam);
      
      if (HasTeam1Cycle) writer.Write(6, Team1Cycle);
      
      if (HasTeam2Cycle) writer.Write(7, Team2Cycle);
      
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
          // Casting an int to an enum accepts any value, so an unrecognized number is stored as an
          // undeclared PokerNumType rather than rejected.
          case 1: Team1Host = (PokerNumType)(int)obj.Value; break;

          case 2: Team2Host = (PokerNumType)(int)obj.Value; break;

          case 3: HostTeam = (int)obj.Value; break;

          case 6: Team1Cycle = (int)obj.Value; break;

          case 7: Team2Cycle = (int)obj.Value; break;

        }
      }
    }

    #endregion

    public override string ToString() {
      var builder = new StringBuilder();

      builder.Append("{");
      
      builder.Append("Team1Host : " + Team1Host + ",");
       
      builder.Append("Team2Host : " + Team2Host + ",");
       
      builder.Append("HostTeam : " + HostTeam + ",");
       
      // Team2Cycle is appended without a comma. When only Team1Cycle is set, say to 5, the text
      // therefore ends "Team1Cycle : 5,}".
      if (HasTeam1Cycle) builder.Append("Team1Cycle : " + Team1Cycle + ",");
       
      if (HasTeam2Cycle) builder.Append("Team2Cycle : " + Team2Cycle);
       
      builder.Append("}");
      
      return builder.ToString();
    }
  }
}
