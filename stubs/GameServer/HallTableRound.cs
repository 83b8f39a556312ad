// Stand-in for the game's H server: at a table, the tribute between rounds, the kick, the card recorder,
// the cards left at a round's end and a player who leaves a round.
using System;
using System.Linq;
using System.Threading.Tasks;

namespace GameServer
{
    using Assets.Scripts.Communication;
    using Assets.Scripts.Communication.Proto;
    using G = Com.Calvalin.Game.Guandan;
    using Cmd = Assets.Scripts.Communication.UpperPart.Cmd;

    public partial class HallTable
    {
        const int TributeDelay = 1000, HuangongDelay = 2000, KickTime = 10;

        /// <summary>
        /// The seats that pay tribute (进贡) and those that receive it and return a card (还贡), pair by
        /// pair, as the last round's end set them; empty in a match's first round.
        /// </summary>
        int[] _jingongSeats = new int[0], _huangongSeats = new int[0];
        /// <summary>
        /// The card of each pair, 0 until it is given.
        /// </summary>
        readonly byte[] _jingongPokers = new byte[2], _huangongPokers = new byte[2];
        /// <summary>
        /// The kick of each seat, while its countdown runs.
        /// </summary>
        readonly object[] _kicks = new object[4];
        bool _tribute;

        global::PokerNumType Host { get { return _value.CurrentHost; } }

        /// <summary>
        /// The rules of the local table: the payers resist (抗贡) when they hold both big jokers, and the
        /// first receiver leads. Otherwise each pays the biggest card that is not a heart level card; the
        /// stand-ins pay at once.
        /// </summary>
        void StartJingong()
        {
            if (_jingongSeats.Sum(x => _hands[x].Count(y => y == 54 || y == 108)) >= 2)
            {
                var kanggong = new BKangGong(_jingongSeats[0]);
                if (_jingongSeats.Length == 2)
                {
                    kanggong.Seat2 = _jingongSeats[1];
                }
                Send(Cmd.BKangGong, kanggong);
                Lead(_huangongSeats[0]);
                return;
            }
            Array.Clear(_jingongPokers);
            Array.Clear(_huangongPokers);
            var request = new BJinGongRequest(_jingongSeats[0], TurnTime);
            if (_jingongSeats.Length == 2)
            {
                request.Jingong2 = _jingongSeats[1];
            }
            Send(Cmd.BJinGongRequest, request);
            for (int i = 0; i < _jingongSeats.Length; i++)
            {
                if (Conns[_jingongSeats[i]] == null)
                {
                    GiveJingong(i, Biggest(_jingongSeats[i]));
                }
            }
        }

        byte Biggest(int seat)
        {
            return _hands[seat].Where(x => !new Poker(x).IsHeartHost(Host)).OrderBy(x => x, new SortByNumSuitWithHost(Host)).Last();
        }

        /// <summary>
        /// A player's tribute: refused unless it is theirs to pay and of the rank of their biggest card.
        /// </summary>
        public void JinGong(Connection conn, int pokerId)
        {
            int seat = SeatOf(conn), i = Array.IndexOf(_jingongSeats, seat);
            var poker = new Poker(pokerId);
            if (!_tribute || i < 0 || _jingongPokers[i] != 0 || !_hands[seat].Contains((byte)pokerId) || poker.IsHeartHost(Host)
                || poker.NumType != new Poker(Biggest(seat)).NumType)
            {
                conn.Send(Cmd.JinGongResult, new JinGongResult((int)ResultType.G_INVALID_JINGONG));
                return;
            }
            conn.Send(Cmd.JinGongResult, new JinGongResult(0) { PokerId = pokerId });
            GiveJingong(i, (byte)pokerId);
        }

        /// <summary>
        /// Once every payer has paid, the bigger card goes to the first receiver, each receiver gets its
        /// payer's card and the returns are asked for.
        /// </summary>
        void GiveJingong(int i, byte poker)
        {
            _jingongPokers[i] = poker;
            _hands[_jingongSeats[i]].Remove(poker);
            Send(Cmd.BJinGongPoker, new BJinGongPoker(_jingongSeats[i], poker));
            if (!AllGiven(_jingongPokers, _jingongSeats))
            {
                return;
            }
            if (SecondIsBigger)
            {
                Array.Reverse(_huangongSeats);
            }
            var result = new BJinGongResult(_jingongSeats[0], _huangongSeats[0], _jingongPokers[0]);
            if (_jingongSeats.Length == 2)
            {
                result.FromSeat2 = _jingongSeats[1];
                result.ToSeat2 = _huangongSeats[1];
                result.PokerId2 = _jingongPokers[1];
            }
            for (int j = 0; j < _jingongSeats.Length; j++)
            {
                _hands[_huangongSeats[j]].Add(_jingongPokers[j]);
            }
            Send(Cmd.BJinGongResult, result);
            Later(HuangongDelay, StartHuangong);
        }

        /// <summary>
        /// Whether every pair of those seats has given its card.
        /// </summary>
        static bool AllGiven(byte[] pokers, int[] seats)
        {
            return !pokers.Take(seats.Length).Contains((byte)0);
        }

        bool SecondIsBigger
        {
            get { return _jingongSeats.Length == 2 && _ai.Compare(new G.Poker(_jingongPokers[1]), new G.Poker(_jingongPokers[0])) == G.PatternCompareResult.Greater; }
        }

