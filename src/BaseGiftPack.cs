/*
 * Gift packs that, once opened, show each currency through GiftPanel and pop each item, merging
 * items into the local bag by name.
 */
using Assets.Scripts.Communication.Proto;
using Evterel.Math;
using UnityEngine;

public class BaseGiftPack : MonoBehaviour {
	protected virtual void OnClick() {
		CancelInvoke();
		// Removing the collider stops a second click from opening the pack again.
		Destroy(collider);
	}

	public static void PopGiftPacks(Gift gift, Vector3 worldPos = new Vector3()) {
		if (GiftPanel.Instance) {
			for (int i = 0; i < gift.CurrenyList.Count; i++) {
				Currency currency = gift.CurrenyList[i];
				GiftPanel.Instance.ShowACurrencyGift(currency, i * 0.5f);
			}
		}

		foreach (var bagItem in gift.ItemList) {
			var bagItem1 = bagItem;
			Commodity item = CommonData.CommodityList.Find(x => x.Name == bagItem1.Name);
			if (item == null)
				continue;
			//弹出一个物品
			ItemGift.PopAItemGift(worldPos, -200f, item, ItemGift.MY_FIGURE_POS);
			BagItem myItem = CommonData.MyBag.ItemList.Find(x => x.Name == bagItem1.Name);
			// Unknown names add the gift's own entry; known names only raise the existing count.
			if (myItem == null) {
				CommonData.MyBag.ItemList.Add(bagItem);
			} else {
				myItem.Count += bagItem.Count;
			}

		}
	}
}
