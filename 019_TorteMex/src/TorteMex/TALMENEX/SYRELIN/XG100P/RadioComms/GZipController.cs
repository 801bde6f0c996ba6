using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Reflection;

namespace TorteMex.TALMENEX.SYRELIN.XG100P.RadioComms
{
	/// <summary>
	/// This class provides access to a compression (zipping) and decompression (unzipping)
	/// service, which operates on a file.
	/// 
	/// <para>This service is implemented using a small application which implements
	/// the gzip compression program.&#160; This wrapper class will launch this small
	/// app to compress or decompress files, specified by the caller.</para>
	/// 
	/// <para>The underlying compression application is:</para>
	/// <code>
	///		fc.exe /compress sourceFile destinationFile
	///		fc.exe /decompress sourceFile destinationFile
	///		
	///			where:
	///			
	///			/compress										(Compress switch)
	///			/decompress										(Decompress switch)
	///			sourceFile										(Source file for operation)
	///			destinationFile									(Destination file for operation)
	/// </code>
	/// 
	/// <para>The compression/decompression call has a timeout setting associated with
	/// the call.&#160; If the operation does not complete within the timeout period,
	/// the underlying process is killed.</para>
	/// 
	/// <para>The following pseudo-code shows the usual way this service is used.</para>
	/// <code>
	///		using System;
	///		using System.IO.Compression;
	///		using TorteMex.TALMENEX.SYRELIN.XG100P.RadioComms;
	///		
	///		static void Main(string[] args)
	///		{
	///			try
	///			{
	///				// Call the GZipFile method with a recognized compression mode and the
	///				// respecive file names.
	///				GZipController.GZipFile( CompressionMode.Compress,
	///										 @"SourceFile.txt",
	///										 @"DestinationFilename.gz" );
	///			}
	///			catch( ArgumentException ex )
	///			{
	///				Console.Write( ex );
	///			}
	///			catch( Exception ex )
	///			{
	///				Console.Write( ex );
	///			}
	///		}
	/// </code>
	/// </summary>
	public class GZipController
	{
		#region Private fields

		/// <summary>
		/// Holds the timeout value in milliseconds for how long we wait for the zip/unzip call to
		/// complete.
		/// </summary>
		private static int s_timeout = 30000;

		/// <summary>
		/// Holds the assembly file name only.
		/// </summary>
		private static string s_assemblyFileName = "fc.exe";

		#endregion

		#region Compression Utility switches

		/// <summary>
		/// Holds the switch for a source file to be compressed in the gzip file format.
		/// </summary>
		private const string SWITCH_COMPRESS = "/compress";

		/// <summary>
		/// Holds the switch for a source file to be decompressed from the gzip file format.
		/// </summary>
		private const string SWITCH_DECOMPRESS = "/decompress";

		#endregion

		#region Constructors/Destructors/IDisposable

		/// <summary>
		/// GZipController has a private constructor; only its static members are used.
		/// </summary>
		private GZipController()
		{
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets and sets the timeout value in milliseconds for how long we wait for the
		/// zip/unzip call to complete.
		/// </summary>
		public static int Timeout
		{
			// Milliseconds to wait for the utility. The value is static, so it applies to every
			// call in the process.
			get
			{
				return s_timeout;
			}

			set
			{
				s_timeout = value;
			}
		}

		/// <summary>
		/// Gets and sets the assembly file name only; for example, "fc.exe".
		/// </summary>
		public static string AssemblyFileName
		{
			get
			{
				return s_assemblyFileName;
			}

			// The name is resolved against this assembly's directory, not the system PATH.
			set
			{
				s_assemblyFileName = value;
			}
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Compresses or decompresses the specified source file based on the given compression
		/// mode, and writes the resulting file to the specified destination file.
		/// </summary>
		/// <param name="compressionMode">
		/// Compress to write the compressed form of sourceFile to destinationFile, or <br/>
		/// Decompress to write the uncompressed form of sourceFile to destinationFile.
		/// </param>
		/// <param name="sourceFile">The path of the file which is going to be compressed or decompressed.</param>
		/// <param name="destinationFile">The path of the file which is going to be produced from this compression/decompression.</param>
		///	<exception cref="System.ArgumentNullException">
		///	If either sourceFile or destinationFile are null.
		///	</exception>
		/// <exception cref="System.ArgumentException">
		/// If an outofrange CompressionMode enumeration is used for compressionMode.
		/// </exception>
		public static void GZipFile(
			CompressionMode	compressionMode,
			string			sourceFile,
			string			destinationFile )
		{
			// Validate the mandatory function arguments.
			if( null == sourceFile )
			{
				// Only null is rejected here, so an empty path is passed straight to the utility.
				throw new ArgumentNullException( "sourceFile" );
			}

			// Validate the mandatory function arguments.
			if( null == destinationFile )
			{
				throw new ArgumentNullException( "destinationFile" );
			}

			// Build the path to the compression utility, which lives beside this assembly.
			Assembly executingAssembly = Assembly.GetExecutingAssembly();
			// The utility must sit in the same directory as the executing assembly.
			string assemblyDirectory = new FileInfo( executingAssembly.Location ).Directory.FullName;
			string compressionUtilityPath = Path.Combine( assemblyDirectory, AssemblyFileName );

			// Build the argument string.
			string arguments = String.Empty;

			// Set the switches for the given compression mode.
			if( compressionMode == CompressionMode.Compress )
			{
				// Build the Compress switch.
				arguments += SWITCH_COMPRESS;
			}
			else if( compressionMode == CompressionMode.Decompress)
			{
				// Build the Decompress switch.
				arguments += SWITCH_DECOMPRESS;
			}
			else
			{
				// Compression specified is something other than one of the two valid
				// options.
				throw new ArgumentException( "compressionMode" );
			}

			// Add the names of ALL our files as one string.
			arguments += " \"" + sourceFile + "\" \"" +
				destinationFile + "\"";

			// Create a new Process instance.
			Process commandProcess = new Process();

			// Set the process filename, arguments, and startup info.
			commandProcess.StartInfo.FileName = compressionUtilityPath;
			// Each path is quoted so that spaces survive, which means a path must not itself
			// contain a double quote.
			commandProcess.StartInfo.Arguments = arguments;
			commandProcess.StartInfo.CreateNoWindow = true;
			// Shell execution is off so the utility runs directly and CreateNoWindow takes effect.
			commandProcess.StartInfo.UseShellExecute = false;

			// Start the compression process.
			commandProcess.Start();

			// Wait for the compression process to finish, with timeout.
			if( !commandProcess.WaitForExit( s_timeout ) )
			{
				// The destination may be left partly written. The callers in Utils delete it in
				// their catch blocks.
				commandProcess.Kill();
				throw new IOException( "The compression utility did not complete within the timeout period." );
			}

			// Read the exit code of the compression process.
			int exitCode = commandProcess.ExitCode;
			if( exitCode != 0 )
			{
				// Nonzero codes match the GZipUtilityReturnCodes values, and the raw number is
				// carried in the message.
				throw new IOException( "The compression utility failed with exit code " + exitCode + "." );
			}
		}
		#endregion // Public methods
	}
}
