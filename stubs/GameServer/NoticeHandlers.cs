// Stand-in for the game's servers: the notices in VersionResult, the pictures over HTTP, the server's toasts and hints, and the push tokens.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using ProtoBuffer;

namespace GameServer
{
    using Assets.Scripts.Communication.Proto;
    using Cmd = Assets.Scripts.Communication.UpperPart.Cmd;
    using Up = Assets.Scripts.Communication.UpperPart;

    public static class NoticeHandlers
    {
        /// <summary>
        /// Takes the push tokens on H and starts the picture server on a free port of 127.0.0.1.
        /// </summary>
        public static void Register(Server server)
        {
            State state = server.State;
            server.H.On<Up.BindUserPushInfo, BindUserPushInfo>((conn, msg) => state.PushTokens[conn.Account.Username] = msg.XgToken);
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            state.PicturesUrl = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
            free.Stop();
            state.PictureServer = new HttpListener();
            state.PictureServer.Prefixes.Add(state.PicturesUrl);
            state.PictureServer.Start();
            new Thread(() => Serve(state)) { IsBackground = true }.Start();
        }

        public static void Stop(State state)
        {
            state.PictureServer.Close();
        }

        /// <summary>
        /// Adds the notices to P's VersionResult: the billboard, the hint items and the addresses of their
        /// pictures, the remote pictures (the launch ad's among them), the share texts, and the release
        /// configuration, which enables the rating.
        /// </summary>
        public static VersionResult Fill(State state, VersionResult result)
        {
            if (state.BillboardText != null)
            {
                result.Billboard = new Billboard { Content = state.BillboardText };
            }
            result.HintItemList.AddRange(state.HintItems);
            result.HintPicUrls = new HintPicUrls { UrlList = state.HintItems.Where(x => x.ContentPic != null).Select(x => state.PicturesUrl + x.ContentPic).ToList() };
            var pictures = state.HintItems.Where(x => x.OuterPic != null).Select(x => x.OuterPic).Append(state.BgPic);
            result.Picurls = new PicUrls { UrlList = pictures.Select(x => state.PicturesUrl + x).ToList() };
            result.ReleaseConfig = new ReleaseConfig { EnableRating = true };
            var config = result.InGameConfig ?? new InGameConfig();
            config.BgPic = state.BgPic;
            config.WxInviteUrl = state.WxUrl;
            config.WxInviteTitle = state.WxInviteTitle;
            config.WxInviteDescription = state.WxInviteDescription;
            config.WxShareTitle = state.WxShareTitle;
            config.WxShareDescription = state.WxShareDescription;
            result.InGameConfig = config;
            return result;
        }

        /// <summary>
        /// Sends a toast of that type to every user logged in on H.
        /// </summary>
        public static void Broadcast(Server server, ToastType type, string content)
        {
            SendToAll(server, Cmd.SToast, new Toast { Type = type, Content = content });
        }

        static void SendToAll(Server server, int cmdId, ISendable message)
        {
            lock (server.State)
            {
                foreach (var conn in server.H.Connections.Where(x => x.Account != null))
                {
                    conn.Send(cmdId, message);
                }
            }
        }

        /// <summary>
        /// The console's commands: "toast Type text" (Type: Toast, ErrorToast, MessageBox or AlertDialog),
        /// "billboard text", which the logins from then on show, and "hint Action" (Web, Prepayment, Commodity,
        /// WxInvite or Shop), which pushes the first hint item of that action to every user logged in on H.
        /// </summary>
        public static void Command(Server server, string line)
        {
            var words = line.Trim().Split(new[] { ' ' }, 3);
            ToastType type;
            HintItemAction action;
            if (words.Length == 3 && words[0] == "toast" && Enum.TryParse(words[1], true, out type))
            {
                Broadcast(server, type, words[2]);
            }
            else if (words.Length == 2 && words[0] == "hint" && Enum.TryParse(words[1], true, out action))
            {
                SendToAll(server, Cmd.PushHint, new PushHint("push_", server.State.HintItems.Find(x => x.Type == (int)action)));
            }
            else if (words.Length > 1 && words[0] == "billboard")
            {
                lock (server.State)
                {
                    server.State.BillboardText = line.Trim().Substring(words[0].Length + 1);
                }
            }
        }

        static void Serve(State state)
        {
            while (state.PictureServer.IsListening)
            {
                try
                {
                    var context = state.PictureServer.GetContext();
                    string name = context.Request.Url.AbsolutePath.TrimStart('/');
                    int[] size;
                    lock (state)
                    {
                        state.Pictures.TryGetValue(name, out size);
                    }
                    context.Response.StatusCode = size == null ? 404 : 200;
                    Console.WriteLine("HTTP get " + name + " " + context.Response.StatusCode);
                    if (size != null)
                    {
                        byte[] png = Png(size[0], size[1]);
                        context.Response.OutputStream.Write(png, 0, png.Length);
                    }
                    context.Response.Close();
                }
                catch (Exception)
                {
                    // Stop closed the listener, or the client went away.
                }
            }
        }

        /// <summary>
        /// A grey PNG picture of that size: 8-bit greyscale, rows unfiltered.
        /// </summary>
        static byte[] Png(int width, int height)
        {
            var rows = new byte[(width + 1) * height];
            for (int i = 0; i < rows.Length; i++)
            {
                rows[i] = (byte)(i % (width + 1) == 0 ? 0 : 0xC0);
            }
            var pixels = new MemoryStream();
            using (var zlib = new ZLibStream(pixels, CompressionLevel.Optimal, true))
            {
                zlib.Write(rows, 0, rows.Length);
            }
            var header = new byte[13];
            BinaryPrimitives.WriteInt32BigEndian(header, width);
            BinaryPrimitives.WriteInt32BigEndian(header.AsSpan(4), height);
            header[8] = 8;
            var png = new MemoryStream();
            png.Write(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10 }, 0, 8);
            Chunk(png, "IHDR", header);
            Chunk(png, "IDAT", pixels.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        /// <summary>
        /// Length, type, data and the CRC-32 of type and data.
        /// </summary>
        static void Chunk(Stream png, string type, byte[] data)
        {
            var chunk = new byte[data.Length + 12];
            BinaryPrimitives.WriteInt32BigEndian(chunk, data.Length);
            Encoding.ASCII.GetBytes(type, 0, 4, chunk, 4);
            data.CopyTo(chunk, 8);
            uint crc = ~0u;
            for (int i = 4; i < chunk.Length - 4; i++)
            {
                crc ^= chunk[i];
                for (int k = 0; k < 8; k++)
                {
                    crc = crc >> 1 ^ (crc & 1) * 0xEDB88320;
                }
            }
            BinaryPrimitives.WriteUInt32BigEndian(chunk.AsSpan(chunk.Length - 4), ~crc);
            png.Write(chunk, 0, chunk.Length);
        }
    }
}
