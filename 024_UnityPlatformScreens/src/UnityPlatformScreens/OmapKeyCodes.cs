/*
 * Groups uppercase string constants for key functions, most written in short forms such as "SYS
 * DWN" or "TALKARND".
 */
namespace UnityPlatformScreens
{
    public class OmapKeyCodes
    {
        public const string UnAssigned = "UNASSIGNED";
        /// <summary>
        /// Spelled "BACKLGHT" without the I, so comparisons should use this constant rather than
        /// retyped text.
        /// </summary>
        public const string BackLight = "BACKLGHT";
        public const string Private = "PRIVATE";
        public const string Scan = "SCAN";
        public const string SysDown = "SYS DWN";
        public const string SysUp = "SYS UP";
        public const string TalkAround = "TALKARND";
        public const string ZoneUp = "ZONE UP";
        public const string ZoneDown = "ZONE DWN";
    }
}
