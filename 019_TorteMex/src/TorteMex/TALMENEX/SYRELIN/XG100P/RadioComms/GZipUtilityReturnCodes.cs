namespace TorteMex.TALMENEX.SYRELIN.XG100P.RadioComms
{
	/// <summary>
	/// This is a static class containing public constants, only.&#160; Use this class
	/// static members in your program exclusively.
	/// </summary>
	public class GZipUtilityReturnCodes
	{
		/// <summary>
		/// Success.
		/// </summary>
		public const int Success = 0;

		/// <summary>
		/// Bad number of arguments to the compression utility.
		/// </summary>
		public const int BadNumberOfArguments = 1;

		/// <summary>
		/// Bad compression mode argument to the compression utility.
		/// </summary>
		public const int BadCompressionModeArgument = 2;

		/// <summary>
		/// Source file specified could not be found by the compression utility.
		/// </summary>
		public const int SourceFileNotFound = 3;

		/// <summary>
		/// Source file specified could not be accessed by the compression utility.
		/// This could be because the compression utility does not have sufficient
		/// permission to operate in the AppData directory, or the file is read only.
		/// </summary>
		public const int SourceFileAccessDenied = 4;

		/// <summary>
		/// Source file could not be accessed for some other general I/O reason.
		/// If the destination file already exists, and overwrite is set to false,
		/// this is the condition encountered.
		/// </summary>
		public const int GeneralSourceFileError = 5;

		/// <summary>
		/// Destination file specified could not be accessed by the compression utility.
		/// This could be because the compression utility does not have sufficient
		/// permission to operate in the AppData directory, or the file is read only.
		/// </summary>
		public const int DestinationFileAccessDenied = 6;

		/// <summary>
		/// Destination file could not be accessed for some other general I/O reason.
		/// </summary>
		public const int GeneralDestinationFileError = 7;

		/// <summary>
		/// Uncaught general error occurred.
		/// </summary>
		public const int GeneralError = 8;
	}
}
