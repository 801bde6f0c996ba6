/*
 * Loads device-to-application tag mappings from a comma-separated loadapp.txt stored beside this
 * assembly. It then answers lookups keyed by device id and a short application name derived from a
 * CodeMode. PopulateTagMap must run first; until then every lookup fails or returns its fallback.
 * Each call appends entries again, and lookups return the first matching entry in file order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using System.IO;

namespace CodeLoaderDll
{
    public class LoadAppTextHandler
    {
        /// <summary>
        /// Holds DeviceTagMapping entries in file order; duplicates are kept.
        /// </summary>
        private System.Collections.ArrayList DeviceTagMap;

        public LoadAppTextHandler()
        {
            DeviceTagMap = new System.Collections.ArrayList();
        }

        public void PopulateTagMap()
        {
            // The folder is found by cutting the assembly location at the last occurrence of its
            // name, e.g. "C:\app\X.dll" with name "X" becomes "C:\app\", then "loadapp.txt" is
            // appended.
            System.Text.StringBuilder appDir = new System.Text.StringBuilder(Assembly.GetExecutingAssembly().Location);
            string dllName = Assembly.GetExecutingAssembly().GetName().Name;
            int i = appDir.ToString().LastIndexOf(dllName);
            appDir.Remove(i, appDir.ToString().Length - i);
            appDir.Append("loadapp.txt");
            string[] contentLines = null;
            try
            {
                contentLines = System.IO.File.ReadAllLines(appDir.ToString());
            }
            catch (Exception e)
            {
                // A read failure shows an error dialog and leaves the map unchanged.
                System.Windows.Forms.MessageBox.Show(e.Message, "Read Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }

            char[] delim = { ',' };

            foreach (string line in contentLines)
            {
                // Only lines beginning with the exact, case-sensitive "DEVICE" are used; field 0
                // is that keyword and fields 1 to 5 are device id, product, application, tag name
                // and tag id.
                if (line.StartsWith("DEVICE"))
                {
                    string[] fields = line.Split(delim);
                    DeviceTagMapping deviceTagMap = new DeviceTagMapping();
                    deviceTagMap.deviceId = fields[1].Trim();
                    deviceTagMap.prodName = fields[2].Trim();
                    deviceTagMap.appName = fields[3].Trim();
                    deviceTagMap.tagName = fields[4].Trim();
                    // The tag id must be a decimal value from 0 to 255; a bad value, or a line
                    // with fewer than six fields, throws out of this method and stops loading the
                    // remaining lines.
                    deviceTagMap.tagId = byte.Parse(fields[5].Trim());

                    DeviceTagMap.Add(deviceTagMap);
                }
            }
        }

        public int NumItems
        {
            get
            {
                return DeviceTagMap.Count;
            }
        }

        /// <summary>
        /// True only when one entry matches application, device id and tag together, using
        /// case-sensitive comparison; CODE_MODE_NONE and modes without a mapping give false.
        /// </summary>
        public bool ValidateLoadCodeInputs(string devId, CodeMode mode, byte tag)
        {
            string codeType = GetAppStrFromCodeMode(mode);
            if (codeType == null || codeType == string.Empty)
            {
                return false;
            }

            foreach (DeviceTagMapping deviceTagMap in DeviceTagMap)
            {
                if (codeType == deviceTagMap.appName && devId == deviceTagMap.deviceId && tag == deviceTagMap.tagId)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the tag of the first entry matching device and application; 0 means no match,
        /// which cannot be told apart from an entry whose tag is 0.
        /// </summary>
        public byte GetExpectedTag(string devId, CodeMode mode)
        {
            string codeType = GetAppStrFromCodeMode(mode);
            if (codeType == null || codeType == string.Empty)
            {
                return 0x0;
            }

            foreach (DeviceTagMapping deviceTagMap in DeviceTagMap)
            {
                if (codeType == deviceTagMap.appName && devId == deviceTagMap.deviceId)
                {
                    return deviceTagMap.tagId;
                }
            }

            return 0x0;
        }

        /// <summary>
        /// Falls back to "None" when the mode has no application string or no entry matches.
        /// </summary>
        public string GetExpectedProduct(string devId, CodeMode mode)
        {
            string prodName = "None";
            string codeType = GetAppStrFromCodeMode(mode);
            if (codeType == null || codeType == string.Empty)
            {
                return prodName;
            }

            foreach (DeviceTagMapping deviceTagMap in DeviceTagMap)
            {
                if (codeType == deviceTagMap.appName && devId == deviceTagMap.deviceId)
                {
                    return deviceTagMap.prodName;
                }
            }

            return prodName;
        }

        /// <summary>
        /// Checks every entry for the device and is true if any product name starts or ends with M,
        /// ignoring case, e.g. "M100" or "X75M".
        /// </summary>
        public bool GetIsMobileRadio(string devId)
        {
            string prod = String.Empty;
            foreach (DeviceTagMapping deviceTagMap in DeviceTagMap)
            {
                if (devId == deviceTagMap.deviceId)
                {
                    prod = deviceTagMap.prodName;
                    if (prod.ToUpper().StartsWith("M") || prod.ToUpper().EndsWith("M"))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Both BURNAPP and BOOTAPP map to "BAPP"; CODE_MODE_NONE gives an empty string and any
        /// mode without a case gives null, both of which the callers treat as no match.
        /// </summary>
        private string GetAppStrFromCodeMode(CodeMode mode)
        {
            string currCodeType = null;
            switch (mode)
            {
                case CodeMode.CODE_MODE_BURNAPP:
                case CodeMode.CODE_MODE_BOOTAPP:
                    currCodeType = "BAPP";  //bapp
                    break;
                case CodeMode.CODE_MODE_MCU:
                    currCodeType = "MCU";   //mcu
                    break;
                case CodeMode.CODE_MODE_CAN_CH721:
                    currCodeType = "CAN";   //can
                    break;
                case CodeMode.CODE_MODE_CAN_RHHC:
                    currCodeType = "RHHC";  //rhhc
                    break;
                case CodeMode.CODE_MODE_OTP:
                    currCodeType = "OTP";   //otp
                    break;
                case CodeMode.CODE_MODE_ECP:
                    currCodeType = "ECP";   //ecp
                    break;
                case CodeMode.CODE_MODE_VRB:
                    currCodeType = "VRB";   //vrb
                    break;
                case CodeMode.CODE_MODE_NONE:
                    currCodeType = string.Empty; //none
                    break;
            }
            return currCodeType;
        }
    }
}
