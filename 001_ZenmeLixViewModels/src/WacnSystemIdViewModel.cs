using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading;
using System.Windows;
using TORLELINComponent;

namespace ZenmeLix.ViewModels
{
    /// <summary>
    /// Tracks the policy assignment for one WACN/system ID pair and rebuilds its options whenever
    /// the license's applicable policies change.
    /// </summary>
    public sealed class WacnSystemIdViewModel : ViewModel, IDisposable
    {
        bool disposed;

        IWacnSystemIdPair pair;

        /// Need to hold reference to this until license-related objects are disposed. Unfortunately the code is structured such
        /// that the license that owns this WacnSystemIdViewModel instance may get disposed before IsInterop needs to be set by 
        /// InteropViewModel setting SystemId/WACNs. 
        LicenseViewModel license;

        /// The access policy the target system was assigned on dongles resolved when loading dongle UI data, or if the target
        /// system wasn't found, the default base policy for the license. This reference is published in case the system is
        /// ultimately not assigned any access policy and the view model needs to maintain the same behavior of assigning the
        /// original policy or a default system policy consistent with licensing state.
        AccessPolicyViewModel initialAssignedPolicy;

        AccessPolicyAssignmentOptionViewModel policy;

        SuspendableObservableCollection<AccessPolicyAssignmentOptionViewModel> applicablePolicyOptions = new SuspendableObservableCollection<AccessPolicyAssignmentOptionViewModel>();

        public WacnSystemIdViewModel(IWacnSystemIdPair pair, LicenseViewModel license, AccessPolicyViewModel initialAssignedPolicy, bool isInterop = false)
        {
            this.pair = pair;
            this.license = license;
            // The options list stays empty until the license raises "ApplicablePolicies".
            this.license.PropertyChanged += new PropertyChangedEventHandler(license_PropertyChanged);
            this.initialAssignedPolicy = initialAssignedPolicy;
            this.IsInterop = isInterop;
        }

        ~WacnSystemIdViewModel()
        {
            Dispose(false);
        }

        /// <summary>
        /// Gets or sets the access policy assigned to the WACN system ID pair represented by this view model.
        /// </summary>
        /// <value>An <see cref="AccessPolicyAssignmentOptionViewModel"/> object assigned to this view model.</value>
        /// <remarks>
        /// The object returned by this property is an option wrapper around the actual assigned access policy. The value
        /// for this property can be set with an option from <see cref="ApplicablePolicyOptions">the ApplicablePolicyOptions collection</see>.
        /// </remarks>
        public AccessPolicyAssignmentOptionViewModel AccessPolicy
        {
            get
            {
                return this.policy;
            }

            set
            {
                // The prompt appears only when replacing an existing selection with one whose
                // pending policy differs and the license reports a name clash. The first
                // assignment, from null, never prompts.
                if (value != null && this.policy != null && !this.policy.Policy.PendingPolicy.Equals(value.Policy.PendingPolicy) && license.WillAssignmentResultInMoreThanOnePolicyWithSameName(this, value.Policy))
                {
                    MessageBoxResult response = base.RaiseRequestShowMessageBox(StringsResource.res_SelectionResultsInDifferentPoliciesWithSameNamePrompt, MessageBoxButton.YesNo, MessageBoxImage.Exclamation);

                    if (response == MessageBoxResult.No)
                    {
                        AccessPolicyAssignmentOptionViewModel value0 = this.policy;
                        // Revert after the user answers No. The revert is deferred to the
                        // dispatcher so the binding that just pushed the rejected value finishes
                        // first. Passing through null forces a fresh "AccessPolicy" change so the
                        // UI shows the old selection again. It also skips the duplicate-name
                        // prompt on restore, because that check needs a non-null current policy.
                        this.license.Dispatcher.BeginInvoke((ThreadStart)delegate { AccessPolicy = null; AccessPolicy = value0; });
                        return;
                    }
                }

                // An option that is deselected stops reporting changes. Reassigning the same
                // instance keeps its flag, which is recomputed below anyway.
                if (this.policy != null && !object.ReferenceEquals(this.policy, value))
                {
                    policy.HasChanges = false;
                }

                this.policy = value;

                if (this.policy != null)
                {
                    policy.HasChanges = license.HasChangesComparedToOriginalPolicy(this);
                    this.license.UpdateAccessPolicyAssignment(this.pair, this.PendingPolicy);
                }

                this.RaisePropertyChanged("AccessPolicy");

                // When the selection is null these properties fall back to the initial policy, and
                // no change is raised for them.
                if (this.policy != null)
                {
                    this.RaisePropertyChanged("HasErrors");
                    this.RaisePropertyChanged("HasChanges");
                    this.RaisePropertyChanged("HasChangesInPolicy");
                }
            }
        }

