using System;
using System.IO;
using System.Threading;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Security.Permissions;
using Jalvelin.SYRELIN.AuditLogger;
using System.Collections.Generic;

namespace Jalvelin.SYRELIN.EventLog
{
    /// <summary>
    /// Wraps one Windows event log and this tool's event source in it. Log settings are read and
    /// written through registry values under the log's key, and entries are written through the
    /// EventSource. Owns a native log handle, which is only set by Open and released by Dispose or
    /// the finalizer.
    /// </summary>
    public class EventViewerLog : IDisposable, IRegistryPathProvider
    {
        private string name_;                                     // ID of the log
        private IntPtr handle_;                                   // Handle for the log
        private EventSource source_;                      // Source name
        private ManualResetEvent event_;                  // Event to watch for changes
        private Thread thread_;                               // Thread to watch for changes
        private EventLogRegistry registry_;         // Registry access
        /// <summary>
        /// Set in a finally block, so the object counts as disposed even if closing something
        /// throws, and a second Dispose does nothing.
        /// </summary>
        private bool disposed_;                               // Object has been (partially) desposed
        private const bool DEFAULT_RESTRICT = true;       // Default restriction
        /// <summary>
        /// 1024 * 64 = 65536 bytes, used when the registry has no MaxSize value.
        /// </summary>
        private const int DEFAULT_MAXSIZE = (1024 * 64);  // Default max size (64k)
        /// <summary>
        /// 60 * 60 * 24 * 7 = 604800 seconds, used when the registry has no Retention value.
        /// </summary>
        private const int DEFAULT_RETENTION = (60 * 60 * 24 * 7); // Default retention time (7 days)
        /// <summary>
        /// Stays null if the SYRELINLogData constructor throws, until a caller sets LoggerData.
        /// </summary>
        private IRPMLogData _loggerData = null;
        public EntryWrittenEventHandler EntryWritten;         // Event handler for new event log entry

        /// <summary>
        /// Default constructor.  Uses Application and current machine 
        /// </summary>
        public EventViewerLog() : this("Jalvelin SYRELIN")
        {
        }
        public EventViewerLog(string source)
            : this("Application", ".", source, false)
        {
            // The chained constructor never builds registry_ when createIfNeeded is false, so this
            // one builds it eagerly; source_ is already set there.
            if (null == registry_)
            {
                if (null == source_)
                    throw new ApplicationException("Event source has not been set");
                registry_ = new EventLogRegistry(this, source_.Machine);
            }

        }

        /// <summary>
        /// Constructor with log name and source.  Uses current machine 
        /// </summary>
        public EventViewerLog(string logName, string source)
            : this(logName, ".", source, false)
        {
        }

        /// <summary>
        /// Alternate constructor specifing the machine name
        /// </summary>
        public EventViewerLog(string logName, string machineName, string source)
            : this(logName, machineName, source, false)
        {
        }

        /// <summary>
        /// Alternate constructor specifying the machine name and whether or not 
        /// to create the log if it doesn't exist
        /// </summary>
        /// <param name="logName">Name of the Event Log</param>
        /// <param name="machineName">The machine to use</param>
        /// <param name="source">Source name</param>
        /// <param name="createIfNeeded">true to create the event log if needed</param>
        public EventViewerLog(string logName, string machineName, string source, bool createIfNeeded)
        {
            name_ = logName;
            handle_ = IntPtr.Zero;
            // Must be set before isExists runs below, because that check reads the registry on
            // source_.Machine.
            source_ = new EventSource(source, machineName, logName);

            // A failing SYRELINLogData constructor is swallowed. WriteSYRELINDataToEventLog then writes
            // nothing, because its own catch absorbs the null access.
            try
            {
                _loggerData = new SYRELINLogData();
            }
            catch (Exception)
            {
            }

            // Reading isExists goes through Registry, which builds registry_ before Create writes
            // to the field directly.
            if (createIfNeeded && !isExists)
                Create();
        }

        ~EventViewerLog()
        {
            // Passes false because other managed objects may already be finalized; only the native
            // handle is released on this path.
            Dispose(false);
        }

