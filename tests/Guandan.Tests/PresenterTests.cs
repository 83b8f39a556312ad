using System.Linq;
using Assets.Scripts.UI.Foreground;
using Xunit;

namespace Guandan.Tests
{
    /// <summary>
    /// Presenter (enterprise) mode: the presenter watches a table of the stand-in H server and drives it.
    /// </summary>
    public class PresenterTests
    {
        static bool Toasted(string text)
        {
            return UnityEngine.Object.FindObjectsOfType<Toast>().Any(t => t.LblContent.text.Contains(text));
        }

        static int CardsLeft(Game game)
        {
            var table = game.Server.State.Spectators.Values.Single();
            lock (game.Server.State)
            {
                var hands = (System.Collections.Generic.List<byte>[])table.GetType().GetField("_hands", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(table);
                return hands.Sum(h => h.Count);
            }
        }

        [Fact]
        public void ThePresenterNamesTeamsPausesStartsARoundEditsAndShowsStatsAndRollsAText()
        {
            using (var game = new Game(configure: c => c.Enterprise = true))
            {
                Assert.True(game.Until(() => EntranceUI.Instance));
                // Not logged in, the entry logs in as a visitor first.
                game.Do("call EntranceUI.OnPresenterEnterHallClick");
                Assert.True(game.Until(() => StateManager.IsLoggedIn));
                game.Do("call EntranceUI.OnPresenterEnterHallClick");
                game.Do("call RoomSubPanel.OnRoomClick 0");
                Assert.True(game.Until(() => StateManager.IsInsideRoom));
                game.Do("call TableSubPanel.OnTableClick 0");
                Assert.True(game.Until(() => StateManager.IsInWindSubPanel));
                var stats = game.Server.State.StatsOf(game.Server.State.Spectators.Values.Single());

                game.Do("set PresenterControlPanel.IptTeam1Name 红队");
                game.Do("call PresenterControlPanel.OnSetTeam1NameClick");
                game.Do("set PresenterControlPanel.IptTeam2Name 蓝队");
                game.Do("call PresenterControlPanel.OnSetTeam2NameClick");
                Assert.True(game.Until(() => stats.TeamNames[1] != null));
                Assert.Equal(new[] { "红队", "蓝队" }, stats.TeamNames);

                // The stand-ins take the seats and play; a pause holds them until the resume.
                game.Do("call PresenterControlPanel.OnStartNextRoundClick");
                Assert.True(game.Until(() => CommonData.CurTableContent.RoundCount == 1));
                var table = game.Server.State.Spectators.Values.Single();
                Assert.True(table.Playing);
                game.Do("call PresenterControlPanel.OnPauseClick");
                Assert.True(game.Until(() => Toasted("游戏暂停")));
                int left = CardsLeft(game);
                System.Threading.Thread.Sleep(1000);
                Assert.Equal(left, CardsLeft(game));
                game.Do("call PresenterControlPanel.OnResumeClick");
                Assert.True(game.Until(() => Toasted("游戏继续")));
                Assert.True(game.Until(() => CardsLeft(game) < left || !table.Playing));
                game.Do("call PresenterControlPanel.OnShowMidStatsClick");
                Assert.True(game.Until(() => StatsPanel.Instance));
                Assert.Equal("当前战绩", StatsPanel.Instance.LblTitle.text);
                game.Do("call PresenterControlPanel.OnHideStatsClick");
                Assert.True(game.Until(() => !StatsPanel.Instance));

                game.Do("call PresenterControlPanel.OnEditStatsClick");
                Assert.True(game.Until(() => EditStatsPanel.Instance));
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
                Assert.StartsWith("第1局  5  3\n", StatsPanel.Instance.LblRounds.text);
                Assert.Equal("1", StatsPanel.Instance.LblTeam1Score.text);

                game.Do("set PresenterControlPanel.IptRollingText 欢迎观赛");
                game.Do("call PresenterControlPanel.OnPlayRollingTextClick");
                Assert.True(game.Until(() => game.Show().Contains("\"欢迎观赛\"")));
                Assert.Empty(Game.Exceptions);
            }
        }
    }
}
