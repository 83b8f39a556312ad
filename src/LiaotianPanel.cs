/*
 * Chat panel that sends preset phrases, emoticons, typed text and recorded voice, either to
 * everyone else at the table or to one user, and lists the matching chat log. Load shows or
 * focuses the single instance and calls Initialize. On its first run, Initialize builds the phrase
 * and emoticon buttons, prunes old log entries, restores the last send mode and tab, and calls
 * Refresh with no recipient. The recipient stored by Refresh drives _chatChannel, which
 * GetToUsernames, the voice path and RefreshChatLog all branch on. Voice goes from OnYuyinBtnDown
 * through the Record coroutine to FinishRecording, which trims, normalises, encodes and sends the
 * clip.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Communication.Proto;
using Assets.Scripts.Communication.UpperPart;
using Assets.Scripts.Communication;
using Assets.Scripts.Data.Helpers;
using Assets.Scripts;
using Evterel.Math;
using UnityEngine;
using USendTextMsg = Assets.Scripts.Communication.UpperPart.USendTextMsg;

public class LiaotianPanel : BaseTempSingletonPanel, ISendStringButtonResponder
{
    /// <summary>
    /// Sample rate in Hz, used both to record from the microphone and to size the trimmed clip, so
    /// 8000 samples make one second of audio.
    /// </summary>
    private const int MaxFreq = 8000;
    
    public enum SendType
    {
        Text, Audio
    }
    
    public enum Tab
    {
        Duanyu, Biaoqing, Jilu
    }

    private string _toUsername;
    /// <summary>
    /// Static, like _curTabState, so the chosen send mode and tab survive the panel being destroyed
    /// and loaded again; ResetActive reapplies them.
    /// </summary>
    private static SendType _curSendType;
    private static Tab _curTabState;
    public GameObject GrpForSendText;
    public GameObject GrpForSendAudio;
    public GameObject GrpForDuanyu;
    public GameObject GrpForBiaoqing;
    public GameObject GrpForJilu;

    public UILabel LblToWhom;
    public UILabel LblInputText;
    public UIInput IptText;
    private bool _needFocus;

    public GameObject SendPhraseButtonPrefab;
    public Transform SendPhraseButtonParent;

    public GameObject SendEmoticonButtonPrefab;
    public Transform SendEmoticonButtonParent;

    public GameObject ChatLogItemPrefab;
    public UITable ChatLogItemParent;

    public UILabel LblLeftTime;
    public UISlider RecordBar;
    public UIPlayTween RecordBarTween;

    

    public GameObject BtnBlockThisRoundChat;

    /// <summary>
    /// Static flag set by BlockThisRoundChat. Initialize hides the block button while it is set and
    /// clears it when no game is being played.
    /// </summary>
    public static bool IsThisRoundChatBlocked;

    public readonly List<ChatLogItem> ChatLogItemList = new List<ChatLogItem>();

    #region Singleton

    private bool _hasInitialized;

    public static LiaotianPanel Instance
    {
        get
        {
            return _instance;
        }
        private set
        {
            // Assigning a second live instance logs an error and destroys the older one's
            // GameObject. Assigning null from OnDestroy just clears the reference.
            if (_instance && value)
            {
                Debug.LogError("more than 1 LiaotianPanel instance now!");
                Destroy(_instance.gameObject);
            }
            _instance = value;
        }
    }
    private void Awake()
    {
        Instance = this;
    }
    protected override void OnDestroy()
    {
        Instance = null;
        base.OnDestroy();
    }

    static GameObject Prefab
    {
        get { return Resources.Load("UI/Foreground/LiaotianPanel") as GameObject; }
    }

    /// <summary>
    /// Focuses an existing instance or shows the prefab, whose Awake sets Instance. Initialize then
    /// runs on every Load but does its work only once per instance. If the prefab resource can't be
    /// loaded, nothing is shown.
    /// </summary>
    public static void Load()
    {
        if (Instance)
        {
            MainRoot.FocusPanel(Instance);
        }
        else
        {
            if (!Prefab)
            {
                return;
            }
            MainRoot.ShowPanel(Prefab);
        }
        if (Instance)
        {
            Instance.Initialize();
        }
    }

    public static void UnloadInterface()
    {
        if (Instance)
        {
            Instance.Unload();
        }
    }
    #endregion
    
    public void Refresh(string toUsername, string toNickname)
    {
        _toUsername = toUsername;
        // The table channel shows a fixed label instead of toNickname, and the same text is reused
        // in the input prompt.
        var to = Instance._chatChannel == ChatChannel.OnTable ?"牌桌" : toNickname;
        LblToWhom.text = to;
        LblInputText.text = string.Format("对{0}说:", to);
        RefreshChatLog();
    }

    /// <summary>
    /// A null _toUsername gives the ChatChannel with underlying value 0, and any username, even an
    /// empty one, gives the value 1.
    /// </summary>
    private ChatChannel _chatChannel { get { return (ChatChannel) (_toUsername == null ? 0 : 1); } }

    #region 输入之类的
    public void SwitchToSendText()
    {
        _curSendType = SendType.Text;
        GrpForSendText.SetActive(true);
        GrpForSendAudio.SetActive(false);
    }

    public void SwitchToSendAudio()
    {
        _curSendType = SendType.Audio;
        GrpForSendText.SetActive(false);
        GrpForSendAudio.SetActive(true);
    }

    public void SwitchToDuanyu()
    {
        _curTabState = Tab.Duanyu;
        GrpForDuanyu.SetActive(true);
        GrpForBiaoqing.SetActive(false);
        GrpForJilu.SetActive(false);
    }

    public void SwitchToEmoticon()
    {
        _curTabState = Tab.Biaoqing;
        GrpForDuanyu.SetActive(false);
        GrpForBiaoqing.SetActive(true);
        GrpForJilu.SetActive(false);
    }

    public void SwitchToLog()
    {
        _curTabState = Tab.Jilu;
        GrpForDuanyu.SetActive(false);
        GrpForBiaoqing.SetActive(false);
        GrpForJilu.SetActive(true);
        // Repositioning is scheduled 0.02 s after the log group is switched on rather than done at
        // once.
        Invoke("UpdateChatLogTable", 0.02f);
    }



    public void OnSendCustomTextBtnClick()
    {
        if (string.IsNullOrEmpty(IptText.value))
        {
            Toast.CreateErrorToast("不能发送啥也没有的内容哦");
            return;
        }
        SendCustomText();
    }

    public void SendCustomText()
    {
        string textToSend = IptText.value ?? string.Empty;

        string maskedText;
        // Only the masked text is sent, never the raw input.
        Calvalin.SensitiveWordUtility.MaskAllSensitiveWords(textToSend, out maskedText);

        var msg = new USendTextMsg(CommonData.Username, maskedText) { ToUsernameList = GetToUsernames(), ChatChannel = _chatChannel };
        HRequester.Instance.Send(msg);
        IptText.value = string.Empty;
        // Table-channel messages close the panel after sending; direct messages leave it open with
        // the input cleared.
        if (_chatChannel == ChatChannel.OnTable)
        {
            UnloadInterface();
        }
    }
    #endregion
    
    protected override void Initialize()
    {
        // The guard stops repeated Load calls from creating duplicate phrase and emoticon buttons.
        if (_hasInitialized)
        {
            return;
        }
        _hasInitialized = true;

        if (CommonData.TextChatPresetList != null)
        {
            for (int i = 0; i < CommonData.TextChatPresetList.Count; i++)
            {
                GameObject sendPhraseButton = PrefabHelper.InstantiateAndReset(SendPhraseButtonPrefab, SendPhraseButtonParent);
                sendPhraseButton.name = SendPhraseButtonPrefab.name + " " + i;
                SendPhraseButton sendPhraseBtnScript = sendPhraseButton.GetComponent<SendPhraseButton>();
                sendPhraseBtnScript.Text = CommonData.TextChatPresetList[i];
                sendPhraseBtnScript.Responder = this;
            }
        }


        int j = 0;
        // Sprite names come from the emoticon prefab's atlas, matched on "[" and then filtered by
        // GetIsEmoticon. j counts only the buttons actually created, so their names are numbered
        // without gaps.
        var allEmojiNames = SendEmoticonButtonPrefab.GetComponent<SendEmoticonButton>().SprEmoticon.atlas.GetListOfSprites("[");

        foreach (var emojiName in allEmojiNames)
        {
            if (!GetIsEmoticon(emojiName))
            {
                continue;
            }
            GameObject sendEmoticonButton = PrefabHelper.InstantiateAndReset(SendEmoticonButtonPrefab, SendEmoticonButtonParent);
            sendEmoticonButton.name = SendEmoticonButtonPrefab.name + " " + j;
            SendEmoticonButton sendEmoticonBtnScript = sendEmoticonButton.GetComponent<SendEmoticonButton>();
            sendEmoticonBtnScript.Text = emojiName;
            sendEmoticonBtnScript.Responder = this;
            j++;
        }

        // Pruning runs only once a log holds more than 20 entries. Age is estimated as frames
        // elapsed times fixedDeltaTime, and anything over 600 is dropped; with fixedDeltaTime
        // 0.02, an entry from 30,001 frames ago scores 600.02 and is removed.
        if (ChatLogData.TableLogList.Count > 20)
        {
            ChatLogData.TableLogList.RemoveAll(x => (Time.frameCount - x.CreatedFrame) * Time.fixedDeltaTime > 600);
        }

        foreach (var singleLog in ChatLogData.SingleLogDict.Values.Where(singleLog => singleLog.Count > 20))
        {
            singleLog.RemoveAll(x => (Time.frameCount - x.CreatedFrame) * Time.fixedDeltaTime > 600);
        }

        ResetActive();

        if (StateManager.IsPlaying)
        {
            BtnBlockThisRoundChat.SetActive(!IsThisRoundChatBlocked);
        }
        else
        {
            // During a game the block button shows only while chat is not yet blocked. Outside a
            // game the flag is cleared and the button hidden.
            IsThisRoundChatBlocked = false;
            BtnBlockThisRoundChat.SetActive(false);
        }

        Instance.Refresh(null, null);
    }

    void ResetActive()
    {
        GrpForSendText.SetActive(_curSendType == SendType.Text);
        GrpForSendAudio.SetActive(_curSendType == SendType.Audio);
        GrpForDuanyu.SetActive(_curTabState == Tab.Duanyu);
        GrpForBiaoqing.SetActive(_curTabState == Tab.Biaoqing);
        GrpForJilu.SetActive(_curTabState == Tab.Jilu);
    }

    #region 语音

    public void OnYuyinBtnDown()
    {
        StartCoroutine(Record());
    }

    private AudioClip _curClip;
    private float _recordLength;
    
    public IEnumerator Record()
    {
        Debug.Log("Record");
        // Outside the Playing state and with music on, sound drops to 0.1 while recording, and
        // FinishRecording raises it back to 1 under the same condition.
        if (!(StateManager.State is StateManager.Playing) && Setting.MusicOn)
        {
            MusicManager.Instance.TurnSound(0.1f);
        }
        if (Microphone.devices.Length == 0)
        {
            Toast.CreateErrorToast("没有安装麦克风");
            yield break;
        }

        // Records from the default microphone for at most 10 seconds without looping, so the clip
        // holds 10 × 8000 = 80,000 frames.
        _curClip = Microphone.Start(string.Empty, false, 10, MaxFreq);
        // Caps the recording at 10 seconds; when release finishes it first, FinishRecording's
        // CancelInvoke clears this timer.
        Invoke("FinishRecording", 10);
        _recordLength = Time.realtimeSinceStartup;
        
        RecordBarTween.Play(true);

        float t = 0;
        while (t < 10)
        {
            // Shows whole seconds left and fills the bar linearly; for example, t = 3.7 shows 6
            // and sets the bar to 0.37.
            LblLeftTime.text = ((int) (10 - t)).ToString();
            RecordBar.value = t / 10;
            yield return new WaitForEndOfFrame();
            t += Time.deltaTime;
        }

        RecordBar.value = 0;
    }

    public void OnYuyinBtnUp()
    {
        Invoke("FinishRecording", 0.4f);
        Com.Calvalin.GuandanAnalysis.OnEvent(Com.Calvalin.ActionType.YuYinMsg, null);
    }

    void FinishRecording()
    {
        if (!(StateManager.State is StateManager.Playing) && Setting.MusicOn)
        {
            MusicManager.Instance.TurnSound(1);
        }
        // _recordLength held the start time set in Record; it now becomes elapsed real time,
        // capped at 10 to match the clip length.
        _recordLength = Time.realtimeSinceStartup - _recordLength;
        if (_recordLength > 10)
        {
            _recordLength = 10;
        }
        // With no arguments, CancelInvoke cancels every pending Invoke on this component,
        // including the 10-second cap and any queued UpdateChatLogTable.
        CancelInvoke();

        RecordBarTween.Play(false);

        // If the microphone is no longer recording, nothing is encoded or sent.
        if (Microphone.IsRecording(string.Empty))
        {
            Microphone.End(string.Empty);

            // Recordings under one second are discarded, after the microphone has already been
            // stopped.
            if (_recordLength < 1) //太短影响体验
            {
                Toast.CreateErrorToast("录音时间太短").PromptToFade(2);
                return;
            }
            float[] samples = new float[_curClip.samples * _curClip.channels];
            _curClip.GetData(samples, 0);

            // Keeps only the recorded part, taking the first channel of each frame; for example,
            // 3.5 s gives 3.5 × 8000 = 28,000 samples.
            float[] subSamples = new float[(int) (_recordLength * MaxFreq)];
            // The peak starts at 0.01, so dividing by it scales the loudest sample to ±1 while
            // near-silent input is boosted at most 100 times.
            float maxVolumn = 0.01f;
            for (int i = 0; i < subSamples.Length; i++)
            {
                subSamples[i] = samples[i * _curClip.channels];
                if (Mathf.Abs(subSamples[i]) > maxVolumn)
                {
                    maxVolumn = Mathf.Abs(subSamples[i]);
                }
            }
            for (int i = 0; i < subSamples.Length; i++)
            {
                subSamples[i] = subSamples[i] / maxVolumn;
            }

            AudioClip subClip = AudioClip.Create(string.Empty + Time.realtimeSinceStartup + " My Audio " + _recordLength + "s", subSamples.Length, 1, MaxFreq, false, false);
            subClip.SetData(subSamples, 0);
            Debug.Log("录音完毕:len=" + subClip.length + "samples=" + subClip.samples + ",channels=" + subClip.channels + "freg=" + subClip.frequency);

            var clipEncoder = new UnitySpeex.ClipEncoder(subClip);
            // The recipients match what GetToUsernames returns. The encoded data is sent as an
            // audio task, and the unencoded clip is kept in AudioChatManager.BufferClip.
            var toUsernames = _chatChannel == ChatChannel.OnTable ? CommonData.GetInTableUsernamesWithoutMe() : new List<string> { _toUsername };
            new AudioChatManager.AudioSendTask(clipEncoder.Count, clipEncoder.Data, toUsernames, _chatChannel).Start();
            AudioChatManager.BufferClip = subClip;

            if (_chatChannel == ChatChannel.OnTable)
            {
                UnloadInterface();
            }
        }
    }
    #endregion


    #region 聊天记录
    public void BlockThisRoundChat()
    {
        IsThisRoundChatBlocked = true;
        BtnBlockThisRoundChat.SetActive(false);
        Toast.CreateToast("这局结束前您将不再收到任何文字和语音聊天");
    }

    public void RefreshChatLog()
    {
        // A direct chat with no entry in SingleLogDict gets a fresh empty list, so the loops below
        // then destroy every existing item.
        List<ChatLogData.BaseLogItem> log = _chatChannel == ChatChannel.OnTable ? ChatLogData.TableLogList : ChatLogData.SingleLogDict.ContainsKey(_toUsername) ? ChatLogData.SingleLogDict[_toUsername] : new List<ChatLogData.BaseLogItem>();

        while (ChatLogItemList.Count < log.Count)
        {
            ChatLogItem newOne = PrefabHelper.InstantiateAndReset<ChatLogItem>(ChatLogItemPrefab, ChatLogItemParent.transform);
            // Names count down from 99999 as the list grows: index 0 ends in 99999 and index 3 in
            // 99996.
            newOne.name = ChatLogItemPrefab.name + (99999 - ChatLogItemList.Count);
            ChatLogItemList.Add(newOne);
        }

        // Surplus items are destroyed and their slots nulled rather than removed, so the list
        // keeps its length. The next loop recreates any null slot a longer log needs.
        if (ChatLogItemList.Count > log.Count)
        {
            for (int i = log.Count; i < ChatLogItemList.Count; i++)
            {
                ChatLogItem logItem = ChatLogItemList[i];
                if (logItem)
                {
                    Destroy(logItem.gameObject);
                    Destroy(logItem);
                }
                ChatLogItemList[i] = null;
            }
        }

        // Each entry renders as text or audio by its runtime type; an entry of neither type leaves
        // its item unchanged.
        for (int i = 0; i < log.Count; i++)
        {
            if (!ChatLogItemList[i])
            {
                ChatLogItemList[i] = PrefabHelper.InstantiateAndReset<ChatLogItem>(ChatLogItemPrefab, ChatLogItemParent.transform);
                ChatLogItemList[i].name = ChatLogItemPrefab.name + (99999 - i);
            }
            var textLogItem = log[i] as ChatLogData.TextLogItem;
            if (textLogItem != null)
            {
                ChatLogItemList[i].Refresh(textLogItem.Nickname, textLogItem.Text);
            }
            var audoLog = log[i] as ChatLogData.AudioLogItem;
            if (audoLog != null)
            {
                ChatLogItemList[i].Refresh(audoLog.Nickname, audoLog.AudioClip);
            }
        }
        ChatLogItemParent.repositionNow = true;

        Invoke("UpdateChatLogTable", 0.02f);
    }

    private void UpdateChatLogTable()
    {
        ChatLogItemParent.repositionNow = true;
    }

    #endregion

    #region SendStringButtonResponder

    /// <summary>
    /// Called by phrase and emoticon buttons; unlike SendCustomText, the content goes out unmasked.
    /// </summary>
    public void SendString(string content)
    {
        var msg = new USendTextMsg(CommonData.Username, content) { ToUsernameList = GetToUsernames(), ChatChannel = _chatChannel };
        HRequester.Instance.Send(msg);
        if (_chatChannel == ChatChannel.OnTable)
        {
            UnloadInterface();
        }
    }

    private List<string> GetToUsernames()
    {
        return _chatChannel == ChatChannel.OnTable ? CommonData.GetInTableUsernamesWithoutMe() : new List<string> { _toUsername };
    }
    #endregion

    #region 表情
    public static bool GetIsEmoticon(string text)
    {
        // A name counts as an emoticon when it is wrapped in square brackets, does not contain
        // "vip" (case-sensitive), and is not a currency sprite name.
        return text.StartsWith("[") && text.EndsWith("]") && !text.Contains("vip") && !CurrencyHelper.CurrencySpriteNames.Contains(text);
    }
    #endregion

    #region Instance infrastructure

    private static LiaotianPanel _instance;
    #endregion
}
