/*
 * Drives the client through the hall with the in-process servers: the room list and its money
 * limit, race, play-mode and friend rooms, the match room, choosing a table and seat, quick start,
 * a whole round, and leaving back to the entrance. EnterHall waits for the login and the room
 * list, and SitAtATable then enters room 0 and joins a table by fast join. A listener set once in
 * the static constructor records every Unity log line, so a test can check what the client logged,
 * such as its OpenURL calls. EnterHall empties that record at the start of each test.
 */
using System.Linq;
using Assets.Scripts.Data.Helpers;
using Xunit;

namespace Guandan.Tests
{
    /// <summary>
    /// The hall, its rooms, tables and seats, and a round at a table of the stand-in H server.
    /// </summary>
    public class HallTests
    {
        static FirstPersonGamePanel Panel { get { return FirstPersonGamePanel.Instance; } }

        /// <summary>
        /// It is A's turn exactly when the play button is active.
        /// </summary>
        static bool MyTurn { get { return Panel.BtnChupai.activeSelf; } }

        static bool Toasted(string text)
        {
            return UnityEngine.Object.FindObjectsOfType<Toast>().Any(t => t.LblContent.text.Contains(text));
        }

        /// <summary>
        /// Shared by every test; both the log handler and Logged lock it.
        /// </summary>
        static readonly System.Collections.Generic.List<string> Log = new System.Collections.Generic.List<string>();

        static HallTests()
        {
            // Subscribed once for the class, so handlers do not pile up from test to test.
            UnityEngine.Application.logMessageReceived += (text, stack, type) =>
            {
                lock (Log) Log.Add(text);
            };
        }

        static bool Logged(string text)
        {
            lock (Log) return Log.Any(x => x.Contains(text));
        }

        static Game EnterHall()
        {
            // Empties the record so Logged sees only this test's lines.
            lock (Log) Log.Clear();
            var game = new Game();
            // Waits for the automatic login to reach the entrance.
            Assert.True(game.Until(() => StateManager.IsLoggedIn && EntranceUI.Instance));
            game.Do("call EntranceUI.OnEnterHallBtnClick");
            Assert.True(game.Until(() => RoomSubPanel.Instance && RoomSubPanel.Instance.gameObject.activeInHierarchy));
            return game;
        }

        static Game SitAtATable()
        {
            var game = EnterHall();
            game.Do("call RoomSubPanel.OnRoomClick 0");
            Assert.True(game.Until(() => StateManager.IsInsideRoom));
            game.Do("call TableSubPanel.OnFastJoinBtnClick");
            Assert.True(game.Until(() => StateManager.IsInWindSubPanel));
            return game;
        }

        static string[] Seats()
        {
            // One nickname for each seat, null where a seat is empty.
            return WindSubPanel.Instance.WindArray.Select(x => x.LblNickname.text).ToArray();
        }

        [Fact]
        public void TheRoomListShowsPlayerCountsAndRefusesARoomAboveTheMoneyWithARecharge()
        {
            using (var game = EnterHall())
            {
                var icons = RoomSubPanel.Instance.GetComponentsInChildren<RaceRoomIcon>();
                // The hall lists seven rooms in this order.
                Assert.Equal(new[] { "新手场", "初级场", "高级场", "周末赛", "通天场", "匹配场", "朋友场" }, icons.Select(x => x.GetComponent<UILabel>().text));
                Assert.All(icons, x => Assert.Equal("0", x.LblPlayerNo.text));
                game.Do("call RoomSubPanel.OnRoomClick 0");
                // Entering room 0 raises its player count to 1, and going back lowers it to 0
                // again.
                Assert.True(game.Until(() => StateManager.IsInsideRoom && icons[0].LblPlayerNo.text == "1"));
                game.Do("call TableSubPanel.OnTableReturnBtnClick");
                Assert.True(game.Until(() => StateManager.IsInRoomSubPanel && icons[0].LblPlayerNo.text == "0"));

                game.Do("call RoomSubPanel.OnRoomClick 2");
                Assert.True(game.Until(() => RoomHintPanel.Instance));
                // Room 2 needs more money than the account holds, so a hint panel opens and A
                // stays in the room list.
                Assert.Equal("不满足房间的底限条件：至少20000[金蛋]", RoomHintPanel.Instance.LblText.text);
                Assert.True(StateManager.IsInRoomSubPanel);
                game.Do("call RoomHintPanel.OnRefillClick");
                game.Do("call ChoosePayChannelButton.OnPayClick");
                // The recharge path ends in a payment channel that reports cancellation.
                Assert.True(game.Until(() => Toasted("支付取消")));
            }
        }

        static void LeaveTheRoom(Game game, System.Func<bool> listShown)
        {
            game.Do("call TableSubPanel.OnTableReturnBtnClick");
            // Waits for the room list state and for the given list, race or play-mode, to be
            // shown, then for the room panel itself.
            Assert.True(game.Until(() => StateManager.IsInRoomSubPanel && listShown()));
            Assert.True(game.Until(() => RoomSubPanel.Instance.gameObject.activeSelf));
        }

