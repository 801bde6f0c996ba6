/*
 * Wraps one access policy for editing in a WPF view. Edits go to a working copy (policy), while
 * policyOriginal holds the last applied state, and HasChanges compares the two. Unit ID and talk
 * group ID restrictions appear as RangeViewModel collections that mirror the policy's range lists.
 * The New… entry properties validate typed text into a scratch range, and the add commands merge
 * that range into a list, sort it and copy the order back into the policy. Apply commits the
 * working copy, Cancel restores it from the original, and Save, Delete and
 * EnsureSavedFileIsPresent map the policy name to an XML file in a given folder.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using TORLELINComponent;
using TinyLogLib;


namespace ZenmeLix.ViewModels
{
	public sealed class AccessPolicyViewModel : ViewModel
	{
		#region Constants

		/// <summary>
		/// Inclusive bounds that RangeSet enforces on typed IDs, the caps on list length that
		/// RangeCanAdd checks and the count messages show, and the longest name ValidateName
		/// accepts.
		/// </summary>
		private const uint				MaxUnitId					= 16777211;
		private const uint				MinUnitId					= 1;
		private const int				MaxUnitIdRanges				= 32;
		private const uint				MaxTalkGroupId				= 65535;
		private const uint				MinTalkGroupId				= 0;
		private const int				MaxTalkGroupIdRanges		= 32;
		private const int				MaxNameLength				= 32;

		#endregion


		#region Fields

		private ICommand		unitIdAddCommand;
		private ICommand		unitIdRemoveCommand;
        
		private ICommand		talkGroupIdAddCommand;
		private ICommand		talkGroupIdRemoveCommand;

		private bool					newPolicy;
		/// <summary>
		/// policy is the working copy that every setter and range command edits; policyOriginal is
		/// the last applied state that HasChanges compares against and Cancel restores from. They
		/// are one object until a clone is made.
		/// </summary>
		private IAccessPolicy			policy;
		private IAccessPolicy			policyOriginal;
		private LicenseViewModel		licenseViewModel;
		private bool					hasChanges;

		private AccessPolicyViewModelSource	viewModelAccessPolicySource;

		/// <summary>
		/// View-model mirrors of policy.UnitIds and policy.TalkGroupIds, filled by ParseRanges and
		/// rebuilt in sorted order by RangeAdd; a removal must touch both the mirror and the policy
		/// list.
		/// </summary>
		private ObservableCollection<RangeViewModel>	unitIds					= new ObservableCollection<RangeViewModel>();
		/// <summary>
		/// Scratch ranges behind the New…IdMin/Max entry boxes; RangeSet writes valid typed values
		/// into them, and RangeAdd stores them and then swaps in a fresh copy.
		/// </summary>
		private IRange									newUnitIdRange;
		
		private ObservableCollection<RangeViewModel>	talkGroupIds			= new ObservableCollection<RangeViewModel>();
		private IRange									newTalkGroupIdRange;

		private RangeViewModel		selectedUnitId;
		private RangeViewModel		selectedTalkGroupId;

		#endregion


		#region Public Events
		
		/// <summary>
		/// Raised by the add commands after RangeAdd returns, whatever its outcome.
		/// </summary>
		internal event EventHandler TalkGroupIdAdded;
		internal event EventHandler UnitIdAdded;
		/// <summary>
		/// ValidateName passes the trimmed name and this view model; with several handlers
		/// attached, only the last handler's result is used, as with any multicast delegate that
		/// returns a value.
		/// </summary>
		internal event Func<string, AccessPolicyViewModel, bool> IsNameUnique;

		#endregion


		/// <summary>
		/// Used for existing policies, with newPolicy false so HasChanges starts from a comparison;
		/// LoadFrom passes Custom.
		/// </summary>
		internal AccessPolicyViewModel(IAccessPolicy policy, AccessPolicyViewModelSource viewModelAccessPolicySource)
			: this(policy, viewModelAccessPolicySource, false)
		{
			ParseRanges();
		}

		internal AccessPolicyViewModel(IAccessPolicy policy, AccessPolicyViewModelSource viewModelAccessPolicySource, bool newPolicy)
		{
			// Only modifiable policies get a clone; a read-only policy keeps policy and
			// policyOriginal as one object, and HasChanges then reports false.
			this.policy = policyOriginal = policy;
            if (this.policy.CanModifyPolicy)
            {
                this.policy = policy.Clone() as IAccessPolicy;
            }
			this.viewModelAccessPolicySource = viewModelAccessPolicySource;
			this.newPolicy = newPolicy;

			// A new policy counts as changed until applied, so it can be applied with no edits at
			// all.
			if (newPolicy)
			{
				hasChanges = true;
			}


			ParseRanges();

			// Scratch ranges start at each type's minimum: 1..1 for unit IDs and 0..0 for talk
			// groups.
			newUnitIdRange = AccessPolicyFactory.CreateAccessPolicyRange(1, 1);
			newTalkGroupIdRange = AccessPolicyFactory.CreateAccessPolicyRange(0, 0);

			// RangeGetMax/Min return a non-null invalid value in place of the range bound, so
			// these empty values make the entry boxes start blank instead of showing 1 or 0.
			SetInvalidValue("NewUnitIdMax", string.Empty);
			SetInvalidValue("NewUnitIdMin", string.Empty);

			SetInvalidValue("NewTalkGroupIdMax", string.Empty);
			SetInvalidValue("NewTalkGroupIdMin", string.Empty);
		}

        internal AccessPolicyViewModel(IAccessPolicy policy, LicenseViewModel licenseViewModel)
        {
			this.policy = policyOriginal = policy;
            // Policies tied to a license: the policy is not cloned, and with a license view model
            // present IsEditable is false.
            viewModelAccessPolicySource = AccessPolicyViewModelSource.Dongle;
			
			this.licenseViewModel = licenseViewModel;

			if (this.licenseViewModel != null)
			{
				// Relays the license's Name changes as DongleName.
				this.licenseViewModel.PropertyChanged += licenseViewModel_PropertyChanged;
			}

			ParseRanges();

			newUnitIdRange = AccessPolicyFactory.CreateAccessPolicyRange(1, 1);
			newTalkGroupIdRange = AccessPolicyFactory.CreateAccessPolicyRange(0, 0);

			SetInvalidValue("NewUnitIdMax", string.Empty);
			SetInvalidValue("NewUnitIdMin", string.Empty);

			SetInvalidValue("NewTalkGroupIdMax", string.Empty);
			SetInvalidValue("NewTalkGroupIdMin", string.Empty);
        }

		public AccessPolicyViewModelSource AccessPolicySource
		{
			get { return viewModelAccessPolicySource; }
		}

		// Summary:
		//     Gets a string representing the AccessPolicy's source
		public string AccessPolicySourceString
		{
			get
			{
				string value = string.Empty;

				// ReadOnly and Reserved both display as "Reserved" and Dongle as "Dongle"; any
				// other source, such as Custom, gives an empty string.
				if (viewModelAccessPolicySource == AccessPolicyViewModelSource.ReadOnly || viewModelAccessPolicySource == AccessPolicyViewModelSource.Reserved)
				{
					value = "Reserved";
				}
				else if (viewModelAccessPolicySource == AccessPolicyViewModelSource.Dongle)
				{
					value = "Dongle";
				}

				return value;
			}
		}


		/// <summary>
		/// Commits the working copy: policyOriginal becomes the edited object, and a fresh clone
		/// becomes the new working copy so later edits stay out of the committed state. Writing the
		/// new file is left to Save; this only removes the file under the old name.
		/// </summary>
		internal void Apply(string storageDirectory)
		{
			// If the name has been changed, delete the old file.
			if (!New && HasChangesToName)
			{
				// Built from the original name with the same folder\name.xml pattern that Save
				// uses.
				string fileNameOld = string.Format("{0}\\{1}.xml", storageDirectory, policyOriginal.Name);

				try
				{
					File.Delete(fileNameOld);
				}
				catch (Exception ex)
				{
					// A failed delete is only logged; Apply still commits the edits.
					TinyLog.Singleton.LogWarning(string.Format("Unable to delete old access policy:  {0}", fileNameOld));
					TinyLog.Singleton.LogException(ex);
				}
			}
			
			policyOriginal = policy;
			policy = policy.Clone() as IAccessPolicy;
            newPolicy = false;

            HasChanges = false;
		}

		internal bool CanApply
		{
			// Requires an editable policy with unapplied changes and no validation errors.
			get { return IsEditable && HasChanges && !HasErrors; }
		}

		internal bool CanCancel
		{
			// New policies cannot be cancelled, and Cancel does nothing for them.
			get { return IsEditable && !New && HasChanges; }
		}

		internal void Cancel()
		{
			if (!New)
			{
				// Restores from a clone so that the original stays untouched by further edits,
				// then rebuilds the range mirrors and blanks the entry boxes as on construction.
				policy = policyOriginal.Clone() as IAccessPolicy;
				ParseRanges();
				HasChanges = false;
				ClearInvalidValues();
				ClearErrors();
				
				SetInvalidValue("NewUnitIdMax", string.Empty);
				SetInvalidValue("NewUnitIdMin", string.Empty);
				SetInvalidValue("NewTalkGroupIdMax", string.Empty);
				SetInvalidValue("NewTalkGroupIdMin", string.Empty);

                // Each property derived from the policy is re-announced so that bindings pick up
                // the restored values.
                RaisePropertyChanged("DisplayName");
				RaisePropertyChanged("Name");
				RaisePropertyChanged("Privilege");
				RaisePropertyChanged("IsUnitIdEditOverrideAllowedEnabled");
				RaisePropertyChanged("IsIdenSetEditAllowed");
				RaisePropertyChanged("IsTalkGroupEditAllowed");
				RaisePropertyChanged("IsTrunkedFrequencySetEditAllowed");
				RaisePropertyChanged("IsUnitIdEditOverrideAllowed");
				RaisePropertyChanged("IsUnitIdRestrictionsEntryEnabled");
				RaisePropertyChanged("IsTalkGroupIdRestrictionsEntryEnabled");
				RaisePropertyChanged("UnitIdsRestrictionCountMessage");
				RaisePropertyChanged("TalkGroupIdsRestrictionCountMessage");
			}
		}

		internal bool CanCopy
		{
			get { return policy.CanModifyPolicy; }
		}

		public bool CanShow
		{
			get
			{
				// Without a license, every policy can show; with one, the result defers to the
				// license's CanRevealErrorsAndChanges, which UpdateCanShow re-announces.
				bool canShow = true;

				if (licenseViewModel != null)
				{
					canShow = licenseViewModel.CanRevealErrorsAndChanges;
				}

				return canShow;
			}
		}

		public IList<IWacnSystemIdPair> CurrentDongleAccessPolicyP25Networks
		{
			get
			{
				// Null, not an empty list, when there is no license.
				IList<IWacnSystemIdPair> rw = null;

				if (licenseViewModel != null)
				{
					rw = licenseViewModel.GetCurrentP25NetworksAssignedTo(this);
				}

				return rw;
			}
		}

		internal void Delete(string directory)
		{
			if (!New)
			{
				string fileName = string.Format("{0}\\{1}.xml", directory, policyOriginal.Name);

				try
				{
					File.Delete(fileName);
				}
				catch (Exception ex)
				{
					TinyLog.Singleton.LogWarning(string.Format("Unable to delete access policy:  {0}", fileName));
					TinyLog.Singleton.LogException(ex);
				}
			}
		}

		public string DisplayName
		{
			get
			{	
				string value = policy.Name;

				if (licenseViewModel != null)
				{
					// With a license, its id is appended: a policy named P on license 42 displays
					// "P (42)".
					value = string.Format("{0} ({1})", value, licenseViewModel.Id);
				}

				return value;
			} 
		}

		public string DongleId
		{
			get
			{
				string id = string.Empty;

				if (licenseViewModel != null)
				{
					id = licenseViewModel.Id;
				}

				return id;
			}
		}

		public uint DongleIdForSorting
		{
			get
			{
				uint id = 0;

				if (HasDongle)
				{
					// TryParse leaves id at 0 when the license id is not an unsigned number, so
					// such policies sort together with those that have no license.
					uint.TryParse(licenseViewModel.Id, out id);
				}

				return id;
			}
		}

		public string DongleName
		{
			get
			{
				string name = string.Empty;

				if (licenseViewModel != null)
				{
					name = licenseViewModel.Name;
				}

				return name;
			}
		}

		/// <summary>
		/// Uses the working copy's name, whereas Apply and Delete use the original name; it saves
		/// only when no file exists at that path.
		/// </summary>
		internal void EnsureSavedFileIsPresent(string directory)
		{
			// Get the file name.
			string fileName = string.Format("{0}\\{1}.xml", directory, policy.Name);

			bool fileExists = File.Exists(fileName);

			if (!fileExists)
			{
				Save(directory);
			}
		}

		public bool HasChanges
		{
			get 
			{
                // Recomputed on every read: unmodifiable policies never report changes, new ones
                // always do, and any other policy compares its working copy with the original.
                if (!policy.CanModifyPolicy)
                {
                    hasChanges = false;
                }
                else if (newPolicy)
                {
                    hasChanges = true;
                }
                else
                {
                    hasChanges = !policyOriginal.Equals(policy);

                    if (!hasChanges)
                    {
                        // When Equals finds no difference, the names are also compared
                        // case-sensitively, so renaming "abc" to "Abc" still counts as a change.
                        hasChanges = !(string.Compare(policy.Name, policyOriginal.Name, StringComparison.CurrentCulture) == 0);
                    }
                }
				
				return hasChanges; 
			}
			// Only Apply and Cancel set this, to raise the notification after resetting state.
			private set
			{
				hasChanges = value;
				RaisePropertyChanged("HasChanges");
			}
		}

		private bool HasChangesToName
		{
			get
			{
				// Unlike HasChanges, this ignores case, so a rename that only changes letter case
				// does not make Apply delete the old file; new and non-editable policies never
				// report a name change.
				bool changedName = false;

				// Case insensitive string equality check.
				if (IsEditable && !newPolicy && (string.Compare(policyOriginal.Name, policy.Name, StringComparison.CurrentCultureIgnoreCase) != 0))
				{
					changedName = true;
				}

				return changedName;
			}
		}

		public bool HasDongle
		{
			get
			{
				return !(licenseViewModel == null);
			}
		}
        
		public bool IsEditable
		{
			get 
            {
                // True only when the policy allows modification and no license is attached.
                return policy.CanModifyPolicy && (licenseViewModel == null);
            }
		}

		public bool IsIdenSetEditAllowed
		{
			get { return policy.IsIdenSetEditAllowed; }
			set
			{
				policy.IsIdenSetEditAllowed = value;
				RaisePropertyChanged("IsIdenSetEditAllowed");
				RaisePropertyChanged("HasChanges");
			}
		}
        
		public bool IsTalkGroupEditAllowed
		{
			get { return policy.IsTalkGroupEditAllowed; }
			set
			{
				policy.IsTalkGroupEditAllowed = value;
				RaisePropertyChanged("IsTalkGroupEditAllowed");
				RaisePropertyChanged("IsTalkGroupIdRestrictionsEntryEnabled");
				RaisePropertyChanged("HasChanges");

				// When editing is switched off, an entry box holding an error is reset to the
				// minimum through its setter, which revalidates it and clears the error; blank
				// boxes keep their text.
				if (!policy.IsTalkGroupEditAllowed)
				{
					if (HasError("NewTalkGroupIdMax"))
					{
						NewTalkGroupIdMax = MinTalkGroupId.ToString();
					}

					if (HasError("NewTalkGroupIdMin"))
					{
						NewTalkGroupIdMin = MinTalkGroupId.ToString();
					}
				}
			}
		}

		public bool IsTalkGroupIdRestrictionsEntryEnabled
		{
			get
			{
				// Gates both talk group commands together with the range-count and error checks.
				return IsEditable && policy.IsTalkGroupEditAllowed;
			}
		}
        
		public bool IsTrunkedFrequencySetEditAllowed
		{
			get { return policy.IsTrunkedFrequencySetEditAllowed; }
			set
			{
				policy.IsTrunkedFrequencySetEditAllowed = value;
				RaisePropertyChanged("IsTrunkedFrequencySetEditAllowed");
				RaisePropertyChanged("HasChanges");
			}
		}

		public bool IsUnitIdEditOverrideAllowed
		{
			get { return policy.IsUnitIdEditOverrideAllowed; }
			set
			{
				policy.IsUnitIdEditOverrideAllowed = value;
				RaisePropertyChanged("IsUnitIdEditOverrideAllowed");
				RaisePropertyChanged("IsUnitIdRestrictionsEntryEnabled");
				RaisePropertyChanged("HasChanges");

				if (!policy.IsUnitIdEditOverrideAllowed)
				{
					if (HasError("NewUnitIdMax"))
					{
						NewUnitIdMax = MinUnitId.ToString();
					}

					if (HasError("NewUnitIdMin"))
					{
						NewUnitIdMin = MinUnitId.ToString();
					}
				}
			}
		}

		public bool IsUnitIdRestrictionsEntryEnabled
		{
			get
			{
				return IsEditable && policy.IsUnitIdEditOverrideAllowed;
			}
		}

		internal ILicense License
		{
			get
			{
				ILicense license = null;

				if (licenseViewModel != null)
				{
					license = licenseViewModel.License;
				}

				return license;
			}
		}

		public LicenseViewModel LicenseViewModel
		{
			get { return licenseViewModel; }
		}
        
		private void licenseViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			// Only the license's Name is relayed; other license changes are ignored here.
			if (e.PropertyName == "Name")
			{
				RaisePropertyChanged("DongleName");
			}
		}

		internal static AccessPolicyViewModel LoadFrom(string fileName)
		{
			AccessPolicyViewModel accessPolicyViewModel = null;

			// Returns null when the factory yields no policy; a loaded policy is marked Custom and
			// is not new.
			IAccessPolicy policy = AccessPolicyFactory.LoadFromFile(fileName);

			if (policy != null)
			{
				accessPolicyViewModel = new AccessPolicyViewModel(policy, AccessPolicyViewModelSource.Custom);
			}

			return accessPolicyViewModel;
		}

		public bool MatchesSelectedDongleAccessPolicyP25Network(string wacn, string systemId)
		{
			// Requires an exact, case-sensitive match on both parts; false when no network is
			// selected.
			return (SelectedP25Network != null && SelectedP25Network.Wacn == wacn && SelectedP25Network.SystemId == systemId);
		}

		#region Range Methods

		/// <summary>
		/// Tries newRange against each entry in list order and stops at the first non-null Merge
		/// result, returning it with the entry it came from; if nothing merges, it returns null
		/// with no entry.
		/// </summary>
		private static IRange MergeNewRangeIntoExistingOne(IRange newRange, ObservableCollection<RangeViewModel> existingRanges, out RangeViewModel mergedWith)
		{
			mergedWith = null;
			IRange range = null;

			foreach (RangeViewModel existingRange in existingRanges)
			{
				range = newRange.Merge(existingRange.Range);

				if (range != null)
				{
					mergedWith = existingRange;
					break;
				}
			}

			return range;
		}
		
		#endregion
        
		public string Name
		{
			get
			{
				return policy.Name;
			}
			set
			{
				// Trims before validating and storing, so " P " is kept as "P"; value must not be
				// null. An invalid name is still stored, with its error recorded alongside.
				value = value.Trim();
				SetError("Name", ValidateName(value));
				policy.Name = value;
				RaisePropertyChanged("Name");
				RaisePropertyChanged("HasChanges");
                RaisePropertyChanged("DisplayName");
			}
		}

		internal bool New
		{
			get { return newPolicy; }
		}

		/// <summary>
		/// All four entry properties share RangeGetMax/Min and RangeSetMax/Min and differ only in
		/// property name, scratch range, bounds and message; the property name keys both the
		/// invalid text and the error.
		/// </summary>
		public string NewTalkGroupIdMax
		{
			get
			{
				return RangeGetMax("NewTalkGroupIdMax", newTalkGroupIdRange);
			}
			set
			{
				RangeSetMax("NewTalkGroupIdMax", value, newTalkGroupIdRange, MinTalkGroupId, MaxTalkGroupId, StringsResource.res_InvalidTalkGroupId);
			}
		}

		public string NewTalkGroupIdMin
		{
			get
			{
				return RangeGetMin("NewTalkGroupIdMin", newTalkGroupIdRange);
			}
			set
			{
				RangeSetMin("NewTalkGroupIdMin", value, newTalkGroupIdRange, MinTalkGroupId, MaxTalkGroupId, StringsResource.res_InvalidTalkGroupId);
			}
		}

		public string NewUnitIdMax
		{
			get
			{
                return RangeGetMax("NewUnitIdMax", newUnitIdRange);
			}
			set
			{
				RangeSetMax("NewUnitIdMax", value, newUnitIdRange, MinUnitId, MaxUnitId, StringsResource.res_InvalidUnitId);
			}
		}

		public string NewUnitIdMin
		{
			get
			{
				return RangeGetMin("NewUnitIdMin", newUnitIdRange);
			}
			set
			{
				RangeSetMin("NewUnitIdMin", value, newUnitIdRange, MinUnitId, MaxUnitId, StringsResource.res_InvalidUnitId);
			}
		}

		#region Delegate Methods

		private bool OnCanTalkGroupIdAdd(object obj)
		{
			// Adding requires enabled entry, fewer than 32 ranges, and both boxes free of invalid
			// text and errors.
			return IsTalkGroupIdRestrictionsEntryEnabled && RangeCanAdd(MaxTalkGroupIdRanges, "NewTalkGroupIdMin", "NewTalkGroupIdMax", talkGroupIds);
		}

		private bool OnCanTalkGroupIdRemove(object obj)
		{
			return IsTalkGroupIdRestrictionsEntryEnabled && SelectedTalkGroupId != null;
		}

		private bool OnCanUnitIdAdd(object obj)
		{
			return IsUnitIdRestrictionsEntryEnabled && RangeCanAdd(MaxUnitIdRanges, "NewUnitIdMin", "NewUnitIdMax", unitIds);
		}

		private bool OnCanUnitIdRemove(object obj)
		{
			return IsUnitIdRestrictionsEntryEnabled && SelectedUnitId != null;
		}

		private void OnTalkGroupIdAdd(object obj)
		{
			RangeAdd("NewTalkGroupIdMax", "NewTalkGroupIdMin", MinTalkGroupId, talkGroupIds, policy.TalkGroupIds, ref newTalkGroupIdRange);
			RaisePropertyChanged("TalkGroupIdsRestrictionCountMessage");
			RaiseTalkGroupIdAdded();
		}

		private void OnTalkGroupIdRemove(object obj)
		{
			// The index is read before removal so that a neighbour can be selected afterwards; the
			// range leaves both the policy list and the mirror.
			int selectedIndex = talkGroupIds.IndexOf(SelectedTalkGroupId);
			policy.TalkGroupIds.Remove(SelectedTalkGroupId.Range);
			talkGroupIds.Remove(SelectedTalkGroupId);

			// Selects the previous item when there is one: removing index 2 of five selects index
			// 1, removing index 0 selects the new first item, and removing the last entry clears
			// the selection.
			if (talkGroupIds.Count > 0)
			{
				if (selectedIndex > 0)
				{
					selectedIndex--;
				}

				SelectedTalkGroupId = talkGroupIds[selectedIndex];
			}
			else
			{
				SelectedTalkGroupId = null;
			}

			RaisePropertyChanged("HasChanges");
			RaisePropertyChanged("TalkGroupIdsRestrictionCountMessage");
		}

		private void OnUnitIdAdd(object obj)
		{
			// Same flow as the talk group add, using unit ID bounds and lists.
			RangeAdd("NewUnitIdMax", "NewUnitIdMin", MinUnitId, unitIds, policy.UnitIds, ref newUnitIdRange);
			RaisePropertyChanged("UnitIdsRestrictionCountMessage");
			RaiseUnitIdAdded();
		}

		private void OnUnitIdRemove(object obj)
		{
			// OnCanUnitIdRemove ensures SelectedUnitId is set before this runs.
			int selectedIndex = unitIds.IndexOf(SelectedUnitId);
			policy.UnitIds.Remove(SelectedUnitId.Range);
			unitIds.Remove(SelectedUnitId);

			if (unitIds.Count > 0)
			{
				if (selectedIndex > 0)
				{
					selectedIndex--;
				}

				SelectedUnitId = unitIds[selectedIndex];
			}
			else
			{
				SelectedUnitId = null;
			}

			RaisePropertyChanged("HasChanges");
			RaisePropertyChanged("UnitIdsRestrictionCountMessage");
		}

		#endregion


		/// <summary>
		/// Rebuilds both mirrors from the current working copy by wrapping the policy's own range
		/// objects; needed whenever policy is replaced, as in Cancel.
		/// </summary>
		private void ParseRanges()
		{
			talkGroupIds.Clear();

			foreach (IRange range in policy.TalkGroupIds)
			{
				talkGroupIds.Add(new RangeViewModel(range));
			}


			unitIds.Clear();
			
			foreach (IRange range in policy.UnitIds)
			{
				unitIds.Add(new RangeViewModel(range));
			}
		}

		internal IAccessPolicy PendingPolicy
		{
			get { return policy; }
		}


		#region Convenience Methods

		internal IAccessPolicy Policy
		{
			get
			{
				// Returns the last applied policy; PendingPolicy gives the working copy with any
				// unapplied edits.
				if (policyOriginal != null)
				{
					return policyOriginal;
				}

				return policy;
			}
		}
				
        /// <summary>
        /// With no handler attached, every name counts as unique.
        /// </summary>
        private bool RaiseIsNameUnique(string name)
        {
            if (IsNameUnique != null)
            {
                return IsNameUnique(name, this);
            }
            else
            {
                return true;
            }
        }

		private void RaiseTalkGroupIdAdded()
		{
			if (TalkGroupIdAdded != null)
			{
				TalkGroupIdAdded(this, EventArgs.Empty);
			}
		}

		private void RaiseUnitIdAdded()
		{
			if (UnitIdAdded != null)
			{
				UnitIdAdded(this, EventArgs.Empty);
			}
		}
		/// <summary>
		/// Adds the scratch range to one list. If the range merges with an existing entry, the user
		/// is asked; declining adds nothing. Accepting removes each entry that merges and keeps
		/// merging the result with the rest until none merge, then adds the single combined range.
		/// The mirror is then sorted, and the policy list is rebuilt in the same order.
		/// </summary>
		private void RangeAdd(string maxPropertyName, string minPropertyName, uint rangeMin, ObservableCollection<RangeViewModel> ranges, IList<IRange> policyRanges , ref IRange range)
		{
			// Check if the min is greater than the max.
			if (range.Min > range.Max)
			{
				// Reversed bounds are swapped before merging, so typing 10 as minimum and 5 as
				// maximum stores 5..10; the boxes are refreshed to show the swap.
				uint temp		= range.Min;
				range.Min		= range.Max;
				range.Max		= temp;
				RaisePropertyChanged(minPropertyName);
				RaisePropertyChanged(maxPropertyName);
			}

			RangeViewModel mergedWith = null;
			IRange mergedRange = MergeNewRangeIntoExistingOne(range, ranges, out mergedWith);

			if (mergedRange != null)
			{
				// Any reply other than Yes returns early, leaving both lists untouched.
				MessageBoxResult userReply = RaiseRequestShowMessageBox(StringsResource.res_PromptUserToMergeRanges, MessageBoxButton.YesNo, MessageBoxImage.Question);

				if (userReply == MessageBoxResult.Yes)
				{
					// While a match exists, remove the range and try to merge with others.
					IRange mergedRangeLocal = mergedRange;

					do
					{
						// With entries A and B both merging, the first pass removes A and finds
						// that B merges with the result; the second pass removes B, finds nothing
						// and adds the combined range once.
						ranges.Remove(mergedWith);
						mergedRange = MergeNewRangeIntoExistingOne(mergedRangeLocal, ranges, out mergedWith);

						if (mergedRange == null)
						{
							ranges.Add(new RangeViewModel(mergedRangeLocal));
						}
						else
						{
							mergedRangeLocal = mergedRange;
						}
					} while (mergedRange != null);
				}
				else
				{
					return;
				}
			}
			else
			{
				// The scratch range object itself is stored here, which is why a fresh copy
				// replaces it below.
				ranges.Add(new RangeViewModel(range));
			}

			// Sort.
			IList<RangeViewModel> rangesSorted = ranges.OrderBy(x => x).ToList();

			// Clear both.
			ranges.Clear();
			// Both lists are cleared and refilled from the sorted mirror, so the policy's order
			// matches the displayed order; sorting uses RangeViewModel's default comparison.
			policyRanges.Clear();

			// Re-add.
			foreach(RangeViewModel r in rangesSorted)
			{
				policyRanges.Add(r.Range);
				ranges.Add(r);
			}

			// Create a new range.
			range = AccessPolicyFactory.CreateAccessPolicyRange(range.Min, range.Max);

			// Clear previously set invalid values.
			SetInvalidValue(maxPropertyName, string.Empty);
			// The scratch range was replaced by a copy with the same bounds, so later typing
			// cannot alter the stored entry; the empty invalid values blank the boxes again as on
			// construction.
			SetInvalidValue(minPropertyName, string.Empty);
			RaisePropertyChanged(maxPropertyName);
			RaisePropertyChanged(minPropertyName);
			
			RaisePropertyChanged("HasChanges");
		}

		private bool RangeCanAdd(int maxRanges, string minPropertyName, string maxPropertyName, ObservableCollection<RangeViewModel> ranges)
		{
			// Caps the count before an add: 31 entries allow one more, while 32 block it. Any
			// invalid text or error in either box also blocks the add.
			bool result = ranges.Count < maxRanges;

			if (result)
			{
				// Check errors/invalids.
				result = (!HasInvalidValue(minPropertyName) && !HasError(minPropertyName)) &&
						 (!HasInvalidValue(maxPropertyName) && !HasError(maxPropertyName));
			}

			return result;
		}

		private string RangeGetMax(string propertyName, IRange range)
		{
			// Invalid text, including the blanks set by construction, Cancel and RangeAdd, is
			// shown in preference to the stored bound, so the box keeps what was typed.
			string value = GetInvalidValue(propertyName);

            if (value != null)
            {
                return value;
            }

            return range.Max.ToString(CultureInfo.CurrentCulture);
		}

		private string RangeGetMin(string propertyName, IRange range)
		{
			string value = GetInvalidValue(propertyName);

			if (value != null)
			{
				return value;
			}

			return range.Min.ToString(CultureInfo.CurrentCulture);
		}

		private void RangeSet(string propertyName, string value, IRange range, uint min, uint max, string errorMessage, bool setMax)
		{
			// Blank input is kept as invalid text without an error message, and the range keeps
			// its previous bound.
			if (string.IsNullOrWhiteSpace(value))
			{
				SetInvalidValue(propertyName, value);
				ClearError(propertyName);
			}
			else
			{
				uint parsedValue;

				// Negative numbers and non-numeric text fail to parse; a parsed value outside
				// min..max, such as 70000 for a talk group, is also an error. Either way the range
				// is unchanged, and the message receives min and max as its two format arguments.
				if (uint.TryParse(value, out parsedValue))
				{
					if ((parsedValue >= min) && (parsedValue <= max))
					{
						if (setMax)
						{
							range.Max = parsedValue;
						}
						else
						{
							range.Min = parsedValue;
						}

						// A valid value writes the bound and clears both the stored text and any
						// earlier error.
						ClearInvalidValue(propertyName);
						ClearError(propertyName);
					}
					else
					{
						SetInvalidValue(propertyName, value);
						SetError(propertyName, string.Format(errorMessage, min, max));
					}
				}
				else
				{
					SetInvalidValue(propertyName, value);
					SetError(propertyName, string.Format(errorMessage, min, max));
				}
			}

			// Raised in every case so that the box rereads either the stored text or the new
			// bound.
			RaisePropertyChanged(propertyName);
		}

		private void RangeSetMax(string propertyName, string value, IRange range, uint min, uint max, string errorMessage)
		{
			RangeSet(propertyName, value, range, min, max, errorMessage, true);
		}

		private void RangeSetMin(string propertyName, string value, IRange range, uint min, uint max, string errorMessage)
		{
			RangeSet(propertyName, value, range, min, max, errorMessage, false);
		}

		/// <summary>
		/// Writes the working copy to folder\name.xml under its current name; after a rename, Apply
		/// removes the old file, not this method.
		/// </summary>
		internal void Save(string directory)
		{
			// Get the file name.
			string fileName = string.Format("{0}\\{1}.xml", directory, policy.Name);

			// Save the file.
			AccessPolicyFactory.SaveToFile(fileName, policy);
		}
		
		public IWacnSystemIdPair SelectedP25Network
		{
			get;
			set;
		}

		public RangeViewModel SelectedTalkGroupId
		{
			get { return selectedTalkGroupId; }
			set
			{
				selectedTalkGroupId = value;
				RaisePropertyChanged("SelectedTalkGroupId");
			}
		}

		public RangeViewModel SelectedUnitId
		{
			get { return selectedUnitId; }
			set
			{
				selectedUnitId = value;
				RaisePropertyChanged("SelectedUnitId");
			}
		}

		public ICommand TalkGroupIdAddCommand
		{
			get
			{
				// Each command is created on first access and reused; its CanExecute callback is
				// the matching OnCan… method.
				if (talkGroupIdAddCommand == null)
				{
					talkGroupIdAddCommand = new RelayCommand(OnTalkGroupIdAdd, OnCanTalkGroupIdAdd);
				}

				return talkGroupIdAddCommand;
			}
		}

		public ICommand TalkGroupIdRemoveCommand
		{
			get
			{
				if (talkGroupIdRemoveCommand == null)
				{
					talkGroupIdRemoveCommand = new RelayCommand(OnTalkGroupIdRemove, OnCanTalkGroupIdRemove);
				}

				return talkGroupIdRemoveCommand;
			}
		}

		public ObservableCollection<RangeViewModel> TalkGroupIds
		{
			get { return talkGroupIds; }
		}

		public string TalkGroupIdsRestrictionCountMessage
		{
			get
			{
				string value = string.Empty;

				// Gives, for example, "3 of 32 restrictions"; ReadOnly and Reserved sources show
				// nothing.
				if (AccessPolicySource != AccessPolicyViewModelSource.ReadOnly && AccessPolicySource != AccessPolicyViewModelSource.Reserved)
				{
					value = string.Format("{0} of {1} restrictions", talkGroupIds.Count, MaxTalkGroupIdRanges);
				}

				return value;
			}
		}

		public override string this[string propName]
		{
			get
			{
				// DisplayName reports a summary message whenever the policy has any error; other
				// properties use the base lookup.
				if (("DisplayName" == propName) && HasErrors)
				{
					return StringsResource.res_AccessPolicyHasErrors;
				}

				return base[propName];
			}
		}

		public AccessPolicyPrivilege Privilege
		{
			get { return policy.Privilege; }
			set
			{
				policy.Privilege = value;
				RaisePropertyChanged("Privilege");
                RaisePropertyChanged("IsUnitIdEditOverrideAllowedEnabled");
				RaisePropertyChanged("IsUnitIdRestrictionsEntryEnabled");
				RaisePropertyChanged("IsTalkGroupIdRestrictionsEntryEnabled");
				RaisePropertyChanged("HasChanges");
			}
		}

		public ICommand UnitIdAddCommand
		{
			get
			{
				if (unitIdAddCommand == null)
				{
					unitIdAddCommand = new RelayCommand(OnUnitIdAdd, OnCanUnitIdAdd);
				}

				return unitIdAddCommand;
			}
		}

		public ICommand UnitIdRemoveCommand
		{
			get
			{
				if (unitIdRemoveCommand == null)
				{
					unitIdRemoveCommand = new RelayCommand(OnUnitIdRemove, OnCanUnitIdRemove);
				}

				return unitIdRemoveCommand;
			}
		}

		public ObservableCollection<RangeViewModel> UnitIds
		{
			get { return unitIds; }
		}

		public string UnitIdsRestrictionCountMessage
		{
			get
			{
				string value = string.Empty;

				if (AccessPolicySource != AccessPolicyViewModelSource.ReadOnly && AccessPolicySource != AccessPolicyViewModelSource.Reserved)
				{
					value = string.Format("{0} of {1} restrictions", unitIds.Count, MaxUnitIdRanges);
				}

				return value;
			}
		}

		/// <summary>
		/// Lets the owner re-announce CanShow, since licenseViewModel_PropertyChanged relays only
		/// name changes.
		/// </summary>
		internal void UpdateCanShow()
		{
			RaisePropertyChanged("CanShow");
		}

		internal void ValidateName()
		{
			// Needed because uniqueness depends on other policies and can change without this name
			// being set.
			SetError("Name", ValidateName(Name));
		}

		/// <summary>
		/// Returns an empty string when the name is valid. The name must be 1 to 32 characters
		/// after trimming, hold no character a file name cannot, and be unique among the other
		/// policies; with no handler attached it counts as unique.
		/// </summary>
		private string ValidateName(string name)
		{
			string message = string.Empty;

            if (!string.IsNullOrWhiteSpace(name))
            {
                name = name.Trim();

                // Length is checked on the trimmed name, so "  abc  " counts as 3 characters; a
                // name over 32 characters fails before the character and uniqueness checks.
                if (name.Length <= MaxNameLength)
                {
                    // Save and Delete join the name to the folder with a backslash on every platform.
                    if (name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || name.IndexOf('\\') >= 0)
                    {
                        message = StringsResource.res_AccessPolicyNameHasInvalidCharacters;
                    }
                    else if (!RaiseIsNameUnique(name))
                    {
                        // The uniqueness handler is asked only after the length and character
                        // checks pass.
                        message = StringsResource.res_AccessPolicyNameNotUnique;
                    }
                }
                else
                {
                    message = StringsResource.res_AccessPolicyNameLengthIncorrect;
                }
            }
            else
            {
                message = StringsResource.res_AccessPolicyNameLengthIncorrect;
            }

			return message;
		}
		
        #endregion
	}
}
