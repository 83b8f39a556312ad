/*
 * Carries client configuration values as a protobuf-style message made entirely of optional
 * fields: sixteen strings and one integer, CommoditySaleCutoff. Each property records in a public
 * Has flag whether it was assigned, GetProtoBufferBytes writes only the flagged fields, and
 * ParseFrom sets properties from whatever fields the buffer carries. Field numbers are not
 * contiguous: they run 1 to 7, 11 to 13, 16 and 17, 21 to 23, and 25 and 26. Numbers in the gaps
 * are ignored on read and never produced on write.
 */
using ProtoBuffer;
using System.Text;

namespace Assets.Scripts.Communication.Proto {
  public class InGameConfig : ISendable, IReceiveable {

    #region Members

    private string bgPic;
    private string racePic;
    private string ttzPic;
    private string vipUrl;
    private string taobaoUrl;
    private string yuanbaoUrl;
    private int commoditySaleCutoff;
    private string aliPid;
    private string aliSid;
    private string aliPkey;
    private string serviceQq;
    private string serviceQqGroup;
    private string wxInviteUrl;
    private string wxInviteTitle;
    private string wxInviteDescription;
    private string wxShareTitle;
    private string wxShareDescription;

    #region Constructors

    /// <summary>
    /// Every flag starts false, so a fresh instance writes no fields and prints as "{}".
    /// </summary>
    public InGameConfig() {}

    #endregion

    /// <summary>
    /// Every string property here follows the same pattern. Null is ignored and leaves the flag as
    /// it was; any other value, including an empty string, is stored and flagged; and the flag
    /// never returns to false.
    /// </summary>
    public bool HasBgPic { get; private set; }
    public string BgPic {
      get { return bgPic; }
      set {
        if (value != null) {
          HasBgPic = true;
          bgPic = value;
        }
      }
    }
    public bool HasRacePic { get; private set; }
    public string RacePic {
      get { return racePic; }
      set {
        if (value != null) {
          HasRacePic = true;
          racePic = value;
        }
      }
    }
    public bool HasTtzPic { get; private set; }
    public string TtzPic {
      get { return ttzPic; }
      set {
        if (value != null) {
          HasTtzPic = true;
          ttzPic = value;
        }
      }
    }
    public bool HasVipUrl { get; private set; }
    public string VipUrl {
      get { return vipUrl; }
      set {
        if (value != null) {
          HasVipUrl = true;
          vipUrl = value;
        }
      }
    }
    public bool HasTaobaoUrl { get; private set; }
    public string TaobaoUrl {
      get { return taobaoUrl; }
      set {
        if (value != null) {
          HasTaobaoUrl = true;
          taobaoUrl = value;
        }
      }
    }
    public bool HasYuanbaoUrl { get; private set; }
    public string YuanbaoUrl {
      get { return yuanbaoUrl; }
      set {
        if (value != null) {
          HasYuanbaoUrl = true;
          yuanbaoUrl = value;
        }
      }
    }
    /// <summary>
    /// This is the only integer field. Any value, including 0 or a negative number, sets the flag
    /// and is therefore sent.
    /// </summary>
    public bool HasCommoditySaleCutoff { get; private set; }
    public int CommoditySaleCutoff {
      get { return commoditySaleCutoff; }
      set {
        HasCommoditySaleCutoff = true;
        commoditySaleCutoff = value;
      }
    }
    public bool HasAliPid { get; private set; }
    public string AliPid {
      get { return aliPid; }
      set {
        if (value != null) {
          HasAliPid = true;
          aliPid = value;
        }
      }
    }
    public bool HasAliSid { get; private set; }
    public string AliSid {
      get { return aliSid; }
      set {
        if (value != null) {
          HasAliSid = true;
          aliSid = value;
        }
      }
    }
    public bool HasAliPkey { get; private set; }
    public string AliPkey {
      get { return aliPkey; }
      set {
        if (value != null) {
          HasAliPkey = true;
          aliPkey = value;
        }
      }
    }
    public bool HasServiceQq { get; private set; }
    public string ServiceQq {
      get { return serviceQq; }
      set {
        if (value != null) {
          HasServiceQq = true;
          serviceQq = value;
        }
      }
    }
    public bool HasServiceQqGroup { get; private set; }
    public string ServiceQqGroup {
      get { return serviceQqGroup; }
      set {
        if (value != null) {
          HasServiceQqGroup = true;
          serviceQqGroup = value;
        }
      }
    }
    public bool HasWxInviteUrl { get; private set; }
    public string WxInviteUrl {
      get { return wxInviteUrl; }
      set {
        if (value != null) {
          HasWxInviteUrl = true;
          wxInviteUrl = value;
        }
      }
    }
    public bool HasWxInviteTitle { get; private set; }
    public string WxInviteTitle {
      get { return wxInviteTitle; }
      set {
        if (value != null) {
          HasWxInviteTitle = true;
          wxInviteTitle = value;
        }
      }
    }
    public bool HasWxInviteDescription { get; private set; }
    public string WxInviteDescription {
      get { return wxInviteDescription; }
      set {
        if (value != null) {
          HasWxInviteDescription = true;
          wxInviteDescription = value;
        }
      }
    }
    public bool HasWxShareTitle { get; private set; }
    public string WxShareTitle {
      get { return wxShareTitle; }
      set {
        if (value != null) {
          HasWxShareTitle = true;
          wxShareTitle = value;
        }
      }
    }
    public bool HasWxShareDescription { get; private set; }
    public string WxShareDescription {
      get { return wxShareDescription; }
      set {
        if (value != null) {
          HasWxShareDescription = true;
          wxShareDescription = value;
        }
      }
    }
    #endregion

