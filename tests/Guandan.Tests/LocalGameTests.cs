/*
 * Drives the offline table through the Game harness: StartLocal opens the entrance, presses local
 * play and ready, and waits for the 27-card hand, after which each test calls panel handlers by
 * name and polls with Until. Get and Set reach LocalGameRequest's private instance fields by
 * reflection, so a test can read or rewrite the seat hands, tribute seats and level that the table
 * keeps. Match rebuilds a pattern from card ids, and LastPlay applies it to the cards on the
 * table. OpenLocalTable and Deal skip the ready step, so a test can set hands and tribute seats
 * before sending a message to LocalGameRequest itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Assets.Scripts.Communication;
using Com.Calvalin.Game.Guandan;
using UnityEngine;
using Xunit;

namespace Guandan.Tests
{
    /// <summary>
    /// The offline table against three AI players, from the entrance's local play button.
    /// </summary>
    public class LocalGameTests
    {
        /// <summary>
        /// Reads the singleton on each access, so it follows whichever panel instance is live when
        /// a test runs.
        /// </summary>
        static FirstPersonGamePanel Panel { get { return FirstPersonGamePanel.Instance; } }

        /// <summary>
        /// Whose turn it is comes from whether the play button is shown, not from the table's own
        /// state, so anything that hides the button also reads as "not my turn".
        /// </summary>
        static bool MyTurn { get { return Panel.BtnChupai.activeSelf; } }

        /// <summary>
        /// Scans every live Toast for a substring, so a toast keeps matching until it is destroyed,
        /// and an earlier toast with the same text can satisfy a later check.
        /// </summary>
        static bool Toasted(string text)
        {
            return UnityEngine.Object.FindObjectsOfType<Toast>().Any(t => t.LblContent.text.Contains(text));
        }

        /// <summary>
        /// Game and the field helpers below work on the live LocalGameRequest instance, so they are
        /// only valid after this has opened the local table.
        /// </summary>
        static Game StartLocal()
        {
            var game = new Game(withServer: false);
            Assert.True(game.Until(() => EntranceUI.Instance));
            game.Do("call EntranceUI.OnLocalPlayBtnClick");
            game.Do("call FirstPersonGamePanel.OnGetReadyBtnClick");
            // Dealing is asynchronous, so the hand is polled until it holds 27 cards before any
            // test reads it.
            Assert.True(game.Until(() => global::GuandanData.MyPokers.Count == 27));
            return game;
        }

        /// <summary>
        /// GetField returns null for a misspelt or renamed field, so the GetValue call then throws;
        /// the (T) cast throws as well when T is not the field's type.
        /// </summary>
        static T Get<T>(string field)
        {
            return (T)typeof(LocalGameRequest).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(LocalGameRequest.Instance);
        }

        /// <summary>
        /// Writes straight into the table's private state without running any of its checks, so the
        /// value must already have the shape the table expects.
        /// </summary>
        static void Set(string field, object value)
        {
            typeof(LocalGameRequest).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(LocalGameRequest.Instance, value);
        }

        static PokerPattern Match(IEnumerable<byte> ids)
        {
            // Each byte id becomes a Poker of the game namespace before matching, so ids from the
            // hand, the table or a layout selection all go through the same matcher.
            return CommonData.PatternMatcher.Match(ids.Select(x => new Com.Calvalin.Game.Guandan.Poker(x)).ToList());
        }

        static PokerPattern LastPlay()
        {
            // Null stands for "nothing on the table", which callers treat as a free lead.
            return global::GuandanData.LastChuPai == null ? null : Match(global::GuandanData.LastChuPai.Pokers.Select(x => x.pokerID));
        }

        /// <summary>Plays the hinted cards, or passes when the hint has none.</summary>
        static void PlayTheHint(Game game)
        {
            game.Do("call FirstPersonGamePanel.OnTishiBtnClick");
            // Checked after the hint, since a hint with nothing to play ends the turn by itself
            // and pressing play then would act out of turn.
            if (MyTurn)
            {
                game.Do("call FirstPersonGamePanel.OnChuPaiBtnClick");
            }
        }

        [Fact]
        public void LocalPlayDealsAndTheTableTakesOnlyLegalPlaysInTurn()
        {
            using (var game = StartLocal())
            {
                var hand = global::GuandanData.MyPokers;
                var byNumber = new SortByNumWithHost(PokerNumType.P2);
                // For i from 1 to 26 this compares cards i-1 and i, so every adjacent pair of the
                // 27 cards is checked to be in non-decreasing order at level 2.
                Assert.All(Enumerable.Range(1, 26), i => Assert.True(byNumber.Compare(hand[i - 1], hand[i]) <= 0));
                // Each seat the table keeps holds no more than a full hand.
                Assert.All(Get<List<byte>[]>("_seatPokers"), seat => Assert.True(seat.Count <= 27));

                Assert.True(game.Until(() => MyTurn));
                var last = LastPlay();
                // A lead, when there is one, must have matched a real pattern.
                Assert.True(last == null || !last.IsNull);

                // Two cards of different ranks, neither of them a wildcard, make no pattern.
                var cards = global::GuandanData.MyPokers;
                // Heart level cards are left out so neither chosen card can act as a wildcard; the
                // second card is the last one whose rank differs from the first.
                var natural = cards.Where(x => !x.IsHeartHost(PokerNumType.P2)).ToList();
                var pair = new[] { natural.First(), natural.Last(x => x.NumType != natural.First().NumType) };
                Panel.myCardLayout.Select(pair.Select(x => x.pokerID).ToArray());
                game.Do("call FirstPersonGamePanel.OnChuPaiBtnClick");
                Assert.True(Toasted("不符合牌型"));
                // The hand still holding 27 cards shows the refused play removed nothing.
                Assert.Equal(27, cards.Count);

                PlayTheHint(game);
                // Either cards left the hand or the turn moved on, which covers both outcomes of
                // PlayTheHint.
                Assert.True(game.Until(() => cards.Count < 27 || !MyTurn));

                // The AI seats follow with legal plays until it is my turn again.
                Assert.True(game.Until(() => MyTurn));
                last = LastPlay();
                Assert.True(last == null || !last.IsNull);
                // Passing is only offered when someone has led, so the pass is tried only then.
                if (last != null)
                {
                    game.Do("call FirstPersonGamePanel.OnBuChuBtnClick");
                    Assert.True(game.Until(() => !MyTurn));
                }
            }
        }

        [Fact]
        public void HintAndStraightFlushFinderSelectBiggerPlaysInTurn()
        {
            using (var game = StartLocal())
            {
                Assert.True(game.Until(() => MyTurn));
                // Taken before the hint so the hinted cards can be compared with what they have to
                // beat.
                var last = LastPlay();
                game.Do("call FirstPersonGamePanel.OnTishiBtnClick");
                var first = Panel.myCardLayout.ChosenCards.ToList();
                if (first.Count > 0)
                {
                    var hint = Match(first);
                    Assert.False(hint.IsNull);
                    // The hint must beat the lead, or stand alone when there is none.
                    Assert.True(last == null || CommonData.PatternValue.Compare(hint, last) == PatternCompareResult.Greater);
                    game.Do("call FirstPersonGamePanel.OnTishiBtnClick");
                    // A second press moves on to a different candidate instead of repeating the
                    // first.
                    Assert.NotEqual(first, Panel.myCardLayout.ChosenCards.ToList());
                }

                game.Do("call FirstPersonGamePanel.OnKanTonghuashunClick");
                var flush = Panel.myCardLayout.ChosenCards.ToList();
                if (flush.Count > 0)
                {
                    // Whatever the straight-flush finder selects must match as SuperABCDE.
                    Assert.Equal(global::Guandan.PatternType.SuperABCDE, Match(flush).Type.Code);
                    game.Do("call FirstPersonGamePanel.OnKanTonghuashunClick");
                    // As with the hint, pressing again picks another candidate.
                    Assert.NotEqual(flush, Panel.myCardLayout.ChosenCards.ToList());
                }
            }
        }

        [Fact]
        public void ArrangementButtonsChangeTheLayout()
        {
            using (var game = StartLocal())
            {
                var layout = Panel.myCardLayout;
                game.Do("call FirstPersonGamePanel.OnMatrixBtnClick");
                Assert.Equal(CardLayout.LayoutTypeEnum.Matrix, layout.LayoutType);
                game.Do("call FirstPersonGamePanel.OnVerticalityBtnClick");
                // Vertical mode is only checked to differ from Matrix, not named exactly.
                Assert.NotEqual(CardLayout.LayoutTypeEnum.Matrix, layout.LayoutType);

                // The column count is kept so the restore button can be checked against it.
                int columns = layout.VerticalCardsLayout.Count;
                // The hand's last card is the one moved; it is picked by id so the layout can find
                // it again.
                var lowest = global::GuandanData.MyPokers.Last().pokerID;
                layout.Select(lowest);
                game.Do("call FirstPersonGamePanel.OnLichengyilieBtnClick");
                // After the button the chosen card stands alone in a column of its own.
                Assert.Contains(layout.VerticalCardsLayout, column => column.Count == 1 && column[0] == lowest);
                game.Do("call FirstPersonGamePanel.OnHuifulipaiBtnClick");
                // Restoring brings back the column count from before the card was split off.
                Assert.Equal(columns, layout.VerticalCardsLayout.Count);
            }
        }

        /// <summary>Pays the lowest card, which is refused, then the biggest, the heart level cards aside, and returns that one.</summary>
        internal static global::Poker PayTribute(Game game)
        {
            // The level is converted through int into PokerNumType so IsHeartHost can test each
            // card against the current round's level.
            var host = (PokerNumType)(int)CommonData.HostNum;
            Panel.myCardLayout.DeselectAll();
            // The first non-wildcard card of the hand is offered, which the table must refuse.
            Panel.myCardLayout.Select(global::GuandanData.MyPokers.First(x => !x.IsHeartHost(host)).pokerID);
            game.Do("call FirstPersonGamePanel.OnJinGongBtnClick");
            Assert.True(game.Until(() => Toasted("进贡失败")));
            // A refused tribute leaves the tribute button up for another try.
            Assert.True(Panel.BtnJinGong.activeSelf);

            var biggest = global::GuandanData.MyPokers.Last(x => !x.IsHeartHost(host));
            Panel.myCardLayout.DeselectAll();
            Panel.myCardLayout.Select(biggest.pokerID);
            game.Do("call FirstPersonGamePanel.OnJinGongBtnClick");
            // Returns right after the click without waiting, so the caller polls for the table's
            // answer.
            return biggest;
        }

        [Fact]
        public void ARoundPlaysToItsEndAndTheNextStartsWithTribute()
        {
            using (var game = StartLocal())
            {
                // Seats 1 and 3 keep only their biggest card and the player leads its lowest, so the
                // round ends with cards left in the player's hand.
                var seats = Get<List<byte>[]>("_seatPokers");
                // Removing 26 entries from index 1 leaves each of these seats just the card at
                // index 0.
                seats[1].RemoveRange(1, 26);
                seats[3].RemoveRange(1, 26);
                // The predicate acts as well as checks: on each poll it either passes or leads,
                // until the round-end panel appears or 1200 seconds have gone by.
                Assert.True(game.Until(() =>
                {
                    // The pass button being shown is used as the sign that someone has led and
                    // passing is allowed.
                    if (MyTurn && Panel.BtnBuchu.activeSelf) game.Do("call FirstPersonGamePanel.OnBuChuBtnClick");
                    else if (MyTurn)
                    {
                        Panel.myCardLayout.Select(global::GuandanData.MyPokers.First().pokerID);
                        game.Do("call FirstPersonGamePanel.OnChuPaiBtnClick");
                    }
                    return RoundEndPanel.Instance;
                }, 1200));
                // The level label must name a level, and not the zero one.
                Assert.Contains("打", RoundEndPanel.Instance.LblOurHost.text);
                Assert.NotEqual("我方打0", RoundEndPanel.Instance.LblOurHost.text);
                // At least one slot shows a money change of 100, 200 or 300.
                Assert.Contains(RoundEndPanel.Instance.Slots, slot => slot.LblAddMoney.text.Contains("300") || slot.LblAddMoney.text.Contains("200") || slot.LblAddMoney.text.Contains("100"));

                // T makes the player pay tribute to seat 1 in the next deal.
                game.Do("key T");
                // The predicate never holds, so this is only a 0.2-second pause and its result is
                // ignored.
                game.Until(() => false, 0.2f);
                game.Do("call RoundEndPanel.OnReadyClick");
                // The next deal is ready once the round-end panel is gone and the hand is full
                // again.
                Assert.True(game.Until(() => !RoundEndPanel.Instance && global::GuandanData.MyPokers.Count == 27));
                // Seat 0 is the player's hand in the table's own state.
                var hand = Get<List<byte>[]>("_seatPokers")[0];
                if (hand.Contains(54) && hand.Contains(108))
                {
                    return; // 抗贡: the player holds both big jokers, so there is no tribute.
                }
                Assert.True(game.Until(() => Panel.BtnJinGong.activeSelf));
                PayTribute(game);
                // The button goes away once the tribute is accepted.
                Assert.True(game.Until(() => !Panel.BtnJinGong.activeSelf));
                // Seat 1 returns a card, then the play starts.
                Assert.True(game.Until(() => global::GuandanData.MyPokers.Count == 27 && LocalGameRequest.Instance.Section == LocalGameRequest.SectionName.Chupai));
                // Each card of the hand, the returned one too, has an icon of its own.
                Assert.True(game.Until(() => Panel.myCardLayout.cards.Count == 27));
                // Distinct drops repeated icon entries, then the sorted ids of the icons must
                // equal the sorted ids of the hand, so every card is shown and no card is shown
                // twice.
                Assert.Equal(global::GuandanData.MyPokers.Select(x => x.pokerID).OrderBy(x => x),
                    Panel.myCardLayout.cards.Distinct().Select(x => x.poker.pokerID).OrderBy(x => x));
            }
        }

        [Fact]
        public void ExitGoesBackToTheEntrance()
        {
            using (var game = StartLocal())
            {
                // Leaving must close the game UI, bring back the entrance and clear the local
                // flag.
                game.Do("call FirstPersonGamePanel.OnExitBtnClick");
                Assert.True(game.Until(() => EntranceUI.Instance && !GameUI.Instance));
                Assert.False(StateManager.IsLocal);
            }
        }

        /// <summary>
        /// Stops after the local play button, before ready is pressed, so tests can set up the
        /// table's state first.
        /// </summary>
        static Game OpenLocalTable()
        {
            var game = new Game(withServer: false);
            Assert.True(game.Until(() => EntranceUI.Instance));
            game.Do("call EntranceUI.OnLocalPlayBtnClick");
            return game;
        }

        static void Deal(params byte[][] hands)
        {
            var comparer = new SortByNumSuitWithHost(PokerNumType.P2);
            // Each hand is sorted by number and suit at level 2, then reversed so the biggest card
            // comes first; the array index is the seat number.
            Set("_seatPokers", hands.Select(h => h.OrderBy(x => x, comparer).Reverse().ToList()).ToArray());
        }

        [Fact]
        public void ReturnedTributeGoesToTheGiverAtThePlayersIndex()
        {
            using (var game = OpenLocalTable())
            {
                // Seat 0 holds cards 5 and 6; seats 1 to 3 hold one card each.
                Deal(new byte[] { 5, 6 }, new byte[] { 7 }, new byte[] { 8 }, new byte[] { 9 });
                Set("_jingongSeats", new[] { 1, 3 });
                // The player, seat 0, is at index 1 of the receivers, so its return goes to the
                // giver at index 1 of the givers, seat 3, and not to seat 1.
                Set("_huangongSeats", new[] { 2, 0 });
                LocalGameRequest.Instance.Send(new Assets.Scripts.Communication.UpperPart.HuanGong(5));
                Assert.Contains((byte)5, Get<List<byte>[]>("_seatPokers")[3]);
                // The returned card must also not reach the other giver.
                Assert.DoesNotContain((byte)5, Get<List<byte>[]>("_seatPokers")[1]);
            }
        }

        [Fact]
        public void DoubleTributeKeepsEachGiversCardInItsOwnSlot()
        {
            using (var game = OpenLocalTable())
            {
                // The player (seat 0) and seat 2 give: K of spades and Q of spades are their biggest.
                Deal(new byte[] { 13, 3 }, new byte[] { 5 }, new byte[] { 12, 4 }, new byte[] { 6 });
                Set("_jingongSeats", new[] { 0, 2 });
                Set("_huangongSeats", new[] { 1, 3 });
                // StartJingong is a private coroutine, so it is found by reflection and started on
                // the table's own instance.
                LocalGameRequest.Instance.StartCoroutine((System.Collections.IEnumerator)typeof(LocalGameRequest)
                    .GetMethod("StartJingong", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(LocalGameRequest.Instance, null));
                // The pause lets the coroutine reach the point where it waits for the player's
                // tribute.
                game.Until(() => false, 1.5f);
                LocalGameRequest.Instance.Send(new Assets.Scripts.Communication.UpperPart.JinGong(13));
                // Slots follow the order of the giving seats: seat 0's card 13 comes first and
                // seat 2's card 12 second, whichever of them gave first.
                Assert.Equal(new byte[] { 13, 12 }, Get<byte[]>("_jingongPokers"));
            }
        }

        [Fact]
        public void TributeIsComparedAtTheNewRoundsLevel()
        {
            using (var game = OpenLocalTable())
            {
                // Team 1's level is set three steps above p2 before the new round is started.
                Set("_team1Host", Com.Calvalin.Game.Guandan.PokerNumType.p2 + 3);
                Set("_jingongSeats", new[] { 0 });
                Set("_huangongSeats", new[] { 1 });
                LocalGameRequest.Instance.Send(new Assets.Scripts.Communication.UpperPart.Ready(1));
                // The comparer used for tribute must already be at P5 once Ready(1) has started
                // the round.
                Assert.Equal(PokerNumType.P5, (PokerNumType)Get<PatternValue>("_patternValue").CurrentHost);
            }
        }
    }
}
