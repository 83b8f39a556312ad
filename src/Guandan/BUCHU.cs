/*
 * A pass, with type code -1. Match accepts only an empty card list, and CompareTo always returns
 * -2 whatever pattern it is compared with.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

namespace Guandan
{

    public class BUCHU : BasePokersPattern
    {
        public BUCHU() : base() { }
        public override int TypeCode
        {
            get
            {
                return -1;
            }
        }
        public override bool Match(List<Poker> pokers, PokerNumType host)
        {
            // Any non-empty list fails, so a pass can never carry cards.
            return pokers.Count == 0;
        }
        public override int CompareTo(IPokersPattern other, PokerNumType host)
        {
            // The fixed -2 does not depend on the other pattern or the host rank.
            return -2;
        }

    }
}
