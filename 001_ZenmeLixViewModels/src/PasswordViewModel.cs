/*
 * Drives the password dialogs for one license: entering a password, setting a first password,
 * authenticating as security-keys administrator, and changing or removing a password. The view
 * binds to the properties, whose setters validate input and raise PropertyChanged, and invokes two
 * relay commands whose can-execute checks gate the OK buttons. The handlers call the
 * LicenseViewModel to authenticate, save to the dongle and count failed attempts. They reach the
 * view only through events that ask it to close a dialog, move focus or show a message box.
 */
using System;
using System.Windows.Input;
using System.Text.RegularExpressions;
using TinyLogLib;
using TORLELINComponent;
using System.Globalization;
using System.Windows;
using ZenmeLix;
namespace ZenmeLix.ViewModels
{
	public sealed class PasswordViewModel : ViewModel
	{		
		/// <summary>
		/// Limit shown in IncorrectPasswordAttempts and used to erase the security keys after that
		/// many wrong administrator passwords; lockout for ordinary passwords is read from
		/// license.IsLocked instead.
		/// </summary>
		private const Byte MaxIncorrectPasswordAttempts = 10;

		#region Fields

		/// <summary>
		/// License this dialog acts on; every check, authentication and save goes through it, and
		/// the constructor subscribes to its collection events.
		/// </summary>
		LicenseViewModel license;
		
		// Change password properties
		Boolean isChangePassword;
		/// <summary>
		/// Radio-button selection for the configure dialog; isChangePassword starts true, and
		/// OnConfigurePasswordOK acts on change first, then remove.
		/// </summary>
		Boolean isRemovePassword;
		String currentPassword;
		String password;
		String confirmPassword;		
		/// <summary>
		/// Current password typed on the remove side, kept apart from currentPassword so each
		/// option has its own box; OnConfigurePasswordOK verifies this one when removing.
		/// </summary>
		String removePasswordCurrentPassword;

		// Configure password actions
	
		PasswordViewModelMode viewModelMode;
		/// <summary>
		/// Both commands are created lazily on first read and then reused, so the view binds to one
		/// instance each.
		/// </summary>
		ICommand configurePasswordOKCommand;		
		ICommand enterPasswordOKCommand;		

		#endregion

		#region Events

		/// <summary>
		/// The view subscribes to these to close dialogs and move focus; the view model itself
		/// holds no reference to the view.
		/// </summary>
		public event EventHandler RequestCloseConfigurePasswordDialog;
		public event EventHandler RequestCloseEnterPasswordDialog;
		public event EventHandler RequestFocusChangePasswordCurrentPassword;
		public event EventHandler RequestFocusRemovePasswordCurrentPassword;
		public event EventHandler RequestFocusPassword;

		#endregion

		#region Constructor

		/// <summary>
		/// Initializes an instance of PasswordViewModel.
		/// </summary>
		/// <param name="license">License to be acted upon.</param>
		/// <param name="viewModelMode">View model mode.</param>
		public PasswordViewModel(LicenseViewModel license, PasswordViewModelMode viewModelMode)
		{
			// The mode picks which flow OnEnterPasswordOK and the text properties follow; it is
			// assigned only here.
			this.license = license;
			this.viewModelMode = viewModelMode;

			// Event registration

			this.license.LicensesCollectionLicenseRemoved += new System.EventHandler<LicenseEventArgs>(license_LicensesCollectionLicenseRemoved);
			this.license.LicensesCollectionLicenseAdded += new EventHandler<LicenseEventArgs>(license_LicensesCollectionLicenseAdded);
			// Starts with the change option selected so the configure dialog opens in change mode.
			this.isChangePassword = true;
		}

		#endregion

		#region Public Properties

