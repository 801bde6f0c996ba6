/*
 * Wraps one access policy view model as an option tied to a license. It relays the policy's
 * DisplayName and HasErrors notifications. When the policy's HasChanges changes, it recomputes
 * this option's change state and pushes the pending policy into the license for each matching
 * assignment. It subscribes to the policy in the constructor, so Dispose must be called to detach
 * that handler.
 */
using System;
using System.Linq;
using System.ComponentModel;

namespace ZenmeLix.ViewModels
{
	public sealed class AccessPolicyAssignmentOptionViewModel : ViewModel, IDisposable
	{
		#region Lifetime Management

		internal AccessPolicyAssignmentOptionViewModel ( AccessPolicyViewModel policy, LicenseViewModel license )
		{
			// save for use later
			this.policy = policy;
			// Keeps this option in step with the policy; Dispose removes this handler again.
			this.policy.PropertyChanged += AccessPolicyViewModel_PropertyChanged;

			this.license = license;
		}


		/// <summary>
		/// The finalizer path passes false, so it does not touch the policy's event list.
		/// </summary>
		~AccessPolicyAssignmentOptionViewModel ()
		{
			Dispose ( false );
		}
		#endregion Lifetime Management

		#region Data

		public AccessPolicyViewModelSource AccessPolicySource
		{
			get { return ( policy.AccessPolicySource ); }
		}

		void AccessPolicyViewModel_PropertyChanged ( object sender, PropertyChangedEventArgs e )
		{
			if ( e.PropertyName == "DisplayName" )
			{
				RaisePropertyChanged ( "DisplayName" );
			}
			else if ( e.PropertyName == "HasErrors" )
			{
				RaisePropertyChanged ( "HasErrors" );
			}
			else if ( e.PropertyName == "HasChanges" )
			{
				var vm = sender as AccessPolicyViewModel;
				// Finds every license assignment whose access policy is the policy that raised the
				// event.
				var matches = license.WacnSystemIdPolicies.Where ( x => x.AccessPolicy.Policy == vm );
				foreach ( var match in matches )
				{
					// Each match overwrites HasChanges, so after the loop it holds the last
					// match's comparison; with no matches it keeps its old value.
					HasChanges = license.HasChangesComparedToOriginalPolicy ( match );

					// update license
					license.UpdateAccessPolicyAssignment ( match.Pair, match.PendingPolicy );
				}
				// Raised even when nothing matched, so bindings to all three properties always
				// refresh after a policy change.
				RaisePropertyChanged ( "HasErrors" );
				RaisePropertyChanged ( "HasChanges" );
				RaisePropertyChanged ( "HasChangesInPolicy" );
			}
		}

		public string DisplayName
		{
			get { return ( policy.DisplayName ); }
		}

		public void Dispose ()
		{
			Dispose ( true );
			GC.SuppressFinalize ( this );
		}

		private void Dispose ( bool disposing )
		{
			if ( !disposed )
			{
				// Set before detaching so that a second Dispose call, or the finalizer after
				// Dispose, does nothing.
				disposed = true;

				if ( disposing && policy != null )
				{
					// detach event
					this.policy.PropertyChanged -= AccessPolicyViewModel_PropertyChanged;
				}
			}
		}

		public override bool HasErrors
		{
			get
			{
				return ( policy.HasErrors );
			}
		}

		public Boolean HasChanges
		{
			get
			{
				return ( this.hasChanges );
			}
			set
			{
				// Raises the notification on every set, even when the value is unchanged.
				this.hasChanges = value;
				RaisePropertyChanged ( "HasChanges" );
			}
		}

		public Boolean HasChangesInPolicy
		{
			get
			{
				return ( policy.HasChanges );
			}
		}

		public LicenseViewModel License
		{
			get { return ( this.license ); }
		}

		public AccessPolicyViewModel Policy
		{
			get { return ( this.policy ); }
		}

		#endregion Data

		#region Private members

		private bool disposed;
		private AccessPolicyViewModel policy;
		private LicenseViewModel license;
		private Boolean hasChanges;

		#endregion Private members
	}
}
