/*
 * Carries an integer result, two optional integers, several optional nested messages and three
 * repeated message lists, converted to and from the ProtoBuffer wire format. Each nested message
 * has a Has flag that its setter raises. The lists are created empty by the constructor and
 * written as one wire entry per element. ParseFrom rebuilds a nested message by creating a new
 * instance and passing it the embedded bytes, so each nested type decodes its own fields. ToString
 * follows the same field order as serialization.
 */
using System.Collections.Generic;

namespace Assets.Scripts.Communication.Proto
{
	public class VersionResult : ProtoBuffer.ISendable, ProtoBuffer.IReceiveable
	{
		private int result;
		/// <summary>
		/// Result is serialized and printed whether or not it was assigned, so a default instance
		/// sends 0 under tag 1.
		/// </summary>
		private bool HasResult{ get; set; }
		public int Result{get{return result;} set{HasResult = true; result = value;}}

		private int lowestVersion;
		public bool HasLowestVersion{ get; private set; }
		public int LowestVersion{get{return lowestVersion;} set{HasLowestVersion = true; lowestVersion = value;}}

		private int latestVersion;
		public bool HasLatestVersion{ get; private set; }
		public int LatestVersion{get{return latestVersion;} set{HasLatestVersion = true; latestVersion = value;}}

		private Billboard billboard;
		public bool HasBillboard{ get; private set; }
		/// <summary>
		/// A null assignment is ignored, so a nested message and its flag can be replaced but not
		/// cleared. Every message property below follows the same rule.
		/// </summary>
		public Billboard Billboard{get{return billboard;} set{if(value != null){HasBillboard = true; billboard = value;}}}

		private ReleaseConfig releaseConfig;
		public bool HasReleaseConfig{ get; private set; }
		public ReleaseConfig ReleaseConfig{get{return releaseConfig;} set{if(value != null){HasReleaseConfig = true; releaseConfig = value;}}}

		private List<AdsItem> adsItemList;
		/// <summary>
		/// A list has no flag; its presence is its element count. The setter keeps the current list
		/// when given null, which lets GetProtoBufferBytes and ToString iterate without null
		/// checks.
		/// </summary>
		public List<AdsItem> AdsItemList{get{return adsItemList;} set{if(value != null) {adsItemList = value;}}}

		private PicUrls picurls;
		public bool HasPicurls{ get; private set; }
		public PicUrls Picurls{get{return picurls;} set{if(value != null){HasPicurls = true; picurls = value;}}}

		private TreasureChestInfo treasureChestInfo;
		public bool HasTreasureChestInfo{ get; private set; }
		public TreasureChestInfo TreasureChestInfo{get{return treasureChestInfo;} set{if(value != null){HasTreasureChestInfo = true; treasureChestInfo = value;}}}

		private TextChatPresets textChatPresets;
		public bool HasTextChatPresets{ get; private set; }
		public TextChatPresets TextChatPresets{get{return textChatPresets;} set{if(value != null){HasTextChatPresets = true; textChatPresets = value;}}}

		private InGameConfig inGameConfig;
		public bool HasInGameConfig{ get; private set; }
		public InGameConfig InGameConfig{get{return inGameConfig;} set{if(value != null){HasInGameConfig = true; inGameConfig = value;}}}

		private FirstChargeConfig firstChargeConfig;
		public bool HasFirstChargeConfig{ get; private set; }
		public FirstChargeConfig FirstChargeConfig{get{return firstChargeConfig;} set{if(value != null){HasFirstChargeConfig = true; firstChargeConfig = value;}}}

		private UpgradeChargeConfig upgradeChargeConfig;
		public bool HasUpgradeChargeConfig{ get; private set; }
		public UpgradeChargeConfig UpgradeChargeConfig{get{return upgradeChargeConfig;} set{if(value != null){HasUpgradeChargeConfig = true; upgradeChargeConfig = value;}}}

		private List<AwardConfig> awardConfigList;
		public List<AwardConfig> AwardConfigList{get{return awardConfigList;} set{if(value != null) {awardConfigList = value;}}}

		private List<HintItem> hintItemList;
		public List<HintItem> HintItemList{get{return hintItemList;} set{if(value != null) {hintItemList = value;}}}

