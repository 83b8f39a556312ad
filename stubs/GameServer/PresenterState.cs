// Stand-in for the game's H server: the spectators of the tables and what a presenter keeps of each table.
using System.Collections.Generic;
using System.Linq;
using ProtoBuffer;

namespace GameServer
{
    using Assets.Scripts.Communication.Proto;

    public partial class State
    {
        /// <summary>
        /// The table that each presenter or watcher watches.
        /// </summary>
        public readonly Dictionary<Connection, HallTable> Spectators = new Dictionary<Connection, HallTable>();

        /// <summary>
        /// The spectators who came as presenters: a table they watch holds the play until they start it.
        /// </summary>
        public readonly HashSet<Connection> Presenters = new HashSet<Connection>();

        readonly Dictionary<HallTable, TableStats> _stats = new Dictionary<HallTable, TableStats>();

        public TableStats StatsOf(HallTable table)
        {
            TableStats stats;
            return _stats.TryGetValue(table, out stats) ? stats : _stats[table] = new TableStats();
        }

        /// <summary>
        /// A spectator leaves the table it watches.
        /// </summary>
        public void StopWatching(Connection conn)
        {
            HallTable table;
            if (Spectators.TryGetValue(conn, out table))
            {
                Spectators.Remove(conn);
                table.Vacate();
            }
        }

        public bool HasPresenter(HallTable table)
        {
            return Spectators.Any(x => x.Value == table && Presenters.Contains(x.Key));
        }

        /// <summary>
        /// To the table's players and spectators.
        /// </summary>
        public void SendToTable(HallTable table, int cmdId, ISendable message)
        {
            foreach (var conn in table.Conns.Where(x => x != null).ToList())
            {
                conn.Send(cmdId, message);
            }
            SendToSpectators(table, cmdId, message);
        }

        public void SendToSpectators(HallTable table, int cmdId, ISendable message)
        {
            foreach (var conn in Spectators.Where(x => x.Value == table).Select(x => x.Key).ToList())
            {
                conn.Send(cmdId, message);
            }
        }

        /// <summary>
        /// Counts a round won by a team, and its levels after it.
        /// </summary>
        public void RoundEnded(HallTable table, bool team1)
        {
            var stats = StatsOf(table);
            stats.Team1Score += team1 ? 1 : 0;
            stats.Team2Score += team1 ? 0 : 1;
            stats.ScoreList.Add(new RoundScore(table.Info.RoundCount, table.Info.Team1Host, table.Info.Team2Host));
        }
    }

    /// <summary>
    /// The teams' names, rounds won and levels of each round, as the rounds end or as the presenter sets them.
    /// </summary>
    public class TableStats
    {
        public readonly string[] TeamNames = new string[2];
        public int Team1Score, Team2Score, WinLevel;
        public List<RoundScore> ScoreList = new List<RoundScore>();
    }
}