        /// <summary>
        /// Every option in the list is subscribed, so these relays fire for any option, not only
        /// the selected one.
        /// </summary>
        void AccessPolicyAssignmentOptionViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "HasErrors")
            {
                RaisePropertyChanged("HasErrors");
            }
            else if (e.PropertyName == "HasChanges")
            {
                RaisePropertyChanged("HasChanges");
            }
            else if (e.PropertyName == "HasChangesInPolicy")
            {
                RaisePropertyChanged("HasChangesInPolicy");
            }
        }

        /// <summary>
        /// Gets the sequence of applicable <see cref="AccessPolicyAssignmentOptionViewModel">policy assignment options</see> that this
        /// system may be assigned.
        /// </summary>
        /// <value>An <see cref="ObservableCollection{T}"/> containing <see cref="AccessPolicyAssignmentOptionViewModel">policy options</see>
        /// applicable to this system.</value>
        public ObservableCollection<AccessPolicyAssignmentOptionViewModel> ApplicablePolicyOptions
        {
            get
            {
                return this.applicablePolicyOptions;
            }
        }

        internal void AssignDefaultPolicy()
        {
            this.AccessPolicy = GetDefaultAccessPolicyOptionForLicenseType();
        }

        void DetermineApplicablePolicyAssignmentOptions()
        {
            // This is captured before the list is rebuilt. Afterwards AccessPolicy may still point
            // at a disposed option from the old list until it is reassigned below.
            bool needToInitializePolicyWithInMemoryValues = AccessPolicy == null;
            // Notifications stay suspended while the list is cleared and refilled. They are
            // resumed in finally, so an exception cannot leave them off.
            applicablePolicyOptions.SuspendCollectionChangedNotifications();

            try
            {
                // Options are recreated on every rebuild, so the new selection is matched through
                // this.Policy (the underlying policy) and never through the old option instance.
                foreach (var option in applicablePolicyOptions) 
                {
                    option.Dispose();
                }
                applicablePolicyOptions.Clear();
                foreach (AccessPolicyViewModel policy in license.ApplicablePolicies)
                {
                    // Policies without a License are base or distribution policies and are always
                    // offered. A license-owned policy is offered only if this license owns it and
                    // its name matches the initial policy, ignoring case in the current culture.
                    bool isBaseOrDistributionPolicy = policy.License == null;
                    bool isPolicyUniqueToLicense = policy.License != null && policy.License.Id == license.Id;
                    
                    if (isBaseOrDistributionPolicy || (isPolicyUniqueToLicense && String.Compare(initialAssignedPolicy.Name, policy.Name, StringComparison.CurrentCultureIgnoreCase) == 0))
                    {
                        var option = new AccessPolicyAssignmentOptionViewModel(policy, license);
                        option.PropertyChanged += new PropertyChangedEventHandler(AccessPolicyAssignmentOptionViewModel_PropertyChanged);
                        applicablePolicyOptions.Add(option);
                    }
                }

                // An initial policy might not be returned by license.ApplicablePolicies if the dongle was 
                // assigned a custom policy which belongs to a license other than the one associated with
                // LicenseViewModel.
                if (needToInitializePolicyWithInMemoryValues)
                {
                    // A reference match means the initial policy object is still in the list
                    // unchanged.
                    AccessPolicyAssignmentOptionViewModel candidateOption = applicablePolicyOptions.FirstOrDefault(x => Object.ReferenceEquals(x.Policy, initialAssignedPolicy));

                    if (candidateOption == null)
                    {
                        // If an option wasn't explicitly returned for the initially assigned policy, the assigned policy might have 
                        // been changed since loading the dongle UI data so look for applicable policies with the same name that are
                        // still assignable to this station. Owing to the use of LicenseViewModel.ApplicablePolicies to determine
                        // the policy options that can be applied to this system, we don't need to worry about the case where a policy
                        // from the same name as the the initial policy is changed to one with entitlements requiring another license
                        // because such a change is not allowed.
                        var candidateOptions = applicablePolicyOptions.Where(x => String.Compare(x.Policy.Name, this.Policy.Name, StringComparison.CurrentCultureIgnoreCase) == 0 && x.Policy.Equals(this.Policy)).ToList<AccessPolicyAssignmentOptionViewModel>();

                        // When several options have the same name and equal policies, a non-custom
                        // option wins. Otherwise the first one in list order is used.
                        if (candidateOptions.Count > 1)
                        {
                            // Select a non-custom implicit policy if there was more than one candidate option
                            candidateOption = candidateOptions.FirstOrDefault(x => x.AccessPolicySource != AccessPolicyViewModelSource.Custom);

                            if (candidateOption == null)
                            {
                                // If there was no implicit policy, just select the first one
                                candidateOption = candidateOptions[0];
                            }
                        }
                        else if (candidateOptions.Count == 1)
                        {
                            candidateOption = candidateOptions[0];
                        }
                    }

                    this.AccessPolicy = candidateOption;

                    AccessPolicy.HasChanges = license.HasChangesComparedToOriginalPolicy(this);

                    if (AccessPolicy.HasChanges)
                    {
                        license.UpdateAccessPolicyAssignment(pair, AccessPolicy.Policy.PendingPolicy);
                    }
                }
                else
                {
                    // Select the new policy whose Policy instance is same as the Policy of previous AccessPolicyAssignmentOptionViewModel instance.
                    // If there was more than one candidate option then select a non-custom implicit policy. If there was no implicit policy then
                    // just select the first one.
                    var candidateOptions = applicablePolicyOptions.Where(x => String.Compare(x.Policy.Name, this.Policy.Name, StringComparison.CurrentCultureIgnoreCase) == 0 && x.Policy.Equals(this.Policy)).ToList<AccessPolicyAssignmentOptionViewModel>();
                    AccessPolicyAssignmentOptionViewModel candidateOption = null;

                    if (candidateOptions.Count > 1)
                    {
                        candidateOption = candidateOptions.FirstOrDefault(x => x.AccessPolicySource != AccessPolicyViewModelSource.Custom);

                        if (candidateOption == null)
                        {
                            candidateOption = candidateOptions[0];
                        }
                    }
                    else if (candidateOptions.Count == 1)
                    {
                        candidateOption = candidateOptions[0];
                    }

                    // If the previous policy is no longer offered, fall back to the default for
                    // the license type.
                    if (candidateOption == null)
                    {
                        candidateOption = GetDefaultAccessPolicyOptionForLicenseType();
                    }

                    this.AccessPolicy = candidateOption;
                }
            }
            finally
            {
                applicablePolicyOptions.ResumeCollectionChangedNotifications(true);
            }
        }

        /// <summary>
        /// Releases all of the resources allocated for this object.
        /// </summary>
        /// <remarks>
        /// This instance should not be used after calling this method. 
        /// </remarks>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        void Dispose(bool disposing)
        {
            if (!disposed)
            {
                // The flag is set first so that repeated calls, or a finalizer after Dispose, do
                // nothing.
                disposed = true;
                // Other objects are touched only on an explicit Dispose, because from the
                // finalizer they may already have been finalized.
                if (disposing) 
                {
                    if (license != null)
                    {
                        // Removing a new delegate with the same target and method detaches the
                        // handler added in the constructor. The license then no longer rebuilds
                        // options on this instance.
                        license.PropertyChanged -= new PropertyChangedEventHandler(license_PropertyChanged);
                        license = null;
                    }

                    if (applicablePolicyOptions != null)
                    {
                        foreach (var option in applicablePolicyOptions) 
                        {
                            option.Dispose();
                        }
                        applicablePolicyOptions = null;
                    }
                }
            }
        }

        // Precondition: license, pair properties are initialized
        AccessPolicyAssignmentOptionViewModel GetDefaultAccessPolicyOptionForLicenseType()
        {
            // The caller also needs the options list to be populated already, since the default is
            // chosen from it.
            AccessPolicyAssignmentOptionViewModel defaultPolicy = null;
            if (this.IsInterop)
            {
                // First throws InvalidOperationException when no option matches. An interop
                // pair must offer a ReadOnly option, and any other license must offer an
                // Unrestricted one.
                defaultPolicy = applicablePolicyOptions.First(x => x.AccessPolicySource == AccessPolicyViewModelSource.ReadOnly);
            }
            else
            {
                defaultPolicy = applicablePolicyOptions.First(x => x.AccessPolicySource == AccessPolicyViewModelSource.Unrestricted);
            }
            return defaultPolicy;
        }

        internal AccessPolicyAssignmentOptionViewModel GetDongleAccessPolicyForCurrentAccessPolicy()
        {
            AccessPolicyAssignmentOptionViewModel policyOption = null;

            // The result is null when the pending policy cannot be modified. For a policy not
            // owned by a license, the result is the license-owned option with the same name, or
            // null if there is none. AccessPolicy must be non-null.
            if (this.AccessPolicy.Policy.PendingPolicy.CanModifyPolicy)
            {
                if (this.AccessPolicy.Policy.License == null)
                {
                    policyOption = this.applicablePolicyOptions.FirstOrDefault(x => x.Policy.License != null && String.Compare(x.Policy.Name, this.Policy.Name, StringComparison.CurrentCultureIgnoreCase) == 0);
                }
                else
                {
                    policyOption = AccessPolicy;
                }

            }

            return policyOption;
        }

        /// <inheritdoc/>
        public override bool HasErrors
        {
            get
            {
                bool hasErrors = false;

                // With nothing selected, the errors of the initially assigned policy are reported.
                if (policy != null)
                {
                    hasErrors = policy.HasErrors;
                }
                else
                {
                    hasErrors = initialAssignedPolicy.HasErrors;
                }

                return hasErrors;
            }
        }

        public bool HasChanges
        {
            get 
            {
                bool hasChanges = false;

                // With nothing selected, the changes of the initially assigned policy are
                // reported.
                if (policy != null)
                {
                    hasChanges = policy.HasChanges;
                }
                else
                {
                    hasChanges = initialAssignedPolicy.HasChanges;
                }

                return hasChanges;
            }
        }

        /// <summary>
        /// Gets a value that indicates whether the access policy associated with this view model has changed for any reason.
        /// </summary>
        /// <value><see langword="true"/> if the access policy is new or has been changed (moved from a custom policy to a read-only policy, for example),
        /// otherwise <see langword="false"/>.</value>
        public bool HasChangesInPolicy
        {
            get
            {
                bool hasChanges = false;

                // Unlike HasChanges, this has no fallback and reports false when nothing is
                // selected.
                if (policy != null)
                {
                    hasChanges = policy.HasChangesInPolicy;
                }

                return hasChanges;
            }
        }

        public bool IsEditable
        {
            get
            {
                bool editable = false;
                // Only distribution licenses are editable. An interop system also needs a master
                // for its interop network, and any other system needs a compatible master.
                if (this.license.IsDistribution)
                {
                    if (this.IsInterop)
                    {
                        editable = license.IsMasterAvailableForInteropNetwork(this);
                    }
                    else
                    {
                        editable = license.IsCompatibleMasterAvailable;
                    }
                }
                return editable;
            }
        }

        /// <summary>
        /// Gets a value that indicates whether the system represented by this view model is an interop system.
        /// </summary>
        /// <value>
        /// <see langword="true" />, if the system is an interop system, otherwise <see langword="false" />.
        /// </value>
        public bool IsInterop
        {
            get;
            // The value is fixed at construction.
            private set;
        }

        void license_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ApplicablePolicies")
            {
                DetermineApplicablePolicyAssignmentOptions();
            }
        }

        /// <summary>
        /// Gets the <see cref="IWacnSystemIdPair">system identity pair</see> represented by this view model.
        /// </summary>
        /// <value>An <see cref="IWacnSystemIdPair"/> object representing the system created from the provided properties.</value>
        internal IWacnSystemIdPair Pair
        {
            get
            {
                return pair;
            }
        }

        /// <summary>
        /// Gets the policy applied to this system.
        /// </summary>
        /// <value>An <see cref="AccessPolicyViewModel"/> object corresponding to the currently assigned policy, or the initially
        /// assigned policy if no policy is assigned.</value>
        /// <remarks>
        /// The <see cref="AccessPolicyAssignmentOptionViewModel"/> maintains proper state for updating comparison to determine whether
        /// assignment changes have been made; this property just returns the underlying policy.
        /// </remarks>
        AccessPolicyViewModel Policy
        {
            get
            {
                AccessPolicyViewModel assignedPolicy = null;

                // The selected option's policy is used, or the initial policy when there is no
                // selection.
                if (this.AccessPolicy != null && this.AccessPolicy.Policy != null)
                {
                    assignedPolicy = this.AccessPolicy.Policy;
                }
                else
                {
                    assignedPolicy = this.initialAssignedPolicy;
                }

                return assignedPolicy;
            }
        }

        /// <summary>
        /// Gets <see cref="IAccessPolicy"/> object containing the current policy pending assignment to the WACN system ID
        /// pair represented by this view model.
        /// </summary>
        /// <value><see cref="IAccessPolicy"/> object with the access policy to be assigned to the system on dongle update.</value>
        internal IAccessPolicy PendingPolicy
        {
            get
            {
                IAccessPolicy policy = null;

                // On dongle update the selected option's pending policy is written, or the initial
                // policy's when nothing is selected.
                if (this.policy != null)
                {
                    policy = this.policy.Policy.PendingPolicy;
                }
                else
                {
                    policy = this.initialAssignedPolicy.PendingPolicy;
                }

                return policy;
            }
        }

        /// <summary>
        /// Gets the SUID or LSID for this system.
        /// </summary>
        /// <value>A string containing the system identifier.</value>
        public string SystemId
        {
            get
            {
                return this.pair.SystemId;
            }
        }

        /// <summary>
        /// Gets the WACN.
        /// </summary>
        /// <value>A string containing the WACN.</value>
        public string Wacn
        {
            get
            {
                return this.pair.Wacn;
            }
        }
    }
}
