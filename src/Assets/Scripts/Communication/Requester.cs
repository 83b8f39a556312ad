/*
 * Abstract base for senders that share one UnityClient. Send logs the command, wraps its CmdType
 * and protobuf bytes in a Packet, and passes the Packet to WriteCmd. Any exception along the way
 * is logged and never reaches the caller.
 */
using UnityEngine;
using System;
using Assets.Scripts.Communication.Proto;
using UnitySocket;

namespace Assets.Scripts.Communication
{
    /// <summary>
    /// 请求者抽象类
    /// </summary>
    public abstract class Requester
    {
        /// <summary>
        /// Subclasses get this client through the constructor; Request writes every packet to it.
        /// </summary>
        protected UnityClient _unityClient;

        protected Requester(UnityClient unityClient)
        {
            _unityClient = unityClient;
        }

        protected void Request(Packet packet)
        {
            _unityClient.WriteCmd(packet);
        }

        public void Send(IUpperSentCmd cmd)
        {
            try
            {
                // A negative CmdType is only logged as an error, and the packet is still built and
                // sent.
                if (cmd.CmdType < 0)
                {
                    Debug.LogError("下一条命令未设置CmdType");
                }
                Debug.Log(string.Format("{0}:{1}",cmd.GetType().Name,cmd));
                Packet p = new Packet(cmd.CmdType);
                byte[] buf = cmd.GetProtoBufferBytes();
                // When the command returns null bytes, Content keeps whatever the Packet
                // constructor gave it.
                if (buf != null)
                {
                    p.Content = buf;
                }
                Request(p);
            }
            catch (Exception ex)
            {
                Debug.LogException(ex);
            }
        }
    }
}
