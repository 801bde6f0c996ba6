/*
 * Collects the fields of one radio operation audit record and renders them as labelled text lines
 * for the event log. Construction sets every field to a default meaning unknown, failed or not
 * completed. It then loads radio identifier and name pairs from RadioTypes.xml in the assembly's
 * folder. Callers overwrite fields through the properties and call PrepareSYRELINFormat, which
 * walks colNames in order and reads timestamps, user and host at that moment. ClearFields restores
 * the defaults but keeps the loaded radio names, which GetRadioNameById searches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Globalization;
using System.Xml;
using System.Net;
using System.Reflection;

namespace Jalvelin.SYRELIN.AuditLogger
{
    public class SYRELINLogData : IRPMLogData, IRPMLogCommonData
    {
        private string _title;
        private string _radioESN;
        private string _radioType;
        private string _radioConnection;
        private string _action;
        private List<string> _actionParameters;
        private string _activatePersonality;
        private string _result;
        private string _torlelinLicenseType;
        private string _torlelinValidation;
        private List<RadioNames> lstOfRadioNames; //To provide radio ID and Name
        private string _radioConnectionStatus;

        /// <summary>
        /// MM and dd give two-digit month and day, yyyy a four-digit year, and hh a 12-hour clock
        /// with tt appending AM or PM. Each "/" is replaced by the provider's date separator, which
        /// DateTimeFormat fixes to "/".
        /// </summary>
        private string format = "MM/dd/yyyy hh:mm:ss tt";

        /// <summary>
        /// The order here sets the line order of PrepareSYRELINFormat. Each entry must match a case
        /// label there exactly, or its line is left out.
        /// </summary>
        private string[] colNames = new string[]
        {   
            "Title", 
            "Timestamp (GMT)",             
            "Timestamp (local)",
            "Initiated By",
            "Initiated From Machine",
            "TORLELIN License Type",
            "TORLELIN Validation",
            "Radio ESN",
            "Radio Type",
            "Radio Connection",
            "Radio Connection Status",
            "Action",
            "Action Parameters",
            "Activate Personality",
            "Result" 
        };
        #region Constructors
        public SYRELINLogData()
        {
            InitiliseFields();
            // Order matters: the list must exist before StartUp, because the loader adds to it. A
            // missing or malformed RadioTypes.xml, or a Radio element without Id or Name, makes
            // this constructor throw.
            lstOfRadioNames = new List<RadioNames>();
            StartUp();//To load the RadioTypes.xml file
        }
        /// <summary>
        /// Restores the defaults for a new record. Radio names already loaded from XML are kept,
        /// and the file is not read again.
        /// </summary>
        public void ClearFields()
        {
            InitiliseFields();
        }
        #endregion Constructors
        #region InitiliseFields
        /// <summary>
        /// A fresh list is created, so a list earlier handed in through ActionParameters is not
        /// changed. The single "N/A" entry is a placeholder that PrepareSYRELINFormat strips.
        /// </summary>
        private void InitiliseFields()
        {
            _title = string.Empty;
            // The defaults describe an operation that has not succeeded, so a record formatted
            // before the setters run reads as unknown, failed or not completed.
            _radioESN = "Unknown";
            _radioType = "Unknown";
            _radioConnection = "Failed";
            _action = "Unknown";
            _actionParameters = new List<string>();
            _activatePersonality = "N/A";
            _result = "Not Completed";
            _torlelinLicenseType = "Unknown";
            _torlelinValidation = "Failed";
            _radioConnectionStatus = "Failed";
            _actionParameters.Add("N/A");
        }
        #endregion InitiliseFields
        #region IRPMLogData Members
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }
        public string RadioESN
        {
            get { return _radioESN; }
            set { _radioESN = value; }
        }
        public string RadioType
        {
            get { return _radioType; }
            set { _radioType = value; }
        }
        public string RadioConnection
        {
            get { return _radioConnection; }
            set { _radioConnection = value; }
        }
        public string Action
        {
            get { return _action; }
            set { _action = value; }
        }
        /// <summary>
        /// The getter hands out the stored list itself, and PrepareSYRELINFormat removes "N/A"
        /// entries from it in place, so a caller holding the list sees that change. Setting null
        /// makes PrepareSYRELINFormat throw NullReferenceException.
        /// </summary>
        public List<string> ActionParameters
        {
            get { return _actionParameters; }
            set { _actionParameters = value; }
        }
        public string ActivatePersonality
        {
            get { return _activatePersonality; }
            set { _activatePersonality = value; }
        }
        public string Result
        {
            get { return _result; }
            set { _result = value; }
        }
        public string TORLELINLicenseType
        {
            get { return _torlelinLicenseType; }
            set { _torlelinLicenseType = value; }
        }
        public string TORLELINValidation
        {
            get { return _torlelinValidation; }
            set { _torlelinValidation = value; }
        }
        public string RadioConnectionStatus
        {
            get { return _radioConnectionStatus; }
            set { _radioConnectionStatus = value; }
        }
        /// <summary>
        /// Read anew on each access, so the GMT and local lines of one record come from two
        /// separate clock reads.
        /// </summary>
        public DateTime GmtTimeStamp
        {
            get { return DateTime.UtcNow; }
        }
        /// <summary>
        /// Format in US date and time format - Changed the date separator to "/"
        /// </summary>
        public DateTimeFormatInfo DateTimeFormat
        {
            get
            {
                // CreateSpecificCulture builds a new, writable culture on each call. The separator
                // change below therefore stays with this one object and does not touch shared
                // culture data.
                CultureInfo culture = CultureInfo.CreateSpecificCulture("en-US");
                DateTimeFormatInfo dateFormat = culture.DateTimeFormat;
                dateFormat.DateSeparator = "/"; //To replace the date separator to be "/" instead of "-"
                return dateFormat;
            }
        }

        public DateTime LocalTimeStamp
        {
            // ClearCachedData runs before TimeZoneInfo.Local is read, so a time zone change made
            // while the process runs takes effect here.
            get
            {
                //Get the current local timestamp
                TimeZoneInfo.ClearCachedData();
                TimeZoneInfo timeZoneLocal = TimeZoneInfo.Local;
                //Convert the current local timestamp to the time zone of the above timestamp
                DateTime localDT = TimeZoneInfo.ConvertTime(DateTime.Now, timeZoneLocal);
                return localDT;
            }
        }
        /// <summary>
        /// Domain D and user U give "D\U".
        /// </summary>
        public string InitiatedBy {
           get {
            return Environment.UserDomainName + @"\" + Environment.UserName;
           }
        }
        public string InitiatedFromMachine
        {
            get
            {
                // Queried on each access; PrepareSYRELINFormat reads it twice, once for the title
                // and once for its own line.
                return Dns.GetHostName() ;
            }
        }
        private int GetMaxLength(string[] collectionSYRELINField)
        {
           // Aggregate keeps whichever of the running longest string and the current one is
           // longer, so the result is the greatest length, or 0 for an empty array. For colNames
           // it is 23, from "Radio Connection Status".
           return collectionSYRELINField.Aggregate("", (string max, string cur) => max.Length > cur.Length ? max : cur).Length;   
        }
        /// <summary>
        /// Method to Add the message for the Event Log 
        /// </summary>
        /// <returns> Message to the string builder</returns>
        public string PrepareSYRELINFormat()
        {
            string strTEMPFormat = string.Empty;
            int nMaxLength = GetMaxLength(colNames);

            StringBuilder builder = new StringBuilder();
            string strFormat = string.Empty;
            // Each case reads its property during this loop, so timestamps, user and host reflect
            // the time of formatting, not of setting the fields. Labels get one to three tabs
            // before the colon.
            for (int i = 0; i < colNames.Length; i++)
            {
                strFormat = GetFormatType(i);
                string strField = colNames[i];
                switch (strField)
                {
                    case "Title":
                        // Produces for example "[ HOST1 ] Program Radio". The title text is added
                        // as it is.
                        string strTitle = "[ " + InitiatedFromMachine + " ] " + Title;
                        builder.Append(strTitle);
                        builder.AppendLine();
                        break;
                    case "Timestamp (GMT)":
                        // Produces "Timestamp (GMT) \t : " followed by the UTC time in format,
                        // with "/" between month, day and year.
                        builder.AppendFormat("{0} \t : {1}", strField, GmtTimeStamp.ToString(format, DateTimeFormat));
                        builder.AppendLine();
                        break;
                    case "Timestamp (local)":
                        builder.AppendFormat("{0} \t : {1}", strField, LocalTimeStamp.ToString(format, DateTimeFormat));
                        builder.AppendLine();
                        break;
                    case "Initiated By":
                        builder.AppendFormat("{0} \t\t : {1}", strField, InitiatedBy);
                        builder.AppendLine();
                        break;
                    case "Initiated From Machine":
                        builder.AppendFormat("{0} \t : {1}", strField, InitiatedFromMachine);
                        builder.AppendLine();
                        break;
                    case "TORLELIN License Type":
                        builder.AppendFormat("{0} \t : {1}", strField, TORLELINLicenseType);
                        builder.AppendLine();
                        break;
                    case "TORLELIN Validation":
                        builder.AppendFormat("{0} \t\t : {1}", strField, TORLELINValidation);
                        builder.AppendLine();
                        break;
                    case "Radio ESN":
                        builder.AppendFormat("{0} \t\t : {1}", strField, RadioESN);
                        builder.AppendLine();
                        break;
                    case "Radio Type":
                        builder.AppendFormat("{0} \t\t : {1}", strField, RadioType);
                        builder.AppendLine();
                        break;
                    case "Radio Connection":
                        builder.AppendFormat("{0} \t : {1}", strField, RadioConnection);
                        builder.AppendLine();
                        break;
                    case "Radio Connection Status":
                        builder.AppendFormat("{0} \t : {1}", strField, RadioConnectionStatus);
                        builder.AppendLine();
                        break;
                    case "Action":
                        builder.AppendFormat("{0} \t\t\t : {1}", strField, Action);
                        builder.AppendLine();
                        break;
                    case "Action Parameters":
                        // The label is written without a line end; the branches below finish it
                        // either inline or with a numbered list.
                        builder.AppendFormat("{0} \t : ", strField);
                        // Removes placeholder entries from the very list the property returns.
                        for (int j = 0; j <= ActionParameters.Count - 1; j++)
                        {
                            if (ActionParameters[j] == "N/A")
                            {
                                ActionParameters.RemoveAt(j);
                            }
                        }
                        // A fresh record holds only "N/A", which the loop above removes, so this
                        // branch writes "N/A" back as the value.
                        if (ActionParameters.Count == 0)
                        {
                            builder.AppendFormat("{0}", "N/A");
                            builder.AppendLine();
                        }
                        else if(ActionParameters.Count == 1)
                        {
                            // A single parameter stays on the label's own line.
                            builder.AppendFormat("{0}", ActionParameters[0]);
                            builder.AppendLine();
                        }
                        else if (ActionParameters.Count > 1)
                        {
                            // Example: ["N/A", "a", "b"] becomes ["a", "b"] above. It is then
                            // written as the label line followed by "     1)  a" and "     2)  b".
                            // The counter advances only for lines actually written.
                            int i_Action = 0;
                            builder.AppendLine();
                            foreach (string strParameter in ActionParameters)
                            {
                                if (strParameter != "N/A")
                                {
                                    builder.AppendFormat("     {0})  {1}", ++i_Action, strParameter);
                                    builder.AppendLine();
                                }
                            }
                        }
                        break;
                    case "Activate Personality":
                        builder.AppendFormat("{0} \t : {1}", strField, ActivatePersonality);
                        builder.AppendLine();
                        break;
                    case "Result":
                        builder.AppendFormat("{0} \t\t\t : {1}", strField, Result);
                        builder.AppendLine();
                        break;
                }
            }
            return builder.ToString();
        }
        private string GetFormatType(int index)
        {
            string strFormat = "{0} \t : {1}";
            string strDefaultFormat = "{0} \t : {1}";
            string strFinalFormat = string.Empty;
            if (index <= 9)
            {
                strFinalFormat = strFormat;
            }
            else
            {
                strFinalFormat = strDefaultFormat;
            }
            return strFinalFormat;
        }

        public string GetRadioNameById(string radioId)
        {
            string radioName = String.Empty;
            foreach (RadioNames rN in lstOfRadioNames)
            {
                // This is a linear scan that stops at the first entry whose Id equals the trimmed
                // argument, using an ordinal, case-sensitive comparison. Stored ids were already
                // trimmed on load. If nothing matches, the result is an empty string; a null
                // radioId throws NullReferenceException.
                if (rN.Id.Equals(radioId.Trim()))
                {
                    radioName = rN.Name;
                    break;
                }
            }
            return radioName;
        }

        private void LoadXmlFile(string fileName)
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver, external references such as a DTD are not fetched while loading.
            doc.XmlResolver = null;
            doc.Load(fileName);

            // Every element named Radio, at any depth, becomes one entry in document order.
            // Duplicate ids are all kept, and GetRadioNameById returns the first.
            XmlNodeList radioNodes = doc.GetElementsByTagName("Radio");
            // The RadioNames(string, string) constructor and List.Add are called through
            // reflection. The effect equals new RadioNames(id, name) followed by Add on
            // lstOfRadioNames.
            var constructorInfo = typeof(RadioNames).GetConstructor(new Type[] { typeof(string), typeof(string) });
            var methodInfo = typeof(List<RadioNames>).GetMethod("Add");
            // One argument array is reused; its single slot is overwritten before each Add call.
            object[] parametersArray = new object[1];
            foreach (XmlNode xNode in radioNodes)
            {
                // Id and Name are trimmed before storing. A Radio element missing either attribute
                // throws here and aborts the whole load.
                var argument = constructorInfo.Invoke(new object[] { xNode.GetRadioId().Trim(), xNode.GetRadioName().Trim() });
                if (argument != null)
                {
                    parametersArray[0] = argument;
                    methodInfo.Invoke(lstOfRadioNames, parametersArray);
                }
            }
        }

        private void StartUp(string xmlFileName = "")
        {
            // CodeBase is a file URI, so its LocalPath gives the folder. Uri.LocalPath then turns
            // the joined path into a file path. The file is always RadioTypes.xml beside this
            // assembly.
            string pluginPath = Path.GetDirectoryName(new Uri(Assembly.GetAssembly(typeof(SYRELINLogData)).GetName().CodeBase).LocalPath) + @"\RadioTypes.xml";
            Uri uricurLog = new Uri(pluginPath);
            xmlFileName = uricurLog.LocalPath;

            LoadXmlFile(xmlFileName);
        }
        #endregion IRPMLogData Members
    }
}
