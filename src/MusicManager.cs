/*
 * Plays looping background music from a source that Awake adds at volume 0. Update moves the
 * volume toward a target by 0.5 per second.
 */
using UnityEngine;

/// <summary>
/// 背景音乐
/// </summary>
public class MusicManager : MonoBehaviour
{
    const float TuneSpeed = 0.5f;

    public static MusicManager Instance { get; private set; }

    public AudioClip Music;

    AudioSource _source;
    float _targetVolume;

    void Awake()
    {
        Instance = this;
        _source = gameObject.AddComponent<AudioSource>();
        _source.clip = Music;
        _source.loop = true;
        _source.volume = 0;
    }

    public void TurnSound(float volume)
    {
        _targetVolume = volume;
        // The target is set too, so Update holds the new volume instead of sliding back toward the
        // old target.
        _source.volume = volume;
    }

    /// <summary>
    /// 音量逐渐调到volume
    /// </summary>
    public void TuneMusicSmoothly(float volume)
    {
        _targetVolume = volume;
        if (!_source.isPlaying)
        {
            _source.Play();
        }
    }

    void Update()
    {
        _source.volume = Mathf.MoveTowards(_source.volume, _targetVolume, TuneSpeed * Time.deltaTime);
    }
}
