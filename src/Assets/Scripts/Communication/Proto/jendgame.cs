/*
 * Defines a message with no fields. GetProtoBufferBytes returns the writer's output with nothing
 * written, and ParseFrom walks the buffer but acts on no field.
 */
using ProtoBuffer;
using System.Text;

namespace Assets.Scripts.Communication.Proto {
  public class JEndGame : ISendable, IReceiveable {

    #region Constructors

    public JEndGame() {}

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

      // The switch has no cases, so every field the reader yields is discarded and the instance is
      // left unchanged.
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
