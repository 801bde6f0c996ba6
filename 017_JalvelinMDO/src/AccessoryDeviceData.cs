using System;

namespace Jalvelin.MDO
{
    /// <summary>
    /// Holds raw byte settings for an accessory device. None of the values is range-checked here.
    /// </summary>
    public class  AccessoryDeviceData
    {
        private Byte pushToTalkMode;
        private Byte noiseCancel;
        private Byte micSelect;
        /// <summary>
        /// The man down sensitivity and its two timer bytes are stored as given, with no unit or
        /// limit applied here.
        /// </summary>
        private Byte mandownSensitivity;
        private Byte mandownInactivityTime;
        private Byte mandownWarningTime;
        /// <summary>
        /// The two programmable button bytes are stored as raw codes.
        /// </summary>
        private Byte user1ProgramButton;
        private Byte user2ProgramButton;



        /// <summary>
        /// Accessory device data push to talk 
        /// </summary>
        public Byte PushToTalkMode
        {
            set
            {
                pushToTalkMode = value;
            }
            get
            {
                return pushToTalkMode;
            }
        }

        /// <summary>
        /// Accessory device data noise cancel
        /// </summary>
        public Byte NoiseCancel
        {
            set
            {
                noiseCancel = value;
            }
            get
            {
                return noiseCancel;
            }
        }

        /// <summary>
        /// Accessory device data mic select
        /// </summary>
        public Byte MicSelect
        {
            set
            {
                micSelect = value;
            }
            get
            {
                return micSelect;
            }
        }

        /// <summary>
        /// Accessory device data man down sensitivity
        /// </summary>
        public Byte ManDownSensitivityLevel
        {
            set
            {
                mandownSensitivity = value;
            }
            get
            {
                return mandownSensitivity;
            }
        }

        /// <summary>
        /// Accessory device data man down inactivity timer.
        /// </summary>
        public Byte MandownInactivityTime
        {
            set
            {
                mandownInactivityTime = value;
            }
            get
            {
                return mandownInactivityTime;
            }
        }

        /// <summary>
        /// Accessory device data man down warning timer.
        /// </summary>
        public Byte MandownWarningTime
        {
            set
            {
                mandownWarningTime = value;
            }
            get
            {
                return mandownWarningTime;
            }
        }

        /// <summary>
        /// Accessory device data user 1 programmable button.
        /// </summary>
        public Byte User1ProgramButton
        {
            set { user1ProgramButton = value; }
            get { return user1ProgramButton; }
        }

        /// <summary>
        /// Accessory device data user 2 programmable button.
        /// </summary>
        public Byte User2ProgramButton
        {
            set { user2ProgramButton = value; }
            get { return user2ProgramButton; }
        }
    }
}
