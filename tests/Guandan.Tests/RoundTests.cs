/*
 * Seats a client at a table of the game's server and plays rounds through UI calls, looking into
 * the server's HallTable through reflection. AtATable and AtBobsTable give a seated client; the
 * first can use a VIP account, and the second adds user B as a second connection. Field reads or
 * writes one private table field under the server state lock. ReadyWithTribute uses it to plant
 * the tribute seats that the last round would have left, before the ready starts the deal.
 * Resisted checks a hand for card ids 54 and 108, and the tribute tests then return early.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Assets.Scripts.Communication.Proto;
using Xunit;
using Cmd = Assets.Scripts.Communication.UpperPart.Cmd;
using Up = Assets.Scripts.Communication.UpperPart;

namespace Guandan.Tests
{
    /// <summary>
    /// A round at a table of the stand-in H server: tribute, the card recorder, a player who leaves and a kick.
    /// </summary>
    public class RoundTests
    {
        static FirstPersonGamePanel Panel { get { return FirstPersonGamePanel.Instance; } }

        static bool Toasted(string text)
        {
            return UnityEngine.Object.FindObjectsOfType<Toast>().Any(t => t.LblContent.text.Contains(text));
        }

        /// <summary>Logged in, as a visitor or as a VIP account, and quick-started at a table of the first room.</summary>
        static Game AtATable(bool vip = false)
        {
            var game = new Game();
            // Waits for both conditions, since login and the entrance screen can arrive
            // separately.
            Assert.True(game.Until(() => StateManager.IsLoggedIn && EntranceUI.Instance));
            if (vip)
            {
                // The VIP account is written straight into server state under its lock, then
                // logged in over the visitor session.
                lock (game.Server.State) game.Server.State.Register("vip", "pw", 0, "贵宾").Vip = 1;
                game.LogIn("vip", "pw");
                Assert.True(game.Until(() => CommonData.MyUser.Vip == 1 && EntranceUI.Instance));
            }
            game.Do("call EntranceUI.OnEnterHallBtnClick");
            Assert.True(game.Until(() => RoomSubPanel.Instance && RoomSubPanel.Instance.gameObject.activeInHierarchy));
            game.Do("call RoomSubPanel.OnRoomClick 0");
            Assert.True(game.Until(() => StateManager.IsInsideRoom));
            // Fast join chooses the table, so tests read the seat afterwards from
            // CommonData.WindID.
            game.Do("call TableSubPanel.OnFastJoinBtnClick");
            Assert.True(game.Until(() => StateManager.IsInWindSubPanel));
            return game;
        }

        /// <summary>A private field of the player's table on the server, set first when a value is given.</summary>
        static object Field(Game game, string name, object value = null)
        {
            // The field is looked up on HallTable by name; a wrong name gives null, and the later
            // SetValue or GetValue throws.
            var field = typeof(GameServer.HallTable).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
            lock (game.Server.State)
            {
                // The table is found by the client's current table id in room 0, so the client
                // must already be seated.
                var table = game.Server.State.Tables(game.Server.State.Rooms[0]).Single(x => x.Info.TableId == CommonData.CurTableContent.TableId);
                // A null value means read only, so this helper cannot set a field to null.
                if (value != null) field.SetValue(table, value);
                return field.GetValue(table);
            }
        }

        /// <summary>The tribute that the last round's end would have set, then the ready that starts the round.</summary>
        static void ReadyWithTribute(Game game, int[] jingong, int[] huangong)
        {
            // Set before the ready, so the deal that follows treats these seats as payer and
            // receiver.
            Field(game, "_jingongSeats", jingong);
            Field(game, "_huangongSeats", huangong);
            game.Do("call WindSubPanel.OnGetReadyBtnClick");
            // A hand of 27 shows the deal has arrived, before tribute moves any card.
            Assert.True(game.Until(() => StateManager.IsPlaying && global::GuandanData.MyPokers.Count == 27));
        }

        static bool Resisted(Game game, int seat)
        {
            var hand = ((List<byte>[])Field(game, "_hands"))[seat];
            return hand.Contains(54) && hand.Contains(108);
        }

        [Fact]
        public void ThePlayerPaysTheBiggestCardAndGetsOneBack()
        {
            using (var game = AtATable())
            {
                int me = CommonData.WindID;
                // The player pays, and the next seat receives: for seat 3, (3 + 1) % 4 gives seat
                // 0.
                ReadyWithTribute(game, new[] { me }, new[] { (me + 1) % 4 });
                if (Resisted(game, me))
                {
                    return; // 抗贡: the player holds both big jokers, so there is no tribute.
                }
                Assert.True(game.Until(() => Panel.BtnJinGong.activeSelf));
                var biggest = LocalGameTests.PayTribute(game);
                // Paying drops the hand from 27 to 26; the returned card brings it back to 27.
                Assert.True(game.Until(() => !Panel.BtnJinGong.activeSelf && global::GuandanData.MyPokers.Count == 26));
                // The receiver returns a card, then the payer leads.
                Assert.True(game.Until(() => global::GuandanData.MyPokers.Count == 27 && Panel.BtnChupai.activeSelf));
                // The card just paid must not be the one that came back.
                Assert.DoesNotContain(global::GuandanData.MyPokers, x => x.pokerID == biggest.pokerID);
                // The tribute info lists the payment on the first row and the return on the
                // second, with markup tags around the verbs.
                string[] rows = GongInfoPanel.Instance.LblContent.text.Trim().Split('\n');
                Assert.StartsWith(CommonData.MyUser.Nickname + "[FFFF00]进贡给[-]替身", rows[0]);
                Assert.StartsWith("替身", rows[1]);
                Assert.Contains("[FFFF00]还贡给[-]" + CommonData.MyUser.Nickname, rows[1]);
                Assert.Empty(Game.Exceptions);
            }
        }

        [Fact]
        public void AStandInPaysAndThePlayerReturnsACard()
        {
            using (var game = AtATable())
            {
                int me = CommonData.WindID, payer = (me + 1) % 4;
                ReadyWithTribute(game, new[] { payer }, new[] { me });
                if (Resisted(game, payer))
                {
                    return; // 抗贡
                }
                // The receiver holds 28 cards once the payment arrives, and is prompted to return
                // one.
                Assert.True(game.Until(() => Panel.BtnHuanGong.activeSelf && global::GuandanData.MyPokers.Count == 28));
                Assert.True(Toasted("请选一张牌还贡"));
                var card = global::GuandanData.MyPokers[0];
                // The selection is cleared first, so only the chosen card is returned.
                Panel.myCardLayout.DeselectAll();
                Panel.myCardLayout.Select(card.pokerID);
                game.Do("call FirstPersonGamePanel.OnHuanGongBtnClick");
                Assert.True(game.Until(() => !Panel.BtnHuanGong.activeSelf && global::GuandanData.MyPokers.Count == 27));
                Assert.Contains((byte)card.pokerID, ((List<byte>[])Field(game, "_hands"))[payer]);
                // The payer leads.
                Assert.True(game.Until(() => !(bool)Field(game, "_tribute")));
                Assert.Equal(payer, (int)Field(game, "_turn"));
                Assert.Empty(Game.Exceptions);
            }
        }

        [Fact]
        public void ANonVipIsOfferedTheShopForTheCardRecorder()
        {
            using (var game = AtATable())
            {
                game.Do("call WindSubPanel.OnGetReadyBtnClick");
                Assert.True(game.Until(() => StateManager.IsPlaying && global::GuandanData.MyPokers.Count == 27));
                // A visitor is not a VIP, so the recorder button offers the shop instead of
                // opening the recorder.
                game.Do("call FirstPersonGamePanel.OnJipaiqiBtnClick");
                Assert.True(game.Until(() => AlertDialog.Instance));
                Assert.Contains("成为VIP即可拥有记牌器", AlertDialog.Instance.LblContent.text);
                game.Do("call AlertDialog.OnButton1Click");
                Assert.True(game.Until(() => ShopPanel.Instance));
                Assert.False(PokerRecorderPanel.Instance);
            }
        }

        static int RecordedCards()
        {
            // Sums every counter label; before anyone plays the total is 108.
            return PokerRecorderPanel.Instance.lblRecorders.Sum(x => int.Parse(x.text));
        }

        [Fact]
        public void AVipSeesTheCardRecorderCountsFallAndTheOthersCardsAtTheEnd()
        {
            using (var game = AtATable(vip: true))
            {
                game.Do("call WindSubPanel.OnGetReadyBtnClick");
                Assert.True(game.Until(() => StateManager.IsPlaying && global::GuandanData.MyPokers.Count == 27));
                // The deal's counts open it; its button closes and opens it.
                Assert.True(game.Until(() => PokerRecorderPanel.Instance && RecordedCards() == 108));
                game.Do("call FirstPersonGamePanel.OnJipaiqiBtnClick");
                Assert.True(game.Until(() => !PokerRecorderPanel.Instance));
                game.Do("call FirstPersonGamePanel.OnJipaiqiBtnClick");
                Assert.True(game.Until(() => PokerRecorderPanel.Instance && RecordedCards() == 108));
                // The server plays for the player.
                game.Do("call FirstPersonGamePanel.OnZanLiBtnClick");
                // The counts fall as the server plays cards for the player.
                Assert.True(game.Until(() => RecordedCards() < 108));
                // A longer limit is passed here because the server plays out the whole round.
                Assert.True(game.Until(() => RoundEndPanel.Instance, 600));
                Assert.False(PokerRecorderPanel.Instance);
                var hands = (List<byte>[])Field(game, "_hands");
                // At the round's end, each other seat that still holds cards gets one card layout
                // whose name starts with Peeper.
                Assert.Equal(Enumerable.Range(0, 4).Count(x => x != CommonData.WindID && hands[x].Count > 0),
                    UnityEngine.Object.FindObjectsOfType<CardLayout>().Count(x => x.name.StartsWith("Peeper")));
                Assert.Empty(Game.Exceptions);
            }
        }

        /// <summary>A visitor at the table of user B (bob, 鲍勃), a second H connection.</summary>
        static Game AtBobsTable(out ChatTests.OtherUser bob)
        {
            var game = new Game();
            // B is created before the login wait, and ChatTests.AtBobsTable then seats the visitor
            // at B's table.
            bob = new ChatTests.OtherUser(game, "bob", "鲍勃");
            Assert.True(game.Until(() => StateManager.IsLoggedIn && EntranceUI.Instance));
            game.Do("call EntranceUI.OnEnterHallBtnClick");
            ChatTests.AtBobsTable(game, bob);
            return game;
        }

        [Fact]
        public void APlayerWhoLeavesMidRoundCompensatesTheOthers()
        {
            ChatTests.OtherUser bob;
            using (var game = AtBobsTable(out bob))
            using (bob)
            {
                long money = CommonData.MyUser.Money;
                bob.Send(new Up.Ready(1));
                game.Do("call WindSubPanel.OnGetReadyBtnClick");
                Assert.True(game.Until(() => StateManager.IsPlaying && global::GuandanData.MyPokers.Count == 27));
                // B leaves after the deal, so the visitor gets a toast, 300 is added to the
                // visitor's money, and the visitor is sent back to the seat view.
                bob.Send(new Up.LeaveTable());
                Assert.True(game.Until(() => Toasted("鲍勃逃跑了！\n给您补偿\n300")));
                Assert.True(game.Until(() => StateManager.IsInWindSubPanel && CommonData.MyUser.Money == money + 300));
            }
        }

        [Fact]
        public void AKickedPlayerWhoGetsReadyStaysAndOneWhoDoesNotIsSentBackToTheTables()
        {
            ChatTests.OtherUser bob;
            using (var game = AtBobsTable(out bob))
            using (bob)
            {
                int me = CommonData.WindID;
                var icon = WindSubPanel.Instance.WindArray.Single(x => x.WindID == me);
                // B starts a kick on the visitor; the seat icon's timer begins to fill, and B gets
                // a counter message with 1.
                bob.Send(new Up.KickOut(me));
                Assert.True(game.Until(() => icon.SprTimer.fillAmount > 0));
                Assert.Equal(1, bob.Take<BKickOutCounter>(game, Cmd.BKickOutCounter).StartOrStop);
                // Getting ready stops the kick, which B receives as a counter message with 0.
                game.Do("call WindSubPanel.OnGetReadyBtnClick");
                Assert.Equal(0, bob.Take<BKickOutCounter>(game, Cmd.BKickOutCounter).StartOrStop);
                Assert.True(game.Until(() => icon.SprTimer.fillAmount == 0));

                game.Do("call WindSubPanel.OnCancelReadyBtnClick");
                Assert.True(game.Until(() => !icon.ReadySeal.activeSelf));
                // Without a ready this time, the kick runs out: the visitor is sent back to the
                // tables, B is named as the kicker, and no current table is left.
                bob.Send(new Up.KickOut(me));
                Assert.Equal(1, bob.Take<BKickOutCounter>(game, Cmd.BKickOutCounter).StartOrStop);
                Assert.True(game.Until(() => StateManager.IsInsideRoom && TableSubPanel.Instance.gameObject.activeInHierarchy));
                Assert.Equal("鲍勃", bob.Take<BKickOut>(game, Cmd.BKickOut).KickerNickname);
                Assert.Null(CommonData.CurTableContent);
            }
        }
    }
}
