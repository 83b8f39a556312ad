/*
 * Holds one hint entry as a protobuf-style message. Properties record which fields were assigned,
 * GetProtoBufferBytes writes fields 1 to 8 through a ProtoBufferWriter, and ParseFrom fills the
 * same properties back from a ProtoBufferReader. Pos (field 1) and Type (field 5) are written on
 * every send, while the other six fields are written only when their Has flag is set. Prepayment
 * and Commodity are nested messages that parse themselves from the bytes carried in their field.
 */
using System;
using ProtoBuffer;
using System.Text;

namespace Assets.Scripts.Communication.Proto {
  public class HintItem : ISendable, IReceiveable {

    #region Members

    private int pos;
    private string outerPic;
    private string contentPic;
    private int size;
    private int type;
    private string url;
    private Prepayment prepayment;
    private Commodity commodity;

    #region Constructors

    public HintItem() {}

    public HintItem(int pos, int type) : this() {
      Pos = pos;
      Type = type;
    }

    #endregion

    /// <summary>
    /// Pos and Type are written on every send whatever this flag says, so an instance that never
    /// had them assigned sends 0 for both.
    /// </summary>
    private bool HasPos { get; set; }
    public int Pos {
      get { return pos; }
      set {
        HasPos = true;
        pos = value;
      }
    }
    public bool HasOuterPic { get; private set; }
    public string OuterPic {
      get { return outerPic; }
      set {
        // A null assignment is ignored, and both the stored value and HasOuterPic keep their
        // earlier state. Flags only ever turn true, so once a field is set nothing here can mark
        // it absent again.
        if (value != null) {
          HasOuterPic = true;
          outerPic = value;
        }
      }
    }
    public bool HasContentPic { get; private set; }
    public string ContentPic {
      get { return contentPic; }
      set {
        if (value != null) {
          HasContentPic = true;
          contentPic = value;
        }
      }
    }
    public bool HasSize { get; private set; }
    public int Size {
      get { return size; }
      set {
        // Unlike the string fields, any int sets the flag, 0 included. An explicit Size of 0 is
        // therefore written, while a Size that was never assigned is not.
        HasSize = true;
        size = value;
      }
    }
    private bool HasType { get; set; }
    public int Type {
      get { return type; }
      set {
        HasType = true;
        type = value;
      }
    }
    public bool HasUrl { get; private set; }
    public string Url {
      get { return url; }
      set {
        if (value != null) {
          HasUrl = true;
          url = value;
        }
      }
    }
    public bool HasPrepayment { get; private set; }
    public Prepayment Prepayment {
      get { return prepayment; }
      set {
        // Nested messages follow the same null rule as strings: null leaves HasPrepayment and the
        // old instance in place.
        if (value != null) {
          HasPrepayment = true;
          prepayment = value;
        }
      }
    }
    public bool HasCommodity { get; private set; }
    public Commodity Commodity {
      get { return commodity; }
      set {
        if (value != null) {
          HasCommodity = true;
          commodity = value;
        }
      }
    }
    #endregion

    #region ISendable Members

    public byte[] GetProtoBufferBytes() {
      var writer = new ProtoBufferWriter();
      
      writer.Write(1, Pos);
      
      if (HasOuterPic) writer.Write(2, OuterPic);
      
      if (HasContentPic) writer.Write(3, ContentPic);
      
      if (HasSize) writer.Write(4, Size);
      
      writer.Write(5, Type);
      
      if (HasUrl) writer.Write(6, Url);
      
      if (HasPrepayment) writer.Write(7, Prepayment);
      
      if (HasCommodity) writer.Write(8, Commodity);
      
      return writer.GetProtoBufferBytes();
    }

    #endregion

    #region IReceiveable Members

    public void ParseFrom(byte[] buffer) {
      ParseFrom(buffer, 0, buffer.Length);
    }

    /// <summary>
    /// Parsing assigns onto the current instance without clearing it, so fields absent from the
    /// buffer keep their earlier values. Field numbers not listed in the switch are skipped, and a
    /// null buffer changes nothing.
    /// </summary>
    public void ParseFrom(byte[] buffer, int offset, int size) {
      if (buffer == null) return;

      var reader = new ProtoBufferReader(buffer, offset, size);

      foreach (var obj in reader.ProtoBufferObjs) {
        switch (obj.FieldNumber) {
          // The casts unbox, so the reader must return a boxed int for fields 1, 4 and 5 and a
          // string for fields 2, 3 and 6.
          case 1: Pos = (int)obj.Value; break;

          case 2: OuterPic = (string)obj.Value; break;

          case 3: ContentPic = (string)obj.Value; break;

          case 4: Size = (int)obj.Value; break;

          case 5: Type = (int)obj.Value; break;

          case 6: Url = (string)obj.Value; break;

          // Assigning the fresh Prepayment sets HasPrepayment before it parses its own bytes. If
          // field 7 appears twice, the last occurrence replaces the earlier one.
          case 7: Prepayment = new Prepayment();
                  Prepayment.ParseFrom((byte[])obj.Value);
                  break;

          case 8: Commodity = new Commodity();
                  Commodity.ParseFrom((byte[])obj.Value);
                  break;

        }
      }
    }

    #endregion

    /// <summary>
    /// Each present field is appended as "Name : value,". The text keeps a trailing comma unless
    /// Commodity is set, so Pos 3 and Type 1 with nothing else give "{Pos : 3,Type : 1,}".
    /// </summary>
    public override string ToString() {
      var builder = new StringBuilder();

      builder.Append("{");
      
      builder.Append("Pos : " + Pos + ",");
       
      if (HasOuterPic) builder.Append("OuterPic : " + OuterPic + ",");
       
      if (HasContentPic) builder.Append("ContentPic : " + ContentPic + ",");
       
      if (HasSize) builder.Append("Size : " + Size + ",");
       
      builder.Append("Type : " + Type + ",");
       
      if (HasUrl) builder.Append("Url : " + Url + ",");
       
      if (HasPrepayment) builder.Append("Prepayment : " + Prepayment + ",");
       
      if (HasCommodity) builder.Append("Commodity : " + Commodity);
       
      builder.Append("}");
      
      return builder.ToString();
    }
  }
}
