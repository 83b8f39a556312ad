// Stand-in for the game's P and H servers: runs them until stdin closes or the process is killed.
using System;
using System.IO;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        /// <summary>
        /// Args: [P port] [H port]; else the environment's GAMESERVER_P_PORT and GAMESERVER_H_PORT;
        /// else 11112 and 11122. Port 0 takes any free port. A line of stdin "toast Type text" sends a toast to
        /// every logged-in user; "billboard text" posts the billboard; "hint Action" pushes a hint item.
        /// </summary>
        public static void Main(string[] args)
        {
            var server = new Server(Port(args, 0, "GAMESERVER_P_PORT", 11112), Port(args, 1, "GAMESERVER_H_PORT", 11122));
            server.Start();
            Console.WriteLine("P on 127.0.0.1:" + server.PPort + ", H on 127.0.0.1:" + server.HPort);
            string line;
            while ((line = Console.In.ReadLine()) != null)
            {
                NoticeHandlers.Command(server, line);
            }
            // A background job's stdin is /dev/null: it runs until killed.
            if (new FileInfo("/proc/self/fd/0").LinkTarget == "/dev/null")
            {
                Thread.Sleep(Timeout.Infinite);
            }
            server.Stop();
        }

        static int Port(string[] args, int index, string variable, int defaultPort)
        {
            string value = args.Length > index ? args[index] : Environment.GetEnvironmentVariable(variable);
            return string.IsNullOrEmpty(value) ? defaultPort : int.Parse(value);
        }
    }
}
