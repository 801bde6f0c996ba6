/*
 * Backs a dialog for copying one source dongle's settings onto a chosen set of destination
 * licenses. The constructor fills the destination list and two yes/no option lists, and preselects
 * the password and security-key answers from the source dongle. The Password and PasswordConfirm
 * setters check each other through the base class's error store. CopyCommand is enabled only when
 * rows are selected and, if a password is wanted, both fields are filled with no errors. Running
 * the command stores a copy of the selected rows and raises RequestPerformCopy;
 * CreateCopyDonglesProgressViewModel then passes that copy and the chosen options on, so OnCopy
 * must run first.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using System.Windows.Threading;
using TORLELINComponent;

namespace ZenmeLix.ViewModels
{
    public sealed class CopyDonglesViewModel : ViewModel
    {
        private Dispatcher dispatcher;
        private ILicense sourceDongle;
        private ObservableCollection<LicenseViewModel> destinationDongles;
        private ObservableCollection<YesNoViewModel> passwordOptions;
        private ObservableCollection<YesNoViewModel> securityKeysOptions;

        private ICommand copyCommand;
        /// <summary>
        /// Null until OnCopy stores the selection, so CreateCopyDonglesProgressViewModel passes
        /// null if it is called earlier.
        /// </summary>
        private IList<LicenseViewModel> chosenDongles;
        private YesNoViewModel selectedPasswordOption;
        private string password;
        private string passwordConfirm;
        private YesNoViewModel selectedSecurityKeyOption;

        public CopyDonglesViewModel(Dispatcher dispatcher, ILicense sourceDongle, IList<LicenseViewModel> licensesWithTheSameWacnSystemIdPairs)
        {
            this.dispatcher = dispatcher;
            this.sourceDongle = sourceDongle;

            destinationDongles = new ObservableCollection<LicenseViewModel>(licensesWithTheSameWacnSystemIdPairs);
            passwordOptions = new ObservableCollection<YesNoViewModel>();
            // The same Yes and No instances are added to both option lists below, so the
            // preselected values match list items by reference in either list.
            YesNoViewModel passwordOptionYes = new YesNoViewModel(StringsResource.res_Yes, true);
            passwordOptions.Add(passwordOptionYes );
            YesNoViewModel passwordOptionNo = new YesNoViewModel(StringsResource.res_No, false);
            passwordOptions.Add(passwordOptionNo);

            securityKeysOptions = new ObservableCollection<YesNoViewModel>();
            securityKeysOptions.Add(passwordOptionYes);
            securityKeysOptions.Add(passwordOptionNo);

            // The fields are set directly here, so the SelectedPasswordOption setter, which
            // empties the password fields, does not run during construction.
            selectedPasswordOption = sourceDongle.IsPasswordProtected ? passwordOptionYes : passwordOptionNo;
            selectedSecurityKeyOption = sourceDongle.HasSecurityKeys ? passwordOptionYes : passwordOptionNo;
        }

        public CopyDonglesProgressViewModel CreateCopyDonglesProgressViewModel()
        {
            return new CopyDonglesProgressViewModel(dispatcher, sourceDongle, chosenDongles, IsPasswordProtected, Password, CopySecurityKeys);
        }

        public ObservableCollection<LicenseViewModel> DestinationDongles
        {
            get { return destinationDongles; }
        }

        public bool IsPasswordProtected
        {
            get
            {
                // Reports false while no password option is selected.
                bool result = false;
                if (SelectedPasswordOption != null)
                {
                    result = SelectedPasswordOption.Value;
                }
                return result;
            }
        }

        public bool CopySecurityKeys
        {
            get { return selectedSecurityKeyOption.Value; }
        }

        public bool HasSecurityKeys
        {
            get { return sourceDongle.HasSecurityKeys; }
        }
        
        public ICommand CopyCommand
        {
            get
            {
                if (copyCommand == null)
                {
                    copyCommand = new RelayCommand(OnCopy, OnCanCopy);
                }
                return copyCommand;
            }
        }

        /// <summary>
        /// The command parameter is expected to be the selected items; anything that is not a
        /// non-empty IList disables copying. With the Yes password option, HasErrors from the base
        /// class and both text fields must all pass, so a mismatch or an invalid password keeps the
        /// command disabled.
        /// </summary>
        private bool OnCanCopy(object obj)
        {
            bool result = false;
            System.Collections.IList selectedItemsList = obj as System.Collections.IList;
            if (selectedItemsList != null && selectedItemsList.Count > 0)
            {
                if (this.SelectedPasswordOption.Value)
                {
                    result = !this.HasErrors && !string.IsNullOrEmpty(this.Password) && !string.IsNullOrEmpty(this.PasswordConfirm);
                }
                else
                {
                    result = true;
                }
            }
            return result;
        }

        private void OnCopy(object obj)
        {
            // Only a non-empty IList parameter triggers the copy; otherwise nothing is stored and
            // no event is raised.
            System.Collections.IList selectedItemsList = obj as System.Collections.IList;
            if (selectedItemsList != null && selectedItemsList.Count > 0)
            {
                SetChosenDongles(selectedItemsList);
                RaiseRequestPerformCopy();
            }
        }

        public string Password
        {
            get { return password; }
            set
            {
                password = value;
                // A valid value clears this field's error. If it equals the confirmation, the
                // confirmation's error is also cleared and its binding refreshed; if both are
                // non-empty but differ, this field carries the mismatch error. An invalid
                // non-empty value gets the invalid-password error, and an empty value clears the
                // error. Example: confirmation "abc" is already typed and "abd" passes validation,
                // which leaves a mismatch error on Password.
                bool passwordIsValid = PasswordViewModel.ValidatePassword(password);
                if (passwordIsValid)
                {
                    this.ClearError("Password");
                    if (password == passwordConfirm)
                    {
                        this.ClearError("PasswordConfirm");
                        this.RaisePropertyChanged("PasswordConfirm");
                    }
                    else if (!string.IsNullOrEmpty(password) && !string.IsNullOrEmpty(passwordConfirm))
                    {
                        this.SetError("Password", StringsResource.res_ThePasswordsDoNotMatch);
                    }
                }
                else if (!string.IsNullOrEmpty(password))
                {
                    this.SetError("Password", StringsResource.res_InvalidPassword);
                }
                else
                {
                    this.ClearError("Password");
                }
                this.RaisePropertyChanged("Password");
            }
        }

        public string PasswordConfirm
        {
            get { return passwordConfirm; }
            set
            {
                passwordConfirm = value;
                // Validity is judged on the main password, not on the confirmation text, so with
                // an invalid main password any non-empty confirmation gets the invalid-password
                // error. Matching text clears the Password error and re-raises its change
                // notification, so the binding re-reads the errors for both fields.
                bool passwordIsValid = PasswordViewModel.ValidatePassword(password);
                if (passwordIsValid)
                {
                    this.ClearError("PasswordConfirm");
                    if (password == passwordConfirm)
                    {
                        this.ClearError("Password");
                        this.RaisePropertyChanged("Password");
                    }
                    else if (!string.IsNullOrEmpty(password) && !string.IsNullOrEmpty(passwordConfirm))
                    {
                        this.SetError("PasswordConfirm", StringsResource.res_ThePasswordsDoNotMatch);
                    }
                }
                else if (!string.IsNullOrEmpty(passwordConfirm))
                {
                    this.SetError("PasswordConfirm", StringsResource.res_InvalidPassword);
                }
                else
                {
                    this.ClearError("PasswordConfirm");
                }
                this.RaisePropertyChanged("PasswordConfirm");
            }
        }

        public ObservableCollection<YesNoViewModel> PasswordOptions
        {
            get { return passwordOptions; }
        }

        public ObservableCollection<YesNoViewModel> SecurityKeyOptions
        {
            get { return securityKeysOptions; }
        }

        public event EventHandler RequestPerformCopy;

        private void RaiseRequestPerformCopy()
        {
            if (RequestPerformCopy != null)
            {
                RequestPerformCopy(this, EventArgs.Empty);
            }
        }

        public YesNoViewModel SelectedPasswordOption
        {
            get { return selectedPasswordOption; }
            set
            {
                selectedPasswordOption = value;
                // Choosing No empties both fields. The chained assignment sets PasswordConfirm
                // first and then Password; traced through both setters, both errors end up cleared
                // whether or not an empty string passes validation.
                if (selectedPasswordOption != null && !selectedPasswordOption.Value)
                {
                    Password = PasswordConfirm = string.Empty;
                }
                this.RaisePropertyChanged("SelectedPasswordOption");
                // IsPasswordProtected is computed from this option, so its notification is raised
                // here too.
                this.RaisePropertyChanged("IsPasswordProtected");
            }
        }

        public YesNoViewModel SelectedSecurityKeyOption
        {
            get { return selectedSecurityKeyOption; }
            set
            {
                selectedSecurityKeyOption = value;
                this.RaisePropertyChanged("SelectedSecurityKeyOption");
            }
        }

        private void SetChosenDongles(System.Collections.IList chosenDongles)
        {
            // Cast throws if any selected item is not a LicenseViewModel; ToList copies the items
            // so later selection changes don't alter the stored list.
            this.chosenDongles = chosenDongles.Cast<LicenseViewModel>().ToList();
        }
    }
}
