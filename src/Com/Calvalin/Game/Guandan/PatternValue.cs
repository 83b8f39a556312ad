namespace Com.Calvalin.Game.Guandan
{
    /// <summary>
    /// Ranks plays at the current level. Four jokers beat every bomb and bombs beat the rest; bombs
    /// rank by card count, with a straight flush between 5 and 6 cards. Other plays meet only their
    /// own type, ranked by the pattern's CompareTo.
    /// </summary>
    public class PatternValue
    {
        public PatternValue()
        {
            CurrentHost = PokerNumType.p2;
        }

        public PokerNumType CurrentHost { get; set; }

        public PatternCompareResult Compare(PokerPattern left, PokerPattern right)
        {
            int l = BombRank(left), r = BombRank(right);
            if (l != r)
            {
                return l > r ? PatternCompareResult.Greater : PatternCompareResult.Less;
            }
            switch (left.Rule == null || right.Rule == null ? -1 : left.Rule.CompareTo(right.Rule, CurrentHost))
            {
                case 0: return PatternCompareResult.Equal;
                case 1: return PatternCompareResult.Greater;
                case 2: return PatternCompareResult.Less;
            }
            return PatternCompareResult.Mismatch;
        }

        /// <summary>
        /// 0 for a play that is no bomb, 2n for a bomb of n cards, 11 for a straight flush and 100
        /// for four jokers.
        /// </summary>
        internal static int BombRank(PokerPattern pattern)
        {
            switch (pattern.Type.Code)
            {
                case global::Guandan.PatternType.AAAA: return 2 * pattern.Pokers.Count;
                case global::Guandan.PatternType.SuperABCDE: return 11;
                case global::Guandan.PatternType.XXDD: return 100;
            }
            return 0;
        }
    }
}
