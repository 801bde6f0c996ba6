/*
 * Compresses or decompresses a file by launching an external utility that sits beside the
 * executing assembly, then turns its exit code into an exception. GZipFile builds the command line
 * from the CompressionMode and the two paths, waits up to Timeout milliseconds, and maps each
 * GZipUtilityReturnCodes value to an exception type from GZipException.cs. Timeout and
 * AssemblyFileName are static, so a change made by any caller applies to every later call in the
 * process. The ResourceManager is shared with the exception classes, which read their messages
 * through it.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Diagnostics;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Resources;
using System.Security.Permissions;

using TorteMex.TALMENEX.SYRELIN.XG100P.RadioComms.Properties;

namespace TorteMex.TALMENEX.SYRELIN.XG100P.RadioComms
{
	/* ==================================================================
	 * Description:  Controller that handles compress/decompress
	 *               by running the external GZip utility (CATS 3480).
	 * ================================================================== */

	/// <summary>
	/// Summary description for GZipController.
	/// </summary>
    public static class GZipController
	{
		#region Constants

		// Switches used to compress/decompress within the external GZip utility.
		private const string SWITCH_COMPRESS = "/compress";
		private const string SWITCH_DECOMPRESS = "/decompress";

		#endregion

		#region Properties

		/// <summary>
		/// Milliseconds passed to WaitForExit; the default of 30000 gives the utility thirty
		/// seconds before it is killed.
		/// </summary>
		private static int s_timeout = 30000;
		public static int Timeout
		{
			get { return s_timeout; }
			set	{ s_timeout = value; }
		}

		/// <summary>
		/// Holds only a file name, which GZipFile combines with the folder of the executing
		/// assembly, so the utility must be deployed in that folder.
		/// </summary>
		private static string s_assemblyFileName = "fc.exe";
		public static string AssemblyFileName
		{
			get	{ return s_assemblyFileName; }
			set	{ s_assemblyFileName = value; }
		}

		private static ResourceManager s_resourceManager = Resources.ResourceManager;
		public static ResourceManager ResourceManager
		{
			get { return s_resourceManager; }
		}

		#endregion

		#region Methods
		/// <summary>
        /// CATS 3480. Compresses or decompresses a file by running the external GZip utility.
		/// </summary>
		/// <param name="compressionMode">Compress or decompress.</param>
		/// <param name="sourceFile">File to be compressed or decompressed.</param>
		/// <param name="destinationFile">The result of the compression or decompression.</param>
		public static void GZipFile(CompressionMode compressionMode, string sourceFile, string destinationFile)
		{
			System.Reflection.Assembly assembly = Assembly.GetExecutingAssembly();

			if (sourceFile == null)
				throw new ArgumentNullException("sourceFile");
			if (destinationFile == null)
				throw new ArgumentNullException("destinationFile");

			// Takes the folder from the assembly's location rather than the working directory, so
			// the lookup does not depend on where the process was started.
			string assemblyFolderPath = new FileInfo(assembly.Location).Directory.FullName;
			string utilityFilePath = Path.Combine(assemblyFolderPath, AssemblyFileName);
			
			if (!File.Exists(utilityFilePath))
				throw new FileNotFoundException(
					string.Format(ResourceManager.GetString("GZipController_UtilityNotFound"), AssemblyFileName));

			string arguments = string.Empty;

			// Only the two CompressionMode values are accepted; any other integer cast to the enum
			// is rejected before a process is started.
			if (compressionMode == CompressionMode.Compress)
				arguments += SWITCH_COMPRESS;
			else if (compressionMode == CompressionMode.Decompress)
				arguments += SWITCH_DECOMPRESS;
			else
				throw new ArgumentException("compressionMode");

			// Quotes keep paths with spaces intact, e.g. Compress with a.txt and a.gz gives
			// /compress "a.txt" "a.gz".
			arguments += " \"" + sourceFile + "\" \"" + destinationFile + "\"";

			Process process = new Process();
			process.StartInfo.FileName = utilityFilePath;
			process.StartInfo.Arguments = arguments;
			process.StartInfo.CreateNoWindow = true;
			process.StartInfo.UseShellExecute = false;
			process.Start();

			// On expiry the process is killed before the exception is thrown, so a stalled utility
			// does not outlive the call.
			if (!process.WaitForExit(s_timeout))
			{
				process.Kill();
				throw new TimeoutException(ResourceManager.GetString("GZipController_Timeout"));
			}

			// Success is the only code that returns normally; GeneralError and any unlisted code
			// fall through to a plain Exception.
			switch (process.ExitCode)
			{
				case GZipUtilityReturnCodes.BadNumberOfArguments:
					throw new BadNumberOfArgumentsException();
				case GZipUtilityReturnCodes.BadCompressionModeArgument:
					throw new ArgumentException(ResourceManager.GetString("GZipController_InvalidArgument"), "compressMode");
				case GZipUtilityReturnCodes.SourceFileNotFound:
					throw new SourceFileNotFoundException(sourceFile);
				case GZipUtilityReturnCodes.SourceFileAccessDenied:
					throw new SourceFileSecurityException(sourceFile);
				case GZipUtilityReturnCodes.GeneralSourceFileError:
					throw new GeneralSourceFileException(sourceFile);
				case GZipUtilityReturnCodes.DestinationFileAccessDenied:
					throw new DestinationFileSecurityException(destinationFile);
				case GZipUtilityReturnCodes.GeneralDestinationFileError:
					throw new GeneralDestinationFileException(destinationFile);
				case GZipUtilityReturnCodes.GeneralError:
				default:
					throw new Exception(ResourceManager.GetString("GZipController_GeneralError"));
				case GZipUtilityReturnCodes.Success:
					break;
			}
		}
		#endregion

	}
}
