/*
 * Keeps one list of licenses: the PC license, named after this computer and valid when its PC
 * license file is, followed by one license per attached dongle built from the dongle's block.
 * Initialize rebuilds that list and subscribes once to the shared static DongleDriver; the attach
 * and detach handlers then replace or remove dongle entries and raise DongleAdded or
 * DongleRemoved, and Dispose unsubscribes. The static members need no instance: they read one
 * dongle's license, write a license's settings back into its dongle block as XML, and hand license
 * file work to DesawareLicenseUtility with paths built from its LicenseFilePath.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using Desaware.MachineLicense40;
using DesawareLicense;
using Dongle;
using TinyLogLib;

namespace TORLELINComponent
{
    /// <summary>
    /// The dongle and PC license layer: the PC license of this computer, one license per attached
    /// dongle read from its licence block, dongle attach and detach notices, and the PC license
    /// file operations, which hand on to DesawareLicenseUtility.
    /// </summary>
    public class LicenseManager : IDisposable
    {
        #region Constructors
        /// <summary>
        /// Nothing is read here; the list stays empty until Initialize.
        /// </summary>
        public LicenseManager()
        {
        }
        #endregion Constructors

        #region Events
        /// <summary>
        /// Both events carry the License concerned and fire only after the list has changed.
        /// </summary>
        public event EventHandler<LicenseEventArgs> DongleAdded;
        public event EventHandler<LicenseEventArgs> DongleRemoved;
        #endregion Events

        #region Public methods
        /// <summary>
        /// Reads the PC license and the license of every attached dongle, and starts listening
        /// for dongles being attached or detached.
        /// </summary>
        public void Initialize()
        {
            // Clearing first makes a second call rebuild the list instead of appending to it; the
            // PC license is always the first entry.
            this.licenses.Clear();
            this.licenses.Add( CreatePCLicense() );

            // A dongle whose block can't be read gives null and is left out; a block of unknown
            // type still gives a license, marked corrupted.
            foreach ( string dongleId in Driver.GetAttachedDongleIds() )
            {
                License license = ReadDongleLicense( dongleId );
                if ( license != null )
                {
                    this.licenses.Add( license );
                }
            }

            // The flag stops a repeated Initialize from subscribing again, which would read each
            // attached dongle twice and raise DongleAdded twice.
            if ( !this.listening )
            {
                Driver.DongleAttached += this.Driver_DongleAttached;
                Driver.DongleDetached += this.Driver_DongleDetached;
                this.listening = true;
            }
        }

        public IEnumerable<ILicense> Licenses
        {
            // Hands out the list itself, not a copy, so callers see later attach and detach
            // changes.
            get { return this.licenses; }
        }

        /// <summary>
        /// The programming ID of the PC license is the name of this computer.
        /// </summary>
        public string GetProgrammingIdForPCLicense()
        {
            // The same value that CreatePCLicense uses as the PC license's Id.
            return Environment.MachineName;
        }

        public void Dispose()
        {
            // The static Driver outlives this instance, and while subscribed its events keep the
            // instance reachable.
            if ( this.listening )
            {
                Driver.DongleAttached -= this.Driver_DongleAttached;
                Driver.DongleDetached -= this.Driver_DongleDetached;
                this.listening = false;
            }
        }
        #endregion Public methods

        #region Dongle access
        /// <summary>
        /// Reads the license of one dongle; null when the dongle can't be read or holds a license of
        /// another type. The block is always read afresh (callers pass fromCache false).
        /// </summary>
        public static ILicense ReadLicenseInfo( string dongleId, LicenseType licenseType, bool fromCache )
        {
            // fromCache is not read. A license marked IsDongleCorrupted is still returned when its
            // LicenseType matches.
            License license = ReadDongleLicense( dongleId );
            if ( license == null || license.LicenseType != licenseType )
            {
                return null;
            }

            return license;
        }

        /// <summary>
        /// Writes the dynamic settings (counters, password state, expiration) to the dongle.
        /// </summary>
        public static bool WriteDynamicDongleSettingsFor( ILicense license )
        {
            // Only block.DynamicSettings is replaced; the settings already in the block are
            // written back unchanged.
            return WriteDongle( license, false );
        }

        /// <summary>
        /// Writes the settings and the dynamic settings to the dongle.
        /// </summary>
        public static bool WriteAllDongleSettingsFor( ILicense license )
        {
            // Both XML parts are serialized afresh before the block is written.
            return WriteDongle( license, true );
        }
        #endregion Dongle access

        #region License files
        public static bool IsValidInstallCode( ILicense license, string installationCode )
        {
            return DesawareLicenseUtility.IsValidInstallationCode( installationCode, license.LicenseType, license.Id );
        }

        public static bool InstallLicense( ILicense license, string installationCode, out string installationStatus, out bool deferred )
        {
            // The dongle's license file path is derived from its id; the status and the deferred
            // flag come straight from DesawareLicenseUtility.
            return DesawareLicenseUtility.InstallLicense( installationCode, license.LicenseType,
                GetDongleLicenseFilePath( license.Id ), license.Id, out installationStatus, out deferred );
        }

        public static bool UpdateLicense( ILicense license, out string installationStatus )
        {
            return DesawareLicenseUtility.UpdateLicense( license.LicenseType, GetDongleLicenseFilePath( license.Id ),
                license.Id, out installationStatus );
        }

        public static bool ActivateLicenseForAnotherPC( string fileName, out string activationStatus )
        {
            return DesawareLicenseUtility.ActivateLicenseForAnotherPC( fileName, out activationStatus );
        }

        public static bool UpdateLicenseForAnotherPC( string fileName, out string installationStatus )
        {
            return DesawareLicenseUtility.UpdateLicenseForAnotherPC( fileName, out installationStatus );
        }

        public static bool IsDeferredPCLicense()
        {
            // True when at least one deferred license is waiting.
            return DesawareLicenseUtility.RetrieveDeferredLicenses().Length > 0;
        }

        public static string GetPCLicenseFilePath()
        {
            // The name is appended with no separator, so LicenseFilePath must end in one for the
            // file to land inside that folder.
            return DesawareLicenseUtility.LicenseFilePath + "TorlelinPC.dlsc";
        }

        public static void ImportLicense( string fileName )
        {
            DesawareLicenseUtility.ImportLicense( fileName );
        }
        #endregion License files

        #region Private methods
        private static string GetDongleLicenseFilePath( string dongleId )
        {
            // A dongle's file is named after its id with the .dlsc extension, in the same folder
            // as the PC license file.
            return DesawareLicenseUtility.LicenseFilePath + dongleId + ".dlsc";
        }

        private static License CreatePCLicense()
        {
            // Only Id, type and validity are set; the ClientLicense is disposed straight after the
            // validity check.
            License license = new License();
            license.Id = Environment.MachineName;
            license.LicenseType = LicenseType.PC;
            using ( ClientLicense clientLicense = DesawareLicenseUtility.CreateTorlelinPC() )
            {
                license.IsValid = DesawareLicenseUtility.IsValidLicense( clientLicense );
            }
            return license;
        }

        /// <summary>
        /// Builds the license of one dongle from its licence block; its validity is that of the
        /// dongle's license file.
        /// </summary>
        private static License ReadDongleLicense( string dongleId )
        {
            // A null block means no license at all, not a corrupted one.
            DongleBlock block = Driver.ReadBlock( dongleId );
            if ( block == null )
            {
                return null;
            }

            License license = new License();
            license.Id = dongleId;
            // Together with Id, this flag is what the attach and detach handlers match on.
            license.HasDongleLicense = true;
            license.IsDemo = block.IsDemo;
            license.DemoExpiration = block.DemoExpiration;
            // A demo dated today is still running, and a demo with no date never counts as expired
            // here.
            license.IsDemoExpired = block.IsDemo && block.DemoExpiration.HasValue && block.DemoExpiration.Value < DateTime.Today;
            license.LastDongleDate = block.LastDongleDate;
            license.IsLicensedForSyrelin = block.IsLicensedForSyrelin;
            license.IsLicensedForSyrelin2 = block.IsLicensedForSyrelin2;
            license.IsSecondaryDistribution = block.IsSecondaryDistribution;
            license.IsConventionalOnly = block.IsConventionalOnly;
            license.IsDongleBatteryDead = block.IsBatteryDead;

            LicenseType licenseType;
            // Enum.TryParse is case-sensitive here. A text that doesn't parse, or that names any
            // type but Master or Distribution, returns the license marked corrupted, without pairs
            // or settings and without a validity check.
            if ( !Enum.TryParse( block.LicenseType, out licenseType ) ||
                 ( licenseType != LicenseType.Master && licenseType != LicenseType.Distribution ) )
            {
                license.IsDongleCorrupted = true;
                return license;
            }

            try
            {
                // Any exception from here on is logged and marks the license corrupted, yet
                // validity is still checked below. For example, a pair text "12AB" without a colon
                // splits into one part, so parts[1] throws; pairs added before the failure stay in
                // the list.
                AddPairs( license.WacnSystemIdPairs, block.WacnSystemIdPairs );
                AddPairs( license.InteropWacnSystemIdPairs, block.InteropWacnSystemIdPairs );
                // Set only after both pair lists have parsed, so a pair failure leaves LicenseType
                // at whatever License starts with.
                license.LicenseType = licenseType;
                // A null Settings array gives ReadDongleSettings a null reader; DynamicSettings,
                // unlike Settings, is checked for null first.
                using ( XmlTextReader reader = CreateReader( block.Settings ) )
                {
                    license.ReadDongleSettings( reader );
                }
                if ( block.DynamicSettings != null )
                {
                    using ( XmlTextReader reader = CreateReader( block.DynamicSettings ) )
                    {
                        license.ReadDynamicDongleSettings( reader );
                    }
                }
            }
            catch ( Exception ex )
            {
                TinyLog.Singleton.LogError( string.Format( "LicenseManager: dongle {0} settings can't be read: {1}", dongleId, ex.Message ) );
                license.IsDongleCorrupted = true;
            }

            // The local licenseType, not license.LicenseType, picks the Master or Distribution
            // file check, so the check still runs when parsing above failed.
            ClientLicense clientLicense = licenseType == LicenseType.Master ?
                DesawareLicenseUtility.CreateTorlelinMaster( GetDongleLicenseFilePath( dongleId ), dongleId ) :
                DesawareLicenseUtility.CreateTorlelinDistribution( GetDongleLicenseFilePath( dongleId ), dongleId );
            using ( clientLicense )
            {
                license.IsValid = DesawareLicenseUtility.IsValidLicense( clientLicense );
            }

            return license;
        }

        private static void AddPairs( IList<IWacnSystemIdPair> pairs, string[] texts )
        {
            if ( texts == null )
            {
                return;
            }

            foreach ( string text in texts )
            {
                string[] parts = text.Split( ':' );
                // Each text is "WACN:SystemId" in hexadecimal, or "*:*" for the wildcard; any
                // parts after the second are ignored.
                pairs.Add( WacnSystemIdPair.Create( parts[0], parts[1] ) );
            }
        }

        private static XmlTextReader CreateReader( byte[] xml )
        {
            // Null in, null out; XmlTextReader is used directly rather than XmlReader.Create.
            return xml == null ? null : new XmlTextReader( new MemoryStream( xml ) );
        }

        private static bool WriteDongle( ILicense license, bool allSettings )
        {
            // Returns false before touching the driver.
            if ( license == null || !license.SupportsDongleSettings )
            {
                return false;
            }

            // The block is read fresh so that any part not rewritten below keeps what the dongle
            // already holds.
            DongleBlock block = Driver.ReadBlock( license.Id );
            if ( block == null )
            {
                TinyLog.Singleton.LogError( string.Format( "LicenseManager: dongle {0} is not attached.", license.Id ) );
                return false;
            }

            if ( allSettings )
            {
                block.Settings = Serialize( license.WriteDongleSettings );
            }
            block.DynamicSettings = Serialize( license.WriteDynamicDongleSettings );

            // The driver's result is returned as it is; the License object is not changed either
            // way.
            return Driver.WriteBlock( license.Id, block );
        }

        /// <summary>
        /// The password hashes are arbitrary bytes decoded as UTF-8, which XmlWriter.Create with its
        /// default settings refuses; XmlTextWriter writes them as they are.
        /// </summary>
        private static byte[] Serialize( Action<XmlWriter> write )
        {
            MemoryStream ms = new MemoryStream();
            using ( XmlTextWriter writer = new XmlTextWriter( ms, Encoding.UTF8 ) )
            {
                write( writer );
                // Flushing before ToArray pushes the writer's buffered output into the stream;
                // without it the end of the XML would be missing.
                writer.Flush();
                return ms.ToArray();
            }
        }

        private void Driver_DongleAttached( object sender, DongleEventArgs e )
        {
            License license = ReadDongleLicense( e.DongleId );
            if ( license == null )
            {
                return;
            }

            // Any earlier entry for this dongle is dropped first, so an attach replaces the entry
            // rather than duplicating it; only entries with HasDongleLicense are matched.
            this.licenses.RemoveAll( x => x.Id == e.DongleId && x.HasDongleLicense );
            this.licenses.Add( license );
            if ( this.DongleAdded != null )
            {
                this.DongleAdded( this, new LicenseEventArgs( license ) );
            }
        }

        private void Driver_DongleDetached( object sender, DongleEventArgs e )
        {
            // A dongle whose block couldn't be read never got an entry, so its detach raises
            // nothing.
            License license = this.licenses.Find( x => x.Id == e.DongleId && x.HasDongleLicense );
            if ( license == null )
            {
                return;
            }

            this.licenses.Remove( license );
            if ( this.DongleRemoved != null )
            {
                this.DongleRemoved( this, new LicenseEventArgs( license ) );
            }
        }
        #endregion Private methods

        #region Fields
        /// <summary>
        /// Static: one driver shared by every LicenseManager and by the static methods; instances
        /// only subscribe to its events.
        /// </summary>
        private static readonly DongleDriver Driver = new DongleDriver();
        /// <summary>
        /// Order: the PC license first, then dongles in the order they were read or attached.
        /// </summary>
        private readonly List<License> licenses = new List<License>();
        private bool listening;
        #endregion
    }
}
