using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Guandan.Tests
{
    /// <summary>
    /// Card ids: spades 1 to 13 (A, 2 to K), then clubs, diamonds and hearts; a heart of the level is a wildcard.
    /// </summary>
    public class MatcherTests
    {
        static List<Poker> Cards(params int[] ids)
        {
            return ids.Select(x => new Poker(x)).ToList();
        }

        [Fact]
        public void WildcardCompletesPairsAndStraightsButNotOtherHands()
        {
            // 44 is the heart 5, a wildcard at level 5 only.
            Assert.True(global::Guandan.Matcher.MatchAA(Cards(3, 44), PokerNumType.P5));
            Assert.False(global::Guandan.Matcher.MatchAA(Cards(3, 44), PokerNumType.P2));
            Assert.True(global::Guandan.Matcher.MatchABCDE(Cards(3, 17, 31, 6, 44), PokerNumType.P5));
            Assert.False(global::Guandan.Matcher.MatchABCDE(Cards(3, 17, 31, 6, 9), PokerNumType.P5));
        }

        [Fact]
        public void FourOfARankIsABomb()
        {
            Assert.True(global::Guandan.Matcher.MatchAAAA(Cards(9, 22, 35, 48), PokerNumType.P2));
            Assert.False(global::Guandan.Matcher.MatchAAAA(Cards(9, 22, 35, 47), PokerNumType.P2));
        }
    }
}
