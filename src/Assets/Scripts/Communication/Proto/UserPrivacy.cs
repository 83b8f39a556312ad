/*
 * Stores eleven optional strings and two optional integers and converts them to and from the
 * ProtoBuffer wire format. Each value sits in a private field paired with a public Has flag that
 * only its setter raises. GetProtoBufferBytes writes and ToString prints only flagged values.
 * ParseFrom reads tagged objects from a buffer and sends each one through the same setters, so a
 * parsed value is flagged exactly as if it had been assigned in code. The strings use tags 1–5,
 * 11–14, 21 and 22, and the integers use 23 and 24.
 */
namespace Assets.Scripts.Communication.Proto
{
	public class UserPrivacy : ProtoBuffer.ISendable, ProtoBuffer.IReceiveable
	{
		private string realName;
		/// <summary>
		/// Raised by the RealName setter and never lowered, it decides whether tag 1 is written and
		/// printed.
		/// </summary>
		public bool HasRealName{ get; private set; }
		/// <summary>
		/// Assigning null is ignored and keeps the previous value and flag, so a value can be
		/// replaced but not removed. Every string property below follows the same rule.
		/// </summary>
		public string RealName{get{return realName;} set{if(value != null){HasRealName = true; realName = value;}}}

		private string idCard;
		public bool HasIdCard{ get; private set; }
		public string IdCard{get{return idCard;} set{if(value != null){HasIdCard = true; idCard = value;}}}

		private string phoneNumber;
		public bool HasPhoneNumber{ get; private set; }
		public string PhoneNumber{get{return phoneNumber;} set{if(value != null){HasPhoneNumber = true; phoneNumber = value;}}}

		private string email;
		public bool HasEmail{ get; private set; }
		public string Email{get{return email;} set{if(value != null){HasEmail = true; email = value;}}}

		private string city;
		public bool HasCity{ get; private set; }
		public string City{get{return city;} set{if(value != null){HasCity = true; city = value;}}}

		private string addr;
		public bool HasAddr{ get; private set; }
		public string Addr{get{return addr;} set{if(value != null){HasAddr = true; addr = value;}}}

		private string school;
		public bool HasSchool{ get; private set; }
		public string School{get{return school;} set{if(value != null){HasSchool = true; school = value;}}}

		private string job;
		public bool HasJob{ get; private set; }
		public string Job{get{return job;} set{if(value != null){HasJob = true; job = value;}}}

		private string company;
		public bool HasCompany{ get; private set; }
		public string Company{get{return company;} set{if(value != null){HasCompany = true; company = value;}}}

		private string device;
		public bool HasDevice{ get; private set; }
		public string Device{get{return device;} set{if(value != null){HasDevice = true; device = value;}}}

		private string imei;
		public bool HasImei{ get; private set; }
		public string Imei{get{return imei;} set{if(value != null){HasImei = true; imei = value;}}}

		private int longitude;
		public bool HasLongitude{ get; private set; }
		/// <summary>
		/// An integer has no null to filter, so any assignment raises the flag, 0 included; a
		/// Longitude set to 0 is still written as tag 23.
		/// </summary>
		public int Longitude{get{return longitude;} set{HasLongitude = true; longitude = value;}}

		private int latitude;
		public bool HasLatitude{ get; private set; }
		public int Latitude{get{return latitude;} set{HasLatitude = true; latitude = value;}}

		public byte[] GetProtoBufferBytes()
		{
			// Writes fields in ascending tag order, and an unset field adds nothing to the output.
			ProtoBuffer.ProtoBufferWriter writer = new ProtoBuffer.ProtoBufferWriter();
			if(HasRealName)writer.Write(1, RealName);
			if(HasIdCard)writer.Write(2, IdCard);
			if(HasPhoneNumber)writer.Write(3, PhoneNumber);
			if(HasEmail)writer.Write(4, Email);
			if(HasCity)writer.Write(5, City);
			if(HasAddr)writer.Write(11, Addr);
			if(HasSchool)writer.Write(12, School);
			if(HasJob)writer.Write(13, Job);
			if(HasCompany)writer.Write(14, Company);
			if(HasDevice)writer.Write(21, Device);
			if(HasImei)writer.Write(22, Imei);
			if(HasLongitude)writer.Write(23, Longitude);
			if(HasLatitude)writer.Write(24, Latitude);
			return writer.GetProtoBufferBytes();
		}

