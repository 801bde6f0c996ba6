/*
 * Copies one source dongle's security keys onto several destination dongles on a background
 * thread, then reports when the whole batch has finished. The constructor wraps each destination
 * in a SecurityKeyCopyViewModel, and all of them share one passwords view model. Initialize starts
 * the worker. DoWork copies the items one after another, and the completed handler sets IsDone for
 * the view to bind to. Dispose releases the worker.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Threading;
using TinyLogLib;
using TORLELINComponent;

namespace ZenmeLix.ViewModels
{
    public sealed class CopySecurityKeysProgressViewModel : ViewModel
    {
        /// <summary>
        /// One copy view model is made for each destination, in list order, and the worker copies
        /// them in that same order. An empty list gives a worker that finishes at once and only
        /// sets IsDone.
        /// </summary>
        public CopySecurityKeysProgressViewModel(Dispatcher dispatcher, ILicense sourceDongle, System.Collections.Generic.IList<LicenseViewModel> destinationDongles, SecurityKeysPasswordsViewModel passwords)
        {
            this.dispatcher = dispatcher;
            foreach (LicenseViewModel dongleViewModel in destinationDongles)
            {
                SecurityKeyCopyViewModel copyViewModel = new SecurityKeyCopyViewModel(dispatcher, sourceDongle, dongleViewModel);
                copyViewModel.PasswordsViewModel = passwords;
                copyViewModels.Add(copyViewModel);
            }

            // The handlers are attached here so that Initialize only has to start the worker.
            // BackgroundWorker throws if RunWorkerAsync is called while it is still busy.
            backgroundWorker.DoWork += BackgroundWorker_DoWork;
            backgroundWorker.RunWorkerCompleted += BackgroundWorker_RunWorkerCompleted;
        }

        public void Initialize()
        {
            backgroundWorker.RunWorkerAsync();
        }

        #region IDisposable Members (1 of 2)

        ~CopySecurityKeysProgressViewModel()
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

        private void Dispose(bool disposing)
        {
            if (!disposed)
            {
                disposed = true;
                if (disposing)
                {
                    if (backgroundWorker != null)
                    {
                        backgroundWorker.Dispose();
                        backgroundWorker = null;
                    }
                }
            }
        }

        #endregion

        public ObservableCollection<SecurityKeyCopyViewModel> Copies
        {
            get { return copyViewModels; }
        }

        #region Event Handlers

        /// <summary>
        /// Runs on the worker thread. A failure on one dongle marks only that item as failed and
        /// logs it, and then the loop goes on to the remaining dongles.
        /// </summary>
        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            foreach (var item in copyViewModels)
            {
                try
                {
                    item.Copy();
                }
                catch (Exception ex)
                {
                    item.ChangeToFailedState();
                    TinyLog.Singleton.LogError(string.Format(StringsResource.res_UnableToCopySecurityKeyContentsToDongleException, item.Id, Environment.NewLine, ex));
                }
            }
        }

        /// <summary>
        /// DoWork catches exceptions item by item, so this handler runs and sets IsDone even when
        /// some copies failed.
        /// </summary>
        private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            IsDone = true;
        }

        #endregion

        #region Properties

        public bool IsDone
        {
            get
            {
                return isDone;
            }

            set
            {
                isDone = value;
                RaisePropertyChanged("IsDone");
            }
        }

        #endregion

        #region Private State

        private Dispatcher dispatcher;

        private ObservableCollection<SecurityKeyCopyViewModel> copyViewModels = new ObservableCollection<SecurityKeyCopyViewModel>();
        private BackgroundWorker backgroundWorker = new BackgroundWorker();

        private bool isDone;
        private bool disposed;

        #endregion
    }
}
