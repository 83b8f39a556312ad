namespace Assets.Scripts.Communication.Proto
{
	/// <summary>
	/// Values of a seated user's User.Ready and User.TempLeave during play.
	/// </summary>
	public static class RoomerState
	{
		/// <summary>
		/// User.Ready once a round runs: not the "ready" value 1, so everyone readies again after the round.
		/// </summary>
		public enum Playing : int
		{
			OK = 0
		}

		/// <summary>
		/// User.TempLeave: 1 means away.
		/// </summary>
		public enum TempLeaveState : int
		{
			OnBack = 0
		}
	}
}
