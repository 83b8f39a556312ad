using System.Collections.Generic;

namespace Com.Calvalin.Game.Guandan
{
    /// <summary>
    /// A play: its type, its cards, and the Guandan pattern that ranks it (null for NULL and BUCHU).
    /// </summary>
    public class PokerPattern
    {
        internal PokerPattern(PatternType type, List<Poker> pokers, BasePokersPattern rule)
        {
            Type = type;
            Pokers = new List<Poker>(pokers);
            Rule = rule;
        }

        public PatternType Type { get; private set; }
        public List<Poker> Pokers { get; private set; }
        internal BasePokersPattern Rule { get; private set; }

        public bool IsNull
        {
            get { return Type == PatternType.NULL; }
        }

        internal static PokerPattern Null
        {
            get { return new PokerPattern(PatternType.NULL, new List<Poker>(), null); }
        }
    }
}