		public String ConfirmPassword
		{
			get { return this.confirmPassword; }
			set
			{
				this.confirmPassword = value;
				// Format is checked first, and a mismatch is only reported once both boxes are
				// non-empty. Example: with Password 'Abcdefg1', typing 'Abcdefg2' sets a mismatch
				// error here, while typing 'Abcdefg1' clears the errors on both fields and
				// re-raises Password so its display refreshes.
				if (PasswordViewModel.ValidatePassword(this.confirmPassword))
				{
					this.ClearError("ConfirmPassword");
					if (this.confirmPassword == this.password)
					{
						this.ClearError("Password");
						this.RaisePropertyChanged("Password");
					}
					else if (!String.IsNullOrEmpty(this.password) && !String.IsNullOrEmpty(this.confirmPassword))
					{
						this.SetError("ConfirmPassword", "The passwords entered do not match");
					}
				}
				else if (!String.IsNullOrEmpty(this.confirmPassword))
				{
					this.SetError("ConfirmPassword", "Invalid password");

				}
				else
				{
					this.ClearError("ConfirmPassword");
				}
				this.RaisePropertyChanged("ConfirmPassword");
			}
		}

		public String IncorrectPasswordAttempts
		{
			get
			{
				// Shows the counter for the active flow as ' n / 10'; three wrong administrator
				// passwords give ' 3 / 10', with the leading space kept.
				Byte incorrectPasswordAttempts = license.IncorrectPasswordAttempts;
				if (viewModelMode == PasswordViewModelMode.EnterSecurityKeyAdminDialog)
				{
					incorrectPasswordAttempts = license.IncorrectSecurityKeysAdminPasswordAttempts;
				}
				return String.Format(" {0} / {1}", incorrectPasswordAttempts, MaxIncorrectPasswordAttempts);
			}
		}

		private void license_LicensesCollectionLicenseRemoved(object sender, LicenseEventArgs e) 
		{ 
			// If the license shown here was removed, both close requests go out, whichever dialog
			// is open.
			if (e.License.Id == this.license.Id)
			{
				this.RaiseRequestCloseEnterPasswordDialog();
				this.RaiseRequestCloseConfigurePasswordDialog();
			}
			else if (e.License.LicenseType == LicenseType.Master && this.license.IsDistribution && !this.license.IsCompatibleMasterAvailable)
			{
				// Allow to set password only if authenticated as admin.
				if (!this.license.IsAuthenticated)
				{
					// Close the dialog only if the license became non-protected
					// because change password dialog is never shown when the license
					// is non-protected.
					this.RaiseRequestCloseConfigurePasswordDialog();
				}
				else
				{
					// Still authenticated, so the dialog stays open and only the radio button is
					// re-queried; its getter forces change mode when no compatible master remains.
					this.RaisePropertyChanged("IsRemovePasswordRadioButtonAllowed");
				}
			}
		}

		private void license_LicensesCollectionLicenseAdded(object sender, LicenseEventArgs e)
		{
			// Check if a master was added to support an orphan distribution license,
			// so that radio buttons can be enabled/disabled.
			if (e.License.LicenseType == LicenseType.Master &&
                this.license.IsDistribution && this.license.IsCompatibleMasterAvailable)
			{
				// A distribution license that now has a compatible master needs no current
				// password, so the box enable and visibility bindings are refreshed.
				this.RaisePropertyChanged("IsRemovePasswordRadioButtonAllowed");
				this.RaisePropertyChanged("IsCurrentPasswordBoxEnabled");
				this.RaisePropertyChanged("IsRemovePasswordCurrentPasswordBoxVisible");
			}
		}

		public String Password
		{
			get { return this.password; }
			set
			{
				this.password = value;
				// Format and match rules apply only while a new password is being chosen; when
				// authenticating, the entry is stored as typed so any string can be tried.
				if (this.viewModelMode == PasswordViewModelMode.ConfigureDialog || (this.viewModelMode == PasswordViewModelMode.EnterDialog && this.IsSettingPassword))
				{
                    if (PasswordViewModel.ValidatePassword(this.password))
					{
						this.ClearError("Password");
						if (this.password == this.confirmPassword)
						{
							this.ClearError("ConfirmPassword");
							this.RaisePropertyChanged("ConfirmPassword");
						}
						else if (!String.IsNullOrEmpty(password) && !String.IsNullOrEmpty(this.confirmPassword))
						{
							this.SetError("Password", "The passwords entered do not match");
						}
					}
                    else if (!String.IsNullOrEmpty(this.password))
					{
						this.SetError("Password", "Invalid password");
					}
					else
					{
						this.ClearError("Password");
					}
				}
				// PropertyChanged is raised in every mode, after any error update.
				this.RaisePropertyChanged("Password");
			}
		}

