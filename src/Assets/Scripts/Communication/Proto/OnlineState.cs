/*
 * Presence levels for a user: offline, online, or in a game.
 */
namespace Assets.Scripts.Communication.Proto
{
	public enum OnlineState
	{
		Offline = 0,
		Online = 1,
		Playing = 2
	}
}
