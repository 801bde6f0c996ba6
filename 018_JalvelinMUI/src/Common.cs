using System;
using System.IO;

namespace Jalvelin.MUI.Common
{
    /// <summary>
    /// Delivery mode of an eData configuration; the value is the index in the delivery combo box.
    /// </summary>
    public enum eDataDeliveryType
    {
        MORE_SECURE = 0,
        BEST_EFFORT = 1
    }

    /// <summary>
    /// Encryption of an eData configuration; the value is the index in the encryption combo box.
    /// </summary>
    public enum eDataEncryptionType
    {
        AES = 0
    }

    /// <summary>
    /// Helpers shared by the personality screens.
    /// </summary>
    public static class CommonUtils
    {
        //---------------------------------------------------------------------
        /// <summary>
        /// Folder where global settings files (such as .edt) are imported from and exported to:
        /// RadPersMgr under the user's documents, created when missing.
        /// </summary>
        public static string GetDefaultGlobalSetDirectory()
        {
            string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "RadPersMgr");
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            return dir;
        }
    }
}
