/*
 * Single-card pattern with type code 1. Matching is left to Matcher.MatchA. Comparison looks only
 * at the first card's rank, and a card of the host rank is promoted to PHOST.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

namespace Guandan
{
    public class A : BasePokersPattern
    {
        public A() : base() { }
        public A(List<Poker> pokers) : base(pokers) { }
        public override int TypeCode
        {
            get
            {
                return 1;
            }
        }

        public override bool Match(List<Poker> pokers, PokerNumType host)
        {
            return Matcher.MatchA(pokers);
        }

        /// <summary>
        /// Result codes: -1 if the other pattern is not a single, 1 if this one is stronger, 0 if
        /// they are equal, 2 if this one is weaker.
        /// </summary>
        public override int CompareTo(IPokersPattern pattern, PokerNumType host)
        {
            if (!(pattern is A))
            {
                return -1;
            }
            List<Poker> selfPokers = this.Pokers;
            List<Poker> otherPokers = pattern.Pokers;
            // A card of the host rank is compared as PHOST instead of its face rank. For example,
            // with host 5, a single 5 ranks as PHOST.
            int id = (int)((selfPokers[0].NumType == host) ? PokerNumType.PHOST : selfPokers[0].NumType);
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
