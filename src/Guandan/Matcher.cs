using System.Collections.Generic;

namespace Guandan
{
	/// <summary>
	/// 牌型匹配器
	/// </summary>
	public class Matcher
	{
		/// <summary>
		/// 排序
		/// </summary>
		private static SortByNumType sortByNumType = new SortByNumType ();

		/// <summary>
		/// 是否单张牌
		/// </summary>
		/// <returns><c>true</c>, if a was matched, <c>false</c> otherwise.</returns>
		/// <param name="pokers">Pokers.</param>
		public static bool MatchA (List<Poker> pokers)
		{
			// Any single card qualifies, including a joker or a wildcard, because only the count
			// is checked.
			return (pokers.Count == 1);
		}

		/// <summary>
		/// 是否对子牌
		/// </summary>
		/// <returns><c>true</c>, if aa was matched, <c>false</c> otherwise.</returns>
		/// <param name="pokerList">Poker list.</param>
		public static bool MatchAA (List<Poker> pokerList, PokerNumType host)
		{
			// Every matcher works on a copy so that removing wildcards and sorting never changes
			// the caller's list.
			var pokers = new List<Poker> (pokerList);
			// 牌数不相同
			if (pokers.Count != 2) {
				return false;
			}

			// 逢人配的数量
			int hostCount = GetHeartHostCardCount (pokers, host);
			// 去除所有逢人配
			if (hostCount != 0) {
				// After removal, pokers holds only the natural cards, so its count is 2 minus
				// hostCount.
				RemoveAllHeartHostCard (pokers, host);
			}

			switch (hostCount) {
			// 没有逢人配
			case 0:
			    // The count check is repeated, but with no wildcards the list still has exactly
			    // two cards here.
			    return pokers.Count == 2 && pokers[0].NumType == pokers[1].NumType;
			// 1张逢人配
			case 1:
				// One wildcard pairs with any remaining card except a joker, so it cannot stand in
				// for a small or big joker.
				return pokers [0].NumType != PokerNumType.PX && pokers [0].NumType != PokerNumType.PD;
			// 2张逢人配
			case 2:
				// Two wildcards make a pair by themselves, such as two heart level cards.
				return true;
			}

			// Only reached when hostCount is above 2, which the count check already rules out.
			return false;
		}

		/// <summary>
		/// 是否两连三张
		/// </summary>
		/// <returns><c>true</c>, if a a a b b b was matched, <c>false</c> otherwise.</returns>
		/// <param name="pokerList">Poker list.</param>
		public static bool MatchAAABBB (List<Poker> pokerList, PokerNumType host)
		{
			var pokers = new List<Poker> (pokerList);
			// 牌数不相同
			if (pokers.Count != 6) {
				return false;
			}

			// 包含大小王
			foreach (Poker poker in pokerList) {
				// Jokers are rejected on the full input before wildcard removal, so a joker can
				// never be part of a run of triples.
				if (poker.IsJoker) {
					return false;
				}
			}

			// 逢人配的数量
			int hostCount = GetHeartHostCardCount (pokers, host);
			// 去除所有逢人配
			if (hostCount != 0) {
				RemoveAllHeartHostCard (pokers, host);
			}

			// 排列牌
			pokers.Sort (sortByNumType);

			// The wildcard count is at most 6, but only cases 0 to 2 are accepted, so three or
			// more wildcards never match here.
			switch (hostCount) {
			// 没有逢人配
			case 0:
				// 2,2,2,A,A,A
				if (pokers [0].NumType == PokerNumType.P2 &&
				    pokers [1].NumType == PokerNumType.P2 &&
				    pokers [2].NumType == PokerNumType.P2 &&
				    pokers [3].NumType == PokerNumType.PA &&
				    pokers [4].NumType == PokerNumType.PA &&
				    pokers [5].NumType == PokerNumType.PA) {
					// The ace counts low here, so 222AAA is accepted as a run even though A sorts
					// above 2.
					return true;
				}

				// This relies on the NumType values being consecutive integers; for example 333
				// then 444 gives index 2 equal to index 3 minus 1.
				if (pokers [0].NumType == pokers [1].NumType &&
				   pokers [1].NumType == pokers [2].NumType &&
				   pokers [2].NumType == pokers [3].NumType - 1 &&
				   pokers [3].NumType == pokers [4].NumType &&
				   pokers [4].NumType == pokers [5].NumType) {
					return true;
				}
				return false;

				// 1张逢人配
			case 1:
				// One wildcard leaves five natural cards, which must form three of one rank and
				// two of the next.
				return MatchAAABB (pokers);

				// 2张逢人配
			case 2:
				// Two wildcards leave four natural cards, which must be either three and one or
				// two and two of adjacent ranks.
				return MatchAAAB (pokers) || MatchAABB (pokers);
			}
			return false;
		}

