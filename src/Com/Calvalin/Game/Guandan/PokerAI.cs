using System.Collections.Generic;
using System.Linq;

namespace Com.Calvalin.Game.Guandan
{
    /// <summary>
    /// Chooses the plays of one seat from MyPokers, at the level of its PatternValue. Each play it
    /// makes is one its PatternMatcher names, and a follow beats the last play.
    /// </summary>
    public class PokerAI
    {
        /// <summary>
        /// Cards per rank and ranks per run: the straight (and straight flush), the tube, the plate.
        /// </summary>
        static readonly int[][] runs = { new[] { 1, 5 }, new[] { 2, 3 }, new[] { 3, 2 } };
        readonly PatternMatcher matcher;
        readonly PatternValue value;

        public PokerAI(PatternMatcher matcher, PatternValue value)
        {
            this.matcher = matcher;
            this.value = value;
            MyPokers = new List<Poker>();
        }

        public List<Poker> MyPokers { get; set; }

        global::PokerNumType Host
        {
            get { return value.CurrentHost; }
        }

        public int HeartHostCount
        {
            get { return MyPokers.Count(p => p.Card.IsHeartHost(Host)); }
        }

        /// <summary>
        /// Compares two cards by rank at the current level; suits tie.
        /// </summary>
        public PatternCompareResult Compare(Poker left, Poker right)
        {
            int c = new SortByNumWithHost(Host).Compare(left.Card, right.Card);
            return c > 0 ? PatternCompareResult.Greater : c < 0 ? PatternCompareResult.Less : PatternCompareResult.Equal;
        }

        /// <summary>
        /// The card to give back for a tribute: the lowest that is not a wildcard.
        /// </summary>
        public Poker SelectHuanGong()
        {
            return MyPokers.Where(p => !p.Card.IsHeartHost(Host)).OrderBy(Rank).First();
        }

        /// <summary>
        /// Leads the whole hand when it is one play. Otherwise it prefers, in turn: no bomb, the fewest
        /// wildcards and bomb cards spent, the lowest card, the most cards.
        /// </summary>
        public PokerPattern SelectChupai()
        {
            var all = matcher.Match(MyPokers);
            if (all.Type.Code > 0) return all;
            var bombNums = MyPokers.GroupBy(p => p.Card.NumType).Where(g => g.Count() >= 4).Select(g => g.Key).ToList();
            return Plays(HeartHostCount)
                .OrderBy(PatternValue.BombRank)
                .ThenBy(p => p.Pokers.Count(c => c.Card.IsHeartHost(Host) || bombNums.Contains(c.Card.NumType)))
                .ThenBy(p => p.Pokers.Min(Rank))
                .ThenByDescending(p => p.Pokers.Count)
                .First();
        }

        /// <summary>
        /// Follows last, or passes with BUCHU. It ends the hand when it can, lets a partner's play
        /// run, and spends a bomb only on an enemy holding 10 cards or fewer.
        /// </summary>
        public PokerPattern SelectChupai(PokerPattern last, bool isEnemy, int lastSeatLeftCount)
        {
            var all = matcher.Match(MyPokers);
            if (value.Compare(all, last) == PatternCompareResult.Greater) return all;
            if (!isEnemy) return matcher.Match(new List<Poker>());
            var play = SmallestPatternBiggerThan(last, false, false);
            if (play.IsNull) play = SmallestPatternBiggerThan(last, lastSeatLeftCount <= 10);
            return play.IsNull ? matcher.Match(new List<Poker>()) : play;
        }

        /// <summary>
        /// The smallest play strictly bigger than last, or a NULL pattern; with no last play, the
        /// lead. Passing the result back gives the next one up.
        /// </summary>
        public PokerPattern SmallestPatternBiggerThan(PokerPattern last, bool useBomb = true, bool useHeartHost = true)
        {
            if (last == null || last.Rule == null) return SelectChupai();
            var plays = Plays(useHeartHost ? HeartHostCount : 0)
                .Where(p => (useBomb || PatternValue.BombRank(p) == 0) && value.Compare(p, last) == PatternCompareResult.Greater).ToList();
            return plays.Count == 0 ? PokerPattern.Null : plays.Aggregate((s, p) => value.Compare(p, s) == PatternCompareResult.Less ? p : s);
        }

        /// <summary>
        /// The straight flush after last (the first when last is null), or a NULL pattern after the
        /// final one. It uses up to heartHostCount wildcards, or none without useHeartHost.
        /// </summary>
        public PokerPattern SelectSuperABCDE(PokerPattern last, int heartHostCount, bool useHeartHost)
        {
            var flushes = Plays(useHeartHost ? heartHostCount : 0).Where(p => p.Type.Code == global::Guandan.PatternType.SuperABCDE).ToList();
            int i = last == null ? 0 : flushes.FindIndex(p => Key(p.Pokers) == Key(last.Pokers)) + 1;
            return i < flushes.Count ? flushes[i] : PokerPattern.Null;
        }

        int Rank(Poker poker)
        {
            return poker.Card.NumType == Host ? (int)global::PokerNumType.PHOST : (int)poker.Card.NumType;
        }

        static string Key(List<Poker> pokers)
        {
            return string.Join(",", pokers.Select(p => p.Number).OrderBy(n => n));
        }

        /// <summary>
        /// Every distinct play in the hand that uses at most wild wildcards.
        /// </summary>
        List<PokerPattern> Plays(int wild)
        {
            var wilds = MyPokers.Where(p => p.Card.IsHeartHost(Host)).Take(wild).ToList();
            var naturals = MyPokers.Where(p => !p.Card.IsHeartHost(Host)).ToList();
            var sets = new List<List<Poker>> { MyPokers.Where(p => p.Card.IsJoker).ToList() };
            // One rank, from one card to a bomb; the wildcards also on their own.
            foreach (var kind in naturals.GroupBy(p => p.Card.NumType).Select(g => g.ToList()).Concat(new[] { new List<Poker>() }))
            {
                for (int n = 1; n <= kind.Count + wilds.Count; n++)
                {
                    sets.Add(kind.Take(n).Concat(wilds.Take(n - kind.Count)).ToList());
                }
            }
            var kinds = sets.ToList();
            foreach (var three in kinds.Where(s => s.Count == 3))
            {
                sets.AddRange(kinds.Where(s => s.Count == 2 && !s.Intersect(three).Any()).Select(two => three.Concat(two).ToList()));
            }
            // Runs, rank 1 being the ace; suit 0 takes any suit, suits 1 to 4 make straight flushes.
            foreach (var run in runs)
            {
                for (int suit = 0; suit <= (run[0] == 1 ? 4 : 0); suit++)
                {
                    for (int low = 1; low + run[1] <= 15; low++)
                    {
                        var set = new List<Poker>();
                        for (int num = low; num < low + run[1]; num++)
                        {
                            set.AddRange(naturals.Where(p => (int)p.Card.NumType == (num == 1 ? 14 : num) && (suit == 0 || (int)p.Card.SuitType == suit)).Take(run[0]));
                        }
                        int missing = run[0] * run[1] - set.Count;
                        if (missing <= wilds.Count) sets.Add(set.Concat(wilds.Take(missing)).ToList());
                    }
                }
            }
            return sets.Where(s => s.Count > 0).GroupBy(Key).Select(g => matcher.Match(g.First())).Where(p => p.Type.Code > 0).ToList();
        }
    }
}
