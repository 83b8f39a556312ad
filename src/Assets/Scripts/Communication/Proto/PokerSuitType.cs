/*
 * Card suits numbered 1 to 4, with 0 meaning no suit.
 */
using ProtoBuffer;

namespace Assets.Scripts.Communication.Proto {
public enum PokerSuitType : int
{
	NULL_SUIT = 0,
	SPADE = 1,
	CLUB = 2,
	DIAMOND = 3,
	HEART = 4
}}
