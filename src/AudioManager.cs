/*
 * Holds the game's sound clips and plays them through one AudioSource that Awake adds. The static
 * helpers go through Instance, so an AudioManager must have awakened first. Muting means setting
 * the volume to 0, and PlayOneShot then skips every clip.
 */
using UnityEngine;

/// <summary>
/// 音效管理：音效片段与音量。
/// </summary>
public class AudioManager : MonoBehaviour
{
    public static AudioManager Instance { get; private set; }

    public AudioClip buchu;
    public AudioClip chupai;
    public AudioClip pleaseChupai;
    public AudioClip hurryChupai;
    public AudioClip mDuizi, mSanzhang, mSandaier, mSanliandui, mShunzi, mXW, mDW;
    public AudioClip fDuizi, fSanzhang, fSandaier, fSanliandui, fShunzi, fXW, fDW;
    /// <summary>
    /// 按牌点（PokerNumType）索引
    /// </summary>
    public AudioClip[] mAVoices = new AudioClip[22];
    public AudioClip[] fAVoices = new AudioClip[22];
    public AudioClip[] mBuchuVoices;
    public AudioClip[] fBuchuVoices;
    public AudioClip 发牌, 捡东西, 气泡冒出, 用金币, 礼物炸开;

    AudioSource _source;

    void Awake()
    {
        Instance = this;
        _source = gameObject.AddComponent<AudioSource>();
    }

    public void TurnSound(float volume)
    {
        _source.volume = volume;
    }

    public static void PlayOneShot(AudioClip clip)
    {
        // A null or destroyed clip is ignored, and nothing plays while the volume is 0.
        if (clip && Instance._source.volume > 0)
        {
            Instance._source.PlayOneShot(clip);
        }
    }

    public static void PlayRandomOneShot(AudioClip[] clips)
    {
        // Random.Range's int upper bound is exclusive, so each index from 0 to Length-1 is equally
        // likely. An empty array throws on the index.
        PlayOneShot(clips[Random.Range(0, clips.Length)]);
    }

    public static void Stop(AudioClip clip)
    {
        if (Instance._source.clip == clip)
        {
            Instance._source.Stop();
        }
    }
}
