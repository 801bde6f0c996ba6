using Microsoft.Win32;

namespace Jalvelin.SYRELIN.EventLog.ExceptionCheck
{
    /// <summary>
    /// Static helpers over a registry hive. Every read and write swallows registry errors, so a
    /// caller never sees an exception from here.
    /// </summary>
    public class RegistryOperations
    {
        private RegistryOperations()
        {
            // Added private constructor so that no one can create an instance of this class.
        }
        //
        //  Writes an application setting to the HKEY_CURRENT_USER part of the registry
        //
        public static void WriteUserSetting(string regPath, string keyName, object keyValue)
        {
            // Goes through WriteToHive, so a failed write is silently ignored.
            WriteToHive(Registry.CurrentUser, regPath, keyName, keyValue);
        }
        //
        //  Writes an application setting to the HKEY_LOCAL_MACHINE part of the registry
        //
        public static void WriteMachineSetting(string regPath, string keyName, object keyValue)
        {
            WriteToHive(Registry.LocalMachine, regPath, keyName, keyValue);
        }
        //
        //  Writes an application setting to a registry, defined by the first parameter.
        //
        public static void WriteToHive(RegistryKey regHive, string regPath, string keyName, object keyValue)
        {
            try
            {
                regHive.CreateSubKey(regPath).SetValue(keyName, keyValue);
            }
            catch
            {
                // ignore any registry errors
            }
        }
        //
        //  Reads an application setting from the HKEY_CURRENT_USER part of the registry
        //
        public static object ReadUserSetting(string regPath, string keyName, object defaultValue)
        {
            return ReadFromHive(Registry.CurrentUser, regPath, keyName, defaultValue);
        }
        //
        //  Reads an application setting from the HKEY_LOCAL_MACHINE part of the registry
        //
        public static object ReadMachineSetting(string regPath, string keyName, object defaultValue)
        {
            return ReadFromHive(Registry.LocalMachine, regPath, keyName, defaultValue);
        }
        //
        //   Reads an application setting from a registry, defined by the first parameter.
        //
        public static object ReadFromHive(RegistryKey regHive, string regPath, string keyName, object defaultValue)
        {
            try
            {
                return regHive.OpenSubKey(regPath).GetValue(keyName, defaultValue);
            }
            catch
            {
                return defaultValue; // ignore any registry errors
            }
        }
    }
}
