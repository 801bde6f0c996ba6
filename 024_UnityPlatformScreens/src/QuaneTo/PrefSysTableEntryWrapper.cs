/*
 * Plain data holder for a preference level byte and three unsigned identifiers.
 */
namespace QuaneTo
{
    public class PrefSysTableEntryWrapper
    {
        public byte prefLevel;
        public uint sysID;
        public uint rfssID;
        public uint siteID;
    }
}
