// Stand-in for the game's H server: a table of four seats, its stand-in players and the round played at it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ProtoBuffer;

namespace GameServer
{
    using Assets.Scripts.Communication;
    using Assets.Scripts.Communication.Proto;
    using Assets.Scripts.Data.Helpers;
    using G = Com.Calvalin.Game.Guandan;
    using Cmd = Assets.Scripts.Communication.UpperPart.Cmd;

    /// <summary>
    /// Info is the table as clients see it; Conns holds the connection of each seated player, null
    /// for an empty seat or a stand-in. The stand-ins fill the empty seats once every player is
    /// ready, and play (as they do for a player who left the play to the server, TempLeave 1)
    /// after a delay, unless the table changed in between. Team 1 is seats 0 and 2.
    /// </summary>
    public partial class HallTable
    {
        const int StartDelay = 1000, StandInDelay = 300, TurnTime = 30;

        readonly State _state;
        readonly Random _random = new Random();
        readonly G.PatternValue _value = new G.PatternValue();
        readonly G.PatternMatcher _matcher;
        readonly G.PokerAI _ai;
        readonly List<byte>[] _hands = { new List<byte>(), new List<byte>(), new List<byte>(), new List<byte>() };
        readonly List<int> _ranks = new List<int>();
        int _turn, _lastSeat, _version;
        G.PokerPattern _last;
        bool _playing, _held;

        public readonly Room Room;
        public readonly Table Info;
        public readonly Connection[] Conns = new Connection[4];

        public HallTable(State state, Room room, int id)
        {
            _state = state;
            _matcher = new G.PatternMatcher(_value);
            _ai = new G.PokerAI(_matcher, _value);
            Room = room;
            Info = new Table { TableId = id };
            NewMatch();
        }

        User[] Users { get { return Info.GetUserArray(); } }

        int SeatOf(Connection conn)
        {
            return Array.IndexOf(Conns, conn);
        }

        static User Player(Account account)
        {
            var user = account.ToUser();
            user.Ready = 0;
            user.TempLeave = 0;
            return user;
        }

        void NewMatch()
        {
            Info.RoundCount = 0;
            Info.Team1Host = PokerNumType.p2;
            Info.Team2Host = PokerNumType.p2;
            Info.HostTeam = 1;
            _jingongSeats = _huangongSeats = new int[0];
        }

        void Send(int cmdId, ISendable message, Connection except = null)
        {
            foreach (var conn in Conns.Where(x => x != null && x != except).ToList())
            {
                conn.Send(cmdId, message);
            }
            // The presenter and the watchers of the table see it too.
            _state.SendToSpectators(this, cmdId, message);
        }

        /// <summary>
        /// Marks a change: what was put off before it no longer runs.
        /// </summary>
        void Changed(bool listed = false)
        {
            _version++;
            if (listed)
            {
                _state.SendToRoom(Room, Cmd.BTableChanged, new BTableChanged(Info));
            }
        }

        void Later(int delay, Action action)
        {
            int version = _version;
            Task.Delay(delay).ContinueWith(_ =>
            {
                lock (_state)
                {
                    try
                    {
                        if (version == _version)
                        {
                            action();
                        }
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine("table " + Info.TableId + " failed: " + e);
                    }
                }
            });
        }

        public bool Playing { get { return _playing; } }

        /// <summary>While the presenter pauses the game, the stand-ins wait.</summary>
        public bool Paused { get; private set; }

        public void Pause()
        {
            Paused = true;
        }

        public void Resume()
        {
            Paused = false;
            if (_playing && !_tribute && (Conns[_turn] == null || Users[_turn].TempLeave == 1))
            {
                Later(StandInDelay, PlayForTurn);
            }
        }

        /// <summary>
        /// The presenter starts the play that the deal held.
        /// </summary>
        public void StartChupai()
        {
            if (_playing && _held)
            {
                _held = false;
                AskForTurn();
            }
        }

        /// <summary>
        /// The presenter's reset: a round in play ends without a result, and the match starts again.
        /// </summary>
        public void Reset()
        {
            _playing = false;
            NewMatch();
            Changed(true);
        }

        public int FreeSeat { get { return Array.FindIndex(Users, x => x == null); } }

        public void Sit(Connection conn, int seat)
        {
            var user = Player(conn.Account);
            Info.SetUser(seat, user);
            Conns[seat] = conn;
            conn.Send(Cmd.ChooseTableResult, new ChooseTableResult(0) { Table = Info });
            Send(Cmd.BTableInOut, new BTableInOut(1, seat, user), conn);
            Changed(true);
        }

