/*
 * Defines a message with no fields. GetProtoBufferBytes returns whatever an unused
 * ProtoBufferWriter produces, and ParseFrom reads the buffer without storing anything.
 */
using ProtoBuffer;
using System.Text;

namespace Assets.Scripts.Communication.Proto {
  public class JPauseGame : ISendable, IReceiveable {

    #region Constructors

    public JPauseGame() {}

    #endregion

    #region ISendable Members

    public byte[] GetProtoBufferBytes() {
      var writer = new ProtoBufferWriter();
      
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

      // With no cases in the switch, each field read is ignored, so parsing leaves the instance as
      // it was.
      foreach (var obj in reader.ProtoBufferObjs) {
        switch (obj.FieldNumber) {

        }
      }
    }

    #endregion

    /// <summary>
    /// The result is always "{}".
    /// </summary>
    public override string ToString() {
      var builder = new StringBuilder();

      builder.Append("{");
      
      builder.Append("}");
      
      return builder.ToString();
    }
  }
}
