/*
 * Checks the card rules without the client or server: pattern matching, how patterns compare, the
 * AI's plays and hints, a wildcard tube and a win-history window. Each test uses one PatternValue
 * and a PatternMatcher built over it. The AI test changes CurrentHost on that value, so the
 * matcher sees the new level. xUnit makes a new instance for each test, so no level carries over
 * from one test to the next.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Guandan.Tests
{
    using Com.Calvalin.Game.Guandan;

    public class GameLogicTests
    {
        readonly PatternValue value = new PatternValue();
        readonly PatternMatcher matcher;

        public GameLogicTests()
        {
            // The matcher is given the same value object the tests change and compare with.
            matcher = new PatternMatcher(value);
        }

        /// <summary>
        /// Ids: spades 1 to 13 (A, 2 to K), then clubs, diamonds, hearts, the jokers 53 and 54; the
        /// second deck adds 54.
        /// </summary>
        static Poker C(int rank, int suit, int deck = 0)
        {
            // Suits take blocks of 13 in each 54-card deck, and rank 14 wraps to the ace; for
            // example C(14, 2) is 0 + 13 + 0 + 1 = 14, and C(9, 1, 1) is 54 + 0 + 8 + 1 = 63.
            return new Poker(deck * 54 + (suit - 1) * 13 + (rank - 1) % 13 + 1);
        }

        PokerPattern Match(IEnumerable<Poker> cards)
        {
            return matcher.Match(cards.ToList());
        }

        [Fact]
        public void AiPlaysAreLegalAndBeatTheLastPlay()
        {
            // A fixed seed makes the four deals the same on every run.
            var rng = new Random(7);
            for (int deal = 0; deal < 4; deal++)
            {
                // A random level in [2, 15) for each deal.
                value.CurrentHost = (global::PokerNumType)rng.Next(2, 15);
                var ids = Enumerable.Range(1, 108).OrderBy(i => rng.Next()).ToList();
                // Shuffles all 108 ids and deals 27 consecutive ones to each of the four AIs.
                var ais = Enumerable.Range(0, 4).Select(s => new PokerAI(matcher, value) { MyPokers = ids.Skip(s * 27).Take(27).Select(id => new Poker(id)).ToList() }).ToArray();
                PokerPattern last = null;
                int lastSeat = 0;
                // Turns go round until at most one hand still has cards.
                for (int seat = 0; ais.Count(a => a.MyPokers.Count > 0) > 1; seat = (seat + 1) % 4)
                {
                    // When play returns to the last player unbeaten, the trick is cleared and that
                    // seat leads freely.
                    if (seat == lastSeat) last = null;
                    var ai = ais[seat];
                    if (ai.MyPokers.Count == 0) continue;
                    // The flag is true unless the last player sits opposite (seat + 2), and the
                    // count is how many cards that player still holds.
                    var play = last == null ? ai.SelectChupai() : ai.SelectChupai(last, (lastSeat + 2) % 4 != seat, ais[lastSeat].MyPokers.Count);
                    // Passing is allowed only when there is a play to answer.
                    if (last != null && play.Type == PatternType.BUCHU) continue;
                    var named = Match(play.Pokers);
                    Assert.True(named.Type.Code > 0);
                    // Any answer must compare as Greater than the play it beats.
                    if (last != null) Assert.Equal(PatternCompareResult.Greater, value.Compare(named, last));
                    // RemoveAll must take out exactly as many cards as were played, so every
                    // played card came from the hand.
                    Assert.Equal(play.Pokers.Count, ai.MyPokers.RemoveAll(play.Pokers.Contains));
                    last = named;
                    lastSeat = seat;
                }
            }
        }

        [Fact]
        public void JokersThenBombsByCountWithStraightFlushBetweenFiveAndSix()
        {
            // Strongest first: four jokers, six 9s over two decks, the spade straight flush 10 to
            // A, five 3s, four aces, a pair of aces.
            var order = new[]
            {
                Match(new[] { 53, 54, 107, 108 }.Select(id => new Poker(id))),
                Match(Enumerable.Range(0, 6).Select(i => C(9, i % 4 + 1, i / 4))),
                Match(Enumerable.Range(10, 5).Select(r => C(r, 1))),
                Match(Enumerable.Range(0, 5).Select(i => C(3, i % 4 + 1, i / 4))),
                Match(Enumerable.Range(1, 4).Select(s => C(14, s))),
                Match(new[] { C(14, 1), C(14, 2) }),
            };
            for (int i = 1; i < order.Length; i++)
            {
                // Each neighbor pair is checked in both directions.
                Assert.Equal(PatternCompareResult.Greater, value.Compare(order[i - 1], order[i]));
                Assert.Equal(PatternCompareResult.Less, value.Compare(order[i], order[i - 1]));
            }
        }

        [Fact]
        public void HintsClimbStrictlyUntilNoneIsLeft()
        {
            // Holds a 4, a pair of 6s, four 8s, a 9 and a K.
            var ai = new PokerAI(matcher, value) { MyPokers = new[] { C(4, 1), C(6, 1), C(6, 2), C(8, 1), C(8, 2), C(8, 3), C(8, 4), C(9, 1), C(13, 1) }.ToList() };
            var hints = new List<string>();
            // Starts from a single 5 and asks each time for the smallest pattern above the last
            // hint; the cap of 9 hints stops a loop that never ends.
            for (var hint = ai.SmallestPatternBiggerThan(Match(new[] { C(5, 2) }), true, true); !hint.IsNull && hints.Count < 9; hint = ai.SmallestPatternBiggerThan(hint, true, true))
            {
                hints.Add(string.Join(" ", hint.Pokers.Select(p => p.Number)));
            }
            // The singles 6, 8, 9 and K come first, then the bomb of the four 8s, ids 8, 21, 34
            // and 47; the 4 is below the 5 and never offered.
            Assert.Equal(new[] { "6", "8", "9", "13", "8 21 34 47" }, hints);
        }

        [Fact]
        public void LowerStraightFlushComparesAsTheSmaller()
        {
            // Spades 3 to 7 against spades 4 to 8.
            var low = new SuperABCDE(Enumerable.Range(3, 5).Select(id => new global::Poker(id)).ToList());
            var high = new SuperABCDE(Enumerable.Range(4, 5).Select(id => new global::Poker(id)).ToList());
            // The test expects CompareTo to return 2 when the lower one is compared with the
            // higher at level P2.
            Assert.Equal(2, low.CompareTo(high, global::PokerNumType.P2));
        }

        [Fact]
        public void TwoWildcardsMakeAceTwoThreeTubeFromTwoThreeThreeAce()
        {
            // 2, 3, 3, A and the two heart 5s at level 5.
            var cards = new[] { 2, 3, 16, 1, 44, 98 }.Select(id => new global::Poker(id)).ToList();
            // The heart level cards fill the missing places of the tube.
            Assert.True(Matcher.MatchAABBCC(cards, global::PokerNumType.P5));
        }

        [Fact]
        public void HistoryCountsOnlyWinsInsideTheWindow()
        {
            // The history type is loaded by name through reflection from the Matcher assembly.
            var type = typeof(Matcher).Assembly.GetType("Calvalin.Game.Last100History");
            var history = Activator.CreateInstance(type);
            // 150 results: the first 120 are wins, the last 30 losses.
            for (int i = 0; i < 150; i++) type.GetMethod("Add").Invoke(history, new object[] { i < 120 });
            // Only the last 100 results count, numbers 50 to 149, of which 50 to 119 are wins: 70.
            Assert.Equal(70, type.GetProperty("WinCount").GetValue(history));
        }
    }
}
