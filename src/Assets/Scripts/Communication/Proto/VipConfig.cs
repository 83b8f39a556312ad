/*
 * Holds sixteen scalar settings, fourteen integers and two strings, plus a list of strings,
 * converted to and from the ProtoBuffer wire format. Every scalar is written under tags 1 through
 * 16 and printed by ToString whether or not it was assigned. The private Has flags are raised by
 * the setters, but serialization does not check them. Repeated tag 17 maps to ItemNameList, with
 * one wire entry per string. The long constructor and ParseFrom both fill the scalars through the
 * same setters.
 */
using System.Collections.Generic;

namespace Assets.Scripts.Communication.Proto
{
	public class VipConfig : ProtoBuffer.ISendable, ProtoBuffer.IReceiveable
	{
		private int level;
		private bool HasLevel{ get; set; }
		/// <summary>
		/// Integer setters raise their flag for any value, 0 included.
		/// </summary>
		public int Level{get{return level;} set{HasLevel = true; level = value;}}

		private string displayName;
		private bool HasDisplayName{ get; set; }
		/// <summary>
		/// A null DisplayName is ignored and leaves the previous value, which for a new instance is
		/// null.
		/// </summary>
		public string DisplayName{get{return displayName;} set{if(value != null){HasDisplayName = true; displayName = value;}}}

		private int expAdd;
		private bool HasExpAdd{ get; set; }
		public int ExpAdd{get{return expAdd;} set{HasExpAdd = true; expAdd = value;}}

		private int moneyAdd;
		private bool HasMoneyAdd{ get; set; }
		public int MoneyAdd{get{return moneyAdd;} set{HasMoneyAdd = true; moneyAdd = value;}}

		private int dayExp;
		private bool HasDayExp{ get; set; }
		public int DayExp{get{return dayExp;} set{HasDayExp = true; dayExp = value;}}

		private int dayMoney;
		private bool HasDayMoney{ get; set; }
		public int DayMoney{get{return dayMoney;} set{HasDayMoney = true; dayMoney = value;}}

		private int daySpeaker;
		private bool HasDaySpeaker{ get; set; }
		public int DaySpeaker{get{return daySpeaker;} set{HasDaySpeaker = true; daySpeaker = value;}}

		private int bodyCount;
		private bool HasBodyCount{ get; set; }
		public int BodyCount{get{return bodyCount;} set{HasBodyCount = true; bodyCount = value;}}

		private int hairCount;
		private bool HasHairCount{ get; set; }
		public int HairCount{get{return hairCount;} set{HasHairCount = true; hairCount = value;}}

		private int deskItemCount;
		private bool HasDeskItemCount{ get; set; }
		public int DeskItemCount{get{return deskItemCount;} set{HasDeskItemCount = true; deskItemCount = value;}}

		private int randomCycle;
		private bool HasRandomCycle{ get; set; }
		public int RandomCycle{get{return randomCycle;} set{HasRandomCycle = true; randomCycle = value;}}

		private int validitySpeaker;
		private bool HasValiditySpeaker{ get; set; }
		public int ValiditySpeaker{get{return validitySpeaker;} set{HasValiditySpeaker = true; validitySpeaker = value;}}

		private int pokerPeeper;
		private bool HasPokerPeeper{ get; set; }
		public int PokerPeeper{get{return pokerPeeper;} set{HasPokerPeeper = true; pokerPeeper = value;}}

		private int pokerCounter;
		private bool HasPokerCounter{ get; set; }
		public int PokerCounter{get{return pokerCounter;} set{HasPokerCounter = true; pokerCounter = value;}}

		private int pokerRecorder;
		private bool HasPokerRecorder{ get; set; }
		public int PokerRecorder{get{return pokerRecorder;} set{HasPokerRecorder = true; pokerRecorder = value;}}

		private string description;
		private bool HasDescription{ get; set; }
		public string Description{get{return description;} set{if(value != null){HasDescription = true; description = value;}}}

		private List<string> itemNameList;
		/// <summary>
		/// The list never becomes null, because the constructor creates it and the setter rejects
		/// null.
		/// </summary>
		public List<string> ItemNameList{get{return itemNameList;} set{if(value != null) {itemNameList = value;}}}

		public byte[] GetProtoBufferBytes()
		{
			ProtoBuffer.ProtoBufferWriter writer = new ProtoBuffer.ProtoBufferWriter();
			// All sixteen scalars are written unconditionally, so a default instance sends 0 for
			// each integer tag.
			writer.Write(1, Level);
			writer.Write(2, DisplayName);
			writer.Write(3, ExpAdd);
			writer.Write(4, MoneyAdd);
			writer.Write(5, DayExp);
			writer.Write(6, DayMoney);
			writer.Write(7, DaySpeaker);
			writer.Write(8, BodyCount);
			writer.Write(9, HairCount);
			writer.Write(10, DeskItemCount);
			writer.Write(11, RandomCycle);
			writer.Write(12, ValiditySpeaker);
			writer.Write(13, PokerPeeper);
			writer.Write(14, PokerCounter);
			writer.Write(15, PokerRecorder);
			writer.Write(16, Description);
			// Each name is a separate tag-17 entry in list order; an empty list adds nothing.
			foreach(string item in ItemNameList){writer.Write(17, item);}
			return writer.GetProtoBufferBytes();
		}

		public VipConfig()
		{
			// Created here so ParseFrom can add to it and the serializer and ToString can iterate
			// it directly.
			ItemNameList = new List<string>();
		}