    #region ISendable Members

    public byte[] GetProtoBufferBytes() {
      var writer = new ProtoBufferWriter();
      
      // Fields are written in ascending field-number order. Each write is guarded by its flag, so
      // values never assigned are left out rather than sent as null or 0.
      if (HasBgPic) writer.Write(1, BgPic);
      
      if (HasRacePic) writer.Write(2, RacePic);
      
      if (HasTtzPic) writer.Write(3, TtzPic);
      
      if (HasVipUrl) writer.Write(4, VipUrl);
      
      if (HasTaobaoUrl) writer.Write(5, TaobaoUrl);
      
      if (HasYuanbaoUrl) writer.Write(6, YuanbaoUrl);
      
      if (HasCommoditySaleCutoff) writer.Write(7, CommoditySaleCutoff);
      
      // The numbering jumps from 7 to 11 here, and again before 16, 21 and 25. Each number must
      // stay identical to its case in ParseFrom, or a round trip would land values in the wrong
      // property or drop them.
      if (HasAliPid) writer.Write(11, AliPid);
      
      if (HasAliSid) writer.Write(12, AliSid);
      
      if (HasAliPkey) writer.Write(13, AliPkey);
      
      if (HasServiceQq) writer.Write(16, ServiceQq);
      
      if (HasServiceQqGroup) writer.Write(17, ServiceQqGroup);
      
      if (HasWxInviteUrl) writer.Write(21, WxInviteUrl);
      
      if (HasWxInviteTitle) writer.Write(22, WxInviteTitle);
      
      if (HasWxInviteDescription) writer.Write(23, WxInviteDescription);
      
      if (HasWxShareTitle) writer.Write(25, WxShareTitle);
      
      if (HasWxShareDescription) writer.Write(26, WxShareDescription);
      
      return writer.GetProtoBufferBytes();
    }

    #endregion

    #region IReceiveable Members

    public void ParseFrom(byte[] buffer) {
      ParseFrom(buffer, 0, buffer.Length);
    }

