/*
 * A pattern with type code 10 whose Match ignores the host rank. CompareTo calls two XXDD patterns
 * equal and returns 1 against any other type, the same code SuperABCDE uses for a higher value.
 */
using System.Collections.Generic;

namespace Guandan
{
    public class XXDD : BasePokersPattern
    {
        public XXDD()
        {
        }

        public XXDD(List<Poker> pokers) : base(pokers)
        {
        }

        public override int TypeCode
        {
            get { return 10; }
        }

        public override bool Match(List<Poker> pokers, PokerNumType host)
        {
            return Matcher.MatchXXDD(pokers);
        }

        public override int CompareTo(IPokersPattern other, PokerNumType host)
        {
            if (other is XXDD)
            {
                return 0;
            }
            return 1;
        }
    }
}
