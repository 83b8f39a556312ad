// Stand-in for the game's H server: the requests of the presenter (enterprise mode), answered to the table it watches.
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    using Assets.Scripts.Communication.Proto;
    using Assets.Scripts.Data.Helpers;
    using Cmd = Assets.Scripts.Communication.UpperPart.Cmd;
    using Up = Assets.Scripts.Communication.UpperPart;

    public static class PresenterHandlers
    {
        public static void Register(Listener h)
        {
            h.On<Up.SetTeamName, SetTeamName>((conn, msg) =>
            {
                var table = conn.State.Spectators[conn];
                conn.State.StatsOf(table).TeamNames[msg.Team - 1] = msg.Name;
                conn.State.SendToTable(table, Cmd.BTeamNameChanged, new BTeamNameChanged(msg.Team, msg.Name));
            });
            h.On<Up.JPauseGame>(conn =>
            {
                conn.State.Spectators[conn].Pause();
                conn.State.SendToTable(conn.State.Spectators[conn], Cmd.BJPauseGame, new BJPauseGame());
            });
            h.On<Up.JResumeGame>(conn =>
            {
                conn.State.Spectators[conn].Resume();
                conn.State.SendToTable(conn.State.Spectators[conn], Cmd.BJResumeGame, new BJResumeGame());
            });
            h.On<Up.JStartRound>(OnStartRound);
            h.On<Up.ShowStats, ShowStats>((conn, msg) =>
            {
                var table = conn.State.Spectators[conn];
                var stats = conn.State.StatsOf(table);
                conn.State.SendToTable(table, Cmd.BShowStats, new BShowStats(msg.Type, stats.Team1Score, stats.Team2Score) { ScoreList = stats.ScoreList });
            });
            h.On<Up.JShowSlideAds, JShowSlideAds>((conn, msg) =>
                conn.State.SendToTable(conn.State.Spectators[conn], Cmd.BJShowSlideAds, new BJShowSlideAds(msg.Show)));
            h.On<Up.JSetScoreHistory, JSetScoreHistory>(OnSetScoreHistory);
            h.On<Up.JStartChupai>(conn => conn.State.Spectators[conn].StartChupai());
            h.On<Up.JEndGame>(OnEndGame);
            h.On<Up.SetPlayerNickname, SetPlayerNickname>(OnSetPlayerNickname);
            // A player's hand as its client lays it out, for the spectators of its table.
            h.On<Up.PlayerCardLayout, PlayerCardLayout>((conn, msg) =>
                conn.State.SendToSpectators(conn.State.TableOf(conn), Cmd.JPlayerCardLayout, msg));
            h.Closed += conn =>
            {
                conn.State.StopWatching(conn);
                conn.State.Presenters.Remove(conn);
            };
        }

        /// <summary>
        /// A spectator (ChooseTable's type: a watcher or a presenter) joins the table without a seat.
        /// </summary>
        public static void Watch(Connection conn, HallTable table, int type)
        {
            conn.State.Spectators[conn] = table;
            conn.State.Presenters.Remove(conn);
            if (type == (int)CharacterType.Presenter)
            {
                conn.State.Presenters.Add(conn);
            }
            conn.Send(Cmd.ChooseTableResult, new ChooseTableResult(0) { Table = table.Info });
        }

        /// <summary>
        /// Between rounds, the table starts the next one (stand-ins fill the empty seats) and opens the spectators' game screen.
        /// </summary>
        static void OnStartRound(Connection conn)
        {
            var table = conn.State.Spectators[conn];
            if (table.Playing)
            {
                return;
            }
            table.StartRound();
        }

        /// <summary>
        /// The presenter's reset: the round in play ends without a result, the match starts again at
        /// level 2 with its statistics cleared, and the table's clients enter the table anew.
        /// </summary>
        static void OnEndGame(Connection conn)
        {
            var table = conn.State.Spectators[conn];
            table.Reset();
            var stats = conn.State.StatsOf(table);
            stats.Team1Score = stats.Team2Score = stats.WinLevel = 0;
            stats.ScoreList = new List<RoundScore>();
            conn.State.SendToTable(table, Cmd.ChooseTableResult, new ChooseTableResult(0) { Table = table.Info });
        }

        /// <summary>
        /// The player is renamed at the presenter's table, for everyone there.
        /// </summary>
        static void OnSetPlayerNickname(Connection conn, SetPlayerNickname msg)
        {
            var table = conn.State.Spectators[conn];
            table.Info.FindUser(msg.Username).Nickname = msg.Nickname;
            conn.State.SendToTable(table, Cmd.BPlayerNicknameChanged, new BPlayerNicknameChanged(msg.Username, msg.Nickname));
        }

        /// <summary>
        /// Refused when a round has an empty level (0, no rank); otherwise the table's statistics become the presenter's.
        /// </summary>
        static void OnSetScoreHistory(Connection conn, JSetScoreHistory msg)
        {
            bool refused = msg.ScoreList.Any(x => x.Team1Host == PokerNumType.NULL_NUM || x.Team2Host == PokerNumType.NULL_NUM);
            if (!refused)
            {
                var stats = conn.State.StatsOf(conn.State.Spectators[conn]);
                stats.Team1Score = msg.Team1Score;
                stats.Team2Score = msg.Team2Score;
                stats.WinLevel = msg.WinLevel;
                stats.ScoreList = msg.ScoreList;
            }
            conn.Send(Cmd.JSetScoreHistoryResult, new JSetScoreHistoryResult(refused ? 1 : 0));
        }
    }
}
