/*
 * Checks features around the lobby through the Game harness: saved sound settings, the billboard,
 * help and ad panels, rate-me, server-pushed hints and toasts, sharing, the TV cursor, picture
 * downloads and the plug-in demo. Many of these leave no mark on the UI, so a static constructor
 * hooks Unity's log event into a shared Log list, and tests assert on logged lines through Logged.
 * Every read or write of Log takes a lock on it, and tests clear it first so lines from earlier
 * tests cannot satisfy them. Tests that depend on saved files point UNITY_PERSISTENT_DATA_PATH at
 * a fresh temp folder and reset it in finally.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Assets.Scripts.Communication.Proto;
using Com.Calvalin.Unity.Plugin;
using GameServer;
using UnityEngine;
using Xunit;

namespace Guandan.Tests
{
    /// <summary>
    /// Settings, notices, sharing, the TV cursor, downloads and the plug-in demo.
    /// </summary>
    public class NoticeTests
    {
        /// <summary>
        /// Static, so it collects log lines from every test in the class until it is cleared.
        /// </summary>
        static readonly List<string> Log = new List<string>();

        static NoticeTests()
        {
            // Subscribed once per process by the static constructor, so the list is never hooked
            // twice.
            Application.logMessageReceived += (text, stack, type) =>
            {
                lock (Log) Log.Add(text);
            };
        }

        /// <summary>
        /// Matches any logged line containing the text.
        /// </summary>
        static bool Logged(string text)
        {
            lock (Log) return Log.Any(x => x.Contains(text));
        }

        static bool Toasted(string text)
        {
            return UnityEngine.Object.FindObjectsOfType<Toast>().Any(t => t.LblContent.text.Contains(text));
        }

        /// <summary>
        /// Clears the log, starts a client with its server, sets the billboard text on the server's
        /// state and waits for login to finish.
        /// </summary>
        static Game LoggedIn(string billboard = null)
        {
            lock (Log) Log.Clear();
            var game = new Game();
            lock (game.Server.State) game.Server.State.BillboardText = billboard;
            Assert.True(game.Until(() => StateManager.IsLoggedIn && EntranceUI.Instance));
            return game;
        }

        [Fact]
        public void MusicAndSoundStayOffAfterARestart()
        {
            string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
            using (var game = new Game(withServer: false, prefsFile: prefs))
            {
                Assert.True(game.Until(() => EntranceUI.Instance));
                game.Do("call EntranceUI.OnSettingsBtnClick");
                // Setting a toggle's value is followed by its change handler, which is what makes
                // the setting take effect.
                game.Do("set SettingsPanel.TogMusic false");
                game.Do("call SettingsPanel.OnMusicCheckChanged");
                game.Do("set SettingsPanel.TogSound false");
                game.Do("call SettingsPanel.OnSoundCheckChanged");
            }
            // A second client on the same prefs file must start with both settings still off.
            using (var game = new Game(withServer: false, prefsFile: prefs))
            {
                Assert.True(game.Until(() => EntranceUI.Instance));
                game.Do("call EntranceUI.OnSettingsBtnClick");
                Assert.False(SettingsPanel.Instance.TogMusic.value || SettingsPanel.Instance.TogSound.value);
                Assert.False(MusicManager.Instance.GetComponent<AudioSource>().isPlaying);
                // Sound off shows as zero volume on the audio manager's source, while music off
                // shows as the music source not playing.
                Assert.Equal(0, AudioManager.Instance.GetComponent<AudioSource>().volume);
            }
        }

        [Fact]
        public void BillboardHelpAndAdsOpenAndClose()
        {
            using (var game = LoggedIn("今晚十点停服维护"))
            {
                // The billboard pops up by itself at most once in 20 minutes.
                if (!BillboardPanel.Instance) game.Do("call EntranceUI.OnBillboardBtnClick");
                // The server's text comes back wrapped in a colour tag.
                Assert.Equal("[915326]今晚十点停服维护[-]", BillboardPanel.Instance.LblContent.text);
                game.Do("call BillboardPanel.OnConfirmClick");
                game.Do("call EntranceUI.OnHelpBtnClick");
                Assert.True(HelpPanel.Instance);
                game.Do("key Escape");
                // Escape must close both the help and the billboard panels.
                Assert.True(game.Until(() => !BillboardPanel.Instance && !HelpPanel.Instance));

                game.Do("call EntranceUI.OnLocalPlayBtnClick");
                game.Do("call FirstPersonGamePanel.OnSurpriseClick");
                // The ad texture loaded by the surprise button is 600 pixels wide.
                Assert.Equal(600, AdsContentPanel.Instance.Txr.mainTexture.width);
                game.Do("call AdsContentPanel.OnAdsClick");
                // Clicking the ad opens its page, which shows only in the log.
                Assert.True(Logged("OpenURL: https://guandan.example/news"));
                Assert.True(game.Until(() => !AdsContentPanel.Instance));
            }
        }

        [Fact]
        public void RateMeOpensFromTheMenuOfAnAppStoreBuild()
        {
            lock (Log) Log.Clear();
            // The configure hook sets the sale channel to AppStore before the client starts.
            using (var game = new Game(configure: h => h.SaleChannel = Assets.Scripts.SaleChannelEnum.AppStore))
            {
                Assert.True(game.Until(() => StateManager.IsLoggedIn && EntranceUI.Instance));
                game.Do("call EntranceUI.OnEnterHallBtnClick");
                game.Do("call PersonInfoPanel.OnExtendMenuBtnClick");
                // The first button of the extend menu is the rate-me entry in this build.
                Assert.Equal("商店评星", ExtendMenu.Instance.GetComponentInChildren<ExtendMenuButton>().Label.text);
                game.Do("call ExtendMenuButton.OnExtendMenuBtnClick");
                Assert.True(RateMePanel.Instance);
                game.Do("call RateMePanel.GotoRate");
                // Going to rate closes the panel and logs an analytics event.
                Assert.True(game.Until(() => !RateMePanel.Instance && Logged("Analytics onEvent(rateme_gotorate")));
            }
        }

        static void PushAndClick(Game game, string action)
        {
            // The server pushes a hint with the given action, which shows up in the client as an
            // ad panel; clicking it runs that action and closes the panel.
            NoticeHandlers.Command(game.Server, "hint " + action);
            Assert.True(game.Until(() => AdsContentPanel.Instance));
            game.Do("call AdsContentPanel.OnAdsClick");
            Assert.True(game.Until(() => !AdsContentPanel.Instance));
        }

        [Fact]
        public void EachPushedHintDoesWhatItsBranchSays()
        {
            using (var game = LoggedIn())
            {
                // Hints are pushed only once the hint picture is saved, so the ad panel has a
                // picture to show.
                Assert.True(game.Until(() => File.Exists(RemotePicturesConfigManager.GetSavedPicPath("hint_shop.png"))));
                PushAndClick(game, "Web");
                Assert.True(Logged("OpenURL: https://guandan.example/news"));
                PushAndClick(game, "WxInvite");
                Assert.True(Logged("WeChat: shared https://guandan.example/invite"));
                PushAndClick(game, "Prepayment");
                // The prepayment branch opens pay channels, and picking one ends in a cancel
                // toast.
                game.Do("call ChoosePayChannelButton.OnPayClick");
                Assert.True(game.Until(() => Toasted("支付取消")));
                PushAndClick(game, "Commodity");
                // The commodity branch puts the item into the player's bag.
                Assert.True(game.Until(() => CommonData.MyBag.ItemList.Exists(x => x.Name == "deskTea")));
                PushAndClick(game, "Shop");
                Assert.True(ShopPanel.Instance);
                // None of the branches may raise an exception.
                Assert.Empty(Game.Exceptions);
            }
        }

        [Fact]
        public void TheNextStartShowsTheLaunchAdAndItsClickOpensItsPage()
        {
            string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
            Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()));
            try
            {
                using (var game = new Game(prefsFile: prefs))
                {
                    // The first run, with a server, has to save the launch ad picture to disk.
                    Assert.True(game.Until(() => StateManager.IsLoggedIn && File.Exists(RemotePicturesConfigManager.GetSavedPicPath("launch_ad.png"))));
                }
                lock (Log) Log.Clear();
                using (var game = new Game(withServer: false, prefsFile: prefs))
                {
                    // The second run has no server, so the picture can only come from the saved
                    // file; it must show at 960 pixels wide within a second.
                    Assert.True(game.Until(() => LaunchUI.Instance && LaunchUI.Instance.TxrLaunch.mainTexture.width == 960, 1));
                    game.Do("call LaunchUI.OnAdsClick");
                    // Clicking the launch ad opens its page, seen in the log.
                    Assert.True(Logged("OpenURL: http://guandan.example/launch"));
                }
            }
            finally
            {
                // Reset in finally so later tests do not inherit the temp data path.
                Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", null);
            }
        }

        [Fact]
        public void ServerToastsShowByTheirType()
        {
            using (var game = LoggedIn())
            {
                // One message per toast type: a plain toast, an error toast, a message box and an
                // alert dialog.
                NoticeHandlers.Broadcast(game.Server, ToastType.Toast, "今晚维护");
                NoticeHandlers.Broadcast(game.Server, ToastType.ErrorToast, "服务器繁忙");
                NoticeHandlers.Broadcast(game.Server, ToastType.MessageBox, "新版本已发布");
                NoticeHandlers.Broadcast(game.Server, ToastType.AlertDialog, "账号在别处登录");
                Assert.True(game.Until(() => AlertDialog.Instance && AlertDialog.Instance.LblContent.text == "账号在别处登录"));
                // Error toasts are shown wrapped in a colour tag, plain toasts as sent.
                Assert.True(Toasted("今晚维护") && Toasted("[FF0000]服务器繁忙[-]"));
                Assert.Equal("新版本已发布", MessageBoxPanel.Instance.LblText.text);
            }
        }

        [Fact]
        public void ShareAndInviteAnswerThroughWeChat()
        {
            using (var game = LoggedIn())
            {
                // The entrance's invite button, as its prefab holds it.
                EntranceUI.Instance.BtnInvite.GetComponent<WxInviteButton>().PosStr = "entrance";
                // The invite button opens an ad panel, and clicking that panel shares.
                game.Do("call WxInviteButton.OnClick");
                game.Do("call AdsContentPanel.OnAdsClick");
                Assert.True(Toasted("分享成功"));
                Assert.True(Logged("WeChat: shared https://guandan.example/invite \"来爱掼蛋一起打牌\""));
                // The analytics event name is built from PosStr, which is why it is set above.
                Assert.True(Logged("Analytics onEvent(entrance_invite_success"));
                Assert.Empty(Game.Exceptions);

                game.Do("call EntranceUI.OnLocalPlayBtnClick");
                game.Do("call FirstPersonGamePanel.OnShareClick");
                // Sharing from the local game logs its own event.
                Assert.True(Logged("Analytics onEvent(game_lt_share_success"));
            }
        }

        /// <summary>
        /// Builds a focusable button under the entrance at the given x: a collider sized for the
        /// cursor, a UIButtonMessage that calls the named method on EntranceUI, and the FocusObject
        /// the cursor moves between.
        /// </summary>
        static FocusObject Button(float x, string method)
        {
            // The object is put on layer 10 before its collider is added.
            var go = new GameObject(method) { layer = 10 };
            go.transform.SetParent(EntranceUI.Instance.transform, false);
            go.transform.localPosition = new Vector3(x, 0, 0);
            go.AddComponent<BoxCollider>().size = new Vector3(120, 60, 0);
            var message = go.AddComponent<UIButtonMessage>();
            message.target = EntranceUI.Instance.gameObject;
            message.functionName = method;
            return go.AddComponent<FocusObject>();
        }

        [Fact]
        public void TvCursorMovesWithArrowsAndClicksWithReturn()
        {
            // Both options are set through the configure hook before the client starts.
            using (var game = new Game(withServer: false, configure: h => h.UseTVBoxCursor = h.ShowJoystickGuide = true))
            {
                Assert.True(game.Until(() => EntranceUI.Instance && JoystickGuidePanel.Instance));
                // Escape closes the joystick guide, which has to go before the cursor is tested.
                game.Do("key Escape");
                Assert.True(game.Until(() => !JoystickGuidePanel.Instance));
                var help = Button(-300, "OnHelpBtnClick");
                var settings = Button(300, "OnSettingsBtnClick");
                // The short wait lets the new buttons register with the cursor before arrows are
                // pressed.
                game.Do("wait 0.1");
                game.Do("key RightArrow");
                // The buttons sit at x -300 and 300, so right moves to the settings one and left
                // back to help.
                Assert.True(game.Until(() => FocusCursor.Instance.CurFocusedObject == settings, 1));
                game.Do("key LeftArrow");
                Assert.True(game.Until(() => FocusCursor.Instance.CurFocusedObject == help, 1));
                game.Do("key Return");
                Assert.True(game.Until(() => HelpPanel.Instance, 1));
                // Return clicks only the focused help button, so settings must not open.
                Assert.False(SettingsPanel.Instance);

                // BackQuote toggles logging on and then off again.
                game.Do("key BackQuote");
                Assert.True(game.Until(() => UniLog.LogOn, 1));
                game.Do("key BackQuote");
                Assert.True(game.Until(() => !UniLog.LogOn, 1));
            }
        }

        [Fact]
        public void HintPicturesDownloadDuringLoginAndAMissingOneIsSkipped()
        {
            string data = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", data);
            try
            {
                lock (Log) Log.Clear();
                using (var game = new Game())
                {
                    // The picture is removed from the server before login, so its download gets a
                    // 404.
                    lock (game.Server.State) game.Server.State.Pictures.Remove("hint_web.png");
                    Assert.True(game.Until(() => StateManager.IsLoggedIn));
                    // Another hint picture still downloads and loads, 480 pixels high.
                    Assert.Equal(480, RemotePicturesConfigManager.GetTexture2DByPicName("hint_invite.png").height);
                    Assert.False(File.Exists(RemotePicturesConfigManager.GetSavedPicPath("hint_web.png")));
                    // The failed download is logged with its status code and URL, and nothing is
                    // saved for it.
                    Assert.True(Logged("Download Pic failed.StatusCode:404,Url:" + game.Server.State.PicturesUrl + "hint_web.png"));
                    Assert.True(game.Until(() => File.Exists(RemotePicturesConfigManager.GetSavedPicPath("table_bg.png"))));
                    // The push token is registered on the server under the logged-in username.
                    Assert.True(game.Until(() => { lock (game.Server.State) return game.Server.State.PushTokens.ContainsKey(CommonData.Username); }));
                    Assert.Equal(NormalPlugin.Token(), game.Server.State.PushTokens[CommonData.Username]);
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", null);
            }
        }

        [Fact]
        public void EachDemoButtonRunsToItsStandInAndLogsItsResult()
        {
            // Clears the player before and after, since this test runs without a Game.
            Player.Clear();
            lock (Log) Log.Clear();
            new GameObject("Demo").AddComponent<Demo>();
            // Each button is pressed with a 0.1-second step after it.
            foreach (var button in new[] { "download pics", "download strings", "download bytes", "open web", "toast", "xgToken", "share web", "share pic", "alipay normal", "iOS IAP" })
            {
                Player.Execute("press " + button);
                Player.Step(0.1f);
            }
            // Counts log lines that start with the given text.
            Func<string, int> count = text => { lock (Log) return Log.Count(x => x.StartsWith(text)); };
            // Waits at most 400 rounds of a 0.1-second step plus 100 ms of real sleep, about 40
            // seconds, and stops early once 16 url lines are logged.
            for (int i = 0; i < 400 && count("Main: url : ") < 16; i++)
            {
                Player.Step(0.1f);
                System.Threading.Thread.Sleep(100);
            }
            Assert.Equal(16, count("Main: url : "));
            Assert.True(Logged("OpenURL: http://www.baidu.com") && Logged("Phone toast: this is toast") && Logged("Phone toast: " + NormalPlugin.Token()));
            // Sharing a web page logs success and sharing a picture logs failure.
            Assert.True(Logged("Main: 分享网页成功") && Logged("Main: 分享图片失败"));
            Assert.Equal(2, count("Main: 支付"));
            Player.Clear();
        }
    }
}
