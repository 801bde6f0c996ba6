/*
 * Wraps one Windows event log source. It registers the source with the Win32 event API, keeps the
 * current user's SID to tag each event, and keeps the source's registry entries in step. The
 * constructor looks up the SID and opens the handle. ReportEvent first rewrites category, type and
 * message file entries through UpdateRegEntries and then writes the event. Dispose frees the SID
 * memory and deregisters the handle. Registry access goes through a lazily created
 * EventLogRegistry for the target machine. When a remote machine is named, a second one views this
 * machine, where message file paths are recorded.
 */
using System;
using System.Text;
using System.Diagnostics;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Jalvelin.SYRELIN.EventLog.ExceptionCheck;
using Jalvelin.SYRELIN.AuditLogger;
using System.IO;
using System.Reflection;

namespace Jalvelin.SYRELIN.EventLog
{
    /// <summary>
    /// Encapsulates an event log source. The actual event source is
    /// represented by the item's registry subtree. 
    /// All of the changable source properties are wrapped 
    /// for easy accessibility. This is the proper object for
    /// adding and removing a source entry and its subtree.
    /// </summary>
    public class EventSource : IDisposable, IRegistryPathProvider
    {
        #region Win32 PInvoke

        internal class PInvoke
        {
            /// <summary>
            /// SetLastError is set on each import so Marshal.GetLastWin32Error, read in ApiCall and
            /// in the constructor, returns the error of these calls.
            /// </summary>
            [DllImport("Advapi32.dll", SetLastError = true)]
            public static extern IntPtr RegisterEventSource(string machineName, string sourceName);

            [DllImport("Advapi32.dll", SetLastError = true)]
            public static extern int ReportEvent(
              IntPtr hHandle,
              ushort wType,
              ushort wCategory,
              uint dwEventID,
              IntPtr sid,
              ushort wNumStrings,
              uint dwDataSize,
              string[] lpStrings,
              byte[] lpRawData);

            [DllImport("Advapi32.dll", SetLastError = true)]
            public static extern int DeregisterEventSource(IntPtr handle);

            [DllImport("Advapi32.dll", SetLastError = true)]
            public static extern int LookupAccountName(
              string systemName,
              string accountName,
              IntPtr sid,
              ref int sidSize,
              StringBuilder domainName,
              ref int domainSize,
              ref int nameUse);
        }
        #endregion

        #region Fields

        // Members
        private string name_;
        /// <summary>
        /// Zero until RegisterEventSource succeeds and again after Dispose; ReportEvent refuses to
        /// write while it is zero.
        /// </summary>
        private IntPtr handle_;
        private string logName_;
        /// <summary>
        /// Unmanaged buffer holding the current user's SID. It is passed with every event and freed
        /// in Dispose.
        /// </summary>
        private IntPtr userSid_;
        private string machineName_;
        private EventLogRegistry registry_;
        private bool disposed_;
        /// <summary>
        /// Set only when machineName is neither null nor "."; it then views this machine's
        /// registry. Otherwise LocalRegistry falls back to registry_.
        /// </summary>
        private EventLogRegistry localRegistry_;

        private IRPMLogData _loggerData;
        #endregion

        #region Constructors

