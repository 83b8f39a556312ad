/*
 * Holds a penalty message with a reason text, a money amount and an optional experience amount,
 * and converts it to and from protocol-buffer bytes through ProtoBufferWriter and
 * ProtoBufferReader. Field numbers 1, 2 and 3 tie the writer to the parser, so both sides must
 * agree on them. Reason and Money are passed to the writer on every serialization. Exp is written
 * only after its setter has run.
 */
namespace Assets.Scripts.Communication.Proto {
	using ProtoBuffer;
	using System.Collections.Generic;
	
	public class Punish : ISendable,IReceiveable {
		
		private bool hasReason= false;
		private string reason;
		
		private bool hasMoney= false;
		private int money;
		
		private bool hasExp= false;
		private int exp;
		
		public Punish() {
		}
		
		public Punish(string reason,int money) : this() {
			Reason=reason;
			Money=money;
		}
		
		private bool HasReason {
			set {hasReason=value;}
			get {return hasReason;}
		}
		/// <summary>
		/// A null value is ignored, so the earlier reason and its flag stay as they were.
		/// </summary>
		public string Reason {
			set {
				if ( value == null ) {
					return;
				}
				HasReason = true;
				reason = value;
			}
			get {return reason;}
		}
		
		private bool HasMoney {
			set {hasMoney=value;}
			get {return hasMoney;}
		}
		public int Money {
			set {
				HasMoney = true;
				money = value;
			}
			get {return money;}
		}
		
		/// <summary>
		/// This is public so callers can tell an Exp of zero that was actually set from one that
		/// was never set. It turns true only through the Exp setter, which ParseFrom also uses.
		/// </summary>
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
			pbw.Write(1, Reason);
			pbw.Write(2, Money);
			if ( HasExp ) {
				pbw.Write(3, Exp);
			}
			return pbw.GetProtoBufferBytes();
		}
		
		public void ParseFrom(byte[] buffer) {ParseFrom(buffer, 0, buffer.Length);}
		
		/// <summary>
		/// Decoded fields are applied on top of the current values without resetting them. A field
		/// absent from the buffer keeps its old value, a repeated field number keeps the last one,
		/// and unknown numbers are skipped.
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
						Reason = (string)pbo.Value;
						break;
					case 2:
						// The unboxing cast throws InvalidCastException unless the reader stored
						// field 2 as an int.
						Money = (int)pbo.Value;
						break;
					case 3:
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
			sb.Append("Reason : " + Reason + ",");
			// Money always ends with a comma, so without Exp the text reads like {Reason :
			// late,Money : 5,}.
			sb.Append("Money : " + Money + ",");
			if ( HasExp ) {
				sb.Append("Exp : " + Exp);
			}
			sb.Append("}");
			return sb.ToString();
		}
	}
}