		/// <summary>
		/// Every flag starts false, so nothing is serialized or printed until a setter runs.
		/// </summary>
		public UserPrivacy()
		{
		}

		public void ParseFrom(byte[] buffer)
		{
			ParseFrom(buffer, 0, buffer.Length);
		}

		public void ParseFrom(byte[] buffer, int offset, int size)
		{
			// In this overload a null buffer returns early and leaves the object unchanged.
			if(buffer == null) {
				return;
			}

			ProtoBuffer.ProtoBufferReader reader = new ProtoBuffer.ProtoBufferReader(buffer, offset, size);
			// Objects are handled in the order the reader yields them. A repeated tag overwrites
			// the earlier value, and a tag with no case falls to default and is dropped.
			foreach(ProtoBuffer.ProtoBufferObject protoBufferObj in reader.ProtoBufferObjs){
				switch(protoBufferObj.FieldNumber) {
					case 1:
						// The cast expects the reader to have produced a string for this tag. A
						// null Value passes the cast, but the setter then ignores it.
						RealName = (string)(((ProtoBuffer.ProtoBufferObject)protoBufferObj).Value);
						break;
					case 2:
						IdCard = (string)(((ProtoBuffer.ProtoBufferObject)protoBufferObj).Value);
						break;
					case 3:
						PhoneNumber = (string)(((ProtoBuffer.ProtoBufferObject)protoBufferObj).Value);
						break;
					case 4:
						Email = (string)(((ProtoBuffer.ProtoBufferObject)protoBufferObj).Value);
						break;
					case 5:
						City = (string)(((ProtoBuffer.ProtoBufferObject)protoBufferObj).Value);
						break;
					case 11:
						Addr = (string)(((ProtoBuffer.ProtoBufferObject)protoBufferObj).Value);
						break;
					case 12:
						School = (string)(((ProtoBuffer.ProtoBufferObject)protoBufferObj).Value);
						break;
					case 13:
						Job = (string)(((ProtoBuffer.ProtoBufferObject)protoBufferObj).Value);
						break;
					case 14:
						Company = (string)(((ProtoBuffer.ProtoBufferObject)protoBufferObj).Value);
						break;
					case 21:
						Device = (string)(((ProtoBuffer.ProtoBufferObject)protoBufferObj).Value);
						break;
					case 22:
						Imei = (string)(((ProtoBuffer.ProtoBufferObject)protoBufferObj).Value);
						break;
					case 23:
						// This is an unboxing cast, so Value must be a boxed int; any other
						// runtime type throws InvalidCastException.
						Longitude = (int)(((ProtoBuffer.ProtoBufferObject)protoBufferObj).Value);
						break;
					case 24:
						Latitude = (int)(((ProtoBuffer.ProtoBufferObject)protoBufferObj).Value);
						break;
					default:
						break;
				}
			}
		}

		public override string ToString()
		{
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			// Each flagged field is added as "Name : value,", but Latitude gets no trailing comma.
			// With only City set to X the result is {City : X,}; with both coordinates set, the
			// text ends in ",Latitude : 2}".
			builder.Append("{");
			if(HasRealName)builder.Append("RealName : " + RealName + ",");
			if(HasIdCard)builder.Append("IdCard : " + IdCard + ",");
			if(HasPhoneNumber)builder.Append("PhoneNumber : " + PhoneNumber + ",");
			if(HasEmail)builder.Append("Email : " + Email + ",");
			if(HasCity)builder.Append("City : " + City + ",");
			if(HasAddr)builder.Append("Addr : " + Addr + ",");
			if(HasSchool)builder.Append("School : " + School + ",");
			if(HasJob)builder.Append("Job : " + Job + ",");
			if(HasCompany)builder.Append("Company : " + Company + ",");
			if(HasDevice)builder.Append("Device : " + Device + ",");
			if(HasImei)builder.Append("Imei : " + Imei + ",");
			if(HasLongitude)builder.Append("Longitude : " + Longitude + ",");
			if(HasLatitude)builder.Append("Latitude : " + Latitude);
			builder.Append("}");
			return builder.ToString();
		}

	}
}
