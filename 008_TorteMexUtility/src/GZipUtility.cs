/*
 * Command-line tool that gzip-compresses a file, or decompresses a gzip file, into a second file
 * and returns an exit code from GZipUtilityReturnCodes. Main first calls ParseArguments, which
 * fills the mode and both paths through ref parameters; if that fails, the usage text is printed
 * and the code returned. Otherwise it opens the source, then the destination only if the source
 * opened, and copies through a GZipStream in 1024-byte chunks. For compression the GZipStream
 * wraps the output stream; for decompression it wraps the input stream. Each failure records a
 * code that makes later steps skip, and the finally block closes whichever streams were opened.
 */
using System;
using System.IO;
using System.IO.Compression;

namespace TorteMex.Utility
{
	/// <summary>
	/// Exit codes returned by Main: zero is success, and each other value names the step that
	/// failed first.
	/// </summary>
	public class GZipUtilityReturnCodes
	{
		public const Int32 Success					= 0;
		public const Int32 BadNumberOfArguments		= 1;
		public const Int32 BadCompressionModeArgument	= 2;
		public const Int32 SourceFileNotFound			= 3;
		public const Int32 SourceFileAccessDenied		= 4;
		public const Int32 GeneralSourceFileError		= 5;
		public const Int32 DestinationFileAccessDenied	= 6;
		public const Int32 GeneralDestinationFileError	= 7;
		public const Int32 GeneralError				= 8;
	}

	public class GZipUtility
	{
		public static Int32 Main(String[] args)
		{
			// Parse the input arguments
			CompressionMode compressMode = CompressionMode.Compress;
			String			inFile		= String.Empty;
			String			outFile		= String.Empty;

			// A nonzero code here means no stream has been opened yet, so returning early leaves
			// nothing to close.
			Int32 success = ParseArguments(args, ref compressMode, ref inFile, ref outFile);
			if (success != GZipUtilityReturnCodes.Success)
			{
				PrintUsage();
				return success;
			}

			// Open streams
			FileStream	inFileStream	= null;
			FileStream	outFileStream	= null;
			GZipStream	gzipStream	= null;

			try
			{
				// Open the input file
				try 
				{
					inFileStream = new FileStream(inFile,  FileMode.Open, FileAccess.Read);
				} 
				catch (FileNotFoundException)
				{
					PrintLine("The source file " + inFile + " does not exist.");
					// Each catch records a code instead of rethrowing, so the checks below skip
					// the remaining steps while the finally block still runs.
					success = GZipUtilityReturnCodes.SourceFileNotFound;
				}
				catch (System.Security.SecurityException)
				{
					PrintLine("Access to the source file " + inFile + " is denied.");
					success = GZipUtilityReturnCodes.SourceFileAccessDenied;
				}
				catch (Exception exception)
				{
					PrintLine(exception.Message);
					success = GZipUtilityReturnCodes.GeneralSourceFileError;
				}

				// Open the output file
				if (success == GZipUtilityReturnCodes.Success)
				{
					try 
					{
						// FileMode.Create truncates an existing destination, which is why it is
						// opened only after the source opened successfully.
						outFileStream = new FileStream(outFile,  FileMode.Create, FileAccess.Write);
					} 
					catch (System.Security.SecurityException)
					{
						PrintLine("Access to the destination file " + outFile + " is denied.");
						success = GZipUtilityReturnCodes.DestinationFileAccessDenied;
					}
					catch (Exception exception)
					{
						PrintLine(exception.Message);
						success = GZipUtilityReturnCodes.GeneralDestinationFileError;
					}

					if (success == GZipUtilityReturnCodes.Success)
					{
						// Compress
						if (compressMode == CompressionMode.Compress)
						{
							gzipStream = new System.IO.Compression.GZipStream(outFileStream, compressMode);

							const int bufferSize = 1024;
							Int32 count = 0;
							Byte[] buffer = new Byte[bufferSize];

							// Read returns 0 only at end of stream, and the last read may fill
							// less than the buffer, so only count bytes are written; a 2500-byte
							// file is copied as 1024, 1024 and 452.
							while((count = inFileStream.Read(buffer, 0, buffer.Length)) != 0)
							{
								gzipStream.Write(buffer, 0, count);
							}
						}
						else // Decompress
						{
							gzipStream = new System.IO.Compression.GZipStream(inFileStream, compressMode);

							const int bufferSize = 1024;
							Int32 count = 0;
							Byte[] buffer = new Byte[bufferSize];

							// Reading from the GZipStream yields uncompressed bytes; input that is
							// not valid gzip throws here and is reported by the outer catch as
							// GeneralError.
							while ((count = gzipStream.Read(buffer, 0, buffer.Length)) != 0)
							{
								outFileStream.Write(buffer, 0, count);
							} 
						}
					}
				}
			}
			catch (Exception exception)
			{
				PrintLine(exception.Message);
				success = GZipUtilityReturnCodes.GeneralError;
			}
			finally
			{
				// Close streams
				if (inFileStream != null)
				{
					inFileStream.Close();
				}

				// Closing the GZipStream also closes outFileStream beneath it when compressing; a
				// second Close is harmless. When compressing, the gzip footer is written only on this
				// close, so the output is incomplete until it runs. When decompressing, the
				// GZipStream wraps inFileStream instead, so outFileStream is closed on its own here.
				if (gzipStream != null)
				{
					gzipStream.Close();
				}
				if (outFileStream != null)
				{
					outFileStream.Close();
				}
			}
		
			// Printed on every path that reaches here, including after a file error, so only the
			// returned code shows whether the operation worked.
			PrintLine("Operation Complete.");
			return success;
		}

