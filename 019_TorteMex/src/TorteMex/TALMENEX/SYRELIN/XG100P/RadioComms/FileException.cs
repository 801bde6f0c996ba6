using System;
using System.IO;

namespace TorteMex.TALMENEX.SYRELIN.XG100P.RadioComms
{
	/// <summary>
	/// This exception is used to indicate that a file has failed to be operated
	/// upon with its path intact, for ease in reusing the file path for
	/// processing in the application layer.
	/// </summary>
	public class FileException: Exception
	{
		#region Private fields

		/// <summary>
		/// Holds the path to the file producing the exception.
		/// </summary>
		private string m_filePath = null;

		#endregion

		#region Constructors/Destructors/IDisposable

		/// <summary>
		/// Construct a new file exception with a text message and path to the
		/// file that caused this situation.
		/// </summary>
		/// <param name="message">A text description of the exception.</param>
		/// <param name="filePath">The path to the file that caused the exception.</param>
		public FileException( string message, string filePath ) :
			base( message )
		{
			// The path is stored as given, and FileName is derived from it.
			m_filePath = filePath;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Returns the path to the file that generated this exception.
		/// </summary>
		public string FilePath
		{
			get
			{
				return m_filePath;
			}
		}

		/// <summary>
		/// Returns the name of the file that generated this exception.
		/// </summary>
		public string FileName
		{
			get
			{
				// For example, "C:\\a\\b.xml" gives "b.xml", and a null path gives null.
				return Path.GetFileName( m_filePath );
			}
		}

		#endregion // Properties
	}
}
