/*
 * Tracks one attempt to update a single license through LicenseManager.UpdateLicense, and shows
 * its progress as boolean flags for data binding. Update moves to Processing, rereads the dongle
 * through the wrapped LicenseViewModel, and updates the license only if it can still be written.
 * On success the view model is reloaded from the license and refreshed through the dispatcher
 * before the state becomes Complete. Every failure path sets Failed and refreshes. The private
 * State setter is the only place the state changes, and it raises notifications for every flag.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows.Threading;
using TinyLogLib;
using TORLELINComponent;

namespace ZenmeLix.ViewModels
{
    /// <summary>
    /// Viewmodel that packages up an attempt to update a license.
    /// </summary>
    [SuppressMessage("Microsoft.StyleCop.CSharp.OrderingRules", "SA1202:ElementsMustBeOrderedByAccess", Justification = "The public accessors belongs logically to the other state methods.")]
    public sealed class UpdateLicenseViewModel : ViewModel
    {
        #region Members

        private readonly Dispatcher dispatcher;
        private readonly LicenseViewModel license;
        /// <summary>
        /// Waiting by default until Update first changes it.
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
        /// <param name="license">
        /// The license to update.
        /// </param>
        internal UpdateLicenseViewModel(Dispatcher dispatcher, LicenseViewModel license)
        {
            this.dispatcher = dispatcher;
            this.license = license;
        }

        #endregion Constructor

        #region State

        private void ChangeToCompleteState()
        {
            State = DongleOperationState.Complete;
        }

        /// <summary>
        /// Internal so other code can mark the attempt failed without running Update.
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
        /// Leaves the state at Complete or Failed unless a called method throws, in which case it
        /// stays at Processing.
        /// </summary>
        internal void Update()
        {
            ChangeToProcessingState();

            // The refresh comes before the CanProceedWithWrite check, so the check sees the dongle
            // as reread.
            this.license.RefreshStateFromDongle();

            if (this.license.CanProceedWithWrite)
            {
                string restorePasswordString = string.Empty;

                // The boolean result, held in passwordRemoved, alone decides success;
                // restorePasswordString is filled by the call but not read afterwards.
                bool passwordRemoved = LicenseManager.UpdateLicense(this.license.License, out restorePasswordString);

                if (passwordRemoved)
                {
                    // Reloading and refreshing run together on the dispatcher's thread, in that
                    // order, and Invoke blocks until both finish.
                    dispatcher.Invoke(DispatcherPriority.Normal, new Action(delegate {
                        this.license.ReloadViewModelFromLicense();
                        this.license.Refresh();
                    }));

                    // Complete is set only after the reload, so anything watching IsComplete or
                    // IsDone sees the view model already rebuilt, the reverse of the order used
                    // for a dongle write.
                    ChangeToCompleteState();
                }
                else
                {
                    // Failed is raised before the refresh is marshalled, so IsDone turns true
                    // before the view model is refreshed.
                    ChangeToFailedState();
                    dispatcher.Invoke(DispatcherPriority.Normal, new Action(delegate { this.license.Refresh(); }));
                }
            }
            else
            {
                // Nothing is updated in this branch; the failure is logged with the license Id in
                // the invariant culture.
                TinyLog.Singleton.LogError(string.Format(CultureInfo.InvariantCulture, @"Unable to write to dongle {0} because its state has changed.", this.license.Id));
                ChangeToFailedState();
                dispatcher.Invoke(DispatcherPriority.Normal, new Action(delegate { this.license.Refresh(); }));
            }
        }


        #endregion Dongle Operations

        #region Properties

        public string Id
        {
            get { return this.license.Id; }
        }

        public bool IsComplete
        {
            get { return state == DongleOperationState.Complete; }
        }

        public bool IsDone
        {
            // True once the attempt has ended either way.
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
            get { return this.license.Name; }
        }

        /// <summary>
        /// Raises all five flag notifications on each assignment, because one change such as
        /// Processing to Complete affects IsProcessing, IsComplete and IsDone together.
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
            get { return this.license.Type; }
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
            /// Waiting is never assigned by this class; it holds only as the default before Update
            /// runs.
            /// </summary>
            Waiting,
            Processing,
            Failed,
            Complete
        }

        #endregion Nested Types
    }

}