		/// <summary>
		/// 是否三带二
		/// </summary>
		/// <returns><c>true</c>, if aaaxx was matched, <c>false</c> otherwise.</returns>
		/// <param name="pokerList">Poker list.</param>
		public static bool MatchAAAXX (List<Poker> pokerList, PokerNumType host)
		{
			var pokers = new List<Poker> (pokerList);
			// 牌数不相同
			if (pokers.Count != 5) {
				return false;
			}

			// 逢人配的数量
			int hostCount = GetHeartHostCardCount (pokers, host);
			// 去除所有逢人配
			if (hostCount != 0) {
				RemoveAllHeartHostCard (pokers, host);
			}

			// 排列牌
			pokers.Sort (sortByNumType);

			switch (hostCount) {
			// 没有逢人配
			case 0:
				// After sorting, a full house is either xxx yy or xx yyy; the inequality keeps
				// five of a kind from matching.
				return (pokers [0].NumType == pokers [1].NumType &&
					pokers [3].NumType == pokers [4].NumType &&
					((pokers [2].NumType == pokers [0].NumType && pokers [2].NumType != pokers [3].NumType) ||
						(pokers [2].NumType == pokers [4].NumType && pokers [1].NumType != pokers [2].NumType)));
			// One wildcard with four natural cards: either a triple plus one card, or two pairs.
			case 1:
				return MatchAAAX (pokers) || MatchAAXX (pokers);

	        // 2张逢人配
			case 2:
				// Two wildcards with three natural cards: either a natural triple, where the
				// wildcards form the pair, or a pair plus one card.
				return (MatchAAA (pokers, host) || MatchAAX (pokers));
			}
			return false;
		}

		/// <summary>
		/// 是否三连对
		/// </summary>
		/// <returns><c>true</c>, if a a b b c c was matched, <c>false</c> otherwise.</returns>
		/// <param name="pokerList">Poker list.</param>
		public static bool MatchAABBCC (List<Poker> pokerList, PokerNumType host)
		{
			var pokers = new List<Poker> (pokerList);
			// 牌数不相同
			if (pokers.Count != 6) {
				return false;
			}

			// 包含大小王
			foreach (Poker poker in pokerList) {
				if (poker.IsJoker) {
					return false;
				}
			}

			// 逢人配的数量
			int hostCount = GetHeartHostCardCount (pokers, host);
			// 去除所有逢人配
			if (hostCount != 0) {
				RemoveAllHeartHostCard (pokers, host);
			}

			// 排列牌
			pokers.Sort (sortByNumType);

			switch (hostCount) {
			// 没有逢人配
			case 0:
				// After sorting, the three pairs must sit at positions 0-1, 2-3 and 4-5 with rank
				// steps of one, as in 223344.
				if (pokers[0].NumType == pokers[1].NumType && 
					pokers[2].NumType == pokers[3].NumType &&
					pokers[4].NumType == pokers[5].NumType) {
					if (pokers[1].NumType + 1 == pokers[2].NumType && 
						pokers[3].NumType + 1 == pokers[4].NumType) { // 连牌的话
						return true;
					} else if(pokers [0].NumType == PokerNumType.P2 &&
						pokers[2].NumType == PokerNumType.P3 &&
						pokers[4].NumType == PokerNumType.PA) {  // 带A的连牌 特例处理
						// This is the low-ace run of pairs AA2233; the ace sorts last, so it is
						// checked as its own pattern.
						return true;
					}
				}
				return false;
			case 1:
			    // One wildcard leaves five natural cards, and the missing pair partner may be the
			    // lowest or the middle rank.
			    return MatchABBCC (pokers) || MatchAABCC (pokers);

				// 2张逢人配
			case 2:
			    // Two wildcards leave four natural cards, and the two gaps can fall on any two
			    // positions of the three pairs.
			    return MatchAABB (pokers) || MatchAACC (pokers) || MatchABCC (pokers) || MatchABBC (pokers);
			}
			return false;
		}