		/// <summary>
		/// Null or empty input is rejected before the regex runs; otherwise the result is whether
		/// passwordExpression matches.
		/// </summary>
		internal static Boolean ValidatePassword(String sPassword)
		{
			Boolean sucess = false;
			if (!String.IsNullOrEmpty(sPassword))
			{
				Match m = passwordExpression.Match(sPassword);
                sucess = m.Success;
			}
			return sucess;
		}

		/// <summary>
		/// Gets the message that appears in the enter password dialog.
		/// </summary>
		public String EnterPasswordText
		{
			get
			{
				// Checks run in priority order, so administrator mode wins over the protection
				// state. IsSettingPassword and IsAuthenticating are opposite readings of
				// IsPasswordProtected, so one of them holds on any single read.
				if (this.IsAuthenticatingSecurityKeysAdmin)
				{
					return StringsResource.res_EnterPasswordSecurityKeys;
				}
				else if (this.IsSettingPassword)
				{
					return StringsResource.res_EnterPasswordAPassword;
				}
				else if (this.IsAuthenticating)
				{
					return StringsResource.res_EnterPasswordThePassword;
				}
				return String.Empty;
			}
		}

		public String PasswordRules
		{
			get { return StringsResource.res_PasswordRules; }
		}

		/// <summary>
		/// Gets a Boolean value that indicates if the dialog is 
		/// authenticating for password access.
		/// </summary>
		public Boolean IsAuthenticating
		{
			get
			{
				return this.license.IsPasswordProtected;
			}
		}

		public Boolean IsAuthenticatingSecurityKeysAdmin
		{
			get { return this.viewModelMode == PasswordViewModelMode.EnterSecurityKeyAdminDialog; }
		}

		#endregion

		#region EnterPasswordOK Command

		/// <summary>
		/// Gets the EnterPasswordOKCommand command.
		/// </summary>
		public ICommand EnterPasswordOKCommand
		{
			get
			{
				if (this.enterPasswordOKCommand == null)
				{
					this.enterPasswordOKCommand = new RelayCommand(OnEnterPasswordOK, OnCanEnterPasswordOK);
				}
				return this.enterPasswordOKCommand;				
			}
		}

		private Boolean OnCanEnterPasswordOK(object obj)
		{
			// Only the set-password path can disable OK: it needs no validation errors and both
			// boxes filled. Both kinds of authentication stay enabled so wrong attempts get
			// counted.
			Boolean canExecute = true;
			if (this.IsAuthenticatingSecurityKeysAdmin)
			{
				canExecute = true;
			}
			else if (this.IsSettingPassword)
			{
				if (this.HasErrors || 
					String.IsNullOrEmpty(this.password) || 
					String.IsNullOrEmpty(this.confirmPassword))
				{
					canExecute = false;
				}
			}
			else if (this.IsAuthenticating)
			{
				canExecute = true;
			}
			
			return canExecute;
		}

