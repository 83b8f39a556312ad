using System.Collections.Generic;
using System.Linq;

namespace Com.Calvalin.Game.Guandan
{
    /// <summary>
    /// Names the pattern of some cards by the Guandan rules, at the level of its PatternValue.
    /// </summary>
    public class PatternMatcher
    {
        /// <summary>
        /// PokerLogic's order: the first type that matches is taken.
        /// </summary>
        static readonly int[] order = { 1, 2, 3, 4, 10, 9, 8, 5, 6, 7 };
        readonly PatternValue value;

        public PatternMatcher(PatternValue value)
        {
            this.value = value;
        }

        /// <summary>
        /// Never null: no cards give BUCHU, and cards of no pattern give NULL.
        /// </summary>
        public PokerPattern Match(List<Poker> pokers)
        {
            var cards = pokers.Select(p => p.Card).ToList();
            foreach (var code in order)
            {
                var rule = global::Guandan.PatternType.GetInstance(code, cards);
                if (rule.Match(cards, value.CurrentHost))
                {
                    return new PokerPattern(PatternType.Of(code), pokers, rule);
                }
            }
            return new PokerPattern(pokers.Count == 0 ? PatternType.BUCHU : PatternType.NULL, pokers, null);
        }
    }
}
