/*
 * Holds a money amount and an experience amount, both optional, as protocol-buffer fields 1 and 2.
 * Each is written and printed only after its setter has run. There is no parameterized
 * constructor, so callers assign the properties they want sent.
 */
namespace Assets.Scripts.Communication.Proto {
	using ProtoBuffer;
	using System.Collections.Generic;
	
	public class RequestReward : ISendable,IReceiveable {
		
		private bool hasMoney= false;
		private int money;
		
		private bool hasExp= false;
		private int exp;
		
		public RequestReward() {
		}
		
		/// <summary>
		/// This is public so a received zero can be told apart from an amount that was never sent.
		/// </summary>
		public bool HasMoney {
			private set {hasMoney=value;}
			get {return hasMoney;}
		}
		public int Money {
			set {
				HasMoney = true;
				money = value;
			}
			get {return money;}
		}
		
		public bool HasExp {
			private set {hasExp=value;}
			get {return hasExp;}
		}
		public int Exp {
			set {
				HasExp = true;
				exp = value;
			}
			get {return exp;}
		}
		
		public byte[] GetProtoBufferBytes() {
			ProtoBufferWriter pbw = new ProtoBufferWriter();
			if ( HasMoney ) {
				pbw.Write(1, Money);
			}
			if ( HasExp ) {
				pbw.Write(2, Exp);
			}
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
						// Going through the setter raises HasMoney, so a parsed amount is included
						// again when the object is re-serialized.
						Money = (int)pbo.Value;
						break;
					case 2:
						Exp = (int)pbo.Value;
						break;
					default:
						break;
				}
			}
		}
		
		public override string ToString() {
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append("{");
			if ( HasMoney ) {
				sb.Append("Money : " + Money + ",");
			}
			if ( HasExp ) {
				// When only Money is set, its trailing comma remains, as in {Money : 10,}.
				sb.Append("Exp : " + Exp);
			}
			sb.Append("}");
			return sb.ToString();
		}
	}
}
