using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Jalvelin.MDO;

namespace Jalvelin.MUI
{
    /// <summary>
    /// Lets the user pick one audio file of a voice annunciation config file (.VAC): lists the
    /// index and name entries of its AUDIOFILES_START section.
    /// </summary>
    public partial class SelectAudio : Form
    {
        private const string MSGBOX_CAPTION = "Radio Personality Manager";
        private const string AUDIOFILES_SECTION = "AUDIOFILES_START";

        /// <summary>
        /// The chosen file name and index; set when the dialog closes with OK.
        /// </summary>
        public SelectAudioData audioData;

        public SelectAudio(string vacFile, SelectAudioData data)
        {
            InitializeComponent();
            audioData = data;

            foreach (KeyValuePair<string, string> entry in ReadAudioFiles(vacFile))
            {
                ListViewItem item = new ListViewItem(entry.Key);
                item.SubItems.Add(entry.Value);
                lvwAudioFiles.Items.Add(item);
            }
            if (lvwAudioFiles.Items.Count > 0)
            {
                lvwAudioFiles.Items[0].Selected = true;
            }
        }

        #region ReadAudioFiles Method
        /// <summary>
        /// Reads the index=name lines of the AUDIOFILES_START section, in file order. Section
        /// lines are "[NAME]"; an entry is split on its first '='.
        /// </summary>
        private static List<KeyValuePair<string, string>> ReadAudioFiles(string vacFile)
        {
            List<KeyValuePair<string, string>> entries = new List<KeyValuePair<string, string>>();
            bool inSection = false;
            foreach (string rawLine in File.ReadAllLines(vacFile))
            {
                string line = rawLine.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    inSection = line.Contains(AUDIOFILES_SECTION);
                    continue;
                }
                int pos = line.IndexOf('=');
                if (inSection && pos > 0)
                {
                    entries.Add(new KeyValuePair<string, string>(line.Substring(0, pos), line.Substring(pos + 1)));
                }
            }
            return entries;
        }
        #endregion

        #region btnOK_Click Event Handler
        /// <summary>
        /// Stores the selected entry in audioData and closes with OK; without a selection the
        /// dialog stays open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (lvwAudioFiles.SelectedItems.Count == 0)
            {
                MessageBox.Show("Please select an audio file.", MSGBOX_CAPTION,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.DialogResult = DialogResult.None;
                return;
            }
            ListViewItem item = lvwAudioFiles.SelectedItems[0];
            audioData.Index = item.Text;
            audioData.filename = item.SubItems[1].Text;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        #endregion

        #region lvwAudioFiles_DoubleClick Event Handler
        private void lvwAudioFiles_DoubleClick(object sender, EventArgs e)
        {
            btnOK_Click(sender, e);
        }
        #endregion
    }
}