		/// <summary>
		/// 判断是否是三张相同的牌
		/// </summary>
		/// <returns><c>true</c>, if aaa was matched, <c>false</c> otherwise.</returns>
		/// <param name="pokerList">Poker list.</param>
		public static bool MatchAAA (List<Poker> pokerList, PokerNumType host)
		{
			var pokers = new List<Poker> (pokerList);
			// 牌数不相同
			if (pokers.Count != 3) {
				return false;
			}

			// 包含大小王
			foreach (Poker poker in pokerList) {
				if (poker.IsJoker) {
					return false;
				}
			}

			// 逢人配的数量
			int hostCount = GetHeartHostCardCount (pokers, host);
			// 去除所有逢人配
			if (hostCount != 0) {
				RemoveAllHeartHostCard (pokers, host);
			}

			switch (hostCount) {
			// 没有逢人配
			case 0:
				if (pokers [0].NumType == pokers [1].NumType && 
					pokers [1].NumType == pokers [2].NumType) {
					// A natural triple must have the same rank three times over; jokers were
					// already ruled out above.
					return true;
				}
				return false;
				// 1张逢人配
			case 1:
				// One wildcard leaves two cards that must form a natural pair.
				return MatchAA (pokers, host);

				// 2张逢人配
			case 2:
				// Two wildcards leave one card, which completes the triple with any rank.
				return MatchA (pokers);
			}
			return false;
		}

		/// <summary>
		/// 是否顺牌
		/// </summary>
		/// <returns><c>true</c>, if abcde was matched, <c>false</c> otherwise.</returns>
		/// <param name="pokerList">Poker list.</param>
		public static bool MatchABCDE (List<Poker> pokerList, PokerNumType host)
		{
			var pokers = new List<Poker> (pokerList);
			// 牌数不相同
			if (pokers.Count != 5) {
				return false;
			}

			// 逢人配的数量
			int hostCount = GetHeartHostCardCount (pokers, host);
			// 去除所有逢人配
			if (hostCount != 0) {
				RemoveAllHeartHostCard (pokers, host);
			}

			// 排列牌
			pokers.Sort (sortByNumType);

			switch (hostCount) {
			// 没有逢人配
			case 0:
				if (pokers [0].NumType == PokerNumType.P2 &&
					pokers [1].NumType == PokerNumType.P3 &&
					pokers [2].NumType == PokerNumType.P4 &&
					pokers [3].NumType == PokerNumType.P5 &&
					pokers [4].NumType == PokerNumType.PA) {
					// This is the low-ace straight A2345.
					return true;
				}

				// A natural straight needs five consecutive ranks, so any duplicate rank fails it.
				if (pokers [0].NumType == pokers [1].NumType - 1 &&
				   pokers [1].NumType == pokers [2].NumType - 1 &&
				   pokers [2].NumType == pokers [3].NumType - 1 &&
				   pokers [3].NumType == pokers [4].NumType - 1) {
					return true;
				}
				return false;
				// 1张逢人配
			case 1:
				// One wildcard leaves four natural cards, and it fills either a gap or one end.
				return MatchABCDE_X (pokers);

				// 2张逢人配
			case 2:
				// Two wildcards leave three natural cards, and they fill any two missing
				// positions.
				return MatchABCDE_XX (pokers);
			}
			return false;
		}

		/// <summary>
		/// 是否是同花顺
		/// </summary>
		/// <returns><c>true</c>, if super abcd e was matched, <c>false</c> otherwise.</returns>
		/// <param name="pokerList">Poker list.</param>
		public static bool MatchSuperABCDE (List<Poker> pokerList, PokerNumType host)
		{
			var pokers = new List<Poker> (pokerList);
			// 牌数不相同
			if (pokers.Count != 5) {
				return false;
			}

			// 逢人配的数量
			int hostCount = GetHeartHostCardCount (pokers, host);
			// 去除所有逢人配
			if (hostCount != 0) {
				RemoveAllHeartHostCard (pokers, host);
			}

			// Suit is checked only on the natural cards, so wildcards may stand in for any suit.
			for (int i = 1; i < pokers.Count; i++) {
				if (pokers [0].SuitType != pokers [i].SuitType) {
					return false;
				}
			}
			// The full original list is passed on so that the straight check can count and remove
			// the wildcards itself.
			return MatchABCDE (pokerList, host);
		}

