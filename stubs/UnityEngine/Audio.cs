// Stand-in for Unity's AudioClip, AudioSource and Microphone; there is no sound output.
using System;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        float[] _data = new float[0];

        AudioClip() { }

        public int samples { get; private set; }
        public int channels { get; private set; }
        public int frequency { get; private set; }
        public float length { get { return frequency == 0 ? 0 : (float)samples / frequency; } }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool _3D, bool stream)
        {
            return Create(name, lengthSamples, channels, frequency, stream);
        }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency, _data = new float[lengthSamples * channels] };
        }

        /// <summary>Reads from offsetSamples on, wrapping around at the end, as Unity does.</summary>
        public bool GetData(float[] data, int offsetSamples)
        {
            for (int i = 0; _data.Length > 0 && i < data.Length; i++)
            {
                data[i] = _data[(offsetSamples * channels + i) % _data.Length];
            }
            return _data.Length > 0;
        }

        public bool SetData(float[] data, int offsetSamples)
        {
            for (int i = 0; _data.Length > 0 && i < data.Length; i++)
            {
                _data[(offsetSamples * channels + i) % _data.Length] = data[i];
            }
            return _data.Length > 0;
        }
    }

    /// <summary>Silent: a played clip counts as playing for its length, or until Stop when looping.</summary>
    public class AudioSource : Behaviour
    {
        double _end = -1;

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1;
        public bool mute { get; set; }
        public bool loop { get; set; }
        public bool isPlaying { get { return _end >= 0 && (loop || Player.Now < _end); } }

        public void Play() { _end = clip ? Player.Now + clip.length : -1; }
        public void Stop() { _end = -1; }
        public void PlayOneShot(AudioClip clip) { }
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
        /// <summary>
        /// Creates nothing, unlike Unity, which makes a temporary game object with an AudioSource
        /// to play the clip.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
    }

    /// <summary>One device. It records the 16-bit WAV file that WavFile (default: UNITY_MICROPHONE_WAV) names, else silence.</summary>
    public static class Microphone
    {
        public static string WavFile = Environment.GetEnvironmentVariable("UNITY_MICROPHONE_WAV");

        static AudioClip _clip;
        static double _start = -1;
        static bool _loop;

        public static string[] devices { get { return new[] { "Microphone" }; } }

        public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency)
        {
            _clip = AudioClip.Create("Microphone", lengthSec * frequency, 1, frequency, false);
            int rate;
            var wav = ReadWav(WavFile, out rate);
            if (wav != null)
            {
                var data = new float[Math.Min(_clip.samples, (int)((long)wav.Length * frequency / rate))];
                for (int i = 0; i < data.Length; i++)
                {
                    data[i] = wav[(long)i * rate / frequency];
                }
                _clip.SetData(data, 0);
            }
            _start = Player.Now;
            _loop = loop;
            return _clip;
        }

        public static bool IsRecording(string deviceName) { return _start >= 0 && (_loop || Player.Now - _start < _clip.length); }

        public static int GetPosition(string deviceName)
        {
            if (_start < 0)
            {
                return 0;
            }
            long p = (long)((Player.Now - _start) * _clip.frequency);
            return (int)(_loop ? p % _clip.samples : Math.Min(p, _clip.samples));
        }

        public static void End(string deviceName) { _start = -1; }

        /// <summary>The first channel of a 16-bit PCM WAV file, as samples in -1..1.</summary>
        static float[] ReadWav(string path, out int rate)
        {
            rate = 0;
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return null;
            }
            var b = File.ReadAllBytes(path);
            int channels = 1;
            for (int i = 12; i + 8 <= b.Length; )
            {
                var id = Encoding.ASCII.GetString(b, i, 4);
                int len = Math.Min(BitConverter.ToInt32(b, i + 4), b.Length - i - 8);
                if (id == "fmt ")
                {
                    channels = BitConverter.ToInt16(b, i + 10);
                    rate = BitConverter.ToInt32(b, i + 12);
                }
                else if (id == "data" && rate > 0)
                {
                    var s = new float[len / 2 / channels];
                    for (int k = 0; k < s.Length; k++)
                    {
                        s[k] = BitConverter.ToInt16(b, i + 8 + k * 2 * channels) / 32768f;
                    }
                    return s;
                }
                i += 8 + len + (len & 1);
            }
            return null;
        }
    }
}