        /// <summary>
        /// A round in play ends without a result.
        /// </summary>
        public void Leave(Connection conn)
        {
            int seat = SeatOf(conn);
            if (_playing)
            {
                Escape(conn, seat);
            }
            _kicks[seat] = null;
            Info.SetUser(seat, null);
            Conns[seat] = null;
            _playing = false;
            Send(Cmd.BTableInOut, new BTableInOut(0, seat, null));
            if (!Vacate())
            {
                Changed(true);
            }
        }

        /// <summary>
        /// The stand-ins go with the last person at the table, a player or a spectator, and a round in play ends.
        /// Returns whether they went, the change listed.
        /// </summary>
        public bool Vacate()
        {
            if (Conns.Any(x => x != null) || _state.Spectators.ContainsValue(this))
            {
                return false;
            }
            _playing = false;
            for (int i = 0; i < 4; i++)
            {
                Info.SetUser(i, null);
            }
            NewMatch();
            Changed(true);
            return true;
        }

        public void ChooseSeat(Connection conn, int seat)
        {
            int from = SeatOf(conn);
            if (_playing || Users[seat] != null)
            {
                return;
            }
            Info.SetUser(seat, Users[from]);
            Info.SetUser(from, null);
            Conns[seat] = conn;
            Conns[from] = null;
            Send(Cmd.BChooseSeat, new BPlayerChooseSeat(conn.Account.Username, seat));
            Changed(true);
        }

        public void Ready(Connection conn, int readyOrNot)
        {
            // A ready or cancel that meets a round's start leaves the round as it is.
            if (_playing)
            {
                return;
            }
            int seat = SeatOf(conn);
            Users[seat].Ready = readyOrNot;
            Send(Cmd.BUserReady, new BUserReady(seat, readyOrNot));
            if (readyOrNot == 1 && _kicks[seat] != null)
            {
                _kicks[seat] = null;
                Send(Cmd.BKickOutCounter, new BKickOutCounter(0, seat));
            }
            Changed();
            if (!_playing && Enumerable.Range(0, 4).All(i => Conns[i] == null || Users[i].Ready == 1))
            {
                Later(StartDelay, StartRound);
            }
        }

        public void TempLeave(Connection conn, int tempLeaveOrNot)
        {
            int seat = SeatOf(conn);
            Users[seat].TempLeave = tempLeaveOrNot;
            Send(Cmd.BTempLeave, new BTempLeave(conn.Account.Username, tempLeaveOrNot));
            if (_playing && !_tribute && _turn == seat)
            {
                Changed();
                AskForTurn();
            }
        }

        /// <summary>
        /// Fills the empty seats with ready stand-ins and deals 27 cards a seat.
        /// </summary>
        public void StartRound()
        {
            for (int seat = FreeSeat; seat >= 0; seat = FreeSeat)
            {
                var standIn = new User { Username = "standin" + seat, Nickname = "替身" + (seat + 1), Level = 1, Ready = 1 };
                Info.SetUser(seat, standIn);
                Send(Cmd.BTableInOut, new BTableInOut(1, seat, standIn));
            }
            Changed(true);
            _playing = true;
            Info.RoundCount++;
            // The spectators' game screen opens, with the seats filled, before their hands come.
            _state.SendToSpectators(this, Cmd.BJStartRound, new BJStartRound(Info.RoundCount, Info.Team1Host, Info.Team2Host));
            _value.CurrentHost = Info.HostTeam == 1 ? Info.Team1Host : Info.Team2Host;
            var deck = Enumerable.Range(1, 108).Select(x => (byte)x).OrderBy(x => _random.Next()).ToList();
            for (int seat = 0; seat < 4; seat++)
            {
                _hands[seat] = deck.GetRange(seat * 27, 27);
                Users[seat].TempLeave = 0;
                if (Conns[seat] != null)
                {
                    Users[seat].Ready = 0;
                    Conns[seat].Send(Cmd.BStartRound, new StartRound
                    {
                        User1 = Info.User1, User2 = Info.User2, User3 = Info.User3, User4 = Info.User4,
                        RoundCount = Info.RoundCount,
                        Team1Host = Info.Team1Host,
                        Team2Host = Info.Team2Host,
                        HostTeam = Info.HostTeam,
                        Pokers = _hands[seat].ToArray()
                    });
                }
                else
                {
                    SendLayout(seat);
                }
            }
            _ranks.Clear();
            _last = null;
            SendRecords();
            // From the second round of a match, the last round's losers pay tribute first.
            _tribute = _jingongSeats.Length > 0;
            if (_tribute)
            {
                Later(TributeDelay, StartJingong);
                return;
            }
            Lead(_random.Next(4));
        }

