/*
 * Shares seven member names with OmapKeyCodes but uses longer text, so SysDown here is "SYSTEM
 * DOWN" rather than "SYS DWN".
 */
namespace UnityPlatformScreens
{
    public class UnityKeyCodes
    {
        /// <summary>
        /// Being const, these strings are copied into every assembly that uses them, so changing
        /// one needs those callers rebuilt.
        /// </summary>
        public const string UnAssigned = "UNASSIGNED";
        public const string FrontBackLight = "FRONT BACKLGHT TOGGLE";
        public const string SecureClear = "SECURE CLEAR";
        public const string Scan = "SCAN";
        public const string SysDown = "SYSTEM DOWN";
        public const string SysUp = "SYSTEM UP";
        public const string TalkAround = "TALKAROUND/REPEATER";
        public const string ZoneUp = "ZONE UP";
        public const string ZoneDown = "ZONE DOWN";
    }
}
