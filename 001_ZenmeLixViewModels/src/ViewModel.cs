/*
 * Serves as a base view model that raises property change notifications and keeps per-property
 * error messages and invalid raw values in two dictionaries, each created on first use. The errors
 * dictionary backs both HasErrors and the IDataErrorInfo indexer. The request events let the view
 * show message boxes and file dialogs on the view model's behalf, and each raiser returns a
 * default when no handler is attached.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows;

namespace ZenmeLix.ViewModels
{
	public abstract class ViewModel : INotifyPropertyChanged, IDataErrorInfo
	{
		#region Data

		/// <summary>
		/// Raises HasErrors only if an entry was actually removed.
		/// </summary>
		protected void ClearError ( string propName )
		{
			if ( this.errors != null && this.errors.ContainsKey ( propName ) )
			{
				this.errors.Remove ( propName );
				RaisePropertyChanged ( "HasErrors" );
			}
		}

		protected void ClearErrors ()
		{
			if ( this.errors != null )
			{
				this.errors.Clear ();
				RaisePropertyChanged ( "HasErrors" );
			}
		}

		protected void ClearInvalidValue ( string propName )
		{
			if ( this.invalidValues != null && this.invalidValues.ContainsKey ( propName ) )
			{
				this.invalidValues.Remove ( propName );
				RaisePropertyChanged ( "HasInvalidValues" );
			}
		}

		protected void ClearInvalidValues ()
		{
			if ( this.invalidValues != null )
			{
				this.invalidValues.Clear ();
				RaisePropertyChanged ( "HasInvalidValues" );
			}
		}

		/// <summary>
		/// Object-level error is always empty; only per-property errors from the indexer are
		/// reported.
		/// </summary>
		public string Error
		{
			get { return string.Empty; }
		}

		/// <summary>
		/// Returns null when no invalid value is stored for the property.
		/// </summary>
		protected string GetInvalidValue ( string propName )
		{
			string value = null;
			if ( this.invalidValues != null && this.invalidValues.ContainsKey ( propName ) )
			{
				value = this.invalidValues[propName];
			}
			return ( value );
		}

		protected bool HasError ( string propName )
		{
			bool result = false;
			if ( this.errors != null && this.errors.ContainsKey ( propName ) )
			{
				// An entry holding an empty or null message counts as no error, so
				// SetError("Name", "") acts like clearing it.
				result = !( string.IsNullOrEmpty ( this.errors[propName] ) );
			}
			return ( result );
		}

		public virtual bool HasErrors
		{
			get
			{
				if ( this.errors != null && this.errors.Count > 0 )
				{
					// Same rule as HasError: only non-empty messages count, so a dictionary
					// holding only empty messages yields false.
					return ( this.errors.Where ( ( x ) => ( !( string.IsNullOrEmpty ( x.Value ) ) ) ).Count () > 0 );
				}
				return false;
			}
		}

		protected bool HasInvalidValue ( string propName )
		{
			bool result = false;
			if ( this.invalidValues != null )
			{
				result = this.invalidValues.ContainsKey ( propName );
			}
			return ( result );
		}

		public virtual bool HasInvalidValues
		{
			get
			{
				if ( this.invalidValues != null && this.invalidValues.Count > 0 )
				{
					// A stored null or empty raw value is ignored here, although HasInvalidValue
					// still reports the key as present.
					return ( this.invalidValues.Where ( ( x ) => ( !( string.IsNullOrEmpty ( x.Value ) ) ) ).Count () > 0 );
				}
				return false;
			}
		}

		protected void RaisePropertyChanged ( string propertyName )
		{
			// Copying the delegate first means a handler removed between the null check and the
			// call cannot cause a null invocation.
			var handler = this.PropertyChanged;
			if ( handler != null )
			{
				handler ( this, new PropertyChangedEventArgs ( propertyName ) );
			}
		}

		/// <summary>
		/// Raises the RequestShowMessageBox event to show a message box.
		/// </summary>
		/// <param name="message">The message body to display.</param>
		/// <param name="buttons">A value that specifies which button or buttons to display.</param>
		/// <param name="image">A value that specifies the icon to display.</param>
		/// <returns>A value that specifies which message box button is clicked by the user.</returns>
		protected MessageBoxResult RaiseRequestShowMessageBox ( string message, MessageBoxButton buttons, MessageBoxImage image )
		{
			var handler = this.RequestShowMessageBox;
			if ( handler != null )
			{
				var args = new MessageBoxEventArgs ( message, buttons, image );
				handler ( this, args );
				// The handler is expected to set Result on the args; if it does not, whatever
				// default the args hold is returned.
				return ( args.Result );
			}
			return ( MessageBoxResult.None );
		}

		protected string RaiseRequestShowOpenFileDialog ( string title, string fileName, string defaultExtension, string filter, string initialDirectory )
		{
			// Stays empty when no handler is attached; otherwise it is whatever the handler left
			// in RetFileName.
			string file = String.Empty;
			var handler = this.RequestShowOpenFileDialog;
			if ( handler != null )
			{
				FileDialogEventArgs args = new FileDialogEventArgs ( title, fileName, defaultExtension, filter, initialDirectory );
				handler ( this, args );
				file = args.RetFileName;
			}
			return ( file );
		}

		protected string RaiseRequestShowSaveFileDialog ( string title, string fileName, string defaultExtension, string filter, string initialDirectory )
		{
			string file = String.Empty;
			var handler = this.RequestShowSaveFileDialog;
			if ( handler != null )
			{
				FileDialogEventArgs args = new FileDialogEventArgs ( title, fileName, defaultExtension, filter, initialDirectory );
				handler ( this, args );
				file = args.RetFileName;
			}
			return ( file );
		}

		/// <summary>
		/// Creates the dictionary on first use and overwrites any earlier value; HasInvalidValues
		/// is raised on every call.
		/// </summary>
		protected void SetInvalidValue ( string propName, string value )
		{
			if ( invalidValues == null )
			{
				invalidValues = new Dictionary<string, string> ();
			}
			invalidValues[propName] = value;
			RaisePropertyChanged ( "HasInvalidValues" );
		}

		protected void SetError ( string propName, string message )
		{
			if ( this.errors == null )
			{
				this.errors = new Dictionary<string, string> ();
			}

			string prevError = null;
			if ( this.errors.ContainsKey ( propName ) )
			{
				prevError = this.errors[propName];
			}
			this.errors[propName] = message;
			// A first message for a property always raises HasErrors; replacing it with an
			// ordinal-equal message does not, while e.g. "Required" to "Too long" does.
			if ( prevError == null || string.Compare ( prevError, message, StringComparison.Ordinal ) != 0 )
			{
				RaisePropertyChanged ( "HasErrors" );
			}
		}

		#endregion Data

		#region Events

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raised to have the view show a message box.
		/// </summary>
		public event EventHandler<MessageBoxEventArgs> RequestShowMessageBox;

		/// <summary>
		/// Raised to have the view show an open file dialog.
		/// </summary>
		public event EventHandler<FileDialogEventArgs> RequestShowOpenFileDialog;

		/// <summary>
		/// Raised to have the view show a save file dialog.
		/// </summary>
		public event EventHandler<FileDialogEventArgs> RequestShowSaveFileDialog;

		#endregion Events

		#region Implementation of IDataErrorInfo

		/// <summary>
		/// Returns an empty string for properties without a stored error, which IDataErrorInfo
		/// consumers treat as valid.
		/// </summary>
		public virtual string this[string propName]
		{
			get
			{
				if ( this.errors != null && this.errors.ContainsKey ( propName ) )
				{
					return ( this.errors[propName] );
				}
				return ( string.Empty );
			}
		}

		#endregion Implementation of IDataErrorInfo

		#region Private members

		/// <summary>
		/// Both dictionaries stay null until a value is first set, which is why every reader checks
		/// for null.
		/// </summary>
		private IDictionary<string, string> errors;
		private IDictionary<string, string> invalidValues;

		#endregion Private members
	}
}
