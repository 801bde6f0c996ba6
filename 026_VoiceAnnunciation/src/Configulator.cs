/*
 * Holds twenty send and receive timeout values for mobile and portable devices, grouped into
 * remove, extraction and mission fill stages. The constructor fills them with built-in defaults,
 * so the properties hold values even if ReadConfig is never called. ReadConfig then overwrites
 * them from progConfig.xml next to the entry executable. Any failure while reading falls back to
 * the full default set.
 */
using System;
using System.Xml;


namespace VoiceAnnunciation
{
    /// <summary>
    /// One instance carries the whole timeout set; public setters let callers change single values
    /// after loading.
    /// </summary>
    public class Configulator
    {
        /// <summary>
        /// Defaults come first, so a later ReadConfig that skips some elements leaves those
        /// properties at these values.
        /// </summary>
        public Configulator()
        {
            InitDefaults();
        }

        // fill loading timeouts
        public int MobileRemoveSendTimout { get; set; }
        public int MobileRemoveReceiveTimeout { get; set; }
        public int PortableRemoveSendTimout { get; set; }
        public int PortableRemoveReceiveTimeout { get; set; }

        // fill download timeouts
        public int MobileExtractionRequestSendTimeout { get; set; }
        public int MobileExtractionRequestReceiveTimeout { get; set; }
        public int PortableExtractionRequestSendTimeout { get; set; }
        public int PortableExtractionRequestReceiveTimeout { get; set; }
        public int MobileExtractionReceiveSendTimeout { get; set; }
        public int MobileExtractionReceiveReceiveTimeout { get; set; }
        public int PortableExtractionReceiveSendTimeout { get; set; }
        public int PortableExtractionReceiveReceiveTimeout { get; set; }

        // mision fill upload timeouts
        public int MobileMissionFillSendSendTimout { get; set; }
        public int MobileMissionFillSendReceiveTimeout { get; set; }
        public int PortableMissionFillSendSendTimout { get; set; }
        public int PortableMissionFillSendReceiveTimeout { get; set; }
        public int MobileMissionFillInstallSendTimout { get; set; }
        public int MobileMissionFillInstallReceiveTimeout { get; set; }
        public int PortableMissionFillInstallSendTimout { get; set; }
        public int PortableMissionFillInstallReceiveTimeout { get; set; }

        /// <summary>
        /// All exceptions are caught inside, so callers never see a load failure; they get the
        /// defaults instead.
        /// </summary>
        public void ReadConfig()
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                string sAssemblyLocation = System.Reflection.Assembly.GetEntryAssembly().Location;

                // convert path to no executable name (it couldve been different)
                string sConfigLocation = sAssemblyLocation.Replace(System.Reflection.Assembly.GetEntryAssembly().ManifestModule.Name, "");

                // The directory comes from the entry assembly's full path minus its module file
                // name. For example, C:\app\prog.exe becomes C:\app\, and the file read is
                // C:\app\progConfig.xml.
                doc.Load(sConfigLocation + "progConfig.xml");

                // GetElementsByTagName matches at any depth, and only the first match is used. If
                // no remove element exists, the [0] lookup yields null and reading ChildNodes
                // throws, which sends the whole load to the defaults.
                XmlNodeList removeTagList = doc.GetElementsByTagName("remove");

                // ChildNodes can include comments or text nodes; their names match no case and are
                // skipped. If a child name repeats, the later element's values win.
                foreach (XmlNode removeNode in removeTagList[0].ChildNodes)
                {
                    switch (removeNode.Name)
                    {
                        case "mobileDevice":
                            // A missing attribute throws on .Value. A non-numeric value throws
                            // FormatException, and a value beyond int range throws
                            // OverflowException; each one ends in the catch block.
                            MobileRemoveSendTimout = Convert.ToInt32(removeNode.Attributes["sendTimeout"].Value);
                            MobileRemoveReceiveTimeout = Convert.ToInt32(removeNode.Attributes["receiveTimeout"].Value);
                            break;
                        case "portableDevice":
                            PortableRemoveSendTimout = Convert.ToInt32(removeNode.Attributes["sendTimeout"].Value);
                            PortableRemoveReceiveTimeout = Convert.ToInt32(removeNode.Attributes["receiveTimeout"].Value);
                            break;
                        default:
                            break;
                    }
                }

                // Same pattern as the remove section, but with four children: request and receive
                // steps for each device type.
                XmlNodeList extractionTagList = doc.GetElementsByTagName("extraction");

