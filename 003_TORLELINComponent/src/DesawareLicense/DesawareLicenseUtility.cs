using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using TORLELINComponent;
using Desaware.MachineLicense40;

namespace DesawareLicense
{
   static class DesawareLicenseUtility
   {
      /// <summary>
      /// 30 seconds for every remote licence server call made here.
      /// </summary>
      private const int InstallServerTimeout = 30000;//Timeout in milliseconds.

      /// <summary>
      /// Create an TORLELIN PC license.
      /// </summary>
      /// <returns></returns>
      public static ClientLicense CreateTorlelinPC()
      {
         ClientLicense license = new ClientLicense("TorlelinPC");
         // PC licences live in a fixed shared folder, named after the application, with a .dlsc
         // extension.
         license.LicenseFilePath = LicenseFilePath + license.ApplicationName + ".dlsc";
         SystemMatch.RegisterMatchProcess(license.ApplicationName, new DesawareSystemMatch());
         return license;
      }

      /// <summary>
      /// Create an TORLELIN Master license for an installation request.
      /// </summary>
      /// <returns></returns>
      public static ClientLicense CreateTorlelinMaster(string dongleId)
      {
         ClientLicense license = new ClientLicense("TorlelinMaster");
         // Default machine identifiers are excluded, so these licences bind only to the hashed
         // dongle ID.
         license.ExcludeDefaultSystemIdentifiers = true;
         license.AdditionalSystemIdentifiers = new ISystemIdentifier[] { new DongleIdentifier(dongleId) };
         SystemMatch.RegisterMatchProcess(license.ApplicationName, new DesawareDongleMatch());
         return license;
      }

      /// <summary>
      /// Create an TORLELIN Master license.
      /// </summary>
      /// <returns></returns>
      public static ClientLicense CreateTorlelinMaster(string filePath, string dongleId)
      {
         ClientLicense license = new ClientLicense("TorlelinMaster");
         license.LicenseFilePath = filePath;
         license.ExcludeDefaultSystemIdentifiers = true;
         license.AdditionalSystemIdentifiers = new ISystemIdentifier[] { new DongleIdentifier(dongleId) };
         SystemMatch.RegisterMatchProcess(license.ApplicationName, new DesawareDongleMatch());
         return license;
      }

      /// <summary>
      /// Create an TORLELIN Distribution license for an installation request.
      /// </summary>
      /// <returns></returns>
      public static ClientLicense CreateTorlelinDistribution(string dongleId)
      {
         ClientLicense license = new ClientLicense("TorlelinDistribution");
         license.ExcludeDefaultSystemIdentifiers = true;
         license.AdditionalSystemIdentifiers = new ISystemIdentifier[] { new DongleIdentifier(dongleId) };
         SystemMatch.RegisterMatchProcess(license.ApplicationName, new DesawareDongleMatch(false));
         return license;
      }

      /// <summary>
      /// Create an TORLELIN Distribution license.
      /// </summary>
      /// <returns></returns>
      public static ClientLicense CreateTorlelinDistribution(string filePath, string dongleId)
      {
         ClientLicense license = new ClientLicense("TorlelinDistribution");
         license.LicenseFilePath = filePath;
         license.ExcludeDefaultSystemIdentifiers = true;
         license.AdditionalSystemIdentifiers = new ISystemIdentifier[] { new DongleIdentifier(dongleId) };
         SystemMatch.RegisterMatchProcess(license.ApplicationName, new DesawareDongleMatch(false));
         return license;
      }

      /// <summary>
      /// Returns the application type from a license xml file.
      /// </summary>
      /// <param name="fileName">File path and name to license xml</param>
      /// <returns><c>string.Empty</c> if xml could not be read or a single application type.</returns>
      private static string ExtractLicenseType(string fileName)
      {
         //Get license type
         string appName = string.Empty;
         // A null resolver keeps external entities from being fetched while reading the licence
         // file.
         XmlDocument xmlDoc = new XmlDocument();
         xmlDoc.XmlResolver = null;
         try
         {
            xmlDoc.Load(fileName);
            XmlNodeList xn = xmlDoc.SelectNodes(@".//Application/Name");
            // Exactly one Application/Name node is required; zero or several leave the result
            // empty.
            if (xn != null && xn.Count == 1)
            {
               XmlElement xe = xn[0] as XmlElement;
               appName = xe.InnerText;
            }
         }
         catch (Exception ex)
         {
            TinyLogLib.TinyLog.Singleton.LogError(string.Format(new CultureInfo("en-US", false),
               "LicenseUtility.ExtractLicenseType:  Error loading license XML:{0}{1}", Environment.NewLine, ex));
         }
         return appName;
      }