		/// <summary>
		/// Chains to the parameterless constructor first so ItemNameList exists. Names are not
		/// taken here and must be added to the list afterwards.
		/// </summary>
		public VipConfig(int level, string displayName, int expAdd, int moneyAdd, int dayExp, int dayMoney, int daySpeaker, int bodyCount, int hairCount, int deskItemCount, int randomCycle, int validitySpeaker, int pokerPeeper, int pokerCounter, int pokerRecorder, string description) : this()
		{
			Level = level;
			DisplayName = displayName;
			ExpAdd = expAdd;
			MoneyAdd = moneyAdd;
			DayExp = dayExp;
			DayMoney = dayMoney;
			DaySpeaker = daySpeaker;
			BodyCount = bodyCount;
			HairCount = hairCount;
			DeskItemCount = deskItemCount;
			RandomCycle = randomCycle;
			ValiditySpeaker = validitySpeaker;
			PokerPeeper = pokerPeeper;
			PokerCounter = pokerCounter;
			PokerRecorder = pokerRecorder;
			Description = description;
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

			// A repeated scalar tag overwrites the earlier value, while list entries already
			// present are kept and new ones appended.
			ProtoBuffer.ProtoBufferReader reader = new ProtoBuffer.ProtoBufferReader(buffer, offset, size);
			foreach(ProtoBuffer.ProtoBufferObject protoBufferObj in reader.ProtoBufferObjs){
				switch(protoBufferObj.FieldNumber) {
					case 1:
						// This is an unboxing cast, so Value must be a boxed int for this tag or
						// InvalidCastException is thrown.
						Level = (int)(((ProtoBuffer.ProtoBufferObject)protoBufferObj).Value);
						break;
					case 2:
						DisplayName = (string)(((ProtoBuffer.ProtoBufferObject)protoBufferObj).Value);
						break;
					case 3:
						ExpAdd = (int)(((ProtoBuffer.ProtoBufferObject)protoBufferObj).Value);
						break;
					case 4:
						MoneyAdd = (int)(((ProtoBuffer.ProtoBufferObject)protoBufferObj).Value);
						break;
					case 5:
						DayExp = (int)(((ProtoBuffer.ProtoBufferObject)protoBufferObj).Value);
						break;
					case 6:
						DayMoney = (int)(((ProtoBuffer.ProtoBufferObject)protoBufferObj).Value);
						break;
					case 7:
						DaySpeaker = (int)(((ProtoBuffer.ProtoBufferObject)protoBufferObj).Value);
						break;
					case 8:
						BodyCount = (int)(((ProtoBuffer.ProtoBufferObject)protoBufferObj).Value);
						break;
					case 9:
						HairCount = (int)(((ProtoBuffer.ProtoBufferObject)protoBufferObj).Value);
						break;
					case 10:
						DeskItemCount = (int)(((ProtoBuffer.ProtoBufferObject)protoBufferObj).Value);
						break;
					case 11:
						RandomCycle = (int)(((ProtoBuffer.ProtoBufferObject)protoBufferObj).Value);
						break;
					case 12:
						ValiditySpeaker = (int)(((ProtoBuffer.ProtoBufferObject)protoBufferObj).Value);
						break;
					case 13:
						PokerPeeper = (int)(((ProtoBuffer.ProtoBufferObject)protoBufferObj).Value);
						break;
					case 14:
						PokerCounter = (int)(((ProtoBuffer.ProtoBufferObject)protoBufferObj).Value);
						break;
					case 15:
						PokerRecorder = (int)(((ProtoBuffer.ProtoBufferObject)protoBufferObj).Value);
						break;
					case 16:
						Description = (string)(((ProtoBuffer.ProtoBufferObject)protoBufferObj).Value);
						break;
					case 17:
						// Each tag-17 object appends one string, so three such objects yield three
						// entries in the order read.
						ItemNameList.Add((string)(((ProtoBuffer.ProtoBufferObject)protoBufferObj).Value));
						break;
					default:
						break;
				}
			}
		}

		public override string ToString()
		{
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			// Every field is printed whether or not it was assigned. A null string shows as
			// nothing between the colon and the comma, because C# concatenation treats null as
			// empty.
			builder.Append("{");
			builder.Append("Level : " + Level + ",");
			builder.Append("DisplayName : " + DisplayName + ",");
			builder.Append("ExpAdd : " + ExpAdd + ",");
			builder.Append("MoneyAdd : " + MoneyAdd + ",");
			builder.Append("DayExp : " + DayExp + ",");
			builder.Append("DayMoney : " + DayMoney + ",");
			builder.Append("DaySpeaker : " + DaySpeaker + ",");
			builder.Append("BodyCount : " + BodyCount + ",");
			builder.Append("HairCount : " + HairCount + ",");
			builder.Append("DeskItemCount : " + DeskItemCount + ",");
			builder.Append("RandomCycle : " + RandomCycle + ",");
			builder.Append("ValiditySpeaker : " + ValiditySpeaker + ",");
			builder.Append("PokerPeeper : " + PokerPeeper + ",");
			builder.Append("PokerCounter : " + PokerCounter + ",");
			builder.Append("PokerRecorder : " + PokerRecorder + ",");
			builder.Append("Description : " + Description + ",");
			builder.Append("ItemNameList : [");
			// The last name gets no comma, so names A and B print as [A,B] and an empty list
			// prints [].
			for(int i = 0;i < ItemNameList.Count;i++) {
				if(i == ItemNameList.Count - 1) {
					builder.Append(ItemNameList[i]);
				} else {
					builder.Append(ItemNameList[i] + ",");
				}
			}
			builder.Append("]");
			builder.Append("}");
			return builder.ToString();
		}

	}
}
