/*
 * Declares the operations of one license: password and security-key authentication with separate
 * attempt counters, the WACN/System ID pairs it covers, demo and custom expiration, the load-code
 * and write-personality limits, and the dongle settings it reads from and writes to XML. It
 * derives from ICloneable. LicenseManager builds its licenses through these members.
 */
using System;
using System.Collections.Generic;
using System.Xml;
namespace TORLELINComponent
{
    /// <summary>
    /// A master, distribution or PC license as read from a dongle or a PC license file.
    /// </summary>
    public interface ILicense : ICloneable
    {
        IDictionary<IWacnSystemIdPair, IAccessPolicy> AccessPolicyAssignments { get; }
        bool AreSecurityKeysPasswordsSet { get; }
        bool Authenticate( string password );
        bool AuthenticateSecurityKeys( string password, bool isAdmin );
        void CopyDynamicSettingsStateFrom( ILicense copyFrom, bool copyDistributionParameters );
        DateTime? CustomExpiration { get; set; }
        DateTime? DemoExpiration { get; set; }
        bool DoPasswordsMatch( string password );
        bool DoSecurityKeyPasswordsMatch( string password, bool isAdmin );
        bool EraseSecurityKeys();
        bool HasDongleLicense { get; set; }
        bool HasSecurityKeys { get; }
        /// <summary>
        /// For a dongle license this is the dongle id; for the PC license it is the machine name.
        /// </summary>
        string Id { get; set; }
        byte IncorrectPasswordAttempts { get; set; }
        byte IncorrectSecurityKeysAdminPasswordAttempts { get; set; }
        byte IncorrectSecurityKeysUserPasswordAttempts { get; set; }
        /// <summary>
        /// LicenseManager adds to this list and to WacnSystemIdPairs while reading a dongle block,
        /// so the getters must return lists that accept Add.
        /// </summary>
        IList<IWacnSystemIdPair> InteropWacnSystemIdPairs { get; }
        bool IsAuthenticated { get; set; }
        bool IsCompatibleMasterAvailable( IEnumerable<ILicense> licenses );
        bool IsCompatibleMasterFor( ILicense distributionLicense );
        bool IsConventionalOnly { get; set; }
        bool IsCustomExpirationEnabled { get; set; }
        bool IsCustomExpired { get; }
        bool IsDemo { get; set; }
        /// <summary>
        /// LicenseManager sets this only for a demo whose expiration date lies strictly before
        /// today.
        /// </summary>
        bool IsDemoExpired { get; set; }
        bool IsDistributionCompatible( ILicense distributionLicense, IEnumerable<ILicense> masterLicenses );
        bool? IsDongleBatteryDead { get; set; }
        /// <summary>
        /// Get-only here, yet LicenseManager sets it on its License objects when a block's type
        /// isn't Master or Distribution or its settings can't be read.
        /// </summary>
        bool IsDongleCorrupted { get; }
        bool? IsLicensedForSyrelin { get; set; }
        bool? IsLicensedForSyrelin2 { get; set; }
        bool IsLoadCodeRestricted { get; set; }
        bool IsLocked { get; }
        bool IsPasswordProtected { get; set; }
        bool IsSecondaryDistribution { get; set; }
        bool IsSecurityKeysAdminAuthenticated { get; set; }
        bool IsSecurityKeysUserAuthenticated { get; set; }
        bool IsSecurityKeysUserLocked { get; }
        bool IsUnsupported { get; }
        bool IsValid { get; set; }
        bool IsWritePersonalityRestricted { get; set; }
        DateTime? LastDongleDate { get; set; }
        LicenseType LicenseType { get; set; }
        ushort LoadCodeLimit { get; set; }
        ILicense Merge( ILicense license );
        string Name { get; set; }
        string Notes { get; set; }
        /// <summary>
        /// Set-only; only the hash can be read back.
        /// </summary>
        string Password { set; }
        string PasswordHash { get; set; }
        /// <summary>
        /// LicenseManager calls ReadDongleSettings first and ReadDynamicDongleSettings only when
        /// the block holds dynamic settings.
        /// </summary>
        void ReadDongleSettings( XmlReader reader );
        void ReadDynamicDongleSettings( XmlReader reader );
        void ResetDongleSettings();
        IList<ISecurityKey> SecurityKeys { get; set; }
        string SecurityKeysAdminPassword { set; }
        string SecurityKeysAdminPasswordHash { get; }
        string SecurityKeysUserPassword { set; }
        string SecurityKeysUserPasswordHash { get; }
        void SetSecurityKeysPasswordHashes( ILicense sourceDongle );
        bool SupportsCustomExpiration { get; set; }
        /// <summary>
        /// When false, LicenseManager's dongle writes return false before reading the dongle.
        /// </summary>
        bool SupportsDongleSettings { get; }
        IList<IWacnSystemIdPair> WacnSystemIdPairs { get; }
        /// <summary>
        /// LicenseManager passes both writers as Action&lt;XmlWriter&gt; into an XmlTextWriter;
        /// WriteDongleSettings runs only for a full write, the dynamic one on every write.
        /// </summary>
        void WriteDongleSettings( XmlWriter writer );
        void WriteDynamicDongleSettings( XmlWriter writer );
        ushort WritePersonalityLimit { get; set; }
    }
}
