/*
 * Performs the copy of a source license's settings onto one destination dongle and tracks its
 * progress as mutually exclusive state flags for binding. Copy moves the state to Processing,
 * re-reads the destination, writes the settings and ends in Complete or Failed. It then refreshes
 * the destination on the dispatcher's thread.
 */
using System;
using System.Windows.Threading;
using TORLELINComponent;
using TinyLogLib;
using System.Globalization;

namespace ZenmeLix.ViewModels
{
    public sealed class DongleCopyViewModel : ViewModel
    {
        private Dispatcher dispatcher;
        private ILicense source;
        private LicenseViewModel destination;
        /// <summary>
        /// Starts as Waiting, the enum's first and therefore default value, until Copy runs.
        /// </summary>
        private DongleOperationState state;

        internal DongleCopyViewModel(Dispatcher dispatcher, ILicense source, LicenseViewModel destination)
        {
            this.dispatcher = dispatcher;
            this.source = source;
            this.destination = destination;
        }

        private void ChangeToCompleteState()
        {
            State = DongleOperationState.Complete;
        }

        internal void ChangeToFailedState()
        {
            State = DongleOperationState.Failed;
        }

        private void ChangeToProcessingState()
        {
            State = DongleOperationState.Processing;
        }

        internal void Copy(bool passwordProtected, string password, bool copySecurityKeys)
        {
            ChangeToProcessingState();

            // Refresh the destination's state,
            // may be out of date if the user leaves the window open for a long time
            destination.RefreshStateFromDongle();

            if (destination.CanProceedWithWrite)
            {
                // The settings are applied to the destination's license object first.
                // WriteAllDongleSettingsFor then writes that license to the dongle, and its result
                // alone decides between Complete and Failed.
                destination.CopySettingsFrom(source, passwordProtected, password, copySecurityKeys);
                bool success = LicenseManager.WriteAllDongleSettingsFor(destination.License);
                if (success)
                {
                    ChangeToCompleteState();
                }
                else
                {
                    ChangeToFailedState();
                }

                // After either outcome, the destination's name and WACN/system ID list are
                // refreshed through Dispatcher.Invoke, which blocks until the dispatcher's thread
                // has run the update.
                dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                                          {
                                              destination.RefreshName();
                                              destination.UpdateWacnSystemIdListFromLicense();
                                          }));
            }
            else
            {
                TinyLog.Singleton.LogError(string.Format(CultureInfo.InvariantCulture, "Unable to write to dongle {0} because its state has changed.", destination.Id));
                ChangeToFailedState();
                // Logs and fails without writing, then re-reads the whole destination on the
                // dispatcher's thread so the list shows its changed state.
                dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                {
                    destination.Refresh();
                }));
            }
        }

        public string Id
        {
            get { return destination.Id; }
        }

        public bool IsComplete
        {
            get { return state == DongleOperationState.Complete; }
        }

        public bool IsDone
        {
            // True once the item has reached either end state.
            get { return IsFailed || IsComplete; }
        }

        public bool IsFailed
        {
            get { return state == DongleOperationState.Failed; }
        }

        public bool IsProcessing
        {
            get { return state == DongleOperationState.Processing; }
        }

        public bool IsWaiting
        {
            get { return state == DongleOperationState.Waiting; }
        }

        public string Name
        {
            get { return destination.Name; }
        }

        /// <summary>
        /// Write-only; each change raises all five flags, so bound views update both the flag that
        /// turned on and the one that turned off.
        /// </summary>
        private DongleOperationState State
        {
            set
            {
                state = value;
                RaisePropertyChanged("IsComplete");
                RaisePropertyChanged("IsFailed");
                RaisePropertyChanged("IsProcessing");
                RaisePropertyChanged("IsWaiting");
                RaisePropertyChanged("IsDone");
            }
        }

        private enum DongleOperationState
        {
            Waiting,
            Processing,
            Failed,
            Complete
        }
    }
}