        /// <summary>
        /// The play starts at that seat.
        /// </summary>
        void Lead(int seat)
        {
            _tribute = false;
            _jingongSeats = _huangongSeats = new int[0];
            _turn = _lastSeat = seat;
            // With a presenter, the play waits for JStartChupai.
            _held = _state.HasPresenter(this);
            AskForTurn();
        }

        /// <summary>
        /// Hands the turn to _turn: a player gets ChuPaiKey, everyone sees the owner.
        /// </summary>
        void AskForTurn()
        {
            if (_held)
            {
                return;
            }
            if (_lastSeat == _turn)
            {
                // Everyone else passed: a free lead.
                _last = null;
            }
            Send(Cmd.BChuPaiKeyOwner, new BChuPaiKeyOwner(_turn, TurnTime), Conns[_turn]);
            if (Conns[_turn] != null && Users[_turn].TempLeave != 1)
            {
                Conns[_turn].Send(Cmd.ChuPaiKey, new ChuPaiKey { LeftTime = TurnTime, MustChupai = _last == null ? 1 : 2 });
            }
            else
            {
                Later(StandInDelay, PlayForTurn);
            }
        }

        /// <summary>
        /// The stand-in's choice, made for the seat in turn.
        /// </summary>
        void PlayForTurn()
        {
            if (Paused || _held)
            {
                return;
            }
            _ai.MyPokers = _hands[_turn].Select(x => new G.Poker(x)).ToList();
            var play = _last == null ? _ai.SelectChupai() : _ai.SelectChupai(_last, (_lastSeat + 2) % 4 != _turn, _hands[_lastSeat].Count);
            Play(play.Type.Code > 0 ? play : null, ResultType.G_FORCE_CHUPAI, null);
        }

        /// <summary>
        /// A player's play: refused (with the hand as it is) out of turn, with cards not in the hand,
        /// with no pattern, a pass on a free lead, or no greater than the last play.
        /// </summary>
        public void ChuPai(Connection conn, PokerPattern pattern)
        {
            int seat = SeatOf(conn);
            var pokers = pattern.Pokers ?? new byte[0];
            var hand = new List<byte>(_hands[seat]);
            var play = _matcher.Match(pokers.Select(x => new G.Poker(x)).ToList());
            ResultType result = !_playing || _tribute || _turn != seat ? ResultType.G_NOT_CHUPAI_RIGHT
                : !pokers.All(hand.Remove) ? ResultType.G_INVALID_POKER
                : play.IsNull || pokers.Length == 0 && _last == null ? ResultType.G_CHUPAI_NO_MATCHED_PATTERN
                : pokers.Length > 0 && _last != null && _value.Compare(play, _last) != G.PatternCompareResult.Greater ? ResultType.G_CHUPAI_NO_GREATER
                : ResultType.OK;
            if (result != ResultType.OK)
            {
                conn.Send(Cmd.ChuPaiResult, new ChuPaiResult((int)result) { MyPokers = _hands[seat].ToArray() });
                return;
            }
            Play(pokers.Length > 0 ? play : null, ResultType.OK, pattern);
        }

        /// <summary>
        /// Plays (or passes, play null) for the seat in turn; a player hears it with ChuPaiResult, the
        /// others with BChuPai. The round ends once a team has both its seats out of cards.
        /// </summary>
        void Play(G.PokerPattern play, ResultType result, PokerPattern pass)
        {
            int seat = _turn;
            var pattern = pass;
            if (play != null)
            {
                _last = play;
                _lastSeat = seat;
                var pokers = play.Pokers.Select(x => (byte)x.Number).ToArray();
                foreach (var x in pokers)
                {
                    _hands[seat].Remove(x);
                }
                pattern = new PokerPattern(play.Type.Code) { Pokers = pokers };
                SendRecords();
            }
            Changed();
            if (Conns[seat] != null)
            {
                Conns[seat].Send(Cmd.ChuPaiResult, new ChuPaiResult((int)result) { Pattern = pattern, MyPokers = _hands[seat].ToArray() });
            }
            Send(Cmd.BChuPai, new BChuPai { Seat = seat, Chupai = play == null ? null : pattern, LeftPokerCount = _hands[seat].Count }, Conns[seat]);
            if (Conns[seat] == null)
            {
                SendLayout(seat);
            }
            if (_hands[seat].Count == 0)
            {
                _ranks.Add(seat);
                if (_hands[(seat + 2) % 4].Count == 0)
                {
                    _ranks.AddRange(new[] { 1, 3 }.Select(x => (seat + x) % 4).Where(x => _hands[x].Count > 0));
                    EndRound();
                    return;
                }
            }
            NextTurn();
            AskForTurn();
        }

