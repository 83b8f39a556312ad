/*
 * Wraps a single integer, PokerId, as field 1 of a protobuf-style message. GetProtoBufferBytes
 * always writes it, and ParseFrom reads it back and ignores any other field number.
 */
using ProtoBuffer;
using System.Text;

namespace Assets.Scripts.Communication.Proto {
  public class HuanGong : ISendable, IReceiveable {

    #region Members

    private int pokerId;

    #region Constructors

    public HuanGong() {}

    /// <summary>
    /// The parameterless constructor leaves PokerId at 0, and that 0 is still sent because field 1
    /// is written unconditionally.
    /// </summary>
    public HuanGong(int pokerId) : this() {
      PokerId = pokerId;
    }

    #endregion

    private bool HasPokerId { get; set; }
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
      
      writer.Write(1, PokerId);
      
      return writer.GetProtoBufferBytes();
    }

    #endregion

    #region IReceiveable Members

    public void ParseFrom(byte[] buffer) {
      ParseFrom(buffer, 0, buffer.Length);
    }

    /// <summary>
    /// A null buffer leaves the current PokerId untouched, and so does a buffer that lacks field 1.
    /// </summary>
    public void ParseFrom(byte[] buffer, int offset, int size) {
      if (buffer == null) return;

      var reader = new ProtoBufferReader(buffer, offset, size);

      foreach (var obj in reader.ProtoBufferObjs) {
        switch (obj.FieldNumber) {
          case 1: PokerId  = (int)obj.Value; break;
        }
      }
    }

    #endregion

    public override string ToString() {
      var builder = new StringBuilder();

      builder.Append("{");
      
      builder.Append("PokerId : " + PokerId);
       
      builder.Append("}");
      
      return builder.ToString();
    }
  }
}
