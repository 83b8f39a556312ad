/*
 * Pattern with type code 7, compared by an eigenvalue taken from the lowest card that is not a
 * heart-host card. GetEigenvalue sorts the pattern's own list in place and reads up to the fourth
 * card to get past leading heart-host cards. It clamps a lowest value of 13 down to 12 and scores
 * a low run containing a non-wild A as 1. CompareTo maps the two scores to 1, 2 or 0, and returns
 * -1 when the types differ.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

namespace Guandan
{

    public class AABBCC : BasePokersPattern
    {
        public AABBCC() : base() { }
        public AABBCC(List<Poker> pokers) : base(pokers) { }
        public override int TypeCode
        {
            get
            {
                return 7;
            }
        }
        public override bool Match(List<Poker> pokers, PokerNumType host)
        {
            return Matcher.MatchAABBCC(pokers, host);
        }
        public override int CompareTo(IPokersPattern other, PokerNumType host)
        {
            if (!(other is AABBCC))
            {
                return -1;
            }
            int selfEigenvalue = this.GetEigenvalue(host);
            // Computing the other pattern's score sorts that pattern's stored cards as well.
            int otherEigenvalue = (other as AABBCC).GetEigenvalue(host);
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
        /// Works like the AAABBB scoring except at the top end. A lowest value of 13 scores 12,
        /// which ties it with a run whose lowest value is 12.
        /// </summary>
        private int GetEigenvalue(PokerNumType host)
        {
            // Shares the stored list, so the sort changes this pattern's card order.
            List<Poker> pokerlist = pokers;
            SortByNumType sorter = new SortByNumType();
            pokerlist.Sort(sorter);
            PokerNumType num;
            // Leading heart-host cards are skipped. Three in a row falls back to index 3 and logs
            // an error.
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
            if (eigenvalue == 13)
            {
                // For example, lowest 13 gives 12, which equals the score of a run starting at 12,
                // so CompareTo returns 0 for the pair of them.
                eigenvalue = 12;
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
                    // When the host is not A, any A present in a low run forces the score to 1,
                    // below every run that has no A.
                    if (host != PokerNumType.PA)
                    { // host isnt A, meet A in 23456
                        return 1;
                    }
                    else
                    { // host is A
                        // When the host is A, only a club, diamond or spade A counts as low.
                        // Otherwise the lowest value is returned as is.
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
