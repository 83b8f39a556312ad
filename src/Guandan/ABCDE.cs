/*
 * Pattern with type code 8, compared by an eigenvalue taken from its lowest card that is not a
 * heart-host card. GetEigenvalue sorts the stored cards in place, skips leading heart-host cards,
 * and clamps lowest values 11 to 13 down to 10. A low run containing a non-wild A scores 1.
 * CompareTo returns 1, 2 or 0 from the scores, or -1 for a pattern of another type.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

namespace Guandan
{

    public class ABCDE : BasePokersPattern
    {
        public ABCDE() : base() { }
        public ABCDE(List<Poker> pokers) : base(pokers) { }
        public override int TypeCode
        {
            get
            {
                return 8;
            }
        }
        public override bool Match(List<Poker> pokers, PokerNumType host)
        {
            return Matcher.MatchABCDE(pokers, host);
        }
        public override int CompareTo(IPokersPattern other, PokerNumType host)
        {
            if (!(other is ABCDE))
            {
                return -1;
            }
            int selfEigenvalue = this.GetEigenvalue(host);
            // Scoring the other pattern reorders that pattern's live list as a side effect.
            int otherEigenvalue = (other as ABCDE).GetEigenvalue(host);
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
        /// Same scoring path as the other run patterns, but with a wider clamp at the top.
        /// </summary>
        private int GetEigenvalue(PokerNumType host)
        {
            List<Poker> pokerlist = pokers;
            SortByNumType sorter = new SortByNumType();
            pokerlist.Sort(sorter);
            PokerNumType num;
            // Skips up to two heart-host cards at the front of the sorted list. A third triggers
            // the index-3 fallback and an error log.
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
            // Lowest values 11, 12 and 13 all score 10, so such runs tie with each other and with
            // a run whose lowest value is 10.
            if (11 <= eigenvalue && eigenvalue <= 13)
            {
                eigenvalue = 10;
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
                    // For example, with host 9 and cards containing an A whose lowest other value
                    // is 2, the score is 1, so the run ranks under one starting at 2.
                    if (host != PokerNumType.PA)
                    { // host isnt A, meet A in 23456
                        return 1;
                    }
                    else
                    { // host is A
                        // When the host is A, a heart A is the heart-host card and is not treated
                        // as low. Any other-suit A forces the score to 1.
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