      /// <summary>
      /// Imports an TORLELIN license from a file.
      /// </summary>
      /// <param name="fileName"></param>
      internal static void ImportLicense(string fileName)
      {
         //Get destination path and name
         string destinationFilePath;
         string licenseType = ExtractLicenseType(fileName);
         // This is a case-insensitive prefix test. An empty type from an unreadable file fails it
         // and throws.
         if (licenseType.StartsWith("TorlelinPC", true, CultureInfo.InvariantCulture))
         {
            destinationFilePath = LicenseFilePath;
         }
         else
         {
            throw new InvalidOperationException(string.Format(new CultureInfo("en-US", false),
               "\"{0}\" is not a recognized TORLELIN PC license.", fileName));
         }
         //Move the license file
         Directory.CreateDirectory(destinationFilePath);
         File.Copy(fileName, destinationFilePath + licenseType + ".dlsc", true);
         
         //Make sure the file handle is closed.
         GC.Collect();
         // Runs pending finalizers so that file handles held by abandoned objects are closed
         // before the caller touches the copied licence.
         GC.WaitForPendingFinalizers();
      }

      /// <summary>
      /// Installs a master or distribution license.
      /// </summary>
      /// <param name="installationCode">Installation code.</param>
      /// <param name="licenseType">The type of license</param>
      /// <param name="dongleID">This dongle's ID</param>
      /// <param name="tempFilePath">The path to the installed license.</param>
      /// <param name="installationStatus">Result of the install as a displayable string.</param>
      /// <param name="deferred">Indicates that an external command error occured so the system should be rebooted.</param>
      /// <returns>Indicates that the license was installed.</returns>
      internal static bool InstallLicense(string installationCode, LicenseType licenseType, 
         string tempFilePath, string dongleID, 
         out string installationStatus, out bool deferred)
      {
         deferred = false;
         bool success = false;
         // The code is checked against a freshly created licence before anything is written.
         // installationStatus is set on every path.
         if (IsValidInstallationCode(installationCode, licenseType, dongleID))
         {
            ClientLicense clientLicense = null;
            switch (licenseType)
            {
               case LicenseType.Master:
                  clientLicense = CreateTorlelinMaster(tempFilePath, dongleID);
                  break;
               case LicenseType.Distribution:
                  clientLicense = CreateTorlelinDistribution(tempFilePath, dongleID);
                  break;
               case LicenseType.PC:
                  // A PC licence ignores tempFilePath and always uses the shared licence folder.
                  clientLicense = CreateTorlelinPC();
                  break;
            }
            if (clientLicense != null)
            {
               //Check path and create if it doesn't exist
               string destPath = Path.GetDirectoryName(clientLicense.LicenseFilePath);
               // The folder is created first because the install writes the licence file into it.
               if (!Directory.Exists(destPath))
               {
                  Directory.CreateDirectory(destPath);
               }

               //Remote license server
               clientLicense.ServerTimeout = InstallServerTimeout;
               InstallErrorResults installResults = clientLicense.InstallLicense(installationCode, InstallationModes.Machine);
               // deferred becomes true only for ExternalCommandError; other failures leave it
               // false.
               deferred = ProcessInstallErrorResults(clientLicense, installResults,
                   StringsResource.res_LicenseInstallSuccess,
                   StringsResource.res_LicenseInstallFailed,
                   StringsResource.res_LicenseInstallFailedOther,
                   out installationStatus, out success);

               clientLicense.Dispose();
            }
            else
            {
               installationStatus = StringsResource.res_LicenseCreationFailed;
            }
         }
         else
         {
            installationStatus = StringsResource.res_InvalidInstallationCode;
         }
         return success;
      }

      /// <summary>
      /// Updates a PC license for another pc.
      /// </summary>
      /// <param name="fileName">The file path and name for the license file.</param>
      /// <param name="installationStatus">Message indicating the result of the update.</param>
      /// <returns>Indicates that the license was updated.</returns>
      internal static bool UpdateLicenseForAnotherPC(string fileName, out string installationStatus)
      {
         bool success = false;

         using (ClientLicense license = CreateTorlelinPC())
         {
            license.LicenseFilePath = fileName;
            //Remote license server
            license.ServerTimeout = InstallServerTimeout;
            InstallErrorResults installResults = license.UpdateLicense(false);

            // The returned server error flag is not used by this method.
            ProcessInstallErrorResults(license, installResults,
                StringsResource.res_LicenseUpdateSuccess,
                StringsResource.res_LicenseUpdateFailed,
                StringsResource.res_LicenseUpdateFailedOther,
                out installationStatus, out success);
         }
         return success;
      }