        /// <summary>
        /// The registry associated with this log
        /// </summary>
        private EventLogRegistry Registry
        {
            get
            {
                // Built on first use and bound to the source's machine, so the source has to exist
                // first.
                if (null == registry_)
                {
                    if (null == source_)
                        throw new ApplicationException("Event source has not been set");
                    registry_ = new EventLogRegistry(this, source_.Machine);
                }
                return registry_;
            }
        }

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected void Dispose(bool disposing)
        {
            if (!disposed_)
            {
                try
                {
                    if (disposing)
                    {
                        // After disposal Name returns null.
                        name_ = null;
                        if (null != registry_)
                            registry_.Close();
                        if (null != source_)
                            source_.Close();
                        // When no watcher thread was started, thread_ is null and this call
                        // throws; the catch absorbs that.
                        try { thread_.Abort(); }    // Just in case
                        catch { thread_ = null; }
                        if (null != event_)
                            event_.Close();
                    }

                    // The native handle is closed on both the Dispose and the finalizer path.
                    if (IntPtr.Zero != handle_)
                    {
                        PInvoke.CloseEventLog(handle_);
                        handle_ = IntPtr.Zero;
                    }
                }
                finally
                {
                    disposed_ = true;
                }
            }
        }

        /// <summary>
        /// Is this the application, security or system log
        /// </summary>
        private bool IsStandardLog
        {
            // Case-insensitive, so "application" also counts as a standard log.
            get { return ((0 == string.Compare(Name, "Application", true)
                            || (0 == string.Compare(Name, "Security", true))
                            || (0 == string.Compare(Name, "System", true)))); }
        }

        /// <summary>
        /// Registry path for this log ('log name')
        /// </summary>
        string IRegistryPathProvider.RegistryPath
        {
            get { return Name; }
        }



        /// <summary>
        /// Insure the handle_ is valid
        /// </summary>
        private void ValidateHandle()
        {
            // Precondition for Clear: Open must have succeeded first.
            if (IntPtr.Zero == handle_)
                throw new ApplicationException("Event log has not been opened");
        }

        #region -- Public  Properties --
        // Log Data
        public IRPMLogData LoggerData
        {
            get {
                return _loggerData;
            }
            set
            {
                _loggerData = value;
            }
        }


        /// <summary>
        /// Name of this log
        /// </summary>
        public string Name
        {
            get { return name_; }
        }
        /// <summary>
        /// Source that's been opened
        /// </summary>
        public EventSource Source
        {
            get { return source_; }
        }
        /// <summary>
        /// Does the log exist
        /// </summary>
        public bool isExists
        {
            // A log counts as existing only when its registry key has a File value.
            get { return (null != FileName); }
        }
        /// <summary>
        /// Resource ID for the Diplay Name for this log
        /// </summary>
        public int DisplayNameId
        {
            get { return (int)Registry.Read("DisplayNameID", 0); }
            set { Registry.Write("DisplayNameID", value); }
        }
        /// <summary>
        /// File with resource Id for the Diplay Name for this log
        /// </summary>
        public string DisplayNameFile
        {
            get { return (string)Registry.Read("DisplayNameFile", Name); }
            set { Registry.Write("DisplayNameFile", value); }
        }
        /// <summary>
        /// The file use to store the log
        /// </summary>
        public string FileName
        {
            get { return (string)Registry.Read("File", null); }
            set
            {
                // Writes to Application, Security or System are ignored without error.
                if (!IsStandardLog)
                    Registry.Write("File", value);
            }
        }
        /// <summary>
        /// The 'primary' module for this Log (the one that owns the resources)
        /// </summary>
        public string PrimaryModule
        {
            get { return (string)Registry.Read("PrimaryModule", null); }
        }
        /// <summary>
        /// The maximum size of the log
        /// </summary>
        public int MaxSize
        {
            get { return (int)Registry.Read("MaxSize", DEFAULT_MAXSIZE); }
            set { Registry.Write("MaxSize", value); }
        }
        /// <summary>
        /// The retention time of the log in seconds
        /// </summary>
        public int Retention
        {
            get { return (int)Registry.Read("Retention", DEFAULT_RETENTION); }
            set { Registry.Write("Retention", value); }
        }
        /// <summary>
        /// Restrict guest access to the log
        /// </summary>
        public bool Restricted
        {
            get { return (bool)Registry.Read("RestrictGuestAccess", DEFAULT_RESTRICT); }
            set { Registry.Write("RestrictGuestAccess", value); }
        }
        /// <summary>
        /// The list of sources that have been registered for this log
        /// </summary>
        public string[] Sources
        {
            // Null when the log has no Sources value.
            get { return (string[])Registry.Read("Sources", null); }
        }
        #endregion

