/*
 * Wraps a single integer, Result, as field 1 of a protobuf-style message. It is always written on
 * send and read back by ParseFrom.
 */
using ProtoBuffer;
using System.Text;

namespace Assets.Scripts.Communication.Proto {
  public class JSetScoreHistoryResult : ISendable, IReceiveable {

    #region Members

    private int result;

    #region Constructors

    public JSetScoreHistoryResult() {}

    /// <summary>
    /// A Result of 0 left by the parameterless constructor is still sent, because field 1 has no
    /// presence check.
    /// </summary>
    public JSetScoreHistoryResult(int result) : this() {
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
    #endregion

    #region ISendable Members

    public byte[] GetProtoBufferBytes() {
      var writer = new ProtoBufferWriter();
      
      writer.Write(1, Result);
      
      return writer.GetProtoBufferBytes();
    }

    #endregion

    #region IReceiveable Members

    public void ParseFrom(byte[] buffer) {
      ParseFrom(buffer, 0, buffer.Length);
    }

    /// <summary>
    /// Only field 1 is recognized and any other field is skipped. A null buffer leaves Result
    /// unchanged.
    /// </summary>
    public void ParseFrom(byte[] buffer, int offset, int size) {
      if (buffer == null) return;

      var reader = new ProtoBufferReader(buffer, offset, size);

      foreach (var obj in reader.ProtoBufferObjs) {
        switch (obj.FieldNumber) {
          case 1: Result = (int)obj.Value; break;
        }
      }
    }

    #endregion

    /// <summary>
    /// Produces text such as "{Result : 0}".
    /// </summary>
    public override string ToString() {
      var builder = new StringBuilder();

      builder.Append("{");
      
      builder.Append("Result : " + Result);
       
      builder.Append("}");
      
      return builder.ToString();
    }
  }
}