		private void OnEnterPasswordOK(object obj)
		{
			if (this.IsAuthenticatingSecurityKeysAdmin)
			{
				// Snapshot taken after the increment, so the limit check below uses the value that
				// was just saved.
				Byte incorrectSecurityKeysAdminPasswordAttempts = 0;
				if (!license.AuthenticateSecurityKeys(this.password))
				{
					license.IncorrectSecurityKeysAdminPasswordAttempts++;
					incorrectSecurityKeysAdminPasswordAttempts = this.license.IncorrectSecurityKeysAdminPasswordAttempts;
					this.RaisePropertyChanged("IncorrectPasswordAttempts");
					// The save runs right after the increment with a null password argument; if it
					// fails, a message is shown and the dialog closes instead of allowing another
					// try.
					if (!license.SaveSecurityKeysPasswordChanges(true, null))
					{
						String message = String.Format(StringsResource.res_UnableToSaveChangesToDongle_0 + " " + StringsResource.res_UnableToAuthenticateDongle, license.Id);
						this.RaiseRequestShowMessageBox(message, MessageBoxButton.OK, MessageBoxImage.Exclamation);
						license.IncorrectSecurityKeysAdminPasswordAttempts++;
						this.RaiseRequestCloseEnterPasswordDialog();
						return;
					}
					// At the limit the security keys are erased; the tenth wrong password makes
					// the snapshot 10, which meets 10. HasSecurityKeys and
					// AreSecurityKeysPasswordsSet are raised for bindings that read them.
					if (incorrectSecurityKeysAdminPasswordAttempts >= MaxIncorrectPasswordAttempts)
					{
						license.EraseSecurityKeys();
						RaisePropertyChanged("HasSecurityKeys");
						RaisePropertyChanged("AreSecurityKeysPasswordsSet");
						this.RaiseRequestShowMessageBox(StringsResource.res_ExceededSecKeysAdminPasswordAttempt, MessageBoxButton.OK, MessageBoxImage.Exclamation);
						this.RaiseRequestCloseEnterPasswordDialog();
						return;
					}
					// Below the limit the password field is blanked and focus returned so the user
					// can try again.
					this.RaiseRequestShowMessageBox(StringsResource.res_SecKeysAdminPasswordIsIncorrect, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    this.password = String.Empty;
					this.RaiseRequestFocusPassword();
					return;
				}
				// Correct password: the counter is reset before saving, and this save passes the
				// password rather than the null used on failure.
				license.SetOriginalLicenseAuthenticateSecurityKeys(this.password, true);
				license.IncorrectSecurityKeysAdminPasswordAttempts = 0;
				if (!license.SaveSecurityKeysPasswordChanges(true, password))
				{
					String message = String.Format(StringsResource.res_UnableToSaveChangesToDongle_0, license.Id);
					this.RaiseRequestShowMessageBox(message, MessageBoxButton.OK, MessageBoxImage.Exclamation);
				}
				this.RaiseRequestCloseEnterPasswordDialog();
			}
			else if (this.IsSettingPassword)
			{
				// Passwords are compared again even though the setters already flag mismatches.
				// IsPasswordProtected is set before saving, which flips IsSettingPassword to false
				// and so switches this view model's texts and command path to authentication.
				if (this.password == this.confirmPassword)
				{
					license.IsPasswordProtected = true;
					if (!license.SavePasswordChanges(this.confirmPassword))
					{
						String message = String.Format(StringsResource.res_UnableToSaveChangesToDongle_0 + " " + StringsResource.res_UnableToSetDonglePassword, license.Id);
						this.RaiseRequestShowMessageBox(message, MessageBoxButton.OK, MessageBoxImage.Exclamation);
					}
					else
					{
						// Authentication with the new password happens only after a successful
						// save.
						license.Authenticate(this.confirmPassword);
						license.SetOriginalLicenseAuthenticate(this.confirmPassword);
					}
					this.RaiseRequestCloseEnterPasswordDialog();
				}
				else
				{
					// On mismatch both fields get the error and the dialog stays open; HasErrors
					// keeps OK disabled until a setter clears them.
					this.SetError("Password", StringsResource.res_PasswordsDoNotMatch);
					this.SetError("ConfirmPassword", StringsResource.res_PasswordsDoNotMatch);
				}
			}
			else if (this.IsAuthenticating)
			{				
				// Wrong password: the counter goes up and is saved with a null argument, and
				// lockout is decided by license.IsLocked rather than MaxIncorrectPasswordAttempts.
				if (!license.Authenticate(this.password))
				{
					license.IncorrectPasswordAttempts++;
					this.RaisePropertyChanged("IncorrectPasswordAttempts");
					if (!license.SavePasswordChanges(null))
					{
						String message = String.Format(StringsResource.res_UnableToSaveChangesToDongle_0 + " " + StringsResource.res_UnableToAuthenticateDongle, license.Id);
						this.RaiseRequestShowMessageBox(message, MessageBoxButton.OK, MessageBoxImage.Exclamation);
						license.IncorrectPasswordAttempts++;
						this.RaiseRequestCloseEnterPasswordDialog();
						return;
					}
					// Once the license reports itself locked, the user is told, the dialog closes
					// and license.Refresh runs, so no further attempt is offered.
					if (license.IsLocked)
					{
						this.RaiseRequestShowMessageBox(StringsResource.res_ExceededPasswordAttempt, MessageBoxButton.OK, MessageBoxImage.Exclamation);
						this.RaiseRequestCloseEnterPasswordDialog();
						license.Refresh();
						return;
					}
					this.RaiseRequestShowMessageBox(StringsResource.res_PasswordIsIncorrect, MessageBoxButton.OK, MessageBoxImage.Exclamation);
					this.password = String.Empty;
					this.RaiseRequestFocusPassword();
				}
				else
				{
					// Success path: Authenticate is called again with the same password, the
					// original license is authenticated too, and the counter reset is saved.
					license.Authenticate(password);
					license.SetOriginalLicenseAuthenticate(this.password);
					license.IncorrectPasswordAttempts = 0;
					if (!license.SavePasswordChanges(null))
					{
						String message = String.Format(StringsResource.res_UnableToSaveChangesToDongle_0, license.Id);
						this.RaiseRequestShowMessageBox(message, MessageBoxButton.OK, MessageBoxImage.Exclamation);
					}
					this.RaiseRequestCloseEnterPasswordDialog();
				}
			}
            
		}

		/// <summary>
		/// Gets a Boolean value that indicates if a password is being set.
		/// </summary>
		public Boolean IsSettingPassword
		{
			get
			{
				// True whenever the license has no password, which puts the enter dialog into
				// set-password mode.
				return !this.license.IsPasswordProtected;
			}
		}

		/// <summary>
		/// Tells the host view to close the enter password dialog.
		/// </summary>
		private void RaiseRequestCloseEnterPasswordDialog()
		{
			// Raises with this view model as sender; with no handler attached nothing happens.
			if (this.RequestCloseEnterPasswordDialog != null)
			{
				this.RequestCloseEnterPasswordDialog.Invoke(this, EventArgs.Empty);
			}
		}

		private void RaiseRequestFocusChangePasswordCurrentPassword()
		{
			if (this.RequestFocusChangePasswordCurrentPassword != null)
			{
				this.RequestFocusChangePasswordCurrentPassword.Invoke(this, EventArgs.Empty);
			}
		}

		private void RaiseRequestFocusRemovePasswordCurrentPassword()
		{
			if (this.RequestFocusRemovePasswordCurrentPassword != null)
			{
				this.RequestFocusRemovePasswordCurrentPassword.Invoke(this, EventArgs.Empty);
			}
		}

		private void RaiseRequestFocusPassword()
		{
			if (this.RequestFocusPassword != null)
			{
				this.RequestFocusPassword.Invoke(this, EventArgs.Empty);
			}
		}

		#endregion		

		#region Public Properties

		/// <summary>
		/// Gets the title of the password window.
		/// </summary>
		public String WindowTitle
		{
			get {
                // Administrator and ordinary authentication share the second title; only setting a
                // password uses the first.
                if (this.IsAuthenticatingSecurityKeysAdmin)
                {
                    return StringsResource.res_PasswordWindowTitle2;
                }
                else
                {
				    if (this.IsSettingPassword)
				    {
					    return StringsResource.res_PasswordWindowTitle;
				    }
				    else if (this.IsAuthenticating)
				    {
					    return StringsResource.res_PasswordWindowTitle2;
				    }
                }
				return String.Empty;
			}
		}

		public String WindowHelpTopic
		{
			get
			{
				// Help topics are fixed strings, not resources. Authentication is checked before
				// setting here, the reverse of EnterPasswordText, but only one of the two can
				// hold.
				if (this.IsAuthenticatingSecurityKeysAdmin)
				{
					return "Security Keys Administrator Authentication";
				}
				else if (this.IsAuthenticating)
				{
					return "Dongle Authentication";
				}
				else if (this.IsSettingPassword)
				{
					return "Set Password";
				}
				return String.Empty;
			}
		}

		#endregion

		#region ConfigurePasswordOK Command

		/// <summary>
		/// Gets the ConfigurePasswordOKCommand command.
		/// </summary>
		public ICommand ConfigurePasswordOKCommand
		{
			get
			{
				if (this.configurePasswordOKCommand == null)
				{
					this.configurePasswordOKCommand = new RelayCommand(OnConfigurePasswordOK, OnCanConfigurePasswordOK);
				}
				return this.configurePasswordOKCommand;
			}
		}

		/// <summary>
		/// Gets or sets the current password.
		/// </summary>
		public String CurrentPassword
		{
			get { return this.currentPassword; }
			set
			{
				this.currentPassword = value;
				this.RaisePropertyChanged("CurrentPassword");
			}
		}

		/// <summary>
		/// Gets or sets a Boolean value that indicates if the user wants to change password.
		/// </summary>
		public Boolean IsChangePassword
		{
			get { return this.isChangePassword; }
			set
			{
				this.isChangePassword = value;
				if (this.isChangePassword)
				{
					// Choosing change empties the remove-side current password so a value typed
					// there is not carried over.
					this.RemovePasswordCurrentPassword = String.Empty;
				}
				this.RaisePropertyChanged("IsChangePassword");
				this.RaisePropertyChanged("IsCurrentPasswordBoxEnabled");
			}
		}

		public Boolean IsCurrentPasswordBoxEnabled
		{
			get
			{
				// Enabled only in change mode, and disabled for a distribution license with a
				// compatible master, which needs no current password (see
				// OnCanConfigurePasswordOK).
				Boolean val = false;
				val = this.IsChangePassword;
				if (this.license.IsDistribution && this.license.IsCompatibleMasterAvailable)
				{
					val = false;
				}
				return val;
			}
		} 

		public Boolean IsCompatibleMasterAvailable
		{
			get { return this.license.IsCompatibleMasterAvailable; }
		}

		public Boolean IsDistribution
		{
			get { return this.license.IsDistribution; }
		}

		/// <summary>
		/// Gets or sets a Boolean value that indicates if the user wants to remove password.
		/// </summary>
		public Boolean IsRemovePassword
		{
			get { return this.isRemovePassword; }
			set
			{
				this.isRemovePassword = value;
				if (this.isRemovePassword)
				{
					// Choosing remove empties the change-side boxes through their setters, so
					// validation runs on the empty values and clears the Password and
					// ConfirmPassword errors, keeping HasErrors from blocking OK.
					this.CurrentPassword = String.Empty;
					this.Password = String.Empty;
					this.ConfirmPassword = String.Empty;
				}
				this.RaisePropertyChanged("IsRemovePassword");
				this.RaisePropertyChanged("IsRemovePasswordCurrentPasswordBoxVisible");
			}
		}

		public Boolean IsRemovePasswordCurrentPasswordBoxVisible
		{
			get
			{
				// Hidden for a distribution license with a compatible master, matching the rule
				// that such a license skips the current-password check; a null license leaves it
				// visible.
				Boolean val = true;
				if (this.license != null)
				{
					if (this.license.IsDistribution && this.license.IsCompatibleMasterAvailable)
					{
						val = false;
					}
				}
				return val;
			}
		}

		/// <summary>
		/// Gets a Boolean value if the remove password radio button is allowed.
		/// </summary>
		public Boolean IsRemovePasswordRadioButtonAllowed
		{
			get
			{
				Boolean val = true;
				if (this.license != null)
				{
					// Reading this property has a side effect: for a distribution license with no
					// compatible master it returns false and also sets IsChangePassword to true,
					// which clears the remove-side password and raises change events.
					if (this.license.IsDistribution && !this.license.IsCompatibleMasterAvailable)
					{
						// Do not allow to remove the passowrd because all dependent masters are removed.
						val = false;
						this.IsChangePassword = true;
					}
				}				
				return val;
			}
		}

		private Boolean OnCanConfigurePasswordOK(object obj)
		{
			Boolean canExecute = true;
			// A distribution license with a compatible master counts as dependent and needs no
			// current password. Example: in change mode with currentPassword empty, OK enables for
			// a dependent license once both new boxes are filled, but stays disabled otherwise.
			// Remove mode gives the same exemption for removePasswordCurrentPassword.
			Boolean dependentMastersPresent = this.license.IsDistribution && this.license.IsCompatibleMasterAvailable;

			if (this.HasErrors ||
				(
					(this.isChangePassword && (
													// 1. If it is not dependent, then the user has to specify password.
													(!dependentMastersPresent && String.IsNullOrEmpty(this.currentPassword)) ||

													// 2. A new password and its confirmation are required.
													String.IsNullOrEmpty(this.password) ||
													String.IsNullOrEmpty(this.confirmPassword)
												)
					) ||
					(
							this.isRemovePassword && 
							(
								(!this.license.IsDistribution || !this.license.IsCompatibleMasterAvailable) &&
								String.IsNullOrEmpty(this.removePasswordCurrentPassword)
							)
					)
				)
			)
			{
				canExecute = false;
			}
			return canExecute;
		}

		/// <summary>
		/// Runs in fixed stages: pick the password to verify, refresh from the dongle and stop if
		/// the state no longer allows the change, verify, then apply the change or count the
		/// failure.
		/// </summary>
		private void OnConfigurePasswordOK(object obj)
		{
			// 1. Decide upon which password property to make the
			// verfication.
			String bruteForceVerificationPassword = this.currentPassword;
			// Remove mode verifies the remove-side box instead of the change-side one.
			if (this.isRemovePassword)
			{
				bruteForceVerificationPassword = this.removePasswordCurrentPassword;
			}

			// 2. Stage 1. Refresh prior to saving the changes.
			license.RefreshStateFromDongle();
			// State is re-read from the dongle first so the check and save act on current data; if
			// the change can no longer proceed, the dialog closes, the error is logged and the
			// license refreshed.
			if (!license.CanProceedWithConfigurePassword)
			{
                this.RaiseRequestCloseConfigurePasswordDialog();
				TinyLog.Singleton.LogError(String.Format(CultureInfo.InvariantCulture, "Unable to change password or remove password on dongle {0} because its state has changed.", this.license.Id));
				this.RaiseRequestShowMessageBox("Unable to proceed because the dongle state has changed.", MessageBoxButton.OK, MessageBoxImage.Asterisk);
				this.license.Refresh();
				return;
			}

			// 3. Stage 2: Before changing the password, validate the current password.
			if (license.DoPasswordsMatch(bruteForceVerificationPassword) || 
                (this.license.IsDistribution && this.license.IsCompatibleMasterAvailable))
			{
				// Whenever passwords match, reset the "Incorrect Attempts" 
				this.license.IncorrectPasswordAttempts = 0;

				// Current password is validated.
				if (this.isChangePassword)
				{
					// Repeats the can-execute rules; if they fail here nothing is saved and the
					// dialog stays open without a message.
					if (!HasErrors && !String.IsNullOrEmpty(password) && !String.IsNullOrEmpty(confirmPassword))
					{
						if (!license.SavePasswordChanges(this.confirmPassword))
						{
							String message = String.Format("Unable to save changes to dongle {0}. Unable to change password.", this.license.Id);
							this.RaiseRequestShowMessageBox(message, MessageBoxButton.OK, MessageBoxImage.Exclamation);
						}
						else
						{
							license.Authenticate(this.confirmPassword);
							license.SetOriginalLicenseAuthenticate(this.confirmPassword);
						}
						this.RaiseRequestCloseConfigurePasswordDialog();
					}
				}
				else if (this.isRemovePassword)
				{
					// Protection is cleared before an empty password is saved; on success the
					// license and the original license are authenticated with the empty string.
					this.license.IsPasswordProtected = false;
					if (!this.license.SavePasswordChanges(String.Empty))
					{
						String message = String.Format("Unable to save changes to dongle {0}. Unable to remove password.", this.license.Id);
						this.RaiseRequestShowMessageBox(message, MessageBoxButton.OK, MessageBoxImage.Exclamation);
					}
					else
					{
						license.Authenticate(String.Empty);
						license.SetOriginalLicenseAuthenticate(String.Empty);
					}
					this.RaiseRequestCloseConfigurePasswordDialog();
				}
			}
			else
			{
				// Failed verification follows the same steps as OnEnterPasswordOK: increment, save
				// with null, then lock out or retry. On retry only the box for the active option
				// is emptied and focused.
				this.license.IncorrectPasswordAttempts++;
				this.RaisePropertyChanged("IncorrectPasswordAttempts");
				// Verification password has failed.
				if (!license.SavePasswordChanges(null))
				{
					String message = String.Format("Unable to save changes to dongle {0}.", this.license.Id);
					this.RaiseRequestShowMessageBox(message, MessageBoxButton.OK, MessageBoxImage.Exclamation);
					this.license.IncorrectPasswordAttempts++;
					this.RaiseRequestCloseConfigurePasswordDialog();
					return;
				}
				if (this.license.IsLocked)
				{
					this.RaiseRequestShowMessageBox("You've exceeded the maximum allowed invalid password entries. Please contact your license administrator to proceed further.", MessageBoxButton.OK, MessageBoxImage.Exclamation);
					this.license.Refresh();
					this.RaiseRequestCloseConfigurePasswordDialog();
					return;
				}
				this.RaiseRequestShowMessageBox("The Current Password is incorrect.", MessageBoxButton.OK, MessageBoxImage.Exclamation);
				if (this.isRemovePassword)
				{
					this.RemovePasswordCurrentPassword = String.Empty;
					this.RaiseRequestFocusRemovePasswordCurrentPassword();
				}
				else
				{
					this.CurrentPassword = String.Empty;
					this.RaiseRequestFocusChangePasswordCurrentPassword();
				}
			}
		}

		/// <summary>
		/// Tells the host view to close the change password dialog.
		/// </summary>
		private void RaiseRequestCloseConfigurePasswordDialog()
		{
			if (this.RequestCloseConfigurePasswordDialog != null)
			{
				this.RequestCloseConfigurePasswordDialog.Invoke(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Gets or sets the remove password current password.
		/// </summary>
		public String RemovePasswordCurrentPassword
		{
			get { return this.removePasswordCurrentPassword; }
			set
			{
				this.removePasswordCurrentPassword = value;
				this.RaisePropertyChanged("RemovePasswordCurrentPassword");
			}
		}

		#endregion

        #region Fields

        /// <summary>
        /// Requires 8 to 127 characters and at least three of four classes: digit, upper case,
        /// lower case, other. 'Abcdefg1' passes with a digit, upper and lower, while 'abcdefg1'
        /// fails with only two classes. Singleline lets '.' match newlines, so they count toward
        /// the length.
        /// </summary>
        static Regex passwordExpression = new Regex(@"(?=^.{8,127}$)((?=.*\d)(?=.*[A-Z])(?=.*[a-z])|(?=.*\d)(?=.*[^A-Za-z0-9])(?=.*[a-z])|(?=.*[^A-Za-z0-9])(?=.*[A-Z])(?=.*[a-z])|(?=.*\d)(?=.*[A-Z])(?=.*[^A-Za-z0-9]))^.*", RegexOptions.Singleline);

        #endregion
	}
}
