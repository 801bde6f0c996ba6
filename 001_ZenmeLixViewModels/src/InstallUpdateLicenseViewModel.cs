/*
 * Runs the install, update and remote-activation steps for one license, plus synchronous export
 * and import of the PC license file. Each action first sets `state` and raises
 * `RequestShowProgressDialog`. The background job starts only when `DoWork` is called; it then
 * runs `WorkerDoSpecificWork` on a `BackgroundWorker` and branches on `state`. The `state`,
 * `installationStatus` and file-name members are shared by the UI thread and the worker thread. On
 * completion the progress dialog is closed, the resulting status text is shown in a message box,
 * the local license view model is reloaded for local actions, and the worker is disposed.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Windows;
using System.Windows.Input;
using TinyLogLib;

namespace ZenmeLix.ViewModels
{
    public sealed class InstallUpdateLicenseViewModel : ViewModel, IDisposable
    {
        public event EventHandler RequestCloseProgressDialog;
        public event EventHandler RequestCloseInstallDialog;
        public event EventHandler RequestShowProgressDialog;

        /// <summary>
        /// Each command is created lazily on first access by its property getter and then reused,
        /// so bindings always see the same instance.
        /// </summary>
        private ICommand installLicenseCommand;
        private ICommand updateLicenseCommand;
        private ICommand exportLicenseCommand;
        private ICommand importLicenseCommand;

        private string installationCode;
        private bool disposed;
        /// <summary>
        /// Supplies the `License` that every type check, validity check and write operation uses.
        /// It is dereferenced without a null check everywhere except `OnCanUpdateLicense`.
        /// </summary>
        LicenseViewModel licenseViewModel;
        BackgroundWorker worker;
        /// <summary>
        /// Written by the worker thread in `worker_DoWork` and read on completion as the message
        /// box text, so it holds the status of the most recent run.
        /// </summary>
        string installationStatus;
        /// <summary>
        /// Starts as `None`, the enum default, until one of the action entry points assigns it; it
        /// then selects the text, title and background operation.
        /// </summary>
        InstallUpdateLicenseViewModelAction state;

        public InstallUpdateLicenseViewModel(LicenseViewModel licenseViewModel)
        {
            this.licenseViewModel = licenseViewModel;
            // The worker is created once per instance and is disposed and nulled when the first
            // run completes, so `DoWork` can start background work only once per view model.
            worker = new BackgroundWorker();
            worker.DoWork += worker_DoWork;
            worker.RunWorkerCompleted += worker_RunWorkerCompleted;
        }

        #region IDisposable

        /// <summary>
        /// The finalizer passes `false`, so only the flag is set and the managed worker is not
        /// touched during finalization.
        /// </summary>
        ~InstallUpdateLicenseViewModel()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The `disposed` flag makes repeated calls harmless: a second call, such as `Dispose()`
        /// after the completion handler has already disposed, does nothing.
        /// </summary>
        void Dispose(bool disposing)
        {
            if (!disposed)
            {
                disposed = true;
                if (disposing)
                {
                    if (worker != null)
                    {
                        worker.Dispose();
                        worker = null;
                    }
                }
            }
        }

        #endregion IDisposable

        /// <summary>
        /// Setting `State` directly changes which operation `DoWork` runs and which strings
        /// `ActionText` and `Title` produce, without raising the show-progress event.
        /// </summary>
        public InstallUpdateLicenseViewModelAction State
        {
            get { return state; }
            set { state = value; }
        }

        /// <summary>
        /// Returns an empty string for `None`. Otherwise it fills the state's resource format with
        /// the license type text, for example the installing message with the PC string for an
        /// `Install` on a PC license.
        /// </summary>
        public string ActionText
        {
            get
            {
                string actionText = String.Empty;
                if (state == InstallUpdateLicenseViewModelAction.ActivateForAnother)
                    actionText = String.Format(StringsResource.res_InstallUpdateDialogLicenseActivating, GetLicenseTypeText());
                else if (state == InstallUpdateLicenseViewModelAction.UpdateForAnother)
                    actionText = String.Format(StringsResource.res_InstallUpdateDialogLicenseUpdatingForAnother, GetLicenseTypeText());
                else if (state == InstallUpdateLicenseViewModelAction.Update)
                    actionText = String.Format(StringsResource.res_InstallUpdateDialogLicenseUpdating, GetLicenseTypeText());
                else if (state == InstallUpdateLicenseViewModelAction.Install)
                    actionText = String.Format(StringsResource.res_InstallUpdateDialogLicenseInstalling, GetLicenseTypeText());
                return actionText;
            }
        }

        /// <summary>
        /// Must follow one of the state-setting calls. If `state` is still `None`, the worker
        /// returns `false` with an empty status, and the user sees an error box with no text.
        /// </summary>
        public void DoWork()
        {
            worker.RunWorkerAsync();
        }

        public string ErrorText
        {
            get { return StringsResource.res_InvalidInstallationCode; }
        }

        /// <summary>
        /// Targets a license file for another PC rather than the local license, so completion skips
        /// reloading `licenseViewModel`.
        /// </summary>
        public void ActivateLicense(string fileName)
        {
            state = InstallUpdateLicenseViewModelAction.ActivateForAnother;
            ActivateLicenseFileName = fileName;
            RaiseRequestShowProgressDialog();
        }

        public string ActivateLicenseFileName { get; set; }

        /// <summary>
        /// The returned word is the first part of `Title`; for `None` it is empty, which leaves a
        /// leading space in the title.
        /// </summary>
        private string GetInstallUpdateText()
        {
            string action = String.Empty;
            if (state == InstallUpdateLicenseViewModelAction.Install)
                action = "Install";
            else if (state == InstallUpdateLicenseViewModelAction.ActivateForAnother)
                action = "Activate";
            else if (state == InstallUpdateLicenseViewModelAction.UpdateForAnother ||
                     state == InstallUpdateLicenseViewModelAction.Update)
                action = "Update";
            return action;
        }

        /// <summary>
        /// License types other than `Distribution`, `Master` and `PC` map to an empty string, which
        /// then appears as a gap in `ActionText`, `Instructions` and `Title`.
        /// </summary>
        private string GetLicenseTypeText()
        {
            string licenseTypeText = String.Empty;
            switch (licenseViewModel.License.LicenseType)
            {
                case TORLELINComponent.LicenseType.Distribution:
                    licenseTypeText = StringsResource.res_DistributionDongle;
                    break;

                case TORLELINComponent.LicenseType.Master:
                    licenseTypeText = StringsResource.res_MasterDongle;
                    break;

                case TORLELINComponent.LicenseType.PC:
                    licenseTypeText = StringsResource.res_PC;
                    break;

                default:
                    break;
            }
            return licenseTypeText;
        }

        /// <summary>
        /// Reports an error only for an empty string. A null code, meaning the field was never set,
        /// gives `false`, so a freshly opened dialog shows no error: null → false, "" → true, "ABC"
        /// → false.
        /// </summary>
        public override bool HasErrors
        {
            get
            {
                bool hasErrors = false;
                if (this.installationCode != null)
                {
                    hasErrors = String.IsNullOrEmpty(this.installationCode);
                }
                return hasErrors;
            }
        }

        public string InstallationCode
        {
            get { return this.installationCode; }
            set
            {
                // Notifies only `HasErrors`, not `InstallationCode` itself; the install command's
                // enabled state depends on `RelayCommand` re-querying `OnCanInstallLicense`.
                this.installationCode = value;
                this.RaisePropertyChanged("HasErrors");
            }
        }

        public ICommand InstallLicenseCommand
        {
            get
            {
                if (this.installLicenseCommand == null)
                    this.installLicenseCommand = new RelayCommand(this.OnInstallLicense, this.OnCanInstallLicense);
                return this.installLicenseCommand;
            }
        }

        public string Instructions
        {
            get { return String.Format(StringsResource.res_InstallUpdateLicenseInstruction, GetLicenseTypeText()); }
        }

        public bool IsPCLicense
        {
            get { return licenseViewModel.License.LicenseType == TORLELINComponent.LicenseType.PC; }
        }

        /// <summary>
        /// Delegates validation to the license manager against the current license; the command's
        /// can-execute check tests only non-emptiness and does not call this.
        /// </summary>
        public bool IsInstallCodeValid(string installCode)
        {
            return TORLELINComponent.LicenseManager.IsValidInstallCode(licenseViewModel.License, installCode);
        }

        private bool OnCanInstallLicense(object obj)
        {
            return !string.IsNullOrEmpty(installationCode);
        }

        private bool OnCanUpdateLicense(object obj)
        {
            // Updating is allowed only when a license view model exists and its license is already
            // valid.
            return (licenseViewModel != null && licenseViewModel.License.IsValid);
        }

        private void OnInstallLicense(object obj)
        {
            state = InstallUpdateLicenseViewModelAction.Install;
            RaiseRequestShowProgressDialog();
        }

        private void OnUpdateLicense(object obj)
        {
            state = InstallUpdateLicenseViewModelAction.Update;
            RaiseRequestShowProgressDialog();
        }

        void RaiseRequestCloseProgressDialog()
        {
            if (RequestCloseProgressDialog != null)
                RequestCloseProgressDialog(this, EventArgs.Empty);
        }

        void RaiseRequestShowProgressDialog()
        {
            if (RequestShowProgressDialog != null)
                RequestShowProgressDialog(this, EventArgs.Empty);
        }

        void RaiseRequestCloseInstallDialog()
        {
            if (RequestCloseInstallDialog != null)
                RequestCloseInstallDialog(this, EventArgs.Empty);
        }

        /// <summary>
        /// Builds text like "Update " + the PC string + " License" for an `Update` on a PC license.
        /// `UpdateForAnother` also yields "Update".
        /// </summary>
        public string Title
        {
            get { return GetInstallUpdateText() + " " + GetLicenseTypeText() + " License"; }
        }

        /// <summary>
        /// Like `ActivateLicense`, this works on a file for another PC, so the local license view
        /// is not reloaded when the worker finishes.
        /// </summary>
        public void UpdatePCLicenseForAnother(string fileName)
        {
            state = InstallUpdateLicenseViewModelAction.UpdateForAnother;
            UpdateForAnotherLicenseFileName = fileName;
            RaiseRequestShowProgressDialog();
        }

        public string UpdateForAnotherLicenseFileName { get; set; }

        public ICommand UpdateLicenseCommand
        {
            get
            {
                if (this.updateLicenseCommand == null)
                    this.updateLicenseCommand = new RelayCommand(this.OnUpdateLicense, this.OnCanUpdateLicense);
                return this.updateLicenseCommand;
            }
        }

        /// <summary>
        /// Runs on the worker thread. For the local `Update` and `Install` actions it first
        /// re-reads the dongle state and writes only if the view model still allows it. If the
        /// state has changed, it logs the reason, uses that reason as the status text and returns
        /// `false`. The `bad` flag from `InstallLicense` is received but not passed on.
        /// </summary>
        private bool WorkerDoSpecificWork(out string installationStatus)
        {
            bool result = false;
            installationStatus = string.Empty;
            if (state == InstallUpdateLicenseViewModelAction.ActivateForAnother)
            {
                result = TORLELINComponent.LicenseManager.ActivateLicenseForAnotherPC(ActivateLicenseFileName, out installationStatus);
            }
            else if (state == InstallUpdateLicenseViewModelAction.UpdateForAnother)
            {
                result = TORLELINComponent.LicenseManager.UpdateLicenseForAnotherPC(UpdateForAnotherLicenseFileName, out installationStatus);
            }
            else if (state == InstallUpdateLicenseViewModelAction.Update)
            {
                licenseViewModel.RefreshStateFromDongle();
                if (licenseViewModel.CanProceedWithWrite)
                {
                    result = TORLELINComponent.LicenseManager.UpdateLicense(licenseViewModel.License, out installationStatus);
                }
                else
                {
                    installationStatus = string.Format(CultureInfo.InvariantCulture, "Unable to update license {0} because its state has changed.", licenseViewModel.Id);
                    TinyLog.Singleton.LogError(installationStatus);
                }
            }
            else if (state == InstallUpdateLicenseViewModelAction.Install)
            {
                licenseViewModel.RefreshStateFromDongle();
                if (licenseViewModel.CanProceedWithInstall)
                {
                    bool bad = false;
                    result = TORLELINComponent.LicenseManager.InstallLicense(licenseViewModel.License, installationCode, out installationStatus, out bad);
                }
                else
                {
                    installationStatus = string.Format(CultureInfo.InvariantCulture, "Unable to install to license {0} because its state has changed.", licenseViewModel.Id);
                    TinyLog.Singleton.LogError(installationStatus);
                }
            }
            return result;
        }

        void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The boolean becomes `e.Result`; the status text goes through the shared field
            // instead, since only one result slot is available.
            e.Result = WorkerDoSpecificWork(out installationStatus);
        }

        /// <summary>
        /// Runs after the worker finishes, whether it succeeded or threw, and always closes the
        /// progress dialog first.
        /// </summary>
        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            RaiseRequestCloseProgressDialog();
            // `Error` is checked before `Result` is read because `BackgroundWorker` throws when
            // `Result` is accessed after the work raised an exception. In that case a generic
            // message is shown instead of `installationStatus`.
            if (e.Error != null)
            {
                TinyLog.Singleton.LogError(String.Format("Unhandled exception in InstallUpdateLicenseViewModel:{0}{1}", Environment.NewLine, e.Error));
                RaiseRequestShowMessageBox(StringsResource.res_BackGroundWorkerUnhandledException,
                                           MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                bool result = (bool)e.Result;
                if (result)
                    RaiseRequestShowMessageBox(installationStatus, MessageBoxButton.OK, MessageBoxImage.Information);
                else
                    RaiseRequestShowMessageBox(installationStatus, MessageBoxButton.OK, MessageBoxImage.Error);
                // Only `Install` and `Update` change the local license, so only they reload and
                // refresh `licenseViewModel`. A `None` state also reaches this branch.
                if (state != InstallUpdateLicenseViewModelAction.ActivateForAnother && state != InstallUpdateLicenseViewModelAction.UpdateForAnother)
                {
                    licenseViewModel.ReloadViewModelFromLicense();
                    licenseViewModel.Refresh();
                }
            }
            // Disposing here ends the worker's life after a single run; see the constructor
            // comment.
            Dispose(true);
        }

        /// <summary>
        /// The `None` member is the default value of a new instance's `state` and maps to empty
        /// strings in `ActionText` and `Title`.
        /// </summary>
        public enum InstallUpdateLicenseViewModelAction
        {
            None,
            Install,
            Update,
            ActivateForAnother,
            UpdateForAnother
        }

        #region Export License

        public ICommand ExportLicenseCommand
        {
            get
            {
                if (this.exportLicenseCommand == null)
                    this.exportLicenseCommand = new RelayCommand(this.OnExportLicense, this.OnCanExportLicense);
                return this.exportLicenseCommand;
            }
        }

        /// <summary>
        /// Export is enabled only for a PC license that the license manager reports as deferred;
        /// dongle licenses never qualify.
        /// </summary>
        private bool OnCanExportLicense(object obj)
        {
            bool canExportLicense = false;
            if (IsPCLicense)
            {
                if (TORLELINComponent.LicenseManager.IsDeferredPCLicense())
                    canExportLicense = true;
            }
            return canExportLicense;
        }

        /// <summary>
        /// Copies the current PC license file to a location the user picks, defaulting to the
        /// desktop and the file's own name. A null or empty result from the dialog is treated as
        /// cancel, and nothing is copied.
        /// </summary>
        private void OnExportLicense(object obj)
        {
            string licenseFilePath = TORLELINComponent.LicenseManager.GetPCLicenseFilePath();
            string dialogTitle = StringsResource.res_ExportLicenseFileDialogTitle;
            string fileName = Path.GetFileName(licenseFilePath);
            string defaultExt = "dlsc";
            string filter = StringsResource.res_LicenseFiles + " (*.dlsc) | *.dlsc";
            string initialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            string file = base.RaiseRequestShowSaveFileDialog(dialogTitle, fileName, defaultExt, filter, initialDirectory);
            if (!String.IsNullOrEmpty(file))
            {
                try
                {
                    // The `true` argument overwrites an existing file at the chosen path. Any
                    // failure is logged at debug level and shown to the user as a warning instead
                    // of propagating.
                    File.Copy(licenseFilePath, file, true);
                }
                catch (Exception ex)
                {
                    TinyLog.Singleton.LogDebug(string.Format(CultureInfo.InvariantCulture, "Exception in OnExportLicense() - {0}", ex.Message));
                    RaiseRequestShowMessageBox(ex.Message, MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
        }

        #endregion Export License

        #region Import License

        public ICommand ImportLicenseCommand
        {
            get
            {
                if (this.importLicenseCommand == null)
                    this.importLicenseCommand = new RelayCommand(this.OnImportLicense, this.OnCanImportLicense);
                return this.importLicenseCommand;
            }
        }

        /// <summary>
        /// Unlike export, import is allowed for any PC license, deferred or not.
        /// </summary>
        private bool OnCanImportLicense(object obj)
        {
            return IsPCLicense;
        }

        /// <summary>
        /// Runs synchronously on the UI thread and does not use the worker or `state`, so it is
        /// independent of `DoWork` and the progress dialog.
        /// </summary>
        private void OnImportLicense(object obj)
        {
            string licenseFilePath = TORLELINComponent.LicenseManager.GetPCLicenseFilePath();
            string dialogTitle = StringsResource.res_ImportLicenseFileDialogTitle;
            string fileName = Path.GetFileName(licenseFilePath);
            string defaultExt = "dlsc";
            string filter = StringsResource.res_LicenseFiles + " (*.dlsc) | *.dlsc";
            string initialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            string file = base.RaiseRequestShowOpenFileDialog(dialogTitle,
                fileName, defaultExt, filter, initialDirectory);
            if (!String.IsNullOrEmpty(file))
            {
                try
                {
                    TORLELINComponent.LicenseManager.ImportLicense(file);
                    // The view model is reloaded before the validity check so that
                    // `License.IsValid` reflects the file just imported.
                    licenseViewModel.ReloadViewModelFromLicense();
                    // Only a valid import closes the install dialog and refreshes the view. An
                    // invalid one leaves the dialog open with a warning so the user can try
                    // another file.
                    if (licenseViewModel.License.IsValid)
                    {
                        RaiseRequestShowMessageBox(StringsResource.res_LicenseImportSuccessful, MessageBoxButton.OK, MessageBoxImage.Information);
                        RaiseRequestCloseInstallDialog();
                        licenseViewModel.Refresh();
                    }
                    else
                    {
                        RaiseRequestShowMessageBox(StringsResource.res_ImportedLicenseNotValid, MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                }
                catch (Exception ex)
                {
                    // Errors from the import call or the reload are logged at debug level and
                    // shown as a warning. Nothing is rolled back, so a partial import stays as the
                    // license manager left it.
                    TinyLog.Singleton.LogDebug(string.Format(CultureInfo.InvariantCulture, "Exception in OnImportLicense() - {0}", ex.Message));
                    RaiseRequestShowMessageBox(ex.Message, MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
        }

        #endregion Import License
    }
}
