using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using Assets.Scripts.Communication;
using Assets.Scripts.Communication.Proto;
using UnityEngine;
using Xunit;
using Cmd = Assets.Scripts.Communication.UpperPart.Cmd;
using Up = Assets.Scripts.Communication.UpperPart;

namespace Guandan.Tests
{
    /// <summary>
    /// Chat, voice messages and friends. The program is user A; user B is a second H connection in the test.
    /// </summary>
    public class ChatTests
    {
        /// <summary>
        /// User B: its own connection to the H server, speaking the game's messages in UnityClient's framing.
        /// </summary>
        internal sealed class OtherUser : IDisposable
        {
            readonly TcpClient _tcp;
            readonly List<Packet> _received = new List<Packet>();

            public OtherUser(Game game, string username, string nickname)
            {
                string token;
                lock (game.Server.State)
                {
                    token = game.Server.State.NewToken(game.Server.State.Register(username, "pw", 0, nickname));
                }
                _tcp = new TcpClient("127.0.0.1", game.Server.HPort);
                new Thread(Read) { IsBackground = true }.Start();
                Send(new Up.HLogin(username, token));
            }

            public void Send(IUpperSentCmd cmd)
            {
                byte[] body = new Packet(cmd.CmdType) { Content = cmd.GetProtoBufferBytes() }.GetProtoBufferBytes();
                int n = body.Length;
                _tcp.GetStream().Write(new[] { (byte)(n >> 24), (byte)(n >> 16), (byte)(n >> 8), (byte)n }.Concat(body).ToArray());
            }

            void Read()
            {
                try
                {
                    while (true)
                    {
                        byte[] h = Full(4);
                        var packet = new Packet();
                        packet.ParseFrom(Full(h[0] << 24 | h[1] << 16 | h[2] << 8 | h[3]));
                        lock (_received) _received.Add(packet);
                    }
                }
                catch (Exception)
                {
                    // Closed by Dispose.
                }
            }

            byte[] Full(int n)
            {
                var b = new byte[n];
                for (int i = 0, r; i < n; i += r)
                {
                    if ((r = _tcp.GetStream().Read(b, i, n - i)) == 0) throw new EndOfStreamException();
                }
                return b;
            }

            /// <summary>Takes the first message of that id that arrives while the game runs; null if none comes.</summary>
            public T Take<T>(Game game, int id) where T : class, ProtoBuffer.IReceiveable, new()
            {
                Packet p = null;
                game.Until(() => { lock (_received) { p = _received.FirstOrDefault(x => x.Type == id); _received.Remove(p); } return p != null; }, 10);
                if (p == null) return null;
                var msg = new T();
                msg.ParseFrom(p.Content ?? new byte[0]);
                return msg;
            }

            public void Dispose()
            {
                _tcp.Close();
            }
        }

        static bool Toasted(string text)
        {
            return UnityEngine.Object.FindObjectsOfType<Toast>().Any(t => t.LblContent.text.Contains(text));
        }

        /// <summary>User A, amy (艾米), logged in and in the hall.</summary>
        static Game InHall()
        {
            var game = new Game();
            ChatLogData.ClearAll();
            lock (game.Server.State) game.Server.State.Register("amy", "pw", 1, "艾米");
            Assert.True(game.Until(() => StateManager.IsLoggedIn && EntranceUI.Instance));
            game.LogIn("amy", "pw");
            // The nickname comes with the H server's login result.
            Assert.True(game.Until(() => CommonData.Nickname == "艾米" && EntranceUI.Instance));
            game.Do("call EntranceUI.OnEnterHallBtnClick");
            Assert.True(game.Until(() => FriendListPanel.Instance));
            return game;
        }

        /// <summary>B asks A, and A accepts in its request panel.</summary>
        static void BecomeFriends(Game game, OtherUser b)
        {
            b.Send(new Up.UAddFriendRequestFromSender("amy"));
            Assert.True(game.Until(() => AddFriendRequestPanel.Instance));
            game.Do("call AddFriendRequestPanel.OnAcceptBtnClick");
            Assert.NotNull(b.Take<SNewFriend>(game, Cmd.SNewFriend));
            Assert.True(game.Until(() => FriendListPanel.Instance.FriendFrameList.Count == 1));
        }

        /// <summary>B sits at the first table of the first room.</summary>
        static void BobSits(Game game, OtherUser bob)
        {
            bob.Send(new Up.ChooseRoom(1));
            bob.Send(new Up.QuickStart());
            Assert.NotNull(bob.Take<ChooseTableResult>(game, Cmd.ChooseTableResult));
        }

        /// <summary>B sits at the first table of the first room, then A at the same table.</summary>
        static void AtBobsTable(Game game, OtherUser bob)
        {
            BobSits(game, bob);
            Assert.True(game.Until(() => RoomSubPanel.Instance && RoomSubPanel.Instance.gameObject.activeInHierarchy));
            game.Do("call RoomSubPanel.OnRoomClick 0");
            Assert.True(game.Until(() => StateManager.IsInsideRoom));
            game.Do("call TableSubPanel.OnTableClick 0");
            Assert.True(game.Until(() => StateManager.IsInWindSubPanel && CommonData.WindPlayers[0] != null));
        }

