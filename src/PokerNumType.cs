/*
 * Card ranks with 2 to ace as 2 to 14, then higher special values.
 */
using ProtoBuffer;

public enum PokerNumType : int
{
	NULL_NUM = 0,
	P2 = 2,
	P3 = 3,
	P4 = 4,
	P5 = 5,
	P6 = 6,
	P7 = 7,
	P8 = 8,
	P9 = 9,
	P10 = 10,
	PJ = 11,
	PQ = 12,
	PK = 13,
	PA = 14,
	PHOST = 15,
	PX = 20,
	PD = 21
}
