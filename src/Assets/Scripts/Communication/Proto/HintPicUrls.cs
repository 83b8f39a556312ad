/*
 * Carries a list of picture URL strings as repeated field 1. GetProtoBufferBytes writes one
 * field-1 entry per list item, in list order, and ParseFrom appends each field-1 string it reads
 * to the same list.
 */
using System.Collections.Generic;
using ProtoBuffer;
using System.Text;

namespace Assets.Scripts.Communication.Proto {
  public class HintPicUrls : ISendable, IReceiveable {

    #region Members

    private List<string> urlList;

    #region Constructors

    public HintPicUrls() {
      UrlList = new List<string>();
    }

    #endregion

    public List<string> UrlList {
      get { return urlList; }
      set {
        // Null assignments are ignored, so together with the constructor this keeps UrlList from
        // ever being null.
        if (value != null) urlList = value;
      }
    }
    #endregion

    #region ISendable Members

    public byte[] GetProtoBufferBytes() {
      var writer = new ProtoBufferWriter();
      
      foreach (var item in UrlList) writer.Write(1, item);
      
      return writer.GetProtoBufferBytes();
    }

    #endregion

    #region IReceiveable Members

    public void ParseFrom(byte[] buffer) {
      ParseFrom(buffer, 0, buffer.Length);
    }

    /// <summary>
    /// Entries are added to whatever the list already holds, so parsing the same buffer twice into
    /// one object doubles them. Other field numbers are skipped.
    /// </summary>
    public void ParseFrom(byte[] buffer, int offset, int size) {
      if (buffer == null) return;

      var reader = new ProtoBufferReader(buffer, offset, size);

      foreach (var obj in reader.ProtoBufferObjs) {
        switch (obj.FieldNumber) {
          case 1: UrlList.Add((string)obj.Value); break;
        }
      }
    }

    #endregion

    /// <summary>
    /// Items are joined with commas: ["a","b"] gives "{UrlList : [a,b]}", and an empty list gives
    /// "{UrlList : []}".
    /// </summary>
    public override string ToString() {
      var builder = new StringBuilder();

      builder.Append("{");
      
      builder.Append("UrlList : [");
      for (int i = 0; i < UrlList.Count; i++) {
        if (i == UrlList.Count - 1) builder.Append(UrlList[i]);
        else builder.Append(UrlList[i] + ",");
      }
      builder.Append("]");
      
      builder.Append("}");
      
      return builder.ToString();
    }
  }
}