		private HintPicUrls hintPicUrls;
		public bool HasHintPicUrls{ get; private set; }
		public HintPicUrls HintPicUrls{get{return hintPicUrls;} set{if(value != null){HasHintPicUrls = true; hintPicUrls = value;}}}

		public byte[] GetProtoBufferBytes()
		{
			ProtoBuffer.ProtoBufferWriter writer = new ProtoBuffer.ProtoBufferWriter();
			// Tag 1 is written unconditionally, unlike every other scalar in this message.
			writer.Write(1, Result);
			if(HasLowestVersion)writer.Write(2, LowestVersion);
			if(HasLatestVersion)writer.Write(3, LatestVersion);
			if(HasBillboard)writer.Write(10, Billboard);
			if(HasReleaseConfig)writer.Write(11, ReleaseConfig);
			// Each element becomes its own tag-12 entry, so three items write tag 12 three times
			// and an empty list writes nothing.
			foreach(AdsItem item in AdsItemList){writer.Write(12, item);}
			if(HasPicurls)writer.Write(13, Picurls);
			if(HasTreasureChestInfo)writer.Write(14, TreasureChestInfo);
			if(HasTextChatPresets)writer.Write(15, TextChatPresets);
			if(HasInGameConfig)writer.Write(16, InGameConfig);
			if(HasFirstChargeConfig)writer.Write(17, FirstChargeConfig);
			if(HasUpgradeChargeConfig)writer.Write(18, UpgradeChargeConfig);
			foreach(AwardConfig item in AwardConfigList){writer.Write(19, item);}
			foreach(HintItem item in HintItemList){writer.Write(20, item);}
			if(HasHintPicUrls)writer.Write(21, HintPicUrls);
			return writer.GetProtoBufferBytes();
		}

		public VersionResult()
		{
			// Serialization, parsing and ToString all use these lists directly, so they must exist
			// first. The setter's null check then keeps them non-null.
			AdsItemList = new List<AdsItem>();
			AwardConfigList = new List<AwardConfig>();
			HintItemList = new List<HintItem>();
		}

		/// <summary>
		/// Chains to the parameterless constructor so the lists exist before Result is set.
		/// </summary>
		public VersionResult(int result) : this()
		{
			Result = result;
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

			// Existing list contents are not cleared, so parsing into an instance that already
			// holds items appends to them.
			ProtoBuffer.ProtoBufferReader reader = new ProtoBuffer.ProtoBufferReader(buffer, offset, size);
			foreach(ProtoBuffer.ProtoBufferObject protoBufferObj in reader.ProtoBufferObjs){
				switch(protoBufferObj.FieldNumber) {
					case 1:
						Result = (int)(((ProtoBuffer.ProtoBufferObject)protoBufferObj).Value);
						break;
					case 2:
						LowestVersion = (int)(((ProtoBuffer.ProtoBufferObject)protoBufferObj).Value);
						break;
					case 3:
						LatestVersion = (int)(((ProtoBuffer.ProtoBufferObject)protoBufferObj).Value);
						break;
					case 10:
						// A fresh instance is assigned before parsing, which raises HasBillboard
						// even if the embedded bytes hold no fields. A repeated tag 10 replaces
						// the earlier message instead of merging with it.
						Billboard = new Billboard();
						// For a nested message, Value is expected to be the raw embedded bytes,
						// which the nested ParseFrom reads in full.
						Billboard.ParseFrom((byte[])(((ProtoBuffer.ProtoBufferObject)protoBufferObj).Value));
						break;
					case 11:
						ReleaseConfig = new ReleaseConfig();
						ReleaseConfig.ParseFrom((byte[])(((ProtoBuffer.ProtoBufferObject)protoBufferObj).Value));
						break;
					case 12:
						// The local variable shadows the type name within this case. Each tag-12
						// object adds one new element, so wire order is kept.
						Assets.Scripts.Communication.Proto.AdsItem AdsItem;
						AdsItem = new AdsItem();
						AdsItem.ParseFrom((byte[])(((ProtoBuffer.ProtoBufferObject)protoBufferObj).Value));
						AdsItemList.Add(AdsItem);
						break;
					case 13:
						Picurls = new PicUrls();
						Picurls.ParseFrom((byte[])(((ProtoBuffer.ProtoBufferObject)protoBufferObj).Value));
						break;
					case 14:
						TreasureChestInfo = new TreasureChestInfo();
						TreasureChestInfo.ParseFrom((byte[])(((ProtoBuffer.ProtoBufferObject)protoBufferObj).Value));
						break;
					case 15:
						TextChatPresets = new TextChatPresets();
						TextChatPresets.ParseFrom((byte[])(((ProtoBuffer.ProtoBufferObject)protoBufferObj).Value));
						break;
					case 16:
						InGameConfig = new InGameConfig();
						InGameConfig.ParseFrom((byte[])(((ProtoBuffer.ProtoBufferObject)protoBufferObj).Value));
						break;
					case 17:
						FirstChargeConfig = new FirstChargeConfig();
						FirstChargeConfig.ParseFrom((byte[])(((ProtoBuffer.ProtoBufferObject)protoBufferObj).Value));
						break;
					case 18:
						UpgradeChargeConfig = new UpgradeChargeConfig();
						UpgradeChargeConfig.ParseFrom((byte[])(((ProtoBuffer.ProtoBufferObject)protoBufferObj).Value));
						break;
					case 19:
						Assets.Scripts.Communication.Proto.AwardConfig AwardConfig;
						AwardConfig = new AwardConfig();
						AwardConfig.ParseFrom((byte[])(((ProtoBuffer.ProtoBufferObject)protoBufferObj).Value));
						AwardConfigList.Add(AwardConfig);
						break;
					case 20:
						Assets.Scripts.Communication.Proto.HintItem HintItem;
						HintItem = new HintItem();
						HintItem.ParseFrom((byte[])(((ProtoBuffer.ProtoBufferObject)protoBufferObj).Value));
						HintItemList.Add(HintItem);
						break;
					case 21:
						HintPicUrls = new HintPicUrls();
						HintPicUrls.ParseFrom((byte[])(((ProtoBuffer.ProtoBufferObject)protoBufferObj).Value));
						break;
					default:
						break;
				}
			}
		}

