/*
 * Card ranks with 2 to ace as 2 to 14, plus three higher values with gaps.
 */
using ProtoBuffer;

namespace Assets.Scripts.Communication.Proto {
public enum PokerNumType : int
{
	NULL_NUM = 0,
	p2 = 2,
	p3 = 3,
	p4 = 4,
	p5 = 5,
	p6 = 6,
	p7 = 7,
	p8 = 8,
	p9 = 9,
	p10 = 10,
	pJ = 11,
	pQ = 12,
	pK = 13,
	pA = 14,
	pHost = 15,
	pX = 20,
	pD = 21
}}
