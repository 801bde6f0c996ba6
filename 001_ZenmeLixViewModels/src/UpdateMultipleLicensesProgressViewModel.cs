/*
 * Updates a set of licenses one by one on a background thread and signals when all have been
 * tried. The constructor wraps each license in an UpdateLicenseViewModel sharing the given
 * dispatcher, and Initialize starts the worker that calls Update on each in turn. A license whose
 * update throws is put into the failed state and logged, and the rest still run. On completion
 * IsDone is set to true and raised as a property change.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using System.ComponentModel;
using TinyLogLib;

namespace ZenmeLix.ViewModels
{
    /// <summary>
    /// This object maintains a list of update operation and status.
    /// </summary>
    public sealed  class UpdateMultipleLicensesProgressViewModel : ViewModel, IDisposable
    {
        System.Windows.Threading.Dispatcher dispatcher;
        ObservableCollection<UpdateLicenseViewModel> updates = new ObservableCollection<UpdateLicenseViewModel>();
        BackgroundWorker backgroundWorker = new BackgroundWorker();
        bool isDone = false;
        bool disposed = false;
        internal UpdateMultipleLicensesProgressViewModel(System.Windows.Threading.Dispatcher dispatcher, IList<LicenseViewModel> licensesToUpdate)
        {
            this.dispatcher = dispatcher;
            // Updates keep the order of licensesToUpdate; with no licenses the run finishes at
            // once and only sets IsDone.
            foreach (var license in licensesToUpdate)
            {
                UpdateLicenseViewModel uviewModel = new UpdateLicenseViewModel(dispatcher, license);
                updates.Add(uviewModel);
            }
            // Wired once in the constructor, so each Initialize call reuses the same handlers and
            // must wait until the previous run has finished.
            backgroundWorker.DoWork += new DoWorkEventHandler(backgroundWorker_DoWork);
            backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker_RunWorkerCompleted);
        }
        ~UpdateMultipleLicensesProgressViewModel()
        {
            Dispose(false);
        }
        void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Executes on a thread-pool thread, one license at a time in collection order.
            foreach (var item in updates)
            {
                try
                {
                    item.Update();
                }
                catch (Exception ex)
                {
                    // The error is handled per item so a single failed update does not stop the
                    // rest; the log entry carries the item Id and the full exception text.
                    item.ChangeToFailedState();
                    TinyLog.Singleton.LogError(string.Format("Unable to update license {0}:{1}{2}", item.Id, Environment.NewLine, ex));
                }
            }
        }

        void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Fires once DoWork returns or throws, so IsDone is reached even if the failure
            // handling above throws.
            IsDone = true;
        }


        public ObservableCollection<UpdateLicenseViewModel> Updates { get { return updates; } }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Repeat calls are ignored through the disposed flag, and the worker is only disposed on
        /// the explicit Dispose path, not from the finalizer.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!disposed)
            {
                disposed = true;

                if (disposing && backgroundWorker != null)
                {
                    backgroundWorker.Dispose();
                    backgroundWorker = null;
                }
            }
        }
        public void Initialize()
        {
            // Relies on the worker field, which Dispose clears, so this has to come first.
            backgroundWorker.RunWorkerAsync();
        }

        public bool IsDone
        {
            get { return isDone; }
            set
            {
                isDone = value;
                RaisePropertyChanged("IsDone");
            }
        }
    }
}
