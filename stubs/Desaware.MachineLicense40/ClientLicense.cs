// Stand-in for the Desaware MachineLicense 4.0 client library (Desaware.MachineLicense40), a commercial
// licensing library that is not served as a package. It always refuses: no installation code is valid,
// no licence verifies, and install and update fail as if no licence server were reachable.
using System;
using System.Collections.Generic;
using System.Xml;

namespace Desaware.MachineLicense40
{
    /// <summary>
    /// Declares the licensing enums, the system identifier types and a licence class whose members
    /// give fixed answers whatever their arguments. The setters other than LicenseFilePath throw
    /// their values away, and RegisterMatchProcess keeps nothing, so no ISystemMatch is ever
    /// called. GetResultDescription returns only the enum member's name.
    /// </summary>
    public enum InstallErrorResults
    {
        None,
        DeferredCountExceeded,
        FalseCheckedPreviousVersion,
        ExternalCommandError
    }

    public enum InstallationModes
    {
        Machine
    }

    public enum VerificationModes
    {
        SkipAll
    }

    public enum ValidationStatus
    {
        Valid,
        Deferred,
        NotLicensed
    }

    public enum TimeServerOptions
    {
        SkipAll
    }

    public interface ISystemIdentifier
    {
        string Name { get; }
        string[] Values { get; }
    }

    public class SystemIdentifierInfo
    {
        public SystemIdentifierInfo(string name, string value)
        {
            this.Name = name;
            this.Value = value;
        }

        public string Name { get; private set; }
        public string Value { get; private set; }
    }

    public interface ISystemMatch
    {
        bool CheckDemoMatch(SystemIdentifierInfo[] Identifiers, SystemIdentifierInfo[] ExistingEntries);
        bool CheckInstallationMatch(SystemIdentifierInfo[] Identifiers, SystemIdentifierInfo[] ExistingEntries);
    }

    public static class SystemMatch
    {
        public static void RegisterMatchProcess(string applicationName, ISystemMatch match)
        {
        }
    }

    /// <summary>
    /// A licence of one application; this stand-in holds its settings and refuses every request.
    /// </summary>
    public class ClientLicense : IDisposable
    {
        public ClientLicense(string applicationName)
        {
            this.ApplicationName = applicationName;
        }

        public string ApplicationName { get; private set; }
        public string LicenseFilePath { get; set; }
        public bool ExcludeDefaultSystemIdentifiers { set { } }
        public ISystemIdentifier[] AdditionalSystemIdentifiers { set { } }
        public int ServerTimeout { set { } }
        public VerificationModes VerificationMode { set { } }
        public TimeServerOptions TimerServerSettings { set { } }

        public bool Licensed
        {
            get { return false; }
        }

        public bool DeferredLicense
        {
            get { return false; }
        }

        public bool VerifyInstallationCode(string installationCode)
        {
            return false;
        }

        public ValidationStatus VerifyLicense(bool contactServer)
        {
            return ValidationStatus.NotLicensed;
        }

        public ValidationStatus VerifyLicense(bool contactServer, XmlDocument licenseDocument)
        {
            return ValidationStatus.NotLicensed;
        }

        public InstallErrorResults InstallLicense(string installationCode, InstallationModes mode)
        {
            return InstallErrorResults.ExternalCommandError;
        }

        public InstallErrorResults UpdateLicense(bool contactServer)
        {
            return InstallErrorResults.ExternalCommandError;
        }

        public string GetResultDescription(InstallErrorResults result)
        {
            return result.ToString();
        }

        public void Dispose()
        {
        }
    }
}