        /// <summary>
        /// A stand-in's hand for the spectators, a column for each rank (a player's comes from its client).
        /// </summary>
        void SendLayout(int seat)
        {
            var columns = _hands[seat].GroupBy(x => new global::Poker(x).NumType).OrderBy(x => x.Key).Select(x => x.ToArray()).ToList();
            _state.SendToSpectators(this, Cmd.JPlayerCardLayout, new PlayerCardLayout(seat) { CardColumnList = columns });
        }

        /// <summary>
        /// Skips the seats out of cards. When the turn comes back to the last player's empty seat,
        /// the partner takes the lead (接风).
        /// </summary>
        void NextTurn()
        {
            do
            {
                _turn = (_turn + 1) % 4;
                if (_hands[_turn].Count == 0 && _turn == _lastSeat)
                {
                    _turn = _lastSeat = (_turn + 2) % 4;
                    Send(Cmd.BJieFeng, new BJieFeng(_turn));
                }
            }
            while (_hands[_turn].Count == 0);
        }

        /// <summary>
        /// The first out's team wins and goes up 3, 2 or 1 levels as the partner came out second,
        /// third or last, winning or losing that many times the base money. Past A the match starts
        /// again at 2. The table then waits for the players to get ready.
        /// </summary>
        void EndRound()
        {
            _playing = false;
            int first = _ranks[0], up = 4 - _ranks.IndexOf((first + 2) % 4);
            bool team1 = first % 2 == 0;
            var old = team1 ? Info.Team1Host : Info.Team2Host;
            var next = old == PokerNumType.pA ? PokerNumType.p2 : (PokerNumType)Math.Min((int)old + up, (int)PokerNumType.pA);
            // As at the local table: after a first and second, both losers pay the winners; else the last pays the first.
            _jingongSeats = up == 3 ? new[] { _ranks[2], _ranks[3] } : new[] { _ranks[3] };
            _huangongSeats = up == 3 ? new[] { _ranks[0], _ranks[1] } : new[] { _ranks[0] };
            if (next == PokerNumType.p2)
            {
                NewMatch();
            }
            else if (team1)
            {
                Info.Team1Host = next;
            }
            else
            {
                Info.Team2Host = next;
            }
            Info.HostTeam = team1 ? 1 : 2;
            _state.RoundEnded(this, team1);
            var users = Users;
            var scores = _ranks.Select(x => x % 2 == first % 2 ? up : -up).ToArray();
            for (int i = 0; i < 4; i++)
            {
                var conn = Conns[_ranks[i]];
                if (conn != null)
                {
                    var account = conn.Account;
                    account.Money = Math.Max(0, account.Money + scores[i] * Room.BaseMoney);
                    account.Exp = Math.Max(0, account.Exp + scores[i]);
                    account.RoundCount++;
                    account.WinCount += scores[i] > 0 ? 1 : 0;
                    var user = Player(account);
                    // A presenter's rename holds at this table.
                    user.Nickname = users[_ranks[i]].Nickname;
                    Info.SetUser(_ranks[i], user);
                }
            }
            Changed(true);
            ShowLeftCards();
            CloseRecords();
            Send(Cmd.BRoundEnd, new BRoundEnd
            {
                Username1 = users[_ranks[0]].Username, Username2 = users[_ranks[1]].Username,
                Username3 = users[_ranks[2]].Username, Username4 = users[_ranks[3]].Username,
                Score1 = scores[0], Score2 = scores[1], Score3 = scores[2], Score4 = scores[3],
                Money1 = scores[0] * Room.BaseMoney, Money2 = scores[1] * Room.BaseMoney,
                Money3 = scores[2] * Room.BaseMoney, Money4 = scores[3] * Room.BaseMoney,
                NextTeam1Host = Info.Team1Host,
                NextTeam2Host = Info.Team2Host,
                HostTeam = Info.HostTeam,
                Table = Info
            });
        }
    }
}
