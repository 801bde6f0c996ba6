/*
 * Tracks one attempt to write all settings for a single license to its dongle, and shows its
 * progress as boolean flags for data binding. Write moves the attempt to Processing and rereads
 * the dongle through the wrapped LicenseViewModel. It then either hands the license to
 * LicenseManager.WriteAllDongleSettingsFor, or logs and fails if the license can no longer be
 * written. Every state change goes through the private State setter, which raises notifications
 * for all flags. Follow-up work on the wrapped view model, ApplyWrite after success or Refresh
 * after failure, is marshalled through the dispatcher given at construction.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows.Threading;
using TORLELINComponent;
using TinyLogLib;

namespace ZenmeLix.ViewModels
{
    /// <summary>
    /// Viewmodel that packages up an attempt to write a dongle.
    /// </summary>
    [SuppressMessage("Microsoft.StyleCop.CSharp.OrderingRules", "SA1202:ElementsMustBeOrderedByAccess", Justification = "The public Dispatcher method belongs logically to the other State functions.")]
    public sealed class DongleWriteViewModel : ViewModel
    {
        #region Members

        /// <summary>
        /// Dispatcher used only to run the wrapped view model's ApplyWrite or Refresh; Invoke runs
        /// the delegate on the dispatcher's thread and blocks Write until it finishes.
        /// </summary>
        private readonly Dispatcher dispatcher;
        /// <summary>
        /// Supplies the license that is written and also Id, Name and Type shown for this attempt.
        /// </summary>
        private readonly LicenseViewModel dongleToWrite;
        /// <summary>
        /// Starts as Waiting, the enum's first member and default value, until Write is called; it
        /// is assigned only through the State setter.
        /// </summary>
        private DongleOperationState state;

        #endregion Members

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="dispatcher">
        /// Thread dispatcher to manage threading issues.
        /// </param>
        /// <param name="dongleToWrite">
        /// The dongle to write.
        /// </param>
        internal DongleWriteViewModel(Dispatcher dispatcher, LicenseViewModel dongleToWrite)
        {
            this.dispatcher = dispatcher;
            this.dongleToWrite = dongleToWrite;
        }

        #endregion Constructor

        #region State

        private void ChangeToCompleteState()
        {
            State = DongleOperationState.Complete;
        }

        /// <summary>
        /// Internal, unlike the other state changes, so code outside this class can mark an attempt
        /// failed without calling Write; this still raises every flag notification.
        /// </summary>
        internal void ChangeToFailedState()
        {
            State = DongleOperationState.Failed;
        }

        private void ChangeToProcessingState()
        {
            State = DongleOperationState.Processing;
        }

        #endregion State

        #region Dongle Operations

        /// <summary>
        /// Runs the whole write and leaves the state as Complete or Failed, so IsDone is true on
        /// return unless a called method throws.
        /// </summary>
        internal void Write()
        {
            ChangeToProcessingState();

            // Rereads the dongle before the check below, so CanProceedWithWrite is judged after
            // the refresh; the log message in the else branch reports this case as a changed
            // state.
            this.dongleToWrite.RefreshStateFromDongle();
            
            if (this.dongleToWrite.CanProceedWithWrite)
            {
                // The boolean result alone picks the branch; no exception is caught here, so a
                // throwing call leaves the state at Processing.
                bool success = LicenseManager.WriteAllDongleSettingsFor(this.dongleToWrite.License);
                if (success)
                {
                    ChangeToCompleteState();
                    // State becomes Complete before the wrapped view model applies the write, so
                    // observers can see IsComplete before ApplyWrite has run.
                    dispatcher.Invoke(DispatcherPriority.Normal, new Action(delegate { this.dongleToWrite.ApplyWrite(); }));
                }
                else
                {
                    ChangeToFailedState();
                    // After a failed write the view model is only refreshed, not given ApplyWrite.
                    dispatcher.Invoke(DispatcherPriority.Normal, new Action(delegate { this.dongleToWrite.Refresh(); }));
                }
            }
            else
            {
                // The dongle was not written in this branch; the message uses the invariant
                // culture so the log text does not depend on the user's locale.
                TinyLog.Singleton.LogError(string.Format(CultureInfo.InvariantCulture, @"Unable to write to dongle {0} because its state has changed.", this.dongleToWrite.Id));
                ChangeToFailedState();
                dispatcher.Invoke(DispatcherPriority.Normal, new Action(delegate { this.dongleToWrite.Refresh(); }));
            }
        }


        #endregion Dongle Operations

        #region Properties

        public string Id
        {
            get { return this.dongleToWrite.Id; }
        }

        public bool IsComplete
        {
            get { return state == DongleOperationState.Complete; }
        }

        /// <summary>
        /// True for either end state, so a view can wait on this one flag instead of checking
        /// IsFailed and IsComplete separately.
        /// </summary>
        public bool IsDone
        {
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
            get { return this.dongleToWrite.Name; }
        }

        /// <summary>
        /// Setter-only; it raises notifications for all five flags on each change, because one
        /// state change can flip several of them, for example Processing to Failed clears
        /// IsProcessing and sets IsFailed and IsDone.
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

        public string Type
        {
            get { return this.dongleToWrite.Type; }
        }

        #endregion Properties
        #region Nested Types

        /// <summary>
        /// The state that the a dongle can be in.
        /// </summary>
        [SuppressMessage("Microsoft.StyleCop.CSharp.DocumentationRules", "SA1602:EnumerationItemsMustBeDocumented", Justification = "Reviewed.")]
        private enum DongleOperationState
        {
            /// <summary>
            /// Only Processing, Failed and Complete are set by this class; Waiting is held only
            /// before the first state change.
            /// </summary>
            Waiting,
            Processing,
            Failed,
            Complete
        }

        #endregion Nested Types
    }

}
