/*
 * Exit codes that the external utility reports, compared against Process.ExitCode in
 * GZipController.GZipFile; zero means success and each value from 1 to 8 selects its own
 * exception.
 */
namespace TorteMex.TALMENEX.SYRELIN.XG100P.RadioComms
{
    /// <summary>
    /// CATS 3489. Exit status codes returned by the external GZip utility.
    /// </summary>
    public static class GZipUtilityReturnCodes
    {
        public const int Success = 0;
        public const int BadNumberOfArguments = 1;
        public const int BadCompressionModeArgument = 2;
        public const int SourceFileNotFound = 3;
        public const int SourceFileAccessDenied = 4;
        public const int GeneralSourceFileError = 5;
        public const int DestinationFileAccessDenied = 6;
        public const int GeneralDestinationFileError = 7;
        public const int GeneralError = 8;
    }
}
