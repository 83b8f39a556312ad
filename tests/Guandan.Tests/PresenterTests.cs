/*
 * Drives the client in its enterprise configuration as a viewer of one table with no seat, and
 * checks both the viewer's panels and the game server's state. Watch is the shared way in: log in
 * through an entrance entry, then open room 0 and table 0. DealtToBob first seats a second
 * connection, user B, so the watched table has a real player. It then hands B's play to the
 * server. CardsLeft reads the table's private hands under the server state lock, so a test can
 * tell whether play has moved on or stopped.
 */
using System.Linq;
using Assets.Scripts.Communication.Proto;
using Assets.Scripts.UI.Foreground;
using Xunit;
using Cmd = Assets.Scripts.Communication.UpperPart.Cmd;
using Up = Assets.Scripts.Communication.UpperPart;

namespace Guandan.Tests
{
    /// <summary>
    /// Presenter (enterprise) mode: the presenter watches a table of the stand-in H server and drives it.
    /// </summary>
    public class PresenterTests
    {
        /// <summary>
        /// Matches any toast still alive whose label contains the text, so a toast that has already
        /// gone is not found; callers wrap it in game.Until rather than checking once.
        /// </summary>
        static bool Toasted(string text)
        {
            return UnityEngine.Object.FindObjectsOfType<Toast>().Any(t => t.LblContent.text.Contains(text));
        }

