using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Jalvelin.SYRELIN.Data.Verification;

namespace VoiceAnnunciationUtilities
{
    /// <summary>
    /// Folder, name, CRC and file helpers shared by the configuration and management forms and the
    /// programming engine.
    /// </summary>
    public static class CommonUtils
    {
        const string AUDIO_DATA_SUBFOLDER = @"RadPersMgr\AudioData";
        const string ILBC_START = "[ILBC_START]";
        const string ILBC_END = "[ILBC_END]";
        const int CONFIG_MAP_CRC_OFFSET = 16;

        #region Folders

        /// <summary>
        /// Creates a new empty folder under the user's temp folder and returns its path without a
        /// trailing separator.
        /// </summary>
        public static string CreateTempFolder()
        {
            string strTempFolder = Path.Combine(Path.GetTempPath(), "VA" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(strTempFolder);
            return strTempFolder.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
        }

        /// <summary>
        /// The audio data folder, RadPersMgr\AudioData in the public documents folder (or, where the
        /// platform has none, in the local application data folder), created when missing. Empty
        /// when it cannot be created.
        /// </summary>
        public static string GetDefaultAudioDirectory()
        {
            try
            {
                string strBase = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments);
                if (string.IsNullOrEmpty(strBase))
                {
                    strBase = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                }
                if (string.IsNullOrEmpty(strBase))
                {
                    return string.Empty;
                }
                string strDir = strBase + @"\" + AUDIO_DATA_SUBFOLDER;
                if (!Directory.Exists(strDir))
                {
                    Directory.CreateDirectory(strDir);
                }
                return strDir;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        public static void DeleteFolderWithFiles(string strDir)
        {
            if (!string.IsNullOrEmpty(strDir) && Directory.Exists(strDir))
            {
                Directory.Delete(strDir, true);
            }
        }

        /// <summary>
        /// Copies strSource into strDir under strName, replacing a file already there.
        /// </summary>
        public static void CopyFilesTo(string strSource, string strDir, string strName)
        {
            File.Copy(strSource, strDir + @"\" + strName, true);
        }

        #endregion Folders

        #region Names

        /// <summary>
        /// True when the name holds a character that names may not hold: outside the repository's
        /// name rule (DVEngine.VerifyNameorLongName), or one that no file name may hold.
        /// </summary>
        public static bool ValidateInput(string strName)
        {
            if (strName == null)
            {
                return true;
            }
            return !DVEngine.VerifyNameorLongName(strName)
                || strName.IndexOfAny(new char[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' }) >= 0;
        }

        /// <summary>
        /// Cuts a name to 16 characters. When that name is taken, the last two characters are
        /// replaced by a number from 01 to 99 until a free name is found; the last one tried is
        /// returned, and the caller drops it if it is still taken.
        /// </summary>
        public static string TruncateAudioFileNames(string strName, string[] strExistingNames)
        {
            string strTruncated = (strName.Length > 16) ? strName.Substring(0, 16) : strName;
            for (int i = 1; (i < 100) && checkForAudioFileInGrid(strTruncated, strExistingNames); i++)
            {
                strTruncated = strTruncated.Substring(0, 14) + i.ToString("00");
            }
            return strTruncated;
        }

        /// <summary>
        /// Asks whether a config name longer than 12 characters may be cut to 12, naming the file
        /// in strDir that the shorter name replaces.
        /// </summary>
        public static DialogResult TruncateAudioConfigName(string strName, string strDir, string strCaption)
        {
            string strShort = strName.Substring(0, Math.Min(12, strName.Length));
            string strMessage = strName + " exceeds maximum name length. Name will be truncated to 12 characters (" + strShort + ").";
            if (File.Exists(strDir + @"\" + strShort + ".VAC"))
            {
                strMessage += "\n" + strShort + ".VAC in " + strDir + " will be replaced.";
            }
            strMessage += "\nDo you want to continue ?";
            return MessageBox.Show(strMessage, strCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        /// <summary>
        /// True when strName is one of strNames, ignoring case.
        /// </summary>
        public static bool checkForAudioFileInGrid(string strName, string[] strNames)
        {
            foreach (string strExisting in strNames)
            {
                if (string.Equals(strExisting, strName, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True for a .wav or .ilbc file name, in any case.
        /// </summary>
        public static bool ValidateAudioFIleExtention(string strFile)
        {
            string strExt = Path.GetExtension(strFile).ToUpper();
            return (strExt == ".WAV") || (strExt == ".ILBC");
        }

        /// <summary>
        /// True for a name ending in .VAC, in any case.
        /// </summary>
        public static bool IsValidExtFile(string strName)
        {
            return strName.ToUpper().EndsWith(".VAC");
        }

        #endregion Names

        #region CRC

        /// <summary>
        /// True when the CRC stored in the CRC_START section equals the CRC of the "index#name;"
        /// entries of the AUDIOFILES_START section, in file order. A file that cannot be read is
        /// invalid.
        /// </summary>
        public static bool ValidateCRCValueFromAudioConfig(string strConfigFile)
        {
            bool IsValidCRC = false;
            try
            {
                using (FileParser FP = new FileParser(strConfigFile))
                {
                    string strData = "";
                    string strCRCValue = "";
                    foreach (KeyValuePair<string, Dictionary<string, string>> Sections in FP.Sections)
                    {
                        if (Sections.Key.ToUpper().Contains("CRC_START"))
                        {
                            foreach (KeyValuePair<string, string> text in Sections.Value)
                            {
                                strCRCValue = text.Value.ToString();
                            }
                        }

                        if (Sections.Key.ToUpper().Contains("AUDIOFILES_START"))
                        {
                            foreach (KeyValuePair<string, string> text in Sections.Value)
                            {
                                strData += text.Key.ToString() + "#" + text.Value.ToString() + ";";
                            }
                        }
                    }

                    if (strCRCValue.ToUpper() == GenerateCRC(strData).ToUpper())
                    {
                        IsValidCRC = true;
                    }
                }
            }
            catch (Exception)
            {
                IsValidCRC = false;
            }
            return IsValidCRC;
        }

        /// <summary>
        /// CRC-32 of the ASCII bytes of the text, two lowercase hex digits per byte; empty text
        /// gives an empty string, as the configuration form writes for an empty list.
        /// </summary>
        public static string GenerateCRC(string strText)
        {
            if (string.IsNullOrEmpty(strText))
            {
                return string.Empty;
            }
            Crc32 crc = new Crc32();
            return ByteArrayToHex(crc.ComputeHash(Encoding.ASCII.GetBytes(strText)));
        }

        public static string ByteArrayToHex(byte[] bytes)
        {
            StringBuilder sb = new StringBuilder(bytes.Length * 2);
            foreach (byte b in bytes)
            {
                sb.Append(b.ToString("x2"));
            }
            return sb.ToString();
        }

        #endregion CRC

        #region Files

        /// <summary>
        /// Writes the radio's config map: 16 header bytes (zero), the 4 CRC bytes given in hex at
        /// bytes 16 to 19, then the ASCII "index#NAME;" text from byte 20.
        /// </summary>
        public static void WriteConfigStreamData(string strPath, string strCrcHex, string strText)
        {
            byte[] btText = Encoding.ASCII.GetBytes(strText);
            byte[] btMap = new byte[CONFIG_MAP_CRC_OFFSET + 4 + btText.Length];
            for (int i = 0; (i < 4) && (2 * i + 2 <= strCrcHex.Length); i++)
            {
                btMap[CONFIG_MAP_CRC_OFFSET + i] = Convert.ToByte(strCrcHex.Substring(2 * i, 2), 16);
            }
            Buffer.BlockCopy(btText, 0, btMap, CONFIG_MAP_CRC_OFFSET + 4, btText.Length);
            File.WriteAllBytes(strPath, btMap);
        }

        /// <summary>
        /// Writes the bytes of the Base64 text to strPath.
        /// </summary>
        public static void GenerateILBC(string strPath, string strBase64)
        {
            File.WriteAllBytes(strPath, Convert.FromBase64String(strBase64));
        }

        /// <summary>
        /// Writes each listed clip embedded in the .VAC into strDir under its list name. A clip
        /// already in the folder is kept; names that are not plain file names are skipped.
        /// </summary>
        public static void CreateAudioFileFromConfigFile(string strConfigFile, string strDir, List<VoiceDataProgramInfo> ListVoiceData)
        {
            try
            {
                string[] lines = File.ReadAllLines(strConfigFile);
                foreach (VoiceDataProgramInfo info in ListVoiceData)
                {
                    if (string.IsNullOrEmpty(info.Name) || info.Name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0
                        || info.Name.IndexOfAny(new char[] { '\\', '/' }) >= 0 || info.Name == "." || info.Name == "..")
                    {
                        continue;
                    }
                    foreach (string strVal in lines)
                    {
                        if (strVal.StartsWith(info.Name))
                        {
                            int strLength = strVal.IndexOf(ILBC_END) - strVal.IndexOf(ILBC_START) - ILBC_START.Length;
                            int startIndex = strVal.IndexOf(ILBC_START) + ILBC_START.Length;
                            string strBase64 = strVal.Substring(startIndex, strLength);
                            if (!File.Exists(strDir + @"\" + info.Name))
                            {
                                GenerateILBC(strDir + @"\" + info.Name, strBase64);
                            }
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion Files
    }
}
