namespace VoiceAnnunciation.Properties
{
    using System;

    /// <summary>
    /// Strongly typed access to VoiceAnnunciation.Properties.Resources: the grid icons and images,
    /// and GetInfoScript, the FillScript that the engine runs to read a radio.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("VoiceAnnunciation.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static System.Drawing.Icon Bluetooth
        {
            get { return ((System.Drawing.Icon)(ResourceManager.GetObject("Bluetooth", resourceCulture))); }
        }

        internal static System.Drawing.Icon USB
        {
            get { return ((System.Drawing.Icon)(ResourceManager.GetObject("USB", resourceCulture))); }
        }

        internal static System.Drawing.Icon radio_omap
        {
            get { return ((System.Drawing.Icon)(ResourceManager.GetObject("radio_omap", resourceCulture))); }
        }

        internal static System.Drawing.Icon CHECKMRK
        {
            get { return ((System.Drawing.Icon)(ResourceManager.GetObject("CHECKMRK", resourceCulture))); }
        }

        internal static System.Drawing.Icon error
        {
            get { return ((System.Drawing.Icon)(ResourceManager.GetObject("error", resourceCulture))); }
        }

        internal static System.Drawing.Icon Blank
        {
            get { return ((System.Drawing.Icon)(ResourceManager.GetObject("Blank", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap radio_portable
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("radio_portable", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap radio_control
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("radio_control", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap Serial
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Serial", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap WebRefreshHH
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("WebRefreshHH", resourceCulture))); }
        }

        /// <summary>
        /// FillScript of the GetInfo action: request 1 reads the radio information (GETINFO),
        /// 2 the audio file list and 3 the free flash size.
        /// </summary>
        internal static string GetInfoScript
        {
            get { return ResourceManager.GetString("GetInfoScript", resourceCulture); }
        }
    }
}
