/*
 * Abstract socket client: each subclass names its server code and a responder. Outgoing objects
 * are cast to Packet and sent as protobuf bytes, and incoming bytes are parsed into a Packet that
 * is handed to the responder. Connect, connect-failure and disconnect events go to MainController
 * tagged with the server code. No heartbeat command is built and no reply counts as one.
 */
using Assets.Scripts.Communication;
using Assets.Scripts.Communication.Proto;
using UnitySocket;
using UnityEngine;

/// <summary>
/// 服务器客户端：包与字节互转，连接事件转给MainController，收到的包交给响应者。
/// </summary>
public abstract class ServerClient : UnityClient, UnityClient.ConnectListener
{
    protected ServerClient(string name) : base(name, 10, false, 15, 30)
    {
    }

    protected abstract NetworkManager.ServerEnum ServerCode { get; }

    protected abstract BaseResponder Responder { get; }

    /// <summary>
    /// The client lives on its own GameObject named after the type, kept across scene loads, and
    /// listens to its own connection events.
    /// </summary>
    protected static T Create<T>() where T : ServerClient
    {
        var go = new GameObject(typeof(T).Name);
        DontDestroyOnLoad(go);
        T client = go.AddComponent<T>();
        client.AddConnectListener(client);
        return client;
    }

    protected override object BuildHeartBeatCmd()
    {
        return null;
    }

    protected override byte[] BuildBytesFromCmd(object obj)
    {
        // Every outgoing object is expected to be a Packet; anything else fails the cast.
        return ((Packet)obj).GetProtoBufferBytes();
    }

    protected override object ParseCmdFromBytes(byte[] buf)
    {
        var packet = new Packet();
        packet.ParseFrom(buf);
        return packet;
    }

    protected override void HandleCmd(object obj)
    {
        Responder.Response((Packet)obj);
    }

    protected override bool IsHeartBeatRes(object obj)
    {
        return false;
    }

    public void ConnectedToServer(string host, int port)
    {
        MainController.Instance.ConnectedToServer(ServerCode);
    }

    public void CannotConnectToServer(string host, int port)
    {
        MainController.Instance.CannotConnectToServer(ServerCode);
    }

    public void DisConnectToServer(string host, int port)
    {
        MainController.Instance.DisConnectToServer(ServerCode);
    }
}
