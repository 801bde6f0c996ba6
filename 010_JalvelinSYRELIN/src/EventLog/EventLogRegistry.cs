/*
 * Reads, writes and deletes values under one event log source's key, below the EventLog services
 * key of a machine's HKEY_LOCAL_MACHINE. The constructor joins the root path with the provider's
 * RegistryPath and opens either the local or a remote hive. Read and Write go through
 * RegistryOperations, whose helpers swallow registry errors. Read therefore returns the default on
 * failure, and Write gives no sign of failing. Close releases the hive.
 */
using System;
using System.Security.Principal;
using Microsoft.Win32;
using System.Security.AccessControl;
using Jalvelin.SYRELIN.EventLog.ExceptionCheck;

namespace Jalvelin.SYRELIN.EventLog
{
    internal class EventLogRegistry
    {
        private static readonly string LogRootPath = @"SYSTEM\CurrentControlSet\Services\EventLog\";
        private static readonly string SystemRootPath = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion";

        /// The path for this object's area within the registry
        private string path_;

        /// The hive within which registry reads and writes are performed 
        private RegistryKey hive_;


        public EventLogRegistry(IRegistryPathProvider provider, string machineName)
        {
            path_ = LogRootPath + provider.RegistryPath;
            // "." becomes this machine's name so the comparison below picks the local hive.
            if (machineName != null && machineName.CompareTo(".") == 0)
            {
                machineName = Environment.MachineName;
            }
            // This machine's hive is opened directly (Mono has no OpenRemoteBaseKey).
            hive_ = machineName == null || machineName == Environment.MachineName ? RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Default) : RegistryKey.OpenRemoteBaseKey(RegistryHive.LocalMachine, machineName);
        }

        public object Read(string keyName,
                           object defaultValue)
        {
            return RegistryOperations.ReadFromHive(hive_,
                                    path_, keyName, defaultValue);
        }

        public void Write(string keyName,
                          object keyValue)
        {
            // Flushes by default, so each single write is committed before returning.
            Write(keyName, keyValue, true);
        }

        public void Write(string keyName,
                          object keyValue,
                          bool flushOnSuccess)
        {
            RegistryOperations.WriteToHive(hive_, path_, keyName, keyValue);

            if (flushOnSuccess)
            {
                hive_.Flush(); ;
            }
        }

        public void Delete()
        {
            Delete(string.Empty);
        }

        public void Delete(string keyName)
        {
            // An empty name removes the source's whole subtree. Otherwise only the named subkey
            // goes, and false means no exception when it is absent.
            if (string.Empty == keyName)
            {
                hive_.DeleteSubKeyTree(path_);
            }
            else
            {
                hive_.DeleteSubKey(path_ + @"\" + keyName,
                                false);
            }

            hive_.Flush();
        }

        public void Close()
        {
            hive_.Close();
        }

        public string SystemRoot
        {
            get
            {
                // A missing key makes OpenSubKey return null inside ReadFromHive. The resulting
                // exception is caught there, and the literal "%SystemRoot%" comes back unexpanded.
                return (string)RegistryOperations.
                  ReadFromHive(hive_,
                    SystemRootPath,
                    "SystemRoot",
                    "%SystemRoot%");
            }
        }
    }
}