        /// <summary>
        /// The stand-ins return their lowest card that is not a heart level card at once.
        /// </summary>
        void StartHuangong()
        {
            var request = new BHuanGongRequest(_huangongSeats[0], TurnTime);
            if (_huangongSeats.Length == 2)
            {
                request.Huangong2 = _huangongSeats[1];
            }
            Send(Cmd.BHuanGongRequest, request);
            for (int i = 0; i < _huangongSeats.Length; i++)
            {
                if (Conns[_huangongSeats[i]] == null)
                {
                    _ai.MyPokers = _hands[_huangongSeats[i]].Select(x => new G.Poker(x)).ToList();
                    GiveHuangong(i, (byte)_ai.SelectHuanGong().Number);
                }
            }
        }

        /// <summary>
        /// A player's return: any card of their hand, once the tribute is in.
        /// </summary>
        public void HuanGong(Connection conn, int pokerId)
        {
            int seat = SeatOf(conn), i = Array.IndexOf(_huangongSeats, seat);
            if (!_tribute || i < 0 || _huangongPokers[i] != 0 || !AllGiven(_jingongPokers, _jingongSeats) || !_hands[seat].Contains((byte)pokerId))
            {
                conn.Send(Cmd.HuanGongResult, new HuanGongResult((int)ResultType.G_INVALID_HUANGONG));
                return;
            }
            conn.Send(Cmd.HuanGongResult, new HuanGongResult(0) { PokerId = pokerId });
            GiveHuangong(i, (byte)pokerId);
        }

        /// <summary>
        /// The card goes back to the receiver's payer. Once all are back, the payer of the bigger card leads.
        /// </summary>
        void GiveHuangong(int i, byte poker)
        {
            _huangongPokers[i] = poker;
            _hands[_huangongSeats[i]].Remove(poker);
            _hands[_jingongSeats[i]].Add(poker);
            Send(Cmd.BHuanGongPoker, new BHuanGongPoker(_huangongSeats[i], _jingongSeats[i], poker));
            if (AllGiven(_huangongPokers, _huangongSeats))
            {
                foreach (int seat in _jingongSeats.Concat(_huangongSeats).Where(x => Conns[x] == null))
                {
                    SendLayout(seat);
                }
                Lead(_jingongSeats[SecondIsBigger ? 1 : 0]);
            }
        }

        /// <summary>
        /// Between rounds, a player kicks one who is not ready: unless that one gets ready within
        /// KickTime seconds, it is sent back to the tables.
        /// </summary>
        public void KickOut(Connection conn, int seat)
        {
            var target = Conns[seat];
            if (_playing || target == null || target == conn || Users[seat].Ready == 1 || _kicks[seat] != null)
            {
                return;
            }
            var kick = _kicks[seat] = new object();
            string kicker = conn.Account.Nickname;
            Send(Cmd.BKickOutCounter, new BKickOutCounter(1, seat) { LeftTime = KickTime });
            Task.Delay(KickTime * 1000).ContinueWith(_ =>
            {
                lock (_state)
                {
                    if (_kicks[seat] != kick)
                    {
                        return;
                    }
                    _kicks[seat] = null;
                    if (Conns[seat] != target)
                    {
                        return;
                    }
                    Send(Cmd.BKickOut, new BKickOut(0, target.Account.Nickname) { KickerNickname = kicker, KickedUser = Users[seat] });
                    Leave(target);
                    target.Send(Cmd.LeaveTableResult, new LeaveTableResult(0) { TableList = Room.TableList });
                }
            });
        }

        /// <summary>
        /// To the VIP players, whose recorder it is: how many cards of each rank are not yet played, 2 to
        /// A, then the small and the big joker.
        /// </summary>
        void SendRecords()
        {
            var counts = Enumerable.Range(0, 15).Select(i => _hands.Sum(h => h.Count(x => RecordIndex(x) == i))).ToList();
            foreach (var conn in Conns.Where(x => x != null && x.Account.Vip > 0))
            {
                conn.Send(Cmd.PokerRecorderResult, new PokerRecorderResult(0) { LeftCountList = counts });
            }
        }

        static int RecordIndex(byte poker)
        {
            // The ranks 2 to A are 2 to 14, the jokers 20 and 21.
            int num = (int)new Poker(poker).NumType;
            return num < 20 ? num - 2 : num - 7;
        }

        void CloseRecords()
        {
            foreach (var conn in Conns.Where(x => x != null && x.Account.Vip > 0))
            {
                conn.Send(Cmd.ClosePokerRecorderResult, new ClosePokerRecorderResult(0));
            }
        }

        /// <summary>
        /// At a round's end, each player sees the cards that the others still hold.
        /// </summary>
        void ShowLeftCards()
        {
            for (int seat = 0; seat < 4; seat++)
            {
                foreach (var conn in Conns.Where((x, i) => x != null && i != seat && _hands[seat].Count > 0))
                {
                    conn.Send(Cmd.PokerPeeperResult, new PokerPeeperResult(0) { Seat = seat, Pokers = _hands[seat].ToArray() });
                }
            }
        }

        /// <summary>
        /// A player who leaves a round in play pays each of the other players three times the base money.
        /// </summary>
        void Escape(Connection conn, int seat)
        {
            int compensation = (int)Room.BaseMoney * 3;
            var others = Conns.Where(x => x != null && x != conn).ToList();
            conn.Account.Money = Math.Max(0, conn.Account.Money - compensation * others.Count);
            conn.Account.EscapeCount++;
            foreach (var other in others)
            {
                other.Account.Money += compensation;
                other.Send(Cmd.BEscape, new BEscape(seat, Users[seat], compensation, 0));
            }
            CloseRecords();
        }
    }
}
