/*
 * Holds stealth settings as independent boolean switches for the display, LEDs, backlight, alert
 * tones, audio paths and voice announcements, alongside the StealthMode flag itself. All start
 * false, and setting one never changes another.
 */
namespace Jalvelin.MDO
{
    public class StealthOptionsData
    {
        public StealthOptionsData()
        {
        }

        public bool StealthMode
        {
            get;
            set;
        }

        public bool LCD
        {
            get;
            set;
        }

        public bool LED
        {
            get;
            set;
        }

        public bool Backlight
        {
            get;
            set;
        }

        public bool SideAlertTones
        {
            get;
            set;
        }

        public bool MobileMainAudioPath
        {
            get;
            set;
        }

        public bool MobileHeadSetAudio
        {
            get;
            set;
        }

        public bool VoiceAnnunciation
        {
            get;
            set;
        }
    }
}
