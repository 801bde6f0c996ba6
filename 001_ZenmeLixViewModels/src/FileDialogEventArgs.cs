using System;

namespace ZenmeLix.ViewModels
{
	/// <summary>
	/// Defines an event argument to be passed during a file dialog event.
	/// </summary>
	public sealed class FileDialogEventArgs : EventArgs
	{
		/// <summary>
		/// All values are fixed at construction; only RetFileName is written afterwards, by the
		/// handler that shows the dialog, and it stays null if the handler never sets it.
		/// </summary>
		public FileDialogEventArgs(String title, 
									String fileName, 
									String defaultExtension, 
									String filter,
									String initialDirectory)
		{
			this.Title = title;
			this.FileName = fileName;
			this.DefaultExtension = defaultExtension;
			this.Filter = filter;
			this.InitialDirectory = initialDirectory;
		}

		/// <summary>
		/// Gets title of the file dialog.
		/// </summary>
		public String Title { get; private set; }
		/// <summary>
		/// Gets file name of the file dialog.
		/// </summary>
		public String FileName { get; private set; }
		/// <summary>
		/// Gets default extension of the file dialog.
		/// </summary>
		public String DefaultExtension { get; private set; }
		/// <summary>
		/// Gets filter of the file dialog.
		/// </summary>
		public String Filter { get; private set; }
		/// <summary>
		/// Gets initial directory of the file dialog.
		/// </summary>
		public String InitialDirectory { get; private set; }
		/// <summary>
		/// Gets or sets return file name.
		/// </summary>
		public String RetFileName { get; set; }
	}
}
