/*
 * Holds send and receive timeout integers for each operation and device kind (mobile, portable,
 * control head, encryption module), and fills them from built-in defaults or from an XML file. The
 * constructor applies InitDefaults, so every property has a value before ReadConfig is called.
 * ReadConfig then overwrites values section by section from progConfig.xml, which sits beside the
 * entry executable. In each section, a child element's name picks one property pair, and its
 * sendTimeout and receiveTimeout attributes set that pair. Any exception during reading makes
 * ReadConfig fall back to InitDefaults, so a failed read never leaves part of the file applied.
 */
using System;

using System.Reflection;
using System.Xml;

namespace TorteMex.TALMENEX.SYRELIN.XG100P.RadioComms
{
    /// <summary>
    /// Callers read the public properties after construction, and optionally after ReadConfig. The
    /// setters are public, so values can also be changed directly, but the next ReadConfig that
    /// matches that pair, or any fallback to defaults, will overwrite them.
    /// </summary>
    public class Configulator
    {
      // Firmware Specific Propeties
      public int MobileSendFirmwareSendTimeout { get; set; }
      public int MobileSendFirmwareReceiveTimeout { get; set; }

      public int MobileInstallFirmwareSendTimeout { get; set; }
      public int MobileInstallFirmwareReceiveTimeout { get; set; }

      public int PortableSendFirmwareSendTimeout { get; set; }
      public int PortableSendFirmwareReceiveTimeout { get; set; }

      public int PortableInstallFirmwareSendTimeout { get; set; }
      public int PortableInstallFirmwareReceiveTimeout { get; set; }

      public int ControlHeadSendFirmwareSendTimeout { get; set; }
      public int ControlHeadSendFirmwareReceiveTimeout { get; set; }

      public int ControlHeadInstallFirmwareSendTimeout { get; set; }
      public int ControlHeadInstallFirmwareReceiveTimeout { get; set; }

      /// <summary>
      /// The encryption module pairs are filled from the encryptionModSend and encryptionModInstall
      /// children of the firmware section, alongside the mobile, portable and control head firmware
      /// pairs above.
      /// </summary>
      public int EncryptionModSendModSendTimeout {get; set;}
      public int EncryptionModSendModReceiveTimeout {get;set;}

      public int EncryptionModInstallModSendTimeout {get;set;}
      public int EncryptionModInstallModReceiveTimeout {get;set;}


      /// <summary>
      /// The DefaultFill, Activation and Remove pairs below each come from a separate section, and
      /// in all three the children are named mobileDevice and portableDevice. Only the enclosing
      /// section decides which pair a child sets.
      /// </summary>
      public int MobileDefaultFillSendTimout { get; set; }
      public int MobileDefaultFillReceiveTimout { get; set; }

      public int PortableDefaultFillSendTimout { get; set; }
      public int PortableDefaultFillReceiveTimout { get; set; }

      public int MobileActivationSendTimeout { get; set; }
      public int MobileActivationReceiveTimeout { get; set; }

      public int PortableActivationSendTimeout { get; set; }
      public int PortableActivationReceiveTimeout { get; set; }

      public int MobileRemoveSendTimout { get; set; }
      public int MobileRemoveReceiveTimeout { get; set; }

      public int PortableRemoveSendTimout { get; set; }
      public int PortableRemoveReceiveTimeout { get; set; }

      /// <summary>
      /// Extraction has four pairs. The Request pairs are set by mobileDeviceRequest and
      /// portableDeviceRequest, and the Receive pairs by mobileDeviceReceive and
      /// portableDeviceReceive, all within the extraction section.
      /// </summary>
      public int MobileExtractionRequestSendTimeout { get; set; }
      public int MobileExtractionRequestReceiveTimeout { get; set; }

      public int PortableExtractionRequestSendTimeout { get; set; }
      public int PortableExtractionRequestReceiveTimeout { get; set; }

      public int MobileExtractionReceiveSendTimeout { get; set; }
      public int MobileExtractionReceiveReceiveTimeout { get; set; }

      public int PortableExtractionReceiveSendTimeout { get; set; }
      public int PortableExtractionReceiveReceiveTimeout { get; set; }

      /// <summary>
      /// The mission fill Send and Install pairs reuse the element names mobileDeviceSend,
      /// portableDeviceSend, mobileDeviceInstall and portableDeviceInstall from the firmware
      /// section. The same XML child name therefore sets different properties depending on whether
      /// it sits under firmware or missionFill.
      /// </summary>
      public int MobileMissionFillSendSendTimout {get; set; }
      public int MobileMissionFillSendReceiveTimeout {get; set;}

