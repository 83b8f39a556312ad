/*
 * Sorts cards by ascending rank (NumType), ignoring suit, so matchers can compare neighbouring
 * cards.
 */
using System.Collections.Generic;

namespace Guandan
{
	/// <summary>
	/// 根据牌的值排序
	/// </summary>
	public class SortByNumType : IComparer<Poker>
	{
		public int Compare (Poker p1, Poker p2)
		{
			// Equal ranks compare as 0, so List.Sort leaves their order unspecified.
			return (int)p1.NumType - (int)p2.NumType;
		}
	}
}