        /// <summary>The texts of the chat clouds over a seat.</summary>
        static string Cloud(int seat)
        {
            return string.Join("|", WindSubPanel.Instance.WindChatCloudContainer.SubContainers[seat].GetComponentsInChildren<TextCloud>().Select(x => x.LblText.text));
        }

        /// <summary>A 16-bit mono WAV file of a 440 Hz tone.</summary>
        static string ToneWav()
        {
            const int rate = 16000, n = rate * 5;
            var ms = new MemoryStream();
            var w = new BinaryWriter(ms);
            w.Write("RIFF".ToCharArray()); w.Write(36 + n * 2); w.Write("WAVEfmt ".ToCharArray());
            w.Write(16); w.Write((short)1); w.Write((short)1); w.Write(rate); w.Write(rate * 2); w.Write((short)2); w.Write((short)16);
            w.Write("data".ToCharArray()); w.Write(n * 2);
            for (int i = 0; i < n; i++) w.Write((short)(10000 * Math.Sin(2 * Math.PI * 440 * i / rate)));
            string path = Path.GetTempFileName();
            File.WriteAllBytes(path, ms.ToArray());
            return path;
        }

        [Fact]
        public void TableChatShowsInTheLogAndOverTheSeat()
        {
            using (var game = InHall())
            using (var bob = new OtherUser(game, "bob", "鲍勃"))
            {
                AtBobsTable(game, bob);
                int me = CommonData.WindID;
                string phrase = CommonData.TextChatPresetList[0];
                game.Do("call WindSubPanel.OnLiaotianBtnClick");
                game.Do("call SendPhraseButton.OnSendTextButtonClick");
                Assert.Equal(phrase, bob.Take<BTextMsg>(game, Cmd.BTextMsg).Content);
                Assert.True(game.Until(() => Cloud(me) == phrase));

                // The emoticon buttons list the sprites of the emoticon atlas, which is art; this is what one sends.
                game.Do("call WindSubPanel.OnLiaotianBtnClick");
                game.Do("call LiaotianPanel.SendString [微笑]");
                Assert.True(game.Until(() => Cloud(me).EndsWith("[微笑]\n")));

                game.Do("call WindSubPanel.OnLiaotianBtnClick");
                game.Do("set LiaotianPanel.IptText ");
                game.Do("call LiaotianPanel.OnSendCustomTextBtnClick");
                Assert.True(Toasted("不能发送啥也没有的内容哦"));
                game.Do("set LiaotianPanel.IptText 你是傻逼");
                game.Do("call LiaotianPanel.OnSendCustomTextBtnClick");
                Assert.True(game.Until(() => Cloud(me).EndsWith("你是**")));

                bob.Send(new Up.USendTextMsg("bob", "你好") { ChatChannel = ChatChannel.OnTable });
                Assert.True(game.Until(() => Cloud(0) == "你好"));
                game.Do("call WindSubPanel.OnLiaotianBtnClick");
                game.Do("call LiaotianPanel.SwitchToLog");
                Assert.Equal(new[] { "艾米：[000000]" + phrase + "[-]", "艾米：[000000][微笑]\n[-]", "艾米：[000000]你是**[-]", "鲍勃：[000000]你好[-]" },
                    LiaotianPanel.Instance.ChatLogItemList.Select(x => x.LblText.text));
                Assert.Empty(Game.Exceptions);
            }
        }

        [Fact]
        public void VoiceIsEncodedSentAndPlayedBackAndAShortPressIsRefused()
        {
            Microphone.WavFile = ToneWav();
            using (var game = InHall())
            using (var bob = new OtherUser(game, "bob", "鲍勃"))
            {
                AtBobsTable(game, bob);
                game.Do("call WindSubPanel.OnLiaotianBtnClick");
                game.Do("call LiaotianPanel.OnYuyinBtnDown");
                game.Do("call LiaotianPanel.OnYuyinBtnUp");
                Assert.True(game.Until(() => Toasted("录音时间太短")));

                game.Do("call LiaotianPanel.OnYuyinBtnDown");
                game.Do("wait 2");
                game.Do("call LiaotianPanel.OnYuyinBtnUp");
                bob.Send(new Up.USendVoiceMsg("bob", bob.Take<BVoiceMsg>(game, Cmd.BVoiceMsg).Content) { ChatChannel = ChatChannel.OnTable });
                Assert.True(game.Until(() => ChatLogData.TableLogList.Count == 2));
                var sent = ((ChatLogData.AudioLogItem)ChatLogData.TableLogList[0]).AudioClip;
                var back = ((ChatLogData.AudioLogItem)ChatLogData.TableLogList[1]).AudioClip;
                Assert.InRange(sent.length, 2.3f, 2.8f);
                Assert.Equal(sent.samples / 160 * 160, back.samples);
                float[] a = new float[sent.samples], b = new float[back.samples];
                sent.GetData(a, 0);
                back.GetData(b, 0);
                Assert.True(a.Max() > 0.9f);
                Assert.All(b.Select((x, i) => Math.Abs(x - a[i])), d => Assert.True(d < 0.05f));

                game.Do("call WindSubPanel.OnLiaotianBtnClick");
                game.Do("call LiaotianPanel.SwitchToLog");
                Assert.StartsWith("鲍勃：", LiaotianPanel.Instance.ChatLogItemList[1].LblText.text);
                var play = LiaotianPanel.Instance.ChatLogItemList[1].GetComponentInChildren<PlayAudioButton>();
                Assert.Same(back, play.Clip);
                play.Play();
                Assert.True(play.TweenColor.enabled);
                game.Do("wait 3");
                Assert.False(play.TweenColor.enabled);
                Assert.Empty(Game.Exceptions);
            }
            Microphone.WavFile = null;
        }

