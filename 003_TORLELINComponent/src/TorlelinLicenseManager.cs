using System;
using System.Collections.Generic;
using System.Linq;
using TinyLogLib;

namespace TORLELINComponent
{
    internal class TorlelinLicenseManager : ITorlelinLicenseManager, IDisposable
    {
        public event EventHandler LicensesChanged;
        public event EventHandler P25NetworksChanged;
        public event EventHandler SecurityKeysChanged;

        private IList<ILicense> cachedLicenses = new List<ILicense>();
        private IList<TorlelinLicense> attachedLicenses = new List<TorlelinLicense>();
        private ILicense mergedLicense = new License();
        private IList<ITorlelinP25Network> mergedNetworks = new List<ITorlelinP25Network>();
        private IList<ITorlelinSecurityKey> torlelinSecurityKeys = new List<ITorlelinSecurityKey>();
        private LicenseManager licenseManager = new LicenseManager();
        private bool disposed;
        private bool isPmTargetSyrelin;
        private bool isPmTargetSyrelin2;

        #region Constructors, destructors

        // Use this parameter only for SYRELIN_CLI.
        // SYRELIN_CLI requires SYRELIN/ProMan functionality when logging in as DU, but
        // checks against the CC(P25) license at the same time.
        // The result in the created RPs is still correct.
        private EntryAssembly entryAssy = EntryAssembly.None;
        internal enum EntryAssembly
        {
            Syrelin,
            Syrelin2,
            Syrelin2Cli,
            ProMan,
            CodeLoader,
            SyrelinRadioMaint,
            Other,      // do not use this to bypass restrictions!
            None        // None is used when TORLELIN is used in a Windows Service
        }

        public TorlelinLicenseManager(string inputEntryAssembly = null)
        {
            // This must run before the license loop, because IsLicenseValidForEntryAssembly
            // filters on entryAssy.
            SetEntryAssembly(inputEntryAssembly);

            this.licenseManager.Initialize();

            // initial setup of cache and attached licenses
            foreach (ILicense license in this.licenseManager.Licenses)
            {
                if (IsLicenseValidForEntryAssembly(license))
                {
                    // Non-PC licenses are cached even when not valid, because validity is checked
                    // again during the merge. A PC license is cached only when it is valid.
                    if ((license.LicenseType != LicenseType.PC) ||
                      ((license.LicenseType == LicenseType.PC) && (license.IsValid)))
                    {
                        // Corrupted dongles are left out of both the cached and the attached list.
                        if (!license.IsDongleCorrupted)
                        {
                            this.cachedLicenses.Add(license);
                            this.AddToAttachedLicenses(license);
                        }
                    }
                }
            }

            // merge the cached licenses
            GetMergedLicense();

            this.licenseManager.DongleAdded += new EventHandler<LicenseEventArgs>(licenseManager_DongleAdded);
            this.licenseManager.DongleRemoved += new EventHandler<LicenseEventArgs>(licenseManager_DongleRemoved);

            // get the programming ID of the PC license
            foreach (ILicense license in this.licenseManager.Licenses)
            {
                if (license.LicenseType == LicenseType.PC)
                {
                    string pid = licenseManager.GetProgrammingIdForPCLicense();
                    // Only the first PC license is looked at. If it was filtered out of the
                    // attached list, the loop ends without setting a programming ID.
                    TorlelinLicense torlelinLicense = this.attachedLicenses.FirstOrDefault(x => x.Id == license.Id);
                    if (torlelinLicense == null)
                        break;

                    torlelinLicense.SetProgrammingId(pid);
                    break;
                }
            }
        }


        ~TorlelinLicenseManager()
        {
            // On the finalizer path the managed licenseManager is not touched. Only the disposed
            // flag is set, which makes the dongle handlers ignore late events.
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    if (this.licenseManager != null)
                    {
                        // Unsubscribe before disposing licenseManager, so no dongle event reaches
                        // this object while it is disposing.
                        this.licenseManager.DongleAdded -= new EventHandler<LicenseEventArgs>(licenseManager_DongleAdded);
                        this.licenseManager.DongleRemoved -= new EventHandler<LicenseEventArgs>(licenseManager_DongleRemoved);

                        this.licenseManager.Dispose();
                        // Setting this to null together with the disposed flag makes a second
                        // Dispose call a no-op.
                        this.licenseManager = null;
                    }
                }

