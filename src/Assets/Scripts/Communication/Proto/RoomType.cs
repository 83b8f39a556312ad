namespace Assets.Scripts.Communication.Proto
{
	/// <summary>
	/// Room.Type. Types 1 (a room of tables) and 2 (a match room) are read as plain numbers.
	/// </summary>
	public enum RoomType : int
	{
		Friendroom = 3
	}
}
