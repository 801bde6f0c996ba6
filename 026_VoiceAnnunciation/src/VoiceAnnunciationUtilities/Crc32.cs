using Force.Crc32;

namespace VoiceAnnunciationUtilities
{
    /// <summary>
    /// Standard CRC-32 as a HashAlgorithm; ComputeHash gives its 4 bytes most significant first.
    /// </summary>
    public class Crc32 : Crc32Algorithm
    {
    }
}
