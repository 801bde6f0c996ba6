/*
 * Holds a source license and a copied list of destination license view models, and turns a
 * non-empty selection passed to its copy command into a request event. Both the command's
 * can-execute check and its execute handler require a non-empty IList parameter. On execute, the
 * selection is stored as LicenseViewModel items and RequestPerformCopy is raised. A handler can
 * then call CreateCopySecurityKeysProgressViewModel, which hands the dispatcher, source, stored
 * selection and passwords to the progress view model.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using System.Windows.Threading;
using TORLELINComponent;

namespace ZenmeLix.ViewModels
{
    public sealed class CopySecurityKeysViewModel : ViewModel
    {
        private readonly Dispatcher dispatcher;
        private readonly ILicense sourceDongle;
        private readonly ObservableCollection<LicenseViewModel> destinationDongles;
        private ICommand copyCommand;

        public EventHandler RequestPerformCopy;
        
        /// <summary>
        /// This stays null until OnCopy runs with a non-empty list, so creating the progress view
        /// model before that passes null. Each later copy replaces it with a new list.
        /// </summary>
        private IList<LicenseViewModel> chosenDongles;

        public CopySecurityKeysViewModel(Dispatcher dispatcher,
            ILicense sourceDongle, IList<LicenseViewModel> destinationDongles)
        {
            this.dispatcher = dispatcher;
            this.sourceDongle = sourceDongle;
            this.destinationDongles = new ObservableCollection<LicenseViewModel>(destinationDongles);
        }

        public CopySecurityKeysProgressViewModel CreateCopySecurityKeysProgressViewModel(
            SecurityKeysPasswordsViewModel passwords)
        {
            return new CopySecurityKeysProgressViewModel(dispatcher, sourceDongle,
                chosenDongles, passwords);
        }

        public ObservableCollection<LicenseViewModel> DestinationDongles
        {
            get { return destinationDongles; }
        }

        public ICommand CopyCommand
        {
            get
            {
                // The command is created on first read and then reused, so every binding gets the
                // same instance.
                if (copyCommand == null)
                {
                    copyCommand = new RelayCommand(OnCopy, OnCanCopy);
                }
                return copyCommand;
            }
        }

        private bool OnCanCopy(object obj)
        {
            var can = false;

            if (obj is IList)
            {
                var list = obj as IList;
                if (list.Count > 0)
                {
                    can = true;
                }
            }

            return can;
        }

        private void OnCopy(object obj)
        {
            var list = obj as IList;

            if (list != null  &&  list.Count > 0)
            {
                // Cast throws if any selected item is not a LicenseViewModel. ToList takes a
                // snapshot, so later changes to the bound selection do not alter it.
                chosenDongles = list.Cast<LicenseViewModel>().ToList();
                RaiseRequestPerformCopy();
            }
        }

        private void RaiseRequestPerformCopy()
        {
            if (RequestPerformCopy != null)
            {
                RequestPerformCopy(this, EventArgs.Empty);
            }
        }
    }
}
