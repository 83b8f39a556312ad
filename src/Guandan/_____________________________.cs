/*
 * Classifies a list of cards into a play pattern and maps pattern codes to pattern objects.
 * ParseToPattern tests the cards against a fixed, ordered array of prototypes under the current
 * host number from CommonData, then builds a new pattern carrying those cards from the first
 * match's TypeCode via GetInstance. It can also count host-number hearts in a hand.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Guandan
{
    public class PatternType
    {
        /// <summary>单牌</summary>
        public const int A = 1;
        /// <summary>对牌</summary>
        public const int AA = 2;
        /// <summary>3不带</summary>
        public const int AAA = 3;
        /// <summary>4炸弹</summary>
        public const int AAAA = 4;
        public const int AAABBB = 5;
        public const int AAAXX = 6;
        /// <summary>三连对</summary>
        public const int AABBCC = 7;
        /// <summary>顺子</summary>
        public const int ABCDE = 8;
        /// <summary>同花顺</summary>
        public const int SuperABCDE = 9;
        public const int XXDD = 10;

        int code = 0;

        public PatternType(int code)
        {
            this.code = code;
        }

        public int Code { get { return code; } }

        /// <summary>
        /// Returns null for any code outside the ten constants above.
        /// </summary>
        public static BasePokersPattern GetInstance(int code, List<Poker> pokers)
        {
            switch (code)
            {
                case PatternType.A:
                    return new A(pokers);
                case PatternType.AA:
                    return new AA(pokers);
                case PatternType.AAA:
                    return new AAA(pokers);
                case PatternType.AAAA:
                    return new AAAA(pokers);
                case PatternType.AAABBB:
                    return new AAABBB(pokers);
                case PatternType.AAAXX:
                    return new AAAXX(pokers);
                case PatternType.AABBCC:
                    return new AABBCC(pokers);
                case PatternType.ABCDE:
                    return new ABCDE(pokers);
                case PatternType.SuperABCDE:
                    return new SuperABCDE(pokers);
                case PatternType.XXDD:
                    return new XXDD(pokers);
            }
            return null;
        }
    }

    public class PokerLogic
    {
        public PokerLogic()
        {
            
        }

        static PokerLogic _instance;
        public static PokerLogic Instance
        {
            get { return _instance ?? (_instance = new PokerLogic()); }
        }

        /// <summary>
        /// Read from CommonData on every call, so a changed host number applies to the next parse.
        /// </summary>
        PokerNumType curHostType 
        { 
            get
            { 
                return (PokerNumType)CommonData.HostNum;
            }
        }

        /// <summary>
        /// Shared prototypes built without cards, used only for Match and TypeCode; array order
        /// sets precedence when several patterns match.
        /// </summary>
        static readonly BasePokersPattern[] patterns = new BasePokersPattern[]
        {
            new A(), new AA(), new AAA(), new AAAA(),
            new XXDD(), new SuperABCDE(), new ABCDE(), new AAABBB(), new AAAXX(), new AABBCC(),
            new BUCHU()
        };

        public BasePokersPattern ParseToPattern(List<Poker> pokers)
        {
            // Where is lazy, so FirstOrDefault stops at the first match in array order; null if
            // none matches.
            return patterns.Where(t => t.Match(pokers, curHostType)).Select(t => PatternType.GetInstance(t.TypeCode, pokers)).FirstOrDefault();
        }

        public int GetHeartHostCount(List<Poker> pokers)
        {
            // Counts cards of the host number in the heart suit, e.g. host 2 with heart 2, heart
            // 2, spade 2 gives 2.
            return pokers.Count(t => t.NumType == curHostType && t.SuitType == PokerSuitType.HEART);
        }
    }
}
