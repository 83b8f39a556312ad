using System;
using System.Collections.Generic;
using System.IO;
using Assets.Scripts.Communication;
using Assets.Scripts.Communication.Proto;
using Speex;
using UnitySpeex;
using UnityEngine;
using USendVoiceMsg = Assets.Scripts.Communication.UpperPart.USendVoiceMsg;

/// <summary>
/// Voice messages: the voice bytes are the Speex frames in order, each as one length byte and
/// then its data.
/// </summary>
public static class AudioChatManager
{
    private const int Quality = 4;

    /// <summary>
    /// My last recorded clip; SVoiceResult shows and logs it once the server accepts the message.
    /// </summary>
    public static AudioClip BufferClip;

    private static byte[] Pack(SpeexFrame[] frames)
    {
        var stream = new MemoryStream();
        foreach (var frame in frames)
        {
            stream.WriteByte((byte) frame.Size);
            stream.Write(frame.Data, 0, frame.Size);
        }
        return stream.ToArray();
    }

    private static SpeexFrame[] Unpack(byte[] content)
    {
        var frames = new List<SpeexFrame>();
        for (int pos = 0; pos < content.Length; pos += 1 + content[pos])
        {
            var data = new byte[content[pos]];
            Array.Copy(content, pos + 1, data, 0, data.Length);
            frames.Add(new SpeexFrame(data, data.Length));
        }
        return frames.ToArray();
    }

    public class AudioSendTask
    {
        private readonly int _count;
        private readonly float[] _data;
        private readonly List<string> _toUsernames;
        private readonly ChatChannel _chatChannel;

        public AudioSendTask(int count, float[] data, List<string> toUsernames, ChatChannel chatChannel)
        {
            _count = count;
            _data = data;
            _toUsernames = toUsernames;
            _chatChannel = chatChannel;
        }

        public void Start()
        {
            var frames = new FloatDataEncoder(_count, _data).GetSpeexFrames(Quality);
            HRequester.Instance.Send(new USendVoiceMsg(CommonData.Username, Pack(frames)) { ToUsernameList = _toUsernames, ChatChannel = _chatChannel });
        }
    }

    /// <summary>
    /// Decodes a received voice message and shows it like BTextMsg shows a text: friend voice in
    /// the seatless cloud and that user's log, table voice over the sender's seat and in the table
    /// log.
    /// </summary>
    public class AudioReceiveTask
    {
        private readonly byte[] _content;
        private readonly int _windID;
        private readonly bool _isMe;
        private readonly string _nickname;
        private readonly ChatChannel _chatChannel;
        private readonly string _fromUsername;

        public AudioReceiveTask(byte[] content, int windID, bool isMe, string nickname, ChatChannel chatChannel, string fromUsername)
        {
            _content = content;
            _windID = windID;
            _isMe = isMe;
            _nickname = nickname;
            _chatChannel = chatChannel;
            _fromUsername = fromUsername;
        }

        public void Start()
        {
            AudioClip clip = new ClipDecoder(Unpack(_content)).GetClip();
            var logItem = new ChatLogData.AudioLogItem(_nickname, _isMe, clip, Time.frameCount);
            if (_chatChannel == ChatChannel.ToFriend)
            {
                MainRoot.Instance.FigurelessChatCloudContainer.PopupAudioCloud(_nickname, clip);
                // The system voice has no sender to key a log by.
                if (_fromUsername != null)
                {
                    ChatLogData.AddSingleLog(_fromUsername, logItem);
                }
            }
            else
            {
                if (0 <= _windID && _windID <= 3 && WindSubPanel.Instance)
                {
                    WindSubPanel.Instance.WindChatCloudContainer.PopupAudioCloud(_windID, _nickname, clip);
                }
                else if (0 <= _windID && _windID <= 3 && GameUI.Instance)
                {
                    GameUI.Instance.GameChatCloudContainer.PopupAudioCloud(CommonData.WindID2FigID(_windID), _nickname, clip);
                }
                else
                {
                    MainRoot.Instance.FigurelessChatCloudContainer.PopupAudioCloud(_nickname, clip);
                }
                ChatLogData.AddTableLog(logItem);
            }

            if (LiaotianPanel.Instance)
            {
                LiaotianPanel.Instance.RefreshChatLog();
            }
        }
    }
}
