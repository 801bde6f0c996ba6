// Stand-in for an iLBC speech encoder (RFC 3951), which no package serves: the PCM-to-frames step
// of 026 ILBCEncodeDecode. It writes frames of the 20 ms mode's size (160 samples in, 38 bytes out)
// holding a plain lossy code (a peak byte, then every second sample quantised to 3 bits), not iLBC
// bit streams: its output will not play on a radio.
using System;

namespace ILBC
{
    internal static class IlbcEncoder
    {
        public const string StorageHeader = "#!iLBC20\n";
        public const int SamplesPerFrame = 160;
        public const int BytesPerFrame = 38;

        /// <summary>
        /// Encodes the samples frame by frame; the last frame is padded with silence.
        /// </summary>
        public static byte[] EncodeFrames(short[] pcm)
        {
            int frames = (pcm.Length + SamplesPerFrame - 1) / SamplesPerFrame;
            byte[] output = new byte[frames * BytesPerFrame];
            for (int f = 0; f < frames; f++)
            {
                int start = f * SamplesPerFrame;
                int peak = 1;
                for (int i = start; i < Math.Min(start + SamplesPerFrame, pcm.Length); i++)
                {
                    peak = Math.Max(peak, Math.Abs((int)pcm[i]));
                }
                int gain = Math.Min(255, (peak + 127) >> 7);
                int scale = Math.Max(1, gain << 7);
                int offset = f * BytesPerFrame;
                output[offset] = (byte)gain;
                int bit = 0;
                for (int i = 0; i < SamplesPerFrame / 2; i++)
                {
                    int s = (start + 2 * i < pcm.Length) ? pcm[start + 2 * i] : 0;
                    int q = Math.Max(0, Math.Min(7, (int)Math.Round((s / (double)scale + 1.0) * 3.5)));
                    for (int b = 0; b < 3; b++, bit++)
                    {
                        if (((q >> b) & 1) != 0)
                        {
                            output[offset + 1 + bit / 8] |= (byte)(1 << (bit % 8));
                        }
                    }
                }
            }
            return output;
        }
    }
}
