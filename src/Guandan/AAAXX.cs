/*
 * Pattern with type code 6 that holds a triple with a pair. After a host-aware in-place sort of
 * both lists, a representative card is read from each list and its rank compared. The card is at
 * index 0 when the list holds a PX or PD card, and at index 2 otherwise. Host-rank cards count as
 * PHOST, and the result codes are -1/1/0/2.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

namespace Guandan
{

    public class AAAXX : BasePokersPattern
    {
        public AAAXX() : base() { }
        public AAAXX(List<Poker> pokers) : base(pokers) { }
        public override int TypeCode
        {
            get
            {
                return 6;
            }
        }
        public override bool Match(List<Poker> pokers, PokerNumType host)
        {
            return Matcher.MatchAAAXX(pokers, host);
        }
        public override int CompareTo(IPokersPattern other, PokerNumType host)
        {
            if (!(other is AAAXX))
            {
                return -1;
            }
            List<Poker> otherPokers = other.Pokers;
            sorter = new SortByNumWithHost(host);
            pokers.Sort(sorter);
            // Sorts the other pattern's stored list in place as a side effect.
            otherPokers.Sort(sorter);

            int id;
            int id2;
            // With a PX or PD card present, the first sorted card is used as the representative.
            if (Contains(pokers, PokerNumType.PX) || Contains(pokers, PokerNumType.PD))
            {
                id = (int)((pokers[0].NumType == host) ? PokerNumType.PHOST : pokers[0].NumType);
            }
            else
            {
                // In a sorted group of three plus two, index 2 always falls inside the triple,
                // whether the triple sorts first (positions 0-2) or last (positions 2-4). So index
                // 2 gives the triple's rank.
                id = (int)((pokers[2].NumType == host) ? PokerNumType.PHOST : pokers[2].NumType);
            }
            if (Contains(otherPokers, PokerNumType.PX) || Contains(otherPokers, PokerNumType.PD))
            {
                id2 = (int)((otherPokers[0].NumType == host) ? PokerNumType.PHOST : otherPokers[0].NumType);
            }
            else
            {
                id2 = (int)((otherPokers[2].NumType == host) ? PokerNumType.PHOST : otherPokers[2].NumType);
            }
            // Only the representative ranks are compared. The pair never breaks a tie, so equal
            // triples return 0.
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