      /// <summary>
      /// Updates a master or distribution license.
      /// </summary>
      /// <param name="licenseType">The type of license.</param>
      /// <param name="tempFilePath">The file path and name for the license file.</param>
      /// <param name="dongleId">This computer's dongle ID.</param>
      /// <param name="installationStatus">Message indicating the result of the update.</param>
      /// <returns>Indicates that the license was updated.</returns>
      internal static bool UpdateLicense(LicenseType licenseType, string tempFilePath, string dongleId, out string installationStatus)
      {
         bool success = false;
         ClientLicense clientLicense = null;
         switch (licenseType)
         {
            case LicenseType.Master:
               clientLicense = CreateTorlelinMaster(tempFilePath, dongleId);
               break;
            case LicenseType.Distribution:
               clientLicense = CreateTorlelinDistribution(tempFilePath, dongleId);
               break;
            case LicenseType.PC:
               clientLicense = CreateTorlelinPC();
               break;
         }
         if (clientLicense != null)
         {
            //Check path and create if it doesn't exist
            string destPath = Path.GetDirectoryName(clientLicense.LicenseFilePath);
            if (!Directory.Exists(destPath))
            {
               Directory.CreateDirectory(destPath);
            }

            //Remote license server
            clientLicense.ServerTimeout = InstallServerTimeout;
            InstallErrorResults installResults = clientLicense.UpdateLicense(false);

            ProcessInstallErrorResults(clientLicense, installResults,
                StringsResource.res_LicenseUpdateSuccess,
                StringsResource.res_LicenseUpdateFailed,
                StringsResource.res_LicenseUpdateFailedOther,
                out installationStatus, out success);

            clientLicense.Dispose();
         }
         else
         {
            installationStatus = StringsResource.res_LicenseCreationFailed;
         }
         return success;
      }

      private static bool IsDeferredLicense(ClientLicense license)
      {
         // SkipAll makes this a check of the stored licence alone. Deferred means both the
         // returned status and the DeferredLicense flag agree.
         license.VerificationMode = VerificationModes.SkipAll;
         ValidationStatus curLicenseStatus = license.VerifyLicense(false);
         return curLicenseStatus == ValidationStatus.Deferred && license.DeferredLicense;
      }

      /// <summary>
      /// Returns a value indicating if a valid license has been installed.
      /// </summary>
      /// <returns></returns>
      public static bool IsValidLicense(ClientLicense license)
      {
         bool retVal = false;
         // A missing file gives false without calling the library.
         if (File.Exists(license.LicenseFilePath))
         {
            license.VerificationMode = VerificationModes.SkipAll;
            ValidationStatus curLicenseStatus = license.VerifyLicense(false);
            // A deferred licence counts as not valid even when the status is Valid.
            retVal = curLicenseStatus == ValidationStatus.Valid && license.Licensed && !license.DeferredLicense;
         }
         return retVal;
      }

      /// <summary>
      /// Returns a value indicating if a valid license has been installed.
      /// </summary>
      /// <returns></returns>
      public static bool IsValidLicense(ClientLicense license, XmlDocument dlsc)
      {
         // Verifies the supplied document instead of a file, skipping time server checks as well.
         license.TimerServerSettings = TimeServerOptions.SkipAll;
         license.VerificationMode = VerificationModes.SkipAll;
         ValidationStatus curLicenseStatus = license.VerifyLicense(false, dlsc);
         bool retVal = curLicenseStatus == ValidationStatus.Valid && license.Licensed && !license.DeferredLicense;
         return retVal;
      }

      /// <summary>
      /// Returns a value indicating if the installation code is valid.
      /// </summary>
      /// <returns></returns>
      internal static bool IsValidInstallationCode(string installationCode, 
         LicenseType licenseType, string dongleId)
      {
         // An unrecognised licence type returns false.
         bool retVal = false;
         if (licenseType == LicenseType.Master)
         {
            using (ClientLicense license = CreateTorlelinMaster(dongleId))
            {
               retVal = license.VerifyInstallationCode(installationCode);
            }
         }
         else if (licenseType == LicenseType.Distribution)
         {
            using (ClientLicense license = CreateTorlelinDistribution(dongleId))
            {
               retVal = license.VerifyInstallationCode(installationCode);
            }
         }
         else if (licenseType == LicenseType.PC)
         {
            using (ClientLicense license = CreateTorlelinPC())
            {
               retVal = license.VerifyInstallationCode(installationCode);
            }
         }
         return retVal;
      }

      /// <summary>
      /// Gets the license installation path.
      /// </summary>
      public static string LicenseFilePath
      {
         get
         {
            // The path ends with a backslash so callers can append a file name directly.
            return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) +
              "\\Jalvelin\\TORLELIN\\";
         }
      }

      /// <summary>
      /// Returns license file paths for any deferred licenses.
      /// </summary>
      /// <returns></returns>
      internal static string[] RetrieveDeferredLicenses()
      {
         // Only the PC licence is examined, so the array holds zero or one path.
         List<string> deferredList = new List<string>();
         using (ClientLicense license = CreateTorlelinPC())
         {
            if (IsDeferredLicense(license))
            {
               deferredList.Add(license.LicenseFilePath);
            }
         }
         return deferredList.ToArray();
      }

