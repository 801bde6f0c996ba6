using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Xml;

namespace TorteMex.TALMENEX.SYRELIN.HelpFormBase
{
    /// <summary>
    /// Base of the platform settings dialogs: holds the platformConfig XML that the dialog edits
    /// in place.
    /// </summary>
    public class UnityPlatformDataForm : Form
    {
        protected XmlDocument platformData;
        protected bool isMobileData;

        public UnityPlatformDataForm(string xmlData)
            : this(xmlData, false)
        {
        }

        public UnityPlatformDataForm(string xmlData, bool isMobile)
        {
            platformData = new XmlDocument();
            platformData.LoadXml(xmlData);
            isMobileData = isMobile;
        }

        /// <summary>
        /// The platformConfig XML as edited so far.
        /// </summary>
        public string PlatformData
        {
            get { return platformData.OuterXml; }
        }

        /// <summary>
        /// Owns the dialog by the process main window and centres it there.
        /// </summary>
        protected void HookToProcessParent()
        {
            Process process = Process.GetCurrentProcess();
            Form form = (Form)Form.FromHandle(process.MainWindowHandle);
            this.Owner = form;
            this.CenterToParent();
        }

        /// <summary>
        /// The text shown for a schema enum name: its underscores become spaces.
        /// </summary>
        protected string GetFriendlyEnumValString(string enumVal)
        {
            return enumVal.Replace('_', ' ');
        }
    }
}
