/*
 * Triple pattern with type code 3. It compares the same way as the pair: both lists are sorted in
 * place with SortByNumWithHost, then the first card's rank is compared, with the host rank counted
 * as PHOST.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

namespace Guandan
{
    public class AAA : BasePokersPattern
    {
        public AAA() : base() { }
        public AAA(List<Poker> pokers) : base(pokers) { }
        public override int TypeCode
        {
            get
            {
                return 3;
            }
        }
        public override bool Match(List<Poker> pokers, PokerNumType host)
        {
            return Matcher.MatchAAA(pokers, host);
        }
        public override int CompareTo(IPokersPattern other, PokerNumType host)
        {
            if (!(other is AAA))
            {
                return -1;
            }
            List<Poker> otherPokers = other.Pokers;
            // Sorting with the host-aware comparer decides which card sits at index 0 for the rank
            // check below.
            sorter = new SortByNumWithHost(host);
            pokers.Sort(sorter);
            // The other pattern's own list is reordered here as well.
            otherPokers.Sort(sorter);

            int id = (int)((pokers[0].NumType == host) ? PokerNumType.PHOST : pokers[0].NumType);
            int id2 = (int)((otherPokers[0].NumType == host) ? PokerNumType.PHOST : otherPokers[0].NumType);
            int idDiff = id - id2;
            // Return codes: 1 means this pattern is higher, 0 means equal, 2 means lower, and -1
            // (above) means a different type.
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
