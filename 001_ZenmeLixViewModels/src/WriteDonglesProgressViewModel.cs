/*
 * Writes contents to each dongle in a list on a background thread and tells the view when every
 * write has been attempted. The constructor turns each LicenseViewModel into a
 * DongleWriteViewModel bound to the shared dispatcher, and Initialize launches the worker that
 * calls Write on them in order. A write that throws leaves that entry failed and logged without
 * stopping the others. When the worker finishes, IsDone becomes true and a change notification is
 * raised.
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
    public sealed  class WriteDonglesProgressViewModel : ViewModel, IDisposable
    {
        System.Windows.Threading.Dispatcher dispatcher;
        ObservableCollection<DongleWriteViewModel> writes = new ObservableCollection<DongleWriteViewModel>();
        BackgroundWorker backgroundWorker = new BackgroundWorker();
        bool isDone = false;
        bool disposed = false;
        public WriteDonglesProgressViewModel(System.Windows.Threading.Dispatcher dispatcher, IList<LicenseViewModel> writeDongles)
        {
            this.dispatcher = dispatcher;
            // One write entry per dongle, in list order; an empty list means the run only sets
            // IsDone.
            foreach (var license in writeDongles)
            {
                DongleWriteViewModel writeViewModel = new DongleWriteViewModel(dispatcher, license);
                writes.Add(writeViewModel);
            }
            // Attached once, so a further Initialize before the current run completes makes
            // RunWorkerAsync throw.
            backgroundWorker.DoWork += new DoWorkEventHandler(backgroundWorker_DoWork);
            backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker_RunWorkerCompleted);
        }
        ~WriteDonglesProgressViewModel()
        {
            Dispose(false);
        }
        void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs off the UI thread and performs the writes sequentially, never in parallel.
            foreach (var item in writes)
            {
                try
                {
                    item.Write();
                }
                catch (Exception ex)
                {
                    // Per-item handling lets later dongles still be written: if the first of two
                    // fails, the second is still attempted.
                    item.ChangeToFailedState();
                    TinyLog.Singleton.LogError(string.Format("Unable write contents to dongle {0}:{1}{2}", item.Id, Environment.NewLine, ex));
                }
            }
        }

        void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Called after DoWork has ended, whether it returned normally or threw.
            IsDone = true;
        }


        public ObservableCollection<DongleWriteViewModel> Writes { get { return writes; } }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        private void Dispose(bool disposing)
        {
            // The flag makes this idempotent; from the finalizer (disposing false) the worker is
            // not touched.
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
            // Needs the worker field, which Dispose sets to null, so it has to be called before
            // Dispose.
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