                this.disposed = true;
            }
        }

        #endregion

        #region License Manager EventHandlers

        void licenseManager_DongleAdded(object sender, LicenseEventArgs e)
        {
            // only do this if fully loaded; events may still come in if dispose takes too long 
            if (!this.disposed)
            {
                // only handle license that are valid for this entry assembly
                if (IsLicenseValidForEntryAssembly(e.License))
                {
                    // a change in one of the attached licenses should be reflected in the cachedLicenses
                    ILicense cachedLicense = this.cachedLicenses.FirstOrDefault(x => x.Id == e.License.Id);
                    // Cached entries are matched by Id, so a re-added dongle replaces its old
                    // entry. A corrupted one only removes the old entry and adds nothing back.
                    if (cachedLicense == null)
                    {
                        if (!e.License.IsDongleCorrupted)
                            this.cachedLicenses.Add(e.License);
                    }
                    else
                    {
                        this.cachedLicenses.Remove(cachedLicense);

                        if (!e.License.IsDongleCorrupted)
                            this.cachedLicenses.Add(e.License);
                    }

                    // The attached list and the merge are rebuilt before any event is raised, so
                    // subscribers read the new state.
                    AddToAttachedLicenses(e.License);
                    GetMergedLicense();
                    RaiseLicensesChanged();
                    RaiseP25NetworksChanged();
                    RaiseSecurityKeysChanged();
                }
            }
        }

        void licenseManager_DongleRemoved(object sender, LicenseEventArgs e)
        {
            // only do this if fully loaded; events may still come in if dispose takes too long
            if (!this.disposed)
            {
                RemoveFromAttachedLicenses(e.License);
            }
        }

        private void RaiseLicensesChanged()
        {
            if (this.LicensesChanged != null)
                this.LicensesChanged(this, EventArgs.Empty);
        }

        private void RaiseP25NetworksChanged()
        {
            if (this.P25NetworksChanged != null)
                this.P25NetworksChanged(this, EventArgs.Empty);
        }

        private void RaiseSecurityKeysChanged()
        {
            if (this.SecurityKeysChanged != null)
                this.SecurityKeysChanged(this, EventArgs.Empty);
        }

        #endregion

        #region TORLELIN internal method

        private void AddToAttachedLicenses(ILicense license)
        {
            // A fresh wrapper is created for every add. Its events are wired up so that
            // authentication changes rebuild the merged data.
            TorlelinLicense torlelinLicense = new TorlelinLicense(license);

            // global subscription to the events
            torlelinLicense.IsAuthenticatedChanged += torlelinLicense_IsAuthenticatedChanged;
            torlelinLicense.IsSecurityKeyAuthenticatedChanged += new EventHandler(torlelinLicense_IsSecurityKeyAuthenticationChanged);

            // This keeps at most one attached entry per Id. A corrupted dongle drops the existing
            // entry instead of replacing it.
            TorlelinLicense listTorlelinLicense = attachedLicenses.FirstOrDefault(x => x.Id == license.Id);
            if (listTorlelinLicense == null)
            {
                if (!license.IsDongleCorrupted)
                    attachedLicenses.Add(torlelinLicense);
            }
            else
            {
                attachedLicenses.Remove(listTorlelinLicense);
                if (!license.IsDongleCorrupted)
                    attachedLicenses.Add(torlelinLicense);
            }

        }

        /// <summary>
        /// Authentication decides whether a password-protected license enters the merge, so any
        /// change to it forces a rebuild of the merged networks.
        /// </summary>
        void torlelinLicense_IsAuthenticatedChanged(object sender, EventArgs e)
        {
            GetMergedLicense();
            this.RaiseP25NetworksChanged();
        }

        void torlelinLicense_IsSecurityKeyAuthenticationChanged(object sender, EventArgs e)
        {
            GetAllSecurityKeys();
            this.RaiseSecurityKeysChanged();
        }

        private void RemoveFromAttachedLicenses(ILicense license)
        {
            TorlelinLicense torlelinLicense = attachedLicenses.FirstOrDefault(x => x.Id == license.Id);
            if (torlelinLicense != null)
            {
                attachedLicenses.Remove(torlelinLicense);
                this.RaiseLicensesChanged();
                this.RaiseSecurityKeysChanged();
            }
        }

        private void GetMergedLicense()
        {
            // merge the cached licenses
            License torlelin = new License();

            // The merge starts from an empty Master license, and each usable license is merged
            // into it in turn.
            torlelin.LicenseType = LicenseType.Master;

            IList<ILicense> applicableLicenses = new List<ILicense>();

            // first we need to filter the SYRELIN or ProMan licenses
            if (this.isPmTargetSyrelin)
            {
                // only license valid for RPMs
                applicableLicenses = new List<ILicense>();
                // foreach casts each item to License, so every cached entry must be a License
                // instance. A null flag counts as not licensed.
                foreach (License license in cachedLicenses)
                {
                    if ((license.IsLicensedForSyrelin != null) && ((bool)license.IsLicensedForSyrelin))
                        applicableLicenses.Add(license);
                }
            }
            else if (this.isPmTargetSyrelin2)
            {
                // only license valid for RPMs
                applicableLicenses = new List<ILicense>();
                foreach (License license in cachedLicenses)
                {
                    if ((license.IsLicensedForSyrelin2 != null) && ((bool)license.IsLicensedForSyrelin2))
                        applicableLicenses.Add(license);
                }
            }
            else
            {
                applicableLicenses = new List<ILicense>(cachedLicenses);
            }

            // merge
            foreach (ILicense license in applicableLicenses)
            {
                // A license takes part in the merge only if it is valid, not demo- or
                // custom-expired, and not locked. If it is password protected, it must also be
                // authenticated.
                if ((license.IsValid) &&
                    (!license.IsDemoExpired && (!license.IsCustomExpired) && (!license.IsLocked)))
                {
                    if ((!license.IsPasswordProtected) || (license.IsAuthenticated))
                        torlelin = torlelin.Merge(license) as License;
                }
            }

            // Process network-connectivity data explicitly
            List<ITorlelinP25Network> networks = new List<ITorlelinP25Network>();

            // Process each WACN/SystemId pair in torlelin's WacnSystemIdPairs collection
            foreach (IWacnSystemIdPair pair in torlelin.WacnSystemIdPairs)
            {
                // Merge network accessibility restrictions taking into account the fact that
                // associated license may have different kinds of restrictions
                ITorlelinP25Network networkAccessibility = new TorlelinP25Network(pair, torlelin.AccessPolicyAssignments[pair]);

                networks.Add(networkAccessibility);
            }

            // The network list is sorted once here, so GetP25Networks, GetCreatableNetworks and
            // GetEditableNetworks can return it in order without sorting again.
            networks.Sort();

            // Both fields are replaced only after the new license and the new list are complete.
            // Earlier lists handed out to callers are never changed.
            this.mergedLicense = torlelin;
            this.mergedNetworks = networks;
        }

        #endregion

        #region interface implementation

        public IList<ITorlelinLicense> GetLicenses()
        {
            IList<ITorlelinLicense> torlelinLicenses = new List<ITorlelinLicense>(this.attachedLicenses);
            return torlelinLicenses;
        }

        public bool IsStartUpLicensePresent
        {
            get
            {
                bool present = false;
                foreach (TorlelinLicense torlelinLicense in this.attachedLicenses)
                {
                    // This test ignores authentication, so a password-protected license that has
                    // not been authenticated still counts as present for start-up.
                    if (torlelinLicense.IsValid && !torlelinLicense.IsExpired &&
                      !torlelinLicense.IsSecondaryDistribution && !torlelinLicense.IsLockedOut)
                    {
                        present = true;
                        break;
                    }
                }
                return present;
            }
        }

        public bool IsLicensePresent
        {
            get
            {
                bool present = false;
                foreach (TorlelinLicense torlelinLicense in this.attachedLicenses)
                {
                    if (torlelinLicense.IsValid && !torlelinLicense.IsExpired &&
                      !torlelinLicense.IsSecondaryDistribution && !torlelinLicense.IsLockedOut)
                    {
                        // Unlike IsStartUpLicensePresent, this also requires the password to have
                        // been entered when the license needs one.
                        if (!torlelinLicense.IsAuthenticationRequired || torlelinLicense.IsAuthenticated)
                        {
                            present = true;
                            break;
                        }
                    }
                }
                return present;
            }
        }

        private bool IsLicenseValidForEntryAssembly(ILicense license)
        {
            bool valid = false;

            // careful, this conditional order is important 
            if ((this.entryAssy == EntryAssembly.Syrelin2) || (this.entryAssy == EntryAssembly.Syrelin2Cli))
            {
                if ((license.IsLicensedForSyrelin2 != null) && ((bool)license.IsLicensedForSyrelin2))
                    valid = true;
            }
            else if ((this.entryAssy == EntryAssembly.Syrelin) || (this.entryAssy == EntryAssembly.CodeLoader) ||
                (this.entryAssy == EntryAssembly.SyrelinRadioMaint))
            {
                // For Syrelin, CodeLoader and SyrelinRadioMaint a license passes when it has no Syrelin flag
                // at all (null, whatever its Syrelin2 flag), or when both flags are set and the Syrelin
                // flag is true. For example, Syrelin=null passes; Syrelin=true with Syrelin2=null fails;
                // Syrelin=true with Syrelin2=false passes.
                if (((license.IsLicensedForSyrelin2 != null) &&
                    ((license.IsLicensedForSyrelin != null) && ((bool)license.IsLicensedForSyrelin))) ||
                    (license.IsLicensedForSyrelin == null))
                    valid = true;
            }
            else if (this.entryAssy == EntryAssembly.ProMan)
            {
                // For ProMan a license passes when its Syrelin flag is null or true, or when its Syrelin2
                // flag is true. Short-circuiting means the bool casts only run on flags already
                // known to be non-null.
                if ((license.IsLicensedForSyrelin == null) ||
                    ((bool)license.IsLicensedForSyrelin) ||
                    ((license.IsLicensedForSyrelin2 != null) && ((bool)license.IsLicensedForSyrelin2)))
                    valid = true;
                else
                    valid = false;
            }
            return valid;
        }

        public bool IsConventionalOnly
        {
            get
            {
                // This starts as true, so with no usable license the answer is conventional-only.
                // One usable license without the restriction makes it false.
                bool conventionalOnly = true;

                foreach (TorlelinLicense torlelinLicense in this.attachedLicenses)
                {
                    if (torlelinLicense.IsValid && !torlelinLicense.IsExpired &&
                      !torlelinLicense.IsSecondaryDistribution && !torlelinLicense.IsLockedOut)
                    {
                        if (!torlelinLicense.IsAuthenticationRequired || torlelinLicense.IsAuthenticated)
                        {
                            if (!torlelinLicense.IsConventionalOnly)
                            {
                                conventionalOnly = false;
                                break;
                            }
                        }
                    }
                }

                return conventionalOnly;
            }
        }

        private IList<ITorlelinSecurityKey> GetAllSecurityKeys()
        {
            // The keys are counted first only to size the list. The license filter must stay the
            // same as in the adding loop below.
            int licenseSecurityKeys = 0;
            foreach (ILicense license in this.cachedLicenses)
            {
                if (license.IsValid && !license.IsDemoExpired && !license.IsCustomExpired && !license.IsLocked)
                {
                    if (!license.IsPasswordProtected || license.IsAuthenticated)
                        licenseSecurityKeys += license.SecurityKeys.Count();
                }
            }

            // predefine the list to its final size and create a list with each possible security key in it
            List<ITorlelinSecurityKey> allKeys = new List<ITorlelinSecurityKey>(licenseSecurityKeys);
            // add all security keys
            foreach (ILicense license in this.cachedLicenses)
            {
                if (license.IsValid && !license.IsDemoExpired && !license.IsCustomExpired && !license.IsLocked)
                {
                    if (!license.IsPasswordProtected || license.IsAuthenticated)
                    {
                        foreach (ISecurityKey key in license.SecurityKeys)
                        {
                            allKeys.Add(new TorlelinSecurityKey(key.Name, key.Value));
                        }
                    }
                }
            }

            // create a list without double keys by name
            // TORLELIN can get double entries based on the fact that for each license only the most powerfull restriction is ANDed
            List<ITorlelinSecurityKey> list = new List<ITorlelinSecurityKey>();

            foreach (ITorlelinSecurityKey securityKey in allKeys)
            {
                // Duplicates are matched by name, ignoring case under the current culture, and by
                // value. Example: "Key1"/v and "KEY1"/v give one entry, while "Key1"/v and
                // "Key1"/w give two.
                if (!list.Exists(x =>
                    string.Compare(x.Name, securityKey.Name, StringComparison.CurrentCultureIgnoreCase) == 0 &&
                    Object.Equals(x.Value, securityKey.Value)))
                {
                    list.Add(securityKey);
                }
            }

            return list;
        }

        public bool IsWritePersonalityRestricted
        {
            get
            {
                // This starts as restricted. It becomes false only when some usable license
                // carries no write-personality restriction, so an empty list reports restricted.
                bool restricted = true;

                foreach (TorlelinLicense torlelinLicense in this.attachedLicenses)
                {
                    if (torlelinLicense.IsValid && !torlelinLicense.IsExpired &&
                      !torlelinLicense.IsSecondaryDistribution && !torlelinLicense.IsLockedOut)
                    {
                        if (!torlelinLicense.IsAuthenticationRequired || torlelinLicense.IsAuthenticated)
                        {
                            if (!torlelinLicense.IsWritePersonalityRestricted)
                            {
                                restricted = false;
                                break;
                            }
                        }
                    }
                }

                return restricted;
            }
        }

        public IList<ITorlelinLicense> GetWritePersonalityLicenses()
        {
            IList<ITorlelinLicense> candidates = new List<ITorlelinLicense>();

            foreach (TorlelinLicense torlelinLicense in this.attachedLicenses)
            {
                if (torlelinLicense.IsValid && !torlelinLicense.IsExpired &&
                  !torlelinLicense.IsSecondaryDistribution && !torlelinLicense.IsLockedOut)
                {
                    if (!torlelinLicense.IsAuthenticationRequired || torlelinLicense.IsAuthenticated)
                    {
                        // Only restricted licenses with allowance left are candidates.
                        // Unrestricted licenses are never returned here.
                        if (torlelinLicense.IsWritePersonalityRestricted && (torlelinLicense.WritePersonalityLimit > 0))
                        {
                            candidates.Add(torlelinLicense);
                        }
                    }
                }
            }

            return candidates;
        }

        public bool DecrementWritePersonality(ITorlelinLicense torlelinLicense)
        {
            bool success = DecrementWritePersonality(torlelinLicense, 1);

            return success;
        }

        public bool DecrementWritePersonality(ITorlelinLicense torlelinLicense, ushort count)
        {
            bool success = false;

            if (torlelinLicense == null)
                throw new ArgumentNullException("torlelinLicense");

            // count is a ushort, so this rejects only zero.
            if (count < 1)
                throw new ArgumentOutOfRangeException("count is smaller than 1");

            // make sure this is one of our in-memory licenses and valid
            TorlelinLicense listTorlelinLicense = this.attachedLicenses.FirstOrDefault(x =>
                x.IsValid && !x.IsExpired && !x.IsSecondaryDistribution && !x.IsLockedOut &&
                ((!x.IsAuthenticationRequired) || (x.IsAuthenticated)) && (x.Id == torlelinLicense.Id));

            if (listTorlelinLicense != null)
            {
                // only allow master and distribution licenses
                ILicense license = this.cachedLicenses.FirstOrDefault(x => x.Id == listTorlelinLicense.Id);
                if (license.IsValid && license != null)
                {
                    if ((license.LicenseType != LicenseType.Master) && (license.LicenseType != LicenseType.Distribution))
                        throw new InvalidOperationException(String.Format("DecrementWritePersonality() : {0} Not a dongle license!", listTorlelinLicense.Id));

                    if (!listTorlelinLicense.IsWritePersonalityRestricted)
                        throw new InvalidOperationException(String.Format("DecrementWritePersonality() : {0} No Write Personality restriction present!", listTorlelinLicense.Id));

                    // This check uses the attached wrapper's copy of the limit. The dongle's live
                    // value is checked again below.
                    if (listTorlelinLicense.WritePersonalityLimit <= 0)
                        throw new InvalidOperationException(String.Format("DecrementWritePersonality() : {0} Limit is <= 0!", listTorlelinLicense.Id));

                    // 20120306: CHG 8072 - do not write the license in memory back to the dongle. - decrement the limit (in case of SYRELIN GUI open)
                    // refresh write personality counter, as maybe some other application is already using the dongle
                    ILicense dongleLicense = LicenseManager.ReadLicenseInfo(license.Id, license.LicenseType, false);
                    // If the dongle can no longer be read, the error is logged and the method
                    // returns false without throwing.
                    if (dongleLicense == null)
                        // this is a rare condition, should not normally happen, but who knows what could happen
                        TinyLog.Singleton.LogError(String.Format("DecrementWritePersonality() : {0} License is no longer available!", license.Id));
                    else
                    {
                        // Example: memory holds 10, the dongle holds 7, count is 2. The in-memory
                        // value becomes 7, then 5 is written to the dongle. If the dongle holds
                        // less than count, an exception is thrown and nothing is written.
                        if (dongleLicense.WritePersonalityLimit >= count)
                        {
                            // assign live value
                            if (dongleLicense.WritePersonalityLimit != license.WritePersonalityLimit)
                                license.WritePersonalityLimit = dongleLicense.WritePersonalityLimit;

                            license.WritePersonalityLimit -= count;

                            success = LicenseManager.WriteDynamicDongleSettingsFor(license);
                            if (!success)
                            {
                                TinyLog.Singleton.LogError("DecrementWritePersonality() : WriteDynamicDongleSettingsFor() returned false.");
                                // On a failed write the count is added back, so memory holds the
                                // live dongle value (7 in the example), not the old cached one.
                                license.WritePersonalityLimit += count;
                            }
                            else
                            {
                                // sync this with our readonly list
                                listTorlelinLicense.SetWritePersonalityLimit(license.WritePersonalityLimit);

                                // no need to do priming updating, because the TORLELIN list attachedLicenses contains TorlelinLicense objects
                            }
                        }
                        else
                        {
                            throw new InvalidOperationException(String.Format("DecrementWritePersonality() : {0} Limit is smaller than count!", license.Id));
                        }
                    }
                }
                else
                {
                    TinyLog.Singleton.LogError(String.Format("DecrementWritePersonality() : {0} attachedTorlelinLicense not found in cachedLicenses", listTorlelinLicense.Id));
                }
            }
            else
            {
                throw new InvalidOperationException(String.Format("DecrementWritePersonality() : {0} License not valid or not found!", torlelinLicense.Id));
            }

            return success;
        }

        public bool IsLoadCodeRestricted
        {
            get
            {
                bool restricted = true;

                foreach (TorlelinLicense torlelinLicense in this.attachedLicenses)
                {
                    if (torlelinLicense.IsValid && !torlelinLicense.IsExpired &&
                      !torlelinLicense.IsSecondaryDistribution && !torlelinLicense.IsLockedOut)
                    {
                        if (!torlelinLicense.IsAuthenticationRequired || torlelinLicense.IsAuthenticated)
                        {
                            if (!torlelinLicense.IsLoadCodeRestricted)
                            {
                                restricted = false;
                                break;
                            }
                        }
                    }
                }

                return restricted;
            }
        }

        public IList<ITorlelinLicense> GetLoadCodeLicenses()
        {
            IList<ITorlelinLicense> candidates = new List<ITorlelinLicense>();

            foreach (TorlelinLicense torlelinLicense in this.attachedLicenses)
            {
                if (torlelinLicense.IsValid && !torlelinLicense.IsExpired &&
                  !torlelinLicense.IsSecondaryDistribution && !torlelinLicense.IsLockedOut)
                {
                    if (!torlelinLicense.IsAuthenticationRequired || torlelinLicense.IsAuthenticated)
                    {
                        if (torlelinLicense.IsLoadCodeRestricted && (torlelinLicense.LoadCodeLimit > 0))
                        {
                            candidates.Add(torlelinLicense);
                        }
                    }
                }
            }

            return candidates;
        }

        public bool DecrementLoadCode(ITorlelinLicense torlelinLicense)
        {
            bool success = DecrementLoadCode(torlelinLicense, 1);

            return success;
        }

        public bool DecrementLoadCode(ITorlelinLicense torlelinLicense, ushort count)
        {
            bool success = false;

            if (torlelinLicense == null)
                throw new ArgumentNullException("torlelinLicense");

            if (count < 1)
                throw new ArgumentOutOfRangeException("count is smaller than 1");

            // make sure this is one of our in-memory license and valid
            TorlelinLicense listTorlelinLicense = this.attachedLicenses.FirstOrDefault(x =>
                x.IsValid && !x.IsExpired && !x.IsSecondaryDistribution && !x.IsLockedOut &&
                ((!x.IsAuthenticationRequired) || (x.IsAuthenticated)) && (x.Id == torlelinLicense.Id));

            if (listTorlelinLicense != null)
            {
                // only allow master and distribution
                ILicense license = this.cachedLicenses.FirstOrDefault(x => x.Id == listTorlelinLicense.Id);
                if (license.IsValid && license != null)
                {
                    if ((license.LicenseType != LicenseType.Master) && (license.LicenseType != LicenseType.Distribution))
                        throw new InvalidOperationException(String.Format("DecrementLoadCode() : {0} Not a dongle license!", listTorlelinLicense.Id));

                    if (!listTorlelinLicense.IsLoadCodeRestricted)
                        throw new InvalidOperationException(String.Format("DecrementLoadCode() : {0} No Load Code restriction present!", listTorlelinLicense.Id));

                    // This check uses the attached wrapper's copy of the limit. The dongle's live
                    // value is checked again below.
                    if (listTorlelinLicense.LoadCodeLimit <= 0)
                        throw new InvalidOperationException(String.Format("DecrementLoadCode() : {0} Limit is <= 0!", listTorlelinLicense.Id));

                    // 20120306: CHG 8072 - do not write the license in memory back to the dongle. - decrment the limit (in case of SYRELIN GUI open)
                    // refresh load code counter, as maybe some other application is already using the dongle
                    ILicense dongleLicense = LicenseManager.ReadLicenseInfo(license.Id, license.LicenseType, false);
                    if (dongleLicense == null)
                        // this is a rare condition, should not normally happen, but who knows what could happen
                        TinyLog.Singleton.LogError(String.Format("DecrementLoadCode() : {0} License is no longer available!", license.Id));
                    else
                    {
                        // Example: the dongle holds 3 and count is 5. This throws without changing
                        // memory or the dongle.
                        if (dongleLicense.LoadCodeLimit >= count)
                        {
                            // assign live value
                            if (dongleLicense.LoadCodeLimit != license.LoadCodeLimit)
                                license.LoadCodeLimit = dongleLicense.LoadCodeLimit;

                            license.LoadCodeLimit -= count;

                            success = LicenseManager.WriteDynamicDongleSettingsFor(license);
                            if (!success)
                            {
                                TinyLog.Singleton.LogError("DecrementLoadCode() : WriteDynamicDongleSettingsFor() returned false.");
                                license.LoadCodeLimit += count;
                            }
                            else
                            {
                                // sync this with our readonly list
                                listTorlelinLicense.SetLoadCodeLimit(license.LoadCodeLimit);

                                // no need to do priming updating, because the TORLELIN list attachedLicenses contains TorlelinLicense objects 
                            }
                        }
                        else
                        {
                            throw new InvalidOperationException(String.Format("DecrementLoadCode() : {0} Limit is smaller than count!", license.Id));
                        }
                    }
                }
                else
                {
                    TinyLog.Singleton.LogError(String.Format("DecrementLoadCode() : {0} attachedTorlelinLicense not valid or not found in cachedLicenses!", listTorlelinLicense.Id));
                }
            }
            else
            {
                throw new InvalidOperationException(String.Format("DecrementLoadCode() : {0} License not found!", torlelinLicense.Id));
            }

            return success;
        }

        public IList<ITorlelinP25Network> GetP25Networks()
        {
            // A copy is returned so callers cannot change the internal list.
            IList<ITorlelinP25Network> networks = new List<ITorlelinP25Network>(this.mergedNetworks);

            // already sorted
            return networks;
        }

        public IList<ITorlelinP25Network> GetCreatableNetworks()
        {
            IList<ITorlelinP25Network> creatableNetworks = new List<ITorlelinP25Network>();

            foreach (ITorlelinP25Network network in this.mergedNetworks)
            {
                if (network.IsCreatable)
                    creatableNetworks.Add(network);
            }

            // already sorted
            return creatableNetworks;
        }

        public IList<ITorlelinP25Network> GetEditableNetworks()
        {
            IList<ITorlelinP25Network> editableNetworks = new List<ITorlelinP25Network>();

            foreach (ITorlelinP25Network network in this.mergedNetworks)
            {
                if (network.IsEditable)
                    editableNetworks.Add(network);
            }

            // already sorted
            return editableNetworks;
        }

        /// <summary>
        /// Returns null when the pair is not among the merged networks.
        /// </summary>
        public ITorlelinP25Network GetP25Network(UInt32 wacn, UInt16 systemId)
        {
            IWacnSystemIdPair pair = new WacnSystemIdPair(wacn, systemId);

            // although API allows assigning multiple licenses to a user, we know that there will be only one
            // network listed in its access policy. Any additional restrictions would overwrite and not add to it.
            ITorlelinP25Network network = this.mergedNetworks.FirstOrDefault(x =>
                (x.Network.WacnValue == pair.WacnValue) && (x.Network.SystemIdValue == pair.SystemIdValue));

            return network;
        }

        public IList<ITorlelinP25Network> GetEditableNetworks(IList<UInt32> wacns, IList<UInt16> systemIds)
        {
            IList<ITorlelinP25Network> newList = new List<ITorlelinP25Network>();

            IList<IWacnSystemIdPair> pairs = MakePairsFromValues(wacns, systemIds);
            foreach (IWacnSystemIdPair pair in pairs)
            {
                // find the corresponding network
                // although API allows assigning multiple licenses to a user, we know that there will be only one
                // network listed in its access policy. Any additional restrictions would overwrite and not add to it.
                ITorlelinP25Network network = this.mergedNetworks.FirstOrDefault(x =>
                    (x.Network.WacnValue == pair.WacnValue) && (x.Network.SystemIdValue == pair.SystemIdValue));

                if ((network != null) && network.IsEditable)
                    newList.Add(network);
            }

            return newList;
        }

        /// <summary>
        /// Every pair must match a merged network and be editable. One unknown pair is enough to
        /// return false. MakePairsFromValues throws on empty input, so an empty list never returns
        /// true.
        /// </summary>
        public bool AreEditable(IList<UInt32> wacns, IList<UInt16> systemIds)
        {
            bool bresult = true;

            IList<IWacnSystemIdPair> pairs = MakePairsFromValues(wacns, systemIds);
            foreach (IWacnSystemIdPair pair in pairs)
            {
                // find the corresponding network
                // although API allows assigning multiple licenses to a user, we know that there will be only one
                // network listed in its access policy. Any additional restrictions would overwrite and not add to it.
                ITorlelinP25Network network = this.mergedNetworks.FirstOrDefault(x =>
                    (x.Network.WacnValue == pair.WacnValue) && (x.Network.SystemIdValue == pair.SystemIdValue));

                if (network != null)
                {
                    if (!network.IsEditable)
                    {
                        bresult = false;
                        break;
                    }
                }
                else
                {
                    bresult = false;
                    break;
                }
            }

            return bresult;
        }

        /// <summary>
        /// Every pair must match a merged network and be creatable. One unknown pair is enough to
        /// return false.
        /// </summary>
        public bool AreCreatable(IList<UInt32> wacns, IList<UInt16> systemIds)
        {
            bool bresult = true;

            IList<IWacnSystemIdPair> pairs = MakePairsFromValues(wacns, systemIds);
            foreach (IWacnSystemIdPair pair in pairs)
            {
                // find the corresponding network
                // although API allows assigning multiple licenses to a user, we know that there will be only one
                // network listed in its access policy. Any additional restrictions would overwrite and not add to it.
                ITorlelinP25Network network = this.mergedNetworks.FirstOrDefault(x =>
                    (x.Network.WacnValue == pair.WacnValue) && (x.Network.SystemIdValue == pair.SystemIdValue));

                if (network != null)
                {
                    if (!network.IsCreatable)
                    {
                        bresult = false;
                        break;
                    }
                }
                else
                {
                    bresult = false;
                    break;
                }
            }

            return bresult;
        }

        public bool CanCreateAllP25Networks
        {
            get
            {
                // this is rare and should not actually happen, just cover all bases...
                bool wild = false;
                // foreach casts each network to TorlelinP25Network. A single wildcard network is enough
                // to return true.
                foreach (TorlelinP25Network network in mergedNetworks)
                {
                    if (network.IsWildCard)
                    {
                        wild = true;
                        break;
                    }
                }

                return wild;
            }
        }

        /// <summary>
        /// The same all-pairs rule is used by the CanEdit and IsUnitIdAllowed checks below: the
        /// first unknown or refused pair gives false.
        /// </summary>
        public bool CanEditUnitId(IList<UInt32> wacns, IList<UInt16> systemIds)
        {
            bool bresult = true;

            IList<IWacnSystemIdPair> pairs = MakePairsFromValues(wacns, systemIds);
            foreach (IWacnSystemIdPair pair in pairs)
            {
                // find the corresponding network
                // although API allows assigning multiple licenses to a user, we know that there will be only one
                // network listed in its access policy. Any additional restrictions would overwrite and not add to it.
                ITorlelinP25Network network = this.mergedNetworks.FirstOrDefault(x =>
                    (x.Network.WacnValue == pair.WacnValue) && (x.Network.SystemIdValue == pair.SystemIdValue));

                if (network != null)
                {
                    if (!network.CanEditUnitId)
                    {
                        bresult = false;
                        break;
                    }
                }
                else
                {
                    bresult = false;
                    break;
                }
            }

            return bresult;
        }

        public bool CanEditTalkGroup(IList<UInt32> wacns, IList<UInt16> systemIds)
        {
            bool bresult = true;

            IList<IWacnSystemIdPair> pairs = MakePairsFromValues(wacns, systemIds);
            foreach (IWacnSystemIdPair pair in pairs)
            {
                // find the corresponding network
                ITorlelinP25Network network = this.mergedNetworks.FirstOrDefault(x =>
                    (x.Network.WacnValue == pair.WacnValue) && (x.Network.SystemIdValue == pair.SystemIdValue));

                if (network != null)
                {
                    if (!network.CanEditTalkGroup)
                    {
                        bresult = false;
                        break;
                    }
                }
                else
                {
                    bresult = false;
                    break;
                }
            }

            return bresult;
        }

        public bool CanEditIdenSet(IList<UInt32> wacns, IList<UInt16> systemIds)
        {
            bool bresult = true;

            IList<IWacnSystemIdPair> pairs = MakePairsFromValues(wacns, systemIds);
            foreach (IWacnSystemIdPair pair in pairs)
            {
                // find the corresponding network
                // although API allows assigning multiple licenses to a user, we know that there will be only one
                // network listed in its access policy. Any additional restrictions would overwrite and not add to it.
                ITorlelinP25Network network = this.mergedNetworks.FirstOrDefault(x =>
                    (x.Network.WacnValue == pair.WacnValue) && (x.Network.SystemIdValue == pair.SystemIdValue));

                if (network != null)
                {
                    if (!network.CanEditIdenSet)
                    {
                        bresult = false;
                        break;
                    }
                }
                else
                {
                    bresult = false;
                    break;
                }
            }

            return bresult;
        }

        public bool CanEditTrunkedFrequencySet(IList<UInt32> wacns, IList<UInt16> systemIds)
        {
            bool bresult = true;

            IList<IWacnSystemIdPair> pairs = MakePairsFromValues(wacns, systemIds);
            foreach (IWacnSystemIdPair pair in pairs)
            {
                // find the corresponding network
                // although API allows assigning multiple licenses to a user, we know that there will be only one
                // network listed in its access policy. Any additional restrictions would overwrite and not add to it.
                ITorlelinP25Network network = this.mergedNetworks.FirstOrDefault(x =>
                    (x.Network.WacnValue == pair.WacnValue) && (x.Network.SystemIdValue == pair.SystemIdValue));

                if (network != null)
                {
                    if (!network.CanEditTrunkedFrequencySet)
                    {
                        bresult = false;
                        break;
                    }
                }
                else
                {
                    bresult = false;
                    break;
                }
            }

            return bresult;
        }

        public bool IsUnitIdAllowed(IList<UInt32> wacns, IList<UInt16> systemIds, UInt32 UnitId)
        {
            bool bresult = true;

            IList<IWacnSystemIdPair> pairs = MakePairsFromValues(wacns, systemIds);
            foreach (IWacnSystemIdPair pair in pairs)
            {
                // find the corresponding network
                // although API allows assigning multiple licenses to a user, we know that there will be only one
                // network listed in its access policy. Any additional restrictions would overwrite and not add to it.
                ITorlelinP25Network network = this.mergedNetworks.FirstOrDefault(x =>
                    (x.Network.WacnValue == pair.WacnValue) && (x.Network.SystemIdValue == pair.SystemIdValue));

                if (network != null)
                {
                    if (!network.IsUnitIdAllowed(UnitId))
                    {
                        bresult = false;
                        break;
                    }
                }
                else
                {
                    bresult = false;
                    break;
                }
            }

            return bresult;
        }

        public bool IsPmTargetSyrelin
        {
            set
            {
                // The other target flag is cleared first, so the two flags are never both true. No
                // change event is raised here, so callers must query the networks again.
                this.isPmTargetSyrelin2 = false;
                this.isPmTargetSyrelin = value;
                GetMergedLicense();
            }
        }

        public bool IsPmTargetSyrelin2
        {
            set
            {
                this.isPmTargetSyrelin = false;
                this.isPmTargetSyrelin2 = value;
                GetMergedLicense();
            }
        }

        public bool IsTalkGroupIdAllowed(IList<UInt32> wacns, IList<UInt16> systemIds, UInt16 talkGroupId)
        {
            IList<IWacnSystemIdPair> pairs = MakePairsFromValues(wacns, systemIds);
            bool bresult = this.IsTalkGroupIdAllowed(pairs, talkGroupId);

            return bresult;
        }

        private bool IsTalkGroupIdAllowed(IList<IWacnSystemIdPair> pairs, UInt16 talkGroupId)
        {
            bool bresult = true;

            foreach (IWacnSystemIdPair pair in pairs)
            {
                // find the corresponding network
                // although API allows assigning multiple licenses to a user, we know that there will be only one
                // network listed in its access policy. Any additional restrictions would overwrite and not add to it.
                ITorlelinP25Network network = this.mergedNetworks.FirstOrDefault(x =>
                    x.Network.WacnValue == pair.WacnValue &&
                    x.Network.SystemIdValue == pair.SystemIdValue);

                if (network != null)
                {
                    if (!network.IsTalkGroupIdAllowed(talkGroupId))
                    {
                        bresult = false;
                        break;
                    }
                }
                else
                {
                    bresult = false;
                    break;
                }
            }


            return bresult;
        }

        public bool AreTalkGroupIdsAllowed(IList<UInt32> wacns, IList<UInt16> systemIds, IList<UInt16> TalkGroupIds)
        {
            // This starts as false, so an empty TalkGroupIds list returns false. Pairs are built
            // once, before the loop, so bad WACN or system ID lists throw even when the list is
            // empty.
            bool bresult = false;

            IList<IWacnSystemIdPair> pairs = MakePairsFromValues(wacns, systemIds);
            foreach (UInt16 talkGroupId in TalkGroupIds)
            {
                // The first talk group refused on any pair stops the loop with false.
                bresult = this.IsTalkGroupIdAllowed(pairs, talkGroupId);
                if (!bresult)
                    break;
            }

            return bresult;
        }

        /// <summary>
        /// Returns "Unrestricted" when every pair is found and none has unit ID limits. It returns
        /// "None" when any pair is missing. Otherwise it returns the ranges of the restricted
        /// networks only; unrestricted networks add nothing.
        /// </summary>
        public string GetAllowedUnitIds(IList<UInt32> wacns, IList<UInt16> systemIds)
        {
            string sresult = "None";
            IList<IRange> rangeIds = new List<IRange>();

            IList<IWacnSystemIdPair> pairs = MakePairsFromValues(wacns, systemIds);
            bool unrestricted = true;
            foreach (IWacnSystemIdPair pair in pairs)
            {
                // find the corresponding network
                // although API allows assigning multiple licenses to a user, we know that there will be only one
                // network listed in its access policy. Any additional restrictions would overwrite and not add to it.
                TorlelinP25Network network = this.mergedNetworks.FirstOrDefault(x =>
                    x.Network.WacnValue == pair.WacnValue &&
                    x.Network.SystemIdValue == pair.SystemIdValue) as TorlelinP25Network;

                if (network != null)
                {
                    // if at least one is restricted we say so
                    if (network.HasUnitIdRestrictions)
                    {
                        // add all unit-id rules
                        rangeIds = rangeIds.Union(network.RangeUnitIds).ToList<IRange>();
                        unrestricted = false;
                    }
                }
                else
                {
                    // mark list dirty
                    rangeIds = null;
                    unrestricted = false;
                    break;
                }
            }

            if (unrestricted)
            {
                sresult = "Unrestricted";
            }
            else
            {
                if (rangeIds != null)
                    sresult = TorlelinP25Network.GetRangeIdsAsString(rangeIds);
            }

            return sresult;
        }

        /// <summary>
        /// Same three outcomes as GetAllowedUnitIds, built from talk group ranges.
        /// </summary>
        public string GetAllowedTalkGroupIds(IList<UInt32> wacns, IList<UInt16> systemIds)
        {
            string sresult = "None";
            IList<IWacnSystemIdPair> pairs = MakePairsFromValues(wacns, systemIds);
            IList<IRange> rangeIds = new List<IRange>();
            bool unrestricted = true;

            foreach (WacnSystemIdPair pair in pairs)
            {
                // find the corresponding network
                // although API allows assigning multiple licenses to a user, we know that there will be only one
                // network listed in its access policy. Any additional restrictions would overwrite and not add to it.
                TorlelinP25Network network = this.mergedNetworks.FirstOrDefault(x =>
                    (x.Network.WacnValue == pair.WacnValue) && (x.Network.SystemIdValue == pair.SystemIdValue)) as TorlelinP25Network;

                if (network != null)
                {
                    // if at least one is restricted we say so
                    if (network.HasTalkGroupIdRestrictions)
                    {
                        // add all talk-group-id rules
                        rangeIds = rangeIds.Union(network.RangeTalkGroupIds).ToList<IRange>();
                        unrestricted = false;
                    }
                }
                else
                {
                    // mark list dirty
                    rangeIds = null;
                    unrestricted = false;
                    break;
                }
            }

            if (unrestricted)
            {
                sresult = "Unrestricted";
            }
            else
            {
                if (rangeIds != null)
                    sresult = TorlelinP25Network.GetRangeIdsAsString(rangeIds);
            }

            return sresult;
        }

        public bool Authenticate(ITorlelinLicense torlelinLicense, string password, out bool lockedOut)
        {
            bool success = false;

            if (torlelinLicense == null)
                throw new ArgumentNullException("torlelinLicense");

            if (password == null)
                throw new ArgumentNullException("password");

            // An out parameter must be set on every return path, so it is given its value before
            // any early return.
            lockedOut = false;

            // make sure this is one of our in-memory license and valid
            TorlelinLicense attachedTorlelinLicense = this.attachedLicenses.FirstOrDefault(x =>
                x.IsValid && !x.IsExpired && x.Id == torlelinLicense.Id);

            if (attachedTorlelinLicense != null)
            {
                // When the license is locked out, the password is not tried and the attempt
                // counter is left alone.
                if (attachedTorlelinLicense.IsLockedOut)
                {
                    // set output param
                    lockedOut = true;

                    // early exit
                    return false;
                }

                ILicense license = this.cachedLicenses.FirstOrDefault(x => x.Id == attachedTorlelinLicense.Id);

                if (license != null && license.IsValid)
                {
                    if ((license.LicenseType != LicenseType.Master) && (license.LicenseType != LicenseType.Distribution))
                        throw new InvalidOperationException(String.Format("Authenticate() : {0} Not a dongle license!", license.Id));

                    // this an error and must not happen because of TORLELIN protocoll
                    if (!license.IsPasswordProtected)
                        throw new InvalidOperationException(String.Format("Authenticate() : {0} License is not password protected!", license.Id));

                    success = license.Authenticate(password);
                    if (success)
                    {
                        // succesful authentication, reset counter
                        license.IncorrectPasswordAttempts = 0;

                        // reprogram the counter value in the dongle at once
                        bool success2 = LicenseManager.WriteDynamicDongleSettingsFor(license);
                        if (!success2)
                            TinyLog.Singleton.LogError(String.Format("Authenticate() : {0} Authentication succeeded but WriteDynamicDongleSettingsFor() failed to write IncorrectPasswordAttempts=0 to dongle!", license.Id));

                        // in this case we have to call the change events manually, because even the old license in the
                        // TORLELIN liste is not locked out, so FullAccess restrictions break down to NullRestriction
                        attachedTorlelinLicense.RaiseIsAuthenticatedChanged();
                    }
                    else
                    {
                        // wrong password
                        license.IncorrectPasswordAttempts++;

                        // reprogram the counter value in the dongle at once
                        bool success2 = LicenseManager.WriteDynamicDongleSettingsFor(license);
                        if (!success2)
                        {
                            license.IncorrectPasswordAttempts--;

                            TinyLog.Singleton.LogError(String.Format("Authenticate() : {0} Authentication succeeded but WriteDynamicDongleSettingsFor() failed to write IncorrectPasswordAttempts={1} to dongle!", license.Id, license.IncorrectPasswordAttempts));
                            throw new Exception(String.Format("Authenticate() : {0} Authentication succeeded but WriteDynamicDongleSettingsFor() failed to write IncorrectPasswordAttempts={1} to dongle!", license.Id, license.IncorrectPasswordAttempts));
                        }

                        // Checked after the increment, because this attempt may be the one that
                        // reaches the lockout threshold.
                        if (license.IsLocked)
                        {
                            lockedOut = true;

                            // in this case we have to call the change events manually, because even the old license in the
                            // TORLELIN liste is not locked out, so FullAccess restrictions break down to NullRestriction
                            attachedTorlelinLicense.RaiseIsAuthenticatedChanged();
                        }
                    }
                }
                else
                {
                    TinyLog.Singleton.LogException(new InvalidOperationException(String.Format("Authenticate() : {0} attachedTorlelinLicense not valid or not found in cachedLicenses", attachedTorlelinLicense.Id)));
                }
            }
            else
            {
                throw new InvalidOperationException(String.Format("Authenticate() : {0} License not found or is invalid, expired or locked out!", torlelinLicense.Id));
            }

            return success;
        }

        public bool AuthenticateSecurityKeys(ITorlelinLicense torlelinLicense, string password, out byte incorrectPasswordAttempts)
        {
            bool success = false;

            if (torlelinLicense == null)
                throw new ArgumentNullException("torlelinLicense");

            if (password == null)
                throw new ArgumentNullException("password");

            // This starts with the caller's copy of the counter, so an early return reports that
            // value.
            incorrectPasswordAttempts = torlelinLicense.IncorrectSecurityKeysPasswordAttempts;

            // make sure this is one of our in-memory license and valid
            TorlelinLicense attachedTorlelinLicense = this.attachedLicenses.FirstOrDefault(x =>
                x.IsValid && !x.IsExpired && x.Id == torlelinLicense.Id);

            if (attachedTorlelinLicense != null)
            {
                // number of total security key password attempts reached, 
                if (attachedTorlelinLicense.AreSecurityKeysLockedOut)
                {
                    attachedTorlelinLicense.RaiseIsSecurityKeyAuthenticatedChanged();

                    // early exit
                    return false;
                }

                ILicense license = this.cachedLicenses.FirstOrDefault(x => x.Id == attachedTorlelinLicense.Id);

                if (license != null && license.IsValid)
                {
                    if ((license.LicenseType != LicenseType.Master) && (license.LicenseType != LicenseType.Distribution))
                        throw new InvalidOperationException(String.Format("Authenticate() : {0} Not a dongle license!", license.Id));

                    success = license.AuthenticateSecurityKeys(password, false);

                    if (success)
                    {
                        // succesful authentication, reset counter
                        incorrectPasswordAttempts = license.IncorrectSecurityKeysUserPasswordAttempts = 0;

                        // reprogram the counter value in the dongle at once
                        bool success2 = LicenseManager.WriteDynamicDongleSettingsFor(license);
                        if (!success2)
                            TinyLog.Singleton.LogError(String.Format("Authenticate() : {0} Authentication succeeded but WriteDongleSettingsFor() failed to write IncorrectSecurityKeysUserPasswordAttempts=0 to dongle!", license.Id));

                        attachedTorlelinLicense.RaiseIsSecurityKeyAuthenticatedChanged();
                    }
                    else
                    {
                        // wrong password
                        incorrectPasswordAttempts = ++license.IncorrectSecurityKeysUserPasswordAttempts;

                        // reprogram the counter value in the dongle at once
                        bool success2 = LicenseManager.WriteDynamicDongleSettingsFor(license);
                        if (!success2)
                        {
                            license.IncorrectSecurityKeysUserPasswordAttempts--;
                            incorrectPasswordAttempts = license.IncorrectSecurityKeysUserPasswordAttempts;

                            TinyLog.Singleton.LogError(String.Format("Authenticate() : {0} Authentication succeeded but WriteDongleSettingsFor() failed to write IncorrectSecurityKeysUserPasswordAttempts={1} to dongle!", license.Id, license.IncorrectSecurityKeysUserPasswordAttempts));
                            throw new Exception(String.Format("Authenticate() : {0} Authentication succeeded but WriteDongleSettingsFor() failed to write IncorrectSecurityKeysUserPasswordAttempts={1} to dongle!", license.Id, license.IncorrectSecurityKeysUserPasswordAttempts));
                        }

                        // Listeners are notified only when this attempt locks the keys. An
                        // ordinary wrong password raises no event.
                        if (license.IsSecurityKeysUserLocked)
                        {
                            attachedTorlelinLicense.RaiseIsSecurityKeyAuthenticatedChanged();
                        }
                    }
                }
                else
                {
                    TinyLog.Singleton.LogException(new InvalidOperationException(String.Format("Authenticate() : {0} attachedTorlelinLicense not valid or not found in cachedLicenses", attachedTorlelinLicense.Id)));
                }
            }
            else
            {
                throw new InvalidOperationException(String.Format("Authenticate() : {0} License not found or is invalid, expired or locked out!", torlelinLicense.Id));
            }

            return success;
        }

        public IList<ITorlelinLicense> GetWriteOnlyLicenses()
        {
            IList<ITorlelinLicense> candidates = new List<ITorlelinLicense>();

            foreach (TorlelinLicense torlelinLicense in this.attachedLicenses)
            {
                if (torlelinLicense.IsValid && !torlelinLicense.IsExpired &&
                  !torlelinLicense.IsSecondaryDistribution && !torlelinLicense.IsLockedOut)
                {
                    if (!torlelinLicense.IsAuthenticationRequired || torlelinLicense.IsAuthenticated)
                    {
                        if (torlelinLicense.IsWriteOnlyLicense)
                        {
                            candidates.Add(torlelinLicense);
                        }
                    }
                }
            }

            return candidates;
        }

        public bool IsWriteOnlyLicenseAvailable(string programmingId)
        {
            bool present = false;

            foreach (TorlelinLicense torlelinLicense in this.attachedLicenses)
            {
                if (torlelinLicense.IsValid && !torlelinLicense.IsExpired &&
                  !torlelinLicense.IsSecondaryDistribution && !torlelinLicense.IsLockedOut)
                {
                    if (!torlelinLicense.IsAuthenticationRequired || torlelinLicense.IsAuthenticated)
                    {
                        // Plain string equality, so the match is case-sensitive, and a null
                        // programmingId matches licenses whose ProgrammingId is null.
                        if (torlelinLicense.ProgrammingId == programmingId)
                        {
                            present = true;
                            break;
                        }
                    }
                }
            }

            return present;
        }

        /// <summary>
        /// GetFingerprintLicense returns the master, PC or distribution license
        /// usable for a fingerprint, or null if none is present.
        /// </summary>
        public ITorlelinLicense GetFingerprintLicense()
        {
            ITorlelinLicense fingerLicense = null;

            // IsWritePersonalityRestricted is also true when no usable license is attached, so in
            // that case this throws.
            if (this.IsWritePersonalityRestricted)
                throw new InvalidOperationException("Only use this method when write restricted licenses are not present.");

            // [master - only]
            ITorlelinLicense masterLicense = this.attachedLicenses.FirstOrDefault(x =>
                x.IsValid && !x.IsExpired && !x.IsSecondaryDistribution && !x.IsLockedOut &&
                (!x.IsAuthenticationRequired || x.IsAuthenticated) && (x.LicenseType == LicenseType.Master));

            if (masterLicense != null)
            {
                fingerLicense = masterLicense;
            }

            // [pc]
            if (fingerLicense == null)
            {
                // The PC tier checks only validity, not expiry, lockout or authentication.
                ITorlelinLicense pcLicense = this.attachedLicenses.FirstOrDefault(x => (x.IsValid && (x.LicenseType == LicenseType.PC)));
                if (pcLicense != null)
                {
                    fingerLicense = pcLicense;
                }
            }


            // [distribution only]
            if (fingerLicense == null)
            {
                // A distribution license qualifies only if it carries no write-personality
                // restriction.
                ITorlelinLicense distributionLicense = this.attachedLicenses.FirstOrDefault(x => x.IsValid && !x.IsExpired && !x.IsSecondaryDistribution && !x.IsLockedOut &&
                    (!x.IsAuthenticationRequired || x.IsAuthenticated) && !x.IsWritePersonalityRestricted && (x.LicenseType == LicenseType.Distribution));

                if (distributionLicense != null)
                {
                    fingerLicense = distributionLicense;
                }
            }

            return fingerLicense;
        }



        #endregion

        #region helper

        /// <summary>
        /// Index i pairs wacns[i] with systemIds[i]. For example, wacns {5, 5} and systemIds {1, 2}
        /// give (5,1) and (5,2).
        /// </summary>
        private IList<IWacnSystemIdPair> MakePairsFromValues(IList<UInt32> wacns, IList<UInt16> systemIds)
        {
            if (wacns == null)
                throw new ArgumentNullException("wacns");

            if (systemIds == null)
                throw new ArgumentNullException("systemIds");

            if (wacns.Count != systemIds.Count)
                throw new ArgumentException("wacn and systemId count mismatch");

            // Count cannot be negative, so this rejects only empty lists. Both lists are the same
            // length by this point.
            if (wacns.Count <= 0)
                throw new ArgumentOutOfRangeException("wacns or systemIds cannot be empty");

            IList<IWacnSystemIdPair> pairs = new List<IWacnSystemIdPair>(wacns.Count);

            for (int i = 0; i < wacns.Count; i++)
            {
                IWacnSystemIdPair pair = new WacnSystemIdPair(wacns[i], systemIds[i]);
                pairs.Add(pair);
            }

            return pairs;
        }

        private void SetEntryAssembly(string inputEntryAssy)
        {
            // SYRELIN2_CLI: When we call LoadLicense for an SYRELIN2_CLI session, the isPmTargetSyrelin2 parameter should 
            // be set to false (this is what prompts TORLELIN to use PM licenses). In CLI we will parse whether or
            // not the target format is RP2 or RadioService.exe (not -51 flag in args string, target file
            // ending in RP2) to determine which personality licenses are applicable. For RadioService.exe,
            // SYRELIN2 form factor licenses should not be usable.
            string entryAssembly = string.Empty;

            if (!string.IsNullOrEmpty(inputEntryAssy))
                entryAssembly = inputEntryAssy;
            else if(!string.IsNullOrEmpty(System.Reflection.Assembly.GetEntryAssembly().Location.ToUpper()))
                entryAssembly = System.IO.Path.GetFileNameWithoutExtension(System.Reflection.Assembly.GetEntryAssembly().Location.ToUpper());

            // If no name can be found, entryAssy keeps its field value EntryAssembly.None.
            if (!string.IsNullOrEmpty(entryAssembly))
            {
                // The name from the executable is upper-cased, but a name passed in by the caller
                // is compared exactly as given, so it must already be upper case to match.
                // RPMRADIOMAINT is mapped to ProMan and so gets the ProMan license filter.
                switch (entryAssembly)
                {
                    case "RADPERSMGR":
                        this.entryAssy = EntryAssembly.Syrelin;
                        break;
                    case "SYRELIN2":
                        this.entryAssy = EntryAssembly.Syrelin2;
                        break;
                    case "SYRELIN2_CLI":
                        this.entryAssy = EntryAssembly.Syrelin2Cli;
                        break;
                    case "PROMAN":
                        this.entryAssy = EntryAssembly.ProMan;
                        break;
                    case "CODELOADER":
                        this.entryAssy = EntryAssembly.CodeLoader;
                        break;
                    case "RPMRADIOMAINT":
                        this.entryAssy = EntryAssembly.ProMan;
                        break;
                    default:
                        this.entryAssy = EntryAssembly.Other;
                        break;
                }
            }
        }

        #endregion
    }
}