        #region -- IDisposable Members --
        /// <summary>
        /// Close this object
        /// </summary>
        public void Close()
        {
            Dispose();
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Stops the finalizer from running Dispose(false) again after a full dispose.
            GC.SuppressFinalize(this);
        }
        #endregion

        #region -- API Method --
        /// <summary>
        /// If isExists is false, create the log with standard parameters
        /// </summary>
        public void Create()
        {
            // isExists goes through Registry, so registry_ is built before the direct registry_
            // writes below.
            if (!isExists)
            {
                // For example, a log named "Jalvelin SYRELIN" gets SystemRoot +
                // "\system32\config\Jalvelin SYRELIN.Evt".
                string defaultFile = registry_.SystemRoot + @"\system32\config\" + Name + ".Evt";

                // Create the new log values, then let the user modify them
                registry_.Write("Sources", new string[] { Name });
                registry_.Write("PrimaryModule", Name);
                registry_.Write("File", defaultFile);
                registry_.Write("MaxSize", DEFAULT_MAXSIZE);
                registry_.Write("Retention", DEFAULT_RETENTION);
                registry_.Write("RestrictGuestAccess", true);
            }

            // Read again after any create step, so new and existing logs both get this source
            // registered.
            string[] Sources = (string[])Registry.Read("Sources", null);
            bool found = false;

            if (Sources != null)
                foreach (string s in Sources)
                {
                    // Compared case-insensitively, so a source already listed is never added
                    // twice.
                    if (0 == string.Compare(s, Source.Name, true))
                    {
                        found = true;
                        break;
                    }
                }

            if (!found)
            {
                // Appends to the list. For example, ["Jalvelin SYRELIN"] becomes ["Jalvelin SYRELIN",
                // source] with the new name at index 1.
                int i = null != Sources ? Sources.Length : 0;

                string[] tmp = new string[i + 1];
                if (null != Sources)
                    Sources.CopyTo(tmp, 0);
                tmp[i] = Source.Name;

                registry_.Write("Sources", tmp);
            }
        }

        /// <summary>
        /// Open the event log
        /// </summary>
        public void Open()
        {
            Open(false);
        }
        /// <summary>
        /// Open the event log, optionally clearing the log on success
        /// </summary>
        /// <param name="clearOnSuccess"></param>
        public void Open(bool clearOnSuccess)
        {
            if (null == source_)
                throw new ApplicationException("Source must be set before Open");
            // Does nothing while a handle is already open, so a second Open(true) does not clear
            // the log again.
            if (IntPtr.Zero == handle_)
            {
                handle_ = PInvoke.OpenEventLog(source_.Machine, Name);
                // OpenEventLog returns a zero handle on failure; SetLastError keeps the Win32
                // error code available for the check.
                ExceptionCheck.ApiCall.CheckFailed(IntPtr.Zero == handle_ ? 0 : 1);
                // The log is cleared only right after a new handle opens successfully.
                if (clearOnSuccess)
                    Clear();
            }
        }

        /// <summary>
        /// Clear the event log.  Does not create a backup
        /// </summary>
        public void Clear()
        {
            Clear(null);
        }

        /// <summary>
        /// Clear the event log, with an optional filename for the log backup
        /// </summary>
        [PrincipalPermission(SecurityAction.Demand, Role = @"BUILTIN\Administrators")]
        public void Clear(string backupName)
        {
            // The PrincipalPermission demand runs before this body; a caller outside
            // BUILTIN\Administrators gets a SecurityException. A null backupName clears the log
            // without a backup.
            ValidateHandle();
            ExceptionCheck.ApiCall.CheckFailed(PInvoke.ClearEventLog(handle_, backupName));
        }

