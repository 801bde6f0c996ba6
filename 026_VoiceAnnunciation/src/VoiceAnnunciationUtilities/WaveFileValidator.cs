/*
 * Checks a WAV header by walking its RIFF chunks in file order. The fmt verdict is held until the
 * data chunk is reached, so a data chunk that comes before fmt is rejected.
 */
using System;
using System.IO;
using System.Text;

namespace VoiceAnnunciationUtilities
{
    /// <summary>
    /// Accepts only the WAV files that the iLBC encoder takes: RIFF/WAVE, PCM, 8000 Hz, 16-bit,
    /// mono, with a data chunk.
    /// </summary>
    public class WaveFileValidator
    {
        public bool ValidateWave(string strFile)
        {
            using (BinaryReader br = new BinaryReader(File.OpenRead(strFile)))
            {
                if (Encoding.ASCII.GetString(br.ReadBytes(4)) != "RIFF")
                {
                    return false;
                }
                br.ReadUInt32();
                if (Encoding.ASCII.GetString(br.ReadBytes(4)) != "WAVE")
                {
                    return false;
                }
                bool bFormatOk = false;
                // A chunk header is a 4-character id and a 32-bit little-endian size. When fewer
                // than 8 bytes remain, the loop ends and the method returns false.
                while (br.BaseStream.Position + 8 <= br.BaseStream.Length)
                {
                    string strChunk = Encoding.ASCII.GetString(br.ReadBytes(4));
                    uint size = br.ReadUInt32();
                    if (strChunk == "fmt ")
                    {
                        ushort format = br.ReadUInt16();
                        ushort channels = br.ReadUInt16();
                        uint rate = br.ReadUInt32();
                        br.ReadUInt32();
                        br.ReadUInt16();
                        ushort bits = br.ReadUInt16();
                        bFormatOk = (format == 1) && (channels == 1) && (rate == 8000) && (bits == 16);
                        // The six fields read take 16 bytes, so this skips any fmt bytes beyond
                        // them, for example 2 more bytes in an 18-byte fmt chunk.
                        br.BaseStream.Seek(size - 16, SeekOrigin.Current);
                    }
                    else if (strChunk == "data")
                    {
                        return bFormatOk && (size > 0);
                    }
                    else
                    {
                        // An odd-sized chunk is followed by one pad byte, so a 5-byte chunk skips
                        // 6.
                        br.BaseStream.Seek(size + (size & 1), SeekOrigin.Current);
                    }
                }
                return false;
            }
        }
    }
}
