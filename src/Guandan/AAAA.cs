/*
 * Pattern with type code 4, compared by card count first and rank second. Both lists are sorted in
 * place with the host-aware comparer. A larger list wins outright. Only lists of equal length fall
 * through to comparing the first card's rank, with host-rank cards counted as PHOST.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

namespace Guandan
{

    public class AAAA : BasePokersPattern
    {
        public AAAA() : base() { }
        public AAAA(List<Poker> pokers) : base(pokers) { }
        public override int TypeCode
        {
            get
            {
                return 4;
            }
        }
        public override bool Match(List<Poker> pokers, PokerNumType host)
        {
            return Matcher.MatchAAAA(pokers, host);
        }
        public override int CompareTo(IPokersPattern other, PokerNumType host)
        {
            if (!(other is AAAA))
            {
                return -1;
            }
            List<Poker> otherPokers = other.Pokers;
            sorter = new SortByNumWithHost(host);
            pokers.Sort(sorter);
            otherPokers.Sort(sorter);

            int idDiff = 0;
            // Count comes before rank. For example, five cards against four gives idDiff 1 and a
            // result of 1, whatever the ranks are.
            if (pokers.Count != otherPokers.Count)
            {
                idDiff = pokers.Count - otherPokers.Count;
            }
            else
            {
                // Reached only when both lists have the same length. Index 0 after the host-aware
                // sort gives the rank.
                int id = (int)((pokers[0].NumType == host) ? PokerNumType.PHOST : pokers[0].NumType);
                int id2 = (int)((otherPokers[0].NumType == host) ? PokerNumType.PHOST : otherPokers[0].NumType);
                idDiff = id - id2;
            }
            // The sign of idDiff maps to 1 (higher), 0 (equal) or 2 (lower).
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