                // A child element that is absent leaves its pair of properties at whatever they
                // held before this call.
                foreach (XmlNode extractionNode in extractionTagList[0].ChildNodes)
                {
                    switch (extractionNode.Name)
                    {
                        case "mobileDeviceRequest":
                            MobileExtractionRequestSendTimeout = Convert.ToInt32(extractionNode.Attributes["sendTimeout"].Value);
                            MobileExtractionRequestReceiveTimeout = Convert.ToInt32(extractionNode.Attributes["receiveTimeout"].Value);
                            break;
                        case "portableDeviceRequest":
                            PortableExtractionRequestSendTimeout = Convert.ToInt32(extractionNode.Attributes["sendTimeout"].Value);
                            PortableExtractionRequestReceiveTimeout = Convert.ToInt32(extractionNode.Attributes["receiveTimeout"].Value);
                            break;
                        case "mobileDeviceReceive":
                            MobileExtractionReceiveSendTimeout = Convert.ToInt32(extractionNode.Attributes["sendTimeout"].Value);
                            MobileExtractionReceiveReceiveTimeout = Convert.ToInt32(extractionNode.Attributes["receiveTimeout"].Value);
                            break;
                        case "portableDeviceReceive":
                            PortableExtractionReceiveSendTimeout = Convert.ToInt32(extractionNode.Attributes["sendTimeout"].Value);
                            PortableExtractionReceiveReceiveTimeout = Convert.ToInt32(extractionNode.Attributes["receiveTimeout"].Value);
                            break;
                        default:
                            break;
                    }
                }

                // A third top-level section. As with the others, the whole load fails over to
                // defaults if it is not found.
                XmlNodeList missionFillTagList = doc.GetElementsByTagName("missionFill");

                // Install and send steps each get their own pair of timeouts per device type.
                foreach (XmlNode missionFillNode in missionFillTagList[0].ChildNodes)
                {
                    switch (missionFillNode.Name)
                    {
                        case "mobileDeviceSend":
                            MobileMissionFillSendSendTimout = Convert.ToInt32(missionFillNode.Attributes["sendTimeout"].Value);
                            MobileMissionFillSendReceiveTimeout = Convert.ToInt32(missionFillNode.Attributes["receiveTimeout"].Value);
                            break;
                        case "portableDeviceSend":
                            PortableMissionFillSendSendTimout = Convert.ToInt32(missionFillNode.Attributes["sendTimeout"].Value);
                            PortableMissionFillSendReceiveTimeout = Convert.ToInt32(missionFillNode.Attributes["receiveTimeout"].Value);
                            break;
                        case "mobileDeviceInstall":
                            MobileMissionFillInstallSendTimout = Convert.ToInt32(missionFillNode.Attributes["sendTimeout"].Value);
                            MobileMissionFillInstallReceiveTimeout = Convert.ToInt32(missionFillNode.Attributes["receiveTimeout"].Value);
                            break;
                        case "portableDeviceInstall":
                            PortableMissionFillInstallSendTimout = Convert.ToInt32(missionFillNode.Attributes["sendTimeout"].Value);
                            PortableMissionFillInstallReceiveTimeout = Convert.ToInt32(missionFillNode.Attributes["receiveTimeout"].Value);
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception)
            {
                // This resets all twenty values, including any already parsed from the file before
                // the error. A partial file therefore never leaves a mix of file values and
                // defaults.
                InitDefaults();
            }
        }
        
        // defaults
        private void InitDefaults()
        {
            // Called by the constructor and by the catch in ReadConfig. It must assign every
            // property, or a failed load would keep stale values for any property it skipped.
            MobileRemoveSendTimout = 4000;
            MobileRemoveReceiveTimeout = 10000;
            PortableRemoveSendTimout = 4000;
            PortableRemoveReceiveTimeout = 10000;
            MobileExtractionRequestSendTimeout = 3000;
            MobileExtractionRequestReceiveTimeout = 60000;
            PortableExtractionRequestSendTimeout = 3000;
            PortableExtractionRequestReceiveTimeout = 60000;
            // In the extraction receive step the send value is far larger than the receive value,
            // the reverse of the request step above.
            MobileExtractionReceiveSendTimeout = 600000;
            MobileExtractionReceiveReceiveTimeout = 100;
            PortableExtractionReceiveSendTimeout = 600000;
            PortableExtractionReceiveReceiveTimeout = 100;
            MobileMissionFillSendSendTimout = 600000;
            MobileMissionFillSendReceiveTimeout = 5000;
            PortableMissionFillSendSendTimout = 600000;
            // The portable send step's receive default differs from the mobile one of 5000, so the
            // device types are not interchangeable here.
            PortableMissionFillSendReceiveTimeout = 100;
            MobileMissionFillInstallSendTimout = 3000;
            MobileMissionFillInstallReceiveTimeout = 30000;
            PortableMissionFillInstallSendTimout = 3000;
            // The portable install receive default is 20000 against 30000 for mobile.
            PortableMissionFillInstallReceiveTimeout = 20000;
        }

    }
}
