namespace TORLELINComponent
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    internal class TorlelinSecurityKey : ITorlelinSecurityKey
    {
        private string name;
        private long value;

        /// <summary>
        /// This copies both fields, so the new key compares equal to the source.
        /// </summary>
        public TorlelinSecurityKey(TorlelinSecurityKey torlelinSecurityKey)
        {
            this.name = torlelinSecurityKey.name;
            this.value = torlelinSecurityKey.value;
        }

        public TorlelinSecurityKey(string name, long value)
        {
            this.name = name;
            this.value = value;
        }

        public override bool Equals(object obj)
        {
            bool result = false;

            ITorlelinSecurityKey securityKey = obj as ITorlelinSecurityKey;

            if (securityKey != null)
            {
                // The name is compared case-insensitively under the current culture, and the value
                // must match exactly. So ("Key", 5) equals ("KEY", 5) but not ("Key", 6).
                result = String.Compare(securityKey.Name, this.name, StringComparison.CurrentCultureIgnoreCase) == 0;

                if (result)
                {
                    result = securityKey.Value == this.value;
                }
            }

            return result;
        }

        public override int GetHashCode()
        {
            // The result is ((17 * 29) + nameHash) * 29 + valueHash. Swapping name and value gives
            // a different hash.
            int hash = 17;

            // This uses the same culture-aware, case-insensitive comparer as Equals, so keys that
            // compare equal also hash equally. StringComparer throws on a null name, so a key used
            // in a hashed collection needs a name.
            hash = (hash * 29) + StringComparer.CurrentCultureIgnoreCase.GetHashCode(this.name);
            hash = (hash * 29) + this.value.GetHashCode();

            return hash;
        }

        public string Name
        {
            get { return this.name; }
        }

        public long Value
        {
            get { return this.value; }
        }
    }

    /// <summary>
    /// Most members read the wrapped license live. The security key list and the programming id are
    /// captured when the object is built.
    /// </summary>
    internal class TorlelinLicense : ITorlelinLicense
    {
        private ILicense license;
        private string programmingId;
        private IList<ITorlelinSecurityKey> torlelinSecurityKeys;
        private EventHandler isAuthenticatedChanged;
        private EventHandler isSecurityKeyAuthenticatedChanged;
        private EventHandler writePersonalityLimitChanged;
        private EventHandler loadCodeLimitChanged;
        private EventHandler refreshLicense;

        /// <summary>
        /// The explicit backing delegates let the Raise methods fire these events on demand, not
        /// only from inside the wrapped license.
        /// </summary>
        public event EventHandler IsAuthenticatedChanged
        {
            add { this.isAuthenticatedChanged += value; }
            remove { this.isAuthenticatedChanged -= value; }
        }

        public event EventHandler IsSecurityKeyAuthenticatedChanged
        {
            add { this.isSecurityKeyAuthenticatedChanged += value; }
            remove { this.isSecurityKeyAuthenticatedChanged -= value; }
        }

        public event EventHandler WritePersonalityLimitChanged
        {
            add { this.writePersonalityLimitChanged += value; }
            remove { this.writePersonalityLimitChanged -= value; }
        }

        public event EventHandler LoadCodeLimitChanged
        {
            add { this.loadCodeLimitChanged += value; }
            remove { this.loadCodeLimitChanged -= value; }
        }

        public event EventHandler RefreshLicense
        {
            add { this.refreshLicense += value; }
            remove { this.refreshLicense -= value; }
        }

        public TorlelinLicense(ILicense license)
        {
            this.license = license;

            // This starts equal to Id but can be replaced through SetProgrammingId. Id always
            // reads the wrapped license.
            this.programmingId = license.Id;

            this.torlelinSecurityKeys = new List<ITorlelinSecurityKey>();

            // The keys are copied into a separate list once. Keys added to or removed from the
            // wrapped license afterwards show up only in a new TorlelinLicense.
            foreach (ISecurityKey securityKey in license.SecurityKeys)
            {
                this.torlelinSecurityKeys.Add(new TorlelinSecurityKey(securityKey.Name, securityKey.Value));
            }
        }

        public bool HasSecurityKey(string name, long value)
        {
            bool result = false;

            // Matching goes through TorlelinSecurityKey.Equals, so the lookup ignores name case and
            // needs an exact value. It is a linear scan of the copied list.
            TorlelinSecurityKey securityKeyToFind = new TorlelinSecurityKey(name, value);

            ITorlelinSecurityKey securityKey = this.torlelinSecurityKeys.FirstOrDefault(x => x.Equals(securityKeyToFind));

            if (securityKey != null)
            {
                result = true;
            }

            return result;
        }

        public bool IsValid
        {
            get { return this.license.IsValid; }
        }
        
        public bool? IsLicensedForSyrelin2
        {
            get { return this.license.IsLicensedForSyrelin2; }
        }

        public bool? IsLicensedForSyrelin
        {
            get { return this.license.IsLicensedForSyrelin; }
        }

        public string Type
        {
            get
            {
                // The suffixes are added in a fixed order, for example "PC - Secondary (invalid)".
                string type = this.license.LicenseType.ToString();

                if (this.license.IsSecondaryDistribution)
                {
                    type += " - Secondary";
                }

                if (!this.license.IsValid)
                {
                    type += " (invalid)";
                }

                return type;
            }
        }

        public string Id
        {
            get { return this.license.Id; }
        }

        public string Name
        {
            get { return this.license.Name; }
        }
        
        public IList<ITorlelinSecurityKey> SecurityKeys
        {
            get { return this.torlelinSecurityKeys; }
        }

        public bool IsAuthenticated
        {
            get { return this.license.IsAuthenticated; }
        }

        public bool AreSecurityKeysAuthenticated
        {
            get { return this.license.IsSecurityKeysUserAuthenticated; }
        }

        /// <summary>
        /// Unfortunately, the Ni Torlelin library does not properly raise the IsAuthenticatedChanged or IsSecurityKeyAuthenticatedChanged event.  In the authentication process, the Ni Torlelin library raises the 
        /// IsAuthenticatedChanging event, which is actually never used in the Authenticate methods, and then in the (Ni Torlelin) License.Secured.Password.cs file,
        /// which is unobtainable, the IsAuthenticatedChanged event is raised directly without the _isAuthenticatedChanged EventHandler being used.  Without raising the
        ///  IsAuthenticatedChanged event, many aspects of the Ni code do not execute, such as SYRELIN access in a SYRELIN2 application.  In this cirumstance, the Component has access to
        /// the Ni license object, but with our custom license object, the looming question is if the validation by the Ni Torlelin
        /// library is maintained in the aspects of the Ni code used for validation.  Rather than having to do any tedious checking
        /// and going into the Ni library to keep all information consistent between the Ni and the TORLELIN licenses, the following methods 
        /// allow the IsAuthenticatedChanged and the IsSecurityKeyAuthenticatedChanged events to be raised in a controlled manner so that
        /// the TORLELIN license object can be re-instantiated with the raising of the IsAuthenticatedChanged event and the IsSecurityKeyAuthenticatedChanged
        /// event can be raised to produce a RE-AUTHENTICATION message to the user to indicate that a user password is required.  This is a cumbersome method
        /// to accomplish a re-authentication process, but unfortunately, this is the only way to be sure both licenses are in sync and in the same
        /// authentication state in the event the application closes the session without the TORLELIN license being informed.
        /// </summary>
        public void RaiseIsAuthenticatedChanged()
        {
            // The field is null when nobody has subscribed. Invoking it without this check would
            // throw NullReferenceException.
            if (this.isAuthenticatedChanged != null)
            {
                this.isAuthenticatedChanged(this, EventArgs.Empty);
            }
        }

        public void RaiseIsSecurityKeyAuthenticatedChanged()
        {
            if (this.isSecurityKeyAuthenticatedChanged != null)
            {
                this.isSecurityKeyAuthenticatedChanged(this, EventArgs.Empty);
            }
        }

        public bool IsAuthenticationRequired
        {
            get { return this.license.IsPasswordProtected; }
        }

        public int IncorrectPasswordAttempts
        {
            get { return this.license.IncorrectPasswordAttempts; }
        }

        public byte IncorrectSecurityKeysPasswordAttempts
        {
            get { return this.license.IncorrectSecurityKeysUserPasswordAttempts; }
        }

        public bool IsConventionalOnly
        {
            get { return this.license.IsConventionalOnly; }
        }

        public bool IsLockedOut
        {
            get { return this.license.IsLocked; }
        }

        public bool AreSecurityKeysLockedOut
        {
            get { return this.license.IsSecurityKeysUserLocked; }
        }

        public bool HasExpiration
        {
            // This is true exactly when Expiration below takes one of its assigning branches.
            get { return (this.license.IsDemo || (this.license.IsCustomExpirationEnabled && this.license.CustomExpiration.HasValue)); }
        }

        public bool IsExpired
        {
            // A demo expiry counts only while the license is a demo. The custom expiry flag is
            // read as it is.
            get { return ((this.license.IsDemo && this.license.IsDemoExpired) || this.license.IsCustomExpired); }
        }

        public DateTime? Expiration
        {
            get
            {
                DateTime? date = null;

                // When both a custom and a demo expiry apply, the earlier one is reported. For
                // example, a custom expiry on the 10th and a demo expiry on the 20th give the
                // 10th.
                if (this.license.IsCustomExpirationEnabled && this.license.CustomExpiration.HasValue)
                {
                    if (this.license.IsDemo)
                    {
                        date = (this.license.CustomExpiration < this.license.DemoExpiration) ? this.license.CustomExpiration : this.license.DemoExpiration;
                    }
                    else
                    {
                        date = this.license.CustomExpiration;
                    }
                }

                else  // If custom expiration has not been set, but we have a demo.
                {
                    if (this.license.IsDemo)
                    {
                        date = this.license.DemoExpiration;
                    }
                }

                return date;
            }
        }

        public bool IsSecondaryDistribution
        {
            get { return this.license.IsSecondaryDistribution; }
        }

        public bool IsWritePersonalityRestricted
        {
            get { return this.license.IsWritePersonalityRestricted; }
        }

        public ushort WritePersonalityLimit
        {
            get { return this.license.WritePersonalityLimit; }
        }

        public void SetWritePersonalityLimit(ushort limit)
        {
            // The limit is stored before the event is raised, so handlers reading
            // WritePersonalityLimit see the new value.
            this.license.WritePersonalityLimit = limit;
            this.RaiseWritePersonalityLimitChanged();
        }

        public void RaiseWritePersonalityLimitChanged()
        {
            if (this.writePersonalityLimitChanged != null)
            {
                this.writePersonalityLimitChanged(this, EventArgs.Empty);
            }
        }

        public bool IsLoadCodeRestricted
        {
            get { return this.license.IsLoadCodeRestricted; }
        }

        public ushort LoadCodeLimit
        {
            get { return this.license.LoadCodeLimit; }
        }

        public void SetLoadCodeLimit(ushort limit)
        {
            // The limit is stored before the notification, so LoadCodeLimit already returns the
            // new value inside handlers.
            this.license.LoadCodeLimit = limit;
            this.RaiseLoadCodeLimitChanged();
        }

        public void RaiseLoadCodeLimitChanged()
        {
            if (this.loadCodeLimitChanged != null)
            {
                this.loadCodeLimitChanged(this, EventArgs.Empty);
            }
        }

        public bool HasDongle
        {
            get { return this.license.HasDongleLicense; }
        }

        public string ProgrammingId
        {
            get { return this.programmingId; }
        }

        public void SetProgrammingId(string programmingId)
        {
            this.programmingId = programmingId;
        }

        public bool IsWriteOnlyLicense
        {
            get
            {
                // A secondary distribution is never write-only, whatever its type. Otherwise only
                // PC, Master and Distribution count.
                return !this.license.IsSecondaryDistribution && (this.license.LicenseType == LicenseType.PC || this.license.LicenseType == LicenseType.Master || this.license.LicenseType == LicenseType.Distribution);
            }
        }

        internal LicenseType LicenseType
        {
            get { return this.license.LicenseType; }
        }

        /// <summary>
        /// This method is used to cause SYRELIN, and maybe LabVIEW, to refresh their information regarding the state of the current license.
        /// It is only used after a password authentication, either for the license or the security keys user, or more importantly,
        /// if a password and/or security keys user are changed, removed or added.   This method will ultimately find its way to SYRELIN and LabVIEW
        /// to invalidate any currently active license, forcing them to re-acquire a new license.
        /// </summary>
        public void RaiseRefreshLicense()
        {
            // With no subscribers, nothing is raised and the call does nothing.
            if (this.refreshLicense != null)
            {
                this.refreshLicense(this, EventArgs.Empty);
            }
        }
    }
}
