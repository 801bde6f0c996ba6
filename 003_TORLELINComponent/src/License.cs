/*
 * Models one license (PC, master dongle or distribution dongle) and decides whether licenses may
 * be used together. The LicenseType setter creates the DongleSettings object behind most members:
 * passwords, counters, limits, name, security keys and access policies. A new License has no
 * settings, so its type must be set before those members are touched. The License owns two pair
 * lists, main and interop, and passes them to the settings factories and to PostReadCleanup when
 * XML is read. Password checks hand matching to the settings and log failures, compatibility
 * checks scan master licenses for matching pairs, and Merge builds a new master from two licenses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using TinyLogLib;
using System.Security.Principal;

namespace TORLELINComponent
{
    /// <summary>
    /// Equality and hashing cover the settings object, the scalar flags and both pair lists, but
    /// not IsAuthenticated or the security-key authentication flags.
    /// </summary>
    public class License : ILicense, ICloneable
    {
        #region Constructors
        /// <summary>
        /// Leaves the settings object null and both pair lists empty; nothing backed by settings
        /// works until LicenseType is set to Master, Distribution or PC.
        /// </summary>
        public License()
            : base()
        {
        }
        #endregion Constructors

        #region Public properties
        #region ILicense Members
        public System.Collections.Generic.IDictionary<IWacnSystemIdPair, IAccessPolicy> AccessPolicyAssignments
        {
            get
            {
                // Null until LicenseType has created settings, so callers that add to the
                // dictionary must set the type first, as CreateWildcardLicense does.
                if ( this.dongleSettings != null )
                {
                    return this.dongleSettings.AccessPolicyAssignments;
                }
                else
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// Called when the user enters a password.
        /// </summary>
        /// <param name="password">None hashed password.</param>
        /// <returns><c>True</c> if the password authenticates successfully.</returns>
        public bool Authenticate( string password )
        {
            // Cleared first, so an unprotected license, or a wrong password, returns false and
            // also drops any earlier authentication.
            this.IsAuthenticated = false;

            if ( this.IsPasswordProtected )
            {
                if ( this.DoPasswordsMatch( password ) )
                {
                    this.IsAuthenticated = true;
                }
                else
                {
                    WindowsIdentity WI = WindowsIdentity.GetCurrent();
                    // The count in the log includes this attempt; the stored counter is not
                    // written here. Example: 9 stored failures gives attempt 10, so both the
                    // warning and the lock error below are logged.
                    int attempt = this.IncorrectPasswordAttempts + 1;
                        TinyLog.Singleton.LogWarning( string.Format( "Authentication Failure:  Invalid dongle password entered{0}" +
                                                                 "Invalid Password Count:  {1}{0}" +
                                                                 "Dongle ID:  {2}{0}" +
                                                                 "Computer:  {3}{0}" +
                                                                 "User:  {4}",
                        Environment.NewLine, attempt, this.Id, Environment.MachineName, WI.Name ) );
                    if ( attempt >= 10 )
                    {
                            TinyLog.Singleton.LogError( string.Format( "*** Dongle Locked ***{0}" +
                                                                     "Dongle ID:  {1}{0}" +
                                                                     "Computer:  {2}{0}" +
                                                                     "User:  {3}",
                            Environment.NewLine, this.Id, Environment.MachineName, WI.Name ) );
                    }
                }
            }

            return this.IsAuthenticated;
        }
        /// <summary>
        /// Called when the user enters a Security Keys password.
        /// </summary>
        /// <param name="password">None hashed password.</param>
        /// <returns><c>True</c> if a password authenticates successfully.</returns>
        public bool AuthenticateSecurityKeys( string password, bool isAdmin )
        {
            bool authenticated = false;

            // The settings do the matching; isAdmin picks whether the admin or the user hash is
            // checked.
            if ( this.DoSecurityKeyPasswordsMatch( password, isAdmin ) )
            {
                if ( isAdmin )
                {
                    // Success sets only the flag for the role tried and leaves the other role's
                    // flag alone; the user flag is stored in the settings object, the admin flag
                    // on this License.
                    authenticated = this.IsSecurityKeysAdminAuthenticated = true;
                }
                else
                {
                    authenticated = this.IsSecurityKeysUserAuthenticated = true;
                }
            }
            else
            {
                WindowsIdentity WI = WindowsIdentity.GetCurrent();
                // The counter is chosen per role and this attempt is added. Unlike Authenticate, a
                // tenth or later failure logs only the error, with no warning: keys erased for the
                // admin role, dongle locked for the user role. Example: 4 stored user failures
                // logs a warning with count 5.
                int attempt = ( isAdmin ? this.IncorrectSecurityKeysAdminPasswordAttempts : this.IncorrectSecurityKeysUserPasswordAttempts ) + 1;
                string iama = isAdmin ? " Administrator " : " User ";
                if ( attempt >= 10 )
                {
                    string whatToLogAsError = isAdmin ? "Security Keys Erased" : "Dongle Locked";
                    TinyLog.Singleton.LogError( string.Format( "*** {4} ***{0}" +
                                                             "Dongle ID:  {1}{0}" +
                                                             "Computer:  {2}{0}" +
                                                             "User:  {3}",
                    Environment.NewLine, this.Id, Environment.MachineName, WI.Name, whatToLogAsError ) );
                }
                else
                {
                    TinyLog.Singleton.LogWarning( string.Format( "Authentication Failure:  Invalid dongle Security Key{5}password entered{0}" +
                                                             "Invalid Password Count:  {1}{0}" +
                                                             "Dongle ID:  {2}{0}" +
                                                             "Computer:  {3}{0}" +
                                                             "User:  {4}",
                    Environment.NewLine, attempt, this.Id, Environment.MachineName, WI.Name, iama ) );
                }
            }

            return authenticated;
        }
        /// <summary>
        /// Creates a memberwise copy of this instance.  Not all of the fields are copied.
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // Setting LicenseType on the copy may create a fresh settings object, which the cloned
            // settings then replace.
            License copy = new License();

            copy.DemoExpiration = this.DemoExpiration;
            copy.HasDongleLicense = this.HasDongleLicense;
            copy.Id = this.Id;
            copy.IsAuthenticated = this.IsAuthenticated;
            copy.IsConventionalOnly = this.IsConventionalOnly;
            copy.IsDemo = this.IsDemo;
            copy.IsDemoExpired = this.IsDemoExpired;
            copy.IsDongleBatteryDead = this.IsDongleBatteryDead;
            copy.IsDongleCorrupted = this.IsDongleCorrupted;
            copy.IsLicensedForSyrelin = this.IsLicensedForSyrelin;
            copy.IsLicensedForSyrelin2 = this.IsLicensedForSyrelin2;
            copy.IsUnsupported = this.IsUnsupported;
            copy.IsSecondaryDistribution = this.IsSecondaryDistribution;
            copy.IsValid = this.IsValid;
            copy.SupportsCustomExpiration = this.SupportsCustomExpiration;
            copy.LastDongleDate = this.LastDongleDate;
            // Members that read through dongleSettings, such as the password hash, name, notes and
            // limits, are not assigned here; they arrive with the cloned settings object.
            copy.LicenseType = this.LicenseType;     // Deep copies
            copy.dongleSettings = this.dongleSettings.Clone() as DongleSettings;

            // The user flag is stored in the copy's settings, so it has to be set after the
            // settings assignment above; set earlier, it would go to the settings object that gets
            // replaced.
            copy.IsSecurityKeysAdminAuthenticated = this.IsSecurityKeysAdminAuthenticated;
            copy.IsSecurityKeysUserAuthenticated = this.IsSecurityKeysUserAuthenticated;

            // The copy gets new lists holding the same pair objects, so adding or removing on one
            // license leaves the other's lists unchanged, while the pairs themselves are shared.
            foreach ( IWacnSystemIdPair pair in this.wacnSystemIdPairs )
            {
                copy.wacnSystemIdPairs.Add( pair );
            }
            foreach ( IWacnSystemIdPair pair in this.interopWacnSystemIdPairs )
            {
                copy.interopWacnSystemIdPairs.Add( pair );
            }

            return copy;
        }
        /// <summary>
        /// Contains wildcard.
        /// </summary>
        /// <param name="license">The license.</param>
        /// <returns></returns>
        private static bool ContainsWildcard( ILicense license )
        {
            // True when any pair is flagged as wildcard; the list is read through the interface,
            // so any ILicense can be tested.
            return ( license.WacnSystemIdPairs.FirstOrDefault( x => x.IsWildcard ) != null );
        }
        /// <summary>
        /// Used by the config tool to replace the contents of a newly imported license with settings
        /// that may be stored dynamically in the file.
        /// </summary>
        /// <param name="copyFrom">The license to copy the data from.</param>
        public void CopyDynamicSettingsStateFrom( ILicense copyFrom, bool copyDistributionParameters )
        {
            if ( copyFrom == null )
            {
                throw new ArgumentNullException( "copyFrom" );
            }

            // Both Id and LicenseType must match, so state only moves between two instances of the
            // same license.
            if ( this.Id != copyFrom.Id || this.LicenseType != copyFrom.LicenseType )
            {
                throw new InvalidOperationException( "Copying is only allowed from the same license." );
            }

            this.IsValid = copyFrom.IsValid;
            this.IsSecondaryDistribution = copyFrom.IsSecondaryDistribution;
            this.IsDemo = copyFrom.IsDemo;
            this.IsDemoExpired = copyFrom.IsDemoExpired;
            this.LastDongleDate = copyFrom.LastDongleDate;
            // Taken before the hash is overwritten, so it tells whether the incoming hash differs
            // from the one this instance had.
            bool passwordDiffers = string.Compare( this.PasswordHash, copyFrom.PasswordHash, StringComparison.Ordinal ) != 0;
            this.PasswordHash = copyFrom.PasswordHash;
            this.IsPasswordProtected = copyFrom.IsPasswordProtected;
            this.IncorrectPasswordAttempts = copyFrom.IncorrectPasswordAttempts;

            // An unchanged hash keeps any earlier authentication, while a changed hash on a
            // protected license forces the password to be entered again; when protection is off,
            // IsAuthenticated is left as it was.
            if ( this.IsPasswordProtected )
            {
                // User must authenticate password.
                if ( passwordDiffers )
                {
                    this.IsAuthenticated = false;
                }
            }

            // Values are read through copyFrom's getters, so a secondary distribution source hands
            // over its restrictions as false and its limits as 0.
            if ( copyDistributionParameters && copyFrom.LicenseType == LicenseType.Distribution )
            {
                this.IsCustomExpirationEnabled = copyFrom.IsCustomExpirationEnabled;
                this.CustomExpiration = copyFrom.CustomExpiration;

                this.IsLoadCodeRestricted = copyFrom.IsLoadCodeRestricted;
                this.LoadCodeLimit = copyFrom.LoadCodeLimit;

                this.IsWritePersonalityRestricted = copyFrom.IsWritePersonalityRestricted;
                this.WritePersonalityLimit = copyFrom.WritePersonalityLimit;
            }
        }
        /// <summary>
        /// Creates the wildcard license.
        /// </summary>
        /// <returns></returns>
        private static License CreateWildcardLicense()
        {
            License license = new License();
            // Setting Master creates master settings; ReadDongleSettings with no reader parses
            // nothing but still runs PostReadCleanup on the pair lists.
            license.LicenseType = LicenseType.Master;
            license.ReadDongleSettings( null );
            // A default-constructed pair is added and mapped to an unrestricted policy; Merge
            // returns this license whenever either input holds a wildcard pair.
            WacnSystemIdPair pair = new WacnSystemIdPair();
            license.WacnSystemIdPairs.Add( pair );
            license.AccessPolicyAssignments.Add( pair, AccessPolicyFactory.CreateUnrestricted() );
            return license;
        }
        /// <summary>
        /// Reads and writes the settings directly, so LicenseType must already be Master,
        /// Distribution or PC.
        /// </summary>
        public DateTime? CustomExpiration
        {
            get { return this.dongleSettings.CustomExpiration; }
            set { this.dongleSettings.CustomExpiration = value; }
        }
        /// <summary>
        /// Demo expiration in the dongle.
        /// </summary>
        public DateTime? DemoExpiration
        {
            get;
            set;
        }
        public bool DoSecurityKeyPasswordsMatch( string password, bool isAdmin )
        {
            // isAdmin selects which stored hash the settings compare the password with.
            return this.dongleSettings.DoSecurityKeyPasswordsMatch( password, isAdmin );
        }
        public bool DoPasswordsMatch( string password )
        {
            return this.dongleSettings.DoPasswordsMatch( password );
        }
        /// <summary>
        /// Write-only here; the value is read back only through the hash property that follows.
        /// </summary>
        public string SecurityKeysAdminPassword
        {
            set { this.dongleSettings.SecurityKeysAdminPassword = value; }
        }
        public string SecurityKeysAdminPasswordHash
        {
            get { return this.dongleSettings.SecurityKeysAdminPasswordHash; }
        }
        public string SecurityKeysUserPassword
        {
            set { this.dongleSettings.SecurityKeysUserPassword = value; }
        }
        public string SecurityKeysUserPasswordHash
        {
            get { return this.dongleSettings.SecurityKeysUserPasswordHash; }
        }
        public IList<ISecurityKey> SecurityKeys
        {
            get
            {
                // Gives null while there are no settings, and the setter then does nothing.
                if ( this.dongleSettings != null )
                {
                    return this.dongleSettings.SecurityKeys;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                if ( this.dongleSettings != null )
                {
                    this.dongleSettings.SecurityKeys = value;
                }
            }
        }
        public bool HasSecurityKeys
        {
            get
            {
                // True once at least one key is stored; requires the settings object.
                return this.dongleSettings.SecurityKeys.Count > 0;
            }
        }
        /// <summary>
        /// Compare property values of two objects.
        /// </summary>
        /// <param name="obj">Object to compare.</param>
        /// <returns>True when the properties are the same.</returns>
        public override bool Equals( object obj )
        {
            bool equals = false;

            // Only another License can be equal; any other ILicense implementation compares as
            // false.
            License license = obj as License;
            if ( license != null )
            {
                // The settings are compared first, then the scalar properties, then the main and
                // interop pair lists, and each later stage runs only while everything so far
                // matches.
                equals = this.dongleSettings.Equals( license.dongleSettings );

                if ( equals )
                {
                    equals = this.DemoExpiration == license.DemoExpiration &&
                             this.HasDongleLicense == license.HasDongleLicense &&
                             this.Id == license.Id &&
                             this.Name == license.Name &&
                             this.PasswordHash == license.PasswordHash &&
                             this.IsConventionalOnly == license.IsConventionalOnly &&
                             this.IsSecondaryDistribution == license.IsSecondaryDistribution &&
                             this.IsDemo == license.IsDemo &&
                             this.IsDemoExpired == license.IsDemoExpired &&
                             this.IsDongleCorrupted == license.IsDongleCorrupted &&
                             this.IsUnsupported == license.IsUnsupported &&
                             this.IsDongleBatteryDead == license.IsDongleBatteryDead &&
                             this.IsValid == license.IsValid &&
                             this.SupportsCustomExpiration == license.SupportsCustomExpiration &&
                             this.LicenseType == license.LicenseType &&
                             this.IsLicensedForSyrelin == license.IsLicensedForSyrelin &&
                             this.IsLicensedForSyrelin2 == license.IsLicensedForSyrelin2;
                    if ( equals )
                    {
                        // Pair lists are compared with RestrictedAccessPolicy.AreListsEqual.
                        equals = equals &&
                         RestrictedAccessPolicy.AreListsEqual( this.wacnSystemIdPairs, license.wacnSystemIdPairs );

                        if ( equals )
                        {
                            equals = equals &&
                                     RestrictedAccessPolicy.AreListsEqual( this.interopWacnSystemIdPairs, license.interopWacnSystemIdPairs );
                        }
                    }
                }
            }

            return equals;
        }
        public bool EraseSecurityKeys()
        {
            // Delegates to the settings and returns their result.
            return this.dongleSettings.EraseSecurityKeys();
        }
        public override int GetHashCode()
        {
            // Each step multiplies the running hash by 29 and adds the next value, with overflow
            // wrapping in the default unchecked context; the first step gives 17 × 29 = 493 plus
            // the settings hash. The properties used are the ones Equals compares.
            int hash = 17;

            hash = ( hash * 29 ) + this.dongleSettings.GetHashCode();
            // A null nullable value contributes 0.
            hash = ( hash * 29 ) + this.DemoExpiration.GetHashCode();
            hash = ( hash * 29 ) + this.HasDongleLicense.GetHashCode();
            hash = ( hash * 29 ) + this.Id.GetHashCode();
            hash = ( hash * 29 ) + this.Name.GetHashCode();
            hash = ( hash * 29 ) + this.PasswordHash.GetHashCode();
            hash = ( hash * 29 ) + this.IsConventionalOnly.GetHashCode();
            hash = ( hash * 29 ) + this.IsSecondaryDistribution.GetHashCode();
            hash = ( hash * 29 ) + this.IsLicensedForSyrelin.GetHashCode();
            hash = ( hash * 29 ) + this.IsLicensedForSyrelin2.GetHashCode();
            hash = ( hash * 29 ) + this.IsDemo.GetHashCode();
            hash = ( hash * 29 ) + this.IsDemoExpired.GetHashCode();
            hash = ( hash * 29 ) + this.IsDongleCorrupted.GetHashCode();
            hash = ( hash * 29 ) + this.IsUnsupported.GetHashCode();
            hash = ( hash * 29 ) + this.IsDongleBatteryDead.GetHashCode();
            hash = ( hash * 29 ) + this.IsValid.GetHashCode();
            hash = ( hash * 29 ) + this.SupportsCustomExpiration.GetHashCode();
            hash = ( hash * 29 ) + this.LicenseType.GetHashCode();

            // A null list is skipped rather than hashed.
            if ( this.wacnSystemIdPairs != null )
            {
                hash = ( hash * 29 ) + this.wacnSystemIdPairs.GetHashCode();
            }

            if ( this.interopWacnSystemIdPairs != null )
            {
                hash = ( hash * 29 ) + this.interopWacnSystemIdPairs.GetHashCode();
            }

            return hash;
        }
        /// <summary>
        /// Has dongle license must be set then the password hash is written.
        /// </summary>
        public bool HasDongleLicense
        {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the dongle ID.
        /// </summary>
        public string Id
        {
            get;
            set;
        }
        /// <summary>
        /// When IsPasswordProtected is true then IsAuthenticated is true when the user has authenticated the password.
        /// It is false a password protected license is loaded from file.
        /// </summary>
        public bool IsAuthenticated
        {
            get;
            set;
        }
        public bool IsCompatibleMasterAvailable
         (
         IEnumerable<ILicense> licenses
         )
        {
            // Only a valid distribution license looks for a master; any other license gets false.
            bool result = false;

            /* Project 25 masters have the wildcard WACN/SystemId pair.
             * Loop through the licenses looking for a valid master that contains a
             * WACN/SystemId pair that is compatible with any of the distribution dongle's
             * WACN/SystemId pairs.
             */
            if ( this.LicenseType == LicenseType.Distribution && this.IsValid )
            {
                ILicense license;
                // The scan stops at the first valid master with compatible pairs, even if that
                // master can't be used. A demo-expired master gives false, a password-protected
                // one gives its IsAuthenticated, and any other gives true. Example: a demo-expired
                // compatible master listed before a usable one makes the result false.
                foreach ( ILicense iLic in licenses )
                {
                    if ( iLic.IsValid && iLic.LicenseType == LicenseType.Master && WacnSystemIdPair.AreListsCompatible( iLic.WacnSystemIdPairs, this.WacnSystemIdPairs ) )
                    {
                        license = iLic;
                        if ( license.IsDemoExpired )
                        {
                            break;
                        }
                        else if ( license.IsPasswordProtected )
                        {
                            result = license.IsAuthenticated;
                            break;
                        }
                        else
                        {
                            result = true;
                            break;
                        }
                    }
                }
            }

            return result;
        }
        public bool AreSecurityKeysPasswordsSet
        {
            get
            {
                // Both hashes must be present and not blank; one set and one missing counts as not
                // set.
                return !string.IsNullOrWhiteSpace( this.dongleSettings.SecurityKeysAdminPasswordHash ) && !string.IsNullOrWhiteSpace( this.dongleSettings.SecurityKeysUserPasswordHash );
            }
        }
        /// <summary>
        /// Kept on the License itself, while the user counterpart below is stored in the settings
        /// object.
        /// </summary>
        public bool IsSecurityKeysAdminAuthenticated
        {
            get;
            set;
        }
        public bool IsSecurityKeysUserAuthenticated
        {
            get
            {
                return this.dongleSettings.IsSecurityKeysUserAuthenticated;
            }
            set
            {
                this.dongleSettings.IsSecurityKeysUserAuthenticated = value;
            }
        }
        /// <summary>
        /// Same first-match scan as IsCompatibleMasterAvailable, but it returns the master. It
        /// gives null when this is not a valid distribution, when no compatible master exists, or
        /// when the first compatible one is demo-expired or protected and not authenticated.
        /// </summary>
        private ILicense GetCompatibleMaster
        (
        IEnumerable<ILicense> masterLicenses
        )
        {
            ILicense result = null;

            /* Project 25 masters have the wildcard WACN/SystemId pair.
             * Loop through the licenses looking for a valid master that contains a
             * WACN/SystemId pair that is compatible with any of the distribution dongle's
             * WACN/SystemId pairs.
             *  Or the wildcard.
             */
            if ( this.LicenseType == LicenseType.Distribution && this.IsValid )
            {
                ILicense license;
                foreach ( ILicense iLic in masterLicenses )
                {
                    if ( iLic.IsValid && iLic.LicenseType == LicenseType.Master && WacnSystemIdPair.AreListsCompatible( iLic.WacnSystemIdPairs, this.WacnSystemIdPairs ) )
                    {
                        license = iLic;
                        if ( license.IsDemoExpired )
                        {
                            break;
                        }
                        if ( license.IsPasswordProtected )
                        {
                            if ( !license.IsAuthenticated )
                            {
                                break;
                            }
                            else
                            {
                                result = license;
                                break;
                            }
                        }
                        else
                        {
                            result = license;
                            break;
                        }
                    }
                }
            }

            return result;
        }
        public bool IsCompatibleMasterFor
        (
        ILicense distributionLicense
        )
        {
            bool compatible = false;

            // A master qualifies only if it is valid, unlocked, not demo-expired, and either
            // unprotected or authenticated; only then are its pairs checked against the
            // distribution's with WacnSystemIdPair.AreListsCompatible.
            if ( this.LicenseType == LicenseType.Master && this.IsValid && !this.IsLocked && !this.IsDemoExpired )
            {
                if ( !this.IsPasswordProtected || this.IsAuthenticated )
                {
                    if ( WacnSystemIdPair.AreListsCompatible( this.WacnSystemIdPairs, distributionLicense.WacnSystemIdPairs ) )
                    {
                        compatible = true;
                    }
                }
            }

            return compatible;
        }
        public bool IsDistributionCompatible
        (
        ILicense distributionLicense ,
        IEnumerable<ILicense> masterLicenses
        )
        {
            bool compatible = false;

            // This license must itself be a usable distribution: valid, unlocked, not
            // demo-expired, and unprotected or authenticated.
            if ( this.LicenseType == LicenseType.Distribution && this.IsValid && !this.IsLocked && !this.IsDemoExpired )
            {
                if ( !this.IsPasswordProtected || this.IsAuthenticated )
                {
                    // The master is found from this license's pairs, but it is then asked about
                    // the distributionLicense argument. So true needs both this license and
                    // distributionLicense to be compatible with the same master.
                    ILicense license = this.GetCompatibleMaster( masterLicenses );
                    if ( license != null )
                    {
                        compatible = license.IsCompatibleMasterFor( distributionLicense );
                    }
                }
            }

            return compatible;
        }
        /// <summary>
        /// Conventional only is true when the license is for a conventional system.
        /// </summary>
        public bool IsConventionalOnly
        {
            get;
            set;
        }
        public bool IsCustomExpirationEnabled
        {
            get { return this.dongleSettings.IsCustomExpirationEnabled; }
            set { this.dongleSettings.IsCustomExpirationEnabled = value; }
        }
        public bool IsCustomExpired
        {
            // Only called for Distribution
            get
            {
                bool expired = false;

                // A disabled custom expiration, or a null date, never counts as expired.
                if ( this.IsCustomExpirationEnabled )
                {
                    // Check the custom expiration to current date
                    if ( this.CustomExpiration != null )
                    {
                        DateTime todaysDate = DateTime.Now;
                        // Time of day is dropped so expiry is judged in whole days: an expiration
                        // equal to today's midnight is not expired, one a day earlier is.
                        todaysDate = new DateTime( todaysDate.Year, todaysDate.Month, todaysDate.Day );
                        expired = this.CustomExpiration.Value.CompareTo( todaysDate ) < 0;      // Older
                        if ( !expired )
                        {
                            // Check for Dongle clock tamper if LastDongleDate is available and the dongle itself is has expired
                            if ( this.LastDongleDate != null )
                            {
                                // It also counts as expired when the expiration precedes the last
                                // recorded dongle date, which catches a clock set back after that
                                // date was stored. Example: an expiration after today but before
                                // LastDongleDate gives expired.
                                expired = this.CustomExpiration.Value < this.LastDongleDate.Value; // Older
                            }
                        }
                    }
                }
                return expired;
            }
        }
        public bool IsDemo
        {
            get;
            set;
        }
        public bool IsDemoExpired
        {
            get;
            set;
        }
        public bool? IsDongleBatteryDead
        {
            get;
            set;
        }
        /// <summary>
        /// Indicates that the license file could not be read from the dongle block correctly.
        /// </summary>
        public bool IsDongleCorrupted
        {
            get;
            internal set;
        }
        public bool? IsLicensedForSyrelin
        {
            get;
            set;
        }
        public bool? IsLicensedForSyrelin2
        {
            get;
            set;
        }
        public bool IsLocked
        {
            // Only called for Distribution
            get { return this.dongleSettings.IsLocked; }
        }
        public bool IsSecurityKeysUserLocked
        {
            get { return this.dongleSettings.IsSecurityKeysUserLocked; }
        }
        /// <summary>
        /// Stored in the settings as a byte, like both security-key counters below.
        /// </summary>
        public byte IncorrectPasswordAttempts
        {
            get { return this.dongleSettings.IncorrectPasswordAttempts; }
            set { this.dongleSettings.IncorrectPasswordAttempts = value; }
        }
        public byte IncorrectSecurityKeysAdminPasswordAttempts
        {
            get { return this.dongleSettings.IncorrectSecurityKeysAdminPasswordAttempts; }
            set { this.dongleSettings.IncorrectSecurityKeysAdminPasswordAttempts = value; }
        }
        public byte IncorrectSecurityKeysUserPasswordAttempts
        {
            get { return this.dongleSettings.IncorrectSecurityKeysUserPasswordAttempts; }
            set { this.dongleSettings.IncorrectSecurityKeysUserPasswordAttempts = value; }
        }
        /// <summary>
        /// Returns the live list, so adding to it changes this license.
        /// </summary>
        public IList<IWacnSystemIdPair> InteropWacnSystemIdPairs
        {
            get { return this.interopWacnSystemIdPairs; }
        }
        public bool IsLoadCodeRestricted
        {
            // NOT valid with a secondary distribution license
            get
            {
                // A secondary distribution reports no restriction. The setter still writes to the
                // settings, so the stored value shows again if IsSecondaryDistribution becomes
                // false.
                if ( this.IsSecondaryDistribution )
                {
                    return false;
                }

                return this.dongleSettings.IsLoadCodeRestricted;
            }
            set { this.dongleSettings.IsLoadCodeRestricted = value; }
        }
        public bool IsPasswordProtected
        {
            get { return this.dongleSettings.IsPasswordProtected; }
            set { this.dongleSettings.IsPasswordProtected = value; }
        }
        /// <summary>
        /// Is proprietary or standard distribution license.
        /// </summary>
        public bool IsSecondaryDistribution
        {
            get;
            set;
        }
        /// <summary>
        /// Is dongle supported based on the dongle type - only TORLELIN-ED supported.
        /// </summary>
        public bool IsUnsupported
        {
            get;
            internal set;
        }
        /// <summary>
        /// Public property to return true if this license is valid based on the dongle/license menu.
        /// This property is set independently from whether Desaware and Sentinel integrity checks are
        /// are valid.  Interdependencies should be checked before setting this property.
        /// </summary>
        public bool IsValid
        {
            get;
            set;
        }

        public bool IsWritePersonalityRestricted
        {
            // NOT valid with a secondary distribution license
            get
            {
                // Same masking as IsLoadCodeRestricted: a secondary distribution reads as
                // unrestricted.
                if ( this.IsSecondaryDistribution )
                {
                    return false;
                }

                return this.dongleSettings.IsWritePersonalityRestricted;
            }
            set { this.dongleSettings.IsWritePersonalityRestricted = value; }
        }
        /// <summary>
        /// Holds updated dates from dynamic updates and the date from the dongle.  
        /// This allows checks for where the dongle was backdated or clock rolled back.
        /// </summary>
        public DateTime? LastDongleDate
        {
            get;
            set;
        }
        public ushort LoadCodeLimit
        {
            // Available to a distribution license type only
            get
            {
                // A secondary distribution reads as 0 while the stored limit is kept.
                if ( this.IsSecondaryDistribution )
                {
                    return 0;
                }

                return this.dongleSettings.LoadCodeLimit;
            }
            set { this.dongleSettings.LoadCodeLimit = value; }
        }
        public string Notes
        {
            get { return this.dongleSettings.Notes; }
            set { this.dongleSettings.Notes = value; }
        }
        public ILicense Merge
        (
        ILicense license
        )
        {
            License mergedLicense = null;
            // If either side has a wildcard pair, the pairs of both are dropped and a fresh
            // wildcard master is returned; otherwise pairs and policies are combined. Both paths
            // return a new Master whatever the input types.
            if ( ContainsWildcard( this ) || ContainsWildcard( license ) )
            {
                // Create a license that contains a wildcard
                mergedLicense = CreateWildcardLicense();
            }
            else
            {
                // Merge the physical licenses together
                mergedLicense = MergeLicenses( this, license );
            }

            return mergedLicense;
        }
        private static void MergeAccessPolicies( ILicense targetLicense, IDictionary<IWacnSystemIdPair, IAccessPolicy> license1, IDictionary<IWacnSystemIdPair, IAccessPolicy> license2 )
        {
            // Walks the merged pair list. A pair in both maps gets the two policies merged, a pair
            // in one map gets a clone of that policy, and a pair in neither gets no entry. Either
            // map may be null.
            foreach ( IWacnSystemIdPair pair in targetLicense.WacnSystemIdPairs )
            {
                bool has1 = license1 != null && license1.ContainsKey( pair );
                bool has2 = license2 != null && license2.ContainsKey( pair );

                if ( has1 && has2 )
                {
                    IAccessPolicy policy = license1[pair].Merge( license2[pair] );
                    targetLicense.AccessPolicyAssignments.Add( pair, policy );
                }
                else if ( has1 )
                {
                    targetLicense.AccessPolicyAssignments.Add( pair, (IAccessPolicy)license1[pair].Clone() );
                }
                else if ( has2 )
                {
                    targetLicense.AccessPolicyAssignments.Add( pair, (IAccessPolicy)license2[pair].Clone() );
                }
            }
        }

        private static License MergeLicenses( ILicense license1, ILicense license2 )
        {
            License mergedLicense = new License();

            // Setting Master first creates the settings object that holds AccessPolicyAssignments,
            // which MergeAccessPolicies fills.
            mergedLicense.LicenseType = LicenseType.Master;
            // Main lists and interop lists are unioned, then the interop pairs are folded into the
            // main list and the interop list is emptied; Union drops duplicates by the pairs'
            // equality. Example: main {A,B} and {B} with interop {C} and {C,D} give main {A,B,C,D}
            // and an empty interop list.
            mergedLicense.wacnSystemIdPairs = license1.WacnSystemIdPairs.Union( license2.WacnSystemIdPairs ).ToList();
            mergedLicense.interopWacnSystemIdPairs = license1.InteropWacnSystemIdPairs.Union( license2.InteropWacnSystemIdPairs ).ToList();
            mergedLicense.wacnSystemIdPairs = mergedLicense.WacnSystemIdPairs.ToList().Union( mergedLicense.InteropWacnSystemIdPairs.ToList() ).ToList();
            mergedLicense.interopWacnSystemIdPairs.Clear();

            MergeAccessPolicies( mergedLicense, license1.AccessPolicyAssignments, license2.AccessPolicyAssignments );

            return mergedLicense;
        }

        /// <summary>
        /// Software name for distribution licenses.
        /// </summary>
        public string Name
        {
            get
            {
                string result = string.Empty;

                // A PC license always reports the resource string and ignores writes; the other
                // types use the settings name.
                if ( this.LicenseType == LicenseType.PC )
                {
                    result = StringsResource.res_MyComputer;
                }
                else
                {
                    result = this.dongleSettings.Name;
                }

                return result;
            }
            set
            {
                if ( this.LicenseType != LicenseType.PC )
                {
                    this.dongleSettings.Name = value;
                }
            }
        }
        /// <summary>
        /// Used when saving the license file to write the password hash.
        /// </summary>
        public string Password
        {
            // Write-only; PasswordHash reads back the stored form.
            set { this.dongleSettings.Password = value; }
        }
        /// <summary>
        /// Maintains the password hash in the dongle settings.
        /// </summary>
        public string PasswordHash
        {
            get { return this.dongleSettings.PasswordHash; }
            set { this.dongleSettings.PasswordHash = value; }
        }
        public void ReadDynamicDongleSettings
        (
        XmlReader reader
        )
        {
            // With no type there are no settings to read into, so this throws; a PC license reads
            // nothing.
            if ( this.licenseType == LicenseType.None )
            {
                throw new InvalidOperationException();
            }

            if ( this.licenseType == LicenseType.Master ||
                 this.licenseType == LicenseType.Distribution )
            {
                this.dongleSettings.ReadDynamicXml( reader );
            }
        }
        public void ReadDongleSettings
        (
        XmlReader reader
        )
        {
            // Throws for None and does nothing for PC.
            if ( this.licenseType == LicenseType.None )
            {
                throw new InvalidOperationException();
            }

            if ( this.licenseType == LicenseType.Master ||
                 this.licenseType == LicenseType.Distribution )
            {
                // A null reader skips parsing but still runs PostReadCleanup on both pair lists;
                // CreateWildcardLicense relies on this.
                if ( reader != null )
                {
                    this.dongleSettings.ReadXml( reader );
                }

                this.dongleSettings.PostReadCleanup( this.WacnSystemIdPairs, this.InteropWacnSystemIdPairs );
            }
        }
        public void ResetDongleSettings()
        {
            // Passing through None makes the setter's change check see a new value, so its
            // creation logic runs again for the original type.
            LicenseType type = this.LicenseType;
            this.LicenseType = LicenseType.None;
            this.LicenseType = type;
        }
        public void SetSecurityKeysPasswordHashes( ILicense sourceDongle )
        {
            // Copies the stored hashes from another license, so the passwords move over without
            // their plain text being supplied.
            this.SetSecurityKeysPasswordHashes( sourceDongle.SecurityKeysAdminPasswordHash, sourceDongle.SecurityKeysUserPasswordHash );
        }
        private void SetSecurityKeysPasswordHashes( string adminHash, string userHash )
        {
            this.dongleSettings.SetSecurityKeysPasswordHashes( adminHash, userHash );
        }
        public bool SupportsDongleSettings
        {
            // True only for the two types whose settings are read from and written to XML.
            get { return this.licenseType == LicenseType.Master || this.licenseType == LicenseType.Distribution; }
        }
        public bool SupportsCustomExpiration
        {
            get;
            set;
        }
        public LicenseType LicenseType
        {
            get { return this.licenseType; }
            set
            {
                // Nothing happens when the value is unchanged. Master and Distribution create
                // settings only if none exist, so switching between them keeps the old object; PC
                // always replaces the settings; None leaves them in place.
                if ( this.licenseType != value )
                {
                    if ( value == LicenseType.Master || value == LicenseType.Distribution )
                    {
                        // Only need to create setting for a new dongle block or new PC license
                        if ( this.dongleSettings == null )
                        {
                            // Only Master and Distribution license types persist settings
                            if ( value == LicenseType.Master )
                            {
                                // Id and the pair lists are read at this point, so Id should be
                                // assigned before the type is first set.
                                this.dongleSettings = DongleSettings.CreateMaster( this.Id, this.WacnSystemIdPairs );
                            }
                            else
                            {
                                this.dongleSettings = DongleSettings.CreateDistribution( this.Id, this.WacnSystemIdPairs, this.InteropWacnSystemIdPairs );
                            }
                        }
                    }
                    else if ( value == LicenseType.PC )
                    {
                        // Does not write to dongle settings explicity - not conditional on License type.
                        this.dongleSettings = DongleSettings.CreatePC( this.WacnSystemIdPairs );
                    }
                }

                this.licenseType = value;
            }
        }
        public IList<IWacnSystemIdPair> WacnSystemIdPairs
        {
            get { return this.wacnSystemIdPairs; }
        }
        public void WriteDongleSettings
        (
        XmlWriter writer
        )
        {
            // None and PC licenses write nothing and raise no error, unlike the read methods,
            // which throw for None.
            if ( this.licenseType == LicenseType.Master ||
                 this.licenseType == LicenseType.Distribution )
            {
                this.dongleSettings.WriteXml( writer );
            }
        }
        public void WriteDynamicDongleSettings
        (
        XmlWriter writer
        )
        {
            if ( this.licenseType == LicenseType.Master ||
                 this.licenseType == LicenseType.Distribution )
            {
                this.dongleSettings.WriteDynamicXml( writer );
            }
        }
        /// <summary>
        /// A conventional only distribution licenese has a zero write personality limit.
        /// </summary>
        public ushort WritePersonalityLimit
        {
            // Available to a distribution license type only
            get
            {
                if ( this.IsSecondaryDistribution )
                {
                    return 0;
                }

                return this.dongleSettings.WritePersonalityLimit;
            }
            set { this.dongleSettings.WritePersonalityLimit = value; }
        }
        #endregion

        #endregion Public properties

        #region Fields
        private LicenseType licenseType;
        /// <summary>
        /// Null until LicenseType is first set to Master, Distribution or PC; most properties
        /// dereference it.
        /// </summary>
        private DongleSettings dongleSettings;
        /// <summary>
        /// Both lists start empty; MergeLicenses replaces both list instances on the merged
        /// license.
        /// </summary>
        private IList<IWacnSystemIdPair> wacnSystemIdPairs = new List<IWacnSystemIdPair>();
        private IList<IWacnSystemIdPair> interopWacnSystemIdPairs = new List<IWacnSystemIdPair>();
        #endregion
    }
}
