/*
 * TCP client component that frames each command with a 4-byte big-endian length prefix and runs
 * all socket I/O through asynchronous Begin/End calls. Completion callbacks record their outcome
 * in three synchronized queues and the state fields. FixedUpdate on Unity's main thread drains
 * them: it delivers one connection event per tick to ConnectListeners, starts a write when
 * commands are pending, starts a read when enough bytes are buffered, passes parsed commands to
 * HandleCmd and runs the heartbeat check. Subclasses supply the command format through the
 * abstract members. InitAndConnect must be called first, and WriteCmd refuses commands until the
 * connection succeeds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Object = System.Object;

namespace UnitySocket
{
    /// <summary>
    /// Socket客户端
    /// </summary>
    public abstract class UnityClient : MonoBehaviour
    {
        /// <summary>
        /// Subclass hooks. BuildBytesFromCmd produces the body without the length prefix,
        /// ParseCmdFromBytes receives exactly one body, and HandleCmd runs on the main thread from
        /// FixedUpdate. BuildHeartBeatCmd is used only when heartbeats are enabled, and replies
        /// that IsHeartBeatRes accepts never reach HandleCmd.
        /// </summary>
        protected abstract object BuildHeartBeatCmd();
        protected abstract Byte[] BuildBytesFromCmd(Object obj);
        protected abstract object ParseCmdFromBytes(Byte[] buf);
        protected abstract void HandleCmd(Object obj);
        protected abstract bool IsHeartBeatRes(Object obj);

        #region 属性
        /// <summary>
        /// Connection listeners, notified in insertion order from HandleEvent on the main thread.
        /// </summary>
        private readonly List<ConnectListener> Listeners = new List<ConnectListener>();
        /// <summary>
        /// 默认构造器
        /// </summary>
        protected UnityClient() : this("UnityClient", 10, false, 15, 30)
        {

        }

        /// <summary>
        /// 构造器
        /// </summary>
        /// <param name="name">客户端名字</param>
        /// <param name="connectTimeout">连接超时时间</param>
        /// <param name="enableHeartBeat">开启心跳？</param>
        /// <param name="heartBeatInterval">发送心跳包间隔</param>
        /// <param name="heartBeatTimeout">心跳超时时间</param>
        /// <param name="enableLog">开启日志？</param>
        protected UnityClient(string name, int connectTimeout, bool enableHeartBeat, int heartBeatInterval, int heartBeatTimeout, bool enableLog = true)
        {
            Name = name;
            ConnectTimeout = connectTimeout;
            EnableHeartBeat = enableHeartBeat;
            HeartBeatInterval = heartBeatInterval;
            HeartBeatBeatTimeout = heartBeatTimeout;
            EnableLog = enableLog;

            State = ClientState.NotInit;
            // Synchronized wrappers, because the asynchronous socket callbacks enqueue from worker
            // threads while FixedUpdate dequeues on the main thread.
            EventQueue = Queue.Synchronized(new Queue());
            ReadQueue = Queue.Synchronized(new Queue());
            WriteQueue = Queue.Synchronized(new Queue());
        }

        /// <summary>
        /// 日志前缀
        /// </summary>
        protected string Name { get; set; }
        /// <summary>
        /// 客户端是否开启日志
        /// </summary>
        protected bool EnableLog { get; set; }

        /// <summary>
        /// 客户端状态
        /// </summary>
        public ClientState State { get; private set; }

        /// <summary>
        /// 是否已经连上服务器
        /// </summary>
        public bool HasConnectedToServer
        {
            get
            {
                return State == ClientState.Connected;
            }
        }

        /// <summary>
        /// 当前使用的客户端
        /// </summary>
        private LocalClient Client { get; set; }

        /// <summary>
        /// 当前的所要连接的主机地址
        /// </summary>
        private string Host { get; set; }
        /// <summary>
        /// 当前所要连接的端口号
        /// </summary>
        private int Port { get; set; }
        /// <summary>
        /// 服务器IP
        /// </summary>
        public string ServerIp
        {
            get
            {
                if (State == ClientState.Connected)
                {
                    // Client.Client.Client walks from LocalClient to its TcpClient to the
                    // underlying Socket; the endpoint is read only while Connected, and null is
                    // returned otherwise.
                    System.Net.IPEndPoint endPoint = Client.Client.Client.RemoteEndPoint as System.Net.IPEndPoint;
                    if (endPoint != null)
                    {
                        return endPoint.Address.ToString();
                    }
                }
                return null;
            }
        }
        /// <summary>
        /// 服务器端口号
        /// </summary>
        public int ServerPort
        {
            // Returns 0 when not connected or when the endpoint is not an IPEndPoint.
            get
            {
                if (State == ClientState.Connected)
                {
                    System.Net.IPEndPoint endPoint = Client.Client.Client.RemoteEndPoint as System.Net.IPEndPoint;
                    if (endPoint != null)
                    {
                        return endPoint.Port;
                    }
                }
                return 0;
            }
        }
        /// <summary>
        /// 客户端IP
        /// </summary>
        public string LocalIp
        {
            get
            {
                if (State == ClientState.Connected)
                {
                    System.Net.IPEndPoint endPoint = (Client.Client.Client.LocalEndPoint as System.Net.IPEndPoint);
                    if (endPoint != null)
                    {
                        return endPoint.Address.ToString();
                    }
                }
                return null;
            }
        }
        /// <summary>
        /// 客户端端口号
        /// </summary>
        public int LocalPort
        {
            get
            {
                if (State == ClientState.Connected)
                {
                    System.Net.IPEndPoint endPoint = (Client.Client.Client.LocalEndPoint as System.Net.IPEndPoint);
                    if (endPoint != null)
                    {
                        return endPoint.Port;
                    }
                }
                return 0;
            }
        }
        /// <summary>
        /// 连接超时时间
        /// </summary>
        protected int ConnectTimeout { get; set; }
        /// <summary>
        /// 最后一次客户端心跳时间。本地时间
        /// </summary>
        protected DateTime LastClientHeartBeat { get; private set; }
        /// <summary>
        /// 最后一次由服务器发来的心跳包的时间。本地时间
        /// </summary>
        protected DateTime LastServerHeartBeat { get; private set; }
        /// <summary>
        /// 是否开启心跳包机制
        /// </summary>
        protected bool EnableHeartBeat { get; set; }
        /// <summary>
        /// 心跳包间隔时间，单位秒
        /// </summary>
        protected int HeartBeatInterval { get; set; }
        /// <summary>
        /// 心跳包超时时间
        /// </summary>
        protected int HeartBeatBeatTimeout { get; set; }

        #region 队列
        /// <summary>
        /// 待发送命令队列
        /// </summary>
        private Queue WriteQueue { get; set; }
        /// <summary>
        /// 已收到命令队列
        /// </summary>
        private Queue ReadQueue { get; set; }
        /// <summary>
        /// 事件队列
        /// </summary>
        private Queue EventQueue { get; set; }
        /// <summary>
        /// 是否正在发送命令
        /// </summary>
        private bool IsWriting { get; set; }
        /// <summary>
        /// 是否正在接收命令
        /// </summary>
        private bool IsReading { get; set; }
        #endregion

        #endregion
        #region 主要接口
        /// <summary>
        /// 状态
        /// </summary>
        public enum ClientState
        {

            /// <summary>
            /// 还没有初始化
            /// </summary>
            NotInit,
            /// <summary>
            /// 正在连接服务器
            /// </summary>
            Connecting,
            /// <summary>
            /// 无法连接到服务器
            /// </summary>
            CannotConnect,
            /// <summary>
            /// 已经连上服务器
            /// </summary>
            Connected,

            /// <summary>
            /// 已关闭连接或者掉线
            /// </summary>
            DisConnected,
        }

        /// <summary>
        /// 连接状态监听器
        /// </summary>
        public interface ConnectListener
        {
            void DisConnectToServer(string host, int port);
            void ConnectedToServer(string host, int port);
            void CannotConnectToServer(string host, int port);
        }

        /// <summary>
        /// 添加一个KClient的监听器
        /// </summary>
        /// <param name="listener"></param>
        public void AddConnectListener(ConnectListener listener)
        {
            // Duplicates are ignored, so a listener is never notified twice for one event.
            if (!Listeners.Contains(listener))
            {
                Listeners.Add(listener);
            }
        }

        /// <summary>
        /// 移除KClient的一个监听器
        /// </summary>
        /// <param name="listener"></param>
        public void RemoveConnectListener(ConnectListener listener)
        {
            if (Listeners.Contains(listener))
            {
                Listeners.Remove(listener);
            }
        }

        /// <summary>
        /// 尝试连接远端服务器
        /// </summary>
        public void InitAndConnect(string host, int port)
        {
            // Only a null host is rejected here; an invalid port makes BeginConnect throw, which
            // Connect turns into a CannotConnect event.
            if (host == null)
            {
                LogError(String.Format("host不能是null。"));
                return;
            }

            Debug.Log(String.Format("初始化客户端，服务器地址：{0}，服务器端口号：{1},时间:{2}", host, port, DataTime2String(DateTime.Now)));
            // An attempt still in Connecting is left running, and FinishConnect discards it if
            // Host or Port has changed by the time it completes. A live connection is closed
            // before the new attempt starts.
            if (Client != null)
            {
                if (State == ClientState.Connecting)
                {
                    Log(String.Format("正在连接中。"));
                }
                else if (State == ClientState.Connected)
                {
                    Client.Client.Close();
                    Log(String.Format("之前的连接存在，先关闭。"));
                }
            }
            // Host and Port become the current target that FinishConnect compares each completed
            // attempt against. The queues are cleared so nothing from the old connection is sent
            // or handled on the new one.
            Host = host;
            Port = port;
            WriteQueue.Clear();
            ReadQueue.Clear();
            EventQueue.Clear();
            // Time marks the start of the connect timeout window, and retries do not reset it.
            // NoDelay disables Nagle batching so small commands go out immediately. The Client
            // property is replaced only once this attempt connects.
            LocalClient client = new LocalClient() { Client = new TcpClient(), Host = host, Port = port, Time = DateTime.Now };
            client.Client.NoDelay = true;
            State = ClientState.Connecting;
            Connect(client);
        }

        /// <summary>
        /// Only a Connected client can be closed; while Connecting or after a failure it returns
        /// false without touching the socket. It queues no DisConnect event itself, so the internal
        /// error paths queue one before calling it.
        /// </summary>
        public bool Close()
        {
            Log(String.Format("关闭客户端，时间：{0}",DataTime2String(DateTime.Now)));
            if (State == ClientState.Connected)
            {
                if (Client != null)
                {
                    Client.Client.Close();
                    Client = null;
                }
                State = ClientState.DisConnected;
                Log(String.Format("成功关闭客户端。"));
                return true;
            }
            Log(String.Format("客户端没有连上服务器，怎么关上呀。"));
            return false;
        }

        private void Connect(LocalClient client)
        {
            Log(String.Format("连接服务器，时间{0}",DataTime2String(DateTime.Now)));
            try
            {
                string host = client.Host;
                int port = client.Port;
                // Completion arrives in FinishConnect on a worker thread with the LocalClient as
                // state. Synchronous failures land in the catch and are reported as CannotConnect.
                client.Client.BeginConnect(host, port, FinishConnect, client);
                Log(String.Format("开始连接服务器，时间:{0},{1}:{2}", DataTime2String(DateTime.Now), client.Host, client.Port));
            }
            catch (Exception e)
            {
                LogError(String.Format("连接服务器错误，{0}", e.Message));
                State = ClientState.CannotConnect;
                EventQueue.Enqueue(new Event() { Type = EventType.CanNotConnect, Host = client.Host, Port = client.Port });
            }
        }

        /// <summary>
        /// Decides the outcome of one attempt. EndConnect errors are only logged, because the
        /// result is judged by Connected afterwards. An attempt whose host or port no longer
        /// matches the current target is stale: its socket is closed if it did connect, and neither
        /// state nor events change. A matching, connected attempt becomes Client, resets both
        /// heartbeat clocks and the I/O flags, and queues Connected.
        /// </summary>
        private void FinishConnect(IAsyncResult result)
        {
            LocalClient client = result.AsyncState as LocalClient;
            Log(String.Format("结束连接服务器，时间：{0}，{1}:{2}", DataTime2String(DateTime.Now), client.Host, client.Port));
            try
            {
                client.Client.EndConnect(result);
            }
            catch (Exception e)
            {
                LogError(String.Format("连接服务器错误，{0}", e.Message));
            }

            if (client.Host.Equals(this.Host))
            {
                int port = client.Port;
                if (port.Equals(this.Port))
                {
                    if (client.Client.Connected)
                    {
                        Log(String.Format("连上服务器了，时间：{0}",DataTime2String(DateTime.Now)));
                        LastClientHeartBeat = DateTime.Now;
                        LastServerHeartBeat = DateTime.Now;
                        IsWriting = false;
                        IsReading = false;
                        Client = client;
                        State = ClientState.Connected;
                        EventQueue.Enqueue(new Event() { Type = EventType.Connected, Host = client.Host, Port = client.Port });
                    }
                    else if ((DateTime.Now.Ticks - client.Time.Ticks) < ConnectTimeout * 1000 * 10000)
                    {
                        Log(String.Format("连接没有超时，再尝试连接一次。"));
                        // 再连接一次
                        if (client.Host.Equals(this.Host))
                        {
                            if (client.Port.Equals(this.Port))
                            {
                                // The pause blocks the callback's worker thread, not the main
                                // thread. The same LocalClient is reused, so the timeout keeps
                                // counting from the first attempt.
                                Thread.Sleep(3000);
                                Connect(client);
                            }
                            else
                            {
                                Log(String.Format("由于主机地址和IP不对应，连接失败"));
                                State = ClientState.CannotConnect;
                                EventQueue.Enqueue(new Event() { Type = EventType.CanNotConnect, Host = client.Host, Port = client.Port });
                            }
                        }
                        else
                        {
                            Log(String.Format("由于主机地址和IP不对应，连接失败"));
                            State = ClientState.CannotConnect;
                            EventQueue.Enqueue(new Event() { Type = EventType.CanNotConnect, Host = client.Host, Port = client.Port });
                        }
                    }
                    else
                    {
                        Log(String.Format("连接超时。"));
                        State = ClientState.CannotConnect;
                        EventQueue.Enqueue(new Event() { Type = EventType.CanNotConnect, Host = client.Host, Port = client.Port });
                    }
                }
                else if (client.Client.Connected)
                {
                    Log(String.Format("由于主机地址和IP不对应，应该是在连接的时候又新建了一个连接，必须要关闭之前的连接。"));
                    client.Client.Close();
                }
            }
            else if (client.Client.Connected)
            {
                Log(String.Format("由于主机地址和IP不对应，应该是在连接的时候又新建了一个连接，必须要关闭之前的连接。"));
                client.Client.Close();
            }
        }


        #region 心跳
        private void HeartBeat()
        {
            if (EnableHeartBeat)
            {
                DateTime now = DateTime.Now;
                // Any received message refreshes LastServerHeartBeat, so with the default
                // 30-second timeout the connection is dropped only after 30 seconds with no
                // incoming data at all. The DisConnect event is queued before Close, because Close
                // queues nothing.
                if ((now.Ticks - LastServerHeartBeat.Ticks) > HeartBeatBeatTimeout * 1000 * 10000)
                {
                    //服务器长时间没有反馈心跳，关闭客户端
                    LogError(String.Format("心跳超时，时间：{0}",DataTime2String(DateTime.Now)));
                    EventQueue.Enqueue(new Event() { Type = EventType.DisConnect });
                    Close();
                }
                else if ((DateTime.Now.Ticks - LastClientHeartBeat.Ticks) > HeartBeatInterval * 1000 * 10000)
                {
                    //发送心跳
                    object obj = BuildHeartBeatCmd();
                    if (WriteCmd(obj))
                    {
                        Log(String.Format("发送心跳成功，时间：{0}", DataTime2String(DateTime.Now)));
                    }
                    else
                    {
                        Log(String.Format("发送心跳失败，时间：{0}", DataTime2String(DateTime.Now)));
                    }
                    LastClientHeartBeat = DateTime.Now;
                }
            }
        }
        #endregion

        #region 发送命令
        /// <summary>
        /// 添加一条命令到命令队列
        /// </summary>
        /// <param name="obj">命令数据</param>
        /// <returns><c>true</c> 成功添加命令，<c>false</c> 添加命令失败。（客户端没有连上等）。</returns>
        public bool WriteCmd(Object obj)
        {
            // Commands are only queued here; Write picks them up on the next FixedUpdate. While
            // the client is not Connected they are refused rather than buffered.
            if (State == ClientState.Connected)
            {
                Log(String.Format("向消息队列添加一个消息，时间：{0}", DataTime2String(DateTime.Now)));
                WriteQueue.Enqueue(obj);
                return true;
            }
            else
            {
                Log(String.Format("没有连上服务器，无法添加消息"));
                return false;
            }
        }

        private void Write()
        {
            if (WriteQueue.Count < 1)
            {
                return;
            }
            // Only one asynchronous write is outstanding at a time, and FinishWrite chains the
            // next one itself.
            if (IsWriting)
            {
                return;
            }

            StartWrite();
        }

        private void StartWrite()
        {
            try
            {
                // Set first so that Write in later FixedUpdate ticks leaves the stream alone until
                // FinishWrite clears the flag.
                IsWriting = true;
                NetworkStream stream = Client.Client.GetStream();
                object obj = WriteQueue.Dequeue();
                byte[] buf = BuildBytesFromCmd(obj);
                // The frame is a 4-byte big-endian length followed by the body. A 300-byte body
                // gives the prefix 0, 0, 1, 44 (0x0000012C) followed by the 300 bytes, 304 bytes
                // in all.
                byte[] header = new byte[4 + buf.Length];
                header[0] = (byte)(buf.Length >> 24);
                header[1] = (byte)(buf.Length >> 16);
                header[2] = (byte)(buf.Length >> 8);
                header[3] = (byte)(buf.Length >> 0);
                buf.CopyTo(header, 4);
                Log(String.Format("开始发送消息，{0}",DataTime2String(DateTime.Now)));
                stream.BeginWrite(header, 0, header.Length, FinishWrite, stream);
            }
            catch (Exception e)
            {
                EventQueue.Enqueue(new Event() { Type = EventType.DisConnect });
                Close();
                LogError(String.Format("发送消息异常，{0}", e.Message));
            }
        }

        private void FinishWrite(IAsyncResult result)
        {
            Log(String.Format("发送消息完成，{0}",DataTime2String(DateTime.Now)));
            NetworkStream stream = result.AsyncState as NetworkStream;
            try
            {
                stream.EndWrite(result);
            }
            catch (Exception e)
            {
                LogError(String.Format("发送消息错误，{0}", e.Message));
                EventQueue.Enqueue(new Event() { Type = EventType.DisConnect });
                Close();
            }

            // Pending commands are sent back to back from the callback thread. The flag is cleared
            // only when the queue is empty, and Write then picks up the next WriteCmd.
            if (WriteQueue.Count > 0)
            {
                StartWrite();
            }
            else
            {
                IsWriting = false;
            }
        }
        #endregion

        #region 读取命令
        private void Read()
        {
            if (!HasConnectedToServer)
            {
                return;
            }
            if (IsReading)
            {
                return;
            }

            // A read starts only when more than four bytes are buffered, so the 4-byte header read
            // that follows can complete from data already received.
            if (Client.Client.Available > 4)
            {
                StartReadHeader();
            }
        }

        private void StartReadHeader()
        {
            try
            {
                // Offset in RsvData first counts header bytes read, then is reset to count body
                // bytes.
                IsReading = true;
                NetworkStream stream = Client.Client.GetStream();
                RsvData data = new RsvData() { Header = new byte[4], Stream = stream };
                Log(String.Format("开始接收消息，{0}",DataTime2String(DateTime.Now)));
                stream.BeginRead(data.Header, 0, 4, FinishReadHeader, data);
            }
            catch (Exception e)
            {
                LogError(String.Format("读取消息异常，{0}", e.Message));
                EventQueue.Enqueue(new Event() { Type = EventType.DisConnect });
                Close();
            }
        }

        private void FinishReadHeader(IAsyncResult result)
        {
            try
            {
                RsvData data = result.AsyncState as RsvData;
                if (data != null)
                {
                    NetworkStream stream = data.Stream;
                    int headerRead = stream.EndRead(result);
                    // Zero bytes from EndRead means the peer closed the stream; the exception
                    // routes this into the DisConnect path below.
                    if (headerRead <= 0)
                    {
                        throw new System.IO.IOException("连接已关闭");
                    }
                    data.Offset += headerRead;
                    // A short read re-issues BeginRead for the rest of the 4-byte header.
                    if (data.Offset < data.Header.Length)
                    {
                        stream.BeginRead(data.Header, data.Offset, data.Header.Length - data.Offset, FinishReadHeader, data);
                        return;
                    }
                    // Reassembles the big-endian length written by StartWrite: the bytes 0, 0, 1,
                    // 44 give 256 + 44 = 300.
                    int length = 0;
                    length += data.Header[0] << 24;
                    length += data.Header[1] << 16;
                    length += data.Header[2] << 8;
                    length += data.Header[3];
                    data.Data = new byte[length];
                    data.DataLength = length;
                    data.Offset = 0;
                    stream.BeginRead(data.Data, 0, length, FinishReadBody, data);
                }
            }
            catch (Exception e)
            {
                LogError(String.Format("读取header异常，{0}", e.Message));
                EventQueue.Enqueue(new Event() { Type = EventType.DisConnect });
                Close();
                return;
            }
        }

        private void FinishReadBody(IAsyncResult result)
        {
            try
            {
                RsvData rsv = result.AsyncState as RsvData;
                if (rsv != null)
                {
                    NetworkStream stream = rsv.Stream;
                    int n = stream.EndRead(result);
                    // A zero-length read is an error only while body bytes are still missing. For
                    // a zero-length body the read returns 0 with Offset already equal to
                    // DataLength, and an empty array is parsed.
                    if (n <= 0 && rsv.Offset < rsv.DataLength)
                    {
                        throw new System.IO.IOException("连接已关闭");
                    }
                    rsv.Offset += n;
                    if (rsv.Offset < rsv.DataLength)
                    {
                        rsv.Stream.BeginRead(rsv.Data, rsv.Offset, rsv.DataLength - rsv.Offset, FinishReadBody, rsv);
                    }
                    else
                    {
                        Log(String.Format("接收完消息体,{0}",DataTime2String(DateTime.Now)));
                        object obj = ParseCmdFromBytes(rsv.Data);
                        ReadQueue.Enqueue(obj);
                        // Every received frame counts as server liveness and also postpones the
                        // next client heartbeat.
                        LastServerHeartBeat = DateTime.Now;
                        LastClientHeartBeat = DateTime.Now;
                        // Chains the next header read while more than four bytes are waiting;
                        // otherwise IsReading is cleared so Read in a later FixedUpdate can start
                        // again.
                        if (Client.Client.Available > 4)
                        {
                            StartReadHeader();
                        }
                        else
                        {
                            IsReading = false;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogError(String.Format("读取消息体异常，{0}", e.Message));
                EventQueue.Enqueue(new Event() { Type = EventType.DisConnect });
                Close();
                return;
            }
        }
        #endregion

        #region 事件处理
        /// <summary>
        /// At most one event is dequeued per call, so a burst of events is delivered over
        /// successive FixedUpdate ticks.
        /// </summary>
        private void HandleEvent()
        {
            if (EventQueue.Count > 0)
            {
                Event evt = EventQueue.Dequeue() as Event;
                if (evt != null)
                {
                    switch (evt.Type)
                    {
                        case EventType.Connected:
                            Log(String.Format("连上服务器了，上层处理事件，{0}",DataTime2String(DateTime.Now)));
                            foreach (ConnectListener listener in Listeners)
                            {
                                listener.ConnectedToServer(evt.Host, evt.Port);
                            }
                            break;
                        case EventType.CanNotConnect:
                            Log(String.Format("无法连接服务器，上层处理事件，{0}",DataTime2String(DateTime.Now)));
                            foreach (ConnectListener listener in Listeners)
                            {
                                listener.CannotConnectToServer(evt.Host, evt.Port);
                            }
                            break;
                        case EventType.DisConnect:
                            Log(String.Format("掉线了，上层处理事件，{0}",DataTime2String(DateTime.Now)));
                            foreach (ConnectListener listener in Listeners)
                            {
                                // DisConnect events carry no address, so the current Host and Port
                                // are reported instead.
                                listener.DisConnectToServer(Host, Port);
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
        }
        #endregion

        #region 处理命令
        private void HandleReceiveCmds()
        {
            // Drains every received command in one tick; heartbeat replies are consumed here and
            // never passed to HandleCmd.
            while (ReadQueue.Count > 0)
            {
                object obj = ReadQueue.Dequeue();
                if (IsHeartBeatRes(obj))
                {
                    Log(String.Format("收到心跳命令"));
                    continue;
                }
                Log(String.Format("处理消息,{0}",DataTime2String(DateTime.Now)));
                HandleCmd(obj);
            }
        }
        #endregion

        protected void FixedUpdate()
        {
            // Events are handled before the state check so that CannotConnect and DisConnect,
            // which arrive after State has left Connected, still reach the listeners.
            HandleEvent();
            if (State == ClientState.Connected)
            {
                // Order within a tick: queued commands go out, a read may start, commands already
                // parsed are handled, and the heartbeat check runs last.
                Write();
                Read();
                HandleReceiveCmds();
                HeartBeat();
            }
        }
        #endregion

        #region 日志相关
        /// <summary>
        /// 将日志输出到控制台，无锁
        /// </summary>
        /// <param name="content"></param>
        protected void Log(string content)
        {
            if (EnableLog)
            {
                Debug.Log(Name + " : " + content);
            }
        }
        /// <summary>
        /// 将日志输出到控制台，无锁
        /// </summary>
        /// <param name="content"></param>
        protected void LogWarning(string content)
        {
            if (EnableLog)
            {
                Debug.LogWarning(Name + " : " + content);
            }
        }
        /// <summary>
        /// 将日志输出到控制台，无锁
        /// </summary>
        /// <param name="content"></param>
        protected void LogError(string content)
        {
            if (EnableLog)
            {
                Debug.LogError(Name + " : " + content);
            }
        }

        protected string DataTime2String(DateTime dateTime)
        {
            // 24-hour, second-precision local timestamp, used only in log text.
            return dateTime.ToString("yyyy-MM-dd HH:mm:ss");
        }

        #endregion

        #region 辅助数据结构
        /// <summary>
        /// Receive state passed through the asynchronous read callbacks: the header buffer, the
        /// body buffer and its expected length, how many bytes of the current part have arrived,
        /// and the stream.
        /// </summary>
        private class RsvData
        {
            public Byte[] Header;
            public Byte[] Data;
            public int DataLength;
            public int Offset;
            public NetworkStream Stream;
        }
        private enum EventType
        {
            Connected,
            CanNotConnect,
            DisConnect
        }

        /// <summary>
        /// One connection attempt: its socket, the target it was started for, and its creation time
        /// for the connect timeout.
        /// </summary>
        private class LocalClient
        {
            public TcpClient Client { get; set; }
            public string Host { get; set; }
            public int Port { get; set; }
            public DateTime Time { get; set; }
        }

        /// <summary>
        /// Host and Port are set only for Connected and CanNotConnect events.
        /// </summary>
        private class Event
        {
            public EventType Type { get; set; }
            public string Host { get; set; }
            public int Port { get; set; }
        }
        #endregion
    }
}
