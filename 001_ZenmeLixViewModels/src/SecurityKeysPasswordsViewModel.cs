/*
 * Collects and checks the admin and user passwords for a dongle's security keys in one of three
 * modes: create both passwords, change the admin password, or change the user password. Each
 * password setter tests its value with PasswordViewModel.ValidatePassword, compares it with its
 * confirm partner, and sets or clears a per-property error. It then calls ValidatePasswords to
 * recompute ArePasswordsValid. Two relay commands act on the license view model. Create writes the
 * new passwords onto the license. Change checks the current password, counts wrong attempts, and
 * erases the keys once the limit is reached. Message boxes and closing the dialog go out to the
 * view through events.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace ZenmeLix.ViewModels
{
    public class SecurityKeysPasswordsViewModel : ViewModel, IDisposable
    {
        #region Constructors

        /// <summary>
        /// The dialog starts in create mode, with both change flags false and both the admin and
        /// user sections visible. The importing flag lets the create command run even when the
        /// dongle already holds security keys. Every text field starts as an empty string, so the
        /// first comparisons and emptiness checks work on empty values rather than null.
        /// </summary>
        public SecurityKeysPasswordsViewModel(Dispatcher dispatcher, LicenseViewModel sourceDongle, bool importing = false)
        {
            this.dispatcher = dispatcher;

            licenseViewModel = sourceDongle;
            isImporting = importing;
            isAdminVisible = isUserVisible = true;
            windowTitle = StringsResource.res_CreateSecurityKeysPasswordsWindow;
            createSecurityKeyTitle = StringsResource.res_PasswordRules;
            adminPassword = adminPasswordConfirm = currentAdminPassword = currentUserPassword = passwordType = userPassword = userPasswordConfirm = string.Empty;
            arePasswordsValid = isAdminChanging = isUserChanging = isCreateButtonEnabled = false;
        }

        #endregion

        #region IDisposable Members (1 of 2)

        ~SecurityKeysPasswordsViewModel()
        {
            Dispose(false);
        }

        #endregion

        #region IDisposable Members (2 of 2)

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Only records that disposal has happened; no field is released or cleared here.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!disposed)
            {
                disposed = true;
            }
        }

        #endregion

        #region Events

        public event EventHandler RequestPerformChange;
        public event EventHandler RequestPerformCreate;
        public event EventHandler RequestCloseSecurityKeysPasswordsDialog;
        public event EventHandler RequestCancelSecurityKeysPasswordsDialog;
        public event EventHandler RequestFocusChangePasswordCurrentAdminPassword;

        #endregion

        #region Properties

        /// <summary>
        /// Error rules for the new admin password. A non-empty value that fails validation gets
        /// res_InvalidPassword, and an empty one has its error cleared. A valid value clears its
        /// own error; if it also equals the confirm field, the confirm field's error is cleared
        /// too, and its change is raised so the view re-reads it. A mismatch error is set only when
        /// both fields are non-empty. Example: with confirm "Abc1", typing "Abc2" marks
        /// AdminPassword as mismatched. Retyping "Abc1" clears both errors.
        /// </summary>
        public string AdminPassword
        {
            get
            {
                return adminPassword;
            }

            set
            {
                adminPassword = value;

                if (PasswordViewModel.ValidatePassword(adminPassword))
                {
                    ClearError("AdminPassword");

                    if (adminPassword == adminPasswordConfirm)
                    {
                        ClearError("AdminPasswordConfirm");
                        RaisePropertyChanged("AdminPasswordConfirm");
                    }
                    else if (!string.IsNullOrEmpty(adminPassword) && !string.IsNullOrEmpty(adminPasswordConfirm))
                    {
                        SetError("AdminPassword", StringsResource.res_ThePasswordsDoNotMatch);
                    }
                }
                else if (!string.IsNullOrEmpty(adminPassword))
                {
                    SetError("AdminPassword", StringsResource.res_InvalidPassword);
                }
                else
                {
                    ClearError("AdminPassword");
                }

                ValidatePasswords();
                RaisePropertyChanged("AdminPassword");
            }
        }

        /// <summary>
        /// The confirm field is judged by whether AdminPassword is valid, not by its own validity.
        /// If the admin password is valid, the confirm error is cleared, a mismatch is flagged only
        /// when both fields are non-empty, and a match also clears AdminPassword's error. If the
        /// admin password is invalid, any non-empty confirm value is marked invalid.
        /// </summary>
        public string AdminPasswordConfirm
        {
            get
            {
                return adminPasswordConfirm;
            }

            set
            {
                adminPasswordConfirm = value;

                if (PasswordViewModel.ValidatePassword(adminPassword))
                {
                    ClearError("AdminPasswordConfirm");

                    if (adminPassword == adminPasswordConfirm)
                    {
                        ClearError("AdminPassword");
                        RaisePropertyChanged("AdminPassword");
                    }
                    else if (!string.IsNullOrEmpty(adminPassword) && !string.IsNullOrEmpty(adminPasswordConfirm))
                    {
                        SetError("AdminPasswordConfirm", StringsResource.res_ThePasswordsDoNotMatch);
                    }
                }
                else if (!string.IsNullOrEmpty(adminPasswordConfirm))
                {
                    SetError("AdminPasswordConfirm", StringsResource.res_InvalidPassword);
                }
                else
                {
                    ClearError("AdminPasswordConfirm");
                }

                ValidatePasswords();
                RaisePropertyChanged("AdminPasswordConfirm");
            }
        }

        /// <summary>
        /// Recomputed by ValidatePasswords after each password edit. Neither command reads it; both
        /// check HasErrors instead.
        /// </summary>
        public bool ArePasswordsValid
        {
            get
            {
                return arePasswordsValid;
            }

            internal set
            {
                arePasswordsValid = value;
                RaisePropertyChanged("ArePasswordsValid");
            }
        }

        /// <summary>
        /// The commands are created lazily on first read and then reused, so every binding gets the
        /// same instance.
        /// </summary>
        public ICommand ChangeSecurityKeysPasswords
        {
            get { return changeSecurityKeysPasswords ?? (changeSecurityKeysPasswords = new RelayCommand(OnChange, OnCanChange)); }
        }

        public ICommand CreateSecurityKeysPasswords
        {
            get { return createSecurityKeysPasswords ?? (createSecurityKeysPasswords = new RelayCommand(OnCreate, OnCanCreate)); }
        }

        public string CreateSecurityKeyTitle
        {
            get
            {
                return createSecurityKeyTitle;
            }
            set
            {
                createSecurityKeyTitle = value;
                RaisePropertyChanged("CreateSecurityKeyTitle");
            }
        }

        /// <summary>
        /// There is no separate empty-value branch here, unlike the new-password setters. A value
        /// ValidatePassword rejects, empty or not, is marked invalid. ValidatePasswords looks at
        /// this error only in admin change mode.
        /// </summary>
        public string CurrentAdminPassword
        {
            get
            {
                return currentAdminPassword;
            }

            set
            {
                currentAdminPassword = value;

                if (PasswordViewModel.ValidatePassword(currentAdminPassword))
                {
                    ClearError("CurrentAdminPassword");
                }
                else
                {
                    SetError("CurrentAdminPassword", StringsResource.res_InvalidPassword);
                }

                ValidatePasswords();
                RaisePropertyChanged("CurrentAdminPassword");
            }
        }

        /// <summary>
        /// Same rule as CurrentAdminPassword. ValidatePasswords never checks this error, but the
        /// error still counts toward HasErrors, which both commands check.
        /// </summary>
        public string CurrentUserPassword
        {
            get
            {
                return currentUserPassword;
            }

            set
            {
                currentUserPassword = value;

                if (PasswordViewModel.ValidatePassword(currentUserPassword))
                {
                    ClearError("CurrentUserPassword");
                }
                else
                {
                    SetError("CurrentUserPassword", StringsResource.res_InvalidPassword);
                }

                ValidatePasswords();
                RaisePropertyChanged("CurrentUserPassword");
            }
        }

        /// <summary>
        /// Shows the wrong-attempt counter for whichever password is being changed, for example " 3
        /// / 10" with a leading space. In create mode neither flag is set, so the count stays at 0
        /// and the text is " 0 / 10".
        /// </summary>
        public string IncorrectPasswordAttempts
        {
            get
            {
                byte attempts = 0;

                if (isAdminChanging)
                {
                    attempts = licenseViewModel.License.IncorrectSecurityKeysAdminPasswordAttempts;
                }
                else if (IsUserChanging)
                {
                    attempts = licenseViewModel.License.IncorrectSecurityKeysUserPasswordAttempts;
                }

                return string.Format(" {0} / {1}", attempts, MaxIncorrectPasswordAttempts);
            }
        }

        public bool IsAdminVisible
        {
            get
            {
                return isAdminVisible;
            }

            set
            {
                isAdminVisible = value;
                RaisePropertyChanged("IsAdminVisible");
            }
        }

        /// <summary>
        /// Write-only. When true, OnCanCreate always allows create, and OnCreate skips writing the
        /// passwords and only asks for the dialog to close.
        /// </summary>
        public bool IsCopying
        {
            set { isCopying = value; }
        }

        public bool IsCreateButtonEnabled
        {
            get
            {
                return isCreateButtonEnabled;
            }

            set
            {
                isCreateButtonEnabled = value;
                RaisePropertyChanged("IsCreateButtonEnabled");
            }
        }

        /// <summary>
        /// Each change-flag setter sets the other flag to the opposite value, so after either
        /// setter runs exactly one of them is true. Only the constructor leaves both false, which
        /// is create mode. Both names are raised so the view updates both sections.
        /// </summary>
        public bool IsAdminChanging
        {
            get
            {
                return isAdminChanging;
            }

            set
            {
                isAdminChanging = value;
                isUserChanging = !value;
                RaisePropertyChanged("IsAdminChanging");
                RaisePropertyChanged("IsUserChanging");
            }
        }

        /// <summary>
        /// Mirror of IsAdminChanging: setting this flag also flips the admin flag to the opposite
        /// value.
        /// </summary>
        public bool IsUserChanging
        {
            get
            {
                return isUserChanging;
            }

            set
            {
                isUserChanging = value;
                isAdminChanging = !value;
                RaisePropertyChanged("IsUserChanging");
                RaisePropertyChanged("IsAdminChanging");
            }
        }

        public bool IsUserVisible
        {
            get
            {
                return isUserVisible;
            }

            set
            {
                isUserVisible = value;
                RaisePropertyChanged("IsUserVisible");
            }
        }

        public string PasswordType
        {
            get
            {
                return passwordType;
            }

            set
            {
                passwordType = value;
                RaisePropertyChanged("PasswordType");
            }
        }

        public string UserPassword
        {
            get
            {
                return userPassword;
            }

            set
            {
                userPassword = value;

                if (PasswordViewModel.ValidatePassword(userPassword))
                {
                    ClearError("UserPassword");

                    if (userPassword == userPasswordConfirm)
                    {
                        ClearError("UserPasswordConfirm");
                        RaisePropertyChanged("UserPasswordConfirm");
                    }
                    else if (!string.IsNullOrEmpty(userPassword) && !string.IsNullOrEmpty(userPasswordConfirm))
                    {
                        SetError("UserPassword", StringsResource.res_ThePasswordsDoNotMatch);
                    }
                }
                else if (!string.IsNullOrEmpty(userPassword))
                {
                    SetError("UserPassword", StringsResource.res_InvalidPassword);
                }
                else
                {
                    ClearError("UserPassword");
                }

                ValidatePasswords();
                RaisePropertyChanged("UserPassword");
            }
        }

        public string UserPasswordConfirm
        {
            get
            {
                return userPasswordConfirm;
            }

            set
            {
                userPasswordConfirm = value;

                if (PasswordViewModel.ValidatePassword(userPassword))
                {
                    ClearError("UserPasswordConfirm");

                    if (userPassword == userPasswordConfirm)
                    {
                        ClearError("UserPassword");
                        RaisePropertyChanged("UserPassword");
                    }
                    else if (!string.IsNullOrEmpty(userPassword) && !string.IsNullOrEmpty(userPasswordConfirm))
                    {
                        SetError("UserPasswordConfirm", StringsResource.res_ThePasswordsDoNotMatch);
                    }
                }
                else if (!string.IsNullOrEmpty(userPasswordConfirm))
                {
                    SetError("UserPasswordConfirm", StringsResource.res_InvalidPassword);
                }
                else
                {
                    ClearError("UserPasswordConfirm");
                }

                ValidatePasswords();
                RaisePropertyChanged("UserPasswordConfirm");
            }
        }

        /// <summary>
        /// Computed on every read. Either change flag selects the change title; otherwise the
        /// create title is used.
        /// </summary>
        public string WindowTitle
        {
            get
            {
                string title = string.Empty;

                if (IsAdminChanging || IsUserChanging)
                {
                    title = StringsResource.res_ChangeSecurityKeysPassword;
                }
                else
                {
                    title = StringsResource.res_CreateSecurityKeysPasswordsWindow;
                }

                return title;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Changing needs all three: no validation errors, passwords already set on the dongle, and
        /// the admin already authenticated against it.
        /// </summary>
        private bool OnCanChange(object obj)
        {
            bool canChange = false;

            if (!HasErrors && licenseViewModel.AreSecurityKeysPasswordsSet && licenseViewModel.IsSecurityKeysAdminAuthenticated)
            {
                canChange = true;
            }

            return canChange;
        }

        /// <summary>
        /// In admin mode the attempt counter is raised before the check, so every try counts until
        /// a success resets it to 0. The current password and confirm value for the chosen mode are
        /// captured first, so the branches below use them without testing the mode again.
        /// </summary>
        private void OnChange(object obj)
        {
            string confirm;
            string currentPassword;
            string message = string.Empty;
            byte incorrectPasswordAttempts = 0;

            if (isAdminChanging)
            {
                ++licenseViewModel.License.IncorrectSecurityKeysAdminPasswordAttempts;
                currentPassword = currentAdminPassword;
                confirm = adminPasswordConfirm;
                incorrectPasswordAttempts = licenseViewModel.License.IncorrectSecurityKeysAdminPasswordAttempts;
            }
            else
            {
                currentPassword = currentUserPassword;
                confirm = userPasswordConfirm;
                incorrectPasswordAttempts = licenseViewModel.License.IncorrectSecurityKeysUserPasswordAttempts;
            }

            // A failed admin check saves with null in place of a new password. If that save fails,
            // a message is shown and the dialog is asked to close.
            if (isAdminChanging && !licenseViewModel.License.AuthenticateSecurityKeys(currentPassword, IsAdminChanging))
            {
                if (!licenseViewModel.SaveSecurityKeysPasswordChanges(isAdminChanging, null))
                {
                    message = string.Format(StringsResource.res_UnableToSaveChangesToDongle_0 + " " + StringsResource.res_UnableToAuthenticateDongle, licenseViewModel.Id);
                    RaiseRequestShowMessageBox(message, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    ++licenseViewModel.IncorrectSecurityKeysAdminPasswordAttempts;
                    RaiseRequestCloseSecurityKeysPasswordsDialog();
                }

                // The counter read before the check decides the outcome. Example: a stored 9
                // becomes 10, and 10 >= 10, so the keys are erased and the dialog closes. A stored
                // 2 becomes 3, so the warning path runs instead.
                if (incorrectPasswordAttempts >= MaxIncorrectPasswordAttempts)
                {
                    if (IsAdminChanging)
                    {
                        licenseViewModel.EraseSecurityKeys();
                        RaisePropertyChanged("HasSecurityKeys");
                        RaisePropertyChanged("AreSecurityKeysPasswordsSet");
                        RaiseRequestShowMessageBox(StringsResource.res_ExceededSecKeysAdminPasswordAttempt, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    }
                    else
                    {
                        RaiseRequestShowMessageBox(StringsResource.res_UserIsCurrentlyLockedOut, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    }

                    RaiseRequestCloseSecurityKeysPasswordsDialog();
                }
                else
                {
                    RaisePropertyChanged("IncorrectPasswordAttempts");
                    message = IsAdminChanging ? StringsResource.res_SecKeysCurrentAdminPasswordIsIncorrect : StringsResource.res_SecKeysUserPasswordIsIncorrect;
                    RaiseRequestShowMessageBox(message, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    // Returning here skips the closing notifications below, so the dialog stays
                    // open for another try.
                    return;
                }
            }
            else
            {
                message = string.Empty;

                // On success the counter for the chosen mode is reset to 0, and then the confirm
                // field's value is saved as the new password.
                if (isAdminChanging)
                {
                    message = StringsResource.res_AdminPasswordSuccessfullyChanged;
                    licenseViewModel.License.IncorrectSecurityKeysAdminPasswordAttempts = 0;
                }
                else
                {
                    message = StringsResource.res_UserPasswordSuccessfullyChanged;
                    licenseViewModel.License.IncorrectSecurityKeysUserPasswordAttempts = 0;
                }

                licenseViewModel.SaveSecurityKeysPasswordChanges(isAdminChanging, confirm);
                RaiseRequestShowMessageBox(message, MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }

            // Reached after a success or after the limit was hit, so in both cases the view
            // refreshes and the dialog is asked to close.
            RaisePropertyChanged("AreSecurityKeysPasswordsSet");
            RaisePropertyChanged("IncorrectPasswordAttempts");
            RaisePropertyChanged("HasSecurityKeys");
            RaiseRequestCloseSecurityKeysPasswordsDialog();
        }

        /// <summary>
        /// Copying always enables create. Otherwise it needs no errors and no passwords set yet,
        /// plus either importing or no keys on the dongle. Example: a dongle that has keys but no
        /// passwords allows create only when importing.
        /// </summary>
        private bool OnCanCreate(object obj)
        {
            bool canCreate = false;

            if (isCopying)
            {
                canCreate = true;
            }
            else if (!HasErrors && !licenseViewModel.AreSecurityKeysPasswordsSet)
            {
                if (isImporting || !licenseViewModel.HasSecurityKeys)
                {
                    canCreate = true;
                }
            }

            return canCreate;
        }

        /// <summary>
        /// Outside copying, this marks the admin as authenticated and puts both new passwords on
        /// the license object. HasChanges is raised for whatever is listening for it. The dialog is
        /// asked to close in both cases.
        /// </summary>
        private void OnCreate(object obj)
        {
            if (!isCopying)
            {
                licenseViewModel.License.IsSecurityKeysAdminAuthenticated = true;
                licenseViewModel.License.SecurityKeysAdminPassword = AdminPassword;
                licenseViewModel.License.SecurityKeysUserPassword = UserPassword;
                RaisePropertyChanged("AreSecurityKeysPasswordsSet");
                RaisePropertyChanged("IsSecurityKeysAdminAuthenticated");
                RaisePropertyChanged("HasChanges");
            }

            RaiseRequestCloseSecurityKeysPasswordsDialog();
        }

        /// <summary>
        /// Each raise helper checks for subscribers first, so with no view attached nothing
        /// happens.
        /// </summary>
        private void RaiseRequestCancelSecurityKeysPasswordsDialog()
        {
            if (RequestCancelSecurityKeysPasswordsDialog != null)
            {
                RequestCancelSecurityKeysPasswordsDialog(this, EventArgs.Empty);
            }
        }

        private void RaiseRequestCloseSecurityKeysPasswordsDialog()
        {
            if (RequestCloseSecurityKeysPasswordsDialog != null)
            {
                RequestCloseSecurityKeysPasswordsDialog(this, EventArgs.Empty);
            }
        }

        private void RaiseRequestPerformChange()
        {
            if (RequestPerformChange != null)
            {
                RequestPerformChange(this, EventArgs.Empty);
            }
        }

        private void RaiseRequestPerformCreate()
        {
            if (RequestPerformCreate != null)
            {
                RequestPerformCreate(this, EventArgs.Empty);
            }
        }

        private void RaiseRequestFocusChangePasswordCurrentAdminPassword()
        {
            if (RequestFocusChangePasswordCurrentAdminPassword != null)
            {
                RequestFocusChangePasswordCurrentAdminPassword(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// In every mode, all four new-password fields must be free of errors. Admin change also
        /// needs no CurrentAdminPassword error and non-blank current, new and confirm admin values.
        /// User change needs non-blank user and confirm values. Create needs all four non-blank.
        /// Whitespace alone counts as blank.
        /// </summary>
        private void ValidatePasswords()
        {
            bool passwordsOkay = false;
            passwordsOkay = !HasError("AdminPassword") && !HasError("AdminPasswordConfirm") && !HasError("UserPassword") && !HasError("UserPasswordConfirm");

            if (isAdminChanging)
            {
                passwordsOkay = passwordsOkay && !HasError("CurrentAdminPassword") && !string.IsNullOrWhiteSpace(currentAdminPassword) && !string.IsNullOrWhiteSpace(adminPassword) && !string.IsNullOrWhiteSpace(adminPasswordConfirm);
            }
            else if (isUserChanging)
            {
                passwordsOkay = passwordsOkay && !string.IsNullOrWhiteSpace(userPassword) && !string.IsNullOrWhiteSpace(userPasswordConfirm);
            }
            else
            {
                passwordsOkay = passwordsOkay && !string.IsNullOrWhiteSpace(adminPassword) && !string.IsNullOrWhiteSpace(adminPasswordConfirm) && !string.IsNullOrWhiteSpace(userPassword) && !string.IsNullOrWhiteSpace(userPasswordConfirm);
            }

            // The field is set directly and the change is raised once, so the result is not routed
            // through the property's setter.
            arePasswordsValid = passwordsOkay;
            RaisePropertyChanged("ArePasswordsValid");
        }

        #endregion

        #region Private State

        /// <summary>
        /// The number of wrong attempts allowed. In admin change mode, reaching it erases the
        /// dongle's security keys.
        /// </summary>
        private const byte MaxIncorrectPasswordAttempts = 10;

        private Dispatcher dispatcher;
        /// <summary>
        /// The dongle being edited. Its License holds the attempt counters, the authentication
        /// state and the password values.
        /// </summary>
        private LicenseViewModel licenseViewModel;
        private ICommand createSecurityKeysPasswords;
        private ICommand changeSecurityKeysPasswords;

        private bool disposed;
        private bool isAdminVisible;
        private bool isAdminChanging;
        private bool isUserChanging;
        private bool isCreateButtonEnabled;
        private bool isUserVisible;
        private bool isImporting;
        private bool isCopying;
        private bool arePasswordsValid;

        private string adminPassword;
        private string adminPasswordConfirm;
        private string createSecurityKeyTitle;
        private string currentAdminPassword;
        private string currentUserPassword;
        private string passwordType;
        private string userPassword;
        private string userPasswordConfirm;
        private string windowTitle;

        #endregion
    }
}
