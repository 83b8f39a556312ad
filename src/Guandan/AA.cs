/*
 * Pair pattern with type code 2. Comparison first sorts both card lists with the host-aware
 * comparer, then compares the first card's rank, with host-rank cards counted as PHOST. It uses
 * the same -1/1/0/2 result codes as the single.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

namespace Guandan
{
    public class AA : BasePokersPattern
    {
        public AA() : base() { }
        public AA(List<Poker> pokers) : base(pokers) { }
        public override int TypeCode
        {
            get
            {
                return 2;
            }
        }

        public override bool Match(List<Poker> pokers, PokerNumType host)
        {
            return Matcher.MatchAA(pokers, host);
        }

        public override int CompareTo(IPokersPattern other, PokerNumType host)
        {
            if (!(other is AA))
            {
                return -1;
            }
            List<Poker> otherPokers = other.Pokers;
            // The comparer is rebuilt on each call because the host rank can change between calls.
            // It is kept in the shared base field.
            sorter = new SortByNumWithHost(host);
            pokers.Sort(sorter);
            // Sorts the other pattern's live list in place, so that pattern's card order changes
            // as a side effect.
            otherPokers.Sort(sorter);

            // Once sorted, index 0 represents the pair's rank. A host-rank card maps to PHOST.
            int id = (int)((pokers[0].NumType == host) ? PokerNumType.PHOST : pokers[0].NumType);
            int id2 = (int)((otherPokers[0].NumType == host) ? PokerNumType.PHOST : otherPokers[0].NumType);
            int idDiff = id - id2;
            if (idDiff > 0)
            {
                return 1;
            }
            else if (idDiff == 0)
            {
                return 0;
            }
            else
            {
                return 2;
            }
        }
    }
}
