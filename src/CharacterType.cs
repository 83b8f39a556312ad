/*
 * Participant roles; the values do not follow declaration order, since Watcher is 2.
 */
using ProtoBuffer;

public enum CharacterType : int
{
	Player = 1,
	Presenter = 3,
	Watcher = 2
}
