/*
 * Pairs a required Result code (field 1) with an optional PokerId (field 2) in a protobuf-style
 * message. GetProtoBufferBytes always writes Result and writes PokerId only after it has been
 * assigned. ParseFrom sets whichever of the two the buffer contains and leaves the other as it
 * was.
 */
using ProtoBuffer;
using System.Text;

namespace Assets.Scripts.Communication.Proto {
  public class HuanGongResult : ISendable, IReceiveable {

    #region Members

    private int result;
    private int pokerId;

    #region Constructors

    public HuanGongResult() {}

    public HuanGongResult(int result) : this() {
      Result = result;
    }

    #endregion

    private bool HasResult { get; set; }
    public int Result {
      get { return result; }
      set {
        HasResult = true;
        result = value;
      }
    }
    /// <summary>
    /// Assigning any value, 0 included, sets this flag. Callers can therefore tell "PokerId 0" from
    /// "no PokerId" by checking HasPokerId.
    /// </summary>
    public bool HasPokerId { get; private set; }
    public int PokerId {
      get { return pokerId; }
      set {
        HasPokerId = true;
        pokerId = value;
      }
    }
    #endregion

    #region ISendable Members

    public byte[] GetProtoBufferBytes() {
      var writer = new ProtoBufferWriter();
      
      writer.Write(1, Result);
      
      if (HasPokerId) writer.Write(2, PokerId);
      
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
          case 1: Result = (int)obj.Value; break;

          case 2: PokerId = (int)obj.Value; break;

        }
      }
    }

    #endregion

    public override string ToString() {
      var builder = new StringBuilder();

      builder.Append("{");
      
      builder.Append("Result : " + Result + ",");
       
      // Without PokerId the comma after Result stays, so Result 1 alone prints as "{Result : 1,}".
      if (HasPokerId) builder.Append("PokerId : " + PokerId);
       
      builder.Append("}");
      
      return builder.ToString();
    }
  }
}