		public override string ToString()
		{
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			// Result and the three list brackets always appear; the other fields appear only when
			// flagged.
			builder.Append("{");
			builder.Append("Result : " + Result + ",");
			if(HasLowestVersion)builder.Append("LowestVersion : " + LowestVersion + ",");
			if(HasLatestVersion)builder.Append("LatestVersion : " + LatestVersion + ",");
			if(HasBillboard)builder.Append("Billboard : " + Billboard + ",");
			if(HasReleaseConfig)builder.Append("ReleaseConfig : " + ReleaseConfig + ",");
			builder.Append("AdsItemList : [");
			// Elements are separated by commas with none after the last, so items A and B print as
			// [A,B] and an empty list prints [].
			for(int i = 0;i < AdsItemList.Count;i++) {
				if(i == AdsItemList.Count - 1) {
					builder.Append(AdsItemList[i]);
				} else {
					builder.Append(AdsItemList[i] + ",");
				}
			}
			builder.Append("],");
			if(HasPicurls)builder.Append("Picurls : " + Picurls + ",");
			if(HasTreasureChestInfo)builder.Append("TreasureChestInfo : " + TreasureChestInfo + ",");
			if(HasTextChatPresets)builder.Append("TextChatPresets : " + TextChatPresets + ",");
			if(HasInGameConfig)builder.Append("InGameConfig : " + InGameConfig + ",");
			if(HasFirstChargeConfig)builder.Append("FirstChargeConfig : " + FirstChargeConfig + ",");
			if(HasUpgradeChargeConfig)builder.Append("UpgradeChargeConfig : " + UpgradeChargeConfig + ",");
			builder.Append("AwardConfigList : [");
			for(int i = 0;i < AwardConfigList.Count;i++) {
				if(i == AwardConfigList.Count - 1) {
					builder.Append(AwardConfigList[i]);
				} else {
					builder.Append(AwardConfigList[i] + ",");
				}
			}
			builder.Append("],");
			builder.Append("HintItemList : [");
			for(int i = 0;i < HintItemList.Count;i++) {
				if(i == HintItemList.Count - 1) {
					builder.Append(HintItemList[i]);
				} else {
					builder.Append(HintItemList[i] + ",");
				}
			}
			builder.Append("],");
			// HintPicUrls is the last field and has no trailing comma. When it is absent, the
			// output ends with "],}".
			if(HasHintPicUrls)builder.Append("HintPicUrls : " + HintPicUrls);
			builder.Append("}");
			return builder.ToString();
		}

	}
}
