// Stand-in for the Speex codec library (no registry serves it): 8 kHz mono frames, coded with NAudio's µ-law codec.
using System;
using NAudio.Codecs;

namespace Speex
{
    /// <summary>One coded frame; the bytes are copied, since callers reuse their buffer.</summary>
    public class SpeexFrame
    {
        public byte[] Data { get; private set; }
        public int Size { get; private set; }

        public SpeexFrame(byte[] data, int size)
        {
            Data = new byte[size];
            Array.Copy(data, Data, size);
            Size = size;
        }
    }

    public class SpeexEncoder
    {
        private byte[] processed = new byte[0];

        /// <summary>Only 8 kHz mono is coded; mode and quality don't change the µ-law bytes.</summary>
        public void init(int mode, int quality, int sampleRate, int channels)
        {
        }

        /// <summary>Codes 16-bit-range float samples, one byte each.</summary>
        public void processData(float[] samples, int count)
        {
            processed = new byte[count];
            for (int i = 0; i < count; i++)
            {
                short s = (short)Math.Max(short.MinValue, Math.Min(short.MaxValue, samples[i]));
                processed[i] = MuLawEncoder.LinearToMuLawSample(s);
            }
        }

        public int getProcessedDataByteSize() { return processed.Length; }

        public void getProcessedData(byte[] buffer, int offset)
        {
            Array.Copy(processed, 0, buffer, offset, processed.Length);
        }
    }

    public class SpeexDecoder
    {
        private float[] processed = new float[0];

        public void init(int mode, int sampleRate, int channels, bool enhanced)
        {
        }

        public void processData(byte[] data, int offset, int size)
        {
            processed = new float[size];
            for (int i = 0; i < size; i++)
            {
                processed[i] = MuLawDecoder.MuLawToLinearSample(data[offset + i]);
            }
        }

        public int getProcessedDataSize() { return processed.Length; }

        public void getProcessedData(float[] buffer, int offset)
        {
            Array.Copy(processed, 0, buffer, offset, processed.Length);
        }
    }
}
