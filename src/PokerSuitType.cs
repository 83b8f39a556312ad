/*
 * Suits numbered 1 to 4, with 0 used for jokers.
 */
using ProtoBuffer;

public enum PokerSuitType : int
{
	JOKER = 0,
	SPADE = 1,
	CLUB = 2,
	DIAMOND = 3,
	HEART = 4
}
