/*
 * A card pattern with type code 9 whose matching is delegated to Matcher.MatchSuperABCDE. Patterns
 * of this type are ranked by the start of their run. That start is read from the pattern's own
 * cards after skipping heart cards of the host rank, which act as wildcards. An ace found beside a
 * low card is counted as the bottom of the run.
 */
using System.Collections.Generic;

using UnityEngine;

namespace Guandan
{
    public class SuperABCDE : BasePokersPattern
    {
        public SuperABCDE()
        {
        }

        public SuperABCDE(List<Poker> pokers) : base(pokers)
        {
        }

        public override int TypeCode
        {
            get { return 9; }
        }

        public override bool Match(List<Poker> pokers, PokerNumType host)
        {
            return Matcher.MatchSuperABCDE(pokers, host);
        }

        /// <summary>
        /// Returns 1 when this run's value is higher, 2 when it is lower and 0 when they are equal.
        /// Lower gives 2 rather than a negative number because -1 already means a different pattern
        /// type.
        /// </summary>
        public override int CompareTo(IPokersPattern other, PokerNumType host)
        {
            var otherPattern = other as SuperABCDE;
            // -1 means the other pattern is of another type, as in every pattern.
            if (otherPattern == null)
            {
                return -1;
            }

            int mine = GetEigenvalue(host);
            int theirs = otherPattern.GetEigenvalue(host);
            if (mine > theirs)
            {
                return 1;
            }
            if (mine < theirs)
            {
                return 2;
            }
            return 0;
        }

        private int GetEigenvalue(PokerNumType host)
        {
            // sorted refers to the same list as the pokers field, so this sort reorders the
            // pattern's own cards.
            List<Poker> sorted = pokers;
            sorted.Sort(new SortByNumType());

            // 跳过红桃主牌(百搭)，取最小的实际牌
            PokerNumType lowest;
            // The first card that is not a heart of the host rank decides the start of the run. If
            // the first three cards are all such wildcards, index 3 is used and an error is
            // logged.
            if (!sorted[0].IsHeartHost(host))
            {
                lowest = sorted[0].NumType;
            }
            else if (!sorted[1].IsHeartHost(host))
            {
                lowest = sorted[1].NumType;
            }
            else if (!sorted[2].IsHeartHost(host))
            {
                lowest = sorted[2].NumType;
            }
            else
            {
                lowest = sorted[3].NumType;
                Debug.LogError("3 Baida in this pattern!");
            }

            int value = (int)lowest;
            // A lowest real card of J, Q or K gives 10, the same value as a run that starts at 10.
            if (11 <= value && value <= 13)
            {
                return 10;
            }

            if (value < 6)
            {
                // 顺子中的A当作1
                if (!Contains(sorted, PokerNumType.PA))
                {
                    return value;
                }
                // With a low card present, an ace sits at the bottom of the run and counts as 1.
                // For example, real cards 3, 4, 5 and an ace with host 7 give 1, which ranks below
                // a run starting at 2. When the host is A, only a club, diamond or spade ace
                // counts, because the heart ace is a wildcard.
                if (host != PokerNumType.PA)
                {
                    return 1;
                }
                if (Contains(sorted, PokerNumType.PA, PokerSuitType.CLUB)
                    || Contains(sorted, PokerNumType.PA, PokerSuitType.DIAMOND)
                    || Contains(sorted, PokerNumType.PA, PokerSuitType.SPADE))
                {
                    return 1;
                }
                return value;
            }

            if (value > 13)
            {
                Debug.LogError("最小牌是A在顺子里，bug");
                return 0;
            }
            return value;
        }
    }
}