        [Fact]
        public void FriendsAreFoundAskedAcceptedTracedAndRemoved()
        {
            using (var game = InHall())
            using (var bob = new OtherUser(game, "bob", "鲍勃"))
            {
                game.Do("call FriendListPanel.OnSearchFriendBtnClick");
                game.Do("set SearchUserPanel.IptNickname 鲍勃");
                game.Do("call SearchUserPanel.OnSearchBtnClick");
                Assert.True(game.Until(() => UserBasePanel.Instance && UserBasePanel.Instance.LblNickname.text.Contains("鲍勃")));
                game.Do("call UserBasePanel.OnAddFriendBtnClick");
                Assert.Equal("amy", bob.Take<SAddFriendRequestToReceiver>(game, Cmd.SAddFriendRequestToReceiver).SenderUsername);
                bob.Send(new Up.UAddFriendResponseFromReceiver(false, "amy"));
                Assert.True(game.Until(() => MessageBoxPanel.Instance && MessageBoxPanel.Instance.LblText.text.Contains("鲍勃 拒绝")));

                BecomeFriends(game, bob);
                Assert.Equal("鲍勃", FriendListPanel.Instance.FriendFrameList[0].LblNickname.text);
                bob.Send(new Up.URefreshFriendList());
                Assert.Equal("amy", bob.Take<SFriendListResult>(game, Cmd.SFriendListResult).InfoList.Single().Username);

                BobSits(game, bob);
                game.Do("call FriendFrame.OnTraceClick");
                Assert.True(game.Until(() => Toasted("鲍勃 在新手场 1号桌")));

                game.Do("call FriendFrame.OnRemoveBtnClick");
                game.Do("call AlertDialog.OnButton1Click");
                Assert.True(game.Until(() => FriendListPanel.Instance.FriendFrameList.Count == 0));
                Assert.Equal("amy", bob.Take<SFriendRemovedToReceiver>(game, Cmd.SFriendRemovedToReceiver).RemoverUsername);
                Assert.Empty(Game.Exceptions);
            }
        }

        [Fact]
        public void FriendChatArrivesInTheSingleUserLogMasked()
        {
            using (var game = InHall())
            using (var bob = new OtherUser(game, "bob", "鲍勃"))
            {
                BecomeFriends(game, bob);
                game.Do("call FriendFrame.StartChat");
                game.Do("set LiaotianPanel.IptText 你好 傻 逼");
                game.Do("call LiaotianPanel.OnSendCustomTextBtnClick");
                var sent = bob.Take<BTextMsg>(game, Cmd.BTextMsg);
                Assert.Equal("你好 **", sent.Content);
                Assert.Equal(ChatChannel.ToFriend, sent.ChatChannel);

                bob.Send(new Up.USendTextMsg("bob", "在吗") { ToUsernameList = { "amy" }, ChatChannel = ChatChannel.ToFriend });
                Assert.True(game.Until(() => LiaotianPanel.Instance.ChatLogItemList.Count == 2));
                Assert.Contains("鲍勃：[000000]在吗", LiaotianPanel.Instance.ChatLogItemList[1].LblText.text);
                Assert.Equal(2, ChatLogData.SingleLogDict["bob"].Count);
                Assert.Empty(Game.Exceptions);
            }
        }

        [Fact]
        public void AProfileOpensFromASeatAndFromTheFriendList()
        {
            using (var game = InHall())
            using (var bob = new OtherUser(game, "bob", "鲍勃"))
            {
                BecomeFriends(game, bob);
                AtBobsTable(game, bob);
                game.Do("call WindIcon.OnSeeUserBaseBtnClick");
                Assert.Contains("鲍勃", UserBasePanel.Instance.LblNickname.text);
                game.Do("call FriendFrame.OnPlayerInfoBtnClick");
                Assert.True(game.Until(() => UserBasePanel.Instance.LblTrace.text == "在新手场 1号桌"));
                Assert.Contains("鲍勃", UserBasePanel.Instance.LblNickname.text);
                Assert.Empty(Game.Exceptions);
            }
        }
    }
}
