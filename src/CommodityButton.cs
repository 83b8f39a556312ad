using UnityEngine;
using Assets.Scripts.Communication.Proto;

/// <summary>
/// Shows one commodity, such as the desk item worn; null shows nothing.
/// </summary>
public class CommodityButton : MonoBehaviour {
	public Commodity Commodity;
	public UISprite SprCommodity;
	public UILabel LblName;

	public void SetAndRefresh(Commodity commodity) {
		Commodity = commodity;
		SprCommodity.enabled = commodity != null;
		if(commodity != null)
			SprCommodity.spriteName = commodity.OriSpriteName();
		LblName.text = commodity != null ? commodity.DisplayName : string.Empty;
	}
}
