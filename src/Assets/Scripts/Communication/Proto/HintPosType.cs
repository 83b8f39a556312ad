namespace Assets.Scripts.Communication.Proto
{
	/// <summary>
	/// HintItem.Pos: where the hint shows. Position 1, the launch screen ad, is read as a plain number.
	/// </summary>
	public enum HintPosType : int
	{
		MIDDLE_LEFT = 2
	}
}
