using System;
using System.IO;
using System.Text;
using ILBC;

namespace VoiceAnnunciationUtilities
{
    /// <summary>
    /// Turns an 8 kHz 16-bit mono PCM WAV (as WaveFileValidator accepts) into an .ILBC file beside
    /// it: the storage header of the frame mode, then the encoded frames.
    /// </summary>
    public class ILBCEncodeDecode
    {
        /// <summary>
        /// Returns the path of the .ILBC written: the WAV's path with the extension ".ILBC".
        /// </summary>
        public string Encode(string strWavFile)
        {
            short[] samples = ReadPcmSamples(strWavFile);
            string strIlbcFile = strWavFile.Substring(0, strWavFile.Length - Path.GetExtension(strWavFile).Length) + ".ILBC";
            using (FileStream fs = File.Create(strIlbcFile))
            {
                byte[] header = Encoding.ASCII.GetBytes(IlbcEncoder.StorageHeader);
                fs.Write(header, 0, header.Length);
                byte[] frames = IlbcEncoder.EncodeFrames(samples);
                fs.Write(frames, 0, frames.Length);
            }
            return strIlbcFile;
        }

        private static short[] ReadPcmSamples(string strWavFile)
        {
            using (BinaryReader br = new BinaryReader(File.OpenRead(strWavFile)))
            {
                br.ReadBytes(12);
                while (br.BaseStream.Position + 8 <= br.BaseStream.Length)
                {
                    string strChunk = Encoding.ASCII.GetString(br.ReadBytes(4));
                    uint size = br.ReadUInt32();
                    if (strChunk == "data")
                    {
                        int count = (int)Math.Min(size, br.BaseStream.Length - br.BaseStream.Position) / 2;
                        short[] samples = new short[count];
                        for (int i = 0; i < count; i++)
                        {
                            samples[i] = br.ReadInt16();
                        }
                        return samples;
                    }
                    br.BaseStream.Seek(size + (size & 1), SeekOrigin.Current);
                }
                throw new InvalidDataException(strWavFile + " has no data chunk");
            }
        }
    }
}
