/*
 * Holds a set of release switches (EnableCharge, EnableAlipay, EnableYuanbao, EnableVip,
 * DisplayTaobao, EnableRating) and a ShopBottomTag string as protocol-buffer fields 1 through 7.
 * Every field is optional: each setter raises its own flag, and GetProtoBufferBytes and ToString
 * include a field only when that flag is set. An object with nothing assigned therefore passes no
 * fields to the writer and prints as {}. ParseFrom feeds decoded values through the same setters,
 * so afterwards the Has properties show which switches the message contained.
 */
namespace Assets.Scripts.Communication.Proto {
	using ProtoBuffer;
	using System.Collections.Generic;
	
	public class ReleaseConfig : ISendable,IReceiveable {
		
		private bool hasEnableCharge= false;
		private bool enableCharge;
		
		private bool hasEnableAlipay= false;
		private bool enableAlipay;
		
		private bool hasEnableYuanbao= false;
		private bool enableYuanbao;
		
		private bool hasEnableVip= false;
		private bool enableVip;
		
		private bool hasDisplayTaobao= false;
		private bool displayTaobao;
		
		private bool hasShopBottomTag= false;
		private string shopBottomTag;
		
		private bool hasEnableRating= false;
		private bool enableRating;
		
		public ReleaseConfig() {
		}
		
		/// <summary>
		/// Check this before trusting EnableCharge, since an absent field and an explicit false
		/// both read as false.
		/// </summary>
		public bool HasEnableCharge {
			private set {hasEnableCharge=value;}
			get {return hasEnableCharge;}
		}
		public bool EnableCharge {
			set {
				HasEnableCharge = true;
				enableCharge = value;
			}
			get {return enableCharge;}
		}
		
		public bool HasEnableAlipay {
			private set {hasEnableAlipay=value;}
			get {return hasEnableAlipay;}
		}
		public bool EnableAlipay {
			set {
				HasEnableAlipay = true;
				enableAlipay = value;
			}
			get {return enableAlipay;}
		}
		
		public bool HasEnableYuanbao {
			private set {hasEnableYuanbao=value;}
			get {return hasEnableYuanbao;}
		}
		public bool EnableYuanbao {
			set {
				HasEnableYuanbao = true;
				enableYuanbao = value;
			}
			get {return enableYuanbao;}
		}
		
		public bool HasEnableVip {
			private set {hasEnableVip=value;}
			get {return hasEnableVip;}
		}
		public bool EnableVip {
			set {
				HasEnableVip = true;
				enableVip = value;
			}
			get {return enableVip;}
		}
		
		public bool HasDisplayTaobao {
			private set {hasDisplayTaobao=value;}
			get {return hasDisplayTaobao;}
		}
		public bool DisplayTaobao {
			set {
				HasDisplayTaobao = true;
				displayTaobao = value;
			}
			get {return displayTaobao;}
		}
		
		public bool HasShopBottomTag {
			private set {hasShopBottomTag=value;}
			get {return hasShopBottomTag;}
		}
		/// <summary>
		/// A null assignment is ignored, so HasShopBottomTag is never raised with a null tag.
		/// </summary>
		public string ShopBottomTag {
			set {
				if ( value == null ) {
					return;
				}
				HasShopBottomTag = true;
				shopBottomTag = value;
			}
			get {return shopBottomTag;}
		}
		
		public bool HasEnableRating {
			private set {hasEnableRating=value;}
			get {return hasEnableRating;}
		}
		public bool EnableRating {
			set {
				HasEnableRating = true;
				enableRating = value;
			}
			get {return enableRating;}
		}
		
		public byte[] GetProtoBufferBytes() {
			ProtoBufferWriter pbw = new ProtoBufferWriter();
			// Each check keeps unassigned switches off the wire, so a parser of this class sees
			// them as absent rather than as false.
			if ( HasEnableCharge ) {
				pbw.Write(1, EnableCharge);
			}
			if ( HasEnableAlipay ) {
				pbw.Write(2, EnableAlipay);
			}
			if ( HasEnableYuanbao ) {
				pbw.Write(3, EnableYuanbao);
			}
			if ( HasEnableVip ) {
				pbw.Write(4, EnableVip);
			}
			if ( HasDisplayTaobao ) {
				pbw.Write(5, DisplayTaobao);
			}
			if ( HasShopBottomTag ) {
				pbw.Write(6, ShopBottomTag);
			}
			if ( HasEnableRating ) {
				pbw.Write(7, EnableRating);
			}
			return pbw.GetProtoBufferBytes();
		}
		
		public void ParseFrom(byte[] buffer) {ParseFrom(buffer, 0, buffer.Length);}
		
		/// <summary>
		/// Parsing merges into the current state. Switches already set but absent from the buffer
		/// keep their values and flags, and an unknown field number is skipped.
		/// </summary>
		public void ParseFrom(byte[] buffer, int offset, int size) {
			if ( buffer == null ) {
				return;
			}
			ProtoBufferReader reader = new ProtoBufferReader(buffer, offset, size);
			List<ProtoBufferObject> objects = reader.ProtoBufferObjs;
			foreach ( ProtoBufferObject pbo in objects ) {
				switch ( pbo.FieldNumber ) {
					case 1:
						EnableCharge = (bool)pbo.Value;
						break;
					case 2:
						EnableAlipay = (bool)pbo.Value;
						break;
					case 3:
						EnableYuanbao = (bool)pbo.Value;
						break;
					case 4:
						EnableVip = (bool)pbo.Value;
						break;
					case 5:
						DisplayTaobao = (bool)pbo.Value;
						break;
					case 6:
						ShopBottomTag = (string)pbo.Value;
						break;
					case 7:
						EnableRating = (bool)pbo.Value;
						break;
					default:
						break;
				}
			}
		}
		
		public override string ToString() {
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append("{");
			if ( HasEnableCharge ) {
				sb.Append("EnableCharge : " + EnableCharge + ",");
			}
			if ( HasEnableAlipay ) {
				sb.Append("EnableAlipay : " + EnableAlipay + ",");
			}
			if ( HasEnableYuanbao ) {
				sb.Append("EnableYuanbao : " + EnableYuanbao + ",");
			}
			if ( HasEnableVip ) {
				sb.Append("EnableVip : " + EnableVip + ",");
			}
			if ( HasDisplayTaobao ) {
				sb.Append("DisplayTaobao : " + DisplayTaobao + ",");
			}
			if ( HasShopBottomTag ) {
				sb.Append("ShopBottomTag : " + ShopBottomTag + ",");
			}
			if ( HasEnableRating ) {
				// The last entry carries no comma. When EnableRating is unset, though, the
				// previous present entry leaves a trailing comma, as in {EnableCharge : True,}.
				sb.Append("EnableRating : " + EnableRating);
			}
			sb.Append("}");
			return sb.ToString();
		}
	}
}
