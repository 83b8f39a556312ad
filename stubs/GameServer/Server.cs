// Stand-in for the game's P and H servers: the listeners, the framing and the dispatch tables.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Threading;
using ProtoBuffer;

namespace GameServer
{
    using Assets.Scripts.Communication;
    using Assets.Scripts.Communication.Proto;

    /// <summary>
    /// P (login) and H (hall) on 127.0.0.1, sharing one State. Handlers run one at a time, under the
    /// lock of State.
    /// </summary>
    public class Server
    {
        public readonly State State = new State();
        public readonly Listener P;
        public readonly Listener H;

        /// <summary>
        /// Port 0 takes any free port; PPort and HPort give the bound ports after Start.
        /// </summary>
        public Server(int pPort = 11112, int hPort = 11122)
        {
            P = new Listener(this, "P", pPort);
            H = new Listener(this, "H", hPort);
            PHandlers.Register(P);
            HHandlers.Register(H);
            ShopHandlers.Register(H);
            HallHandlers.Register(H);
            PresenterHandlers.Register(H);
            ChatHandlers.Register(H);
            NoticeHandlers.Register(this);
        }

        public int PPort { get { return P.Port; } }
        public int HPort { get { return H.Port; } }

        /// <summary>
        /// The "ip:port" that P hands out after a login.
        /// </summary>
        public string HallAddress { get { return "127.0.0.1:" + HPort; } }

        public void Start()
        {
            P.Start();
            H.Start();
        }

        public void Stop()
        {
            P.Stop();
            H.Stop();
            NoticeHandlers.Stop(State);
        }
    }

    /// <summary>
    /// One port: accepts connections and hands each packet to the handler of its command id.
    /// </summary>
    public class Listener
    {
        readonly Dictionary<int, Action<Connection, byte[]>> _handlers = new Dictionary<int, Action<Connection, byte[]>>();
        TcpListener _listener;

        public readonly Server Server;
        public readonly string Name;
        public int Port { get; private set; }
        /// <summary>
        /// The open connections; read and changed under the lock of State.
        /// </summary>
        public readonly List<Connection> Connections = new List<Connection>();
        /// <summary>
        /// Runs once for each connection that closes, under the lock of State.
        /// </summary>
        public Action<Connection> Closed;

        public Listener(Server server, string name, int port)
        {
            Server = server;
            Name = name;
            Port = port;
        }

        /// <summary>
        /// Handles the request TCmd (its id is TCmd's CmdType), parsed as the message TMsg.
        /// </summary>
        public void On<TCmd, TMsg>(Action<Connection, TMsg> handler) where TCmd : IUpperSentCmd where TMsg : IReceiveable, new()
        {
            Add<TCmd>((conn, content) =>
            {
                var msg = new TMsg();
                msg.ParseFrom(content);
                handler(conn, msg);
            });
        }

        /// <summary>
        /// Handles the request TCmd, whose body is not read.
        /// </summary>
        public void On<TCmd>(Action<Connection> handler) where TCmd : IUpperSentCmd
        {
            Add<TCmd>((conn, content) => handler(conn));
        }

        void Add<TCmd>(Action<Connection, byte[]> handler)
        {
            // CmdType is a constant of the class, read without running its constructor (which may
            // need the client's objects).
            int id = ((IUpperSentCmd)RuntimeHelpers.GetUninitializedObject(typeof(TCmd))).CmdType;
            _handlers[id] = (conn, content) =>
            {
                Console.WriteLine(Name + " recv " + id + " " + typeof(TCmd).Name);
                handler(conn, content);
            };
        }

        public void Start()
        {
            _listener = new TcpListener(IPAddress.Loopback, Port);
            _listener.Start();
            Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            _listener.Stop();
            lock (Server.State)
            {
                foreach (var conn in Connections.ToArray())
                {
                    conn.Close();
                }
            }
        }

        void Accept()
        {
            try
            {
                while (true)
                {
                    var conn = new Connection(this, _listener.AcceptTcpClient());
                    lock (Server.State)
                    {
                        Connections.Add(conn);
                    }
                    new Thread(conn.Run) { IsBackground = true }.Start();
                }
            }
            catch (Exception)
            {
                // Stop closed the listener.
            }
        }

        internal void Dispatch(Connection conn, Packet packet)
        {
            Action<Connection, byte[]> handler;
            lock (Server.State)
            {
                if (!_handlers.TryGetValue(packet.Type, out handler))
                {
                    Console.WriteLine(Name + " recv " + packet.Type + " (no handler)");
                    return;
                }
                try
                {
                    handler(conn, packet.Content ?? new byte[0]);
                }
                catch (Exception e)
                {
                    Console.WriteLine(Name + " handler of " + packet.Type + " failed: " + e);
                }
            }
        }
    }

    /// <summary>
    /// One client: each frame is a 4-byte big-endian length, then a Packet (Type = command id,
    /// Content = the message's bytes), as UnityClient writes and reads them.
    /// </summary>
    public class Connection
    {
        readonly TcpClient _client;
        readonly NetworkStream _stream;

        public readonly Listener Listener;
        /// <summary>
        /// The account logged in on this connection (set by HLogin), or null.
        /// </summary>
        public Account Account;

        public Connection(Listener listener, TcpClient client)
        {
            Listener = listener;
            _client = client;
            _stream = client.GetStream();
        }

        public State State { get { return Listener.Server.State; } }

        internal void Run()
        {
            try
            {
                var header = new byte[4];
                while (ReadFully(header))
                {
                    var body = new byte[header[0] << 24 | header[1] << 16 | header[2] << 8 | header[3]];
                    if (!ReadFully(body))
                    {
                        break;
                    }
                    var packet = new Packet();
                    packet.ParseFrom(body);
                    Listener.Dispatch(this, packet);
                }
            }
            catch (Exception)
            {
                // The client went away or sent a broken frame.
            }
            Close();
        }

        bool ReadFully(byte[] buffer)
        {
            for (int n = 0, read; n < buffer.Length; n += read)
            {
                if ((read = _stream.Read(buffer, n, buffer.Length - n)) == 0)
                {
                    return false;
                }
            }
            return true;
        }

        public void Send(int cmdId, ISendable message)
        {
            byte[] body = new Packet(cmdId) { Content = message.GetProtoBufferBytes() }.GetProtoBufferBytes();
            var frame = new byte[4 + body.Length];
            frame[0] = (byte)(body.Length >> 24);
            frame[1] = (byte)(body.Length >> 16);
            frame[2] = (byte)(body.Length >> 8);
            frame[3] = (byte)body.Length;
            Buffer.BlockCopy(body, 0, frame, 4, body.Length);
            Console.WriteLine(Listener.Name + " send " + cmdId + " " + message.GetType().Name);
            try
            {
                lock (_stream)
                {
                    _stream.Write(frame, 0, frame.Length);
                }
            }
            catch (Exception)
            {
                // A closed connection drops what is sent to it.
            }
        }

        public void Close()
        {
            _client.Close();
            lock (State)
            {
                if (Listener.Connections.Remove(this) && Listener.Closed != null)
                {
                    Listener.Closed(this);
                }
            }
        }
    }
}
