/*
 * Keeps chat history in memory: one shared list for the table chat and one list per conversation
 * partner, keyed by that partner's ID. Entries are either text or audio, and each records the
 * sender nickname, whether the local player sent it, and the frame it was created on. The clear
 * methods destroy the AudioClip of every audio entry before they drop the list, so the clips are
 * released along with their entries.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class ChatLogData
{
    /// <summary>
    /// Sender data common to both entry kinds; the properties are set only through the constructor.
    /// </summary>
    public abstract class BaseLogItem
    {
        protected BaseLogItem(string nickname, bool isMe, int createdFrame)
        {
            Nickname = nickname;
            IsMe = isMe;
            CreatedFrame = createdFrame;
        }

        public string Nickname { get; private set; }

        public bool IsMe { get; private set; }

        public int CreatedFrame { get; private set; }
    }

    public class TextLogItem : BaseLogItem
    {
        public TextLogItem(string nickname, bool isMe, string text, int createdFrame)
            : base(nickname, isMe, createdFrame)
        {
            Text = text;
        }

        public string Text { get; private set; }
    }

    public class AudioLogItem : BaseLogItem
    {
        public AudioLogItem(string nickname, bool isMe, AudioClip audioClip, int createdFrame)
            : base(nickname, isMe, createdFrame)
        {
            AudioClip = audioClip;
        }

        public AudioClip AudioClip { get; private set; }
    }

    /// <summary>
    /// Table chat entries in insertion order; only ClearTableLog and ClearAll empty this list.
    /// </summary>
    public static readonly List<BaseLogItem> TableLogList = new List<BaseLogItem>();
    /// <summary>
    /// Per-partner lists keyed by partner ID. A key exists only after its first AddSingleLog and is
    /// removed by ClearSingleLog.
    /// </summary>
    public static readonly Dictionary<string, List<BaseLogItem>> SingleLogDict = new Dictionary<string, List<BaseLogItem>>();

    public static void AddTableLog(BaseLogItem baseLogItem)
    {
        TableLogList.Add(baseLogItem);
    }

    public static void AddSingleLog(string withUserID, BaseLogItem baseLogItem)
    {
        // A null key is logged and the entry dropped, because a Dictionary lookup with a null key
        // would throw.
        if (withUserID == null)
        {
            Debug.LogError("Error AddSingleLog(withUserID==null)!");
            return;
        }

        // The partner's list is created lazily when their first entry arrives.
        if (!SingleLogDict.ContainsKey(withUserID))
        {
            SingleLogDict.Add(withUserID, new List<BaseLogItem>());
        }

        SingleLogDict[withUserID].Add(baseLogItem);
    }

    public static void ClearTableLog()
    {
        // clean all audio files.
        foreach (
            var audioLogItem in TableLogList.OfType<AudioLogItem>().Select(baseLogItem => baseLogItem))
        {
            Object.Destroy(audioLogItem.AudioClip);
        }

        TableLogList.Clear();
    }

    public static void ClearSingleLog(string withUserID)
    {
        if (withUserID == null)
        {
            Debug.LogError("Error ClearSingleLog(withUserID==null)!");
            return;
        }

        // An unknown partner has nothing to clear, so the method returns without logging an error.
        if (!SingleLogDict.ContainsKey(withUserID))
        {
            return;
        }

        var logList = SingleLogDict[withUserID];

        // clean all audio files.
        foreach (
            var audioLogItem in logList.OfType<AudioLogItem>().Select(baseLogItem => baseLogItem))
        {
            Object.Destroy(audioLogItem.AudioClip);
        }

        // Removes the key itself, so a later AddSingleLog starts a fresh list.
        SingleLogDict.Remove(withUserID);
    }

    public static void ClearAll()
    {
        // Table entries and their clips are handled first, then the clips in every partner list,
        // skipping null lists.
        ClearTableLog();

        // clean all audio files.
        foreach (
            var audioLogItem in
                SingleLogDict
                    .Where(kv => kv.Value != null).SelectMany(kv => kv.Value.OfType<AudioLogItem>().Select(baseLogItem => baseLogItem)))
        {
            Object.Destroy(audioLogItem.AudioClip);
        }

        SingleLogDict.Clear();
    }
}