        /// <summary>
        /// Write the EventLogEntry to the log.
        /// </summary>
        /// <param name="eleType"></param>
        /// <param name="wCategory"></param>
        /// <param name="dwEventID"></param>
        public void WriteToEventLog(EventLogEntryType eleType, TestMessages.Category wCategory, TestMessages.EventMessageIds dwEventID)
        {
            WriteToEventLog(eleType, wCategory, dwEventID, null, null);
        }
        /// <summary>
        /// Write the EventLogEntry to the log.
        /// </summary>
        /// <param name="eleType"></param>
        /// <param name="wCategory"></param>
        /// <param name="dwEventID"></param>
        /// <param name="replacementStrings"></param>
        public void WriteToEventLog(EventLogEntryType eleType, TestMessages.Category wCategory, TestMessages.EventMessageIds dwEventID, string[] replacementStrings)
        {
            WriteToEventLog(eleType, wCategory, dwEventID, replacementStrings, null);
        }
        /// <summary>
        /// Write the EventLogEntry to the log.
        /// </summary>
        /// <param name="eleType"></param>
        /// <param name="wCategory"></param>
        /// <param name="dwEventID"></param>
        /// <param name="replacementStrings"></param>
        /// <param name="rawData"></param>
        public void WriteToEventLog(EventLogEntryType eleType, TestMessages.Category wCategory, TestMessages.EventMessageIds dwEventID, string[] replacementStrings, byte[] rawData)
        {
            try
            {
                // Runs on every write so the log and source are registered first. Any failure,
                // including registry access, is swallowed, and the caller is never told the entry
                // was lost.
                Create();
                source_.ReportEvent(eleType, (uint)wCategory, (uint)dwEventID, replacementStrings, rawData);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Write the SYRELIN audit data to the log.
        /// </summary>
        /// <param name="eleType"></param>
        /// <param name="wCategory"></param>
        /// <param name="dwEventID"></param>
        public void WriteSYRELINDataToEventLog(EventLogEntryType eleType = EventLogEntryType.Information, TestMessages.Category wCategory = TestMessages.Category.UI_CATEGORY, TestMessages.EventMessageIds dwEventID = TestMessages.EventMessageIds.INFORMATION)
        {
            try
            {
                // Formatted before Create. A null LoggerData or a formatting failure ends the call
                // with nothing written.
                string syrelinAuditLogData = LoggerData.PrepareSYRELINFormat();
                Create();
                // The whole audit record is passed as one replacement string.
                source_.ReportEvent(eleType, (uint)wCategory, (uint)dwEventID, new string[] { syrelinAuditLogData }, null);
            }
            catch (Exception)
            {
            }
        }

        // Allow internal access to routines
        internal class PInvoke
        {
            /// <summary>
            /// The int returns are Win32 BOOL values: nonzero means success, and zero leaves the
            /// error code for Marshal.GetLastWin32Error.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("Advapi32.dll", SetLastError = true)]
            public static extern IntPtr OpenEventLog(string machineName, string sourceName);

            [System.Runtime.InteropServices.DllImport("Advapi32.dll", SetLastError = true)]
            public static extern int ClearEventLog(IntPtr handle, string backupName);

            [System.Runtime.InteropServices.DllImport("Advapi32.dll", SetLastError = true)]
            public static extern int CloseEventLog(IntPtr handle);

            [System.Runtime.InteropServices.DllImport("Advapi32.dll", SetLastError = true)]
            public static extern int NotifyChangeEventLog(IntPtr handle, IntPtr eventHandle);

            [System.Runtime.InteropServices.DllImport("Advapi32.dll", SetLastError = true)]
            public static extern IntPtr OpenBackupEventLog(string machineName, string backupName);

            [System.Runtime.InteropServices.DllImport("Advapi32.dll", SetLastError = true)]
            public static extern int BackupEventLog(IntPtr handle, string backupName);
        }
        #endregion
    }
}