      public int PortableMissionFillSendSendTimout {get; set; }
      public int PortableMissionFillSendReceiveTimeout {get; set;}

      public int MobileMissionFillInstallSendTimout {get; set;}
      public int MobileMissionFillInstallReceiveTimeout {get; set;}

      public int PortableMissionFillInstallSendTimout {get; set;}
      public int PortableMissionFillInstallReceiveTimeout { get; set; }

      /// <summary>
      /// Only defaults are applied here; the file is not read until ReadConfig is called
      /// explicitly.
      /// </summary>
      public Configulator()
      {
          InitDefaults();
      }

        /// <summary>
        /// Loads progConfig.xml and applies six sections in a fixed order: firmware, defaultFill,
        /// activation, remove, extraction and missionFill. Children whose names match no case,
        /// including comment nodes, are skipped and leave their properties unchanged. If a name
        /// appears twice in one section, the later element wins, because each match simply assigns.
        /// Values are stored as parsed with no range check, so zero or negative numbers pass
        /// through.
        /// </summary>
        public void ReadConfig()
        {
            try 
            {
                XmlDocument xml = new XmlDocument();

                string exe_path = Assembly.GetEntryAssembly().Location;
                string fileName = Assembly.GetEntryAssembly().ManifestModule.Name;
                // Location is the full path of the entry executable and ManifestModule.Name is its
                // file name. Removing the name leaves the directory with its trailing separator: a
                // Location ending in \app\Tool.exe with name Tool.exe becomes a path ending in
                // \app\, and the config file name is appended to it directly.
                string exedir_path = exe_path.Replace(fileName, "");
                
                // A missing or malformed file throws here, and the catch below substitutes the
                // defaults for every property.
                xml.Load(exedir_path + "progConfig.xml");
                // GetElementsByTagName searches the whole document at any depth, and only the
                // first match, sections[0], is used. If there is no firmware element, the list
                // indexer yields null, the ChildNodes access throws, and control lands in the
                // catch.
                XmlNodeList sections = xml.GetElementsByTagName("firmware");

                foreach (XmlNode config in sections[0].ChildNodes)
                {
                    switch (config.Name)
                    {
                        case "encryptionModSend":
                            // The attribute indexer yields null when an attribute is absent, so a
                            // child missing sendTimeout or receiveTimeout throws on Value.
                            // Convert.ToInt32 throws on text that is not an integer or lies
                            // outside the Int32 range. For example, sendTimeout="1500"
                            // receiveTimeout="200" on encryptionModSend sets these two properties
                            // to 1500 and 200.
                            EncryptionModSendModSendTimeout = Convert.ToInt32(config.Attributes["sendTimeout"].Value);
                            EncryptionModSendModReceiveTimeout = Convert.ToInt32(config.Attributes["receiveTimeout"].Value);

                            break;

                        case "encryptionModInstall":
                            EncryptionModInstallModSendTimeout = Convert.ToInt32(config.Attributes["sendTimeout"].Value);
                            EncryptionModInstallModReceiveTimeout = Convert.ToInt32(config.Attributes["receiveTimeout"].Value);

                            break;

                        case "mobileDeviceSend":
                            MobileSendFirmwareSendTimeout = Convert.ToInt32(config.Attributes["sendTimeout"].Value);
                            MobileSendFirmwareReceiveTimeout = Convert.ToInt32(config.Attributes["receiveTimeout"].Value);

                            break;

                        case "mobileDeviceInstall":
                            MobileInstallFirmwareSendTimeout = Convert.ToInt32(config.Attributes["sendTimeout"].Value);
                            MobileInstallFirmwareReceiveTimeout = Convert.ToInt32(config.Attributes["receiveTimeout"].Value);

                            break;

                        case "portableDeviceSend":
                            PortableSendFirmwareSendTimeout = Convert.ToInt32(config.Attributes["sendTimeout"].Value);
                            PortableSendFirmwareReceiveTimeout = Convert.ToInt32(config.Attributes["receiveTimeout"].Value);

                            break;

                        case "portableDeviceInstall":
                            PortableInstallFirmwareSendTimeout = Convert.ToInt32(config.Attributes["sendTimeout"].Value);
                            PortableInstallFirmwareReceiveTimeout = Convert.ToInt32(config.Attributes["receiveTimeout"].Value);

                            break;

                        case "controlHeadSend":
                            ControlHeadSendFirmwareSendTimeout = Convert.ToInt32(config.Attributes["sendTimeout"].Value);
                            ControlHeadSendFirmwareReceiveTimeout = Convert.ToInt32(config.Attributes["receiveTimeout"].Value);

                            break;

                        case "controlHeadInstall":
                            ControlHeadInstallFirmwareSendTimeout = Convert.ToInt32(config.Attributes["sendTimeout"].Value);
                            ControlHeadInstallFirmwareReceiveTimeout = Convert.ToInt32(config.Attributes["receiveTimeout"].Value);

                            break;
                    }
                }

                // Every later section is required as well. A file that has firmware but lacks
                // defaultFill throws here, and the fallback then discards the firmware values
                // already applied above.
                sections = xml.GetElementsByTagName("defaultFill");
                foreach (XmlNode config in sections[0].ChildNodes)
                {
                    switch (config.Name)
                    {
                        case "mobileDevice":
                            MobileDefaultFillSendTimout = Convert.ToInt32(config.Attributes["sendTimeout"].Value);
                            MobileDefaultFillReceiveTimout = Convert.ToInt32(config.Attributes["receiveTimeout"].Value);
                            break;
                        case "portableDevice":
                            PortableDefaultFillSendTimout = Convert.ToInt32(config.Attributes["sendTimeout"].Value);
                            PortableDefaultFillReceiveTimout = Convert.ToInt32(config.Attributes["receiveTimeout"].Value);

                            break;

                    }
                }


                sections = xml.GetElementsByTagName("activation");
                foreach (XmlNode config in sections[0].ChildNodes)
                {
                    switch (config.Name)
                    {
                        case "mobileDevice":
                            MobileActivationSendTimeout = Convert.ToInt32(config.Attributes["sendTimeout"].Value);
                            MobileActivationReceiveTimeout = Convert.ToInt32(config.Attributes["receiveTimeout"].Value);

                            break;
                        case "portableDevice":
                            PortableActivationSendTimeout = Convert.ToInt32(config.Attributes["sendTimeout"].Value);
                            PortableActivationReceiveTimeout = Convert.ToInt32(config.Attributes["receiveTimeout"].Value);

                            break;

                    }
                }
                sections = xml.GetElementsByTagName("remove");
                foreach (XmlNode config in sections[0].ChildNodes)
                {
                    switch (config.Name)
                    {
                        case "mobileDevice":
                            MobileRemoveSendTimout = Convert.ToInt32(config.Attributes["sendTimeout"].Value);
                            MobileRemoveReceiveTimeout = Convert.ToInt32(config.Attributes["receiveTimeout"].Value);

                            break;
                        case "portableDevice":
                            PortableRemoveSendTimout = Convert.ToInt32(config.Attributes["sendTimeout"].Value);
                            PortableRemoveReceiveTimeout = Convert.ToInt32(config.Attributes["receiveTimeout"].Value);

                            break;

                    }
                }

                sections = xml.GetElementsByTagName("extraction");
                foreach (XmlNode config in sections[0].ChildNodes)
                {
                    switch (config.Name)
                    {
                        case "mobileDeviceRequest":
                            MobileExtractionRequestSendTimeout = Convert.ToInt32(config.Attributes["sendTimeout"].Value);
                            MobileExtractionRequestReceiveTimeout = Convert.ToInt32(config.Attributes["receiveTimeout"].Value);

                            break;
                        case "portableDeviceRequest":
                            PortableExtractionRequestSendTimeout = Convert.ToInt32(config.Attributes["sendTimeout"].Value);
                            PortableExtractionRequestReceiveTimeout = Convert.ToInt32(config.Attributes["receiveTimeout"].Value);
                            break;

                        case "mobileDeviceReceive":
                            MobileExtractionReceiveSendTimeout = Convert.ToInt32(config.Attributes["sendTimeout"].Value);
                            MobileExtractionReceiveReceiveTimeout = Convert.ToInt32(config.Attributes["receiveTimeout"].Value);

                            break;
                        case "portableDeviceReceive":
                            PortableExtractionReceiveSendTimeout = Convert.ToInt32(config.Attributes["sendTimeout"].Value);
                            PortableExtractionReceiveReceiveTimeout = Convert.ToInt32(config.Attributes["receiveTimeout"].Value);

                            break;

                    }
                }

                sections = xml.GetElementsByTagName("missionFill");
                foreach (XmlNode config in sections[0].ChildNodes)
                {
                    switch (config.Name)
                    {
                        case "mobileDeviceSend":
                            MobileMissionFillSendSendTimout = Convert.ToInt32(config.Attributes["sendTimeout"].Value);
                            MobileMissionFillSendReceiveTimeout = Convert.ToInt32(config.Attributes["receiveTimeout"].Value);

                            break;
                        case "portableDeviceSend":
                            PortableMissionFillSendSendTimout = Convert.ToInt32(config.Attributes["sendTimeout"].Value);
                            PortableMissionFillSendReceiveTimeout = Convert.ToInt32(config.Attributes["receiveTimeout"].Value);

                            break;
                        case "mobileDeviceInstall":
                            MobileMissionFillInstallSendTimout = Convert.ToInt32(config.Attributes["sendTimeout"].Value);
                            MobileMissionFillInstallReceiveTimeout = Convert.ToInt32(config.Attributes["receiveTimeout"].Value);

                            break;
                        case "portableDeviceInstall":
                            PortableMissionFillInstallSendTimout = Convert.ToInt32(config.Attributes["sendTimeout"].Value);
                            PortableMissionFillInstallReceiveTimeout = Convert.ToInt32(config.Attributes["receiveTimeout"].Value);

                            break;
                    }
                }

            }
            catch (Exception)
            {
                // Every exception type is caught and all properties are reset, so properties
                // assigned from the file before the failure are overwritten too. A read that fails
                // midway leaves pure defaults rather than a blend, and no error reaches the
                // caller.
                InitDefaults();
            }
        }