        static int CardsLeft(Game game)
        {
            // Single throws unless exactly one table is being spectated, so this helper works only
            // with one watcher per test.
            var table = game.Server.State.Spectators.Values.Single();
            // The hands are summed under the lock on the server state, so they are not read while
            // they change; four hands of 27 give 108 for a full deal.
            lock (game.Server.State)
            {
                // The field is private and is fetched by name through reflection; if _hands is
                // renamed, GetField returns null and the GetValue call throws.
                var hands = (System.Collections.Generic.List<byte>[])table.GetType().GetField("_hands", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(table);
                return hands.Sum(h => h.Count);
            }
        }

        /// <summary>The entrance's presenter or watcher entry, then the first table of the first room, without a seat.</summary>
        static void Watch(Game game, string entry)
        {
            Assert.True(game.Until(() => EntranceUI.Instance));
            // Not logged in, the entry logs in as a visitor first.
            game.Do("call EntranceUI." + entry);
            Assert.True(game.Until(() => StateManager.IsLoggedIn));
            // The same entry is called a second time once logged in; by the comment above, the
            // first call only logs in.
            game.Do("call EntranceUI." + entry);
            // Index 0 picks the first room, and the table click below opens table 0 without taking
            // a seat.
            game.Do("call RoomSubPanel.OnRoomClick 0");
            Assert.True(game.Until(() => StateManager.IsInsideRoom));
            game.Do("call TableSubPanel.OnTableClick 0");
            Assert.True(game.Until(() => StateManager.IsInWindSubPanel));
        }

        /// <summary>User B sits at the table the spectator watches (seat 0), gets ready and has the deal.</summary>
        static StartRound DealtToBob(Game game, ChatTests.OtherUser bob, string entry)
        {
            bob.Send(new Up.ChooseRoom(1));
            bob.Send(new Up.QuickStart());
            // B's table result is awaited before the watcher enters, so B is already seated when
            // Watch opens the table.
            Assert.NotNull(bob.Take<ChooseTableResult>(game, Cmd.ChooseTableResult));
            Watch(game, entry);
            // Ready comes only after the watcher has entered, so the watcher is present for the
            // deal.
            bob.Send(new Up.Ready(1));
            // The deal is taken from B's connection and returned, so tests can reuse B's card ids.
            var deal = bob.Take<StartRound>(game, Cmd.BStartRound);
            // The server plays for B.
            bob.Send(new Up.TempLeave(1));
            return deal;
        }

        [Fact]
        public void ThePresenterSeesEverySeatsPlayFromAbove()
        {
            using (var game = new Game(configure: c => c.Enterprise = true))
            {
                Watch(game, "OnPresenterEnterHallClick");
                // With no B, starting the next round fills every seat with server players, named
                // 替身1 to 替身4 in seat order below.
                game.Do("call PresenterControlPanel.OnStartNextRoundClick");
                game.Do("call PresenterControlPanel.OnStartChupaiClick");
                // Play has begun once the pool for seat 0 in CardPool holds a card.
                Assert.True(game.Until(() => CardPool.Instance && CardPool.Instance.cardTable[0].Count > 0));
                // A seatless presenter gets the top-down panel, never the first-person one.
                Assert.True(TopdownGamePanel.Instance.gameObject.activeInHierarchy);
                Assert.False(FirstPersonGamePanel.Instance.gameObject.activeInHierarchy);
                Assert.Equal(new[] { "替身1", "替身2", "替身3", "替身4" }, TopdownGamePanel.Instance.LblNicknames.Select(x => x.text));
                Assert.Empty(Game.Exceptions);
            }
        }

        [Fact]
        public void TheWatcherGetsThePlayersLayoutsAndTheStandInsHandsByRank()
        {
            using (var game = new Game(configure: c => c.Enterprise = true))
            using (var bob = new ChatTests.OtherUser(game, "bob", "鲍勃"))
            {
                var deal = DealtToBob(game, bob, "OnWatcherEnterHallClick");
                // Each card becomes its own column, so B's layout has 27 single-card columns,
                // which the wait below checks by count.
                var columns = deal.Pokers.Select(x => new[] { x }).ToList();
                // The layout is sent for seat 0 with B's first card marked as chosen; the watcher
                // must mirror both.
                bob.Send(new Up.PlayerCardLayout(0) { CardColumnList = columns, ChosenCards = new[] { deal.Pokers[0] } });
                Assert.True(game.Until(() => CommonData.VerticalCardsLayouts[0] != null && CommonData.VerticalCardsLayouts[0].Count == 27));
                Assert.Equal(columns, CommonData.VerticalCardsLayouts[0].Select(x => x.ToArray()));
                Assert.Equal(new[] { deal.Pokers[0] }, CommonData.ChosenCardss[0]);
                // The stand-ins' hands, dealt and then played from.
                Assert.True(game.Until(() => Enumerable.Range(1, 3).Any(s => CommonData.VerticalCardsLayouts[s] != null && CommonData.VerticalCardsLayouts[s].Sum(x => x.Count) < 27)));
                Assert.True(TopdownGamePanel.Instance.gameObject.activeInHierarchy);
                for (int seat = 1; seat < 4; seat++)
                {
                    // Every column of a server-played seat must hold a single rank, because those
                    // hands are grouped by NumType.
                    Assert.All(CommonData.VerticalCardsLayouts[seat], x => Assert.Single(x.Select(id => new Poker(id).NumType).Distinct()));
                }
                Assert.Empty(Game.Exceptions);
            }
        }

        [Fact]
        public void ThePresenterStartsThePlayRenamesAPlayerAndResetsTheTable()
        {
            using (var game = new Game(configure: c => c.Enterprise = true))
            using (var bob = new ChatTests.OtherUser(game, "bob", "鲍勃"))
            {
                DealtToBob(game, bob, "OnPresenterEnterHallClick");
                // Captured before the reset, so Playing can be checked on the same object
                // afterwards.
                var table = game.Server.State.Spectators.Values.Single();
                // The deal waits for the presenter.
                System.Threading.Thread.Sleep(1000);
                // After a second without a start, all 108 cards are still in the hands.
                Assert.Equal(108, CardsLeft(game));
                game.Do("call PresenterControlPanel.OnStartChupaiClick");
                Assert.True(game.Until(() => CardsLeft(game) < 108));

                // The presenter renames B at seat 0; B gets the broadcast, and the top-down label
                // for seat 0 changes.
                game.Do("set EditNicknameFrame.IptEditNickname 小明");
                game.Do("call EditNicknameFrame.OnEditNicknameClick");
                Assert.Equal("小明", bob.Take<BPlayerNicknameChanged>(game, Cmd.BPlayerNicknameChanged).Nickname);
                Assert.True(game.Until(() => TopdownGamePanel.Instance.LblNicknames[0].text == "小明"));

                game.Do("call PresenterControlPanel.OnResetAllClick");
                // The reset asks for confirmation, and the first dialog button confirms it.
                game.Do("call AlertDialog.OnButton1Click");
                // B gets a fresh table result in which the round count is back at zero and the new
                // nickname is kept.
                var reset = bob.Take<ChooseTableResult>(game, Cmd.ChooseTableResult);
                Assert.Equal(0, reset.Table.RoundCount);
                Assert.Equal("小明", reset.Table.User1.Nickname);
                Assert.True(game.Until(() => StateManager.IsInWindSubPanel && !GameUI.Instance));
                Assert.False(table.Playing);
                // The presenter leaves the table without a seat.
                game.Do("call WindSubPanel.OnWindReturnBtnClick");
                Assert.True(game.Until(() => StateManager.IsInsideRoom));
                // Leaving the table removes the presenter's spectated entry completely.
                Assert.Empty(game.Server.State.Spectators);
                Assert.Empty(Game.Exceptions);
            }
        }

        [Fact]
        public void ThePresenterNamesTeamsPausesStartsARoundEditsAndShowsStatsAndRollsAText()
        {
            using (var game = new Game(configure: c => c.Enterprise = true))
            {
                Watch(game, "OnPresenterEnterHallClick");
                // Stats are kept per spectated table on the server and are read here directly
                // rather than through the UI.
                var stats = game.Server.State.StatsOf(game.Server.State.Spectators.Values.Single());

                game.Do("set PresenterControlPanel.IptTeam1Name 红队");
                game.Do("call PresenterControlPanel.OnSetTeam1NameClick");
                game.Do("set PresenterControlPanel.IptTeam2Name 蓝队");
                game.Do("call PresenterControlPanel.OnSetTeam2NameClick");
                // Only the second name is awaited, because the first was sent before it.
                Assert.True(game.Until(() => stats.TeamNames[1] != null));
                Assert.Equal(new[] { "红队", "蓝队" }, stats.TeamNames);

                // The stand-ins take the seats and play; a pause holds them until the resume.
                game.Do("call PresenterControlPanel.OnStartNextRoundClick");
                game.Do("call PresenterControlPanel.OnStartChupaiClick");
                // The client's RoundCount reaching 1 shows the first round has started.
                Assert.True(game.Until(() => CommonData.CurTableContent.RoundCount == 1));
                var table = game.Server.State.Spectators.Values.Single();
                Assert.True(table.Playing);
                game.Do("call PresenterControlPanel.OnPauseClick");
                Assert.True(game.Until(() => Toasted("游戏暂停")));
                // The pause is judged by the card count staying the same across one second.
                int left = CardsLeft(game);
                System.Threading.Thread.Sleep(1000);
                Assert.Equal(left, CardsLeft(game));
                game.Do("call PresenterControlPanel.OnResumeClick");
                Assert.True(game.Until(() => Toasted("游戏继续")));
                // After the resume, play counts as moving if cards fall or the round has already
                // ended.
                Assert.True(game.Until(() => CardsLeft(game) < left || !table.Playing));
                game.Do("call PresenterControlPanel.OnShowMidStatsClick");
                Assert.True(game.Until(() => StatsPanel.Instance));
                Assert.Equal("当前战绩", StatsPanel.Instance.LblTitle.text);
                game.Do("call PresenterControlPanel.OnHideStatsClick");
                Assert.True(game.Until(() => !StatsPanel.Instance));

                game.Do("call PresenterControlPanel.OnEditStatsClick");
                Assert.True(game.Until(() => EditStatsPanel.Instance));
                // One slot is added with only team 1's host score filled; the submit is refused
                // with a toast until team 2's score is filled too.
                game.Do("call EditStatsPanel.AppendSlot");
                game.Do("set OneRoundSlot.IptTeam1Host 5");
                game.Do("call EditStatsPanel.OnSubmitClick");
                Assert.True(game.Until(() => Toasted("设置失败")));
                game.Do("set OneRoundSlot.IptTeam2Host 3");
                game.Do("set EditStatsPanel.IptTeam1TotalScore 1");
                game.Do("call EditStatsPanel.OnSubmitClick");
                Assert.True(game.Until(() => Toasted("设置成功") && !EditStatsPanel.Instance));
                game.Do("call PresenterControlPanel.OnShowEndRoundStatsClick");
                Assert.True(game.Until(() => StatsPanel.Instance));
                // The edited slot shows as round 1 with both host scores, and team 1's total shows
                // the typed 1.
                Assert.StartsWith("第1局  5  3\n", StatsPanel.Instance.LblRounds.text);
                Assert.Equal("1", StatsPanel.Instance.LblTeam1Score.text);

                game.Do("set PresenterControlPanel.IptRollingText 欢迎观赛");
                game.Do("call PresenterControlPanel.OnPlayRollingTextClick");
                // The rolling text is checked through game.Show, whose output must contain it in
                // quotes.
                Assert.True(game.Until(() => game.Show().Contains("\"欢迎观赛\"")));
                Assert.Empty(Game.Exceptions);
            }
        }
    }
}
