/*
 * Backs the security device tab. It opens a smart card, authenticates the user with the entered
 * password, and imports the security keys stored on the card into the wrapped license.
 * OnEnterPasswordOK runs the steps in a fixed order: initialize, authenticate, read keys. Each
 * later step runs only if the earlier ones succeeded, and every failure is reported through a
 * message box request. ReadSecurityKeys adds each key to both the license view model's
 * SecurityKeys and the underlying License's SecurityKeys, keeping the two lists in step.
 * ValidatePassword and its regex form a separate static helper for password strength.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Input;

using TORLELINComponent;
using TinyLogLib;
using SecurityDevice;

namespace ZenmeLix.ViewModels
{
    //Viewmodel to handle the Security device tab.
    public sealed class SecurityDeviceViewModel : ViewModel
    {
        /// <summary>
        /// Holds a device only while OnEnterPasswordOK runs; it is created at the start of the
        /// handler and closed and set to null at the end.
        /// </summary>
        private ISecurityDeviceInterface securityDevice = null;
        private LicenseViewModel license = null;
        private string password;
        private ICommand enterPasswordOKCommand;

        #region Constructor
        public SecurityDeviceViewModel(LicenseViewModel license)
        {
            this.license = license;
        }
        #endregion Constructor

        /// <summary>
        /// Both authenticating flags always return true.
        /// </summary>
        public bool IsAuthenticating
        {
            get { return true; }
        }

        public bool IsSecurityDeviceAuthenticating
        {
            get { return true; }
        }

        public string EnterPasswordText
        {
            get { return StringsResource.res_EnterPasswordSecurityDevice; }
        }

        public string Password
        {
            get { return password; }
            set { password = value; }
        }

        public ICommand EnterPasswordOKCommand
        {
            get
            {
                // The command is created on first access and reused after that, so bindings always
                // get the same instance.
                if (enterPasswordOKCommand == null)
                {
                    enterPasswordOKCommand = new RelayCommand(OnEnterPasswordOK, OnCanEnterPasswordOK);
                }
                return enterPasswordOKCommand;
            }
        }

        /// <summary>
        /// Always returns true, so the OK command is never disabled by this check, even when
        /// Password is null or empty.
        /// </summary>
        private bool OnCanEnterPasswordOK(object obj)
        {
            bool retVal = true;

            return retVal;
        }

        private long securityDeviceIdentifier1 = 2319424452257927248L;
        private long securityDeviceIdentifier2 = 290777948938766850L;

        /// <summary>
        /// Handles the OK button of the password dialog; retval carries success from one stage to
        /// the next, so a failure in any stage skips the stages after it.
        /// </summary>
        private void OnEnterPasswordOK(object obj)
        {
            bool retval = false;

            string passwordName = "SSKValues";

            // A new SmartCard is created on each OK press, replacing any earlier reference.
            securityDevice = new SmartCard();

            try
            {
                // The two identifiers are combined with bitwise OR into one 64-bit value.
                long combinedDeviceIdentifiers = securityDeviceIdentifier1 | securityDeviceIdentifier2;

                StringBuilder sb = new StringBuilder();
                // BitConverter gives the eight bytes in the machine's byte order, and each byte
                // becomes one char, so the string passed to InitializeDevice is always eight
                // characters long.
                byte[] byteValues = BitConverter.GetBytes(combinedDeviceIdentifiers);
                foreach (byte value in byteValues)
                    sb.Append(Convert.ToChar(value, CultureInfo.InvariantCulture));

                // Any exception from creating the string or initializing the device is reported as
                // no valid security device found, and retval stays false.
                securityDevice.InitializeDevice(sb.ToString(), false);
                retval = true;
            }
            catch (Exception)
            {
                RaiseRequestShowMessageBox(StringsResource.res_NoValidSecurityDeviceFound, MessageBoxButton.OK, MessageBoxImage.Warning);
            }

            if (retval)
            {
                try
                {
                    // The password is passed as entered, with no ValidatePassword check; a throw
                    // here is reported as a wrong password or failed authentication.
                    securityDevice.AuthenticateUser("SSK", passwordName, password, true);
                }
                catch (Exception)
                {
                    RaiseRequestShowMessageBox(StringsResource.res_ThePasswordIsIncorrectOrAuthFailed, MessageBoxButton.OK, MessageBoxImage.Warning);
                    retval = false;
                }
            }

            if (retval)
            {
                try
                {
                    // A false result means no key was added or overwritten, including when the
                    // device holds no keys or the user declined every overwrite.
                    if (!ReadSecurityKeys())
                    {
                        RaiseRequestShowMessageBox(StringsResource.res_UnableToImportSecurityKeys, MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                    else
                    {
                        // The dialog is closed only on success; after a failure it stays open so
                        // the user can try again.
                        license.Refresh();
                        RaisePropertyChanged(@"SecurityKeysCountMessage");
                        RaiseRequestCloseEnterPasswordDialog();
                    }
                }
                catch (Exception ex)
                {
                    RaiseRequestShowMessageBox(StringsResource.res_UnableToReadTheSecurityKeys, MessageBoxButton.OK, MessageBoxImage.Warning);
                    TinyLog.Singleton.LogError(string.Format(StringsResource.res_UnableToReadTheSecurityKeysException, ex.Message));
                }
            }

            // Runs after every path, including failed initialization.
            securityDevice.Close();
            securityDevice = null;
        }

        /// <summary>
        /// Reads every key from the open, authenticated device and merges them into the license; it
        /// returns true only if at least one key was added or overwritten.
        /// </summary>
        private bool ReadSecurityKeys()
        {
            short count = 0;
            string description = string.Empty;
            long value = 0;
            IList<ISecurityKey> securityKeys = new List<ISecurityKey>();
            bool retVal = false;
            ISecurityKey securityKey = null;

            try
            {
                // Values are read by index from 0 up to the count the device reports, and each
                // description and value pair becomes one SecurityKey.
                securityDevice.get_ValueCount(out count);
                for (short i = 0; i < count; i++)
                {
                    securityDevice.get_SSKDescription(i, out description);
                    securityDevice.get_SSKValue(i, out value);

                    securityKey = new SecurityKey(description, value);
                    securityKeys.Add(securityKey);
                }
            }
            catch (Exception ex)
            {
                TinyLog.Singleton.LogError(string.Format(StringsResource.res_UnableToReadKeysFromTheSecurityDeviceException, ex.Message));
                // Resetting the count on any read error makes the merge below skip the whole
                // batch, including keys read before the error.
                count = 0;
            }

            // The merge works on the collected list, not on count, so it runs only when the device
            // reported keys and reading all of them succeeded.
            if (count > 0)
            {
                // The user is asked at most until they answer Yes; after that every later
                // duplicate is overwritten without asking, while each No leaves that key unchanged
                // and asks again at the next duplicate.
                bool overwrite = false;
                bool overwriteWithoutAsking = false;

                foreach (ISecurityKey ssk in securityKeys)
                {
                    // The limit is checked against the current list before each key, so with 15
                    // keys already present and 3 on the card, one is added and the rest trigger
                    // the warning below.
                    if (license.SecurityKeys.Count < SecurityKeyViewModel.MaxNumberOfSecurityKeys)
                    {
                        string keyName = ssk.Name;

                        // Names are matched with a culture-aware, case-sensitive comparison.
                        SecurityKeyViewModel sskVM = license.SecurityKeys.FirstOrDefault(x => string.Compare(x.Name, keyName, StringComparison.CurrentCulture) == 0);
                        if (sskVM != null) // The security key is already present, so ask for it to be overwriten
                        {
                            if ((!overwriteWithoutAsking) && (RaiseRequestShowMessageBox(StringsResource.res_SomeOfTheKeysAreAlreadyPresentDoYouWishToOverwrite, MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes))
                            {
                                overwriteWithoutAsking = true;
                                overwrite = true;
                            }

                            // A replacement removes the old entry and adds the new one to the end
                            // of the list, so the overwritten key changes position.
                            if (overwrite)
                            {
                                // Remove both the security key view model and its associated security key from the license.
                                SecurityKeyViewModel sskToRemove = license.SecurityKeys.FirstOrDefault(x => string.Compare(x.Name, keyName, StringComparison.CurrentCulture) == 0);
                                license.SecurityKeys.Remove(sskToRemove);
                                license.SecurityKeys.Add(new SecurityKeyViewModel(ssk));
                                // The same removal and add are repeated on the License's own list
                                // so it matches the view model list.
                                ISecurityKey securityKeyToRemove = license.License.SecurityKeys.FirstOrDefault(x => string.Compare(x.Name, keyName, StringComparison.CurrentCulture) == 0);
                                license.License.SecurityKeys.Remove(securityKeyToRemove);
                                license.License.SecurityKeys.Add(ssk);
                                retVal = true;
                            }
                        }
                        else
                        {
                            // A key with a new name is added to both lists.
                            license.SecurityKeys.Add(new SecurityKeyViewModel(ssk));
                            license.License.SecurityKeys.Add(ssk);
                            retVal = true;
                        }
                    }
                    else
                    {
                        // Stops at the first key over the limit, so the warning is shown once and
                        // the remaining keys are dropped.
                        RaiseRequestShowMessageBox(string.Format(StringsResource.res_KeysExceedingInNumberHaveNotBeenAdded, SecurityKeyViewModel.MaxNumberOfSecurityKeys), MessageBoxButton.OK, MessageBoxImage.Warning);
                        break;
                    }
                }
            }

            return retVal;
        }

        public void RaiseRequestCloseEnterPasswordDialog()
        {
            if (RequestCloseEnterPasswordDialog != null)
            {
                RequestCloseEnterPasswordDialog(this, EventArgs.Empty);
            }
        }

        #region Events
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "We want the user to only be able to add a list of DongleViewModel objects.")]
        public event EventHandler RequestCloseEnterPasswordDialog;
        #endregion Events

        #region Helpers
        /// <summary>
        /// Returns false for null or empty input without running the regex; otherwise returns
        /// whether the whole string matches the expression below.
        /// </summary>
        internal static bool ValidatePassword(string sPassword)
        {
            bool retVal = false;

            if (!string.IsNullOrEmpty(sPassword))
            {
                Match m = passwordExpression.Match(sPassword);
                retVal = m.Success;
            }

            return retVal;
        }
        #endregion Helpers


        public string WindowTitle
        {
            get { return StringsResource.res_PasswordWindowTitle2; }
        }

        public string WindowHelpTopic
        {
            get
            {
                string helpTopic = string.Empty;
                // The help topic is always the fixed string Set Password; the empty string
                // assigned before it is overwritten.
                helpTopic = "Set Password";
                return helpTopic;

            }
        }

        /// <summary>
        /// Requires 8 to 127 characters and at least three of four classes: digit, uppercase,
        /// lowercase and a character that is not a letter or digit. For example abcdEFG1 passes,
        /// but abcdefg1 fails because it has only two classes. Singleline lets the dot match
        /// newlines.
        /// </summary>
        private static Regex passwordExpression = new Regex(@"(?=^.{8,127}$)((?=.*\d)(?=.*[A-Z])(?=.*[a-z])|(?=.*\d)(?=.*[^A-Za-z0-9])(?=.*[a-z])|(?=.*[^A-Za-z0-9])(?=.*[A-Z])(?=.*[a-z])|(?=.*\d)(?=.*[A-Z])(?=.*[^A-Za-z0-9]))^.*", RegexOptions.Singleline);
    }
}