        [Fact]
        public void ARaceRoomIsEnteredAfterItsFormThenThePlayModeAndFriendRooms()
        {
            using (var game = EnterHall())
            {
                game.Do("call RoomSubPanel.OnRoomClick 3");
                // The race room first asks for one entry field and does not let A in yet.
                Assert.True(game.Until(() => RaceInfoPanel.Instance && RaceInfoPanel.Instance.InputSlots.Count == 1));
                Assert.False(StateManager.IsInsideRoom);
                game.Do("set InputSlot.IptValue 张三");
                game.Do("call RaceInfoPanel.OnSubmitClick");
                // Submitting the form enters race 1 and closes the form.
                Assert.True(game.Until(() => StateManager.IsInsideRoom && CommonData.CurRoomContent.RaceId == 1 && !RaceInfoPanel.Instance));
                LeaveTheRoom(game, () => RaceSubPanel.Instance.gameObject.activeSelf);
                // The race list shows until the user info comes back; the hall's list holds the race room too.
                var race = RoomSubPanel.Instance.GetComponentsInChildren<RaceRoomIcon>()[3];
                race.OnXiangqingBtnClick();
                race.OnPaihangbangBtnClick();
                // The detail and rank buttons are checked through the OpenURL lines they log, both
                // carrying the username and the rank one the race id.
                Assert.True(Logged("OpenURL: http://guandan.example/race?username=") && Logged("OpenURL: http://guandan.example/race/rank?raceId=1&username="));
                // The entry holds: the race room opens at once.
                game.Do("call RoomSubPanel.OnRoomClick 3");
                Assert.True(game.Until(() => StateManager.IsInsideRoom));
                LeaveTheRoom(game, () => RaceSubPanel.Instance.gameObject.activeSelf);

                game.Do("call RoomSubPanel.OnRoomClick 4");
                // Room 4 is entered in play mode 1.
                Assert.True(game.Until(() => StateManager.IsInsideRoom && CommonData.CurRoomContent.PlayMode == 1));
                LeaveTheRoom(game, () => TtzSubPanel.Instance.gameObject.activeSelf);
                // Back out, the play-mode list shows the same room.
                Assert.Equal("通天场", TtzSubPanel.Instance.GetComponentInChildren<RaceRoomIcon>().GetComponent<UILabel>().text);

                game.Do("call FriendListPanel.OnEnterFriendFieldClick");
                // The friend field opens from the friend list as room type 3.
                Assert.True(game.Until(() => StateManager.IsInsideRoom && CommonData.RoomType == 3));
            }
        }

        [Fact]
        public void InTheMatchRoomChangeTableMatchesThePlayerToATable()
        {
            using (var game = EnterHall())
            {
                game.Do("call RoomSubPanel.OnRoomClick 5");
                // Room 5 is the match room, type 2.
                Assert.True(game.Until(() => StateManager.IsInsideRoom && CommonData.RoomType == 2));
                game.Do("call TableSubPanel.OnFastJoinBtnClick");
                Assert.True(game.Until(() => StateManager.IsInWindSubPanel));
                long table = CommonData.CurTableContent.TableId;
                game.Do("call WindSubPanel.OnChangeTableBtnClick");
                // Changing table must move A to a table with a different id, seated under its own
                // nickname.
                Assert.True(game.Until(() => CommonData.CurTableContent.TableId != table));
                Assert.Equal(CommonData.MyUser.Nickname, Seats()[CommonData.WindID]);
            }
        }

        [Fact]
        public void ATableAndASeatAreChosen()
        {
            using (var game = EnterHall())
            {
                game.Do("call RoomSubPanel.OnRoomClick 0");
                Assert.True(game.Until(() => StateManager.IsInsideRoom));
                // The Show dump lists table index 2 as "03桌" with four empty seats.
                Assert.Contains("Table 2 \"03桌 空 空 空 空\"", game.Show());
                game.Do("call TableSubPanel.OnTableClick 2");
                Assert.True(game.Until(() => StateManager.IsInWindSubPanel));
                string me = CommonData.MyUser.Nickname;
                Assert.Equal("03", WindSubPanel.Instance.LblTableID.text);
                // A lands in seat 0 of the chosen table.
                Assert.Equal(new[] { me, null, null, null }, Seats());
                game.Do("call WindSubPanel.OnWindClick 2");
                Assert.True(game.Until(() => CommonData.WindID == 2));
                // Clicking seat 2 moves A there and frees seat 0.
                Assert.Equal(new[] { null, null, me, null }, Seats());
            }
        }

        [Fact]
        public void QuickStartSeatsThePlayer()
        {
            using (var game = SitAtATable())
            {
                Assert.Equal(CommonData.MyUser.Nickname, Seats()[CommonData.WindID]);
            }
        }

        static void PlayTheHint(Game game)
        {
            // The hint selects cards; if the play button is still active afterwards, those cards
            // are played.
            game.Do("call FirstPersonGamePanel.OnTishiBtnClick");
            if (MyTurn)
            {
                game.Do("call FirstPersonGamePanel.OnChuPaiBtnClick");
            }
        }

