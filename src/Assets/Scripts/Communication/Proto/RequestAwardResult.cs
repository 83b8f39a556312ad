/*
 * Reports the outcome of an award request: an integer result that is always written, plus an
 * optional nested Award and an optional error message. Serialization writes field 1
 * unconditionally, and fields 2 and 3 only when their flags are set. Parsing decodes field 2 by
 * creating a new Award and letting its ParseFrom read the embedded bytes.
 */
namespace Assets.Scripts.Communication.Proto {
	using ProtoBuffer;
	using System.Collections.Generic;
	
	public class RequestAwardResult : ISendable,IReceiveable {
		
		private bool hasResult= false;
		private int result;
		
		private bool hasAward= false;
		private Assets.Scripts.Communication.Proto.Award award;
		
		private bool hasErrMsg= false;
		private string errMsg;
		
		public RequestAwardResult() {
		}
		
		public RequestAwardResult(int result) : this() {
			Result=result;
		}
		
		private bool HasResult {
			set {hasResult=value;}
			get {return hasResult;}
		}
		public int Result {
			set {
				HasResult = true;
				result = value;
			}
			get {return result;}
		}
		
		/// <summary>
		/// True only after a non-null Award has been assigned, so callers can check for an award
		/// without testing for null.
		/// </summary>
		public bool HasAward {
			private set {hasAward=value;}
			get {return hasAward;}
		}
		public Assets.Scripts.Communication.Proto.Award Award {
			set {
				if ( value == null ) {
					return;
				}
				HasAward = true;
				award = value;
			}
			get {return award;}
		}
		
		public bool HasErrMsg {
			private set {hasErrMsg=value;}
			get {return hasErrMsg;}
		}
		public string ErrMsg {
			set {
				if ( value == null ) {
					return;
				}
				HasErrMsg = true;
				errMsg = value;
			}
			get {return errMsg;}
		}
		
		public byte[] GetProtoBufferBytes() {
			ProtoBufferWriter pbw = new ProtoBufferWriter();
			pbw.Write(1, Result);
			if ( HasAward ) {
				pbw.Write(2, Award);
			}
			if ( HasErrMsg ) {
				pbw.Write(3, ErrMsg);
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
						Result = (int)pbo.Value;
						break;
					case 2:
						// The fresh Award is assigned before it is filled, so HasAward becomes
						// true even if the nested bytes hold no fields.
						Award = new Assets.Scripts.Communication.Proto.Award();
						Award.ParseFrom((byte[])pbo.Value);
						break;
					case 3:
						// As with the other setters, a null value here leaves HasErrMsg unchanged.
						ErrMsg = (string)pbo.Value;
						break;
					default:
						break;
				}
			}
		}
		
		public override string ToString() {
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append("{");
			// The comma after Result is always added, so a result with no award or error prints as
			// {Result : 0,}.
			sb.Append("Result : " + Result + ",");
			if ( HasAward ) {
				sb.Append("Award : " + Award + ",");
			}
			if ( HasErrMsg ) {
				sb.Append("ErrMsg : " + ErrMsg);
			}
			sb.Append("}");
			return sb.ToString();
		}
	}
}