		private static void PrintLine(String s)
		{
			Console.WriteLine(s);
		}

		private static void PrintUsage()
		{
			PrintLine("");
			PrintLine("Compresses or decompresses a file.");
			PrintLine(""); 
			PrintLine("  fc.exe compressmode sourcefile destinationfile");
			PrintLine(""); 
			PrintLine("  compressmode     Use /compress to compress sourcefile.");
			PrintLine("                   Use /decompress to decompress sourcefile.");
			PrintLine("");
			PrintLine("  sourcefile       The full path to the file to compress or decompress.");
			PrintLine("");
			PrintLine("  destinationfile  The full path of the file to save the output as.");
			PrintLine("                   If this file does not exist it will be created.");
			PrintLine("                   If this file does exist then the file will be overwritten.");
			PrintLine("");
		}

		private static Int32 ParseArguments(	String[] arguments, 
							ref CompressionMode compressMode, 
							ref String inFile, 
							ref String outFile)
		{
			Int32 success = GZipUtilityReturnCodes.Success;

			// Exactly three arguments are required (mode, source, destination); any other count
			// stops here, before arguments[0] to arguments[2] are indexed.
			if (arguments.Length != 3)
			{
				success = GZipUtilityReturnCodes.BadNumberOfArguments;
			}

			if (success == GZipUtilityReturnCodes.Success)
			{
				// Lowercasing makes the mode match case-insensitive, so "/Compress" and "-D" are
				// accepted.
				String operationMode = arguments[ 0 ].ToLower();

				if(	operationMode == "c" 			||
					operationMode == "/c" ||
					operationMode == "-c" ||
					operationMode == "compress" 		||
					operationMode == "/compress" 	||
					operationMode == "-compress"
					)
				{
					compressMode = CompressionMode.Compress;
				}
				else if ( operationMode == "d"                  ||
							operationMode == "/d" ||
							operationMode == "-d" ||
							operationMode == "decompress"   ||
							operationMode == "/decompress"  ||
							operationMode == "-decompress" 
					)
				{
					compressMode = CompressionMode.Decompress;
				}
				else
				{
					success = GZipUtilityReturnCodes.BadCompressionModeArgument;
				}

				// The paths are assigned even when the mode was rejected; Main ignores them then,
				// because it returns on any nonzero code.
				inFile = arguments[ 1 ];
				outFile = arguments[ 2 ];
			}

			return success;
		}
	}
}