        [Fact]
        public void ReadyCancelAndReadyStartsARoundPlayedToItsEnd()
        {
            using (var game = SitAtATable())
            {
                game.Do("call WindSubPanel.OnGetReadyBtnClick");
                game.Do("call WindSubPanel.OnCancelReadyBtnClick");
                // Waits 1.5 seconds of real time and then steps half a second of frames, so a
                // start that was not cancelled would have shown by now.
                System.Threading.Thread.Sleep(1500);
                game.Until(() => false, 0.5f);
                Assert.True(StateManager.IsInWindSubPanel && WindSubPanel.Instance.btnGetReadyGO.activeSelf);
                game.Do("call WindSubPanel.OnGetReadyBtnClick");
                // A round starts once A is ready again, with 27 cards in A's hand.
                Assert.True(game.Until(() => StateManager.IsPlaying && global::GuandanData.MyPokers.Count == 27));
                Assert.All(CommonData.WindPlayers, Assert.NotNull);
                Assert.True(game.Until(() => MyTurn));

                // Two natural cards of different ranks make no pattern.
                var host = (PokerNumType)(int)CommonData.HostNum;
                // Leaves out the heart level cards, which act as wildcards, so that two cards of
                // different ranks can make no pattern.
                var natural = global::GuandanData.MyPokers.Where(x => !x.IsHeartHost(host)).ToList();
                Panel.myCardLayout.Select(natural.First().pokerID, natural.Last(x => x.NumType != natural.First().NumType).pokerID);
                game.Do("call FirstPersonGamePanel.OnChuPaiBtnClick");
                Assert.True(game.Until(() => Toasted("不符合牌型")));
                Assert.True(MyTurn);
                // The refused play keeps A's turn and all 27 cards.
                Assert.Equal(27, global::GuandanData.MyPokers.Count);

                // The others answer in turn until it is mine again.
                Panel.myCardLayout.DeselectAll();
                PlayTheHint(game);
                Assert.True(game.Until(() => !MyTurn));
                // Once A has played, the others answer until it is A's turn again or the round is
                // over.
                Assert.True(game.Until(() => MyTurn || RoundEndPanel.Instance));

                Assert.True(game.Until(() =>
                {
                    if (MyTurn) PlayTheHint(game);
                    return RoundEndPanel.Instance;
                }, 600));
                // At least one slot gains 300, 200 or 100.
                Assert.Contains(RoundEndPanel.Instance.Slots, slot => slot.LblAddMoney.text == "+300" || slot.LblAddMoney.text == "+200" || slot.LblAddMoney.text == "+100");
                Assert.Equal(4, RoundEndPanel.Instance.Slots.Select(x => x.LblNickname.text).Distinct().Count());
                // The winners go up from 2.
                Assert.False(RoundEndPanel.Instance.LblOurHost.text == "我方打2" && RoundEndPanel.Instance.LblTheirHost.text == "对方打2");
                // After the round, A is back at the table.
                Assert.True(StateManager.IsInWindSubPanel);
            }
        }

        [Fact]
        public void ChangeTableThenLeaveTheTableAndTheRoomBackToTheEntrance()
        {
            using (var game = SitAtATable())
            {
                long table = CommonData.CurTableContent.TableId;
                game.Do("call WindSubPanel.OnChangeTableBtnClick");
                Assert.True(game.Until(() => CommonData.CurTableContent.TableId != table));
                Assert.Equal(CommonData.MyUser.Nickname, Seats()[CommonData.WindID]);
                game.Do("call WindSubPanel.OnWindReturnBtnClick");
                Assert.True(game.Until(() => StateManager.IsInsideRoom && TableSubPanel.Instance.gameObject.activeInHierarchy));
                // After leaving the table, no table in the room lists A's nickname.
                Assert.All(CommonData.TotalTableInfoList, x => Assert.DoesNotContain(CommonData.MyUser.Nickname, x.GetUserArray().Select(u => u?.Nickname)));
                game.Do("call TableSubPanel.OnTableReturnBtnClick");
                Assert.True(game.Until(() => StateManager.IsInRoomSubPanel && RoomSubPanel.Instance.gameObject.activeInHierarchy));
                game.Do("call RoomSubPanel.OnFanhuiBtnClick");
                // Going back from the room list reaches the entrance and closes the hall.
                Assert.True(game.Until(() => EntranceUI.Instance && !HallUI.Instance));
                // Back into the hall and out and in again at once: the new hall's panels outlive the old hall's destruction.
                game.Do("call EntranceUI.OnEnterHallBtnClick");
                game.Do("call RoomSubPanel.OnFanhuiBtnClick");
                game.Do("call EntranceUI.OnEnterHallBtnClick");
                // For 2 seconds the condition watches for any hall panel to vanish; false means
                // every panel stayed.
                Assert.False(game.Until(() => !FriendListPanel.Instance || !HallPanel.Instance || !PersonInfoPanel.Instance || !RoomSubPanel.Instance || !TableSubPanel.Instance || !WindSubPanel.Instance, 2));
            }
        }
    }
}