        /// <summary>
        /// Assigns a fixed value to every timeout property. It serves both the constructor and the
        /// fallback for a failed ReadConfig, so any property added to the class needs a line here
        /// to get a value on both paths; otherwise it stays 0 until the file sets it.
        /// </summary>
        private void InitDefaults()
        {
            // The numbers are stored exactly as written, in the same unit the file's attributes
            // use, since ReadConfig assigns file values to these same properties without
            // conversion.
            EncryptionModSendModSendTimeout = 200000;
            EncryptionModSendModReceiveTimeout = 100;

            EncryptionModInstallModSendTimeout = 3000;
            EncryptionModInstallModReceiveTimeout = 30000;

            MobileSendFirmwareSendTimeout = 1200000;
            MobileSendFirmwareReceiveTimeout = 100;

            MobileInstallFirmwareSendTimeout = 600000;
            MobileInstallFirmwareReceiveTimeout = 1200000;

            PortableSendFirmwareSendTimeout = 420000;
            PortableSendFirmwareReceiveTimeout = 100;

            PortableInstallFirmwareSendTimeout = 3000;
            PortableInstallFirmwareReceiveTimeout = 300000;

            ControlHeadSendFirmwareSendTimeout = 600000;
            ControlHeadSendFirmwareReceiveTimeout = 100;

            ControlHeadInstallFirmwareSendTimeout = 3000;
            ControlHeadInstallFirmwareReceiveTimeout = 600000;

            MobileDefaultFillSendTimout = 3000;
            MobileDefaultFillReceiveTimout = 45000;

            PortableDefaultFillSendTimout = 3000;
            PortableDefaultFillReceiveTimout = 45000;

            MobileActivationSendTimeout = 60000;
            MobileActivationReceiveTimeout = 60000;

            PortableActivationSendTimeout = 6000;
            PortableActivationReceiveTimeout = 90000;

            MobileRemoveSendTimout = 4000;
            MobileRemoveReceiveTimeout = 10000;

            PortableRemoveSendTimout = 4000;
            PortableRemoveReceiveTimeout = 10000;

            MobileExtractionRequestSendTimeout = 3000;
            MobileExtractionRequestReceiveTimeout = 60000;

            PortableExtractionRequestSendTimeout = 3000;
            PortableExtractionRequestReceiveTimeout = 60000;

            MobileExtractionReceiveSendTimeout = 600000;
            MobileExtractionReceiveReceiveTimeout = 100;

            PortableExtractionReceiveSendTimeout = 600000;
            PortableExtractionReceiveReceiveTimeout = 100;

            MobileMissionFillSendSendTimout = 600000;
            MobileMissionFillSendReceiveTimeout = 5000;

            PortableMissionFillSendSendTimout = 600000;
            // The portable mission fill send pair defaults to a receive timeout of 100, while the
            // mobile counterpart uses 5000. Defaults differ per device kind here and in the
            // activation pairs, so the mobile and portable lines should not be assumed to match
            // when editing.
            PortableMissionFillSendReceiveTimeout = 100;

            MobileMissionFillInstallSendTimout = 3000;
            MobileMissionFillInstallReceiveTimeout = 30000;

            PortableMissionFillInstallSendTimout = 3000;
            PortableMissionFillInstallReceiveTimeout = 20000;
        }
    }
}
