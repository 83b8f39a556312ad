namespace Assets.Scripts.Communication.Proto
{
	/// <summary>
	/// HintItem.Type: what a click on the hint does.
	/// </summary>
	public enum HintItemAction : int
	{
		Web = 1,
		Prepayment = 2,
		Commodity = 3,
		WxInvite = 4,
		Shop = 5
	}
}