    /// <summary>
    /// Parsing into an existing instance overwrites only the fields present in the buffer; every
    /// other field and its flag keep their earlier state. A null buffer changes nothing.
    /// </summary>
    public void ParseFrom(byte[] buffer, int offset, int size) {
      if (buffer == null) return;

      var reader = new ProtoBufferReader(buffer, offset, size);

      foreach (var obj in reader.ProtoBufferObjs) {
        switch (obj.FieldNumber) {
          // If the reader hands back null for a string field, the cast still succeeds, but the
          // setter ignores the value and the flag stays unset.
          case 1: BgPic = (string)obj.Value; break;

          case 2: RacePic = (string)obj.Value; break;

          case 3: TtzPic = (string)obj.Value; break;

          case 4: VipUrl = (string)obj.Value; break;

          case 5: TaobaoUrl = (string)obj.Value; break;

          case 6: YuanbaoUrl = (string)obj.Value; break;

          // Field 7 is unboxed as int, so the reader must supply a boxed int for it; every other
          // case expects a string.
          case 7: CommoditySaleCutoff = (int)obj.Value; break;

          case 11: AliPid = (string)obj.Value; break;

          case 12: AliSid = (string)obj.Value; break;

          case 13: AliPkey = (string)obj.Value; break;

          case 16: ServiceQq = (string)obj.Value; break;

          case 17: ServiceQqGroup = (string)obj.Value; break;

          case 21: WxInviteUrl = (string)obj.Value; break;

          case 22: WxInviteTitle = (string)obj.Value; break;

          case 23: WxInviteDescription = (string)obj.Value; break;

          case 25: WxShareTitle = (string)obj.Value; break;

          case 26: WxShareDescription = (string)obj.Value; break;

        }
      }
    }

    #endregion

    /// <summary>
    /// Fields appear in field-number order, each followed by a comma except WxShareDescription. A
    /// config holding only BgPic "a" therefore prints "{BgPic : a,}".
    /// </summary>
    public override string ToString() {
      var builder = new StringBuilder();

      builder.Append("{");
      
      if (HasBgPic) builder.Append("BgPic : " + BgPic + ",");
       
      if (HasRacePic) builder.Append("RacePic : " + RacePic + ",");
       
      if (HasTtzPic) builder.Append("TtzPic : " + TtzPic + ",");
       
      if (HasVipUrl) builder.Append("VipUrl : " + VipUrl + ",");
       
      if (HasTaobaoUrl) builder.Append("TaobaoUrl : " + TaobaoUrl + ",");
       
      if (HasYuanbaoUrl) builder.Append("YuanbaoUrl : " + YuanbaoUrl + ",");
       
      if (HasCommoditySaleCutoff) builder.Append("CommoditySaleCutoff : " + CommoditySaleCutoff + ",");
       
      if (HasAliPid) builder.Append("AliPid : " + AliPid + ",");
       
      if (HasAliSid) builder.Append("AliSid : " + AliSid + ",");
       
      if (HasAliPkey) builder.Append("AliPkey : " + AliPkey + ",");
       
      if (HasServiceQq) builder.Append("ServiceQq : " + ServiceQq + ",");
       
      if (HasServiceQqGroup) builder.Append("ServiceQqGroup : " + ServiceQqGroup + ",");
       
      if (HasWxInviteUrl) builder.Append("WxInviteUrl : " + WxInviteUrl + ",");
       
      if (HasWxInviteTitle) builder.Append("WxInviteTitle : " + WxInviteTitle + ",");
       
      if (HasWxInviteDescription) builder.Append("WxInviteDescription : " + WxInviteDescription + ",");
       
      if (HasWxShareTitle) builder.Append("WxShareTitle : " + WxShareTitle + ",");
       
      if (HasWxShareDescription) builder.Append("WxShareDescription : " + WxShareDescription);
       
      builder.Append("}");
      
      return builder.ToString();
    }
  }
}
