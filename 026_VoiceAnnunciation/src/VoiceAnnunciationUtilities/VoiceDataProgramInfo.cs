namespace VoiceAnnunciationUtilities
{
    /// <summary>
    /// One clip of an audio configuration: its index in the config, its file name and the folder
    /// the file is kept in.
    /// </summary>
    public class VoiceDataProgramInfo
    {
        public string Name { get; set; }
        public int Index { get; set; }
        public string FilePath { get; set; }
    }
}
