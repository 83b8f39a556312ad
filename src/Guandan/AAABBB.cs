/*
 * Pattern with type code 5, compared by an "eigenvalue" derived from its lowest real card.
 * GetEigenvalue sorts the card list in place and skips leading cards for which IsHeartHost is
 * true. It then scores the first other card's rank, with an adjustment that counts an A as the low
 * end of the run. CompareTo turns the two scores into 1, 2 or 0, or -1 for a pattern of another
 * type.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

namespace Guandan
{

    public class AAABBB : BasePokersPattern
    {
        public AAABBB() : base() { }
        public AAABBB(List<Poker> pokers) : base(pokers) { }
        public override int TypeCode
        {
            get
            {
                return 5;
            }
        }
        public override bool Match(List<Poker> pokers, PokerNumType host)
        {
            return Matcher.MatchAAABBB(pokers, host);
        }
        public override int CompareTo(IPokersPattern other, PokerNumType host)
        {
            if (!(other is AAABBB))
            {
                return -1;
            }
            int selfEigenvalue = this.GetEigenvalue(host);
            // Both calls sort their own pattern's live list, so comparing reorders the other
            // pattern's cards too.
            int otherEigenvalue = (other as AAABBB).GetEigenvalue(host);
            if (selfEigenvalue > otherEigenvalue)
            {
                return 1;
            }
            else if (selfEigenvalue < otherEigenvalue)
            {
                return 2;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// The score is the numeric rank of the lowest card that is not a heart-host card. The
        /// exception is a low run that contains an A: there it is 1, so the run ranks below every
        /// run without an A.
        /// </summary>
        private int GetEigenvalue(PokerNumType host)
        {
            // Not a copy. The sort below reorders this pattern's stored cards.
            List<Poker> pokerlist = pokers;
            SortByNumType sorter = new SortByNumType();
            pokerlist.Sort(sorter);
            PokerNumType num;
            // Up to two leading heart-host cards are skipped. If the first three all match, index
            // 3 is used and an error is logged.
            if (!pokerlist[0].IsHeartHost(host))
            {
                num = pokerlist[0].NumType;
            }
            else if (!pokerlist[1].IsHeartHost(host))
            {
                num = pokerlist[1].NumType;
            }
            else if (!pokerlist[2].IsHeartHost(host))
            {
                num = pokerlist[2].NumType;
            }
            else
            {
                num = pokerlist[3].NumType; // no 3 hosts in this pattern
                Debug.LogError("3 Baida in this pattern!");
            }
            int eigenvalue = (int)num;
            // A lowest value of exactly 13 is returned unchanged.
            if (eigenvalue == 13)
            {
                return eigenvalue;
            }
            else if (eigenvalue < 6)
            { // numType in (2 ~ 5), more likely to get A in the sequence A2345
                if (!Contains(pokerlist, PokerNumType.PA))
                { // no A, return numType
                    return eigenvalue;
                }
                else
                { // containing A
                    // For example, with host 7 and cards containing an A whose lowest other value
                    // is 2, the score is 1, so the run sorts beneath one whose lowest value is 2.
                    if (host != PokerNumType.PA)
                    { // host isnt A, meet A in 23456
                        return 1;
                    }
                    else
                    { // host is A
                        // When the host is A, only an A of another suit counts as low. A heart A
                        // is the heart-host card skipped above.
                        if (Contains(pokerlist, PokerNumType.PA, PokerSuitType.CLUB) ||
                            Contains(pokerlist, PokerNumType.PA, PokerSuitType.DIAMOND) ||
                            Contains(pokerlist, PokerNumType.PA, PokerSuitType.SPADE))
                        { // but A isnt host, meet A in 23456
                            return 1;
                        }
                        else
                        { // contains a heart A, so A is least cardnum
                            return eigenvalue;
                        }
                    }
                }
            }
            else if (eigenvalue > 13)
            {
                Debug.LogError("最小牌是A在顺子里，bug");
                return 0;
            }
            else
            { // 6<= numType <= 13
                return eigenvalue;
            }
        }
    }
}