        /// <summary>
        /// Obtains the current user's SID, then opens the source on machineName ("." or null for
        /// this machine). Any failure is rethrown as ApplicationException.
        /// </summary>
        internal EventSource(string source, 
                             string machineName, 
                             string logName)
        {
            name_ = source;
            logName_ = logName;
            handle_ = IntPtr.Zero;
            userSid_ = IntPtr.Zero;
            machineName_ = machineName;

            // First obtain the user's SID. This requires all kinds of 
            // weird permission bits; strangely, no administrator privileges 
            // (are supposedly) required, but some extra rights are needed.
            try
            {
                int nRC;
                // Two-call pattern: the first call, with no buffers and zero sizes, fails and
                // reports the sizes it needs. CheckFailedNot accepts only
                // ERROR_INSUFFICIENT_BUFFER from it.
                int nSidSize = 0;
                int nDomainSize = 0;
                int nNameUse = 0;
                StringBuilder strDomain = null;
                string strUser = Environment.UserName;

                nRC = PInvoke.LookupAccountName(
                  null,
                  strUser,
                  IntPtr.Zero,
                  ref nSidSize,
                  strDomain,
                  ref nDomainSize,
                  ref nNameUse);

                ApiCall.CheckFailedNot(nRC, ApiCall.ErrorCodes.ERROR_INSUFFICIENT_BUFFER);

                // The prefix increments grow the reported sizes before use. A reported SID size of
                // 28 allocates 29 bytes, and the domain capacity is the reported count plus two.
                // The grown values are passed back as the buffer sizes.
                userSid_ = Marshal.AllocHGlobal(++nSidSize);
                strDomain = new StringBuilder(nDomainSize += 2);

                nRC = PInvoke.LookupAccountName(
                  null,
                  strUser,
                  userSid_,
                  ref nSidSize,
                  strDomain,
                  ref nDomainSize,
                  ref nNameUse);

                ApiCall.CheckFailed(nRC);
            }
            catch (Win32Exception e)
            {
                throw new ApplicationException("Unable to obtain user SID",
                  e);
            }
            catch (Exception e)
            {
                // The message gives the last Win32 error in decimal and as eight hex digits, for
                // example "5 (00000005)".
                int nError = Marshal.GetLastWin32Error();
                string strErr = nError.ToString() + " (" +
                  nError.ToString("X8") + ")";
                throw new ApplicationException(
                  "Unable to obtain user SID: " + strErr,
                  e);
            }

            // A remote target gets a second registry view of this machine, so WriteProperty and
            // the Local message file properties also reach the local registry.
            if (machineName != null && machineName.CompareTo(".") != 0)
            {
                localRegistry_ = new EventLogRegistry(this, ".");
            }

            // Open the event source to be used for writing
            try
            {
                handle_ = PInvoke.RegisterEventSource(machineName_,
                  name_);

                // A zero handle maps to 0, so CheckFailed throws a Win32Exception with the last
                // error. Any other handle maps to 1 and passes.
                ApiCall.CheckFailed(handle_ == IntPtr.Zero ? 0 : 1);
            }
            catch (Exception e)
            {
                throw new ApplicationException(
                  "Unable to register event source",
                  e);
            }
        }

        ~EventSource()
        {
            // With false, the managed fields and registry_ are left alone; only the SID memory and
            // the event source handle are released.
            Dispose(false);
        }

        #endregion

        #region IDisposable

        protected void Dispose(bool disposing)
        {
            // disposed_ is set in the finally block, so a repeated call does nothing even if an
            // earlier cleanup threw.
            if (!disposed_)
            {
                try
                {
                    if (disposing)
                    {
                        name_ = null;
                        machineName_ = null;

                        if (registry_ != null)
                        {
                            registry_.Close();
                        }
                    }

                    if (IntPtr.Zero != userSid_)
                    {
                        Marshal.FreeHGlobal(userSid_);
                        userSid_ = IntPtr.Zero;
                    }

                    if (IntPtr.Zero != handle_)
                    {
                        PInvoke.DeregisterEventSource(handle_);
                        handle_ = IntPtr.Zero;
                    }
                }
                finally
                {
                    disposed_ = true;
                }
            }
        }

        #endregion

        #region IRegistryPathProvider

