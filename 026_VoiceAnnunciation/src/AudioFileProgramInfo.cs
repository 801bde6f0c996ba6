/*
 * Holds the settings for one audio file to be programmed into a radio: its name, unit ID,
 * selection flag, programming action and source path. Building it from a path uses the file name
 * without extension, in upper case, as the name. A name not extracted from a radio is cut to 16
 * characters and a warning dialog is shown.
 */
using System;
using System.Windows.Forms;
using System.Xml;

namespace VoiceAnnunciation
{
    public enum UnitIDProgrammingAction { NO_ACTION = 0, PROGRAM_SPECIFIC_VALUE, INCREMENT_FROM_LAST_PROGRAMMED, USE_RADIO_PLAN };
    public sealed class AudioFileProgramInfo
    {
        public XmlDocument Plan = null;
        public string Name = string.Empty;
        public int UnitID = -1;
        public int LastProgrammed = -1;
        public bool Selected = false;
        public UnitIDProgrammingAction Action = UnitIDProgrammingAction.NO_ACTION;
        public string FullPath = string.Empty;
        public bool ExtractedFromRadio = false;

        /// <summary>
        /// For example, "C:\clips\hello.wav" gives name "HELLO", no plan and not extracted;
        /// FullPath is set only after the chained constructor has run.
        /// </summary>
        public AudioFileProgramInfo(string path)
            : this(null, System.IO.Path.GetFileNameWithoutExtension(path).ToUpper(), false)
        {
            FullPath = path;
        }

        public AudioFileProgramInfo(XmlDocument plan, string name, bool extracted)
        {
            Plan = plan;
            Name = name;
            ExtractedFromRadio = extracted;

            // Extracted names skip this check and keep any length, while a 20-character local name
            // keeps only its first 16 characters.
            if (extracted == false && Name.Length > 16)
            {
                MessageBox.Show("Maximum Name Length exceeded.  Name truncated to 16 characters.", 
                                "Warning", 
                                MessageBoxButtons.OK, 
                                MessageBoxIcon.Exclamation);
                Name = Name.Substring(0, 16);
            }
        }
    }
}
