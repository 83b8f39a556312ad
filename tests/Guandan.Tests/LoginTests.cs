/*
 * Runs the client through the Game harness, either with its own server or without any, and checks
 * the launch countdown, visitor and account login, registration, cached re-login, the quit prompt
 * and failed or broken connections. Accounts are added to game.Server.State inside a lock on that
 * state before the client reaches login. Each test waits with Until on StateManager and the
 * entrance, and LoggedIn ties the login flag to the nickname the entrance shows.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Guandan.Tests
{
    /// <summary>
    /// The start, the connection to the P and H servers, and login.
    /// </summary>
    public class LoginTests
    {
        /// <summary>
        /// All three must hold: the login flag, a live entrance and its nickname label equal to the
        /// given name.
        /// </summary>
        static bool LoggedIn(Game game, string nickname)
        {
            return StateManager.IsLoggedIn && EntranceUI.Instance && EntranceUI.Instance.LblNickname.text == nickname;
        }

        static bool Toasted(string text)
        {
            return UnityEngine.Object.FindObjectsOfType<Toast>().Any(t => t.LblContent.text.Contains(text));
        }

        [Fact]
        public void LaunchCountsDownThenTheEntranceShows()
        {
            using (var game = new Game(withServer: false))
            {
                // The countdown label carries colour markup around the number, so the whole string
                // is matched.
                Assert.True(game.Until(() => game.Show().Contains("LblCountdown \"剩余时间: [FF1111]3[-] 秒\"")));
                Assert.True(game.Until(() => game.Show().Contains("LblCountdown \"剩余时间: [FF1111]1[-] 秒\"")));
                // The launch screen must be gone and the version text shown within 5 seconds.
                Assert.True(game.Until(() => !game.Show().Contains("LaunchUI") && game.Show().Contains("当前版本"), 5));
            }
        }

        [Fact]
        public void VisitorLogsInThroughBothServersByItself()
        {
            using (var game = new Game())
            {
                Assert.True(game.Until(() => StateManager.IsLoggedIn && EntranceUI.Instance));
                Assert.StartsWith("游客", EntranceUI.Instance.LblNickname.text);
                Assert.Equal("状态：游客", EntranceUI.Instance.LblUserType.text);
                // A visitor still gets a money label filled in.
                Assert.False(string.IsNullOrEmpty(EntranceUI.Instance.LblLocalMoney.text));
            }
        }

        [Fact]
        public void AccountLoginChecksThePassword()
        {
            using (var game = new Game())
            {
                lock (game.Server.State) game.Server.State.Register("alice", "secret", 0, "爱丽丝");
                Assert.True(game.Until(() => StateManager.IsLoggedIn && EntranceUI.Instance));
                // With an empty password the check happens at once, before any request goes out,
                // so the toast is tested without waiting.
                game.LogIn("alice", "");
                Assert.True(Toasted("用户名和密码不能为空"));

                game.Do("set LoginPanel.IptPassword wrong");
                game.Do("call LoginPanel.OnLoginBtnClick");
                Assert.True(game.Until(() => Toasted("用户密码错误")));
                // A wrong password must leave the nickname unchanged.
                Assert.False(LoggedIn(game, "爱丽丝"));

                game.Do("set LoginPanel.IptPassword secret");
                game.Do("call LoginPanel.OnLoginBtnClick");
                Assert.True(game.Until(() => LoggedIn(game, "爱丽丝")));
                // A registered account shows the registered user type, unlike the visitor's.
                Assert.Equal("状态：已注册", EntranceUI.Instance.LblUserType.text);
            }
        }

        [Fact]
        public void RegisterLogsInAsTheNewNameAndRefusesATakenOne()
        {
            using (var game = new Game())
            {
                lock (game.Server.State) game.Server.State.Register("bob", "pw", 1, "鲍勃");
                Assert.True(game.Until(() => StateManager.IsLoggedIn && EntranceUI.Instance));
                // The register form is reached through switch account.
                game.Do("call EntranceUI.OnSwitchAccountBtnClick");
                game.Do("call SwitchAccountPanel.OnRegisterBtnClick");
                game.Do("set RegisterPanel.IptUsername bob");
                game.Do("set RegisterPanel.IptNickname 小鲍");
                game.Do("set RegisterPanel.IptPassword pw2");
                game.Do("call RegisterPanel.OnSubmitBtnClick");
                // The username was already registered on the server, so the submit is refused.
                Assert.True(game.Until(() => Toasted("用户名已存在")));

                // Only the username changes; the nickname and password typed before stay in the
                // form.
                game.Do("set RegisterPanel.IptUsername carol");
                game.Do("call RegisterPanel.OnSubmitBtnClick");
                // A successful register opens the login panel with the new username already filled
                // in.
                Assert.True(game.Until(() => LoginPanel.Instance && LoginPanel.Instance.IptUsername.value == "carol"));
                game.Do("call LoginPanel.OnLoginBtnClick");
                // Login succeeds with the nickname given at registration.
                Assert.True(game.Until(() => LoggedIn(game, "小鲍")));
            }
        }

        [Fact]
        public void RestartLogsInAsTheCachedUserWithTheSavedPasswordEncrypted()
        {
            // A fresh prefs file per run keeps saved users from one test out of the others.
            string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
            using (var game = new Game(prefsFile: prefs))
            {
                lock (game.Server.State) game.Server.State.Register("dave", "pa55word", 1, "大卫");
                Assert.True(game.Until(() => StateManager.IsLoggedIn && EntranceUI.Instance));
                game.LogIn("dave", "pa55word");
                Assert.True(game.Until(() => LoggedIn(game, "大卫")));
                // The saved file must not hold the password as plain text.
                Assert.DoesNotContain("pa55word", File.ReadAllText(prefs));

                // A second client on the same prefs file gets its own server state, so the account
                // is registered there again.
                using (var restarted = new Game(prefsFile: prefs))
                {
                    lock (restarted.Server.State) restarted.Server.State.Register("dave", "pa55word", 1, "大卫");
                    // No login call is made here: the cached user has to log in on start by
                    // itself.
                    Assert.True(restarted.Until(() => LoggedIn(restarted, "大卫")));
                }
            }
        }

        [Fact]
        public void EscapeAsksToQuitAndVisitorLoginSwitchesBack()
        {
            using (var game = new Game())
            {
                lock (game.Server.State) game.Server.State.Register("erin", "pw", 0, "艾琳");
                Assert.True(game.Until(() => StateManager.IsLoggedIn && EntranceUI.Instance));
                // The visitor's nickname is kept so switching back can be checked to restore that
                // same visitor.
                string visitor = EntranceUI.Instance.LblNickname.text;
                game.LogIn("erin", "pw");
                Assert.True(game.Until(() => LoggedIn(game, "艾琳")));

                game.Do("call EntranceUI.OnSwitchAccountBtnClick");
                game.Do("call SwitchAccountPanel.OnVisitorLoginBtnClick");
                Assert.True(game.Until(() => LoggedIn(game, visitor)));

                game.Do("key Escape");
                Assert.True(game.Until(() => ConfirmLogoutPanel.Instance));
                game.Do("call ConfirmLogoutPanel.Confirm");
                // Confirming the prompt sets the player's quitting flag.
                Assert.True(Player.Quitting);
            }
        }

        [Fact]
        public void WithoutAServerTheTimeoutToastShowsAndTheCycleRetries()
        {
            using (var game = new Game(withServer: false))
            {
                // With no server the timeout toast must appear within 20 seconds.
                Assert.True(game.Until(() => Toasted("连接异常 正在重试"), 20));
                var firstCycle = MainController.Instance.ConnectLoginState;
                // A failed cycle starts over at the P server step.
                Assert.Equal(MainController.ConnectLoginStateEnum.InitPServer, firstCycle);
                // The toast must go away and then come back, which shows a new cycle was tried.
                Assert.True(game.Until(() => !Toasted("连接异常") , 10));
                Assert.True(game.Until(() => Toasted("连接异常 正在重试"), 20));
                Assert.False(StateManager.IsLoggedIn);
                // Failed connections must raise no exceptions in the client.
                Assert.Empty(Game.Exceptions);
            }
        }

        [Fact]
        public void AServerThatClosesInTheMiddleOfAMessageIsADisconnect()
        {
            // Port 0 lets the system pick a free port, read back later from LocalEndpoint.
            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            listener.AcceptTcpClientAsync().ContinueWith(accepted =>
            {
                // A header of 10 bytes, then 3 of them, then the connection closes.
                accepted.Result.GetStream().Write(new byte[] { 0, 0, 0, 10, 1, 2, 3 }, 0, 7);
                accepted.Result.Close();
            });
            using (var game = new Game(withServer: false))
            {
                // The client's P server address is pointed at the listener before it connects.
                ServerAddressManager.UpdatePServerIP("127.0.0.1", ((System.Net.IPEndPoint)listener.LocalEndpoint).Port.ToString());
                // Within 25 seconds the client must report the closed socket as a disconnect.
                Assert.True(game.Until(() => PServerClient.Instance.State == UnitySocket.UnityClient.ClientState.DisConnected, 25));
            }
            // The listener is stopped only after the client has been disposed.
            listener.Stop();
        }
    }
}
