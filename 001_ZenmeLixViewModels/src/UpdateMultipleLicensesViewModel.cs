using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Input;
using System.Windows.Threading;
using TORLELINComponent;
using TinyLogLib;

namespace ZenmeLix.ViewModels
{
    /// <summary>
    /// View model for the presentation of the writing multiple dongle settings.
    /// </summary>
    public sealed class UpdateMultipleLicensesViewModel : ViewModel
    {
        private readonly Dispatcher dispatcher;
        private readonly IList<LicenseViewModel> updatableLicenses;
        private ICommand updateCommand;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="dispatcher">
        /// The dispatcher of the current thread.
        /// </param>
        /// <param name="updatableLicenses">
        /// A list of all the updatable licenses.
        /// </param>
        public UpdateMultipleLicensesViewModel(Dispatcher dispatcher, IList<LicenseViewModel> updatableLicenses)
        {
            this.dispatcher = dispatcher;
            this.updatableLicenses = updatableLicenses;
        }

        #region Status
        /// <summary>
        /// Creates an update multiple licenses progress viewmodel, and transfers ownership of the chosen licenses to it.
        /// </summary>
        /// <returns>
        /// A new update multiple licenses proress viewmodel.
        /// </returns>
        public UpdateMultipleLicensesProgressViewModel CreateUpdateMultipleLicensesProgressViewModel()
        {
            // The progress view model receives the same list instance, not a copy. ChosenLicenses
            // is null until the update command has run once.
            return new UpdateMultipleLicensesProgressViewModel(dispatcher, ChosenLicenses);
        }
        #endregion Status

        #region Properties
        /// <summary>
        /// Set only by OnUpdate, and replaced with a new list on each run.
        /// </summary>
        private IList<LicenseViewModel> ChosenLicenses { get; set; }

        public IList<LicenseViewModel> UpdatableLicenses
        {
            get { return updatableLicenses; }
        }

        public ICommand UpdateCommand
        {
            get
            {
                if (updateCommand == null)
                {
                    updateCommand = new RelayCommand(OnUpdate, OnCanUpdate);
                }

                return updateCommand;
            }
        }
        #endregion Properties

        #region Commands

        /// <summary>
        /// The command parameter is expected to be the view's selected items. Anything that is not
        /// a non-empty IList disables the command.
        /// </summary>
        private bool OnCanUpdate(object obj)
        {
            IList selectedLicenses = obj as IList;
            return ((selectedLicenses != null) && (selectedLicenses.Count > 0));
        }

        private void OnUpdate(object obj)
        {
            IList selectedLicenses = obj as IList;
            if ((selectedLicenses != null) && (selectedLicenses.Count > 0))
            {
                ChosenLicenses = new List<LicenseViewModel>();
                // Each selected item is cast to LicenseViewModel, so a selection holding any other
                // type throws here.
                foreach (LicenseViewModel license in selectedLicenses)
                {
                    // The selection is copied, so later changes to it in the view do not affect
                    // the licenses to update.
                    ChosenLicenses.Add(license);
                }

                // The view handles this by creating the progress view model from the chosen
                // licenses.
                RaiseRequestPerformUpdate();
            }
        }
        #endregion Commands

        #region Events
        /// <summary>
        /// Raised to request that the update be performed.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "We want the user to only be able to add a list of DongleViewModel objects.")]
        public event EventHandler RequestPerformUpdate;

        private void RaiseRequestPerformUpdate()
        {
            if (RequestPerformUpdate != null)
            {
                RequestPerformUpdate(this, EventArgs.Empty);
            }
        }
        #endregion Events
    }
}