        /// <summary>
        /// Relative to the EventLog services key, for example log "Application" and source "SYRELIN"
        /// give "Application\SYRELIN".
        /// </summary>
        string IRegistryPathProvider.RegistryPath
        {
            get { return LogName + @"\" + Name; }
        }
        #endregion

        #region Private Properties

        private EventLogRegistry Registry
        {
            get
            {
                // Created on first use for the target machine. A source with a null log name
                // therefore fails only when registry data is first needed.
                if (registry_ == null)
                {
                    if (logName_ == null)
                    {
                        throw new ApplicationException(
                          "The owning log has not been set");
                    }

                    registry_ = new EventLogRegistry(this, machineName_);
                }

                return registry_;
            }
        }

        private void UpdateRegEntries()
        {
            // CategoryCount 1 and TypesSupported 7 go through WriteProperty. 7 allows error (1),
            // warning (2) and information (4) events.
            CategoryCount = 1; // Only value accepted!
            TypesSupported = 0x04 | 0x02 | 0x01;

            // All three message file entries name EventLogMessage.dll in this assembly's folder.
            // They go through LocalRegistry, so on a remote target they land in this machine's
            // registry.
            string pluginPath = Path.GetDirectoryName(new Uri(Assembly.GetAssembly(typeof(EventSource)).GetName().CodeBase).LocalPath) + @"\EventLogMessage.dll";
            Uri uricurLog = new Uri(pluginPath);
            string strDllPath = uricurLog.LocalPath;

            LocalEventMessageFile = strDllPath;
            LocalCategoryMessageFile = strDllPath;
            LocalParameterMessageFile = strDllPath;
        }
        #endregion Private Properties

        public IRPMLogData LoggerData
        {
            get { return _loggerData; }
            set { _loggerData = value; }
        }

        #region Public Properties

        public string Name
        {
            get { return name_; }
        }

        public string Machine
        {
            get { return machineName_; }
        }

        public string LogName
        {
            get { return logName_; }
        }

        public bool isExists
        {
            get {
                bool bExists = false;
                try
                {
                    // True when the source's TypesSupported value is present. Any exception, such
                    // as a null log name, yields false.
                    bExists = Registry.Read("TypesSupported", null) == null ? false : true;
                }
                catch
                {
                }
                return bExists;
            }
        }

        /// <summary>
        /// Returns the number of valid categories
        /// </summary>
        public int CategoryCount
        {
            get
            {
                //return the value of category count
                return (int)Registry.Read("CategoryCount", (int)0);
            }

            set
            {
                WriteProperty("CategoryCount", value);
            }
        }

        /// <summary>
        /// Returns the supported event types
        /// </summary>
        public int TypesSupported
        {
            get
            {
                return (int)Registry.Read("TypesSupported", (int)0);
            }

            set
            {
                WriteProperty("TypesSupported", value);
            }
        }

        /// <summary>
        /// Returns the path to the local instance's message resources
        /// </summary>
        public string LocalEventMessageFile
        {
            get
            {
                // Goes through LocalRegistry, so for a remote target this reads and writes this
                // machine's entry.
                return (string)LocalRegistry.Read("EventMessageFile",
                                                   string.Empty);
            }

            set
            {
                LocalRegistry.Write("EventMessageFile", value);
            }
        }

        /// <summary>
        /// Returns the path to the local instance's category resources
        /// </summary>
        public string LocalCategoryMessageFile
        {
            get
            {
                return (string)LocalRegistry.Read("CategoryMessageFile",
                                                   string.Empty);
            }

            set
            {
                LocalRegistry.Write("CategoryMessageFile",
                                                   value);
            }
        }

        /// <summary>
        /// Returns the path toe the local instance's replacement string resources
        /// </summary>
        public string LocalParameterMessageFile
        {
            get
            {
                return (string)LocalRegistry.Read("ParameterMessageFile",
                                                   string.Empty);
            }

            set
            {
                LocalRegistry.Write("ParameterMessageFile",
                                                   value);
            }
        }
        #endregion Public Properties

        #region Public Methods

        public void Close()
        {
            // Same as Dispose: the handle is deregistered and the SID freed, after which
            // ReportEvent writes nothing.
            Dispose();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }


        public void Delete()
        {
            // Removes the whole source subtree on the target machine; the local copy is not
            // touched.
            Registry.Delete();
        }


        protected void WriteProperty(string keyName, object keyValue)
        {
            // Written to the target machine first, then mirrored to this machine when a separate
            // local view exists.
            Registry.Write(keyName, keyValue);

            if (localRegistry_ != null)
            {
                localRegistry_.Write(keyName, keyValue);
            }
        }

        private EventLogRegistry LocalRegistry
        {
            get
            {
                // Without a separate local view, the target registry serves as the local one.
                if (localRegistry_ == null)
                {
                    return Registry;
                }

                return localRegistry_;
            }
        }

        internal void ReportEvent(EventLogEntryType eleType,
                                  uint wCategory,
                                  uint dwEventID,
                                  string[] replacementStrings,
                                  byte[] rawData)
        {
            try
            {
                // A zero handle means the source never opened or is disposed; the exception thrown
                // here is swallowed below.
                if (IntPtr.Zero == handle_)
                {
                    throw new ApplicationException("Event source failed to open");
                }

                // Registry entries are rewritten before every event, not only once at setup.
                UpdateRegEntries();

                uint rawCount = 0;

                if (rawData != null)
                    rawCount = (uint)rawData.Length;

                ushort strCount = 0;

                if (replacementStrings != null)
                    strCount = (ushort)replacementStrings.Length;

                int nRC;
                // EventLogEntryType values match the Win32 event type codes, so the enum is cast
                // directly. The category goes through a byte round trip that keeps its value, and
                // the ushort cast keeps its low 16 bits: 0x00010002 becomes 2.
                nRC = PInvoke.ReportEvent(
                  handle_,
                  (ushort)eleType,
                  (ushort)BitConverter.ToUInt32(
                    BitConverter.GetBytes(wCategory), 0),
                  (uint)BitConverter.ToUInt32(
                    BitConverter.GetBytes(dwEventID), 0),
                  userSid_,
                  strCount,
                  rawCount,
                  replacementStrings,
                  rawData);

                ApiCall.CheckFailed(nRC);
            }
            catch (Exception)
            {  
            }
        }
        #endregion Public Methods
    }
}