		/// <summary>
		/// 是否是四张相同的牌
		/// </summary>
		/// <returns><c>true</c>, if aaaa was matched, <c>false</c> otherwise.</returns>
		/// <param name="pokerList">Poker list.</param>
		public static bool MatchAAAA (List<Poker> pokerList, PokerNumType host)
		{
			// There is no upper bound on the count, so bombs of five or more cards of one rank
			// also match.
			var pokers = new List<Poker> (pokerList);
			// 牌数不足
			if (pokers.Count < 4) {
				return false;
			}

			// 包含大小王
			foreach (Poker poker in pokerList) {
				if (poker.IsJoker) {
					return false;
				}
			}

			// 逢人配的数量
			int hostCount = GetHeartHostCardCount (pokers, host);
			// 去除所有逢人配
			if (hostCount != 0) {
				RemoveAllHeartHostCard (pokers, host);
			}

			// If every card is a wildcard, pokers is empty and the loop accepts, so four or more
			// heart level cards count as a bomb.
			for (int i = 0; i < pokers.Count; i++) {
				if (pokers [0].NumType != pokers [i].NumType) {
					return false;
				}
				// This rejects ranks with a NumType value above 16; with jokers already excluded,
				// this bounds the ranks accepted for a bomb.
				if ((int)pokers [i].NumType > 16) {
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// 匹配 AABCC
		/// </summary>
		/// <returns><c>true</c>, if aa b CC was matched, <c>false</c> otherwise.</returns>
		/// <param name="pokerList">Poker list.</param>
		public static bool MatchAABCC (List<Poker> pokerList)
		{
			var pokers = new List<Poker> (pokerList);
			// 牌数不相同
			if (pokers.Count != 5) {
				return false;
			}

			// 排序
			pokers.Sort (sortByNumType);

			// 2 3 3 A A
			var isSpecial = pokers [0].NumType == PokerNumType.P2 &&
				pokers [1].NumType == PokerNumType.P3 &&
				pokers [2].NumType == PokerNumType.P3 &&
				pokers [3].NumType == PokerNumType.PA &&
				pokers [4].NumType == PokerNumType.PA;
			// The low-ace form AA233 is matched when one wildcard fills the 2.
			if (isSpecial)
				return true;

			// 2 2 3 4 4
			if (pokers [0].NumType == pokers [1].NumType &&
				pokers [3].NumType == pokers [4].NumType &&
				pokers [1].NumType == pokers [2].NumType - 1 &&
				pokers [2].NumType == pokers [3].NumType - 1)
				return true;

			return false;
		}

		/// <summary>
		/// 匹配 AACC
		/// </summary>
		/// <returns><c>true</c>, if aacc was matched, <c>false</c> otherwise.</returns>
		/// <param name="pokerList">Poker list.</param>
		public static bool MatchAACC (List<Poker> pokerList)
		{
			var pokers = new List<Poker> (pokerList);
			// 牌数不相同
			if (pokers.Count != 4) {
				return false;
			}

			// 排序
			pokers.Sort (sortByNumType);

			// 3 3 A A
			var isSpecial = pokers [0].NumType == PokerNumType.P3 &&
				pokers [1].NumType == PokerNumType.P3 &&
				pokers [2].NumType == PokerNumType.PA &&
				pokers [3].NumType == PokerNumType.PA;
			// This is AA33 with a wildcard pair standing in for the 2s.
			if (isSpecial)
				return true;

			// 2 2 4 4
			if (pokers [0].NumType == pokers [1].NumType &&
				pokers [2].NumType == pokers [3].NumType &&
				pokers [1].NumType == pokers [2].NumType - 2) {
				return true;
			}

			return false;
		}

		/// <summary>
		/// 匹配 AAX
		/// </summary>
		/// <returns><c>true</c>, if aa x was matched, <c>false</c> otherwise.</returns>
		/// <param name="pokerList">Poker list.</param>
		public static bool MatchAAX (List<Poker> pokerList)
		{
			var pokers = new List<Poker> (pokerList);
			// 牌数不相同
			if (pokers.Count != 3) {
				return false;
			}

			// 排序
			pokers.Sort (sortByNumType);

			// 2 2 x
			var isSpecial = (pokers [0].NumType == pokers [1].NumType &&
				pokers [1].NumType != pokers [2].NumType && !pokers [2].IsJoker);
			if (isSpecial)
				return true;

			// x 2 2
			isSpecial = !pokers [0].IsJoker &&
				pokers [0].NumType != pokers [1].NumType &&
				pokers [1].NumType == pokers [2].NumType;
			if (isSpecial)
				return true;

			return false;
		}

		/// <summary>
		/// 匹配 ABBC
		/// </summary>
		/// <returns><c>true</c>, if abbc was matched, <c>false</c> otherwise.</returns>
		/// <param name="pokerList">Poker list.</param>
		public static bool MatchABBC (List<Poker> pokerList)
		{
			var pokers = new List<Poker> (pokerList);
			// 牌数不相同
			if (pokers.Count != 4) {
				return false;
			}

			// 排序
			pokers.Sort (sortByNumType);

			// 2 2 3 A
			var isSpecial = pokers [0].NumType == PokerNumType.P2 &&
				pokers [1].NumType == PokerNumType.P2 &&
				pokers [2].NumType == PokerNumType.P3 &&
				pokers [3].NumType == PokerNumType.PA;
			if (isSpecial)
				return true;

			// For example 3445 lets two wildcards complete the outer pairs.
			if (pokers [0].NumType == pokers [1].NumType - 1 &&
				pokers [1].NumType == pokers [2].NumType &&
				pokers [2].NumType == pokers [3].NumType - 1)
				return true;

			return false;
		}

		/// <summary>
		/// 匹配 ABCC
		/// </summary>
		/// <returns><c>true</c>, if abcc was matched, <c>false</c> otherwise.</returns>
		/// <param name="pokerList">Poker list.</param>
		public static bool MatchABCC(List<Poker> pokerList)
		{
			var pokers = new List<Poker> (pokerList);
			// 牌数不相同
			if (pokers.Count != 4) {
			    return false;
			}

			// 排序
			pokers.Sort (sortByNumType);

			// 2 3 A A, 2 3 3 A
			var isSpecial = pokers [0].NumType == PokerNumType.P2 &&
				pokers [1].NumType == PokerNumType.P3 &&
				(pokers [2].NumType == PokerNumType.PA || pokers [2].NumType == PokerNumType.P3) &&
				pokers [3].NumType == PokerNumType.PA;
			if (isSpecial)
				return true;

			// 2 3 4 4
			// 2 2 3 4
			if ((pokers [0].NumType == pokers [1].NumType - 1 &&
			    pokers [1].NumType == pokers [2].NumType - 1 &&
			    pokers [2].NumType == pokers [3].NumType) ||

			    (pokers [0].NumType == pokers [1].NumType &&
			    pokers [1].NumType == pokers [2].NumType - 1 &&
			    pokers [2].NumType == pokers [3].NumType - 1))
				return true;

			return false;
		}

		/// <summary>
		/// 匹配 A B C D E X
		/// </summary>
		/// <returns><c>true</c>, if abcd e x was matched, <c>false</c> otherwise.</returns>
		/// <param name="pokerList">Poker list.</param>
		public static bool MatchABCDE_X(List<Poker> pokerList)
		{
			var pokers = new List<Poker> (pokerList);
			// 牌数不相同
			if (pokers.Count != 4) {
			    return false;
			}

			// 排序
			pokers.Sort (sortByNumType);

			// 3 4 5 A
			var isSpecial = pokers [0].NumType == PokerNumType.P3 &&
				pokers [1].NumType == PokerNumType.P4 &&
				pokers [2].NumType == PokerNumType.P5 &&
				pokers [3].NumType == PokerNumType.PA;
			if (isSpecial)
				return true;

			// 2 4 5 A
			isSpecial = pokers [0].NumType == PokerNumType.P2 &&
				pokers [1].NumType == PokerNumType.P4 &&
				pokers [2].NumType == PokerNumType.P5 &&
				pokers [3].NumType == PokerNumType.PA;
			if (isSpecial)
				return true;

			// 2 3 5 A
			isSpecial = pokers [0].NumType == PokerNumType.P2 &&
				pokers [1].NumType == PokerNumType.P3 &&
				pokers [2].NumType == PokerNumType.P5 &&
				pokers [3].NumType == PokerNumType.PA;
			if (isSpecial)
				return true;

			// 2 3 4 A
			isSpecial = pokers [0].NumType == PokerNumType.P2 &&
				pokers [1].NumType == PokerNumType.P3 &&
				pokers [2].NumType == PokerNumType.P4 &&
				pokers [3].NumType == PokerNumType.PA;
			if (isSpecial)
				return true;

			// 2 3 4 5 x
			if (pokers [0].NumType == pokers [1].NumType - 1 &&
			   pokers [1].NumType == pokers [2].NumType - 1 &&
			   pokers [2].NumType == pokers [3].NumType - 1)
				return true;

			// 2 x 4 5 6
			if (pokers [0].NumType == pokers [1].NumType - 2 &&
			   pokers [1].NumType == pokers [2].NumType - 1 &&
			   pokers [2].NumType == pokers [3].NumType - 1)
				return true;

			// 2 3 4 x 6
			if (pokers [0].NumType == pokers [1].NumType - 1 &&
			   pokers [1].NumType == pokers [2].NumType - 1 &&
			    pokers [2].NumType == pokers [3].NumType - 2)
				return true;

			// 2 3 x 5 6
			if (pokers [0].NumType == pokers [1].NumType - 1 &&
			    pokers [1].NumType == pokers [2].NumType - 2 &&
			    pokers [2].NumType == pokers [3].NumType - 1)
				return true;		
			return false;
		}		

		/// <summary>
		/// 匹配 ABCDE XX
		/// </summary>
		/// <returns><c>true</c>, if A B CD E x x was matched, <c>false</c> otherwise.</returns>
		/// <param name="pokerList">Poker list.</param>
		public static bool MatchABCDE_XX(List<Poker> pokerList)
		{
			var pokers = new List<Poker> (pokerList);
			// 牌数不相同
			if (pokers.Count != 3) {
			    return false;
			}

			// 排序
			pokers.Sort (sortByNumType);

			// 2 3 A
			var isSpecial = pokers [0].NumType == PokerNumType.P2 &&
				pokers [1].NumType == PokerNumType.P3 &&
				pokers [2].NumType == PokerNumType.PA;
			if (isSpecial)
				return true;

			// 2 4 A
			isSpecial = pokers [0].NumType == PokerNumType.P2 &&
				pokers [1].NumType == PokerNumType.P4 &&
				pokers [2].NumType == PokerNumType.PA;
			if (isSpecial)
				return true;

			// 2 5 A
			isSpecial = pokers [0].NumType == PokerNumType.P2 &&
				pokers [1].NumType == PokerNumType.P5 &&
				pokers [2].NumType == PokerNumType.PA;
			if (isSpecial)
				return true;

			// 3 4 A
			isSpecial = pokers [0].NumType == PokerNumType.P3 &&
				pokers [1].NumType == PokerNumType.P4 &&
				pokers [2].NumType == PokerNumType.PA;
			if (isSpecial)
				return true;

			// 3 5 A
			isSpecial = pokers [0].NumType == PokerNumType.P3 &&
				pokers [1].NumType == PokerNumType.P5 &&
				pokers [2].NumType == PokerNumType.PA;
			if (isSpecial)
				return true;

			// 4 5 A
			isSpecial = pokers [0].NumType == PokerNumType.P4 &&
				pokers [1].NumType == PokerNumType.P5 &&
				pokers [2].NumType == PokerNumType.PA;
			if (isSpecial)
				return true;

			// 2 3 4
			if (pokers [0].NumType == pokers [1].NumType - 1 &&
			    pokers [1].NumType == pokers [2].NumType - 1)
				return true;

			// 2 3 x 5
			if (pokers [0].NumType == pokers [1].NumType - 1 &&
				pokers [1].NumType == pokers [2].NumType - 2)
				return true;

			// 2 x 4 5
			if (pokers [0].NumType == pokers [1].NumType - 2 &&
			    pokers [1].NumType == pokers [2].NumType - 1)
				return true;

			// 2 x 4 x 6
			if (pokers [0].NumType == pokers [1].NumType - 2 &&
			    pokers [1].NumType == pokers [2].NumType - 2)
				return true;

			// 2 x x 5 6
			if (pokers [0].NumType == pokers [1].NumType - 3 &&
			    pokers [1].NumType == pokers [2].NumType - 1)
				return true;

			// 2 3 x x 6
			if (pokers [0].NumType == pokers [1].NumType - 1 &&
			    pokers [1].NumType == pokers [2].NumType - 3)
				return true;

			return false;
		}

		/// <summary>
		/// 是否 AABB
		/// </summary>
		/// <returns><c>true</c>, if aabb was matched, <c>false</c> otherwise.</returns>
		/// <param name="pokerList">Poker list.</param>
		public static bool MatchAABB(List<Poker> pokerList)
		{
			var pokers = new List<Poker> (pokerList);
			// 牌数不相同
			if (pokers.Count != 4) {
			    return false;
			}

			// 排序
			pokers.Sort (sortByNumType);

			// 特殊情况
			if (pokers [0].NumType == PokerNumType.P2 &&
				pokers [1].NumType == PokerNumType.P2 &&
				pokers [2].NumType == PokerNumType.PA &&
				pokers [3].NumType == PokerNumType.PA)
				return true;

			// 2 2 3 3
			if (pokers [0].NumType == pokers [1].NumType &&
				pokers [1].NumType == pokers [2].NumType - 1 &&
				pokers [2].NumType == pokers [3].NumType)
				return true;

			return false;
		}

		/// <summary>
		/// 匹配 AAXX
		/// </summary>
		/// <returns><c>true</c>, if aaxx was matched, <c>false</c> otherwise.</returns>
		/// <param name="pokerList">Poker list.</param>
		public static bool MatchAAXX(List<Poker> pokerList)
		{
			var pokers = new List<Poker> (pokerList);
			// 牌数不相同
			if (pokers.Count != 4) {
			    return false;
			}

			// A small and big joker together cannot both be paired, because a wildcard cannot
			// stand in for a joker.
			foreach (Poker poker in pokerList) {
				if (poker.NumType == PokerNumType.PD) {
					foreach (Poker poker2 in pokerList) {
						if (poker2.NumType == PokerNumType.PX) {
							return false;
						}
					}
				}
			}

			// 排序
			pokers.Sort (sortByNumType);

			// 2 2 x x
			if (pokers [0].NumType == pokers [1].NumType &&
				pokers [1].NumType != pokers [2].NumType &&
				pokers [2].NumType == pokers [3].NumType)
				return true;

			return false;
		}

		/// <summary>
		/// 匹配 AAABB
		/// </summary>
		/// <returns><c>true</c>, if aaabb was matched, <c>false</c> otherwise.</returns>
		/// <param name="pokerList">Poker list.</param>
		public static bool MatchAAABB(List<Poker> pokerList)
		{
			var pokers = new List<Poker> (pokerList);
			// 牌数不相同
			if (pokers.Count != 5) {
			    return false;
			}

			// 排序
			pokers.Sort (sortByNumType);

			// 特殊情况
			if (pokers [0].NumType == PokerNumType.P2 &&
				pokers [1].NumType == PokerNumType.P2 &&
				pokers [2].NumType == PokerNumType.PA &&
				pokers [3].NumType == PokerNumType.PA &&
				pokers [4].NumType == PokerNumType.PA)
				return true;

			// 特殊情况
			if (pokers [0].NumType == PokerNumType.P2 &&
				pokers [1].NumType == PokerNumType.P2 &&
				pokers [2].NumType == PokerNumType.P2 &&
				pokers [3].NumType == PokerNumType.PA &&
				pokers [4].NumType == PokerNumType.PA)
				return true;

			// 2 2 2 3 3
			if (pokers [0].NumType == pokers [1].NumType &&
			   pokers [1].NumType == pokers [2].NumType &&
			    pokers [2].NumType == pokers [3].NumType - 1 &&
			    pokers [3].NumType == pokers [4].NumType)
				return true;

			// 2 2 3 3 3
			if (pokers [0].NumType == pokers [1].NumType &&
			   pokers [1].NumType == pokers [2].NumType - 1 &&
			   pokers [2].NumType == pokers [3].NumType &&
			   pokers [3].NumType == pokers [4].NumType)
				return true;

			return false;
		}

		/// <summary>
		/// 匹配 AAAX
		/// </summary>
		/// <returns><c>true</c>, if aaax was matched, <c>false</c> otherwise.</returns>
		/// <param name="pokerList">Poker list.</param>
		public static bool MatchAAAX(List<Poker> pokerList)
		{
			var pokers = new List<Poker> (pokerList);
			// 牌数不相同
			if (pokers.Count != 4) {
			    return false;
			}

			// 排序
			pokers.Sort (sortByNumType);

			// 2 2 2 x
			if (pokers[0].NumType == pokers[1].NumType &&
			    pokers[1].NumType == pokers[2].NumType &&
			    pokers[2].NumType != pokers[3].NumType &&
			    !pokers[3].IsJoker)
				return true;

			// x 2 2 2
			if (!pokers[0].IsJoker &&
			    pokers[0].NumType != pokers[1].NumType &&
			    pokers[1].NumType == pokers[2].NumType &&
			    pokers[2].NumType == pokers[3].NumType)
				return true;

			return false;
		}

		/// <summary>
		/// 匹配 AAAB
		/// </summary>
		/// <returns><c>true</c>, if aaab was matched, <c>false</c> otherwise.</returns>
		/// <param name="pokerList">Poker list.</param>
		public static bool MatchAAAB(List<Poker> pokerList)
		{
			var pokers = new List<Poker> (pokerList);
			// 牌数不相同
			if (pokers.Count != 4) {
			    return false;
			}

			// 排序
			pokers.Sort (sortByNumType);

			// 2 2 2 A
			if (pokers [0].NumType == PokerNumType.P2 &&
			    pokers [1].NumType == PokerNumType.P2 &&
			    pokers [2].NumType == PokerNumType.P2 &&
			    pokers [3].NumType == PokerNumType.PA)
				return true;

			// 2 A A A
			if (pokers [0].NumType == PokerNumType.P2 &&
			    pokers [1].NumType == PokerNumType.PA &&
			    pokers [2].NumType == PokerNumType.PA &&
			    pokers [3].NumType == PokerNumType.PA)
				return true;

			// 3 3 3 4
			if (pokers [0].NumType == pokers [1].NumType &&
			    pokers [1].NumType == pokers [2].NumType &&
			    pokers [2].NumType == pokers [3].NumType - 1)
				return true;

			// 2 3 3 3
			if (pokers [0].NumType == pokers [1].NumType - 1 &&
				pokers [1].NumType == pokers [2].NumType &&
				pokers [2].NumType == pokers [3].NumType)
				return true;    

			return false;
		}

		/// <summary>
		/// 匹配 ABBCC
		/// </summary>
		/// <returns><c>true</c>, if abbcc was matched, <c>false</c> otherwise.</returns>
		/// <param name="pokerList">Poker list.</param>
		public static bool MatchABBCC(List<Poker> pokerList)
		{
			var pokers = new List<Poker> (pokerList);
			// 牌数不相同
			if (pokers.Count != 5) {
			    return false;
			}

			// 排序
			pokers.Sort (sortByNumType);

			// 2 2 3 3 A
			if (pokers [0].NumType == PokerNumType.P2 &&
				pokers [1].NumType == PokerNumType.P2 &&
				pokers [2].NumType == PokerNumType.P3 &&
				pokers [3].NumType == PokerNumType.P3 &&
				pokers [4].NumType == PokerNumType.PA)
				return true;

			// 2 2 3 A A
			if (pokers [0].NumType == PokerNumType.P2 &&
				pokers [1].NumType == PokerNumType.P2 &&
				pokers [2].NumType == PokerNumType.P3 &&
				pokers [3].NumType == PokerNumType.PA &&
				pokers [4].NumType == PokerNumType.PA)
				return true;

			// 2 2 3 3 4
			if (pokers [0].NumType == pokers [1].NumType &&
				pokers [1].NumType == pokers [2].NumType - 1 &&
				pokers [2].NumType == pokers [3].NumType &&
				pokers [3].NumType == pokers [4].NumType - 1)
				return true;

			// 2 3 3 4 4
			if (pokers [0].NumType == pokers [1].NumType - 1 &&
				pokers [1].NumType == pokers [2].NumType &&
				pokers [2].NumType == pokers [3].NumType - 1 &&
				pokers [3].NumType == pokers [4].NumType)
				return true;

			return false;
		}

		/// <summary>
		/// 匹配 XXDD
		/// </summary>
		/// <returns><c>true</c>, if x xDD was matched, <c>false</c> otherwise.</returns>
		/// <param name="pokerList">Poker list.</param>
		public static bool MatchXXDD(List<Poker> pokerList)
		{
			var pokers = new List<Poker> (pokerList);
			// 牌数不相同
			if (pokers.Count != 4) {
			    return false;
			}

			// 排序
			pokers.Sort (sortByNumType);

			// 小 小 大 大
			if (pokers [0].NumType == PokerNumType.PX &&
			    pokers [1].NumType == PokerNumType.PX &&
			    pokers [2].NumType == PokerNumType.PD &&
			    pokers [3].NumType == PokerNumType.PD)
				return true;
			
			return false;
		}

		/// <summary>
		/// 获取逢人配数量
		/// </summary>
		/// <returns>The heart host card count.</returns>
		/// <param name="pokers">Pokers.</param>
		/// <param name="hostType">Host type.</param>
		public static int GetHeartHostCardCount(List<Poker> pokers, PokerNumType hostType)
		{
			int count = 0;
			for (int i = 0; i < pokers.Count; i++) {
				// Only a heart card of the current level rank counts as a wildcard; level cards of
				// other suits are natural cards.
				if (pokers [i].NumType == hostType && pokers [i].SuitType == PokerSuitType.HEART) {
					count++;
				}
			}
			return count;
		}

		/// <summary>
		/// 去除逢人配
		/// </summary>
		/// <returns>The all heart host card.</returns>
		/// <param name="pokers">Pokers.</param>
		/// <param name="host">Host.</param>
		public static List<Poker> RemoveAllHeartHostCard(List<Poker> pokers, PokerNumType host)
		{
			// The loop runs backwards so that RemoveAt does not shift cards that have not been
			// checked yet.
			for (int i = pokers.Count - 1; i >= 0; i--) {
				if (IsHeartHostCard (pokers [i], host)) {
					pokers.RemoveAt (i);
				}
			}
			// The list passed in is modified in place; the return value is that same list.
			return pokers;
		}

		/// <summary>
		/// 判断是否逢人配
		/// </summary>
		/// <returns><c>true</c>, if heart host card was ised, <c>false</c> otherwise.</returns>
		/// <param name="poker">Poker.</param>
		/// <param name="host">Host.</param>
		public static bool IsHeartHostCard(Poker poker, PokerNumType host)
		{
			return (poker.NumType == host) && (poker.SuitType == PokerSuitType.HEART);
		}
	}
}
