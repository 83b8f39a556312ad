/*
 * Runs a four-seat card table entirely inside the client: seat 0 is the local player, seats 1 to 3
 * are played by PokerAI, and every step is reported by passing a message object to
 * HResponder.Instance.Execute. StartLocalTableServer switches the client to local state, builds
 * the table and the AIs, and the player's Ready, JinGong, HuanGong and ChuPai requests come in
 * through the Send overloads. A round runs StartNewRound (shuffle and deal), then StartJingong and
 * StartHuangong when the previous round left tribute seats, then StartZoupai and a chain of
 * PleaseAndDoChupai coroutines. The chain stops whenever seat 0 must act and resumes from the
 * matching Send call. EndRound ranks the seats, settles money, moves the winning team's level and
 * sets the tribute seats that the next StartNewRound reads, all through fields shared by these
 * steps.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Communication;
using Assets.Scripts.Communication.Proto;
using Assets.Scripts.Communication.UpperPart;
using Com.Calvalin.Game.Guandan;
using UnityEngine;
using Room = Assets.Scripts.Communication.Proto.Room;
using Table = Assets.Scripts.Communication.Proto.Table;
using PokerPattern = Com.Calvalin.Game.Guandan.PokerPattern;
using Ready = Assets.Scripts.Communication.UpperPart.Ready;
using JinGong = Assets.Scripts.Communication.UpperPart.JinGong;
using HuanGong = Assets.Scripts.Communication.UpperPart.HuanGong;
using ChuPai = Assets.Scripts.Communication.UpperPart.ChuPai;
using BChuPai = Assets.Scripts.Communication.UpperPart.BChuPai;
using BChuPaiKeyOwner = Assets.Scripts.Communication.UpperPart.BChuPaiKeyOwner;
using BHuanGongPoker = Assets.Scripts.Communication.UpperPart.BHuanGongPoker;
using BHuanGongRequest = Assets.Scripts.Communication.UpperPart.BHuanGongRequest;
using BJieFeng = Assets.Scripts.Communication.UpperPart.BJieFeng;
using BJinGongPoker = Assets.Scripts.Communication.UpperPart.BJinGongPoker;
using BJinGongRequest = Assets.Scripts.Communication.UpperPart.BJinGongRequest;
using BJinGongResult = Assets.Scripts.Communication.UpperPart.BJinGongResult;
using BRoundEnd = Assets.Scripts.Communication.UpperPart.BRoundEnd;
using ChuPaiKey = Assets.Scripts.Communication.UpperPart.ChuPaiKey;
using ChuPaiResult = Assets.Scripts.Communication.UpperPart.ChuPaiResult;
using HuanGongResult = Assets.Scripts.Communication.UpperPart.HuanGongResult;
using JinGongResult = Assets.Scripts.Communication.UpperPart.JinGongResult;
using PokerPeeperResult = Assets.Scripts.Communication.UpperPart.PokerPeeperResult;
using StartRound = Assets.Scripts.Communication.UpperPart.StartRound;
using VersionResult = Assets.Scripts.Communication.UpperPart.VersionResult;

public class LocalGameRequest : MonoBehaviour
{
    /// <summary>
    /// Set by StartLocalTableServer to the component it creates; a later call creates another
    /// GameObject and overwrites this reference.
    /// </summary>
    public static LocalGameRequest Instance;

    //懂得都懂的判断牌型器
    private PatternValue _patternValue;
    /// <summary>
    /// Built on _patternValue in InitializeAI; Match turns a card list into a pattern whose Type is
    /// PatternType.NULL when the cards form no legal pattern.
    /// </summary>
    private PatternMatcher _matcher;
    /// <summary>
    /// Moves from Waiting to Jingong, Huangong and Chupai as the coroutines reach those phases; no
    /// method in this class sets it back to Waiting.
    /// </summary>
    public SectionName Section = SectionName.Waiting;
    /// <summary>
    /// One AI per seat index; seats 1 to 3 choose plays and return cards, while index 0 is only
    /// used as a card comparer for tributes, since seat 0 is the local player.
    /// </summary>
    private readonly PokerAI[] _ais = new PokerAI[4];

    /// <summary>
    /// Level of each team, advanced by EndRound; both start at p2, matching the Table sent in
    /// StartLocalTableServer.
    /// </summary>
    private Com.Calvalin.Game.Guandan.PokerNumType _team1Host = Com.Calvalin.Game.Guandan.PokerNumType.p2;
    private Com.Calvalin.Game.Guandan.PokerNumType _team2Host = Com.Calvalin.Game.Guandan.PokerNumType.p2;
    /// <summary>
    /// Team 1 holds seats 0 and 2, team 2 seats 1 and 3 (see GetTeam); it selects which team's
    /// level HostNum returns.
    /// </summary>
    private int _hostTeam = 1;
    /// <summary>
    /// Givers and receivers for the next round, written by EndRound and read by StartNewRound;
    /// index i of _jingongSeats pairs with index i of _huangongSeats, and an empty array means no
    /// tribute.
    /// </summary>
    private int[] _jingongSeats = new int[0];
    private int[] _huangongSeats = new int[0];

    //每个人的pokers
    private readonly List<byte>[] _seatPokers = new List<byte>[4];
    //碰底的凭证
    private readonly List<int> _seatByRanks = new List<int>();
    //进贡的牌
    private readonly byte[] _jingongPokers = new byte[2];
    //出牌位置
    private int _chupaiSeat = 0;
    //上次出牌位置
    private int _seatOfLastChupai = 0;
    //上次出牌牌组
    private PokerPattern _lastChupai = null;

    /// <summary>
    /// Order matters: the client is put into local state and the network client closed before the
    /// component exists, and InitializeAI runs last so the AIs and _patternValue are ready before
    /// the player can press Ready.
    /// </summary>
    public static void StartLocalTableServer()
    {
        //prepare
        StateManager.State.TransitionTo(new StateManager.Local());
        HServerClient.Instance.Close();
        MainController.Instance.StopCLCycle();

        //Let's go
        Instance = new GameObject("LocalGameRequest").AddComponent<LocalGameRequest>();

        CommonData.MyUser = UserPool.Me;
        CommonData.CurRoomContent = new Room
        {
            BaseMoney = 50,
            CurrencyType = 0,
            Type = 1,
            ExpMultiple = 1
        };

        // Seat order here (me, then the three pool users) is the seat numbering used by
        // _seatPokers and by the StartRound message, so seat 0 is always the local player.
        var tableData = new Table
        {
            User1 = UserPool.Me,
            User2 = UserPool._user1,
            User3 = UserPool._user2,
            User4 = UserPool._user3,
            Team1Host = Assets.Scripts.Communication.Proto.PokerNumType.p2,
            Team2Host = Assets.Scripts.Communication.Proto.PokerNumType.p2,
            HostTeam = 1
        };
        CommonData.CurTableContent = tableData;
        MainController.Instance.SyncWindsData(tableData);

        GuandanData.Clear();

        MainRoot.Goto(MainRoot.UIStateName.Game);
        FirstPersonGamePanel.Instance.CleanUp();
        FirstPersonGamePanel.RefreshInterface();
        FirstPersonGamePanel.Instance.ShowBtnGetReady();

        VersionResult.DontAutoLogin = false;

        // Must run before the first Send(Ready), because StartNewRound writes
        // _patternValue.CurrentHost.
        Instance.InitializeAI();
    }

    #region AI

    //初始化ai
    private void InitializeAI()
    {
        // A single PatternValue is shared by the matcher and all four AIs, so setting CurrentHost
        // once updates every comparison.
        _patternValue = new PatternValue();
        _matcher = new PatternMatcher(_patternValue);

        for (var i = 0; i < 4; i++)
        {
            _ais[i] = new PokerAI(_matcher, _patternValue);
        }
    }

    #region 响应服务器

    //请求准备
    public void Send(Ready ready)
    {
        // Each Ready starts a fresh round coroutine; nothing here checks whether a round is
        // already running.
        RoundEndPanel.UnloadInterface();
        StartCoroutine(StartNewRound());
    }

    //请求进贡
    public void Send(JinGong jingong)
    {
        // The hand is kept in a fixed sorted order, so this sequence lists the player's cards in
        // that order with the heart card of the current level left out.
        var myAllNotSameHeartPokers = _seatPokers[0].Where(x => !(new Poker(x).IsHeartHost(HostNum)));
        var lowestCardInAll = myAllNotSameHeartPokers.FirstOrDefault();
        // The tribute is accepted when it is not the heart level card and has the same NumType as
        // the first eligible card, so any suit of that rank passes; a different rank is refused
        // with 363.
        var isGreaterThan = !new Poker(jingong.PokerId).IsHeartHost(HostNum) &&
                            new Poker(jingong.PokerId).NumType == new Poker(lowestCardInAll).NumType;

        // Single giver and it is the player: the card can move straight to the one receiver,
        // because there is no second tribute to compare against.
        if (_jingongSeats.Length == 1 && _jingongSeats[0] == 0)
        {
            //仅有玩家进贡
            if (isGreaterThan)
            {
                _jingongPokers[0] = (byte)jingong.PokerId;

                //自己进贡（无实际作用的发送，表示server收到）
                HResponder.Instance.Execute(new JinGongResult { Result = 0, PokerId = jingong.PokerId });
                // The card leaves seat 0 and joins the receiver's hand before the broadcasts, so
                // later hand counts already include it.
                _seatPokers[0].Remove((byte)jingong.PokerId);
                _seatPokers[_huangongSeats[0]].Add((byte)jingong.PokerId);

                //发送贡牌
                HResponder.Instance.Execute(new BJinGongPoker
                {
                    FromSeat = 0,
                    PokerId = jingong.PokerId,
                });
                // Start the return phase; StartHuangong waits two seconds before asking for return
                // cards.
                HResponder.Instance.Execute(new BJinGongResult
                {
                    FromSeat1 = 0,
                    ToSeat1 = _huangongSeats[0],
                    PokerId1 = jingong.PokerId
                });

                //发送请求回贡
                StartCoroutine(StartHuangong());
            }
            else
            {
                //错误进贡
                HResponder.Instance.Execute(new JinGongResult { Result = 363 });
            }
        }
        else if (_jingongSeats.Length == 2 && (_jingongSeats[0] == 0 || _jingongSeats[1] == 0))
        {
            //玩家和ai进贡
            if (isGreaterThan)
            {
                // Slot i holds the tribute of _jingongSeats[i]; the AI's went into its own slot in
                // StartJingong.
                _jingongPokers[_jingongSeats[0] == 0 ? 0 : 1] = (byte)jingong.PokerId;
                // Two givers including the player: the AI giver's card was already removed and
                // stored by StartJingong, so both slots are filled once this line runs.
                HResponder.Instance.Execute(new JinGongResult { Result = 0, PokerId = jingong.PokerId });
                HResponder.Instance.Execute(new BJinGongPoker
                {
                    FromSeat = 0,
                    PokerId = jingong.PokerId,
                });
                _seatPokers[0].Remove((byte)jingong.PokerId);

                #region 贡牌逻辑判断

                Debug.Log($"_ais[0]={_ais[0]},jg0={_jingongPokers[0]},jg1={_jingongPokers[1]}");
                // Compare(slot 1, slot 0) is Greater when the second tribute beats the first;
                // receivers are then swapped so the larger tribute goes to the first finisher.
                // Example: givers {1,3}, receivers {0,2}, seat 3's card greater gives receivers
                // {2,0}, so seat 3's card goes to seat 0 and seat 1's to seat 2; on a tie no swap
                // happens.
                if (_ais[0].Compare(new Com.Calvalin.Game.Guandan.Poker(_jingongPokers[1]), new Com.Calvalin.Game.Guandan.Poker(_jingongPokers[0])) == PatternCompareResult.Greater)
                {
                    //大贡者先回
                    var t = _huangongSeats[0];
                    _huangongSeats[0] = _huangongSeats[1];
                    _huangongSeats[1] = t;
                }

                // Receivers are added only here, after the swap, and the swapped _huangongSeats
                // stays paired by index with _jingongSeats so each return card goes back to the
                // seat that gave to that receiver.
                _seatPokers[_huangongSeats[0]].Add(_jingongPokers[0]);
                _seatPokers[_huangongSeats[1]].Add(_jingongPokers[1]);

                //发送贡牌
                HResponder.Instance.Execute(new BJinGongResult
                {
                    FromSeat1 = _jingongSeats[0],
                    ToSeat1 = _huangongSeats[0],
                    PokerId1 = _jingongPokers[0],
                    FromSeat2 = _jingongSeats[1],
                    ToSeat2 = _huangongSeats[1],
                    PokerId2 = _jingongPokers[1],
                });

                //发送请求回贡
                StartCoroutine(StartHuangong());

                #endregion
            }
            else
            {
                //错误进贡
                HResponder.Instance.Execute(new JinGongResult { Result = 363 });
            }
        }
        else
        {
            // Reached when the player sent a tribute but is not among this round's givers.
            Debug.LogError("错了吧");
        }
    }

    //请求回贡
    public void Send(HuanGong huangong)
    {
        // The player may return a card only when seat 0 is one of the receivers.
        if ((_huangongSeats.Length == 1 && _huangongSeats[0] == 0) ||
            (_huangongSeats.Length == 2 && (_huangongSeats[0] == 0 || _huangongSeats[1] == 0)))
        {
            // The returned card must be in the player's current hand, which already includes the
            // tribute received.
            var exist = _seatPokers[0].Contains((byte)huangong.PokerId);
            if (exist)
            {
                //发送贡牌
                // The card goes back to the giver at the player's own index.
                var toSeat = _jingongSeats[Array.IndexOf(_huangongSeats, 0)];
                // The giver is the entry of _jingongSeats at the same index as seat 0 in
                // _huangongSeats. Example: receivers {2,0} and givers {1,3} send the card to seat
                // 3.
                _seatPokers[0].Remove((byte)huangong.PokerId);
                _seatPokers[toSeat].Add((byte)huangong.PokerId);
                HResponder.Instance.Execute(new HuanGongResult
                {
                    Result = 0,
                    PokerId = huangong.PokerId
                });
                HResponder.Instance.Execute(new BHuanGongPoker
                {
                    FromSeat = 0,
                    ToSeat = toSeat,
                    PokerId = huangong.PokerId,
                });

                // Play can start here because any AI receiver already returned its card
                // synchronously inside StartHuangong before the player could answer.
                StartZoupai();
            }
            else
            {
                // The card is not in the player's hand.
                HResponder.Instance.Execute(new HuanGongResult
                {
                    Result =  364
                });
            }
        }
        else
        {
            Debug.LogError("错了吧");
        }
    }

    //请求出牌
    public void Send(ChuPai chupai)
    {
        Debug.Log(chupai);
        // An empty or null card list means the player passes.
        var isChupai = chupai.Chupai.Pokers != null && chupai.Chupai.Pokers.Length > 0;
        if (!isChupai)
        {
            //不出，是否首发出牌
            if (_lastChupai == null)
            {
                //非法出牌
                HResponder.Instance.Execute(new ChuPaiResult
                {
                    Result = 361,
                    MyPokers = Poker.ByteListToArray(_seatPokers[0])
                });
                // A pass is refused when the player must lead, that is when no pattern is on the
                // table.
                return;
            }
        }
        else
        {
            var curPokers = new List<Com.Calvalin.Game.Guandan.Poker>();
            foreach (var x in chupai.Chupai.Pokers) curPokers.Add(new Com.Calvalin.Game.Guandan.Poker(x));
            // Convert the ids to Poker objects and let the matcher find the pattern they form.
            var curP = _matcher.Match(curPokers);
            // Cards that form no pattern are refused with 361 and the current hand is sent back.
            if (curP.Type == PatternType.NULL)
            {
                //非法出牌
                HResponder.Instance.Execute(new ChuPaiResult
                {
                    Result = 361,
                    MyPokers = Poker.ByteListToArray(_seatPokers[0])
                });
                return;
            }

            // With a pattern on the table the new one must beat it; when leading any legal pattern
            // is accepted.
            if (_lastChupai != null)
            {
                Debug.Log(curP.Pokers.Aggregate("curP:", (c, x) => c + x + ",")
                          + _lastChupai.Pokers.Aggregate("_lastChupai:", (c, x) => c + x + ","));
                // Uses _patternValue, whose CurrentHost was set in StartZoupai for this round's
                // level.
                var result = _patternValue.Compare(curP, _lastChupai);

                // Less means the pattern is smaller than the one on the table.
                if (result == PatternCompareResult.Less)
                {
                    //小于上家牌组
                    HResponder.Instance.Execute(new ChuPaiResult
                    {
                        Result = 361,
                        MyPokers = Poker.ByteListToArray(_seatPokers[0])
                    });
                    return;
                }

                // Any result other than Greater (equal or not comparable) is refused with 362.
                if (result != PatternCompareResult.Greater)
                {
                    //不大于上家或牌型不一样
                    HResponder.Instance.Execute(new ChuPaiResult
                    {
                        Result = 362,
                        MyPokers = Poker.ByteListToArray(_seatPokers[0])
                    });
                    return;
                }
            }

            // The accepted pattern becomes the one the next seats must beat.
            _lastChupai = curP;
            _seatOfLastChupai = 0; //我的座位,始终等于0

            //完成出牌
            _seatPokers[_chupaiSeat].RemoveAll(x => chupai.Chupai.Pokers.Contains(x));
        }


        //发送出牌
        HResponder.Instance.Execute(new ChuPaiResult
            { Result = 0, Pattern = chupai.Chupai, MyPokers = Poker.ByteListToArray(_seatPokers[0]) });

        // Runs after a pass too, but a pass never empties a hand, so only a play can enter the
        // finishing branch.
        if (_seatPokers[_chupaiSeat].Count == 0)
        {
            //出牌这个人发完牌
            _seatByRanks.Add(_chupaiSeat);
            Debug.Log("排名:" + _seatByRanks.Aggregate(string.Empty, (c, x) => c + x + ","));

            // The round ends once both partners have no cards, since one team has then fully
            // finished.
            var duijia = GetDuijia(_chupaiSeat);
            if (_seatPokers[duijia].Count == 0)
            {
                //游戏结束 for循环不行，因为八游和只剩1、3可以同走必须单独判断 
                var shangjia = GetShangjia(_chupaiSeat);
                // The remaining two seats belong to the other team; shangjia is ranked before
                // xiajia. Example: seat 2 finished earlier and seat 0 finishes now, so the ranks
                // become 2, 0, 3, 1.
                if (_seatPokers[shangjia].Count > 0)
                {
                    _seatByRanks.Add(shangjia);
                    Debug.Log("排名:" + _seatByRanks.Aggregate(string.Empty, (c, x) => c + x + ","));
                }

                var xiajia = GetXiajia(_chupaiSeat);
                if (_seatPokers[xiajia].Count > 0)
                {
                    _seatByRanks.Add(xiajia);
                    Debug.Log("排名:" + _seatByRanks.Aggregate(string.Empty, (c, x) => c + x + ","));
                }

                // EndRound expects all four seats in _seatByRanks at this point.
                EndRound();
            }
            else
            {
                // Partner still has cards, so play moves on and the AI chain continues.
                TurnToNextChupaiSeat();
                StartCoroutine(PleaseAndDoChupai());
            }
        }
        else
        {
            // The turn passes to the next seat with cards and the next AI step is started.
            TurnToNextChupaiSeat();
            StartCoroutine(PleaseAndDoChupai());
        }
    }

    #endregion

    #region 逻辑

    /// <summary>
    /// This round's level card value, taken from whichever team currently holds the level.
    /// </summary>
    private Com.Calvalin.Game.Guandan.PokerNumType HostNum => _hostTeam == 1 ? _team1Host : _team2Host;

    /// <summary>
    /// Releasing T sets the next round's tribute to seat 0 giving to seat 1; it takes effect when
    /// StartNewRound runs next.
    /// </summary>
    private void Update()
    {
        if (Input.GetKeyUp(KeyCode.T))
        {
            _jingongSeats = new[] { 0 };
            _huangongSeats = new[] { 1 };
        }
    }

    /// <summary>
    /// Only the first yield point is at the end, so the whole deal runs in the frame the coroutine
    /// starts.
    /// </summary>
    private IEnumerator StartNewRound()
    {
        //重置
        _seatByRanks.Clear();
        _lastChupai = null; //一定要写这里，其他的写EndRounnd里面
        _patternValue.CurrentHost = HostNum; //进贡比牌也按本局的级牌

        //初始化牌堆
        var allPokers = new List<byte>();
        // Card ids run from 1 to 108, two full decks; the loop writes i + 1 so id 0 never appears.
        for (byte i = 0; i < 108; i++) allPokers.Add((byte)(i + 1));

        //洗牌，再分牌
        var rng = new System.Random();
        // Fisher–Yates shuffle: for n from 107 down to 1, position n is swapped with a random
        // position k in 0..n.
        var n = allPokers.Count;
        while (n > 1)
        {
            n--;
            var k = rng.Next(n + 1);
            var value = allPokers[k];
            allPokers[k] = allPokers[n];
            allPokers[n] = value;
        }

        //分牌 0-107
        for (var i = 0; i < 4; i++)
        {
            // Seat i takes shuffled positions i*27 to i*27+26, so 4 × 27 = 108 covers every card
            // exactly once.
            _seatPokers[i] = allPokers.GetRange(i * 27, 27);
            var comparer = new SortByNumSuitWithHost(HostNum);
            // Negating the comparer sorts the hand in the reverse of SortByNumSuitWithHost's order
            // for this level; the tribute code that picks the first non-heart-level card depends
            // on this order.
            _seatPokers[i].Sort((x, y) => -comparer.Compare(x, y));
        }

        // Only seat 0's cards are sent to the UI; AI hands stay in _seatPokers until EndRound
        // reveals them.
        var myPokers = new byte[_seatPokers[0].Count];
        for (var i = 0; i < myPokers.Length; i++) myPokers[i] = _seatPokers[0][i];

        //开始一个round
        HResponder.Instance.Execute(new StartRound
        {
            Pokers = myPokers,
            HostTeam = _hostTeam,
            Team1Host = _team1Host,
            Team2Host = _team2Host,
            User1 = UserPool.Me,
            User2 = UserPool._user1,
            User3 = UserPool._user2,
            User4 = UserPool._user3,
        });

        // No tribute from the previous round (first round, or after a level reset): a random seat
        // leads.
        if (_jingongSeats.Length == 0)
        {
            // StartZoupai keeps this seat because _jingongSeats is empty.
            var startSeat = rng.Next(4);
            _chupaiSeat = startSeat;
            StartZoupai();
        }
        else
        {
            // Tribute seats exist, so the tribute phase runs before play.
            StartCoroutine(StartJingong());
        }

        yield break;
    }

    /// <summary>
    /// Handles the tribute phase; for AI givers it moves cards itself, and when the player is a
    /// giver it stops and waits for Send(JinGong).
    /// </summary>
    IEnumerator StartJingong()
    {
        // One second pause after the deal before the tribute request.
        yield return new WaitForSeconds(1f);

        // Checks whether the first giver holds both card ids 54 and 108, which cancels a single
        // tribute.
        var allC54C108 = _seatPokers[_jingongSeats[0]].Contains(54) &&
                         _seatPokers[_jingongSeats[0]].Contains(108);

        // One giver, one receiver.
        if (_jingongSeats.Length == 1)
        {
            //一进贡家
            if (allC54C108)
            {
                //一抗贡
                HResponder.Instance.Execute(new Assets.Scripts.Communication.UpperPart.BKangGong
                {
                    Seat1 = _jingongSeats[0]
                });
                // With the tribute cancelled, the receiver leads, and both seat arrays are cleared
                // so StartZoupai keeps this seat.
                _chupaiSeat = _huangongSeats[0];
                _jingongSeats = new int[0];
                _huangongSeats = new int[0];
                StartZoupai();
                yield break;
            }

            // The request is broadcast for the player and AI alike, with a 30 second limit.
            Section = SectionName.Jingong;
            HResponder.Instance.Execute(new BJinGongRequest
            {
                Jingong1 = _jingongSeats[0],
                Time = 30
            });

            // The player must answer through Send(JinGong), which continues the phase.
            if (_jingongSeats[0] == 0)
            {
                //玩家进贡
            }
            else
            {
                // The AI gives the first card in its sorted hand that is not the heart level card.
                var smallest = _seatPokers[_jingongSeats[0]].FirstOrDefault(x => !(new Poker(x).IsHeartHost(HostNum)));
                _seatPokers[_jingongSeats[0]].Remove(smallest);
                // With a single giver the card goes straight to the receiver, so no comparison
                // slot is used.
                _seatPokers[_huangongSeats[0]].Add(smallest);

                HResponder.Instance.Execute(new BJinGongPoker
                {
                    FromSeat = _jingongSeats[0],
                    PokerId = smallest
                });
                HResponder.Instance.Execute(new BJinGongResult
                {
                    FromSeat1 = _jingongSeats[0],
                    ToSeat1 = _huangongSeats[0],
                    PokerId1 = smallest
                });

                // The AI giver is done, so the return phase starts.
                StartCoroutine(StartHuangong());
            }
        }
        else if (_jingongSeats.Length == 2)
        {
            // Counts how many of the card ids 54 and 108 the two givers hold together; two or more
            // cancels both tributes.
            var count = (_seatPokers[_jingongSeats[0]].Contains(54) ? 1 : 0)
                        + (_seatPokers[_jingongSeats[0]].Contains(108) ? 1 : 0)
                        + (_seatPokers[_jingongSeats[1]].Contains(54) ? 1 : 0)
                        + (_seatPokers[_jingongSeats[1]].Contains(108) ? 1 : 0);
            // Cancelled: the first finisher (index 0 of _huangongSeats) leads the round.
            if (count >= 2)
            {
                //一抗贡
                HResponder.Instance.Execute(new Assets.Scripts.Communication.UpperPart.BKangGong
                {
                    Seat1 = _jingongSeats[0],
                    Seat2 = _jingongSeats[1],
                });
                // Seat arrays are cleared so StartZoupai keeps this seat and skips the
                // tribute-based lead choice.
                _chupaiSeat = _huangongSeats[0];
                _jingongSeats = new int[0];
                _huangongSeats = new int[0];
                StartZoupai();
                yield break;
            }

            // Both givers are asked at once with a 30 second limit.
            Section = SectionName.Jingong;
            HResponder.Instance.Execute(new BJinGongRequest
            {
                Jingong1 = _jingongSeats[0],
                Jingong2 = _jingongSeats[1],
                Time = 30
            });

            //两贡家
            if (_jingongSeats[0] != 0)
            {
                // An AI in giver slot 0 removes its card now but nobody receives it until both
                // tributes are known.
                var lowestCardInAll = _seatPokers[_jingongSeats[0]].FirstOrDefault(x => !(new Poker(x).IsHeartHost(HostNum)));
                _seatPokers[_jingongSeats[0]].Remove(lowestCardInAll);
                _jingongPokers[0] = lowestCardInAll;

                HResponder.Instance.Execute(new BJinGongPoker
                {
                    FromSeat = _jingongSeats[0],
                    PokerId = lowestCardInAll
                });
            }

            // Same for giver slot 1; the card is stored in _jingongPokers[1].
            if (_jingongSeats[1] != 0)
            {
                var lowestCardInAll = _seatPokers[_jingongSeats[1]].FirstOrDefault(x => !(new Poker(x).IsHeartHost(HostNum)));
                _seatPokers[_jingongSeats[1]].Remove(lowestCardInAll);
                // Slot 1 holds the second giver's tribute; if the player is the first giver, slot 0
                // waits for the player's card.
                _jingongPokers[1] = lowestCardInAll;

                HResponder.Instance.Execute(new BJinGongPoker
                {
                    FromSeat = _jingongSeats[1],
                    PokerId = lowestCardInAll
                });
            }

            // When the player is a giver, Send(JinGong) finishes the comparison and delivery once
            // the player's card arrives.
            if (_jingongSeats[0] == 0 || _jingongSeats[1] == 0)
            {
                //ai已进贡
            }
            else
            {
                #region 贡牌逻辑判断

                Debug.Log($"_ais[0]={_ais[0] != null},jg0={_jingongPokers[0]},jg1={_jingongPokers[1]}");
                // Both givers are AIs: compare and deliver here as in Send(JinGong); the larger
                // tribute goes to the first finisher and ties leave the order unchanged.
                if (_ais[0].Compare(new Com.Calvalin.Game.Guandan.Poker(_jingongPokers[1]), new Com.Calvalin.Game.Guandan.Poker(_jingongPokers[0])) == PatternCompareResult.Greater)
                {
                    //大贡者先回
                    var t = _huangongSeats[0];
                    _huangongSeats[0] = _huangongSeats[1];
                    _huangongSeats[1] = t;
                }

                // Cards reach receivers only after the possible swap, keeping receiver i paired
                // with giver i.
                _seatPokers[_huangongSeats[0]].Add(_jingongPokers[0]);
                _seatPokers[_huangongSeats[1]].Add(_jingongPokers[1]);

                //发送贡牌
                HResponder.Instance.Execute(new BJinGongResult
                {
                    FromSeat1 = _jingongSeats[0],
                    ToSeat1 = _huangongSeats[0],
                    PokerId1 = _jingongPokers[0],
                    FromSeat2 = _jingongSeats[1],
                    ToSeat2 = _huangongSeats[1],
                    PokerId2 = _jingongPokers[1],
                });

                //发送请求回贡
                StartCoroutine(StartHuangong());

                #endregion
            }
        }
    }

    /// <summary>
    /// Handles the return phase; AI receivers answer at once, and when the player is a receiver the
    /// phase waits for Send(HuanGong).
    /// </summary>
    IEnumerator StartHuangong()
    {
        // Two second pause so the tribute result is shown before the return request.
        yield return new WaitForSeconds(2F);
        Section = SectionName.Huangong;
        // One receiver returns one card to the single giver.
        if (_huangongSeats.Length == 1)
        {
            HResponder.Instance.Execute(new BHuanGongRequest
            {
                Huangong1 = _huangongSeats[0],
                Time = 30
            });

            // The player must answer through Send(HuanGong), which also starts play.
            if (_huangongSeats[0] == 0)
            {
                //玩家回贡
            }
            else
            {
                // Refresh the AI's view of its hand, which now includes the tribute card, before
                // it chooses.
                _ais[_huangongSeats[0]].MyPokers = _seatPokers[_huangongSeats[0]].Select(x => new Com.Calvalin.Game.Guandan.Poker(x)).ToList();
                // The chosen card's Number is its id, cast back to the byte stored in _seatPokers.
                var hg = (byte)_ais[_huangongSeats[0]].SelectHuanGong().Number;
                _seatPokers[_huangongSeats[0]].Remove(hg);
                // The card goes to the giver at the same index, so each giver receives from the
                // seat it gave to.
                _seatPokers[_jingongSeats[0]].Add(hg);

                //发送贡牌
                HResponder.Instance.Execute(new BHuanGongPoker
                {
                    FromSeat = _huangongSeats[0],
                    ToSeat = _jingongSeats[0],
                    PokerId = hg
                });
                // Single AI receiver finished, so play starts.
                StartZoupai();
            }
        }
        else if (_huangongSeats.Length == 2)
        {
            HResponder.Instance.Execute(new BHuanGongRequest
            {
                Huangong1 = _huangongSeats[0],
                Huangong2 = _huangongSeats[1],
                Time = 30
            });

            // Each AI receiver returns independently; a player receiver is skipped and answers
            // later.
            if (_huangongSeats[0] != 0)
            {
                _ais[_huangongSeats[0]].MyPokers = _seatPokers[_huangongSeats[0]].Select(x => new Com.Calvalin.Game.Guandan.Poker(x)).ToList();
                var hg = (byte)_ais[_huangongSeats[0]].SelectHuanGong().Number;
                _seatPokers[_huangongSeats[0]].Remove(hg);
                // Index pairing is the one left by the tribute comparison swap.
                _seatPokers[_jingongSeats[0]].Add(hg);

                //发送贡牌
                HResponder.Instance.Execute(new BHuanGongPoker
                {
                    FromSeat = _huangongSeats[0],
                    ToSeat = _jingongSeats[0],
                    PokerId = hg
                });
            }
            // Second receiver, handled the same way as the first.
            if (_huangongSeats[1] != 0)
            {
                _ais[_huangongSeats[1]].MyPokers = _seatPokers[_huangongSeats[1]].Select(x => new Com.Calvalin.Game.Guandan.Poker(x)).ToList();
                var hg = (byte)_ais[_huangongSeats[1]].SelectHuanGong().Number;
                _seatPokers[_huangongSeats[1]].Remove(hg);
                // Returned to _jingongSeats[1], the giver paired with this receiver.
                _seatPokers[_jingongSeats[1]].Add(hg);

                //发送贡牌
                HResponder.Instance.Execute(new BHuanGongPoker
                {
                    FromSeat = _huangongSeats[1],
                    ToSeat = _jingongSeats[1],
                    PokerId = hg
                });
            }

            // When the player is a receiver, play starts from Send(HuanGong) instead.
            if (_huangongSeats[0] == 0 || _huangongSeats[1] == 0)
            {
                //ai已回贡
            }
            else
            {
                // Both receivers are AIs and have returned, so play starts.
                StartZoupai();
            }
        }
        else
        {
            // Reached only if _huangongSeats is empty here; play still starts.
            Debug.LogError("一定是出错了");
            StartZoupai();
        }
    }

    /// <summary>
    /// Starts the play phase; the lead seat comes from the tribute seats when there are any,
    /// otherwise the seat set earlier is kept.
    /// </summary>
    void StartZoupai()
    {
        Section = SectionName.Chupai;
        // Sets the level card for pattern comparisons during play.
        _patternValue.CurrentHost = HostNum;
        //确定出牌位置
        if (_jingongSeats.Length == 1)
        {
            // A single giver leads the round.
            var start = _jingongSeats[0];
            _chupaiSeat = start;
        }
        else if (_jingongSeats.Length == 2)
        {
            // With two givers, the one whose tribute card is greater leads; when slot 1's card is
            // not greater (including a tie), the slot 0 giver leads.
            if (_ais[0].Compare(new Com.Calvalin.Game.Guandan.Poker(_jingongPokers[1]), new Com.Calvalin.Game.Guandan.Poker(_jingongPokers[0])) ==
                PatternCompareResult.Greater)
            {
                _chupaiSeat = _jingongSeats[1];
            }
            else
            {
                _chupaiSeat = _jingongSeats[0];
            }
        }

        // Starts the turn loop at _chupaiSeat.
        StartCoroutine(PleaseAndDoChupai());
    }

    /// <summary>
    /// Handles one turn: seat 0 gets a prompt and the coroutine ends, while an AI seat plays after
    /// a short delay and then starts the next turn itself, so the chain runs until the player's
    /// turn or the round end.
    /// </summary>
    IEnumerator PleaseAndDoChupai()
    {
        // Play came all the way back to the seat whose pattern is on the table, so everyone else
        // passed and that seat now leads.
        if (_seatOfLastChupai == _chupaiSeat)
        {
            //重置
            _lastChupai = null;
        }

        // The player's turn: the coroutine ends here and Send(ChuPai) continues the loop.
        if (_chupaiSeat == 0)
        {
            //主角自己
            HResponder.Instance.Execute(new ChuPaiKey
            {
                LeftTime = 0,
                MustChupai = _lastChupai == null ? 1 : 2
            });
        }
        else
        {
            // Tells the UI which AI seat is to play.
            HResponder.Instance.Execute(new BChuPaiKeyOwner
            {
                LeftTime = 30,
                Seat = _chupaiSeat,
            });

            // Random pause between 0.5 and 1 second so AI turns are not instant.
            var delay = UnityEngine.Random.Range(0.5F, 1F);
            yield return new WaitForSeconds(delay);
            // Rebuild the AI's hand from _seatPokers, since cards change between turns.
            _ais[_chupaiSeat].MyPokers = _seatPokers[_chupaiSeat].Select(x => new Com.Calvalin.Game.Guandan.Poker(x)).ToList();

            // Leading counts as facing an enemy; otherwise only a pattern from this seat's partner
            // is treated as friendly. Example: seat 3 to play after seat 1 played gives false.
            var isEnemy = _lastChupai == null //首发
                          || GetDuijia(_seatOfLastChupai) != _chupaiSeat; //上家!=对家 就一定是敌方

            PokerPattern pattern;
            if (_lastChupai == null)
            {
                //AI首发
                pattern = _ais[_chupaiSeat].SelectChupai();
            }
            else
            {
                //AI已知上家牌组， 但不一定进贡，直接用_seatOfLastChupai访问数组
                var lastChupaiSeatLeftPokerCount = _seatPokers[_seatOfLastChupai].Count;
                // The AI is given the pattern to beat, whether it comes from an opponent, and how
                // many cards that seat still holds.
                pattern = _ais[_chupaiSeat].SelectChupai(_lastChupai, isEnemy, lastChupaiSeatLeftPokerCount);
            }

            // Any null, null-pattern, BUCHU or empty result is treated as a pass.
            var isChupai = pattern != null && !pattern.IsNull && pattern.Type != PatternType.BUCHU
                           && pattern.Pokers != null &&
                           pattern.Pokers.Count > 0;
            Assets.Scripts.Communication.Proto.PokerPattern cPattern = null;
            if (isChupai)
            {
                //AI出牌 
                _lastChupai = pattern;
                _seatOfLastChupai = _chupaiSeat;
                // Removes every hand id equal to a played card's Number.
                _seatPokers[_chupaiSeat].RemoveAll(x => pattern.Pokers.Exists(y => y.Number == x));

                //转为pattern
                var list = new byte[pattern.Pokers.Count];
                for (var i = 0; i < pattern.Pokers.Count; i++)
                {
                    list[i] = (byte)pattern.Pokers[i].Number;
                }

                // Convert to the message pattern using the pattern type's code and the played ids.
                cPattern = new Assets.Scripts.Communication.Proto.PokerPattern(pattern.Type.Code)
                {
                    Pokers = list
                };
            }

            // Sent for both plays and passes; a pass leaves Chupai unset.
            var cmd = new BChuPai
            {
                Seat = _chupaiSeat,
                LeftPokerCount = _seatPokers[_chupaiSeat].Count,
            };

            if (cPattern != null)
            {
                cmd.Chupai = cPattern;
            }

            HResponder.Instance.Execute(cmd);

            // Same finishing logic as in Send(ChuPai), applied to the AI seat.
            if (_seatPokers[_chupaiSeat].Count == 0)
            {
                //出牌这个人发完牌
                _seatByRanks.Add(_chupaiSeat);
                Debug.Log("排名:" + _seatByRanks.Aggregate(string.Empty, (c, x) => c + x + ","));

                var duijia = GetDuijia(_chupaiSeat);
                // Both partners out ends the round; the two remaining seats are ranked shangjia
                // first, then xiajia.
                if (_seatPokers[duijia].Count == 0)
                {
                    //游戏结束 for循环不行，因为八游和只剩1、3可以同走必须单独判断 
                    var shangjia = GetShangjia(_chupaiSeat);
                    if (_seatPokers[shangjia].Count > 0)
                    {
                        _seatByRanks.Add(shangjia);
                        Debug.Log("排名:" + _seatByRanks.Aggregate(string.Empty, (c, x) => c + x + ","));
                    }

                    var xiajia = GetXiajia(_chupaiSeat);
                    if (_seatPokers[xiajia].Count > 0)
                    {
                        _seatByRanks.Add(xiajia);
                        Debug.Log("排名:" + _seatByRanks.Aggregate(string.Empty, (c, x) => c + x + ","));
                    }

                    // EndRound expects four ranked seats here.
                    EndRound();
                }
                else
                {
                    // Otherwise the next turn starts a new coroutine.
                    TurnToNextChupaiSeat();
                    StartCoroutine(PleaseAndDoChupai());
                }
            }
            else
            {
                TurnToNextChupaiSeat();
                StartCoroutine(PleaseAndDoChupai());
            }
        }
    }

    /// <summary>
    /// Moves the turn to the next seat that still has cards, in increasing seat order.
    /// </summary>
    private void TurnToNextChupaiSeat()
    {
        // Next seat in order; this makes xiajia the seat that plays next.
        _chupaiSeat = (_chupaiSeat + 1) % 4;
        // While the round runs each team has at most one finished seat, so at most two seats are
        // empty and the nested checks cover every case.
        if (_seatPokers[_chupaiSeat].Count == 0)
        {
            // The empty seat made the last play and everyone since passed, so the lead passes to
            // its partner.
            if (_chupaiSeat == _seatOfLastChupai)
            {
                // The partner still has cards, because a finished partner would already have ended
                // the round.
                _chupaiSeat = GetDuijia(_chupaiSeat);
                HResponder.Instance.Execute(new BJieFeng
                {
                    Seat = _chupaiSeat,
                });
                // Marking the partner as last player and clearing the pattern lets it lead
                // anything.
                _seatOfLastChupai = _chupaiSeat;
                _lastChupai = null;
            }
            else
            {
                // The empty seat was not the last player, so skip it.
                _chupaiSeat = (_chupaiSeat + 1) % 4;
                if (_seatPokers[_chupaiSeat].Count == 0)
                {
                    if (_chupaiSeat == _seatOfLastChupai)
                    {
                        _chupaiSeat = GetDuijia(_chupaiSeat);
                        HResponder.Instance.Execute(new BJieFeng
                        {
                            Seat = _chupaiSeat,
                        });
                        _seatOfLastChupai = _chupaiSeat;
                        _lastChupai = null;
                    }
                    else
                    {
                        // Two empty seats in a row, so the turn moves one further.
                        _chupaiSeat = (_chupaiSeat + 1) % 4;
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// Ends a round: ranks the seats, settles money, moves the winning team's level, sets next
    /// round's tribute seats, reveals seats 1 to 3's remaining cards and sends the result.
    /// </summary>
    private void EndRound()
    {
        // Only logged; the Username lines below still read indexes 0 to 3.
        if (_seatByRanks.Count != 4)
        {
            Debug.LogError("排名不是4个");
        }

        Debug.Log("排名:" + _seatByRanks.Aggregate(string.Empty, (c, x) => c + x + ","));

        // Previous levels are kept to detect passing pA below.
        var oldT1H = _team1Host;
        var oldT2H = _team2Host;

        // Username1 to Username4 follow finishing order, and Money1 to Money4 use the same order.
        var respond = new BRoundEnd
        {
            Username1 = CommonData.WindPlayers[_seatByRanks[0]].Username,
            Username2 = CommonData.WindPlayers[_seatByRanks[1]].Username,
            Username3 = CommonData.WindPlayers[_seatByRanks[2]].Username,
            Username4 = CommonData.WindPlayers[_seatByRanks[3]].Username,
        };

        // The first finisher's team holds the level next round.
        var hostTeam = GetTeam(_seatByRanks[0]);
        // Partner second: ±300, the last two finishers each give tribute to the first two, and the
        // level rises by 3. Example: ranks 0, 2, 1, 3 give givers {1,3}, receivers {0,2}, team 1
        // +3.
        if (GetDuijia(_seatByRanks[0]) == _seatByRanks[1])
        {
            //一二游
            var money = 300;
            respond.Money1 = money;
            respond.Money2 = money;
            respond.Money3 = -money;
            respond.Money4 = -money;

            // Givers in rank order (third, fourth) and receivers in rank order (first, second);
            // the comparison swap in the tribute phase relies on this order.
            _jingongSeats = new int[] { _seatByRanks[2], _seatByRanks[3] };
            _huangongSeats = new[] { _seatByRanks[0], _seatByRanks[1] };

            if (hostTeam == 1)
                _team1Host += 3;
            else
                _team2Host += 3;
        }
        else if (GetDuijia(_seatByRanks[0]) == _seatByRanks[2])
        {
            //一三游
            var money = 200;
            // Partner third: ±200 to ranks by position, the last finisher gives one card to the
            // first, and the level rises by 2. Example: ranks 1, 0, 3, 2 give +200 to seats 1 and
            // 3, and seat 2 gives to seat 1.
            respond.Money1 = money;
            respond.Money2 = -money;
            respond.Money3 = money;
            respond.Money4 = -money;

            _jingongSeats = new[] { _seatByRanks[3] };
            _huangongSeats = new[] { _seatByRanks[0] };

            if (hostTeam == 1)
                _team1Host += 2;
            else
                _team2Host += 2;
        }
        else if (GetDuijia(_seatByRanks[0]) == _seatByRanks[3])
        {
            //一四游
            var money = 100;
            // Partner last: ±100, with the first and last finishers' team receiving the positive
            // amounts, a single tribute from last to first, and a level rise of 1.
            respond.Money1 = money;
            respond.Money2 = -money;
            respond.Money3 = -money;
            respond.Money4 = money;

            _jingongSeats = new[] { _seatByRanks[3] };
            _huangongSeats = new[] { _seatByRanks[0] };
            if (hostTeam == 1)
                _team1Host += 1;
            else
                _team2Host += 1;
        }

        // Set after the level change so the next HostNum returns the winner's level.
        _hostTeam = hostTeam;

        //主牌进2只能到14
        if (oldT1H < Com.Calvalin.Game.Guandan.PokerNumType.pA && _team1Host > Com.Calvalin.Game.Guandan.PokerNumType.pA)
        {
            // A team below pA that would jump past it stops at pA, so it must win again from pA.
            _team1Host = Com.Calvalin.Game.Guandan.PokerNumType.pA;
        }

        if (oldT2H < Com.Calvalin.Game.Guandan.PokerNumType.pA && _team2Host > Com.Calvalin.Game.Guandan.PokerNumType.pA)
        {
            _team2Host = Com.Calvalin.Game.Guandan.PokerNumType.pA;
        }


        // A team that was already at pA and wins again resets both teams to p2 and clears tribute,
        // so the next round starts with a random lead.
        if ((oldT1H == Com.Calvalin.Game.Guandan.PokerNumType.pA && _team1Host > Com.Calvalin.Game.Guandan.PokerNumType.pA)
            || (oldT2H == Com.Calvalin.Game.Guandan.PokerNumType.pA && _team2Host > Com.Calvalin.Game.Guandan.PokerNumType.pA))
        {
            // Both levels reset, but _hostTeam keeps the winner set above.
            _team1Host = Com.Calvalin.Game.Guandan.PokerNumType.p2;
            _team2Host = Com.Calvalin.Game.Guandan.PokerNumType.p2;
            _jingongSeats = new int[] { };
            _huangongSeats = new int[] { };
        }

        // The levels of the next round, as the round end shows them.
        respond.NextTeam1Host = _team1Host;
        respond.NextTeam2Host = _team2Host;
        respond.HostTeam = _hostTeam;

        //发送牌局信息
        for (int i = 1; i < 4; i++)
        {
            // Seats 1 to 3 are revealed with whatever cards remain; a seat that finished sends an
            // empty array.
            var pokerArray = new byte[_seatPokers[i].Count];
            for (int j = 0; j < pokerArray.Length; j++)
                pokerArray[j] = _seatPokers[i][j];
            // Each seat is sent separately before the round result.
            HResponder.Instance.Execute(new PokerPeeperResult
            {
                Result = 0,
                Seat = i,
                Pokers = pokerArray
            });
        }

        // Sent last, after all hands are revealed.
        HResponder.Instance.Execute(respond);
    }

    #endregion

    #region toooollssss

    //公式实现四人博弈出牌顺序 a+2 a+1 a a+3
    private int GetDuijia(int seat) => (seat + 2) % 4;
    /// <summary>
    /// Next seat in play order, since TurnToNextChupaiSeat adds 1.
    /// </summary>
    private int GetXiajia(int seat) => (seat + 1) % 4; //出牌玩家的 下家 
    /// <summary>
    /// The seat that plays just before this one.
    /// </summary>
    private int GetShangjia(int seat) => (seat + 3) % 4; //出牌玩家的 上家
    /// <summary>
    /// Even seats form team 1 and odd seats team 2, so a seat and its GetDuijia partner are always
    /// on the same team.
    /// </summary>
    private static int GetTeam(int seat) => (seat == 0 || seat == 2) ? 1 : 2;

    public enum ModeName
    {
        Guandan,
        Tuantuanzhuan
    }

    /// <summary>
    /// Values stored in Section as the round moves through its phases.
    /// </summary>
    public enum SectionName
    {
        Waiting,
        Jingong,
        Huangong,
        Chupai,
    }

    #endregion
}

#endregion
