/*
 * Holds a named entry with a target level, a price and optional extras, converted to and from the
 * ProtoBuffer wire format. Name, TargetLevel and Price are always written and printed. Tag,
 * OriginPrice, Description and Type are written only when their public Has flag is set. Both
 * prices are Currency messages: the writer serializes them, and ParseFrom rebuilds them from the
 * embedded bytes.
 */
namespace Assets.Scripts.Communication.Proto
{
	public class VipExchange : ProtoBuffer.ISendable, ProtoBuffer.IReceiveable
	{
		private string name;
		private bool HasName{ get; set; }
		public string Name{get{return name;} set{if(value != null){HasName = true; name = value;}}}

		private string tag;
		public bool HasTag{ get; private set; }
		public string Tag{get{return tag;} set{if(value != null){HasTag = true; tag = value;}}}

		private int targetLevel;
		private bool HasTargetLevel{ get; set; }
		/// <summary>
		/// Any assignment raises this flag, 0 included, but tag 3 is written either way.
		/// </summary>
		public int TargetLevel{get{return targetLevel;} set{HasTargetLevel = true; targetLevel = value;}}

		private Assets.Scripts.Communication.Proto.Currency price;
		private bool HasPrice{ get; set; }
		/// <summary>
		/// A null Price is ignored, so the three-argument constructor given null leaves the field
		/// null.
		/// </summary>
		public Assets.Scripts.Communication.Proto.Currency Price{get{return price;} set{if(value != null){HasPrice = true; price = value;}}}

		private Assets.Scripts.Communication.Proto.Currency originPrice;
		public bool HasOriginPrice{ get; private set; }
		public Assets.Scripts.Communication.Proto.Currency OriginPrice{get{return originPrice;} set{if(value != null){HasOriginPrice = true; originPrice = value;}}}

		private string description;
		public bool HasDescription{ get; private set; }
		public string Description{get{return description;} set{if(value != null){HasDescription = true; description = value;}}}

		private int type;
		public bool HasType{ get; private set; }
		public int Type{get{return type;} set{HasType = true; type = value;}}

		public byte[] GetProtoBufferBytes()
		{
			ProtoBuffer.ProtoBufferWriter writer = new ProtoBuffer.ProtoBufferWriter();
			writer.Write(1, Name);
			if(HasTag)writer.Write(2, Tag);
			writer.Write(3, TargetLevel);
			// Tag numbering skips 4, so Price follows TargetLevel as tag 5.
			writer.Write(5, Price);
			if(HasOriginPrice)writer.Write(6, OriginPrice);
			if(HasDescription)writer.Write(11, Description);
			if(HasType)writer.Write(12, Type);
			return writer.GetProtoBufferBytes();
		}

		public VipExchange()
		{
		}

		/// <summary>
		/// Sets the three members that are always serialized; the optional members stay unflagged
		/// until assigned.
		/// </summary>
		public VipExchange(string name, int targetLevel, Assets.Scripts.Communication.Proto.Currency price) : this()
		{
			Name = name;
			TargetLevel = targetLevel;
			Price = price;
		}

		public void ParseFrom(byte[] buffer)
		{
			ParseFrom(buffer, 0, buffer.Length);
		}

		public void ParseFrom(byte[] buffer, int offset, int size)
		{
			if(buffer == null) {
				return;
			}

			ProtoBuffer.ProtoBufferReader reader = new ProtoBuffer.ProtoBufferReader(buffer, offset, size);
			foreach(ProtoBuffer.ProtoBufferObject protoBufferObj in reader.ProtoBufferObjs){
				switch(protoBufferObj.FieldNumber) {
					case 1:
						Name = (string)(((ProtoBuffer.ProtoBufferObject)protoBufferObj).Value);
						break;
					case 2:
						Tag = (string)(((ProtoBuffer.ProtoBufferObject)protoBufferObj).Value);
						break;
					case 3:
						TargetLevel = (int)(((ProtoBuffer.ProtoBufferObject)protoBufferObj).Value);
						break;
					case 5:
						// A new Currency replaces any earlier price, so if tag 5 repeats, only the
						// last one is kept.
						Price = new Currency();
						Price.ParseFrom((byte[])(((ProtoBuffer.ProtoBufferObject)protoBufferObj).Value));
						break;
					case 6:
						OriginPrice = new Currency();
						OriginPrice.ParseFrom((byte[])(((ProtoBuffer.ProtoBufferObject)protoBufferObj).Value));
						break;
					case 11:
						Description = (string)(((ProtoBuffer.ProtoBufferObject)protoBufferObj).Value);
						break;
					case 12:
						Type = (int)(((ProtoBuffer.ProtoBufferObject)protoBufferObj).Value);
						break;
					default:
						break;
				}
			}
		}

		public override string ToString()
		{
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			builder.Append("{");
			// Required members print even when unassigned. Type is the last member and has no
			// trailing comma, so when it is absent the text ends in ",}".
			builder.Append("Name : " + Name + ",");
			if(HasTag)builder.Append("Tag : " + Tag + ",");
			builder.Append("TargetLevel : " + TargetLevel + ",");
			builder.Append("Price : " + Price + ",");
			if(HasOriginPrice)builder.Append("OriginPrice : " + OriginPrice + ",");
			if(HasDescription)builder.Append("Description : " + Description + ",");
			if(HasType)builder.Append("Type : " + Type);
			builder.Append("}");
			return builder.ToString();
		}

	}
}
