/*
 * Tracks one destination license through a security-key copy from a shared source. Its progress is
 * a four-value state, exposed as one boolean property per value plus IsDone, which means failed or
 * complete. Copy moves the state to Processing, runs the copy with passwords that must be set
 * beforehand through PasswordsViewModel, refreshes the destination's keys on the dispatcher
 * thread, and then moves to Complete. Copy itself never sets Failed; that state is reached only
 * through ChangeToFailedState, called from outside.
 */
using System;
using System.Windows.Threading;
using TORLELINComponent;

namespace ZenmeLix.ViewModels
{
    public sealed class SecurityKeyCopyViewModel : ViewModel
    {
        private enum DongleOperationState
        {
            Waiting,
            Processing,
            Failed,
            Complete
        }

        private readonly Dispatcher dispatcher;
        private readonly ILicense source;
        private LicenseViewModel destination;
        private DongleOperationState state = DongleOperationState.Waiting;

        private SecurityKeysPasswordsViewModel passwords;

        public SecurityKeyCopyViewModel(Dispatcher dispatcher,
            ILicense source, LicenseViewModel destination)
        {
            this.dispatcher = dispatcher;
            this.source = source;
            this.destination = destination;
        }

        internal SecurityKeysPasswordsViewModel PasswordsViewModel
        {
            set { passwords = value; }
        }

        internal void Copy()
        {
            ChangeToProcessingState();

            // This throws a NullReferenceException if PasswordsViewModel was never set. If this
            // call throws, the state stays Processing.
            destination.CopySecurityKeysFrom(source, passwords.AdminPassword, passwords.UserPassword);

            //Update graphical state only, license already copied
            destination.IsCopyingSecurityKeys = true; 
            // Invoke blocks until the refresh has run on the dispatcher's thread, so Complete is
            // signalled only after the destination shows its new keys.
            dispatcher.Invoke(DispatcherPriority.Normal,
                new Action(() => destination.UpdateSecurityKeysFromLicense()));

            ChangeToCompleteState();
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
        
        /// <summary>
        /// Every set raises change notifications for all five state properties, because each one is
        /// derived from state. For example, moving from Processing to Complete flips IsProcessing
        /// to false and both IsComplete and IsDone to true.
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
    }
}
