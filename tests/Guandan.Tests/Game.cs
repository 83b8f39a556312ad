using System;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Guandan.Tests
{
    /// <summary>
    /// The program as its start joins it, on the stand-in player, with the stand-in servers in-process.
    /// </summary>
    public sealed class Game : IDisposable
    {
        /// <summary>The exceptions that scripts threw during the frames.</summary>
        public static readonly System.Collections.Generic.List<string> Exceptions = new System.Collections.Generic.List<string>();

        static Game()
        {
            Application.logMessageReceived += (text, stack, type) =>
            {
                if (type == LogType.Exception) Exceptions.Add(text + stack);
            };
        }

        /// <summary>Game time runs at most this many times as fast as real time, so that the client's own timeouts hold on a busy machine.</summary>
        const double Speed = 4;

        public readonly GameServer.Server Server;
        readonly System.Diagnostics.Stopwatch _clock;

        public Game(bool withServer = true, string prefsFile = null, Action<Assets.Scripts.ClientInfoHolder> configure = null)
        {
            Player.Restart();
            _clock = System.Diagnostics.Stopwatch.StartNew();
            Exceptions.Clear();
            StateManager.State.TransitionTo(new StateManager.NotLoggedIn());
            CommonData.ClearAll();
            // The conditional jobs, such as the delayed close of the tribute panel, as a new process has them: none.
            CoroutineManager.CoroutineList.Clear();
            // The seats' card counts as a new process has them: the presenter's view never sets them.
            Array.Fill(GuandanData.LeftNoPokersArray, 32);
            PlayerPrefs.FilePath = prefsFile ?? Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
            if (withServer)
            {
                Server = new GameServer.Server(0, 0);
                Server.Start();
            }
            // The P server's address as the entrance's IP field saves it; no server listens on port 1.
            ServerAddressManager.UpdatePServerIP("127.0.0.1", (withServer ? Server.PPort : 1).ToString());
            Startup.CreateScene(configure);
        }

        /// <summary>Runs frames until the condition holds; false when the game time runs out first.</summary>
        public bool Until(Func<bool> condition, float seconds = 60)
        {
            for (float t = 0; t < seconds; t += 1 / Player.FrameRate)
            {
                Player.Step(1 / Player.FrameRate);
                if (condition())
                {
                    return true;
                }
                do
                {
                    Thread.Sleep(2);
                }
                while (Time.time > Speed * _clock.Elapsed.TotalSeconds);
            }
            return false;
        }

        public void Do(string command)
        {
            Player.Execute(command);
        }

        /// <summary>The entrance's switch-account button, then the login panel with these details.</summary>
        public void LogIn(string username, string password)
        {
            Do("call EntranceUI.OnSwitchAccountBtnClick");
            Do("call SwitchAccountPanel.OnLoginBtnClick");
            Do("set LoginPanel.IptUsername " + username);
            Do("set LoginPanel.IptPassword " + password);
            Do("call LoginPanel.OnLoginBtnClick");
        }

        public string Show()
        {
            return Player.Show();
        }

        public void Dispose()
        {
            PServerClient.Instance.Close();
            HServerClient.Instance.Close();
            Player.Clear();
            if (Server != null)
            {
                Server.Stop();
            }
        }
    }
}
