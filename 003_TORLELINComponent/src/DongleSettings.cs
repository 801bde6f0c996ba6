/*
 * Holds one dongle's editable license settings and moves them to and from XML. The settings cover
 * notes, name, expiration, password protection, operation limits, security keys and one access
 * policy per WACN / System ID pair. The factory methods set the license type and give each pair a
 * default policy. Passwords are kept only as SHA-512 hashes salted with the dongle id. Two XML
 * forms exist: a dynamic one for expiration, passwords, counters and key passwords, and a static
 * one for notes, policies, assignments, name and keys. PostReadCleanup then reconciles the
 * assignments with the pair lists passed in.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using TinyLogLib;

namespace TORLELINComponent
{
    /// <summary>
    /// Equality, hashing and cloning cover the settings but not the WACN / System ID pair lists.
    /// Those lists are only copied by Clone and replaced by PostReadCleanup.
    /// </summary>
    [XmlRootAttribute(Namespace = "")]
    internal sealed class DongleSettings : ICloneable
    {
        /// <summary>
        /// WriteDynamicXml writes this version as "1.2". ReadDynamicXml dispatches only on the
        /// major part. The minor part only changes the name of the password attempts attribute,
        /// where "0" selects the older invalidCount form.
        /// </summary>
        private const string CurrentDynamicVersionMajor = "1";
        private const string CurrentDynamicVersionMinor = "2";

        /// <summary>
        /// WriteXml writes this version as "1.1". In ReadXmlVersion1 a minor of "0" means the
        /// security keys come right after Notes; any other minor means they come last, after Name.
        /// </summary>
        private const string CurrentVersionMajor = "1";
        private const string CurrentVersionMinor = "1";

        #region Members
        /// <summary>
        /// The enabled flag and the date are stored and serialized independently. The
        /// CustomExpiration setter only accepts a date for Distribution dongles.
        /// </summary>
        private bool customExpirationEnabled;
        private DateTime? customExpiration;

        /// <summary>
        /// passwordHash and the two security key hashes hold output from HashPassword, or an empty
        /// string when no password is set; the plain passwords are not kept in any field.
        /// </summary>
        private bool passwordProtected;
        private string passwordHash;
        private string securityKeysAdminPasswordHash;
        private string securityKeysUserPasswordHash;

        /// <summary>
        /// IsLocked and IsSecurityKeysUserLocked become true once the matching counter reaches 10.
        /// The counters are bytes. They are reset by the password setters and by turning protection
        /// off, and nothing in this class increments them.
        /// </summary>
        internal const byte MaxIncorrectPasswordAttempts = 10;
        internal const byte MaxIncorrectSecurityKeyPasswordAttempts = 10;
        private byte incorrectSecurityKeysAdminPasswordAttempts;
        private byte incorrectSecurityKeysUserPasswordAttempts;

        private bool loadCodeRestricted;
        private bool writePersonalityRestricted;

        /// <summary>
        /// Not written by either XML method and not part of Equals or GetHashCode.
        /// </summary>
        private bool isSecurityKeysUserAuthenticated;

        /// <summary>
        /// Besides identifying the dongle, this is the salt appended to every password before
        /// hashing, so the same password gives different hashes on different dongles. PC settings
        /// use an empty id.
        /// </summary>
        private string dongleId;
        private LicenseType type;

        /// <summary>
        /// Cap applied when security keys are read from XML. A key with a new name is dropped once
        /// 16 keys are held. A key whose name is already present only updates that key's value.
        /// </summary>
        private const int MaxNumberOfSecurityKeys = 16;

        /// <summary>
        /// Both the licensed and the interop pairs receive the same single read-only policy
        /// instance. A pair that appears twice across the two lists makes IDictionary.Add throw,
        /// because ConcurrentDictionary rejects duplicate keys through that interface. The lists
        /// are stored by reference, not copied.
        /// </summary>
        public static DongleSettings CreateDistribution(string dongleId, IList<IWacnSystemIdPair> wacnSystemIdPairs, IList<IWacnSystemIdPair> interopWacnSystemIdPairs)
        {
            DongleSettings settings = new DongleSettings(dongleId, LicenseType.Distribution, wacnSystemIdPairs, interopWacnSystemIdPairs);
            IAccessPolicy readOnly = AccessPolicyFactory.CreateReadOnly();
            foreach (IWacnSystemIdPair wacnSystemIdPair in wacnSystemIdPairs)
            {
                settings.AccessPolicyAssignments.Add(wacnSystemIdPair, readOnly);
            }

            foreach (IWacnSystemIdPair interopWacnSystemIdPair in interopWacnSystemIdPairs)
            {
                settings.AccessPolicyAssignments.Add(interopWacnSystemIdPair, readOnly);
            }
            return settings;
        }

        /// <summary>
        /// Every licensed pair shares one unrestricted policy instance. No interop list is passed,
        /// so the interop list stays the empty one from the field initializer.
        /// </summary>
        public static DongleSettings CreateMaster(string dongleId, IList<IWacnSystemIdPair> wacnSystemIdPairs)
        {
            DongleSettings settings = new DongleSettings(dongleId, LicenseType.Master, wacnSystemIdPairs);
            IAccessPolicy unrestricted = AccessPolicyFactory.CreateUnrestricted();
            foreach (IWacnSystemIdPair wacnSystemIdPair in wacnSystemIdPairs)
            {
                settings.AccessPolicyAssignments.Add(wacnSystemIdPair, unrestricted);
            }
            
            return settings;
        }

        /// <summary>
        /// The dongle id is empty, so password hashes are salted with nothing. Every pair shares
        /// one unrestricted policy instance.
        /// </summary>
        public static DongleSettings CreatePC(IList<IWacnSystemIdPair> wacnSystemIdPairs)
        {
            DongleSettings settings = new DongleSettings(String.Empty, LicenseType.PC, wacnSystemIdPairs);
            IAccessPolicy unrestricted = AccessPolicyFactory.CreateUnrestricted();
            foreach (IWacnSystemIdPair wacnSystemIdPair in wacnSystemIdPairs)
            {
                settings.AccessPolicyAssignments.Add(wacnSystemIdPair, unrestricted);
            }
            
            return settings;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Written as the Notes element. Equals compares it with the current culture, unlike the
        /// ordinal comparison used for name and id.
        /// </summary>
        private string notes = String.Empty;
        public string Notes
        {
            get { return notes; }
            set { notes = value; }
        }
        
        /// <summary>
        /// The default display name comes from the string resources. An empty Name element on read
        /// leaves this default in place.
        /// </summary>
        private string name = StringsResource.res_MyDongle;
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// PostReadCleanup uses these lists to decide which assignments to keep and which pairs
        /// need a default policy.
        /// </summary>
        private IList<IWacnSystemIdPair> wacnSystemIdPairs = new List<IWacnSystemIdPair>();
        private IList<IWacnSystemIdPair> interopWacnSystemIdPairs = new List<IWacnSystemIdPair>();

        /// <summary>
        /// Keyed by pair, so lookups depend on the pair type's equality. Several pairs may point to
        /// one policy instance; WriteXml collapses equal policies into one stored policy that the
        /// assignments reference by id.
        /// </summary>
        private IDictionary<IWacnSystemIdPair, IAccessPolicy> accessPolicyAssignments = new ConcurrentDictionary<IWacnSystemIdPair, IAccessPolicy>();
        public IDictionary<IWacnSystemIdPair, IAccessPolicy> AccessPolicyAssignments
        {
            get { return accessPolicyAssignments; }
        }

        // the security keys on the dongle
        private IList<ISecurityKey> securityKeys = new List<ISecurityKey>();
        /// <summary>
        /// Setting replaces the list reference. The XML reader adds keys to whatever list is
        /// current at that moment.
        /// </summary>
        public IList<ISecurityKey> SecurityKeys
        {
            get { return securityKeys; }
            set { securityKeys = value; }
        }

        /// <summary>
        /// Write-only. Every set resets the admin failure counter and stores the salted hash. A
        /// null or empty value stores an empty hash, which DoSecurityKeyPasswordsMatch cannot
        /// match, since the decoded 64-byte digest is never an empty string.
        /// </summary>
        public string SecurityKeysAdminPassword
        {
            set
            {
                IncorrectSecurityKeysAdminPasswordAttempts = 0;
                if (!String.IsNullOrEmpty(value))
                {
                    securityKeysAdminPasswordHash = HashPassword(value, dongleId);
                }
                else
                {
                    securityKeysAdminPasswordHash = String.Empty;
                }
            }
        }

        public string SecurityKeysAdminPasswordHash
        {
            get { return securityKeysAdminPasswordHash; }
        }

        /// <summary>
        /// Works like the admin setter, but for the user hash and the user failure counter.
        /// </summary>
        public string SecurityKeysUserPassword
        {
            set
            {
                IncorrectSecurityKeysUserPasswordAttempts = 0;
                if (!String.IsNullOrEmpty(value))
                {
                    securityKeysUserPasswordHash = HashPassword(value, dongleId);
                }
                else
                {
                    securityKeysUserPasswordHash = String.Empty;
                }
            }
        }

        /// <summary>
        /// The internal setter stores a ready-made hash as it is, without rehashing and without
        /// touching the user failure counter.
        /// </summary>
        public string SecurityKeysUserPasswordHash
        {
            get { return securityKeysUserPasswordHash; }
            internal set { securityKeysUserPasswordHash = value; }
        }
        /// <summary>
        /// Stores both hashes verbatim, so they must already come from HashPassword with this
        /// dongle id to match later. The attempt counters are left unchanged.
        /// </summary>
        internal void SetSecurityKeysPasswordHashes(string adminHash, string userHash)
        {
            securityKeysAdminPasswordHash = adminHash;
            securityKeysUserPasswordHash = userHash;
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Used by Clone. Field initializers still create the empty lists and the dictionary.
        /// dongleId stays null until Clone copies it.
        /// </summary>
        private DongleSettings()
        {

        }

        /// <summary>
        /// The interop pairs are optional; when null is passed, the empty list from the field
        /// initializer is kept.
        /// </summary>
        private DongleSettings(string dongleId, LicenseType type, IList<IWacnSystemIdPair> wacnSystemIdPairs, IList<IWacnSystemIdPair> interopWacnSystemIdPairs = null)
        {
            this.dongleId = dongleId;
            this.type = type;
            this.wacnSystemIdPairs = wacnSystemIdPairs;
            if (interopWacnSystemIdPairs != null)
            {
                this.interopWacnSystemIdPairs = interopWacnSystemIdPairs;
            }
        }
        #endregion

        #region Equatable
        /// <summary>
        /// Scalars are compared first, and the two collection checks run only if they all match.
        /// Pair lists, password hashes, attempt counters and the authenticated flag are not
        /// compared.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool isEqual = false;
            DongleSettings cmp = obj as DongleSettings;
            if (cmp != null)
            {
                isEqual = type == cmp.type;
                isEqual &= dongleId == cmp.dongleId;
                isEqual &= name == cmp.name;
                isEqual &= customExpirationEnabled == cmp.customExpirationEnabled;
                isEqual &= customExpiration == cmp.customExpiration;
                isEqual &= loadCodeRestricted == cmp.loadCodeRestricted;
                isEqual &= writePersonalityRestricted == cmp.writePersonalityRestricted;
                isEqual &= LoadCodeLimit == cmp.LoadCodeLimit;
                isEqual &= WritePersonalityLimit == cmp.WritePersonalityLimit;
                isEqual &= String.Compare(Notes, cmp.Notes, StringComparison.CurrentCulture) == 0;

                if (isEqual)
                {
                    isEqual = isEqual && AccessPolicyAssignmentsMatch(accessPolicyAssignments, cmp.accessPolicyAssignments);
                    isEqual = isEqual && ListsMatch(securityKeys, cmp.securityKeys);
                }
            }
            return isEqual;
        }
        
        /// <summary>
        /// Two null dictionaries are equal; exactly one null is not. Otherwise the counts must
        /// match, and every key of the first must map in the second to a policy that Equals the
        /// first's and whose Name matches ignoring case. Example: {p1→X, p2→Y} against {p1→X, p2→Z}
        /// stops at p2 unless Y.Equals(Z) and their names match.
        /// </summary>
        private static bool AccessPolicyAssignmentsMatch(IDictionary<IWacnSystemIdPair, IAccessPolicy> dict1, IDictionary<IWacnSystemIdPair, IAccessPolicy> dict2)
        {
            bool isEqual = (dict1 != null && dict2 != null) || (dict1 == null && dict2 == null);
            if (isEqual && dict1 != null && dict2 != null)
            {
                isEqual = dict1.Count == dict2.Count;
                if (isEqual)
                {
                    foreach (KeyValuePair<IWacnSystemIdPair, IAccessPolicy> assignment in dict1)
                    {
                        isEqual = dict2.ContainsKey(assignment.Key);
                        if (!isEqual)
                        {
                            break;
                        }
                        IAccessPolicy policy = dict2[assignment.Key];
                        isEqual = assignment.Value.Equals(policy);
                        if (!isEqual)
                        {
                            break;
                        }
                        isEqual = String.Compare(assignment.Value.Name, policy.Name, StringComparison.CurrentCultureIgnoreCase) == 0;
                        if (!isEqual)
                        {
                            break;
                        }
                    }
                }
            }

            return isEqual;
        }

        /// <summary>
        /// Intersect yields the distinct keys present in both lists, using ISecurityKey equality.
        /// The lists match when that count equals both list counts. Example: [a,b,c] and [c,b,a]
        /// give 3, 3, 3 and match regardless of order. [a,b,c] and [a,b,d] give 2 and fail. A list
        /// holding one key twice never matches, since the distinct intersection is shorter.
        /// </summary>
        private static bool ListsMatch(IList<ISecurityKey> list1, IList<ISecurityKey> list2)
        {
            bool isEqual = (list1 != null && list2 != null) || (list1 == null && list2 == null);
            if (isEqual && list1 != null && list2 != null)
            {
                var intersect = list1.Intersect(list2);
                int count = intersect.Count();
                isEqual = (count == list1.Count && count == list2.Count);
            }
            return isEqual;
        }

        // used to write dongle.  We don't want to persist policies that have not been
        // assigned to a dongle.
        private IEnumerable<IAccessPolicy> AssignUniqueIdToAccessPolicies()
        {
            // Distinct with the policy comparer keeps the first instance of each group of equal
            // policies. Each modifiable representative then gets a fresh GUID id, while
            // non-modifiable policies keep the id they already have.
            AccessPolicyEqualityComparer comparer = new AccessPolicyEqualityComparer();
            IList<IAccessPolicy> nonEqualitySet = accessPolicyAssignments.Values.Distinct(comparer).ToList();
            foreach (IAccessPolicy policy in nonEqualitySet)
            {
                if (policy.CanModifyPolicy)
                {
                    Guid newId = Guid.NewGuid();
                    policy.Id = newId.ToString();
                }
            }
            // An equal policy is written only once, so every assignment of it takes the id written.
            foreach (IAccessPolicy policy in accessPolicyAssignments.Values.Where(x => x.CanModifyPolicy))
            {
                // First finds a match because Distinct kept one equal representative for every
                // value in the same collection.
                policy.Id = nonEqualitySet.First(x => comparer.Equals(x, policy)).Id;
            }
            // WriteXml writes this list under AccessPolicies; the ids set above are what the
            // assignment elements reference.
            return nonEqualitySet;
        }
        #endregion

        #region Misc
        /// <summary>
        /// Replaces the list instead of clearing it, so anyone holding the old list keeps its
        /// contents. Clearing both passwords through the setters also resets both failure counters.
        /// </summary>
        public bool EraseSecurityKeys()
        {
            bool erased = false;
            try
            {
                securityKeys = new List<ISecurityKey>();
                SecurityKeysAdminPassword = String.Empty;
                SecurityKeysUserPassword = String.Empty;
                erased = true;
            }
            catch
            {
                erased = false;
            }
            return erased;
        }

        /// <summary>
        /// Hashes the candidate with the same dongle id salt and compares the strings ordinally.
        /// IncorrectPasswordAttempts is not changed here.
        /// </summary>
        public bool DoPasswordsMatch(string password)
        {
            string pwHash = HashPassword(password, dongleId);
            bool passwordResult = String.Compare(passwordHash, pwHash, StringComparison.Ordinal) == 0;
            return passwordResult;
        }

        /// <summary>
        /// isAdmin selects which stored hash the candidate hash is compared against. Neither
        /// failure counter is changed here.
        /// </summary>
        public bool DoSecurityKeyPasswordsMatch(string password, bool isAdmin)
        {
            string pwHash = HashPassword(password, dongleId);
            string storedHash = isAdmin ? securityKeysAdminPasswordHash : securityKeysUserPasswordHash;
            return String.Compare(storedHash, pwHash, StringComparison.Ordinal) == 0;
        }

        /// <summary>
        /// Appends the dongle id to the password, hashes the UTF-8 bytes with SHA-512, then decodes
        /// the 64 digest bytes as UTF-8 into the string that is stored and compared. Both branches
        /// compute the same SHA-512 digest; the managed class is used only when the OS reports
        /// Windows NT version 5.1.
        /// </summary>
        private static string HashPassword(string password, string dongleId)
        {
            string hash = String.Empty;
            byte[] hashBytes = null;
            if (Environment.OSVersion.Platform == PlatformID.Win32NT &&
                Environment.OSVersion.Version.Major == 5 &&
                Environment.OSVersion.Version.Minor == 1)
            {
                using (SHA512 sha = new SHA512Managed())
                {
                    hashBytes = sha.ComputeHash(Encoding.UTF8.GetBytes(password + dongleId));
                }
            }
            else
            {
                using (SHA512CryptoServiceProvider sha = new SHA512CryptoServiceProvider())
                {
                    hashBytes = sha.ComputeHash(Encoding.UTF8.GetBytes(password + dongleId));
                }
            }
            hash = Encoding.UTF8.GetString(hashBytes);
            return hash;
        }

        /// <summary>
        /// Saved in the dynamic XML. IsLocked compares it with MaxIncorrectPasswordAttempts.
        /// </summary>
        public byte IncorrectPasswordAttempts { get; set; }

        public byte IncorrectSecurityKeysAdminPasswordAttempts
        {
            get { return incorrectSecurityKeysAdminPasswordAttempts; }
            set { incorrectSecurityKeysAdminPasswordAttempts = value; }
        }

        public byte IncorrectSecurityKeysUserPasswordAttempts
        {
            get { return incorrectSecurityKeysUserPasswordAttempts; }
            set { incorrectSecurityKeysUserPasswordAttempts = value; }
        }

        public bool IsCustomExpirationEnabled
        {
            get { return customExpirationEnabled; }
            set { customExpirationEnabled = value; }
        }

        /// <summary>
        /// Turning the restriction off also zeroes LoadCodeLimit. Turning it on leaves the limit as
        /// it was.
        /// </summary>
        public bool IsLoadCodeRestricted
        {
            get { return loadCodeRestricted; }
            set
            {
                loadCodeRestricted = value;
                if (!loadCodeRestricted)
                {
                    LoadCodeLimit = 0;
                }
            }
        }

        /// <summary>
        /// Example: 9 failed attempts gives false; 10 or more gives true.
        /// </summary>
        public bool IsLocked
        {
            get
            {
                return IncorrectPasswordAttempts >= MaxIncorrectPasswordAttempts;
            }
        }

        /// <summary>
        /// Turning protection off clears the hash and the failure counter. Turning it on sets no
        /// hash; that comes from Password.
        /// </summary>
        public bool IsPasswordProtected
        {
            get { return passwordProtected; }
            set
            {
                passwordProtected = value;
                if (!passwordProtected)
                {
                    passwordHash = String.Empty;
                    IncorrectPasswordAttempts = 0;
                }
            }
        }

        public bool IsSecurityKeysUserAuthenticated
        {
            get { return isSecurityKeysUserAuthenticated; }
            set { isSecurityKeysUserAuthenticated = value; }
        }

        /// <summary>
        /// Only the user counter has a lock property here. The admin counter is stored and
        /// serialized but is not checked by any property.
        /// </summary>
        public bool IsSecurityKeysUserLocked
        {
            get
            {
                return IncorrectSecurityKeysUserPasswordAttempts >= MaxIncorrectSecurityKeyPasswordAttempts;
            }
        }

        /// <summary>
        /// Turning the restriction off also zeroes WritePersonalityLimit. Turning it on leaves the
        /// limit unchanged.
        /// </summary>
        public bool IsWritePersonalityRestricted
        {
            get { return writePersonalityRestricted; }
            set
            {
                writePersonalityRestricted = value;
                if (!writePersonalityRestricted)
                {
                    WritePersonalityLimit = 0;
                }
            }
        }

        public ushort LoadCodeLimit { get; set; }
        
        /// <summary>
        /// Every set resets the failure counter, and an empty value clears the hash.
        /// IsPasswordProtected is not changed by this setter.
        /// </summary>
        public string Password
        {
            set
            {
                IncorrectPasswordAttempts = 0;
                if (!String.IsNullOrEmpty(value))
                {
                    passwordHash = HashPassword(value, dongleId);
                }
                else
                {
                    passwordHash = String.Empty;
                }
            }
        }

        /// <summary>
        /// Raw access to the stored hash, with no hashing, unlike the Password setter.
        /// </summary>
        public string PasswordHash
        {
            get { return passwordHash; }
            set { passwordHash = value; }
        }

        public ushort WritePersonalityLimit { get; set; }

        /// <summary>
        /// Builds a new instance through the parameterless constructor so its collections are
        /// fresh. Each assignment's policy is cloned separately, so two pairs that shared one
        /// policy get two separate copies in the clone. Security keys and pairs are shared
        /// references.
        /// </summary>
        public object Clone()
        {
            DongleSettings clone = new DongleSettings();
            clone.customExpiration = customExpiration;
            clone.customExpirationEnabled = customExpirationEnabled;
            clone.dongleId = dongleId;
            clone.IncorrectPasswordAttempts = IncorrectPasswordAttempts;
            clone.LoadCodeLimit = LoadCodeLimit;
            clone.loadCodeRestricted = loadCodeRestricted;
            clone.notes = notes;
            clone.name = name;
            clone.passwordHash = passwordHash;
            clone.passwordProtected = passwordProtected;
            clone.type = type;
            clone.WritePersonalityLimit = WritePersonalityLimit;
            clone.writePersonalityRestricted = writePersonalityRestricted;

            foreach (KeyValuePair<IWacnSystemIdPair, IAccessPolicy> assignment in accessPolicyAssignments)
            {
                clone.accessPolicyAssignments[assignment.Key] = assignment.Value.Clone() as IAccessPolicy;
            }

            clone.securityKeysAdminPasswordHash = this.SecurityKeysAdminPasswordHash;
            clone.IncorrectSecurityKeysAdminPasswordAttempts = IncorrectSecurityKeysAdminPasswordAttempts;
            clone.securityKeysUserPasswordHash = this.SecurityKeysUserPasswordHash;
            clone.IncorrectSecurityKeysUserPasswordAttempts = IncorrectSecurityKeysUserPasswordAttempts;

            // shallow copy: the copy represents the security keys the dongle has now
            foreach (ISecurityKey security in securityKeys)
            {
                clone.securityKeys.Add(security);
            }

            foreach (IWacnSystemIdPair pair in this.wacnSystemIdPairs)
            {
                clone.wacnSystemIdPairs.Add(pair);
            }

            foreach (IWacnSystemIdPair pair in this.interopWacnSystemIdPairs)
            {
                clone.interopWacnSystemIdPairs.Add(pair);
            }

            return clone;
        }

        /// <summary>
        /// Only Distribution dongles accept a value here; other types throw
        /// InvalidOperationException, even for null. ReadDynamicXmlVersion1 writes the field
        /// directly, so reading is not limited by type.
        /// </summary>
        public DateTime? CustomExpiration
        {
            get { return customExpiration; }
            set
            {
                if (type == LicenseType.Distribution)
                {
                    customExpiration = value;
                }
                else
                {
                    throw new InvalidOperationException();
                }
            }
        }

        public string DongleId
        {
            get { return dongleId; }
        }

        /// <summary>
        /// Folds the same scalars that Equals compares into one value, starting at 17 and
        /// multiplying by 29 before each addition. The two collections add their own GetHashCode
        /// results when present.
        /// </summary>
        public override int GetHashCode()
        {
            int hashCode = 17;
            hashCode = hashCode * 29 + type.GetHashCode();
            hashCode = hashCode * 29 + dongleId.GetHashCode();
            hashCode = hashCode * 29 + customExpirationEnabled.GetHashCode();
            hashCode = hashCode * 29 + customExpiration.GetHashCode();
            hashCode = hashCode * 29 + loadCodeRestricted.GetHashCode();
            hashCode = hashCode * 29 + LoadCodeLimit.GetHashCode();
            hashCode = hashCode * 29 + notes.GetHashCode();
            hashCode = hashCode * 29 + name.GetHashCode();
            hashCode = hashCode * 29 + writePersonalityRestricted.GetHashCode();
            hashCode = hashCode * 29 + WritePersonalityLimit.GetHashCode();
            if (accessPolicyAssignments != null)
            {
                hashCode = hashCode * 29 + accessPolicyAssignments.GetHashCode();
            }
            if (securityKeys != null)
            {
                hashCode = hashCode * 29 + securityKeys.GetHashCode();
            }
            return hashCode;
        }

        /// <summary>
        /// Replaces both pair lists with copies of the given lists and drops assignments whose pair
        /// is in neither list. Each uncovered pair then gets a fresh default policy: Unrestricted
        /// for Master and Read Only for Distribution. Each default is a new instance per pair,
        /// unlike the single shared instance from the factory methods.
        /// </summary>
        internal void PostReadCleanup(IList<IWacnSystemIdPair> dongleWacnSystemIdPairs, IList<IWacnSystemIdPair> dongleInteropWacnSystemIdPairs)
        {
            wacnSystemIdPairs = new List<IWacnSystemIdPair>();
            foreach (IWacnSystemIdPair pair in dongleWacnSystemIdPairs)
            {
                wacnSystemIdPairs.Add(pair);
            }

            interopWacnSystemIdPairs = new List<IWacnSystemIdPair>();
            foreach (IWacnSystemIdPair pair in dongleInteropWacnSystemIdPairs)
            {
                interopWacnSystemIdPairs.Add(pair);
            }

            // remove assignments for pairs the dongle is not licensed for
            IList<IWacnSystemIdPair> unlicensedPairs = new List<IWacnSystemIdPair>();
            // Pairs are collected first and removed in a second loop, so the dictionary is not
            // changed while it is being enumerated.
            foreach (KeyValuePair<IWacnSystemIdPair, IAccessPolicy> assignment in accessPolicyAssignments)
            {
                if (!wacnSystemIdPairs.Contains(assignment.Key) && !interopWacnSystemIdPairs.Contains(assignment.Key))
                {
                    unlicensedPairs.Add(assignment.Key);
                }
            }

            foreach (IWacnSystemIdPair pair in unlicensedPairs)
            {
                accessPolicyAssignments.Remove(pair);
                TinyLog.Singleton.LogDebug(String.Format(CultureInfo.InvariantCulture, "Found WACN / System ID pair {0} access policy assignment on dongle {1}; however, dongle is not licensed for that pair.  Removing the pair and its access policy from the list...", pair, dongleId));
            }

            // assign a default policy to licensed pairs that have none
            foreach (IWacnSystemIdPair pair in wacnSystemIdPairs)
            {
                if (!accessPolicyAssignments.ContainsKey(pair))
                {
                    // PC settings match neither branch, so their uncovered pairs stay without a
                    // policy.
                    if (type == LicenseType.Master)
                    {
                        accessPolicyAssignments.Add(pair, AccessPolicyFactory.CreateUnrestricted());
                        TinyLog.Singleton.LogDebug(String.Format(CultureInfo.InvariantCulture, "WACN / System ID pair {0} not assigned an access policy on dongle {1}.  Assigning '{2}' access policy...", pair, dongleId, "Unrestricted"));
                    }
                    else if (type == LicenseType.Distribution)
                    {
                        accessPolicyAssignments.Add(pair, AccessPolicyFactory.CreateReadOnly());
                        TinyLog.Singleton.LogDebug(String.Format(CultureInfo.InvariantCulture, "WACN / System ID pair {0} not assigned an access policy on dongle {1}.  Assigning '{2}' access policy...", pair, dongleId, "Read Only"));
                    }
                }
            }

            foreach (IWacnSystemIdPair pair in interopWacnSystemIdPairs)
            {
                if (!accessPolicyAssignments.ContainsKey(pair))
                {
                    if (type == LicenseType.Master)
                    {
                        accessPolicyAssignments.Add(pair, AccessPolicyFactory.CreateUnrestricted());
                        TinyLog.Singleton.LogDebug(String.Format(CultureInfo.InvariantCulture, "Interop WACN / System ID pair {0} not assigned an access policy on dongle {1}.  Assigning '{2}' access policy...", pair, dongleId, "Unrestricted"));
                    }
                    else if (type == LicenseType.Distribution)
                    {
                        accessPolicyAssignments.Add(pair, AccessPolicyFactory.CreateReadOnly());
                        TinyLog.Singleton.LogDebug(String.Format(CultureInfo.InvariantCulture, "Interop WACN / System ID pair {0} not assigned an access policy on dongle {1}.  Assigning '{2}' access policy...", pair, dongleId, "Read Only"));
                    }
                }
            }
        }
        #endregion

        #region Serialization
        /// <summary>
        /// Handles only major version 1. When the version has exactly one dot, the part after it is
        /// the minor version; otherwise the minor version is empty. Example: "1.2" gives major "1"
        /// and minor "2", while "2.0" throws NotSupportedException. A root element without
        /// attributes is skipped entirely.
        /// </summary>
        public void ReadDynamicXml(XmlReader reader)
        {
            reader.MoveToContent();
            if (reader.HasAttributes)
            {
                string version = reader.GetAttribute("version");
                string[] s = version.Split('.');
                if (s.Length >= 1)
                {
                    string majorVersion = s[0];
                    string minorVersion = s.Length == 2 ? s[1] : String.Empty;
                    switch (majorVersion)
                    {
                        case "1":
                            this.ReadDynamicXmlVersion1(reader, minorVersion);
                            break;
                        default:
                            throw new NotSupportedException(String.Format("Dynamic Dongle Settings version {0} is not recognized.", version));
                    }
                }
                // Afterwards the reader advances until it sits on an end element named like this
                // class, or until the input runs out.
                while (reader.NodeType != XmlNodeType.EndElement ||
                       reader.Name != this.GetType().Name)
                {
                    if (!reader.Read())
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same version dispatch as ReadDynamicXml, for the static settings that WriteXml
        /// writes.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            reader.MoveToContent();
            if (reader.HasAttributes)
            {
                string version = reader.GetAttribute("version");
                string[] s = version.Split('.');
                if (s.Length >= 1)
                {
                    string majorVersion = s[0];
                    string minorVersion = s.Length == 2 ? s[1] : String.Empty;
                    switch (majorVersion)
                    {
                        case "1":
                            this.ReadXmlVersion1(reader, minorVersion);
                            break;
                        default:
                            throw new NotSupportedException(String.Format("Dongle Settings version {0} is not recognized.", version));
                    }
                }
                while (reader.NodeType != XmlNodeType.EndElement ||
                       reader.Name != this.GetType().Name)
                {
                    if (!reader.Read())
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Reads the elements in the order WriteDynamicXml writes them. Each lookup first checks
        /// whether the reader already sits on the element, because an earlier step may have left it
        /// there. ReadToFollowing then searches forward through the rest of the input.
        /// </summary>
        private void ReadDynamicXmlVersion1(XmlReader reader, string minorVersion)
        {
            if (reader.Name == "Expiration" || reader.ReadToFollowing("Expiration"))
            {
                customExpirationEnabled = bool.Parse(reader.GetAttribute("enabled"));
                string dt = reader.GetAttribute("expiration");
                // The writer stores a missing date as the empty string from Nullable.ToString,
                // which comes back here as null.
                if (!String.IsNullOrEmpty(dt))
                {
                    customExpiration = DateTime.Parse(dt);
                }
                else
                {
                    customExpiration = null;
                }
            }

            if (reader.Name == "Password" || reader.ReadToFollowing("Password"))
            {
                passwordProtected = bool.Parse(reader.GetAttribute("enabled"));
                passwordHash = reader.GetAttribute("passwordHash");
                // Minor version 0 names the counter invalidCount; later versions use
                // incorrectAttempts, as WriteDynamicXml does. byte.Parse throws if the expected
                // attribute is missing.
                if (minorVersion == "0")
                {
                    IncorrectPasswordAttempts = byte.Parse(reader.GetAttribute("invalidCount"));
                }
                else
                {
                    IncorrectPasswordAttempts = byte.Parse(reader.GetAttribute("incorrectAttempts"));
                }
            }

            // ReadToNextSibling needs the reader on the Password element to find
            // OperationalCounters as its sibling. An empty OperationalCounters element leaves both
            // limits unchanged.
            if (reader.ReadToNextSibling("OperationalCounters") && !reader.IsEmptyElement)
            {
                if (reader.ReadToFollowing("LoadCode"))
                {
                    loadCodeRestricted = bool.Parse(reader.GetAttribute("enabled"));
                    LoadCodeLimit = ushort.Parse(reader.GetAttribute("limit"));
                }

                if (reader.ReadToNextSibling("WritePersonality"))
                {
                    writePersonalityRestricted = bool.Parse(reader.GetAttribute("enabled"));
                    WritePersonalityLimit = ushort.Parse(reader.GetAttribute("limit"));
                }
            }

            if (reader.Name == "SecurityKeysPasswords" || reader.ReadToFollowing("SecurityKeysPasswords"))
            {
                if (reader.ReadToFollowing("Administrator"))
                {
                    securityKeysAdminPasswordHash = reader.GetAttribute("adminHash");
                    // A missing attempts attribute counts as 0, so files without it load with the
                    // counter cleared.
                    IncorrectSecurityKeysAdminPasswordAttempts = String.IsNullOrEmpty(reader.GetAttribute("incorrectAdminAttempts")) ? (byte)0 : byte.Parse(reader.GetAttribute("incorrectAdminAttempts"));
                }
                if (reader.ReadToNextSibling("User"))
                {
                    securityKeysUserPasswordHash = reader.GetAttribute("userHash");
                    IncorrectSecurityKeysUserPasswordAttempts = String.IsNullOrEmpty(reader.GetAttribute("incorrectUserAttempts")) ? (byte)0 : byte.Parse(reader.GetAttribute("incorrectUserAttempts"));
                }
            }
        }

        /// <summary>
        /// Reads the static settings in WriteXml order: Notes, then the minor-0 keys, Esks,
        /// AccessPolicies, AccessPolicyAssignments, Name and SecurityKeys. Esks is only positioned
        /// on and its content is not used. Each section first moves forward to its element when the
        /// reader is not already on it.
        /// </summary>
        private void ReadXmlVersion1(XmlReader reader, string minorVersion)
        {
            if (reader.Name != "Notes")
            {
                reader.ReadToFollowing("Notes");
            }
            if (reader.Name == "Notes")
            {
                notes = reader.ReadElementString("Notes");
            }

            // In the 1.0 layout the security keys follow Notes directly, so they are read here;
            // later layouts read them at the end.
            if (minorVersion == "0")
            {
                switch (reader.Name)
                {
                    case "SecurityKeys":
                        // ReadXml leaves the reader after the key, which may already be the next key.
                        while (reader.IsStartElement("SecurityKey") || reader.Read())
                        {
                            if (reader.IsStartElement())
                            {
                                if (String.Compare(reader.Name, "SecurityKey", StringComparison.Ordinal) == 0)
                                {
                                    ISecurityKey key = new SecurityKey();
                                    key.ReadXml(reader);

                                    // A key whose name already exists only updates that key's
                                    // value. A new name is added while fewer than 16 keys are held
                                    // and dropped otherwise.
                                    ISecurityKey existingKey = SecurityKeys.FirstOrDefault(x => x.Name == key.Name);
                                    if (existingKey != null)
                                    {
                                        existingKey.Value = key.Value;
                                    }
                                    else if (securityKeys.Count < MaxNumberOfSecurityKeys)
                                    {
                                        securityKeys.Add(key);
                                    }
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }
                        break;
                    default:
                        break;
                }
            }

            if (reader.Name != "Esks")
            {
                reader.ReadToFollowing("Esks");
            }

            if (reader.Name != "AccessPolicies")
            {
                reader.ReadToFollowing("AccessPolicies");
            }
            // Loaded policies are keyed by the id they were saved with, so the assignments can be
            // linked back to them. Dictionary.Add throws if two saved policies share an id.
            IDictionary<string, IAccessPolicy> policies = new Dictionary<string, IAccessPolicy>();
            if (reader.Name == "AccessPolicies" && !reader.IsEmptyElement)
            {
                while (reader.Read())
                {
                    if (reader.IsStartElement())
                    {
                        if (String.Compare(reader.Name, "AccessPolicy", StringComparison.Ordinal) == 0)
                        {
                            // Moves from the AccessPolicy wrapper to its first child element,
                            // where the factory starts reading.
                            while (true)
                            {
                                reader.Read();
                                if (reader.NodeType == XmlNodeType.Element)
                                {
                                    break;
                                }
                            }
                            IAccessPolicy policy = AccessPolicyFactory.LoadFromReader(reader);
                            if (policy != null)
                            {
                                policies.Add(policy.Id, policy);
                            }
                        }
                        else
                        {
                            break;
                        }
                    }
                }
            }

            if (reader.Name != "AccessPolicyAssignments")
            {
                reader.ReadToFollowing("AccessPolicyAssignments");
            }
            if (reader.Name == "AccessPolicyAssignments" && !reader.IsEmptyElement)
            {
                while (reader.Read())
                {
                    if (reader.IsStartElement())
                    {
                        if (String.Compare(reader.Name, "AccessPolicyAssignment", StringComparison.Ordinal) == 0)
                        {
                            string wacn = reader.GetAttribute("wacn");
                            string systemId = reader.GetAttribute("systemId");
                            IWacnSystemIdPair pair = WacnSystemIdPair.Create(wacn, systemId);
                            string policyId = reader.GetAttribute("policyId");
                            // Assignments whose policy id was not loaded are skipped. Assignments
                            // that share an id end up sharing one policy instance.
                            if (policies.ContainsKey(policyId))
                            {
                                this.accessPolicyAssignments[pair] = policies[policyId];
                            }
                        }
                        else
                        {
                            break;
                        }
                    }
                }
            }

            if (reader.Name != "Name")
            {
                reader.ReadToFollowing("Name");
            }
            // An empty Name element leaves the default resource name.
            if (reader.Name == "Name" && !reader.IsEmptyElement)
            {
                name = reader.ReadElementString("Name");
            }

            if (reader.Name != "SecurityKeys")
            {
                reader.ReadToFollowing("SecurityKeys");
            }
            if (reader.Name == "SecurityKeys" && !reader.IsEmptyElement)
            {
                // ReadXml leaves the reader after the key, which may already be the next key.
                while (reader.IsStartElement("SecurityKey") || reader.Read())
                {
                    if (reader.IsStartElement())
                    {
                        if (String.Compare(reader.Name, "SecurityKey", StringComparison.Ordinal) == 0)
                        {
                            ISecurityKey key = new SecurityKey();
                            key.ReadXml(reader);
                            
                            // Same merge-by-name and 16-key cap as the 1.0 branch.
                            ISecurityKey existingKey = SecurityKeys.FirstOrDefault(x => x.Name == key.Name);
                            if (existingKey != null)
                            {
                                existingKey.Value = key.Value;
                            }
                            else if (securityKeys.Count < MaxNumberOfSecurityKeys)
                            {
                                securityKeys.Add(key);
                            }
                        }
                        else
                        {
                            break;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Writes version 1.2 with the attribute names that ReadDynamicXmlVersion1 expects for
        /// minor versions other than 0. Booleans and counters use the invariant culture. The
        /// expiration uses Nullable.ToString, which is empty when no date is set.
        /// </summary>
        public void WriteDynamicXml(XmlWriter writer)
        {
            writer.WriteStartElement("DynamicDongleSettings");
            writer.WriteAttributeString("version", String.Format("{0}.{1}", CurrentDynamicVersionMajor, CurrentDynamicVersionMinor));

            writer.WriteStartElement("Expiration");
            writer.WriteAttributeString("enabled", customExpirationEnabled.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString("expiration", customExpiration.ToString());
            writer.WriteEndElement();

            writer.WriteStartElement("Password");
            writer.WriteAttributeString("enabled", passwordProtected.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString("passwordHash", passwordHash);
            writer.WriteAttributeString("incorrectAttempts", IncorrectPasswordAttempts.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();

            writer.WriteStartElement("OperationalCounters");
            writer.WriteStartElement("LoadCode");
            writer.WriteAttributeString("enabled", loadCodeRestricted.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString("limit", LoadCodeLimit.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();
            writer.WriteStartElement("WritePersonality");
            writer.WriteAttributeString("enabled", writePersonalityRestricted.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString("limit", WritePersonalityLimit.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();
            writer.WriteEndElement();

            writer.WriteStartElement("SecurityKeysPasswords");
            writer.WriteStartElement("Administrator");
            writer.WriteAttributeString("adminHash", securityKeysAdminPasswordHash);
            writer.WriteAttributeString("incorrectAdminAttempts", IncorrectSecurityKeysAdminPasswordAttempts.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();
            writer.WriteStartElement("User");
            writer.WriteAttributeString("userHash", securityKeysUserPasswordHash);
            writer.WriteAttributeString("incorrectUserAttempts", IncorrectSecurityKeysUserPasswordAttempts.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();
            writer.WriteEndElement();

            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes version 1.1 in the order ReadXmlVersion1 reads it, with Esks always empty.
        /// Because the version is 1.1, the reader takes the security keys from the end rather than
        /// after Notes.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement("DongleSettings");
            writer.WriteAttributeString("version", String.Format("{0}.{1}", CurrentVersionMajor, CurrentVersionMinor));
            writer.WriteElementString("Notes", notes);
                        
            writer.WriteElementString("Esks", String.Empty);

            // Must run before the assignments are written, so the policyId attributes carry the
            // ids of the policies written under AccessPolicies.
            IEnumerable<IAccessPolicy> policies = this.AssignUniqueIdToAccessPolicies();

            writer.WriteStartElement("AccessPolicies");
            foreach (IAccessPolicy aPolicy in policies)
            {
                writer.WriteStartElement("AccessPolicy");
                AccessPolicyFactory.SaveToWriter(writer, aPolicy);
                writer.WriteEndElement(); // end access policy
            }
            writer.WriteEndElement(); // end access policies
            
            writer.WriteStartElement("AccessPolicyAssignments");
            foreach (KeyValuePair<IWacnSystemIdPair, IAccessPolicy> policyAssignment in accessPolicyAssignments)
            {
                writer.WriteStartElement("AccessPolicyAssignment");
                writer.WriteAttributeString("wacn", policyAssignment.Key.Wacn);
                writer.WriteAttributeString("systemId", policyAssignment.Key.SystemId);
                writer.WriteAttributeString("policyId", policyAssignment.Value.Id);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
            
            writer.WriteElementString("Name", name);

            writer.WriteStartElement("SecurityKeys");
            foreach (ISecurityKey securityKey in securityKeys)
            {
                writer.WriteStartElement("SecurityKey");
                securityKey.WriteXml(writer);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
            
            writer.WriteEndElement(); // end dongle settings
        }
        #endregion

        /// <summary>
        /// Fixed by the factory method that created the settings. It decides the default policies
        /// in PostReadCleanup and whether CustomExpiration can be set.
        /// </summary>
        public LicenseType Type
        {
            get { return type; }
        }
    }
}
