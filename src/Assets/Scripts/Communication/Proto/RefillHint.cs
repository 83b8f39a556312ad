/*
 * Models a refill prompt with a prepayment name, a title, an optional text body and a flag for
 * whether the shop can be entered, mapped to protocol-buffer fields 1 to 4. The constructor sets
 * the three fields that GetProtoBufferBytes always writes. Text is written and printed only after
 * a non-null value has been assigned. ParseFrom routes each decoded field back through the same
 * setters, so a parsed object re-serializes with the same optional field present.
 */
namespace Assets.Scripts.Communication.Proto {
	using ProtoBuffer;
	using System.Collections.Generic;
	
	public class RefillHint : ISendable,IReceiveable {
		
		private bool hasPrepaymentName= false;
		private string prepaymentName;
		
		private bool hasTitle= false;
		private string title;
		
		private bool hasText= false;
		private string text;
		
		private bool hasCanEnterShop= false;
		private bool canEnterShop;
		
		public RefillHint() {
		}
		
		public RefillHint(string prepaymentName,string title,bool canEnterShop) : this() {
			PrepaymentName=prepaymentName;
			Title=title;
			CanEnterShop=canEnterShop;
		}
		
		private bool HasPrepaymentName {
			set {hasPrepaymentName=value;}
			get {return hasPrepaymentName;}
		}
		public string PrepaymentName {
			set {
				if ( value == null ) {
					return;
				}
				HasPrepaymentName = true;
				prepaymentName = value;
			}
			get {return prepaymentName;}
		}
		
		private bool HasTitle {
			set {hasTitle=value;}
			get {return hasTitle;}
		}
		public string Title {
			set {
				if ( value == null ) {
					return;
				}
				HasTitle = true;
				title = value;
			}
			get {return title;}
		}
		
		/// <summary>
		/// This is public so readers can tell a missing text from a received one; assigning null
		/// leaves it false.
		/// </summary>
		public bool HasText {
			private set {hasText=value;}
			get {return hasText;}
		}
		public string Text {
			set {
				if ( value == null ) {
					return;
				}
				HasText = true;
				text = value;
			}
			get {return text;}
		}
		
		private bool HasCanEnterShop {
			set {hasCanEnterShop=value;}
			get {return hasCanEnterShop;}
		}
		public bool CanEnterShop {
			set {
				HasCanEnterShop = true;
				canEnterShop = value;
			}
			get {return canEnterShop;}
		}
		
		public byte[] GetProtoBufferBytes() {
			ProtoBufferWriter pbw = new ProtoBufferWriter();
			pbw.Write(1, PrepaymentName);
			pbw.Write(2, Title);
			if ( HasText ) {
				pbw.Write(3, Text);
			}
			// CanEnterShop is written even when it was never assigned, in which case the bool
			// default false is passed.
			pbw.Write(4, CanEnterShop);
			return pbw.GetProtoBufferBytes();
		}
		
		public void ParseFrom(byte[] buffer) {ParseFrom(buffer, 0, buffer.Length);}
		
		public void ParseFrom(byte[] buffer, int offset, int size) {
			if ( buffer == null ) {
				return;
			}
			ProtoBufferReader reader = new ProtoBufferReader(buffer, offset, size);
			List<ProtoBufferObject> objects = reader.ProtoBufferObjs;
			foreach ( ProtoBufferObject pbo in objects ) {
				switch ( pbo.FieldNumber ) {
					case 1:
						PrepaymentName = (string)pbo.Value;
						break;
					case 2:
						Title = (string)pbo.Value;
						break;
					case 3:
						Text = (string)pbo.Value;
						break;
					case 4:
						// Unboxing to bool throws InvalidCastException if the reader decoded field
						// 4 as another type.
						CanEnterShop = (bool)pbo.Value;
						break;
					default:
						break;
				}
			}
		}
		
		public override string ToString() {
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append("{");
			sb.Append("PrepaymentName : " + PrepaymentName + ",");
			sb.Append("Title : " + Title + ",");
			if ( HasText ) {
				// Text carries its own trailing comma, so the separator before CanEnterShop
				// appears only when Text is printed.
				sb.Append("Text : " + Text + ",");
			}
			sb.Append("CanEnterShop : " + CanEnterShop);
			sb.Append("}");
			return sb.ToString();
		}
	}
}
