/*
 * Wraps one license (PC, master or distribution) for a WPF view and keeps two copies of it.
 * licenseOriginal is the baseline, and license is a working clone that every setter edits;
 * HasChanges compares the two. The constructor and each reload path (ApplyWrite, Cancel,
 * UpdateLicense, UpdateLicenseFromOriginal) rebuild the per-network WacnSystemIdViewModel list and
 * the SecurityKeyViewModel list from the working copy, and register this dongle's own policy view
 * models in the shared policies collection. The shared licenses collection decides whether a
 * compatible master is present, and many distribution gates depend on that. Password and
 * key-password saves are written straight to the dongle, while other edits stay in the working
 * copy until ApplyWrite or Cancel resets it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using System.Xml;
using TORLELINComponent;

namespace ZenmeLix.ViewModels
{
    /// <summary>
    /// IDisposable is here so the handlers attached to the shared licenses and policies collections
    /// can be detached. Those collections outlive this object, so Dispose() should be called when
    /// the view model is dropped.
    /// </summary>
    public sealed class LicenseViewModel : ViewModel, IDisposable
    {
        // -- FIELDS ---------------------
        private const int MaxNotesLength = 300;
        /// <summary>
        /// Upper bound on the distinct Custom or Dongle policies assigned across a distribution
        /// dongle's networks. WacnSystemIdCustomPolicyCount sets a validation error when the count
        /// goes above it.
        /// </summary>
        private const int MaxCustomAndDonglePolicies = 20;

        /// <summary>
        /// Inclusive range 1..65535 for a new security key value. This keeps the value within the
        /// four hex digits that Encrypt packs into its buffer.
        /// </summary>
        private const ushort MaxSecurityKeyValue = ushort.MaxValue;
        private const ushort MinSecurityKeyValue = 1;
        private bool disposed = false;

        /// <summary>
        /// Set to true by CopySecurityKeysFrom and otherwise changed only through
        /// IsCopyingSecurityKeys. While true, CanWrite skips its compatible-master requirement for
        /// distribution dongles.
        /// </summary>
        private bool isCopyingSecurityKeys;
        
        /// <summary>
        /// Baseline that HasChanges compares the working copy against. Cancel and
        /// UpdateLicenseFromOriginal reclone from it. ApplyWrite, CopySettingsFrom, UpdateLicense
        /// and successful password saves replace it.
        /// </summary>
        private ILicense licenseOriginal;
        private ILicense license;

        #region Constructors and Destructor

        /// <summary>
        /// The passed license becomes the baseline, and edits go to its clone, so they can be
        /// discarded by recloning. Both shared collections are subscribed here and detached in
        /// Dispose. policies must be assigned before UpdateWacnSystemIdListFromLicense runs,
        /// because that method removes from and adds to it.
        /// </summary>
        internal LicenseViewModel(Dispatcher dispatcher, ILicense license, ObservableCollection<LicenseViewModel> licenses, SuspendableObservableCollection<AccessPolicyViewModel> policies)
        {
            this.dispatcher = dispatcher;

            this.licenseOriginal = license;
            this.license = license.Clone() as ILicense;

            this.licenses = licenses;
            this.licenses.CollectionChanged += this.licenses_CollectionChanged;

            this.policies = policies;
            this.policies.CollectionChanged += this.policies_CollectionChanged;

            this.UpdateWacnSystemIdListFromLicense();
            this.UpdateSecurityKeysFromLicense();
        }

        /// <summary>
        /// Runs only the flag-setting half of Dispose. Event handlers are detached only when
        /// Dispose() is called explicitly.
        /// </summary>
        ~LicenseViewModel()
        {
            this.Dispose(false);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Holds one view model per regular pair, then one per interop pair, of the working copy.
        /// UpdateWacnSystemIdListFromLicense rebuilds it, and a pair can be left out when its
        /// read-only assignment has no matching shared policy.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<WacnSystemIdViewModel> wacnSystemIdPolicies = new ObservableCollection<WacnSystemIdViewModel>();
        public ObservableCollection<WacnSystemIdViewModel> WacnSystemIdPolicies
        {
            get
            {
                return this.wacnSystemIdPolicies;
            }
        }
      
        /// <summary>
        /// Filtered view of the shared policies, recomputed when that collection changes and this
        /// license has pairs. The setter raises the change so bound lists refresh.
        /// </summary>
        internal IList<AccessPolicyViewModel> ApplicablePolicies
        {
            get
            {
                return this.applicablePolicies;
            }
            private set
            {
                this.applicablePolicies = value;
                this.RaisePropertyChanged("ApplicablePolicies");
            }
        }

        /// <summary>
        /// Makes the current working copy the new baseline, so HasChanges drops to false while
        /// baseline and working copy stay separate objects. EraseSecurityKeys calls it after
        /// writing to the dongle. Both lists are then rebuilt from the new working copy.
        /// </summary>
        internal void ApplyWrite()
        {
            // swap so that clone is original, and license is a fresh clone
            this.licenseOriginal = license.Clone() as ILicense;
            this.license = license.Clone() as ILicense;
            this.UpdateWacnSystemIdListFromLicense();
            this.UpdateSecurityKeysFromLicense();
        }
       
        public bool AreSecurityKeysPasswordsSet
        {
            get
            {
                bool retVal = false;
                retVal = this.license.AreSecurityKeysPasswordsSet;
                return retVal;
            }
        }

        /// <summary>
        /// Checks the password against the working copy only; SetOriginalLicenseAuthenticate does
        /// the same for the baseline. When the working copy ends up authenticated, the password
        /// displays are raised, and UpdateRevealErrorsAndChanges refreshes everything gated on
        /// IsAuthenticated. The return value is the password check itself, not IsAuthenticated.
        /// </summary>
        internal bool Authenticate(string password)
        {
            bool isCorrectPassword = this.license.Authenticate(password);

            if (this.license.IsAuthenticated)
            {
                this.RaisePropertyChanged("IsAuthenticated");
                this.RaisePropertyChanged("PasswordState");
                this.RaisePropertyChanged("PasswordStatus");
                this.UpdateRevealErrorsAndChanges();
            }

            return isCorrectPassword;
        }

        /// <summary>
        /// Always authenticates in the admin role (second argument true). Only a correct password
        /// raises a change notification.
        /// </summary>
        internal bool AuthenticateSecurityKeys(string password)
        {
            bool isCorrectPassword = this.license.AuthenticateSecurityKeys(password, true);

            if (isCorrectPassword)
            {
                this.RaisePropertyChanged("IsSecurityKeyAdminAuthenticated");
            }

            return isCorrectPassword;
        }

        /// <summary>
        /// Rereads this dongle by Id and copies its dynamic state into both the working copy and
        /// the baseline, so the refresh does not count as a pending change. Returns false for
        /// licenses without a dongle and when the read returns null.
        /// </summary>
        internal bool RefreshStateFromDongle()
        {
            var success = false;
            if (this.HasDongle)
            {
                ILicense l = TORLELINComponent.LicenseManager.ReadLicenseInfo(this.Id, this.license.LicenseType, false);
                if (l != null)
                {
                    this.license.CopyDynamicSettingsStateFrom(l, false);
                    this.licenseOriginal.CopyDynamicSettingsStateFrom(l, false);
                    success = true;
                }
            }
            return success;
        }

        /// <summary>
        /// Keeps the baseline's authentication in step with the working copy. UpdateLicense carries
        /// IsAuthenticated over from the baseline, so this keeps authentication across a reload.
        /// </summary>
        internal void SetOriginalLicenseAuthenticate(string password)
        {
            this.licenseOriginal.Authenticate(password);
        }

        internal void SetOriginalLicenseAuthenticateSecurityKeys(string password, bool isAdmin)
        {
            this.licenseOriginal.AuthenticateSecurityKeys(password, isAdmin);
        }

        /// <summary>
        /// Compares against the working copy, which may hold a password that has not been saved
        /// yet.
        /// </summary>
        internal bool DoPasswordsMatch(string password)
        {
            bool doPasswordsMatch = license.DoPasswordsMatch(password);
            return doPasswordsMatch;
        }

        internal Dispatcher Dispatcher
        {
            get
            {
                return this.dispatcher;
            }
        }

        /// <summary>
        /// Cancel is offered only when HasChanges is true. HasChanges is itself false whenever
        /// CanRevealErrorsAndChanges is false.
        /// </summary>
        internal bool CanCancel
        {
            get
            {
                return this.HasChanges;
            }
        }

        /// <summary>
        /// A copy source must be a valid, uncorrupted distribution with no pending edits or errors.
        /// IsDistribution is already required, so for an unlocked, unexpired dongle the else-if
        /// branch always runs and the answer becomes IsCompatibleMasterAvailable. For example, a
        /// valid, unlocked distribution with no master in the list gives false.
        /// </summary>
        internal bool CanCopy
        {
            get
            {
                bool retVal = this.HasDongle && this.IsDistribution && !this.IsDongleCorrupted && this.IsLicenseValid && !this.HasChanges && !this.HasErrors;
                if (retVal)
                {
                    if (this.IsLocked || this.IsDemoExpired)
                    {
                        retVal = false;
                    }
                    else if (this.IsDistribution)
                    {
                        retVal = this.IsCompatibleMasterAvailable;
                    }
                }
                return retVal;
            }
        }

        /// <summary>
        /// Discards edits by recloning the baseline and rebuilding both lists. Stored invalid texts
        /// and errors are cleared so the fields show baseline values again. HasChanges and the
        /// custom policy count are raised because both depend on the new copy.
        /// </summary>
        internal void Cancel()
        {
            this.license = this.licenseOriginal.Clone() as ILicense;
            this.UpdateWacnSystemIdListFromLicense();
            this.UpdateSecurityKeysFromLicense();

            this.ClearInvalidValues();
            this.ClearErrors();

            this.RaisePropertyChanged("HasChanges");
            this.RaisePropertyChanged("WacnSystemIdCustomPolicyCount");
        }

        /// <summary>
        /// Authentication applies only to a valid, unexpired, unlocked, password-protected license.
        /// A distribution whose custom expiration has passed also needs a compatible master in the
        /// shared list.
        /// </summary>
        internal bool CanProceedWithAuthenticate
        {
            get
            {
                bool retVal = this.IsLicenseValid &&
                           !this.IsDemoExpired &&
                           !this.IsLocked &&
                           this.IsPasswordProtected;

                if (retVal && this.IsDistribution && this.IsCustomExpirationExpired)
                {
                    retVal = this.IsCompatibleMasterAvailable;
                }

                return retVal;
            }
        }

        /// <summary>
        /// Same gate as CanProceedWithAuthenticate, plus IsAuthenticated. For a distribution,
        /// IsAuthenticated is already true whenever a compatible master is present.
        /// </summary>
        internal bool CanProceedWithConfigurePassword
        {
            get
            {
                bool retVal = this.IsLicenseValid &&
                           !this.IsDemoExpired &&
                           !this.IsLocked &&
                           this.IsPasswordProtected &&
                           this.IsAuthenticated;

                if (retVal && this.IsDistribution && this.IsCustomExpirationExpired)
                {
                    retVal = this.IsCompatibleMasterAvailable;
                }

                return retVal;
            }
        }

        /// <summary>
        /// Install is offered only while the current license is not valid.
        /// </summary>
        internal bool CanProceedWithInstall
        {
            get
            {
                bool retVal = !this.IsLicenseValid;
                return retVal;
            }
        }

        /// <summary>
        /// For a distribution, a locked dongle can get a password only when a master is present; an
        /// unlocked one also needs to be unprotected. Masters and PC licenses need to be unlocked
        /// and unprotected. Example: an unlocked, unprotected distribution with no master gives
        /// false.
        /// </summary>
        internal bool CanProceedWithSetPassword
        {
            get
            {
                bool retVal = this.IsLicenseValid && !this.IsDemoExpired;

                if (retVal)
                {
                    if (this.IsDistribution)
                    {
                        if (this.IsLocked)
                        {
                            retVal = this.IsCompatibleMasterAvailable;
                        }
                        else
                        {
                            retVal = !this.IsPasswordProtected && this.IsCompatibleMasterAvailable;
                        }
                    }
                    else
                    {
                        retVal = !this.IsLocked && !this.IsPasswordProtected;
                    }
                }

                return retVal;
            }
        }

        /// <summary>
        /// Checks run in order: valid, unexpired and unlocked; then an expired-custom distribution
        /// needs a master; then a protected license needs IsAuthenticated, which a present master
        /// satisfies for a distribution.
        /// </summary>
        internal bool CanProceedWithWrite
        {
            get
            {
                bool retVal = this.IsLicenseValid && !this.IsDemoExpired && !this.IsLocked;

                if (retVal && this.IsDistribution && this.IsCustomExpirationExpired)
                {
                    retVal = this.IsCompatibleMasterAvailable;
                }

                if (retVal && this.IsPasswordProtected)
                {
                    retVal = this.IsAuthenticated;
                }

                return retVal;
            }
        }

        /// <summary>
        /// Only distributions choose policies. IsEditable also requires at least one regular pair
        /// and, for a distribution, a compatible master.
        /// </summary>
        public bool CanSelectPolicies
        {
            get
            {
                bool retVal = this.IsDistribution && this.IsEditable;
                return retVal;
            }
        }

        /// <summary>
        /// Gate for HasChanges, HasErrors and HasAccessPolicyAssignmentWithChanges: while it is
        /// false all three report false. Pending state is therefore hidden on locked, demo-expired
        /// or unauthenticated licenses. It does not look at IsLicenseValid.
        /// </summary>
        internal bool CanRevealErrorsAndChanges
        {
            get
            {
                bool retVal = !this.IsLocked && !this.IsDemoExpired;

                if (retVal)
                {
                    if (this.IsDistribution && this.IsCustomExpirationExpired)
                    {
                        retVal = this.IsCompatibleMasterAvailable;
                    }

                    if (retVal && this.IsPasswordProtected)
                    {
                        retVal = this.IsAuthenticated;
                    }
                }

                return retVal;
            }
        }

        /// <summary>
        /// Notes and NotesCharactersRemaining show placeholder text unless this is true. A PC or
        /// None license passes whenever it is valid. Masters and distributions fail when locked and
        /// need authentication when protected. An expired-custom distribution also needs a master.
        /// </summary>
        public bool CanViewNotes
        {
            get
            {
                bool retVal = this.license.IsValid;

                if (retVal)
                {
                    if (this.IsMaster)
                    {
                        if (this.IsLocked)
                        {
                            retVal = false;
                        }
                        else if (this.IsPasswordProtected)
                        {
                            retVal = this.IsAuthenticated;
                        }
                    }
                    else if (this.IsDistribution)
                    {
                        if (this.IsLocked)
                        {
                            retVal = false;
                        }
                        else if (this.IsCustomExpirationExpired)
                        {
                            retVal = this.IsCompatibleMasterAvailable;
                        }

                        if (retVal && this.IsPasswordProtected)
                        {
                            retVal = this.IsAuthenticated;
                        }
                    }
                }

                return retVal;
            }
        }

        /// <summary>
        /// Needs a valid, uncorrupted, supported license with changes and no errors. A distribution
        /// additionally needs a compatible master or at least one editable network, unless
        /// CopySecurityKeysFrom has set isCopyingSecurityKeys, in which case that check is skipped.
        /// </summary>
        public bool CanWrite()
        {
            bool result = this.IsLicenseValid && !this.IsDongleCorrupted && !this.IsUnsupported && this.HasChanges && !this.HasErrors;

            if (result && this.IsDistribution && !this.IsCopyingSecurityKeys)
            {
                result = this.IsCompatibleMasterAvailable || this.IsEditableP25NetworkPresent;
            }

            return result;
        }
      
        /// <summary>
        /// Copies another dongle's settings through two in-memory XML round trips: first its
        /// dynamic settings, then its full dongle settings, each read into the working License.
        /// Keys present before the second read are put back afterward unless copySecurityKeys is
        /// true. Password protection then comes from the arguments. Custom expiration is switched
        /// off when this license cannot support it but the source had it enabled.
        /// </summary>
        internal void CopySettingsFrom(ILicense otherDongle, bool passwordProtected = false, string password = null, bool copySecurityKeys = false)
        {
            byte[] dynamicSettings = null;
            MemoryStream ms = new MemoryStream();
            using (XmlTextWriter xtw = new XmlTextWriter(ms, Encoding.UTF8))
            {
                otherDongle.WriteDynamicDongleSettings(xtw);
                // Flushing before ToArray makes sure buffered XML has reached the stream, so the
                // byte array holds the complete document.
                xtw.Flush();
                dynamicSettings = ms.ToArray();
            }
            using (MemoryStream ms2 = new MemoryStream(dynamicSettings))
            {
                using (XmlTextReader xtr = new XmlTextReader(ms2))
                {
                    License.ReadDynamicDongleSettings(xtr);
                }

                // A fresh stream is used for the second export; dynamicSettings is reused to hold
                // the full dongle settings bytes.
                ms = new MemoryStream();
                using (XmlTextWriter xtw = new XmlTextWriter(ms, Encoding.UTF8))
                {
                    otherDongle.WriteDongleSettings(xtw);
                    xtw.Flush();
                    dynamicSettings = ms.ToArray();
                }

                // Snapshot of the current keys, taken before ReadDongleSettings can replace them.
                // It is null when the license had none, and then null is what gets restored.
                IList<ISecurityKey> keysCopy = null;

                if (this.license.SecurityKeys != null)
                {
                    keysCopy = new List<ISecurityKey>(license.SecurityKeys);
                }

                using (MemoryStream ms3 = new MemoryStream(dynamicSettings))
                {
                    using (XmlTextReader xtr = new XmlTextReader(ms3))
                    {
                        License.ReadDongleSettings(xtr);
                    }
                }

                if (!copySecurityKeys)
                {
                    this.license.SecurityKeys = keysCopy;
                }

                // Assigned after both reads, so the caller's choice overrides whatever protection
                // the copied XML carried. The password is written only when protection is on.
                license.IsPasswordProtected = passwordProtected;
                if (passwordProtected)
                {
                    license.Password = password;
                }

                // Only a source with custom expiration enabled triggers the reset. If this license
                // supports custom expiration, whatever the XML read brought in is kept.
                if((!license.SupportsCustomExpiration) && otherDongle.IsCustomExpirationEnabled)
                {
                    license.IsCustomExpirationEnabled = false;
                    license.CustomExpiration = null;
                }

                // Resetting the baseline makes the copied settings the starting point, so
                // HasChanges reflects only edits made after the copy.
                licenseOriginal = license.Clone() as ILicense;
            }
        }

        /// <summary>
        /// Replaces the working key list with the source's key objects and sets both key passwords.
        /// The baseline is left alone, so the copy appears as a pending change. The securityKeys
        /// view-model list is not rebuilt here. Clear and Add assume the working license has a
        /// non-null key list.
        /// </summary>
        internal void CopySecurityKeysFrom(ILicense sourceDongle, string admin, string user)
        {
            license.SecurityKeysAdminPassword = admin;
            license.SecurityKeysUserPassword = user;
            license.SecurityKeys.Clear();

            foreach (var keys in sourceDongle.SecurityKeys)
            {
                license.SecurityKeys.Add(keys);
            }

            this.RaisePropertyChanged("AreSecurityKeysPasswordsSet");
            this.RaisePropertyChanged("HasSecurityKeys");
            this.RaisePropertyChanged("HasChanges");

            // Required to get Security Key passwords working on distribution.
            this.isCopyingSecurityKeys = true;
        }

        private void SetSecurityKeysPasswordHashes(ILicense sourceDongle)
        {
            license.SetSecurityKeysPasswordHashes(sourceDongle);
        }

        /// <summary>
        /// Every network view model is created here, so its property changes and message-box
        /// requests always reach this license view model. apViewModel is null for pairs that have
        /// no assignment.
        /// </summary>
        private WacnSystemIdViewModel CreateWacnSystemIdViewModel(IWacnSystemIdPair pair, AccessPolicyViewModel apViewModel, bool interop)
        {
            WacnSystemIdViewModel wacnViewModel = new WacnSystemIdViewModel(pair, this, apViewModel, interop);
            wacnViewModel.PropertyChanged += this.WacnSystemIdViewModel_PropertyChanged;
            wacnViewModel.RequestShowMessageBox += this.WacnSystemIdViewModel_RequestShowMessageBox;
            return wacnViewModel;
        }

        /// <summary>
        /// Writes are ignored while custom expiration is disabled. Enabling goes through
        /// IsCustomExpirationEnabled, and disabling clears the date through SetCustomExpiration,
        /// which skips this check.
        /// </summary>
        public DateTime? CustomExpiration
        {
            get
            {
                return license.CustomExpiration;
            }
            set
            {
                if (license.IsCustomExpirationEnabled)
                {
                    this.SetCustomExpiration(value);
                }
            }
        }

        /// <summary>
        /// Stores the date without the enabled check, which lets IsCustomExpirationEnabled clear it
        /// after disabling. It then raises every property derived from the date, including
        /// HasChanges.
        /// </summary>
        private void SetCustomExpiration(DateTime? newDate)
        {
            license.CustomExpiration = newDate;
            this.RaisePropertyChanged("CustomExpiration");
            this.RaisePropertyChanged("CustomExpirationStatus");
            this.RaisePropertyChanged("IsTwoWeeksToCustomExpiration");
            this.RaisePropertyChanged("IsCustomExpirationExpired");
            this.RaisePropertyChanged("HasChanges");
        }

        /// <summary>
        /// Latest selectable date: the demo expiry for a demo license that has one, otherwise
        /// midnight of today's date four years on. For example, at any hour today the result is
        /// today's calendar day plus four years, at 00:00.
        /// </summary>
        public DateTime CustomExpirationEndDate
        {
            get
            {
                DateTime today = DateTime.Now;

                DateTime customExpirationEndDate;

                if (license.IsDemo && license.DemoExpiration.HasValue)
                {
                    customExpirationEndDate = license.DemoExpiration.Value;
                }
                else
                {
                    customExpirationEndDate = new DateTime(today.Year, today.Month, today.Day).AddYears(4);
                }

                return customExpirationEndDate;
            }
        }

        /// <summary>
        /// Earliest selectable date: midnight yesterday. If the stored expiration is earlier still,
        /// the start moves back to it, so an already expired value stays inside the picker's range.
        /// </summary>
        public DateTime CustomExpirationStartDate
        {
            get
            {
                DateTime customExpirationStartDate = DateTime.Now.AddDays(-1);
                customExpirationStartDate = new DateTime(customExpirationStartDate.Year, customExpirationStartDate.Month, customExpirationStartDate.Day);

                //see if custom expiration has expired
                if (license.CustomExpiration != null
                    && license.CustomExpiration < customExpirationStartDate)
                {
                    customExpirationStartDate = license.CustomExpiration.Value;
                }

                return customExpirationStartDate;
            }
        }

        /// <summary>
        /// True when the expiration falls on or before now plus 14 days. Dates already in the past
        /// also give true.
        /// </summary>
        public bool IsTwoWeeksToCustomExpiration
        {
            get
            {
                bool retVal = false;

                if(this.CustomExpiration != null)
                {
                    if (this.CustomExpiration <= DateTime.Now.AddDays(14))
                    {
                        retVal = true;
                    }
                }
                
                return retVal;
            }
        }

        /// <summary>
        /// Only masters add keys. The view-model list is capped at 16, the same figure
        /// OnCanSecurityKeyAdd checks against license.SecurityKeys.
        /// </summary>
        public bool IsSecurityKeyAddAllowed
        {
            get
            {
                return this.IsMaster && this.SecurityKeys.Count < 16;
            }
        }

        public bool IsSecurityKeysAdminAuthenticated
        {
            get
            {
                return this.license.IsSecurityKeysAdminAuthenticated;
            }
        }

        /// <summary>
        /// Counts the view-model list, not license.SecurityKeys.
        /// </summary>
        public bool HasSecurityKeys
        {
            get
            {
                return securityKeys.Count() > 0;
            }
        }

        /// <summary>
        /// True only for an editable distribution whose license supports custom expiration and
        /// currently has it enabled.
        /// </summary>
        public bool CustomExpirationSelectionEnabled
        {
            get
            {
                return this.SupportsCustomExpiration && this.license.IsCustomExpirationEnabled;
            }
        }

        /// <summary>
        /// A battery known to be dead takes precedence. Otherwise a demo license shows Expired or
        /// its expiry date, and a non-demo license shows None. The date branch reads
        /// DemoExpiration.Value, so it assumes an unexpired demo license has a date.
        /// </summary>
        public string DemoStatus
        {
            get
            {
                string retVal = StringsResource.res_None;
                
                //demo has no meaning if battery is dead
                
                if(IsDongleBatteryDead.HasValue == true && IsDongleBatteryDead.Value == true)
                {
                    retVal = StringsResource.res_NotApplicable;
                }else if (license.IsDemo)
                {
                    if (this.IsDemoExpired)
                    {
                        retVal = StringsResource.res_Expired;
                    }
                    else
                    {
                        retVal = license.DemoExpiration.Value.ToShortDateString();
                    }
                }
                
                return retVal;
            }
        }

        /// <summary>
        /// Unlike DemoStatus, it ignores IsDemo and the battery. Any stored demo date up to 14 days
        /// from now, including past dates, gives true.
        /// </summary>
        public bool IsTwoWeeksToDemoExpiration
        {
            get
            {
                bool retVal = false;

                if (license.DemoExpiration != null)
                {
                    if (license.DemoExpiration <= DateTime.Now.AddDays(14))
                    {
                        retVal = true;
                    }
                }

                return retVal;
            }
        }

        /// <summary>
        /// Masters always show Not applicable. Otherwise a dead battery also shows Not applicable;
        /// enabled custom expiration shows Expired or the date; anything else shows None.
        /// </summary>
        public string CustomExpirationStatus
        {
            get
            {
                string retVal = StringsResource.res_None;
                
                //no meaning for master
                
                if(this.IsMaster)
                {
                    retVal = StringsResource.res_NotApplicable;
                }else
                {

                
                //custom expiration has no meaning if battery is dead
                
                    if(IsDongleBatteryDead.HasValue == true && IsDongleBatteryDead.Value == true)
                    {
                        retVal = StringsResource.res_NotApplicable;

                    }else if (IsCustomExpirationEnabled)
                    {
                        if (IsCustomExpirationExpired)
                        {
                            retVal = StringsResource.res_Expired;
                        }
                        else
                        {
                            retVal = CustomExpiration.Value.ToShortDateString();
                        }
                    }
                }
                
                return retVal;
            }
        }

        /// <summary>
        /// Builds a new list each time and assigns it through the setter, so listeners always
        /// receive a change notification.
        /// </summary>
        private void DetermineApplicablePolicies()
        {
            this.ApplicablePolicies = this.policies.Where(this.DetermineApplicablePoliciesFilter)
                                                   .ToList();
        }

        /// <summary>
        /// PC and master licenses see only Unrestricted policies. A distribution sees every policy
        /// whose License is the same object as its working copy, plus ReadOnly, Unrestricted and
        /// Custom policies from anywhere; other sources are excluded unless they belong to this
        /// license. A license of type None sees nothing.
        /// </summary>
        private bool DetermineApplicablePoliciesFilter(AccessPolicyViewModel viewModel)
        {
            bool retVal = false;
            if (license.LicenseType == LicenseType.PC || this.IsMaster)
            {
                retVal = (viewModel.AccessPolicySource == AccessPolicyViewModelSource.Unrestricted);
            }
            else if (this.IsDistribution)
            {
                if (viewModel.License == this.License)
                {
                    // can always show custom policies that relate to this dist
                    retVal = true;
                }
                else if (viewModel.AccessPolicySource == AccessPolicyViewModelSource.ReadOnly ||
                         viewModel.AccessPolicySource == AccessPolicyViewModelSource.Unrestricted ||
                         viewModel.AccessPolicySource == AccessPolicyViewModelSource.Custom)
                {
                    // can show master's read only policies
                    retVal = true;
                }
            }
            return retVal;
        }
     
        /// <summary>
        /// Detaches handlers and suppresses the finalizer, which would otherwise only set the flag
        /// again.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        
        /// <summary>
        /// The disposed flag makes this run once. Handlers are detached only when disposing is
        /// true, because the finalizer path must not touch other managed objects.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                this.disposed = true;

                if(disposing)
                {
                    if(this.policies != null)
                    {
                        this.policies.CollectionChanged -= this.policies_CollectionChanged;
                    }

                    if(this.licenses != null)
                    {
                        this.licenses.CollectionChanged -= this.licenses_CollectionChanged;
                    }
                }
            }
        }

        /// <summary>
        /// Clears both key lists and writes all settings of the working license to the dongle, so
        /// any other pending edits are written too. The working copy then becomes the baseline
        /// whatever the write returned, and the owner is asked to reload. Returns the write result.
        /// </summary>
        internal bool EraseSecurityKeys()
        {
            bool success = false;

            this.securityKeys.Clear();
            this.License.EraseSecurityKeys();
            success = TORLELINComponent.LicenseManager.WriteAllDongleSettingsFor(this.License);
            this.ApplyWrite();
            this.ReloadViewModelFromLicense();

            return success;
        }

        /// <summary>
        /// Yields the policy of every network whose assigned policy has pending policy edits. A
        /// policy shared by several networks appears once per network. The query runs lazily, each
        /// time it is enumerated.
        /// </summary>
        internal IEnumerable<AccessPolicyViewModel> GetAccessPolicyAssignmentsWithChanges()
        {
            return this.WacnSystemIdPolicies.Where(x=>x.AccessPolicy.HasChangesInPolicy)
                                            .Select(x => x.AccessPolicy.Policy);
        }

        /// <summary>
        /// Pairs in the working copy whose assigned policy has the same name (current culture,
        /// case-sensitive) and is also Equals to the view model's policy.
        /// </summary>
        internal IList<IWacnSystemIdPair> GetCurrentP25NetworksAssignedTo(AccessPolicyViewModel viewModel)
        {
            return this.license.AccessPolicyAssignments.Where(x => String.Compare(x.Value.Name, viewModel.Name, StringComparison.CurrentCulture) == 0 && x.Value.Equals(viewModel.Policy))
                                                       .Select(x => x.Key)
                                                       .ToList();
        }

        /// <summary>
        /// Hidden behind CanRevealErrorsAndChanges, so it is false for locked or unauthenticated
        /// licenses even when a network has edits.
        /// </summary>
        public bool HasAccessPolicyAssignmentWithChanges
        {
            get
            {
                bool retVal = false;
                if(this.CanRevealErrorsAndChanges)
                {
                    WacnSystemIdViewModel apChange = this.WacnSystemIdPolicies.FirstOrDefault(x => x.HasChangesInPolicy);
                    retVal = apChange != null;
                }

                return retVal;
            }
        }

        /// <summary>
        /// A difference between the license objects (by their Equals) or a pending change on any
        /// network counts. For example, an unauthenticated protected master reports false whatever
        /// was edited, because CanRevealErrorsAndChanges is false.
        /// </summary>
        public bool HasChanges
        {
            get
            {
                var retVal = false;

                if (this.CanRevealErrorsAndChanges)
                {
                    retVal = !(this.licenseOriginal.Equals(this.license)) || this.HasWacnSystemIdPairChanges;
                }

                return retVal;
            }
        }

        /// <summary>
        /// Compares a network's pending policy with the baseline's assignment for its pair.
        /// </summary>
        internal bool HasChangesComparedToOriginalPolicy(WacnSystemIdViewModel viewModel)
        {
            return this.HasChangesComparedToOriginalPolicy(viewModel.Pair, viewModel.PendingPolicy);
        }

        /// <summary>
        /// An Equals difference always counts. When Equals finds them alike, a different name
        /// (current-culture compare) still counts, so a rename alone is a change. The baseline must
        /// hold an assignment for the pair.
        /// </summary>
        internal bool HasChangesComparedToOriginalPolicy(IWacnSystemIdPair pair, IAccessPolicy policy)
        {
            bool retValInvisibleChanges = !(this.licenseOriginal.AccessPolicyAssignments[pair].Equals(policy)); //what changed may not be visible in UI
            bool retValVisibleChanges = !(String.Compare(this.licenseOriginal.AccessPolicyAssignments[pair].Name, policy.Name, StringComparison.CurrentCulture) == 0); //changes always count

            //return true if not equal
            if(!retValInvisibleChanges)
            {
                return retValVisibleChanges;
            }

            return true;
        }

        /// <summary>
        /// Not gated by CanRevealErrorsAndChanges, unlike HasChanges, which uses it.
        /// </summary>
        public bool HasWacnSystemIdPairChanges
        {
            get
            {
                WacnSystemIdViewModel pCheck = this.WacnSystemIdPolicies.FirstOrDefault(x => x.HasChanges);
                return pCheck != null;
            }
        }

        public bool HasDongle
        {
            get
            {
                bool retVal = this.IsMaster || this.IsDistribution;
                return retVal;
            }
        }

        /// <summary>
        /// Base-class errors come first (name, limits, key fields, custom policy count). If there
        /// are none, any network whose policy view model has errors counts. Everything is hidden
        /// while CanRevealErrorsAndChanges is false.
        /// </summary>
        public override bool HasErrors
        {
            get
            {
                bool retVal = false;

                if (this.CanRevealErrorsAndChanges)
                {
                    retVal = base.HasErrors;

                    if (!retVal)
                    {
                        WacnSystemIdViewModel pCheck = this.WacnSystemIdPolicies.FirstOrDefault(x => x.AccessPolicy != null && x.AccessPolicy.HasErrors);
                        if (pCheck != null)
                        {
                            retVal = true;
                        }
                    }
                }

                return retVal;
            }
        }

        /// <summary>
        /// Needs equal counts for the network list and for both pair lists, then every pair of this
        /// license found in the other (Intersect uses the pairs' equality). Example: three regular
        /// pairs each and an intersection of three gives true; an intersection of two gives false.
        /// Intersect drops duplicates, so a list that repeats a pair cannot reach its own count.
        /// </summary>
        public bool HaveTheSameWacnSystemIdPairs(LicenseViewModel other)
        {
            bool retVal = false;
            if (this.WacnSystemIdPolicies.Count == other.WacnSystemIdPolicies.Count && this.license.WacnSystemIdPairs.Count == other.License.WacnSystemIdPairs.Count && this.license.InteropWacnSystemIdPairs.Count == other.License.InteropWacnSystemIdPairs.Count)
            {
                // are identical collections
                int result = this.license.WacnSystemIdPairs.Intersect(other.License.WacnSystemIdPairs).Count();
                retVal = (result == this.license.WacnSystemIdPairs.Count);

                result = this.license.InteropWacnSystemIdPairs.Intersect(other.License.InteropWacnSystemIdPairs).Count();
                retVal = retVal && (result == this.license.InteropWacnSystemIdPairs.Count);
            }
            return retVal;
        }

        /// <summary>
        /// Returns false unless the candidate is a distribution. The check uses the working
        /// license; this view model being a master is not tested here.
        /// </summary>
        public bool IsCompatibleMasterFor(ILicense license)
        {
            bool isMaster = false;
            if(license.LicenseType == LicenseType.Distribution)
            {
                if (this.License.IsCompatibleMasterFor(license))
                {
                    isMaster = true;
                }
            }
            return isMaster;
        }

        /// <summary>
        /// Both this license and the candidate must be distributions. The master view models are
        /// projected lazily to their working licenses before the license-level check.
        /// </summary>
        public bool IsDistributionCompatible(ILicense distributionLicense, IEnumerable<LicenseViewModel> masterLicensesList)
        {
            bool isDistribution = false;
            IEnumerable<ILicense> masterLicenseList = masterLicensesList.Select(x => x.License);
            
            if(this.IsDistribution)
            {
                if(distributionLicense.LicenseType == LicenseType.Distribution)
                {
                    if(this.License.IsDistributionCompatible(distributionLicense, masterLicenseList))
                    {
                        isDistribution = true;
                    }
                }
            }
            return isDistribution;
        }

        public string Id
        {
            get
            {
                return license.Id;
            }
        }

        /// <summary>
        /// Numeric dongle id used for sorting. It is 0 for licenses without a dongle and when Id is
        /// not an unsigned integer, because TryParse sets the out value to 0 on failure.
        /// </summary>
        public uint IdForSorting
        {
            get
            {
                uint retVal = 0;
                
                if(this.HasDongle)
                {
                    uint.TryParse(this.Id, out retVal);    
                }

                return retVal;
            }
        }

        public bool IsDistribution
        {
            get
            {
                return license.LicenseType == LicenseType.Distribution;
            }
        }
        
        public bool IsMaster
        {
            get
            {
                return license.LicenseType == LicenseType.Master;
            }
        }

        public bool? IsDongleBatteryDead
        {
            get
            {
                return license.IsDongleBatteryDead;
            }
        }

        public bool IsDongleCorrupted
        {
            get
            {
                return license.IsDongleCorrupted;
            }
        }

        /// <summary>
        /// Reports whether deleting the policy would change any network's assignment compared with
        /// the baseline. A network using it with no dongle fallback is affected, and so is one
        /// whose fallback differs from the baseline assignment. Stops at the first such network.
        /// UpdateAccessPolicyReferencesForDelete makes the same choice when applying the delete.
        /// </summary>
        internal bool IsAffectedByDelete(AccessPolicyViewModel policy)
        {
            bool retVal = false;
            foreach(var x in this.wacnSystemIdPolicies)
            {
                if(Object.ReferenceEquals(x.AccessPolicy.Policy, policy))
                {
                    var fallback = x.GetDongleAccessPolicyForCurrentAccessPolicy();

                    if(fallback != null)
                    {
                        if(this.HasChangesComparedToOriginalPolicy(x.Pair, fallback.Policy.PendingPolicy))
                        {
                            retVal = true;
                            break;
                        }
                    }else
                    {
                        retVal = true;
                        break;
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// For distributions only, passes the working licenses of every entry in the shared list,
        /// this one included, to the license-level check. licenses_CollectionChanged raises this
        /// property whenever that list changes.
        /// </summary>
        public bool IsCompatibleMasterAvailable
        {
            get
            {
                bool retVal = false;

                if (this.IsDistribution)
                {
                    var validMasters = this.licenses.Select(x => x.License);
                    retVal = license.IsCompatibleMasterAvailable(validMasters);
                }

                return retVal;
            }
        }

        public bool IsConventionalOnly
        {
            get
            {
                return license.IsConventionalOnly;
            }
        }

        public bool IsCopyingSecurityKeys
        {
            get { return isCopyingSecurityKeys; }
            set { isCopyingSecurityKeys = value; }
        }

        /// <summary>
        /// Enabling with no stored date seeds tomorrow at 00:00 through the CustomExpiration
        /// setter, whose enabled check now passes. Disabling clears the date through
        /// SetCustomExpiration. For example, enabling at any time today stores midnight at the
        /// start of tomorrow.
        /// </summary>
        public bool IsCustomExpirationEnabled
        {
            get
            {
                return license.IsCustomExpirationEnabled;
            }
            set
            {
                license.IsCustomExpirationEnabled = value;

                if (license.IsCustomExpirationEnabled)
                {
                    if (license.CustomExpiration == null)
                    {
                        DateTime trimTime = DateTime.Now;
                        this.CustomExpiration = new DateTime(trimTime.Year, trimTime.Month, trimTime.Day).AddDays(1);
                    }
                }
                else
                {
                    this.SetCustomExpiration(null);
                }

                this.RaisePropertyChanged("IsCustomExpirationEnabled");
                this.RaisePropertyChanged("CustomExpirationSelectionEnabled");
                this.RaisePropertyChanged("HasChanges");
            }
        }

        public bool IsCustomExpirationExpired
        {
            get
            {
                return license.IsCustomExpired;
            }
        }

        public bool IsDemoExpired
        {
            get
            {
                return license.IsDemoExpired;
            }
        }

        /// <summary>
        /// Needs a valid license with at least one regular pair; interop pairs alone do not count.
        /// Protected masters also need authentication, and distributions need a compatible master.
        /// </summary>
        public bool IsEditable
        {
            get
            {
                bool retVal = license.IsValid && license.WacnSystemIdPairs.Count > 0;
                if (retVal && this.IsMaster && this.IsPasswordProtected)
                {
                    retVal = this.IsAuthenticated;
                }

                if (retVal && this.IsDistribution)
                {
                    retVal = this.IsCompatibleMasterAvailable;
                }

                return retVal;
            }
        }

        /// <summary>
        /// CanWrite uses this as the alternative to a present master for distributions. It is true
        /// as soon as one network reports itself editable.
        /// </summary>
        internal bool IsEditableP25NetworkPresent
        {
            get
            {
                bool retVal = false;
                foreach(WacnSystemIdViewModel p25Network in this.WacnSystemIdPolicies)
                {
                    if(p25Network.IsEditable)
                    {
                        retVal = true;
                        break;
                    }
                }

                return retVal;
            }
        }

        public bool IsLicenseValid
        {
            get
            {
                return license.IsValid;
            }
        }

        public bool? IsLicensedForSyrelin
        {
            get
            {
                return license.IsLicensedForSyrelin;
            }
        }

        public bool? IsLicensedForSyrelin2
        {
            get
            {
                return license.IsLicensedForSyrelin2;
            }
        }

        /// <summary>
        /// Turning the restriction off resets the limit to "0" through the LoadCodeLimit setter,
        /// which also clears any stored invalid text and error.
        /// </summary>
        public bool IsLoadCodeRestricted
        {
            get
            {
                return license.IsLoadCodeRestricted;
            }
            set
            {
                license.IsLoadCodeRestricted = value;
                if (!license.IsLoadCodeRestricted)
                {
                    this.LoadCodeLimit = "0";
                }

                this.RaisePropertyChanged("IsLoadCodeRestricted");
                this.RaisePropertyChanged("IsLoadCodeLimitEnabled");
                this.RaisePropertyChanged("HasChanges");
            }
        }

        /// <summary>
        /// Secondary distributions cannot edit the limit even while the restriction is on.
        /// </summary>
        public bool IsLoadCodeLimitEnabled
        {
            get
            {
                return !license.IsSecondaryDistribution && this.IsLoadCodeRestricted;
            }
        }

        public bool IsLocked
        {
            get
            {
                return license.IsLocked;
            }
        }
        
        public bool IsWritePersonalityRestricted
        {
            get
            {
                return license.IsWritePersonalityRestricted;
            }
            // Turning the restriction off resets the limit to "0" through WritePersonalityLimit,
            // clearing its invalid text and error.
            set
            {
                license.IsWritePersonalityRestricted = value;
                if (!license.IsWritePersonalityRestricted)
                {
                    this.WritePersonalityLimit = "0";
                }

                this.RaisePropertyChanged("IsWritePersonalityRestricted");
                this.RaisePropertyChanged("IsWritePersonalityLimitEnabled");
                this.RaisePropertyChanged("HasChanges");
            }
        }

        /// <summary>
        /// Key passwords can change only after admin authentication and only while the view-model
        /// key list is non-empty.
        /// </summary>
        public bool CanChangeSecurityKeyPasswords
        {
            get
            {
                return this.IsSecurityKeysAdminAuthenticated && this.HasSecurityKeys ? true : false;
            }
        }

        public bool IsWritePersonalityLimitEnabled
        {
            get
            {
                return !license.IsSecondaryDistribution && IsWritePersonalityRestricted;
            }
        }
        
        public bool IsUnsupported
        {
            get
            {
                return license.IsUnsupported;
            }
        }

        public ILicense License
        {
            get
            {
                return this.license;
            }
        }

        /// <summary>
        /// Any change to the shared list can add or remove a compatible master, so the properties
        /// that depend on one are raised. Only single-item Add and Remove are forwarded as license
        /// events; multi-item changes, Replace and Reset raise none.
        /// </summary>
        private void licenses_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.RaisePropertyChanged("IsCompatibleMasterAvailable");
            this.RaisePropertyChanged("PasswordStatus");
            // if a license is removed let interested parties know
            if (e.Action == NotifyCollectionChangedAction.Remove && e.OldItems.Count == 1)
            {
                ILicense removedLicense = e.OldItems.Cast<LicenseViewModel>().ToList()[0].License;
                this.RaiseLicensesCollectionLicenseRemoved(removedLicense);
            }

            // if a license is added let interested parties know
            if (e.Action == NotifyCollectionChangedAction.Add && e.NewItems.Count == 1)
            {
                ILicense addedLicense = e.NewItems.Cast<LicenseViewModel>().ToList()[0].License;
                this.RaiseLicensesCollectionLicenseAdded(addedLicense);
            }
            
        }

        /// <summary>
        /// Wraps the removed license in LicenseEventArgs for subscribers; nothing happens when
        /// there is no subscriber.
        /// </summary>
        private void RaiseLicensesCollectionLicenseRemoved(ILicense license)
        {
            if (this.LicensesCollectionLicenseRemoved != null)
            {
                LicenseEventArgs args = new LicenseEventArgs(license);
                LicensesCollectionLicenseRemoved(this, args);
            }
        }

        private void RaiseLicensesCollectionLicenseAdded(ILicense license)
        {
            if (this.LicensesCollectionLicenseAdded != null)
            {
                LicenseEventArgs args = new LicenseEventArgs(license);
                LicensesCollectionLicenseAdded(this, args);
            }
        }

        /// <summary>
        /// Shows Unavailable when the demo has expired or the battery is known dead; the setter
        /// still writes the real name. An empty or whitespace name is stored anyway, kept as an
        /// invalid value, and flagged with an error.
        /// </summary>
        public string Name
        {
            get
            {
                string retVal = license.Name;
                
                if(license.IsDemoExpired || (this.IsDongleBatteryDead.GetValueOrDefault(false) == true && this.IsDongleBatteryDead.HasValue == true))
                {
                    retVal = StringsResource.res_Unavailable;
                }
                
                return retVal;
            }
            set
            {
                license.Name = value;

                if (!string.IsNullOrWhiteSpace(value))
                {
                    this.ClearInvalidValue("Name");
                    this.ClearError("Name");
                }
                else
                {
                    this.SetInvalidValue("Name", value);
                    this.SetError("Name", StringsResource.res_PleaseEnterADongleName);
                }

                this.RaisePropertyChanged("Name");
                this.RaisePropertyChanged("HasChanges");
            }
        }

        /// <summary>
        /// The getter hides the text behind Unavailable unless CanViewNotes is true. The setter
        /// writes without any check; the length is only reported by NotesCharactersRemaining.
        /// </summary>
        public string Notes
        {
            get
            {
                string retVal = StringsResource.res_Unavailable;
                if (this.CanViewNotes)
                {
                    retVal = license.Notes;
                }

                return retVal;
            }
            set
            {
                license.Notes = value;
                this.RaisePropertyChanged("Notes");
                this.RaisePropertyChanged("NotesCharactersRemaining");
                this.RaisePropertyChanged("HasChanges");
            }
        }

        /// <summary>
        /// Passes the current length and MaxNotesLength to the resource format. For example, 120
        /// characters of notes give the arguments 120 and 300. When notes cannot be viewed the
        /// result is empty.
        /// </summary>
        public string NotesCharactersRemaining
        {
            get
            {
                string retVal = string.Empty;
                if (this.CanViewNotes)
                {
                    retVal = string.Format(StringsResource.res_CharsRemaining, this.Notes.Length, MaxNotesLength);
                }

                return retVal;
            }
        }

        /// <summary>
        /// While rejected input is stored, it is returned so the box keeps what the user typed.
        /// Otherwise the license value is formatted in the current culture.
        /// </summary>
        public string LoadCodeLimit
        {
            get
            {
                string invalidValue = this.GetInvalidValue("LoadCodeLimit");
                if (invalidValue != null)
                {
                    return invalidValue;
                }
                else
                {
                    return license.LoadCodeLimit.ToString(CultureInfo.CurrentCulture);
                }
            }
            // Parses as uint and accepts 0..65535. For example, "70000" parses but is out of
            // range, so the text is kept as invalid with an error and the license keeps its
            // previous limit. "-1" and "abc" fail to parse and take the same path. HasChanges is
            // raised either way.
            set
            {
                uint outValue;
                bool parsed = uint.TryParse(value, out outValue);
                if (parsed)
                {
                    if (outValue >= 0 && outValue <= ushort.MaxValue)
                    {
                        license.LoadCodeLimit = (ushort)outValue;
                        this.ClearInvalidValue("LoadCodeLimit");
                        this.ClearError("LoadCodeLimit");
                    }
                    else
                    {
                        this.SetInvalidValue("LoadCodeLimit", value);
                        this.SetError("LoadCodeLimit", string.Format(StringsResource.res_LimitMustBeANumberFromXToY, (ushort)0, ushort.MaxValue));
                    }
                }
                else
                {
                    this.SetInvalidValue("LoadCodeLimit", value);
                    this.SetError("LoadCodeLimit", string.Format(StringsResource.res_LimitMustBeANumberFromXToY, (ushort)0, ushort.MaxValue));
                }

                this.RaisePropertyChanged("LoadCodeLimit");
                this.RaisePropertyChanged("HasChanges");
            }
        }

        /// <summary>
        /// Non-interop pairs return false. For interop pairs, the method scans masters in the
        /// shared list that are valid, unlocked, and either unprotected or authenticated. It
        /// succeeds at the first of their networks that is a wildcard or has the same Wacn and
        /// SystemId. The inner break leaves the network loop, and the outer check then ends the
        /// master loop.
        /// </summary>
        internal bool IsMasterAvailableForInteropNetwork(WacnSystemIdViewModel pair)
        {
            bool available = false;

            if (pair.IsInterop)
            {
                var availableMasters = this.licenses.Where(x => x.IsMaster && x.IsLicenseValid && !x.IsLocked && (!x.IsPasswordProtected || x.IsAuthenticated)).ToList();

                foreach (var master in availableMasters)
                {
                    if (master.WacnSystemIdPolicies.Count > 0)
                    {
                        foreach (var p25Network in master.WacnSystemIdPolicies)
                        {
                            if (p25Network.Pair.IsWildcard || (p25Network.Wacn == pair.Wacn && p25Network.SystemId == pair.SystemId))
                            {
                                available = true;
                                break;
                            }
                        }
                    }

                    if(available)
                    {
                        break;
                    }
                }
            }

            return available;
        }

        /// <summary>
        /// A locked distribution with a compatible master reads as unprotected, so the master's
        /// presence overrides the dongle's own flag. Otherwise the license flag is returned. The
        /// setter writes the license flag directly, so the override never affects what is stored.
        /// </summary>
        public bool IsPasswordProtected
        {
            get
            {
                bool passwordProtected = true;
                if (IsLocked && IsDistribution && IsCompatibleMasterAvailable)
                {
                    passwordProtected = false;
                }
                else
                {
                    passwordProtected = license.IsPasswordProtected;
                }
                return passwordProtected;
            }
            set
            {
                license.IsPasswordProtected = value;
                this.RaisePropertyChanged("IsPasswordProtected");
                this.RaisePropertyChanged("PasswordState");
                this.RaisePropertyChanged("PasswordStatus");
            }
        }

        /// <summary>
        /// False for anything that is not a distribution, even if the license object carries the
        /// flag.
        /// </summary>
        public bool IsSecondaryDistribution
        {
            get
            {
                bool retVal = false;
                if (this.IsDistribution)
                {
                    retVal = license.IsSecondaryDistribution;
                }

                return retVal;
            }
        }

        /// <summary>
        /// Inverse of IsSecondaryDistribution for bindings. It is true for every license that is
        /// not a distribution.
        /// </summary>
        public bool IsSecondaryDistributionNot
        {
            get
            {
                bool retVal = false;
                if (this.IsDistribution)
                {
                    retVal = license.IsSecondaryDistribution;
                }

                return !retVal;
            }           
        }

        /// <summary>
        /// Write-only. The value goes into the working copy and is persisted only through a later
        /// write or SavePasswordChanges.
        /// </summary>
        public string Password
        {
            set
            {
                license.Password = value;
            }
        }

        /// <summary>
        /// A distribution counts as authenticated whenever a compatible master is present, even if
        /// its own password was never checked.
        /// </summary>
        public bool IsAuthenticated
        {
            get
            {
                bool authenticated = license.IsAuthenticated;
                if (!authenticated && IsDistribution)
                {
                    authenticated = IsCompatibleMasterAvailable;
                }
                return authenticated;
            }
        }

        /// <summary>
        /// Edits the working copy. SavePasswordChanges copies it to the dongle only when it differs
        /// from the baseline.
        /// </summary>
        public byte IncorrectPasswordAttempts
        {
            get
            {
                return license.IncorrectPasswordAttempts;
            }
            set
            {
                this.license.IncorrectPasswordAttempts = value;
            }
        }

        public byte IncorrectSecurityKeysAdminPasswordAttempts
        {
            get
            {
                return license.IncorrectSecurityKeysAdminPasswordAttempts;
            }
            set
            {
                this.license.IncorrectSecurityKeysAdminPasswordAttempts = value;
            }
        }

        /// <summary>
        /// Licenses without a dongle show Not applicable. A lock takes precedence over protection,
        /// and the protection check uses the master override in IsPasswordProtected.
        /// </summary>
        public string PasswordState
        {
            get
            {
                var passwordStateString = StringsResource.res_NotApplicable;
                
                if (this.HasDongle)
                {
                    //show not applicable if don't have a dongle
                    if (IsLocked)
                    {
                        passwordStateString = StringsResource.res_LockedOut;
                    }
                    else if (IsPasswordProtected)
                    {
                        passwordStateString = StringsResource.res_Enabled;
                    }
                    else
                    {
                        passwordStateString = StringsResource.res_Disabled;
                    }
                }

                return passwordStateString;
            }
        }

        /// <summary>
        /// Only protected, unlocked dongles get a status. A distribution with a master shows
        /// Authenticated by master before any password entry. Every other case shows Not
        /// applicable.
        /// </summary>
        public string PasswordStatus
        {
            get
            {
                string passwordStatusString = StringsResource.res_NotApplicable;

                if(this.HasDongle)
                {
                    //show not applicable if don't have a dongle
                    if (IsPasswordProtected && !IsLocked)
                    {
                        if (IsDistribution && IsCompatibleMasterAvailable)
                        {
                            passwordStatusString = StringsResource.res_AuthenticatedByMaster;
                        }
                        else if (IsAuthenticated)
                        {
                            passwordStatusString = StringsResource.res_Authenticated;
                        }
                        else
                        {
                            passwordStatusString = StringsResource.res_NotAuthenticated;
                        }
                    }

                }

                return passwordStatusString;
            }
        }

        /// <summary>
        /// Licenses with no pairs of either kind keep their previous ApplicablePolicies.
        /// </summary>
        private void policies_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (this.license.WacnSystemIdPairs.Count > 0 || this.license.InteropWacnSystemIdPairs.Count > 0)
            {
                this.DetermineApplicablePolicies();
            }
        }

        /// <summary>
        /// Asks the owner to refresh, without data; Refresh is the only caller here.
        /// </summary>
        private void RaiseRequestRefreshLicense()
        {
            if(this.RequestRefreshLicense != null)
            {
                RequestRefreshLicense(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Asks the owner to reload, without data; ReloadViewModelFromLicense is the only caller
        /// here.
        /// </summary>
        private void RaiseRequestReloadLicense()
        {
            if(this.RequestReloadLicense != null)
            {
                RequestReloadLicense(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Raised when a network's assignment changes, through
        /// WacnSystemIdViewModel_PropertyChanged.
        /// </summary>
        private void RaiseSelectedAccessPolicyChanged()
        {
            if(this.SelectedAccessPolicyChanged != null)
            {
                SelectedAccessPolicyChanged(this, EventArgs.Empty);
            }
        }

        public void Refresh()
        {
            this.RaiseRequestRefreshLicense();
        }

        public void RefreshName()
        {
            this.RaisePropertyChanged("Name");
        }

        public void RefreshSecurityKeys()
        {
            this.RaisePropertyChanged("SecurityKeys");
        }

        /// <summary>
        /// Besides asking for a reload, re-raises the corruption and unsupported flags, which gate
        /// CanWrite and both key commands.
        /// </summary>
        public void ReloadViewModelFromLicense()
        {
            this.RaiseRequestReloadLicense();
            this.RaisePropertyChanged("IsDongleCorrupted");
            this.RaisePropertyChanged("IsUnsupported");
        }
        /// <summary>
        /// Re-raises every property derived from network assignments after they are changed from
        /// outside.
        /// </summary>
        internal void RefreshAccessPolicyAssignments()
        {
            this.RaisePropertyChanged("HasAccessPolicyAssignmentWithChanges");
            this.RaisePropertyChanged("HasWacnSystemIdPairChanges");
            this.RaisePropertyChanged("HasChanges");
            this.RaisePropertyChanged("WacnSystemIdCustomPolicyCount");
        }
        
        /// <summary>
        /// Saves only password-related state. It clones the baseline, copies over the protection
        /// flag, a new password if one is given and the attempt counter from the working copy, then
        /// writes the clone's dynamic settings. On success the clone becomes the baseline and the
        /// working copy gets the same password, so these fields stop counting as changes while
        /// other edits remain pending. On failure the working flag and counter go back to the
        /// baseline's values.
        /// </summary>
        internal bool SavePasswordChanges(string password = null)
        {
            bool passwordSavedSuccesfully = false;
            ILicense cloneLicense = licenseOriginal.Clone() as ILicense;

            if (license.IsPasswordProtected != licenseOriginal.IsPasswordProtected)
            {
                cloneLicense.IsPasswordProtected = license.IsPasswordProtected;
            }

            if (password != null)
            {
                cloneLicense.Password = password;
            }

            if (license.IncorrectPasswordAttempts != licenseOriginal.IncorrectPasswordAttempts)
            {
                cloneLicense.IncorrectPasswordAttempts = license.IncorrectPasswordAttempts;
            }

            // A clone that is the same reference as the baseline is treated as nothing to save,
            // and the call reports success.
            if (!object.ReferenceEquals(cloneLicense, licenseOriginal))
            {
                if (SaveDynamicSettings(cloneLicense))
                {
                    licenseOriginal = cloneLicense;
                    if (password != null)
                    {
                        license.Password = password;
                    }
                    this.UpdateRevealErrorsAndChanges();
                    passwordSavedSuccesfully = true;
                }
                else
                {
                    // Going through the property setter raises PasswordState and PasswordStatus
                    // for the rollback. SaveDynamicSettings has already shown the error box.
                    this.IsPasswordProtected = licenseOriginal.IsPasswordProtected;
                    this.IncorrectPasswordAttempts = licenseOriginal.IncorrectPasswordAttempts;
                }
            }
            else
            {
                passwordSavedSuccesfully = true;
            }

            return passwordSavedSuccesfully;
        }

        /// <summary>
        /// Same pattern as SavePasswordChanges for the admin or user key password, chosen by
        /// isAdmin, along with that role's attempt counter. On success the clone becomes the
        /// baseline, and the new password is also set on the working copy. On failure the working
        /// admin attempt counter is set back to the baseline value.
        /// </summary>
        internal bool SaveSecurityKeysPasswordChanges(bool isAdmin, string password = null)
        {
            bool passwordSavedSuccesfully = false;
            ILicense cloneLicense = licenseOriginal.Clone() as ILicense;

            if(isAdmin)
            {
                if (password != null)
                {
                    cloneLicense.SecurityKeysAdminPassword = password;
                }

                if (license.IncorrectSecurityKeysAdminPasswordAttempts != licenseOriginal.IncorrectSecurityKeysAdminPasswordAttempts)
                {
                    cloneLicense.IncorrectSecurityKeysAdminPasswordAttempts = license.IncorrectSecurityKeysAdminPasswordAttempts;
                }
            }
            else
            {
                if(password != null)
                {
                    cloneLicense.SecurityKeysUserPassword = password;
                }

                if (license.IncorrectSecurityKeysUserPasswordAttempts != licenseOriginal.IncorrectSecurityKeysUserPasswordAttempts)
                {
                    cloneLicense.IncorrectSecurityKeysUserPasswordAttempts = license.IncorrectSecurityKeysUserPasswordAttempts;
                }
            }

            if (!object.ReferenceEquals(cloneLicense, licenseOriginal))
            {
                if (SaveDynamicSettings(cloneLicense))
                {
                    licenseOriginal = cloneLicense;
                    if (password != null)
                    {
                        if (isAdmin)
                        {
                            license.SecurityKeysAdminPassword = password;
                        }
                        else
                        {
                            license.SecurityKeysUserPassword = password;
                        }
                    }

                    this.UpdateRevealErrorsAndChanges();
                    passwordSavedSuccesfully = true;
                }
                else
                {
                    this.IncorrectSecurityKeysAdminPasswordAttempts = licenseOriginal.IncorrectSecurityKeysAdminPasswordAttempts;
                }
            }
            else
            {
                passwordSavedSuccesfully = true;
            }

            return passwordSavedSuccesfully;
        }

        /// <summary>
        /// Writes the dynamic settings of the license passed in, which shadows the field and may
        /// differ from the working copy. On failure, a message box naming that license's Id is
        /// shown before returning false.
        /// </summary>
        private bool SaveDynamicSettings(ILicense license)
        {
            bool success = TORLELINComponent.LicenseManager.WriteDynamicDongleSettingsFor(license);
            if (!success)
            {
                this.RaiseRequestShowMessageBox(string.Format(StringsResource.res_UnableToWriteToTheDongle_0_Settings, license.Id), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            return success;
        }

        /// <summary>
        /// View-model mirror of license.SecurityKeys. OnSecurityKeyAdd and OnSecurityKeyRemove
        /// update both lists; UpdateSecurityKeysFromLicense rebuilds this one.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<SecurityKeyViewModel> securityKeys = new ObservableCollection<SecurityKeyViewModel>();
        public ObservableCollection<SecurityKeyViewModel> SecurityKeys
        {
            get
            {
                return this.securityKeys;
            }
        }

        private SecurityKeyViewModel selectedSecurityKey;
        /// <summary>
        /// The remove tooltip asks for a selection only when nothing is selected on a master. In
        /// every other case it shows the remove hint, and OnCanSecurityKeyRemove may overwrite it
        /// later.
        /// </summary>
        public SecurityKeyViewModel SelectedSecurityKey
        {
            get
            {
                return this.selectedSecurityKey;
            }
            set
            {
                this.selectedSecurityKey = value;
                this.RaisePropertyChanged("SelectedSecurityKey");
                this.SecurityKeysRemoveButtonToolTip = value == null && this.IsMaster ? StringsResource.res_PleaseSelectASecurityKey : StringsResource.res_ClickToRemoveSecurityKey;
                this.RaisePropertyChanged("SecurityKeysRemoveButtonToolTip");
            }
        }

        private string newSecurityKeyName;
        public string NewSecurityKeyName
        {
            get
            {
                return this.newSecurityKeyName;
            }
            set
            {
                this.newSecurityKeyName = value;
                this.RaisePropertyChanged("NewSecurityKeyName");
                this.RaisePropertyChanged("SecurityKeysAddButtonToolTip");
            }
        }

        /// <summary>
        /// Validates on every edit. Blank clears both fields' errors, since emptiness is checked by
        /// OnCanSecurityKeyAdd. A number in 1..65535 whose text equals the re-entry clears both
        /// errors and stores the number. A mismatch with a non-empty re-entry flags only this
        /// field. Example: "500" with "500" stores 500; "0" or "70000" gets the range error; "0500"
        /// against "500" counts as a mismatch, because the texts are compared.
        /// </summary>
        private string newSecurityKeyValue;
        public string NewSecurityKeyValue
        {
            get
            {
                return this.newSecurityKeyValue;
            }
            set
            {
                this.newSecurityKeyValue = value;
    
                //blank validation is on add
                if(string.IsNullOrEmpty(this.newSecurityKeyValue) == true)
                {
                    this.ClearError("NewSecurityKeyValue");
                    this.ClearError("NewSecurityKeyReenterValue");
                    this.RaisePropertyChanged("NewSecurityKeyReenterValue");

                }else
                {
                    long outValue;
                    bool parsed = long.TryParse(this.newSecurityKeyValue, out outValue);
                    if (parsed == true)
                    {
                        //valid
                        if ((outValue >= MinSecurityKeyValue && outValue <= MaxSecurityKeyValue))
                        {
                            if (this.newSecurityKeyValue == this.newSecurityKeyReenterValue)
                            {
                                this.ClearError("NewSecurityKeyValue");
                                this.newSecurityKeyValueLong = outValue;
                                this.ClearError("NewSecurityKeyReenterValue");
                                this.RaisePropertyChanged("NewSecurityKeyReenterValue");
                            }
                            else if (!string.IsNullOrEmpty(this.newSecurityKeyReenterValue))
                            {
                                this.SetError("NewSecurityKeyValue", StringsResource.res_ValuesDoNotMatch);
                            }
                        }
                        else
                        {
                            this.SetError("NewSecurityKeyValue", string.Format(StringsResource.res_ValueShouldBeBetweenXAndY, MinSecurityKeyValue, MaxSecurityKeyValue));
                        }
                    }
                    else
                    {
                        this.SetError("NewSecurityKeyValue", string.Format(StringsResource.res_ValueShouldBeBetweenXAndY, MinSecurityKeyValue, MaxSecurityKeyValue));
                    }
                }
                this.RaisePropertyChanged("NewSecurityKeyValue");
                this.RaisePropertyChanged("SecurityKeysAddButtonToolTip");
                this.RaisePropertyChanged("SecurityKeysRemoveButtonToolTip");
            }
        }

        private string newSecurityKeyReenterValue;
        /// <summary>
        /// Mirrors NewSecurityKeyValue with the roles swapped; outValue &gt; 0 is the same lower
        /// bound as MinSecurityKeyValue for whole numbers. On a match each setter raises the other
        /// field's property, so its cleared error shows up.
        /// </summary>
        public string NewSecurityKeyReenterValue
        {
            get
            {
                return this.newSecurityKeyReenterValue;
            }
            set
            {
                this.newSecurityKeyReenterValue = value;

                //blank validation is on add
                if (string.IsNullOrEmpty(this.newSecurityKeyReenterValue) == true)
                {
                    this.ClearError("NewSecurityKeyReenterValue");
                    this.ClearError("NewSecurityKeyValue");
                    this.RaisePropertyChanged("NewSecurityKeyValue");

                }
                else
                {
                    long outValue;
                    bool parsed = long.TryParse(value, out outValue);
                    if (parsed == true)
                    {
                        //valid
                        if ((outValue > 0 && outValue <= MaxSecurityKeyValue))
                        {
                            if (this.newSecurityKeyReenterValue == this.newSecurityKeyValue)
                            {
                                this.ClearError("NewSecurityKeyReenterValue");
                                this.newSecurityKeyValueLong = outValue;
                                this.ClearError("NewSecurityKeyValue");
                                this.RaisePropertyChanged("NewSecurityKeyValue");
                            }
                            else if (!string.IsNullOrEmpty(this.newSecurityKeyValue))
                            {
                                this.SetError("NewSecurityKeyReenterValue", StringsResource.res_ValuesDoNotMatch);
                            }
                        }
                        else
                        {
                            this.SetError("NewSecurityKeyReenterValue", string.Format(StringsResource.res_ValueShouldBeBetweenXAndY, MinSecurityKeyValue, MaxSecurityKeyValue));
                        }
                    }
                    else
                    {
                        this.SetError("NewSecurityKeyReenterValue", string.Format(StringsResource.res_ValueShouldBeBetweenXAndY, MinSecurityKeyValue, MaxSecurityKeyValue));
                    }
                }
                this.RaisePropertyChanged("NewSecurityKeyReenterValue");
                this.RaisePropertyChanged("SecurityKeysAddButtonToolTip");
                this.RaisePropertyChanged("SecurityKeysRemoveButtonToolTip");
            }
        }

        private ICommand securityKeyAddCommand;
        /// <summary>
        /// Created on first access and reused, so bindings always see the same command instance.
        /// </summary>
        public ICommand SecurityKeyAddCommand
        {
            get
            {
                if (this.securityKeyAddCommand == null)
                {
                    this.securityKeyAddCommand = new RelayCommand(this.OnSecurityKeyAdd, this.OnCanSecurityKeyAdd);
                }
                return this.securityKeyAddCommand;
            }
        }

        /// <summary>
        /// Also sets SecurityKeysAddButtonToolTip as a side effect. Later checks overwrite earlier
        /// tooltips; for example, a distribution that already holds 16 keys shows the maximum-keys
        /// text. The 16-key cap counts license.SecurityKeys. Empty fields and validation errors are
        /// checked only when every earlier check passed. The first check changes the result but not
        /// the tooltip.
        /// </summary>
        public bool OnCanSecurityKeyAdd(object obj)
        {
            bool retVal = true;

            this.SecurityKeysAddButtonToolTip = StringsResource.res_ClickToAddSecurityKey;

            if (this != null)
            {
                retVal = !this.IsDongleCorrupted && !this.IsDemoExpired && !this.IsLocked;

                if (this.IsDistribution)
                {
                    retVal = false;
                    this.SecurityKeysAddButtonToolTip = StringsResource.res_CannotAddSecurityKeysToDistDongle;
                }

                if (this.license.SecurityKeys.Count >=  16)
                {
                    retVal = false;
                    this.SecurityKeysAddButtonToolTip = StringsResource.res_MaxNbrOfSecurityKeysAlreadyAdded;
                }

                if (retVal && (string.IsNullOrEmpty(this.newSecurityKeyName) || string.IsNullOrEmpty(this.newSecurityKeyValue) || string.IsNullOrEmpty(this.newSecurityKeyReenterValue)))
                {
                    retVal = false;
                    this.SecurityKeysAddButtonToolTip = StringsResource.res_PleaseEnterSecurityKeyNameAndValues;
                }

                if(retVal && (this.HasError("NewSecurityKeyName") 
                        || this.HasError("NewSecurityKeyValue") 
                        || this.HasError("NewSecurityKeyReenterValue")))
                {
                    retVal = false;
                    this.SecurityKeysAddButtonToolTip = StringsResource.res_InvalidSecurityKeyValues;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Key names must be unique ignoring case under the current culture; a duplicate only shows
        /// a warning. The stored value is newSecurityKeyValueLong passed through Encrypt, so it
        /// relies on the entry setters having accepted a matching pair. The new key goes into both
        /// lists, and becomes the selection when nothing was selected. Clearing the three inputs at
        /// the end runs their setters, which also clear the value errors.
        /// </summary>
        public void OnSecurityKeyAdd(object obj)
        { 
            var existingKey = this.securityKeys.FirstOrDefault(x => (String.Compare(x.Name, this.NewSecurityKeyName, StringComparison.CurrentCultureIgnoreCase) == 0));

            if (existingKey == null)
            {
                var encryptedValue = this.Encrypt(this.newSecurityKeyValueLong);
                var securityKey = new SecurityKey(newSecurityKeyName, encryptedValue);
                this.securityKeys.Add(new SecurityKeyViewModel(securityKey));
                
                this.license.SecurityKeys.Add(securityKey);

                if(this.selectedSecurityKey == null)
                {
                    // Last takes the match nearest the end, which is the item just appended.
                    this.SelectedSecurityKey = this.securityKeys.Last(x => (String.Compare(x.Name, securityKey.Name, StringComparison.CurrentCultureIgnoreCase) == 0));
                }

                this.RaisePropertyChanged("HasSecurityKeys");
                this.RaisePropertyChanged("SecurityKeysCountMessage");
                this.RaisePropertyChanged("HasChanges");
                this.RaisePropertyChanged("IsSecurityKeyAddAllowed");
                this.RaisePropertyChanged("SecurityKeysAddButtonToolTip");
                this.RaisePropertyChanged("SecurityKeysRemoveButtonToolTip");
                this.RaisePropertyChanged("SelectedSecurityKey");
                

                this.NewSecurityKeyName = string.Empty;
                this.NewSecurityKeyValue = string.Empty;
                this.NewSecurityKeyReenterValue = string.Empty;
                
            }
            else
            {
                this.RaiseRequestShowMessageBox(StringsResource.res_KeyWithNameAlreadyPresent, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Written by OnCanSecurityKeyAdd each time the command's state is queried; the internal
        /// setter raises no change notification itself.
        /// </summary>
        public string SecurityKeysAddButtonToolTip
        {
            get;
            internal set;
        }

        /// <summary>
        /// Turns a value of up to four hex digits into another four-hex-digit number by character
        /// substitution. The first 16 characters of the uppercased key string form the output
        /// alphabet. Each digit's position in the key string is shifted by a fixed per-position
        /// offset, wrapped below 16, and replaced by the alphabet character at that index. The four
        /// characters are then parsed back as hex.
        /// </summary>
        private long Encrypt(long iClearVal)
        {
            long ret = 0;
            string szEncKey = "SECURITY_KEY_ENCRYPTION_KEY_PLACEHOLDER";

            char[] cat = new char[16];

            szEncKey = szEncKey.ToUpper();
            for (int i = 0; i < 16; i++)
                cat[i] = szEncKey[i];

            // The value is right-aligned over '0' padding. For example, 255 formats as "FF" and
            // fills the buffer as 0, 0, F, F. The 1..65535 range accepted by the entry setters
            // keeps the hex form within these four slots.
            char[] rd = { '0', '0', '0', '0' };
            string szVal = iClearVal.ToString("X");
            int len = szVal.Length;
            int pos = 3;
            for (int i = len - 1; i >= 0; i--)
            {
                rd[pos] = szVal[i];
                pos--;
            }

            long mod = 16;
            long number = 0;
            char[] num = new char[4];
            long a = 0;
            // Offsets for the four positions, left to right. For example, an index of 12 plus
            // offset 6 gives 18, which wraps to 2.
            int[] trans = { 6, 7, 3, 4 };

            for (int i = 0; i < 4; i++)
            {
                // IndexOf searches the whole uppercased key string and returns the first
                // occurrence of the digit.
                number = szEncKey.IndexOf(rd[i]);
                a = number;
                a = a + trans[i];
                if (a >= mod)
                {
                    a = a - mod;
                }
                num[i] = cat[a];
            }
            // Convert.ToInt64 with base 16 throws a FormatException unless all four chosen
            // characters are hex digits.
            ret = Convert.ToInt64(string.Join("", num), 16);
            return ret;
        }

        private ICommand securityKeyRemoveCommand;
        /// <summary>
        /// Created on first access and reused, like SecurityKeyAddCommand.
        /// </summary>
        public ICommand SecurityKeyRemoveCommand
        {
            get
            {
                if (this.securityKeyRemoveCommand == null)
                {
                    this.securityKeyRemoveCommand = new RelayCommand(this.OnSecurityKeyRemove, this.OnCanSecurityKeyRemove);
                }
                return this.securityKeyRemoveCommand;
            }
        }

        /// <summary>
        /// Sets the remove tooltip as a side effect. Distributions never allow removal, and
        /// otherwise a key must be selected. When the corruption, demo or lock check fails, the
        /// default remove tooltip stays.
        /// </summary>
        public bool OnCanSecurityKeyRemove(object obj)
        {
            bool retVal = true;
            this.SecurityKeysRemoveButtonToolTip = StringsResource.res_ClickToRemoveSecurityKey;

            if (this != null)
            {
                retVal = !this.IsDongleCorrupted && !this.IsDemoExpired && !this.IsLocked;
            }

            if(retVal && this.IsDistribution)
            {
                retVal = false;
                this.SecurityKeysRemoveButtonToolTip = StringsResource.res_CannotRemoveSecurityKeyFromDistDongle;
            }

            if(retVal && this.selectedSecurityKey == null)
            {
                retVal = false;
                this.SecurityKeysRemoveButtonToolTip = StringsResource.res_PleaseSelectASecurityKey;
            }

            return retVal;
        }

        /// <summary>
        /// Removes by name (current culture, ignoring case) from both lists, because the view model
        /// and the license entry are matched by name, not by reference. A selection is required,
        /// which OnCanSecurityKeyRemove checks. selectedSecurityKey is not cleared here, so the
        /// fall back to the first key runs only if it was already null.
        /// </summary>
        public void OnSecurityKeyRemove(object obj)
        {
            string selectedName = this.selectedSecurityKey.Name;
            var availableKey = this.securityKeys.FirstOrDefault(x => (String.Compare(x.Name, selectedName, StringComparison.CurrentCultureIgnoreCase) == 0));

            if (availableKey != null)
            {
                this.securityKeys.Remove(this.securityKeys.FirstOrDefault(x => (String.Compare(x.Name, selectedName, StringComparison.CurrentCultureIgnoreCase) == 0)));
                this.license.SecurityKeys.Remove(this.license.SecurityKeys.FirstOrDefault(x => (String.Compare(x.Name, selectedName, StringComparison.CurrentCultureIgnoreCase) == 0)));

                this.RaisePropertyChanged("SecurityKeys");
                this.RaisePropertyChanged("SecurityKeysCountMessage");
                this.RaisePropertyChanged("HasChanges");
                this.RaisePropertyChanged("IsSecurityKeyAddAllowed");
                this.RaisePropertyChanged("SecurityKeysAddButtonToolTip");
                this.RaisePropertyChanged("SecurityKeysRemoveButtonToolTip");
                if (this.selectedSecurityKey == null && this.securityKeys.Count > 0)
                {
                    this.SelectedSecurityKey = this.securityKeys.First();
                }
                this.RaisePropertyChanged("SelectedSecurityKey");

            }
        }
        /// <summary>
        /// Written by OnCanSecurityKeyRemove and the SelectedSecurityKey setter; the internal
        /// setter raises no notification itself.
        /// </summary>
        public string SecurityKeysRemoveButtonToolTip
        {
            get;
            internal set;
        }

        /// <summary>
        /// Formats the view-model count against the fixed cap; for example, three keys give the
        /// arguments 3 and 16.
        /// </summary>
        public string SecurityKeysCountMessage
        {
            get
            {
                string retVal = string.Empty;

                retVal = string.Format(StringsResource.res_XOfYKeys, this.securityKeys.Count, 16);
                return retVal;
            }
        }

        private WacnSystemIdViewModel selectedWacnSystemIdPair;
        public WacnSystemIdViewModel SelectedWacnSystemIdPair
        {
            get
            {
                return this.selectedWacnSystemIdPair;
            }
            set
            {
                this.selectedWacnSystemIdPair = value;
                this.RaisePropertyChanged("SelectedWacnSystemIdPair");
            }
        }

        /// <summary>
        /// Requires an editable distribution, which already implies a compatible master, and
        /// license-level support.
        /// </summary>
        public bool SupportsCustomExpiration
        {
            get
            {
                return this.IsEditable && this.IsDistribution && license.SupportsCustomExpiration;
            }
        }

        /// <summary>
        /// Distribution settings can be edited only when IsEditable holds, which for a distribution
        /// means a compatible master is present.
        /// </summary>
        public bool SupportsDistributionEditing
        {
            get
            {
                return this.IsEditable && this.IsDistribution;
            }
        }

        /// <summary>
        /// Counts distinct Custom or Dongle policy view models across a distribution's networks;
        /// two networks sharing one policy count once. The getter also sets or clears the
        /// validation error, so raising this property is what revalidates it. For example, 21
        /// distinct policies set the error, and HasErrors then reports true when errors are
        /// visible. The result is empty for licenses that are not distributions.
        /// </summary>
        public string WacnSystemIdCustomPolicyCount
        {
            get
            {
                var retVal = string.Empty;
                if (this.IsDistribution)
                {
                
                    var currentPolicySet = this.WacnSystemIdPolicies.Where(this.WacnSystemIdCustomPolicyCountFilter)
                                                                    .Select(x => x.AccessPolicy.Policy)
                                                                    .Distinct()
                                                                    .ToList();

                    retVal = string.Format(StringsResource.res_XOfYCustomAccessPolicies, currentPolicySet.Count, MaxCustomAndDonglePolicies);
                                                
                    if(currentPolicySet.Count > MaxCustomAndDonglePolicies)
                    {
                        this.SetError("WacnSystemIdCustomPolicyCount", StringsResource.res_CustomAccessPoliciesPerDongle);
                    } else 
                    {
                        this.ClearError("WacnSystemIdCustomPolicyCount");
                    }
                }
                return retVal;
            }
        }

        /// <summary>
        /// Networks with no policy view model are left out of the count.
        /// </summary>
        private bool WacnSystemIdCustomPolicyCountFilter(WacnSystemIdViewModel viewModel)
        {
            bool retVal = false;
            if(viewModel.AccessPolicy != null)
            {
                retVal = viewModel.AccessPolicy.AccessPolicySource == AccessPolicyViewModelSource.Custom ||
                         viewModel.AccessPolicy.AccessPolicySource == AccessPolicyViewModelSource.Dongle;
            }
            return retVal;
        }

        public string Type
        {
            get
            {
                string retVal = string.Empty;
                switch (license.LicenseType)
                {
                    case LicenseType.PC:
                        retVal = StringsResource.res_PC;
                        break;
                    case LicenseType.Master:
                        retVal = StringsResource.res_Master;
                        break;
                    case LicenseType.Distribution:
                        retVal = StringsResource.res_Distribution;
                        break;
                    case LicenseType.None:
                    default:
                        retVal = StringsResource.res_None;
                        break;
                }
                return retVal;
            }
        }

        /// <summary>
        /// Sorts by the underlying integer values of the license type enum.
        /// </summary>
        public int TypeSortIndex
        {
            get
            {
                return (int)license.LicenseType;
            }
        }

        /// <summary>
        /// Writes only into the working copy, so HasChanges then compares it with the baseline.
        /// </summary>
        internal void UpdateAccessPolicyAssignment(IWacnSystemIdPair pair, IAccessPolicy policy)
        {
            this.license.AccessPolicyAssignments[pair] = policy;
        }

        /// <summary>
        /// For each network using the policy being deleted: when a dongle fallback exists and
        /// matches the baseline assignment, the network reverts to it; otherwise the default policy
        /// is assigned. IsAffectedByDelete reports whether any network takes the second path.
        /// </summary>
        internal void UpdateAccessPolicyReferencesForDelete(AccessPolicyViewModel policy)
        {
            foreach(var x in this.wacnSystemIdPolicies)
            {
                if(Object.ReferenceEquals(x.AccessPolicy.Policy, policy))
                {
                    var fallback = x.GetDongleAccessPolicyForCurrentAccessPolicy();

                    bool hasChanges = false;
                    if (fallback != null)
                    {
                        hasChanges = this.HasChangesComparedToOriginalPolicy(x.Pair, fallback.Policy.PendingPolicy);
                    }

                    if (fallback != null && !hasChanges)
                    {
                        x.AccessPolicy = fallback;
                    }
                    else
                    {
                        x.AssignDefaultPolicy();
                    }
                }
            }
        }

        /// <summary>
        /// Adopts a freshly read license as the baseline and carries over the old baseline's
        /// authentication, so authentication survives the reload. Edits then go to a new clone, and
        /// both lists are rebuilt from it.
        /// </summary>
        internal void UpdateLicense(ILicense license)
        {
            license.IsAuthenticated = licenseOriginal.IsAuthenticated;
            this.licenseOriginal = license;
            this.license = license.Clone() as ILicense;
            this.UpdateWacnSystemIdListFromLicense();
            this.UpdateSecurityKeysFromLicense();
        }

        /// <summary>
        /// Like Cancel, but stored invalid values and errors are kept, and the custom policy count
        /// is not raised.
        /// </summary>
        internal void UpdateLicenseFromOriginal()
        {
            this.license = licenseOriginal.Clone() as ILicense;
            this.UpdateWacnSystemIdListFromLicense();
            this.UpdateSecurityKeysFromLicense();
        }
        /// <summary>
        /// Called after authentication or a password save changes what CanRevealErrorsAndChanges
        /// allows. Each applicable policy that belongs to a license updates its visibility, then
        /// the gated flags are raised again. It iterates applicablePolicies, which starts as an
        /// empty list.
        /// </summary>
        internal void UpdateRevealErrorsAndChanges()
        {
            var localPolicies = this.applicablePolicies.Where(x => x.License != null).ToList();
            foreach (AccessPolicyViewModel apViewModel in localPolicies)
            {
                apViewModel.UpdateCanShow();
            }
            this.RaisePropertyChanged("HasErrors");
            this.RaisePropertyChanged("HasChanges");
            this.RaisePropertyChanged("HasAccessPolicyAssignmentWithChanges");
            this.RaisePropertyChanged("CanRevealErrorsAndChanges");
        }
        /// <summary>
        /// Rebuilds the network list from the working copy. Old network view models are disposed
        /// and cleared, and this dongle's own policy view models (matched by Id) are removed from
        /// the shared collection. Then a view model is created for each regular pair, followed by
        /// each interop pair. Notifications on the shared collection are suspended during the edits
        /// and resumed in finally, so an exception cannot leave them off.
        /// </summary>
        internal void UpdateWacnSystemIdListFromLicense()
        {
            #region Clear all cruft from this license
            foreach(var wacn in this.wacnSystemIdPolicies)
            {
                wacn.Dispose();
            }

            this.wacnSystemIdPolicies.Clear();

            this.policies.SuspendCollectionChangedNotifications();
            try
            {
                var toRemove = this.policies.Where(x => x.License != null && x.License.Id == this.Id).ToList();
                foreach (var vmPolicy in toRemove)
                {
                    this.policies.Remove(vmPolicy);
                }
                #endregion

                foreach (var pair in license.WacnSystemIdPairs)
                {
                    this.UpdateWacnSystemIdListFromLicense_ProcessPair(pair, false);
                }

                foreach (var pair in license.InteropWacnSystemIdPairs)
                {
                    this.UpdateWacnSystemIdListFromLicense_ProcessPair(pair, true);
                }
            }
            finally
            {
                this.policies.ResumeCollectionChangedNotifications(true);
            }

            this.RaisePropertyChanged("HasChanges");
            this.RaisePropertyChanged("WacnSystemIdCustomPolicyCount");
            this.RaisePropertyChanged("HasWacnSystemIdPairChanges");
            this.RaisePropertyChanged("HasAccessPolicyAssignmentWithChanges");
        }

        /// <summary>
        /// A pair with no assignment gets a network view model without a policy. A non-modifiable
        /// assignment is linked to an equal ReadOnly or Unrestricted shared policy; when none
        /// exists, the pair gets no view model at all. A modifiable assignment reuses this dongle's
        /// Dongle policy with the same name and content, or else a new AccessPolicyViewModel is
        /// created and added to the shared collection.
        /// </summary>
        private void UpdateWacnSystemIdListFromLicense_ProcessPair(IWacnSystemIdPair pair, bool interop)
        {
            if (license.AccessPolicyAssignments.ContainsKey(pair))
            {
                // do this to obtain a reference from the in memory map
                // it saves memory and keeps references pointing to
                // the same object
                var assignment = license.AccessPolicyAssignments[pair];

                if (!assignment.CanModifyPolicy)
                {
                    var matchingPolicy = this.policies.FirstOrDefault(x => (x.AccessPolicySource == AccessPolicyViewModelSource.ReadOnly || x.AccessPolicySource == AccessPolicyViewModelSource.Unrestricted)
                                                                            && x.Policy.Equals(assignment));

                    if (matchingPolicy != null)
                    {
                        var p25Network = this.CreateWacnSystemIdViewModel(pair, matchingPolicy, interop);
                        this.wacnSystemIdPolicies.Add(p25Network);
                    }
                }
                else
                {
                    var matchingPolicy = this.policies.FirstOrDefault(x => x.AccessPolicySource == AccessPolicyViewModelSource.Dongle
                                                                            && x.License != null 
                                                                            && x.License.Id == this.Id
                                                                            && x.Policy.Name != null
                                                                            && x.Policy.Name.Equals(assignment.Name) 
                                                                            && x.Policy.Equals(assignment));

                    if (matchingPolicy == null)
                    {
                        matchingPolicy = new AccessPolicyViewModel(assignment, this);
                        this.policies.Add(matchingPolicy);

                        var p25Network = this.CreateWacnSystemIdViewModel(pair, matchingPolicy, interop);
                        this.wacnSystemIdPolicies.Add(p25Network);
                    }
                    else
                    {
                        var p25Network = this.CreateWacnSystemIdViewModel(pair, matchingPolicy, interop);
                        this.wacnSystemIdPolicies.Add(p25Network);
                        return;
                    }
                }
            }
            else
            {
                var p25Network = this.CreateWacnSystemIdViewModel(pair, null, interop);
                this.wacnSystemIdPolicies.Add(p25Network);
            }

        }

        /// <summary>
        /// Rebuilds the key view models from the working copy. The admin-authenticated flag read
        /// beforehand is written back afterward, so it keeps its value across the rebuild.
        /// </summary>
        internal void UpdateSecurityKeysFromLicense()
        {
            bool security = license.IsSecurityKeysAdminAuthenticated;
            securityKeys.Clear();
            foreach(var securityKey in license.SecurityKeys)
            {
                this.securityKeys.Add(new SecurityKeyViewModel(securityKey));
            }

            license.IsSecurityKeysAdminAuthenticated = security;

            this.RaisePropertyChanged("SecurityKeys");
            this.RaisePropertyChanged("HasChanges");
            this.RaisePropertyChanged("IsSecurityKeysAdminAuthenticated");
        }

        /// <summary>
        /// Maps a network's change onto the license-level properties derived from it. A new
        /// assignment affects errors, changes and the custom count, and notifies
        /// SelectedAccessPolicyChanged listeners. The other listed names are forwarded selectively,
        /// and any other name is ignored.
        /// </summary>
        private void WacnSystemIdViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if(e.PropertyName == "AccessPolicy")
            {
                this.RaiseSelectedAccessPolicyChanged();
                this.RaisePropertyChanged("HasErrors");
                this.RaisePropertyChanged("HasChanges");
                this.RaisePropertyChanged("WacnSystemIdCustomPolicyCount");
            }else if(e.PropertyName == "HasChanges")
            {
                this.RaisePropertyChanged("HasChanges");
                this.RaisePropertyChanged("WacnSystemIdCustomPolicyCount");
            }else if(e.PropertyName == "HasChangesInPolicy")
            {
                this.RaisePropertyChanged("HasAccessPolicyAssignmentWithChanges");
            }else if(e.PropertyName == "HasErrors")
            {
                this.RaisePropertyChanged("HasErrors");
            }
        }

        /// <summary>
        /// Relays a network's message-box request through this view model's own request and hands
        /// the user's answer back in e.Result.
        /// </summary>
        private void WacnSystemIdViewModel_RequestShowMessageBox(object sender, MessageBoxEventArgs e)
        {
            e.Result = this.RaiseRequestShowMessageBox(e.Message, e.Buttons, e.Image);
        }

        // Called from WSID VM when a policy changes
        // Necessary because a user needs to be prepared for their private policies changing
        internal bool WillAssignmentResultInMoreThanOnePolicyWithSameName(WacnSystemIdViewModel current, AccessPolicyViewModel apViewModel)
        {
            // Only Custom and Dongle policies are checked. The result is true when another
            // network's pending policy has the same name (ordinal, ignoring case) but different
            // content. Example: network A is pending on "Ops"; assigning a differing "OPS" policy
            // to network B returns true.
            bool retVal = false;
            if (apViewModel.AccessPolicySource == AccessPolicyViewModelSource.Custom || apViewModel.AccessPolicySource == AccessPolicyViewModelSource.Dongle)
            {
               var policiesWithSameNameThatChanged = this.WacnSystemIdPolicies.Where(x => !Object.ReferenceEquals(x, current) &&
                                                                                          string.Compare(x.PendingPolicy.Name, apViewModel.Name, StringComparison.OrdinalIgnoreCase) == 0 &&
                                                                                          !x.PendingPolicy.Equals(apViewModel.PendingPolicy)).ToList();
               retVal = policiesWithSameNameThatChanged.Count > 0;
            }
            return retVal;
        }

        /// <summary>
        /// Same parsing, 0..65535 range and invalid-text handling as LoadCodeLimit, applied to the
        /// write-personality limit.
        /// </summary>
        public string WritePersonalityLimit
        {
            get
            {
                string invalidValue = this.GetInvalidValue("WritePersonalityLimit");
                if (invalidValue != null)
                {
                    return invalidValue;
                }
                else
                {
                    return license.WritePersonalityLimit.ToString(CultureInfo.CurrentCulture);
                }
            }
            set
            {
                uint outValue;
                bool parsed = uint.TryParse(value, out outValue);
                if (parsed)
                {
                    if (outValue >= 0 && outValue <= ushort.MaxValue)
                    {
                        license.WritePersonalityLimit = (ushort)outValue;
                        this.ClearInvalidValue("WritePersonalityLimit");
                        this.ClearError("WritePersonalityLimit");
                    }
                    else
                    {
                        this.SetInvalidValue("WritePersonalityLimit", value);
                        this.SetError("WritePersonalityLimit", string.Format(StringsResource.res_LimitMustBeANumberFromXToY, (ushort)0, ushort.MaxValue));
                    }
                }
                else
                {
                    this.SetInvalidValue("WritePersonalityLimit", value);
                    this.SetError("WritePersonalityLimit", string.Format(StringsResource.res_LimitMustBeANumberFromXToY, (ushort)0, ushort.MaxValue));
                }

                this.RaisePropertyChanged("WritePersonalityLimit");
                this.RaisePropertyChanged("HasChanges");
            }
        }

        #endregion

        #region Fields
        /// <summary>
        /// Internal hooks that ask the owner to refresh or reload this license. The two
        /// licenses-collection events fire only for single-item adds and removes.
        /// </summary>
        internal event System.EventHandler RequestRefreshLicense;
        internal event System.EventHandler RequestReloadLicense;
        public event System.EventHandler<LicenseEventArgs> LicensesCollectionLicenseRemoved;
        public event System.EventHandler<LicenseEventArgs> LicensesCollectionLicenseAdded;
        public event System.EventHandler SelectedAccessPolicyChanged;

        private Dispatcher dispatcher;

        /// <summary>
        /// Shared list of all license view models, this one included; read for master checks and
        /// subscribed for changes.
        /// </summary>
        private ObservableCollection<LicenseViewModel> licenses;
        /// <summary>
        /// Shared policy collection. This class removes and re-adds its own dongle's policies in it
        /// during each rebuild.
        /// </summary>
        private SuspendableObservableCollection<AccessPolicyViewModel> policies;
        /// <summary>
        /// Starts as an empty list, so UpdateRevealErrorsAndChanges can iterate it before the first
        /// filter pass.
        /// </summary>
        private IList<AccessPolicyViewModel> applicablePolicies = new List<AccessPolicyViewModel>();

        /// <summary>
        /// Last value accepted while both entry fields matched. OnSecurityKeyAdd reads it, and
        /// clearing the fields does not reset it.
        /// </summary>
        private long newSecurityKeyValueLong;
        #endregion
    }
}