      /// <summary>
      /// Activates specified PC license into this PC.
      /// </summary>
      /// <param name="fileName">Path to the PC license.</param>
      /// <param name="activationStatus">Output message of status.</param>
      public static bool ActivateLicenseForAnotherPC(string fileName, out string activationStatus)
      {
         bool success = false;

         //Get license type
         string licenseType = ExtractLicenseType(fileName);
         // A file that is not a PC licence is rejected before any server is contacted.
         if (!licenseType.StartsWith("TorlelinPC", true, CultureInfo.InvariantCulture))
         {
            activationStatus = string.Format(new CultureInfo("en-US", false), StringsResource.res_LicenseNotTorlelinPC, fileName);
            return false;
         }
         ClientLicense license = CreateTorlelinPC();
         try
         {
            license.LicenseFilePath = fileName;
            //Remote license server
            license.ServerTimeout = InstallServerTimeout;
            InstallErrorResults installResults = license.UpdateLicense(false);

            ProcessInstallErrorResults(license, installResults,
                StringsResource.res_LicenseActivateSuccess,
                StringsResource.res_LicenseActivateFailed,
                StringsResource.res_LicenseActivateFailedOther,
                out activationStatus, out success);
         }
         finally
         {
            if (license != null)
            {
               license.Dispose();
            }
         }
         return success;
      }

      /// <summary>
      /// Processes and consolidates a ClientLicense InstallResult
      /// </summary>
      /// <param name="license">The license.</param>
      /// <param name="results">The results to process</param>
      /// <param name="successMsg">A message to use if result is successful.</param>
      /// <param name="failedMsg">A message to use if install failed with a known error.</param>
      /// <param name="failedOtherMsg">A message to use if install failed with an unknown error.</param>
      /// <param name="status">The processed message.</param>
      /// <param name="success">Success typically means status is equal to InstallErrorResults.None. 
      /// If set to InstallErrorResults.DeferredCountExceeded,
      /// the InstallErrorResults.DeferredCountExceeded warning is taken as being successful.</param>
      /// <returns>Indicates that an external command error occured.</returns>
      private static bool ProcessInstallErrorResults(ClientLicense license, InstallErrorResults results, 
         string successMsg, string failedMsg, string failedOtherMsg, out string status, out bool success)
      {
         // DeferredCountExceeded is reported as success with a warning appended. The return value
         // is true only for ExternalCommandError, which callers use as the deferred flag.
         bool installerCommandError = false;
         success = false;
         switch (results)
         {
            case InstallErrorResults.None:
               success = true;
               status = successMsg;
               break;
            case InstallErrorResults.DeferredCountExceeded:
               success = true;
               status = string.Format(new CultureInfo("en-US", false), "{0}{1}{2}",
                  successMsg, Environment.NewLine, StringsResource.res_ApproachingInstallationLimit);
               break;
            case InstallErrorResults.FalseCheckedPreviousVersion:
               status = string.Format(new CultureInfo("en-US", false), "{0}{1}{2}", 
                  failedMsg, Environment.NewLine, StringsResource.res_NoMoreInstallationsRemaining);
               break;
            case InstallErrorResults.ExternalCommandError:
               installerCommandError = true;
               status = string.Format(new CultureInfo("en-US", false), "{0}{1}{2}",
                 failedMsg, Environment.NewLine, StringsResource.res_NoLicenseServerAvailable);
               break;
            default:
               status = failedOtherMsg + license.GetResultDescription(results);
               break;
         }
         return installerCommandError;
      }

      private sealed class DongleIdentifier : ISystemIdentifier
      {
         private string dongleId;

         #region constructor
         public DongleIdentifier(string dongleId)
         {
            // Only the Base64 SHA-256 of the ID's ASCII bytes is kept, always 44 characters (32
            // bytes). Non-ASCII characters encode as '?', so IDs differing only there hash alike.
            this.dongleId = GetHash256OfString(dongleId);
         }
         #endregion

         private static string GetHash256OfString(string source)
         {
            SHA256CryptoServiceProvider sha256 = new SHA256CryptoServiceProvider();
            sha256.ComputeHash(Encoding.ASCII.GetBytes(source));
            byte[] hash = sha256.Hash;
            sha256.Clear();
            return Convert.ToBase64String(hash);
         }

         #region ISystemIdentifier Members

         public string Name
         {
            // Must match the name DesawareDongleMatch searches for.
            get { return "DongleId"; }
         }

         public string[] Values
         {
            get { return new string[] { dongleId } ; }
         }

         #endregion
      }
   }
}
