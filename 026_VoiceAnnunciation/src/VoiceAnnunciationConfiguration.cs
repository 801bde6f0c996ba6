/*
 * Edits a voice annunciation config (.VAC) file, which bundles a set of named audio clips into one
 * text file. Added WAV files are validated, size-checked, copied into a temp folder and encoded to
 * ILBC, while ILBC files are copied in directly; each accepted clip becomes a VoiceDataProgramInfo
 * in m_ListVoiceData and a row in the grid, kept in the same order so that list position i and
 * grid row i describe the same clip. Saving writes a header, a CRC over the index and name pairs,
 * the name list and each clip's bytes as Base64 between [ILBC_START] and [ILBC_END] markers, then
 * deletes the temp folder. Opening checks the CRC, reads the names and rebuilds the clip files in
 * a fresh temp folder from that Base64 text. A trailing "*" on the config name box marks unsaved
 * changes, and CheckFileSavedOrNot relies on it to prompt before New, Open and closing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using VoiceAnnunciationUtilities;

namespace VoiceAnnunciation
{
    public partial class VoiceAnnunciationConfiguration : Form
    {
        /// <summary>
        /// Clips of the config being edited. Names are stored upper-case with the ".ILBC"
        /// extension, and indexes run from 1. Delete, Replace and the save code all pair entry i
        /// with grid row i, so every change to this list must be mirrored in the grid in the same
        /// order.
        /// </summary>
        List<VoiceDataProgramInfo> m_ListVoiceData = new List<VoiceDataProgramInfo>();
        List<VoiceDataProgramInfo> m_ConfigList = new List<VoiceDataProgramInfo>();
        /// <summary>
        /// Full path of the config last opened; LoadConfigData parses this file and decodes its
        /// clips from it.
        /// </summary>
        string m_strConfigFile = string.Empty;
        string strTempFolder = string.Empty;

        /// <summary>
        /// Keys of the header section; GenerateConfigFile always writes version 1.0 under them.
        /// </summary>
        const string MAJOR_VERSION = "MajorVersion";
        const string MINOR_VERSION = "MinorVersion";

        /// <summary>
        /// Fallback folder, used on load only when CommonUtils.GetDefaultAudioDirectory returns
        /// null or empty; it is created if missing.
        /// </summary>
        string strDefaultDirPath = @"C:\Users\Public\Documents\RadPersMgr\AudioData";

        /// <summary>
        /// Working folder holding the clip files of the current config. It is created on demand by
        /// CommonUtils.CreateTempFolder wherever Directory.Exists fails (this includes the empty
        /// string), deleted and reset to "" after each save and before each open, and deleted when
        /// the form closes.
        /// </summary>
        string m_tempConfigFilePath = "";
        /// <summary>
        /// Path of the config last opened or saved. Because GenerateConfigFile deletes each clip
        /// file and then the temp folder, the save paths decode the clips back from this file
        /// before writing again.
        /// </summary>
        string strPreviousConfigFile = "";
        /// <summary>
        /// Folder in which bare config names are saved and in which existing configs are looked up
        /// for the overwrite warnings.
        /// </summary>
        string strAudioDataDirPath = "";
        /// <summary>
        /// Set by New. While true, Save and the unsaved-changes prompt warn when a config of the
        /// same name already exists in the audio data folder. Save clears it after the check, and
        /// Save As clears it at once.
        /// </summary>
        bool newConfig = false;
        bool closeForm = false;
        /// <summary>
        /// Upper bound in bytes for an added or replacing ILBC file; zero-length files are rejected
        /// as well.
        /// </summary>
        int MAX_ILBC_SIZE = 6144; /* 6KB */
        /// <summary>
        /// Upper bound in bytes for a WAV file, checked before it is encoded; zero-length files are
        /// rejected as well.
        /// </summary>
        int MAX_WAV_SIZE = 61440; /* 60KB */

        /// <summary>
        /// One dialog shared by Add, Replace and Open. Each caller resets Filter, Multiselect,
        /// DefaultExt and FileName before showing it, so a setting from the previous use does not
        /// carry over.
        /// </summary>
        OpenFileDialog dlg = new OpenFileDialog();
        /// <summary>
        /// Folder the dialog starts in. It begins as the audio data folder and then follows the
        /// folder of the last chosen file.
        /// </summary>
        string pathToOpen = "";
        /// <summary>
        /// Number of ticked rows, recounted from the grid on every cell value change.
        /// EnableControls allows Replace only when it is exactly 1 and allows Delete and Clear
        /// Selection when it is 1 or more. Save, New, Open and Delete reset it to 0.
        /// </summary>
        int iConfigFileIndexCount = 0;
        /// <summary>
        /// Row position last clicked in the grid. Replace sets it to the ticked row it renames and
        /// writes to the list entry at this position.
        /// </summary>
        int m_nSelectedIndx;
        const string MSGBOX_CG_WINDOW_NAME = "Voice Annunciation Configuration";
        /// <summary>
        /// Path of the compiled help file used by the HelpProvider and the Help button.
        /// </summary>
        string m_helpFileName = "";

        /// <summary>
        /// Builds the controls, then points the HelpProvider at a help file in the application base
        /// directory, so F1 on any control that has a help keyword opens that topic.
        /// </summary>
        public VoiceAnnunciationConfiguration()
        {
            InitializeComponent();

            AppDomain domain = AppDomain.CurrentDomain;
            m_helpFileName = domain.BaseDirectory + "radpersmgr.chm";
            helpVAConfigWindow.HelpNamespace = m_helpFileName;
        }

        /// <summary>
        /// Recomputes every button and menu item from the row count and the tick count. It first
        /// disables everything except Add and then enables by state. Example: with 3 rows and 2
        /// ticked, enable true turns on Add, Select All, Save and Save As, keeps Replace off, and
        /// turns on Delete and Clear. With 0 rows, Add ends up enabled whatever enable is, which is
        /// why Load disables it again afterwards.
        /// </summary>
        void EnableControls(bool enable)
        {          
            btnAddMoreFiles.Enabled = true;
            addFilesToolStripMenuItem.Enabled = true; 

            btnReplaceSelected.Enabled = false;
            replaceToolStripMenuItem.Enabled = false;

            btnDeleteSelected.Enabled = false;
            deleteToolStripMenuItem.Enabled = false;

            btnSave.Enabled = false;
            saveToolStripMenuItem.Enabled = false;
            saveAsToolStripMenuItem.Enabled = false;

            btnSelectAll.Enabled = false;
            selectAllToolStripMenuItem.Enabled = false;

            btnClearAll.Enabled = false;
            clearSelectionToolStripMenuItem.Enabled = false;

            // Whole-list actions need at least one row.
            if (dgGenerateMapAudioView.RowCount > 0)
            {
                btnAddMoreFiles.Enabled = enable;
                addFilesToolStripMenuItem.Enabled = enable;

                btnSelectAll.Enabled = enable;
                selectAllToolStripMenuItem.Enabled = enable;

                btnSave.Enabled = enable;
                saveToolStripMenuItem.Enabled = enable;
                saveAsToolStripMenuItem.Enabled = enable;
            }

            // One tick: the row can be replaced, deleted or unticked.
            if (1 == iConfigFileIndexCount)
            {
                btnReplaceSelected.Enabled = enable;
                replaceToolStripMenuItem.Enabled = enable;

                btnDeleteSelected.Enabled = enable;
                deleteToolStripMenuItem.Enabled = enable;

                btnClearAll.Enabled = enable;
                clearSelectionToolStripMenuItem.Enabled = enable;
            }
           
            // Several ticks: Replace stays off because it renames a single row, while Delete and
            // Clear still work on all ticked rows.
            if (iConfigFileIndexCount > 1 )
            {
                 btnReplaceSelected.Enabled = false;
                 replaceToolStripMenuItem.Enabled = false;
                 btnDeleteSelected.Enabled = enable;
                 deleteToolStripMenuItem.Enabled = enable;
                 btnClearAll.Enabled = enable;
                 clearSelectionToolStripMenuItem.Enabled = enable;
             }
       
        }

        /// <summary>
        /// Returns false only when the user picks Cancel, so the caller can abort New, Open or
        /// closing. With no "*" on the name it returns true without asking. Yes saves the config
        /// under its bare name and returns true; No returns true and leaves the list and grid as
        /// they are.
        /// </summary>
        bool CheckFileSavedOrNot()
        {
            bool bFlag = true;
            string strMessage = "Audio Config file is not saved!";
            string strFileName = "";
            string strPath = strAudioDataDirPath;
            // The star is the only sign of unsaved edits; it is added by Add and Replace, and by
            // Delete while rows remain.
            if (tbConfigName.Text.EndsWith("*"))
            {
                // Example: "ALERTS*" gives "ALERTS.VAC", checked in the audio data folder.
                strFileName = tbConfigName.Text.Substring(0, tbConfigName.Text.Length - 1);
                strFileName += ".VAC";
                strPath = strAudioDataDirPath + @"\" + strFileName;

                // The overwrite notice is added only for configs started with New; an opened
                // config is expected to overwrite its own file.
                if ((true == newConfig) && (File.Exists(strPath)))
                {
                    strMessage = strMessage + " Saving " + strFileName + " overwrites the existing file!";
                }

                strMessage += " Do you want to save ?";

                System.Windows.Forms.DialogResult dRes = MessageBox.Show(strMessage, MSGBOX_CG_WINDOW_NAME, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                if (dRes == DialogResult.Yes)
                {
                    // The star is stripped before saving so that GenerateConfigFile receives the
                    // plain name.
                    tbConfigName.Text = tbConfigName.Text.Substring(0, tbConfigName.Text.Length - 1);

                    // A previous save deletes the temp folder, so a new one is created before
                    // clips are decoded into it.
                    if (!Directory.Exists(m_tempConfigFilePath))
                    {
                        m_tempConfigFilePath = CommonUtils.CreateTempFolder();
                    }

                    //When creating new config file, the list box is cleared inorder to clear the grid view. But the files remain in the temporary folder. 
                    //In order to encode them back to local temporary folder, file list used for encoding is read from previously saved config file
                    if ((m_ListVoiceData.Count > 0) && (!string.IsNullOrEmpty(strPreviousConfigFile))) // checking the list for file name
                    {
                        // Restores the clips that the last save deleted;
                        // CreateAudioFilesFromConfigFile skips any clip already present in the
                        // temp folder, so newly added clips are kept.
                        CreateAudioFilesFromConfigFile(strPreviousConfigFile, m_ListVoiceData);
                    }

                    // A bare name has no existing directory, so GenerateConfigFile appends ".VAC"
                    // and writes into the audio data folder.
                    GenerateConfigFile(tbConfigName.Text);

                    // Resets the tick count after a save so that the next EnableControls call does
                    // not enable per-row actions.
                    iConfigFileIndexCount = 0;
                    GC.Collect();
                }
                else if (dRes == DialogResult.Cancel)
                {
                    // Cancel is the only answer that stops the caller.
                    bFlag = false;
                }
                else if (dRes == DialogResult.No)
                {
                    // No discards nothing from memory; it only skips the save and resets the tick
                    // count.
                    iConfigFileIndexCount = 0;
                }
            }

            return bFlag;

        }

        /// <summary>
        /// Starts an empty config. After the unsaved-changes prompt, the ConfigName dialog supplies
        /// the name; on OK the list, grid and tick count are cleared.
        /// </summary>
        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool bFlag = false;

            bFlag = CheckFileSavedOrNot();

            if (false == bFlag)
            {
                return;
            }

            ConfigName ConfigNameForm = new ConfigName();
            if (ConfigNameForm.ShowDialog(this) == DialogResult.OK)
            {
                // The new name is shown without a star; it gets one when the first file is added.
                tbConfigName.Text = ConfigNameForm.FileName;

                saveToolStripMenuItem.Enabled = false;
                saveAsToolStripMenuItem.Enabled = false;

                // Guarantees a temp folder for the files about to be added.
                if (!Directory.Exists(m_tempConfigFilePath))
                {
                    m_tempConfigFilePath = CommonUtils.CreateTempFolder();
                }

                // LoadConfigDataList does nothing for an empty list, so the grid is cleared
                // explicitly right after.
                m_ListVoiceData.Clear();
                LoadConfigDataList();
                dgGenerateMapAudioView.Rows.Clear();
                iConfigFileIndexCount = 0;
                // With an empty grid this leaves only Add enabled, which is how Add becomes
                // available after Load disabled it.
                EnableControls(true);
            }

            // handling to avoid config file save prompt when new is selected then save as. We already get prompt for conifg 
            //name when selection new option. For save file (during exit) current prompt should appear.
            newConfig = true; 
        }

        /// <summary>
        /// Runs while closing, after the save prompt. It only informs the user when a config name
        /// is set but the grid is empty; it never stops the form from closing.
        /// </summary>
        private void CheckConfigFileValidity()
        {
            string strWarningMessage = "Audio Config file will not be saved! \nAt least one audio file should be available in config to save!";
            if ((dgGenerateMapAudioView.RowCount == 0) && (!tbConfigName.Text.Equals("")))
            {
                MessageBox.Show(strWarningMessage, MSGBOX_CG_WINDOW_NAME, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// Processes each chosen file through these checks in order: extension, characters, length
        /// (with truncation), duplicate name, then format and size for its type, and finally copy
        /// or encode and add a row. Each rejected name is appended to a category list with a
        /// leading ", ", and every non-empty list is shown in its own message box after the loop.
        /// </summary>
        private void btnAddMoreFiles_Click(object sender, EventArgs e)
        {
            bool bFilePresentInGrid = false;

            try
            {
                dlg.Filter = "Supported Audio Files (*.wav;*.ilbc)|*.wav;*.ilbc";
                dlg.InitialDirectory = pathToOpen;
                dlg.Multiselect = true;
                dlg.DefaultExt = "*.WAV";
                dlg.FileName = "";
                string strFileName = "";
                string strStandardInput = "";
                string strInvalidAudioFiles = "";

                string strAudioFile = "";
                int index = 0;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // Derives the folder for next time. Example: "D:\Clips\beep.wav" with safe
                    // name "beep.wav" gives "D:\Clips\", and the next line drops the trailing
                    // backslash to give "D:\Clips".
                    pathToOpen = dlg.FileName.Replace(dlg.SafeFileName, "");
                    pathToOpen = pathToOpen.Substring(0, pathToOpen.Length - 1);
                    this.Cursor = Cursors.WaitCursor;
                    // One encoder instance is reused for every WAV file in this batch.
                    ILBCEncodeDecode ilbcConverter = new ILBCEncodeDecode();
                    if (!Directory.Exists(m_tempConfigFilePath))
                    {
                        m_tempConfigFilePath = CommonUtils.CreateTempFolder();
                    }
                    VoiceDataProgramInfo voiceDatainfo = null;
                    string strILBCFile = string.Empty;
                    string strInvalidWAVFiles = "";
                    string strInvalidWAVSizeFiles = "";
                    string strInvalidILBCSizeFiles = "";
                    string strGreaterNameFiles = "";
                    string strNotValidateFiles = "";

                    for (index = 0; index < dlg.FileNames.Length; index++)
                    {
                        // Files whose extension CommonUtils rejects go straight to the
                        // invalid-file message and are not examined further.
                        if (CommonUtils.ValidateAudioFIleExtention(dlg.SafeFileNames[index].ToString()) == false)
                        {
                            strInvalidAudioFiles = strInvalidAudioFiles + ", " + dlg.SafeFileNames[index].ToString();
                        }
                        else
                        {
                            strAudioFile = System.IO.Path.GetFileNameWithoutExtension(dlg.SafeFileNames[index].ToString());
                            string strExt = System.IO.Path.GetExtension(dlg.SafeFileNames[index].ToString());
                            // A true result from ValidateInput marks the name as containing
                            // invalid characters, per the message shown for this list.
                            if (CommonUtils.ValidateInput(strAudioFile)) // input validation
                            {
                                strStandardInput = strStandardInput + ", " + strAudioFile;
                            }
                            else
                            {
                                // Names longer than 16 characters are truncated so that they do
                                // not clash with names already in the grid; when the truncated
                                // name still clashes, the file is skipped and reported as not
                                // renameable.
                                if (strAudioFile.Length > 16)
                                {
                                    strGreaterNameFiles = strGreaterNameFiles + ", " + strAudioFile;

                                    List<string> strExistingNames = new List<string>();
                                    // The AudioFile column holds names without their extension,
                                    // which is the form TruncateAudioFileNames compares against.
                                    foreach (DataGridViewRow row in dgGenerateMapAudioView.Rows)
                                    {
                                        strExistingNames.Add((string)row.Cells[AudioFile.Index].Value);
                                    }
                                    string[] strArray = strExistingNames.ToArray();
                                    string strTruncateFile = CommonUtils.TruncateAudioFileNames(strAudioFile, strArray);
                                    if ((CommonUtils.checkForAudioFileInGrid(strTruncateFile, strArray)) == true) // duplicated file is present
                                    {
                                        strNotValidateFiles = strNotValidateFiles + ", " + strAudioFile;
                                        continue;

                                    }
                                    else
                                    {
                                        strAudioFile = strTruncateFile;
                                    }
                                }

                                // Compares case-insensitively against the list names with ".ILBC"
                                // removed, so "beep.wav" clashes with an existing BEEP.ILBC.
                                bFilePresentInGrid = IsDuplicateFileExists(strAudioFile);

                                if (bFilePresentInGrid == true) // duplicated file is present
                                {
                                    strFileName = strFileName + ", " + strAudioFile;
                                }
                                else
                                {
                                    // UpdateConfigFileNames builds its own row, entry and index;
                                    // the values passed here only fill its parameters.
                                    int i = 0;
                                    DataGridViewRow dr = null;
                                    VoiceDataProgramInfo infoOne = null;
                                    if (strExt.ToUpper() == ".WAV") // Wav file
                                    {
                                        FileInfo fi = new FileInfo(dlg.FileNames[index]);
                                        // ValidateWaveFile also returns false when the validator
                                        // throws, so an unreadable file is reported as an invalid
                                        // format.
                                        if (ValidateWaveFile(dlg.FileNames[index]) == false)
                                        {
                                            strInvalidWAVFiles = strInvalidWAVFiles + ", " + Path.GetFileName(dlg.FileNames[index]);
                                            continue;
                                        }
                                        // Example: a 70,000-byte WAV exceeds 61,440 and is
                                        // reported under invalid WAV size.
                                        if ((fi.Length > MAX_WAV_SIZE) || (fi.Length == 0))
                                        {
                                            strInvalidWAVSizeFiles = strInvalidWAVSizeFiles + ", " + Path.GetFileName(dlg.FileNames[index]);
                                            continue;
                                        }

                                        // With user rows allowed, the grid always has its new-row
                                        // placeholder at Rows[0], even when empty, and
                                        // UpdateConfigFileNames clones that row as a template; it
                                        // switches the setting off again after adding.
                                        dgGenerateMapAudioView.AllowUserToAddRows = true;
                                        dr = null;
                                        voiceDatainfo = null;                                     
                                        try
                                        {
                                            string strDuplicateFile = dlg.FileNames[index];

                                            // The copy takes the possibly truncated name.
                                            // File.Copy throws if that file already exists, and
                                            // the empty catch below then drops this file with no
                                            // row and no message.
                                            File.Copy(strDuplicateFile, m_tempConfigFilePath + @"\" + strAudioFile + ".WAV");
                                            // The encoder is given the upper-case form of the
                                            // copied WAV path.
                                            strDuplicateFile = m_tempConfigFilePath + @"\" + strAudioFile.ToUpper() + ".WAV";

                                            // Any stale ILBC of the same name is removed first, so
                                            // the clip produced by the encoder is the one that is
                                            // listed.
                                            if (File.Exists(m_tempConfigFilePath + @"\" + strAudioFile.ToUpper() + ".ILBC"))
                                            {
                                                File.Delete(m_tempConfigFilePath + @"\" + strAudioFile.ToUpper() + ".ILBC");
                                            }

                                            strILBCFile = "";
                                            
                                            // Encode returns the path of the ILBC it produced;
                                            // UpdateConfigFileNames adds nothing if that file does
                                            // not exist.
                                            strILBCFile = ilbcConverter.Encode(strDuplicateFile);
                                            // Only the ILBC is kept in the temp folder; the
                                            // intermediate WAV copy is removed.
                                            if (File.Exists(strDuplicateFile))
                                            {
                                                File.Delete(strDuplicateFile);
                                            }
                                            UpdateConfigFileNames(strILBCFile, i, dr, voiceDatainfo);

                                        }
                                        catch (Exception)
                                        {
                                        }
                                    }
                                    if (strExt.ToUpper() == ".ILBC") // Ilbc file
                                    {
                                        // ILBC files keep their extension in the name used for the
                                        // temp copy.
                                        strAudioFile = strAudioFile + strExt;
                                        FileInfo fi = new FileInfo(dlg.FileNames[index]);
                                        
                                        if ((fi.Length > MAX_ILBC_SIZE) || (fi.Length == 0))
                                        {
                                            strInvalidILBCSizeFiles = strInvalidILBCSizeFiles + ", " + Path.GetFileName(dlg.FileNames[index]);
                                            continue;
                                        }

                                        dgGenerateMapAudioView.AllowUserToAddRows = true;
                                        dr = null;
                                        voiceDatainfo = null; 
                                        string strDuplicateFile = m_tempConfigFilePath + @"\" + strAudioFile;
                                        try
                                        {
                                            // An older temp copy of the same name is replaced.
                                            if (File.Exists(strDuplicateFile))
                                            {
                                                File.Delete(strDuplicateFile);
                                            }

                                            File.Copy(dlg.FileNames[index], strDuplicateFile);
                                            UpdateConfigFileNames(strDuplicateFile, i, dr, voiceDatainfo);

                                        }
                                        catch (Exception)
                                        {
                                        }

                                    }

                                    // Buttons and the unsaved star are refreshed after each
                                    // accepted file.
                                    EnableControls(true);

                                    if (!tbConfigName.Text.EndsWith("*"))
                                    {
                                        tbConfigName.Text += "*";
                                    }
                                }
                            }
                        }
                    }

                    // Each list starts with ", ", which Substring(2) removes; for example ", A, B"
                    // becomes "A, B".
                    if (strInvalidAudioFiles != "") // Invalid files are available
                    {
                        if (strInvalidAudioFiles.StartsWith(","))
                        {
                            strInvalidAudioFiles = strInvalidAudioFiles.Substring(2, strInvalidAudioFiles.Length - 2);
                        }

                        string strMultipleFilesInvalid = "Invalid Audio File(s):\n" + strInvalidAudioFiles + "\nPlease select valid Audio File(s)";

                        MessageBox.Show(strMultipleFilesInvalid, MSGBOX_CG_WINDOW_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    // Names rejected by ValidateInput are reported here.
                    if (strStandardInput != "")
                    {
                        if (strStandardInput.StartsWith(",")) // display the error message nicely
                        {
                            strStandardInput = strStandardInput.Substring(2, strStandardInput.Length - 2);
                        }

                        string strMultipleInputFile = strStandardInput + "\ncontains invalid characters.\nPlease select valid Audio File(s)";

                        MessageBox.Show(strMultipleInputFile, MSGBOX_CG_WINDOW_NAME, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                    if (strInvalidWAVFiles != "")
                    {
                        if (strInvalidWAVFiles.StartsWith(",")) // display the error message nicely
                        {
                            strInvalidWAVFiles = strInvalidWAVFiles.Substring(2, strInvalidWAVFiles.Length - 2);
                        }

                        string strInvalidWAVMessage = "Invalid WAV file format for\n" + strInvalidWAVFiles;

                        MessageBox.Show(strInvalidWAVMessage, MSGBOX_CG_WINDOW_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    if (strInvalidWAVSizeFiles != "")
                    {
                        if (strInvalidWAVSizeFiles.StartsWith(",")) // display the error message nicely
                        {
                            strInvalidWAVSizeFiles = strInvalidWAVSizeFiles.Substring(2, strInvalidWAVSizeFiles.Length - 2);
                        }

                        string strInvalidWAVMessage = "Invalid WAV file size for\n" + strInvalidWAVSizeFiles;

                        MessageBox.Show(strInvalidWAVMessage, MSGBOX_CG_WINDOW_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    if (strInvalidILBCSizeFiles != "")
                    {
                        if (strInvalidILBCSizeFiles.StartsWith(",")) // display the error message nicely
                        {
                            strInvalidILBCSizeFiles = strInvalidILBCSizeFiles.Substring(2, strInvalidILBCSizeFiles.Length - 2);
                        }

                        string strInvalidAILBCSizeMessage = "Invalid ILBC file size for\n" + strInvalidILBCSizeFiles;

                        MessageBox.Show(strInvalidAILBCSizeMessage, MSGBOX_CG_WINDOW_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }                
                    // Names that matched an existing clip are reported here.
                    if (strFileName != "") // display the file
                    {
                        if (strFileName.StartsWith(",")) // display the error message nicely
                        {
                            strFileName = strFileName.Substring(2, strFileName.Length - 2);
                        }

                        string strMessage = "Filename(s): " + strFileName + " already exist. Please select different Audio File.";

                        MessageBox.Show(strMessage, MSGBOX_CG_WINDOW_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }


                    // Lists every over-long name, including the ones later reported as not
                    // renameable.
                    if (strGreaterNameFiles != "") // display file renaming
                    {
                        if (strGreaterNameFiles.StartsWith(",")) // display the error message nicely
                        {
                            strGreaterNameFiles = strGreaterNameFiles.Substring(2, strGreaterNameFiles.Length - 2);
                        }
                        string strMessage = "Filename(s): " + strGreaterNameFiles + " exceed maximum Name length. Name truncated to 16 characters.";
                        MessageBox.Show(strMessage, MSGBOX_CG_WINDOW_NAME, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                    if (strNotValidateFiles != "") // display renaming failure
                    {
                        if (strNotValidateFiles.StartsWith(",")) // display the error message nicely
                        {
                            strNotValidateFiles = strNotValidateFiles.Substring(2, strNotValidateFiles.Length - 2);
                        }

                        string strMessage = "Filename(s): " + strNotValidateFiles + " could not be renamed. Please manually rename them and try again.";

                        MessageBox.Show(strMessage, MSGBOX_CG_WINDOW_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }   


                    // The wait cursor set after the dialog is cleared once all messages are shown.
                    this.Cursor = Cursors.Default;
                }

            }
            catch (Exception exConf)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show(exConf.Message);
            }
        }

        /// <summary>
        /// Adds one clip when its ILBC file exists. The index is the grid's Rows.Count, which
        /// includes the placeholder row enabled by the caller; for example, with 2 real rows plus
        /// the placeholder the new clip gets index 3, so indexes continue from 1. The entry stores
        /// the upper-case file name with its extension and the temp folder path.
        /// </summary>
        private void UpdateConfigFileNames(string ilbcFileName, int index, DataGridViewRow dr, VoiceDataProgramInfo info)
        {


            if (File.Exists(ilbcFileName))
            {
                info = new VoiceDataProgramInfo();
                index = index + 1;
                index = this.dgGenerateMapAudioView.Rows.Count;               
                info.Index = index;
                info.Name = Path.GetFileName(ilbcFileName.ToUpper());
                info.FilePath = m_tempConfigFilePath;
                // The placeholder row is cloned so that the new row has the grid's columns; cell 2
                // is the index and cell 3 the name without extension.
                dr = (DataGridViewRow)dgGenerateMapAudioView.Rows[0].Clone();
                dr.Cells[2].Value = info.Index;
                dr.Cells[3].Value = System.IO.Path.GetFileNameWithoutExtension(info.Name);                
            }
            else
            {
                return;
            }

            // The new row is inserted ahead of the placeholder, which always stays last.
            dgGenerateMapAudioView.Rows.Add(dr);

            // Selects the row below the current cell, that is, the row just added.
            dgGenerateMapAudioView.Rows[dgGenerateMapAudioView.CurrentCell.RowIndex + 1].Selected = true;

            // Removes the placeholder so the grid shows no empty line to add to.
            dgGenerateMapAudioView.AllowUserToAddRows = false;

            // The entry is appended after the row, so list position and row position stay equal.
            m_ListVoiceData.Add(info);

        }

        /// <summary>
        /// Starts with an empty list and every action disabled, Add included, so the user must
        /// choose New or Open first. Then it resolves the audio data folder, creating the fallback
        /// folder when needed.
        /// </summary>
        private void VoiceAnnunciationConfiguration_Load(object sender, EventArgs e)
        {
           
            m_ListVoiceData.Clear();
            EnableControls(false);

            btnAddMoreFiles.Enabled = false;
            addFilesToolStripMenuItem.Enabled = false;

            strAudioDataDirPath = CommonUtils.GetDefaultAudioDirectory();
            if (string.IsNullOrEmpty(strAudioDataDirPath))
            {
                if (!Directory.Exists(strDefaultDirPath))
                {
                    Directory.CreateDirectory(strDefaultDirPath);
                }

                strAudioDataDirPath = strDefaultDirPath;
            }

            LoadConfigDataList();
            dlg.InitialDirectory = m_tempConfigFilePath;
            // The file dialogs first open in the audio data folder.
            pathToOpen = strAudioDataDirPath;
            
        }

        /// <summary>
        /// Rebuilds the grid from m_ListVoiceData; with an empty list it changes nothing, not even
        /// the grid. It also turns Save and Save As on when there are entries.
        /// </summary>
        private void LoadConfigDataList()
        {
            try
            {
                if (m_ListVoiceData.Count > 0)
                {
                    btnSave.Enabled = true;
                    saveToolStripMenuItem.Enabled = true;
                    saveAsToolStripMenuItem.Enabled = true;
                    this.dgGenerateMapAudioView.Rows.Clear();

                    int rowIndex = 0;

                    // User rows are allowed while the rows are added and turned off afterwards, so
                    // the grid ends without an empty new-row line.
                    dgGenerateMapAudioView.AllowUserToAddRows = true;
                    foreach (VoiceDataProgramInfo info in m_ListVoiceData)
                    {
                        // The list object given here fills the hidden first column and is then
                        // replaced by an empty string; cell 2 receives the index and cell 3 the
                        // name without ".ILBC".
                        dgGenerateMapAudioView.Rows.Add(new object[] { m_ListVoiceData });
                        dgGenerateMapAudioView.Rows[rowIndex].Cells[0].Value = "";
                        dgGenerateMapAudioView.Rows[rowIndex].Cells[2].Value = info.Index;
                        dgGenerateMapAudioView.Rows[rowIndex].Cells[3].Value = info.Name.ToUpper().Replace(".ILBC", "");
                        rowIndex++;
                    }

                    dgGenerateMapAudioView.AllowUserToAddRows = false;
                    dgGenerateMapAudioView.PerformLayout();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Keeps the unticked entries by position, then rebuilds the grid and renumbers from 1.
        /// Example: rows A, B, C with B ticked give A and C with indexes 1 and 2. The files of
        /// removed entries stay in the temp folder but are not saved, because saving reads only the
        /// list.
        /// </summary>
        private void DeleteListItemfromGrid()
        {
            try
            {
                List<VoiceDataProgramInfo> listFiles = new List<VoiceDataProgramInfo>();
                this.Cursor = Cursors.WaitCursor;
                if (m_ListVoiceData.Count > 0)
                {
                    // Row i is read for entry i, which relies on the grid and the list having the
                    // same order and length.
                    for (int i = 0; i < m_ListVoiceData.Count; i++)
                    {
                        /* Remove the selected rows */
                        if (!Convert.ToBoolean(dgGenerateMapAudioView.Rows[i].Cells[chkBxSelect.Name].Value))
                        {
                            listFiles.Add(m_ListVoiceData[i]);
                        }
                    }

                    /* Assign the Items list to refresh the grid */
                    m_ListVoiceData.Clear();
                    // The list is replaced by the filtered copy built above.
                    m_ListVoiceData = listFiles;
                    dgGenerateMapAudioView.Rows.Clear();
                    // The placeholder row is needed as the clone template while the grid is
                    // rebuilt.
                    dgGenerateMapAudioView.AllowUserToAddRows = true;

                    for (int i = 0; i < m_ListVoiceData.Count; i++)
                    {
                        // Renumbering keeps the saved indexes contiguous, so the next added clip
                        // gets the row count as a fresh index.
                        m_ListVoiceData[i].Index = i + 1;
                        DataGridViewRow dr = (DataGridViewRow)dgGenerateMapAudioView.Rows[0].Clone();
                        dr.Cells[2].Value = m_ListVoiceData[i].Index.ToString(); ;
                        dr.Cells[3].Value = System.IO.Path.GetFileNameWithoutExtension(m_ListVoiceData[i].Name.ToString()); ;
                        this.dgGenerateMapAudioView.Rows.Add(dr);
                    }



                    dgGenerateMapAudioView.AllowUserToAddRows = false;
                }
                 

                dgGenerateMapAudioView.PerformLayout();
                this.Cursor = Cursors.Default;

            }
            catch (Exception)
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Asks for confirmation before deleting the ticked rows. After a delete, the star is set
        /// while rows remain and removed once the grid is empty, since an empty config is not
        /// saved. Cancel unticks every row instead.
        /// </summary>
        private void deleteHandler()
        {
            DialogResult result = MessageBox.Show("Do you want to delete the selected audio file(s) ?", MSGBOX_CG_WINDOW_NAME, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (result == DialogResult.OK)
            {
                DeleteListItemfromGrid();
                if (dgGenerateMapAudioView.RowCount >= 1)
                {
                    if (!tbConfigName.Text.EndsWith("*"))
                    {
                        tbConfigName.Text += "*";
                    }
                }
                else
                {
                    if (tbConfigName.Text.EndsWith("*"))
                    {
                        tbConfigName.Text = tbConfigName.Text.Substring(0, tbConfigName.Text.Length - 1);
                    }
                }
            }
            else
            {
                foreach (DataGridViewRow dr in this.dgGenerateMapAudioView.Rows)
                {
                    // Each untick raises CellValueChanged, which brings the tick count back to 0.
                    dr.Cells[chkBxSelect.Name].Value = false;
                }
            }

            // With no ticks and no rows there is nothing to save, replace or delete.
            if ((0 == iConfigFileIndexCount) && (0 == dgGenerateMapAudioView.RowCount))
            {
                btnSave.Enabled = false;
                saveToolStripMenuItem.Enabled = false;
                saveAsToolStripMenuItem.Enabled = false;

                btnReplaceSelected.Enabled = false;

                btnDeleteSelected.Enabled = false;

                if (tbConfigName.Text.EndsWith("*"))
                {
                    tbConfigName.Text = tbConfigName.Text.Substring(0, tbConfigName.Text.Length - 1);
                }
            }
        }
        /// <summary>
        /// The count is reset first; the rebuilt rows start unticked, so EnableControls then turns
        /// the per-row actions off.
        /// </summary>
        private void btnDeleteSelected_Click(object sender, EventArgs e)
        {
            iConfigFileIndexCount = 0;
            deleteHandler();
            EnableControls(true);

           
        }

        /// <summary>
        /// Case-insensitive match of a bare name against the list names with ".ILBC" removed.
        /// Example: "beep" matches "BEEP.ILBC" and returns true; an empty list returns false.
        /// </summary>
        bool IsDuplicateFileExists(string fileName)
        {
            bool bRet = false;
            for (int i = 0; i < m_ListVoiceData.Count; i++)
            {
                string strAudioFile = m_ListVoiceData[i].Name.Replace(".ILBC", "");
                if (fileName.ToUpper() == strAudioFile.ToUpper())
                {
                    bRet = true;
                    break;
                }
            }

            return bRet;
        }

        /// <summary>
        /// Runs only when exactly one row is ticked. The chosen file is validated and truncated
        /// like an added file, written to the temp folder as an upper-case ILBC, and then the first
        /// ticked row and the list entry at the same position take the new name. The index is kept,
        /// and the old clip file stays in the temp folder.
        /// </summary>
        private void btnReplaceSelected_Click(object sender, EventArgs e)
        {
           
            bool bDuplicateFile = false;
            try
            {
                if (1 == iConfigFileIndexCount)
                {
                    dlg.Filter = "Supported Audio Files (*.wav;*.ilbc)|*.wav;*.ilbc";
                    dlg.Multiselect = false;
                    dlg.InitialDirectory = pathToOpen;
                    dlg.DefaultExt = "WAV";
                    dlg.FileName = "";
                    if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // Same folder derivation as in Add: the file name and then the trailing
                    // backslash are removed.
                    pathToOpen = dlg.FileName.Replace(dlg.SafeFileName, "");
                    pathToOpen = pathToOpen.Substring(0, pathToOpen.Length - 1);
                    this.Cursor = Cursors.WaitCursor;

                    if (!Directory.Exists(m_tempConfigFilePath))
                    {
                        m_tempConfigFilePath = CommonUtils.CreateTempFolder();
                    }
                   
                    // Example: "tone.wav" gives "tone".
                    string strDestinationFileName = dlg.SafeFileName.Replace(Path.GetExtension(dlg.SafeFileName), "");
                    if (CommonUtils.ValidateInput(strDestinationFileName)) // input fine name validation
                    {
                        string strMultipleInputFile = strDestinationFileName + " contains invalid characters.\nPlease select valid Audio File";
                        MessageBox.Show(strMultipleInputFile, MSGBOX_CG_WINDOW_NAME, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    // Unlike Add, the truncated name is not checked here for a clash; the
                    // duplicate check that follows catches one.
                    if (strDestinationFileName.Length > 16)
                    {
                        MessageBox.Show("Filename exceeds maximum name length. Name truncated to 16 characters.", MSGBOX_CG_WINDOW_NAME, MessageBoxButtons.OK, MessageBoxIcon.Information);

                        List<string> strExistingNames = new List<string>();
                        foreach (DataGridViewRow row in dgGenerateMapAudioView.Rows)
                        {
                            strExistingNames.Add((string)row.Cells[AudioFile.Index].Value);
                        }
                        string[] strArray = strExistingNames.ToArray();
                        strDestinationFileName = CommonUtils.TruncateAudioFileNames(strDestinationFileName, strArray);
                    }

                    bDuplicateFile = IsDuplicateFileExists(strDestinationFileName);
                    if (bDuplicateFile == true)
                    {
                        string strFileExists = "Filename : " + strDestinationFileName + " already exists. Please select different Audio File.";
                        MessageBox.Show(strFileExists, MSGBOX_CG_WINDOW_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    else
                    {
                        DataGridViewRow dr = (DataGridViewRow)dgGenerateMapAudioView.Rows[0].Clone();
                        string strExt = System.IO.Path.GetExtension(dlg.FileName);
                        if (strExt.ToUpper() == ".WAV")
                        {
                            FileInfo fi = new FileInfo(dlg.FileName);
                            if ((ValidateWaveFile(dlg.FileName) == false) || (fi.Length==0) || (fi.Length > MAX_WAV_SIZE))
                            {
                                MessageBox.Show("Invalid WAV file format!", MSGBOX_CG_WINDOW_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }

                            // The file is copied under its original name, copied again to the
                            // target name and the original copy removed. File.Copy throws if the
                            // target exists, which ends up in the outer catch as a message.
                            CommonUtils.CopyFilesTo(dlg.FileName, m_tempConfigFilePath, dlg.SafeFileName);
                            File.Copy(m_tempConfigFilePath + @"\" + dlg.SafeFileName, m_tempConfigFilePath + @"\" + strDestinationFileName + ".WAV");
                            File.Delete(m_tempConfigFilePath + @"\" + dlg.SafeFileName);

                            string strDuplicateFile = m_tempConfigFilePath + @"\" + strDestinationFileName.ToUpper() + ".WAV";
                            // Name of the ILBC the encoder is expected to produce, used to clear a
                            // stale copy first.
                            string strILBCFile = strDestinationFileName.ToUpper() + ".ILBC";

                            if (File.Exists(m_tempConfigFilePath + @"\" + strILBCFile))
                            {
                                File.Delete(m_tempConfigFilePath + @"\" + strILBCFile);
                            }

                            strILBCFile = "";
                            ILBCEncodeDecode ilbcConverter = new ILBCEncodeDecode();
                            strILBCFile = ilbcConverter.Encode(strDuplicateFile);

                            // The intermediate WAV is removed so that only the ILBC stays in the
                            // temp folder.
                            if (File.Exists(m_tempConfigFilePath + @"\" + strDestinationFileName.ToUpper() + ".WAV"))
                            {
                                File.Delete(m_tempConfigFilePath + @"\" + strDestinationFileName.ToUpper() + ".WAV");
                            }
                            // The grid row and the list entry renamed are both the first ticked
                            // one.
                            if (File.Exists(strILBCFile))
                            {
                                if (this.m_ListVoiceData.Count > 0)
                                {
                                    for (int strIlbcCount = 0; strIlbcCount < this.m_ListVoiceData.Count; strIlbcCount++)
                                    {
                                        if (Convert.ToBoolean(dgGenerateMapAudioView.Rows[strIlbcCount].Cells[this.chkBxSelect.Name].Value))
                                        {
                                            dgGenerateMapAudioView.Rows[strIlbcCount].Cells[3].Value = Path.GetFileNameWithoutExtension(strILBCFile);
                                            m_nSelectedIndx = strIlbcCount;
                                            break;
                                        }
                                    }
                                }
                                // If no row is ticked, m_nSelectedIndx keeps the value last set by
                                // a cell click.
                                VoiceDataProgramInfo infoConfig = m_ListVoiceData[m_nSelectedIndx];
                                infoConfig.Name = System.IO.Path.GetFileName(strILBCFile);
                                infoConfig.FilePath = m_tempConfigFilePath;
                            }
                            else
                            {
                                return;
                            }
                        }

                        if (strExt.ToUpper() == ".ILBC")
                        {
                            FileInfo fi = new FileInfo(dlg.FileName);
                            // ILBC files are only size-checked; their content is not validated.
                            if ((fi.Length > MAX_ILBC_SIZE) || (fi.Length == 0))
                            {
                                MessageBox.Show("Invalid ILBC file format!", MSGBOX_CG_WINDOW_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            string strFile = m_tempConfigFilePath + @"\" + strDestinationFileName.ToUpper() + ".ILBC";
                            if (File.Exists(strFile))
                            {
                                File.Delete(strFile);
                            }

                            strFile = "";
                            string strSrcFile = dlg.FileName;
                            string strDestFile = m_tempConfigFilePath + @"\" + strDestinationFileName.ToUpper() + ".ILBC";

                            // The copy is written straight under the upper-case target name, whose
                            // stale version was removed just above.
                            CommonUtils.CopyFilesTo(strSrcFile, m_tempConfigFilePath, strDestinationFileName.ToUpper() + ".ILBC");
                            // Holds the upper-case destination path; for example "...\TONE.ILBC"
                            // gives the list name "TONE.ILBC" and the grid name "TONE".
                            strSrcFile = strDestFile.ToUpper();
                            if (this.m_ListVoiceData.Count > 0)
                            {
                                for (int ilbcCount = 0; ilbcCount < this.m_ListVoiceData.Count; ilbcCount++)
                                {
                                    if (Convert.ToBoolean(dgGenerateMapAudioView.Rows[ilbcCount].Cells[this.chkBxSelect.Name].Value))
                                    {
                                        dgGenerateMapAudioView.Rows[ilbcCount].Cells[3].Value = Path.GetFileNameWithoutExtension(strSrcFile);
                                        m_nSelectedIndx = ilbcCount;
                                        break;
                                    }
                                }
                            }
                            VoiceDataProgramInfo info = m_ListVoiceData[m_nSelectedIndx];
                            info.Name = System.IO.Path.GetFileName(strSrcFile);
                            info.FilePath = m_tempConfigFilePath;
                        }
                        // A replace is an unsaved change.
                        if (!tbConfigName.Text.EndsWith("*"))
                        {
                            tbConfigName.Text += "*";
                        }
                        this.Cursor = Cursors.Default;
                    }
                }
                
                }
              }
            catch (Exception exConf)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show(exConf.Message);

            }
        }

     
       /// <summary>
       /// Returns the validator's verdict, or false when the validator throws.
       /// </summary>
       bool ValidateWaveFile(string strFile)
       {
           bool bflag = false;

            try
            {
                WaveFileValidator waveFileValidator = new WaveFileValidator();
                bflag = waveFileValidator.ValidateWave(strFile);
            }
            catch(Exception)
            {
                return bflag;
                
            }
            return bflag;
       }

        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            SelectAllGridItems();
        }

        /// <summary>
        /// Ticks column 1 of every row. Each tick raises CellValueChanged, so the tick count ends
        /// up equal to the row count. With an empty list nothing happens.
        /// </summary>
        void SelectAllGridItems()
        {
            try
            {
                if (m_ListVoiceData.Count > 0)
                {
                    for (int rowCount = 0; rowCount < dgGenerateMapAudioView.Rows.Count; rowCount++)
                    {
                        dgGenerateMapAudioView.Rows[rowCount].Cells[1].Value = true;
                    }
                    EnableControls(true);
                }

            }
            catch (Exception exConf)
            {
                MessageBox.Show(exConf.Message);
            }

        }
        private void btnClearAll_Click(object sender, EventArgs e)
        {
            ClearAllSelectedItems();
        }

        /// <summary>
        /// Unticks every row (the count drops to 0 through CellValueChanged), repaints the grid and
        /// refreshes the buttons; with an empty list nothing happens.
        /// </summary>
        void ClearAllSelectedItems()
        {
            try
            {
                if (m_ListVoiceData.Count > 0)
                {
                    foreach (DataGridViewRow dr in this.dgGenerateMapAudioView.Rows)
                    {
                        dr.Cells[1].Value = false;
                    }
                    this.dgGenerateMapAudioView.Invalidate();
                    EnableControls(true);
                }
            }
            catch (Exception exConf)
            {
                MessageBox.Show(exConf.Message);

            }

        }

        /// <summary>
        /// Saves under the name in the box. For a config started with New it first offers to keep
        /// an existing file of that name, and this check drops the name's last character, taking it
        /// to be the star that adding a file puts there. Then the star is removed, the clips
        /// deleted by the last save are decoded back, and the file is written.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e) // Save config
        {
            if (newConfig == true)
            {
                if (File.Exists(strAudioDataDirPath + "\\" + tbConfigName.Text.Substring(0, tbConfigName.Text.Length - 1) + ".VAC"))
                {
                    DialogResult dRes = MessageBox.Show("Audio Config File already exists. Do you want to replace it ?", MSGBOX_CG_WINDOW_NAME, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                    if (dRes == DialogResult.No) // if user selects No, config will not be deleted
                    {
                        return;
                    }
                }
                // The overwrite question is asked only once per new config.
                newConfig = false;
            }

            if (tbConfigName.Text.EndsWith("*"))
            {
                tbConfigName.Text = tbConfigName.Text.Substring(0, tbConfigName.Text.Length - 1);
            }

            if (!Directory.Exists(m_tempConfigFilePath))
            {
                m_tempConfigFilePath = CommonUtils.CreateTempFolder();
            }

            //When creating new config file, the list box is cleared inorder to clear the grid view. But the files remain in the temporary folder. 
            //In order to encode them back to local temporary folder, file list used for encoding is read from previously saved config file
            if ((m_ListVoiceData.Count > 0) && (!string.IsNullOrEmpty(strPreviousConfigFile))) // checking the list for file name
            {
               // Clips already in the temp folder are kept, and only the missing ones are decoded
               // from the last saved or opened file.
               CreateAudioFilesFromConfigFile(strPreviousConfigFile, m_ListVoiceData);

            }


            GenerateConfigFile(tbConfigName.Text);

           
            GC.Collect();

        }

        /// <summary>
        /// Writes the sections in this order: HEADER_START with the version keys, HEADER_END,
        /// CRC_START, CRC_END, AUDIOFILES_START (index to name), AUDIOFILES_END,
        /// AUDIOFILESDATA_START (name to marked Base64) and AUDIOFILESDATA_END. With an empty list
        /// only the header, an empty CRC and AUDIOFILES_START are written. After saving, the temp
        /// folder is deleted. Any exception is reported in a message box and is not passed to the
        /// caller.
        /// </summary>
        void GenerateConfigFile(string FileName)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                using (FileParser fileNameSaver = new FileParser())
                {
                    fileNameSaver.Sections.Add("HEADER_START", new Dictionary<string, string>());
                    fileNameSaver.Sections["HEADER_START"].Add(MAJOR_VERSION, "1");
                    fileNameSaver.Sections["HEADER_START"].Add(MINOR_VERSION, "0");
                    fileNameSaver.Sections.Add("HEADER_END", new Dictionary<string, string>());


                    fileNameSaver.Sections.Add("CRC_START", new Dictionary<string, string>());
                    // The CRC covers only indexes and names, taken from the list at save time, and
                    // not the audio data.
                    fileNameSaver.Sections["CRC_START"].Add("CRC", GenerateCRC());
                    fileNameSaver.Sections.Add("CRC_END", new Dictionary<string, string>());


                    fileNameSaver.Sections.Add("AUDIOFILES_START", new Dictionary<string, string>());

                    if (m_ListVoiceData.Count > 0)
                    {
                        foreach (VoiceDataProgramInfo info in m_ListVoiceData)
                        {
                            // Dictionary.Add throws on a repeated index, which ends the save
                            // through the catch below before any file is written.
                            fileNameSaver.Sections["AUDIOFILES_START"].Add(info.Index.ToString(), info.Name);
                        }
                        fileNameSaver.Sections.Add("AUDIOFILES_END", new Dictionary<string, string>());

                        fileNameSaver.Sections.Add("AUDIOFILESDATA_START", new Dictionary<string, string>());
                        
                        if (m_ListVoiceData.Count > 0)
                        {     
                            foreach (VoiceDataProgramInfo info in m_ListVoiceData)
                            {
                                string strFile = "";
                                strFile = m_tempConfigFilePath;
                                // The test is applied to the temp folder path; when that path does
                                // not end in ".ILBC", the clip path becomes the folder joined with
                                // the entry's name.
                                if (!strFile.ToUpper().EndsWith(".ILBC"))
                                {
                                    strFile = m_tempConfigFilePath + @"\" + info.Name;
                                }
                                // A clip whose file is missing is saved with empty markers, so its
                                // name stays in the config without audio.
                                if (File.Exists(strFile))
                                {
                                    using (FileStream fStrem = File.OpenRead(strFile))
                                    {
                                        byte[] buff = new byte[fStrem.Length];

                                        fStrem.Read(buff, 0, buff.Length);

                                        string strBase64Pay = Convert.ToBase64String(buff);
                                        fStrem.Close();
                                        fStrem.Dispose();
                                        // Each clip file is deleted once its bytes are read, which
                                        // is why the save paths decode the clips again from
                                        // strPreviousConfigFile before the next save.
                                        File.Delete(strFile);
                                        fileNameSaver.Sections["AUDIOFILESDATA_START"].Add(info.Name, "[ILBC_START]" + strBase64Pay + "[ILBC_END]");
                                    }
                                }
                                else
                                {
                                    fileNameSaver.Sections["AUDIOFILESDATA_START"].Add(info.Name, "[ILBC_START][ILBC_END]");
                                }
                            }
                        }
                        fileNameSaver.Sections.Add("AUDIOFILESDATA_END", new Dictionary<string, string>());
                    }

                    // ".VAC" is appended when CommonUtils does not accept the name's extension.
                    if (!CommonUtils.IsValidExtFile(FileName)) // check for file name ending with .VAC
                    {
                        FileName += ".VAC";
                    }
                    string filePath;

                    // For a bare name, GetDirectoryName returns an empty string, which
                    // Directory.Exists rejects, so the file goes into the audio data folder.
                    if (!Directory.Exists(Path.GetDirectoryName(FileName))) // not having directory path. only file name was given
                    {
                        filePath = "";
                        filePath = strAudioDataDirPath + @"\" + FileName;
                    }
                    else
                    {
                        filePath = FileName;
                    }

                    fileNameSaver.Save(filePath);

                    // Later saves decode their clips from this file.
                    strPreviousConfigFile = filePath; //record current file location

                    // The folder is empty of clips by now; the next edit creates a new one.
                    if (Directory.Exists(m_tempConfigFilePath))
                    {
                        Directory.Delete(m_tempConfigFilePath, true);
                        m_tempConfigFilePath = "";
                    }

                    string fileName = Path.GetFileName(FileName) + " file saved successfully at\n" + Path.GetDirectoryName(filePath);
                    MessageBox.Show(fileName, MSGBOX_CG_WINDOW_NAME, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    fileNameSaver.Dispose();
                }

            }
            catch (Exception exConf)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show(exConf.Message);
            }
            this.Cursor = Cursors.Default;

        }


        /// <summary>
        /// Builds "index#name;" for each entry in list order, hashes the ASCII bytes with Crc32 and
        /// writes each hash byte as two lowercase hex digits. Example: entries 1 BEEP.ILBC and 2
        /// TONE.ILBC hash the text "1#BEEP.ILBC;2#TONE.ILBC;". An empty list gives an empty string.
        /// </summary>
        private string GenerateCRC()
        {
            string strCrc = string.Empty;
            if (m_ListVoiceData.Count > 0)
            {
                string strTemp = string.Empty;
                foreach (VoiceDataProgramInfo info in m_ListVoiceData)
                {
                    strTemp += info.Index.ToString();
                    strTemp = strTemp + "#" + info.Name;
                    strTemp += ";";
                }

                Crc32 crc = new Crc32();
                byte[] tempBuff = Encoding.ASCII.GetBytes(strTemp);
                foreach (byte x in crc.ComputeHash(tempBuff))
                {
                    // Single-digit bytes are padded, so 0x0A becomes "0a" rather than "a".
                    strCrc += (x.ToString("x").ToLower().Length == 1 ? "0" + x.ToString("x").ToLower() : x.ToString("x").ToLower());
                }
            }

            return strCrc;
        }

        /// <summary>
        /// Opens an existing config. After the save prompt and the file dialog it checks the CRC
        /// and the name, shortens names longer than 12 characters by renaming the file on disk,
        /// loads the entries, decodes the clips into a new temp folder and rebuilds the grid.
        /// </summary>
        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            {
                try
                {
                    bool bFlag = false;
                    bool bCRC = true;
                    bFlag = CheckFileSavedOrNot();

                    if (false == bFlag)
                    {
                        return;
                    }


                    dlg.Filter = "Select Audio Config file (*.VAC)|*.VAC";
                    dlg.Multiselect = false;
                    dlg.DefaultExt = ".VAC";
                    dlg.FileName = "";
                    dlg.InitialDirectory = pathToOpen;
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        pathToOpen = Path.GetDirectoryName(dlg.FileName);

                            string strFileName = "";
                            string strFilePath = "";

                            strFileName = System.IO.Path.GetFileNameWithoutExtension(dlg.FileName).ToUpper();
                            pathToOpen = Path.GetDirectoryName(dlg.FileName);

                            // A CRC mismatch stops the open before any state changes.
                            bCRC = CommonUtils.ValidateCRCValueFromAudioConfig(dlg.FileName);
                            if (bCRC == false)
                            {
                                MessageBox.Show("Invalid Audio Config file.  File corrupted", MSGBOX_CG_WINDOW_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }

                            if (CommonUtils.ValidateInput(strFileName)) // input validation
                            {
                                string strMultipleInputFile = "Invalid Audio Config file. \nPlease browse valid Audio Config file";
                                MessageBox.Show(strMultipleInputFile, MSGBOX_CG_WINDOW_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }

                            // Example: "ANNOUNCEMENTS1" (14 characters) becomes "ANNOUNCEMENT"
                            // (12). Once the user agrees, an existing file of that name in the
                            // same folder is deleted and the chosen file is moved onto it.
                            if (strFileName.Length > 12)
                            {
                                string strMaxFile = strFileName.Substring(0, 12);
                                string strNewPath = pathToOpen + @"\" + strMaxFile + ".VAC";
                                if (CommonUtils.TruncateAudioConfigName(strFileName, pathToOpen, MSGBOX_CG_WINDOW_NAME) == DialogResult.Yes)
                                {
                                    if (File.Exists(strNewPath))
                                    {
                                        File.Delete(strNewPath);
                                    }
                                    File.Move(dlg.FileName, strNewPath);
                                    strFileName = strMaxFile;
                                }
                                else
                                {
                                    return;
                                }
                            }
                            // The path is rebuilt from the upper-case name and ".VAC", so it
                            // points to the renamed file when a rename took place.
                            strFilePath = pathToOpen + @"\" + strFileName + ".VAC";
                            m_strConfigFile = strFilePath;
                            // Must be set before LoadConfigData, whose decode step runs only when
                            // this path is non-empty.
                            strPreviousConfigFile = m_strConfigFile;

                            // The previous config's clips are discarded so they cannot mix with
                            // the ones about to be decoded.
                            if (Directory.Exists(m_tempConfigFilePath))
                            {
                                Directory.Delete(m_tempConfigFilePath, true);
                                m_tempConfigFilePath = "";
                            }

                            LoadConfigData();
                            // The name is shown without a star because the loaded state matches
                            // the file.
                            tbConfigName.Text = System.IO.Path.GetFileNameWithoutExtension(strFilePath);

                            iConfigFileIndexCount = 0;
                            LoadConfigDataList();
                            EnableControls(true);
                    }
                }
                catch (Exception exConf)
                {
                    MessageBox.Show(exConf.Message);
                }

            }

        }


        /// <summary>
        /// Parses the whole config and turns each entry of any section whose upper-case key
        /// contains AUDIOFILES_START into a list entry, with the key as its index and the
        /// upper-case value as its name. It then creates a temp folder and decodes every clip from
        /// the same file into it.
        /// </summary>
        private void LoadConfigData()
        {
            try
            {

                FileParser configFlParser = new FileParser(m_strConfigFile);
                m_ListVoiceData.Clear();
                string strFilePath = "";

                if (m_strConfigFile != "")
                {
                    strFilePath = Path.GetDirectoryName(m_strConfigFile);
                }
                foreach (KeyValuePair<string, Dictionary<string, string>> section in configFlParser.Sections)
                {
                    if (section.Key.ToUpper().Contains("AUDIOFILES_START"))
                    {
                        foreach (KeyValuePair<string, string> value in section.Value)
                        {
                            // Values that are empty, contain a character from
                            // Path.GetInvalidFileNameChars (which includes the directory
                            // separator) or are "." or ".." produce no entry.
                            if (!IsPlainFileName(value.Value))
                            {
                                continue;
                            }
                            VoiceDataProgramInfo info = new VoiceDataProgramInfo();
                            // A key that is not a number makes Convert.ToInt16 throw; the catch
                            // below shows the message, and the list keeps the entries read before
                            // it.
                            info.Index = Convert.ToInt16(value.Key);
                            info.Name = value.Value.ToString().ToUpper();
                            info.FilePath = m_tempConfigFilePath + @"\" + value.Value.ToString();
                            m_ListVoiceData.Add(info);
                        }
                    }
                }
                this.Cursor = Cursors.WaitCursor;
                if (!Directory.Exists(m_tempConfigFilePath))
                {
                    m_tempConfigFilePath = CommonUtils.CreateTempFolder();
                }
                // Decoding runs from the file just parsed, once the temp folder exists.
                if ((m_ListVoiceData.Count > 0) && (!string.IsNullOrEmpty(strPreviousConfigFile))) // checking the list for file name
                {
                    CreateAudioFilesFromConfigFile(m_strConfigFile, m_ListVoiceData);
                   
                }

                this.Cursor = Cursors.Default;

            }
            catch (Exception exConf)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show(exConf.Message);
            }
        }

        /// <summary>
        /// True for a non-empty name with no invalid file-name characters that is neither "." nor
        /// "..". Both loading and decoding skip names that fail this test.
        /// </summary>
        private static bool IsPlainFileName(string name)
        {
            return !string.IsNullOrEmpty(name)
                && name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0
                && name != "."
                && name != "..";
        }

        /// <summary>
        /// The menu item goes through the same path as the Save button, overwrite check included.
        /// </summary>
        private void saveToolStripMenuItem_Click(object sender, EventArgs e) // Config save
        {
            btnSave_Click(this, e);
        }

        /// <summary>
        /// Saves under a name and folder chosen in a save dialog. The name is upper-cased,
        /// shortened to 12 characters once the user agrees, and checked for invalid characters; the
        /// clips are decoded back and the file is written to the chosen folder. Any exception is
        /// swallowed without a message.
        /// </summary>
        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                newConfig = false; // to avoid message box for existing files while Save as
                // A new dialog is created on each use, replacing the instance built with the form.
                saveFileCnfDialog = new SaveFileDialog();
                if (tbConfigName.Text.EndsWith("*"))
                {
                    saveFileCnfDialog.FileName = tbConfigName.Text.Substring(0, tbConfigName.Text.Length - 1);
                }
                else
                {
                    saveFileCnfDialog.FileName = tbConfigName.Text;
                }
                saveFileCnfDialog.DefaultExt = ".VAC";
                saveFileCnfDialog.Filter = "Audio Config File |*.VAC";
                saveFileCnfDialog.Title = "Save File As";
                saveFileCnfDialog.CheckPathExists = true;

                if (saveFileCnfDialog.ShowDialog() == DialogResult.OK && saveFileCnfDialog.FileName.Length > 0)
                {
                    string strFileName = "";

                    strFileName = Path.GetFileNameWithoutExtension(saveFileCnfDialog.FileName).ToUpper();
                    string strPath = Path.GetDirectoryName(saveFileCnfDialog.FileName);

                    // The same 12-character limit as Open, but the name is only shortened in
                    // memory; no file is renamed.
                    if (strFileName.Length > 12)
                    {
                        if (CommonUtils.TruncateAudioConfigName(strFileName, strPath, MSGBOX_CG_WINDOW_NAME) == DialogResult.Yes)
                        {
                            strFileName = strFileName.Substring(0, 12);
                        }
                        else
                        {
                            return;
                        }
                    }

                    if (CommonUtils.ValidateInput(strFileName))
                    {
                        string strMultipleInputFile = strFileName + " contains invalid characters.\nPlease enter valid Audio Filename";
                        MessageBox.Show(strMultipleInputFile, MSGBOX_CG_WINDOW_NAME, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                    string strFilePath = "";
                    // The path carries no extension; GenerateConfigFile appends ".VAC" and keeps
                    // the chosen folder because it exists.
                    strFilePath = strPath + @"\" + strFileName;

                    if (!Directory.Exists(m_tempConfigFilePath))
                    {
                        m_tempConfigFilePath = CommonUtils.CreateTempFolder();
                    }

                    if ((m_ListVoiceData.Count > 0) && (!string.IsNullOrEmpty(strPreviousConfigFile)))
                    {
                        CreateAudioFilesFromConfigFile(strPreviousConfigFile, m_ListVoiceData);
                    }

                    GenerateConfigFile(strFilePath);
                    // The box shows the new name without a star, since the file now matches the
                    // list.
                    tbConfigName.Text = Path.GetFileNameWithoutExtension(strFilePath);
                    GC.Collect();
                }

            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Closing raises FormClosing, where the unsaved-changes prompt can still cancel.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void selectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Focus moves to the Add button after the menu action.
            SelectAllGridItems();
            btnAddMoreFiles.Focus();
        }

        private void clearSelectionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ClearAllSelectedItems();
            btnAddMoreFiles.Focus();
        }

        /// <summary>
        /// The Delete menu item runs the Delete button's handler, confirmation included.
        /// </summary>
        private void reToolStripMenuItem_Click(object sender, EventArgs e)
        {
            btnAddMoreFiles.Focus();
            btnDeleteSelected_Click(this, e);
        }

        /// <summary>
        /// The grid selects whole rows and allows only one selection, so only the clicked row has
        /// its select cell selected. Replace moves it to the ticked row before using it.
        /// </summary>
        private void dgGenerateMapAudioView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            foreach (DataGridViewRow dRow in dgGenerateMapAudioView.Rows)
            {
                DataGridViewCheckBoxCell cell = (DataGridViewCheckBoxCell)dRow.Cells[1];
                if (cell.Selected == true)
                {
                    m_nSelectedIndx = dRow.Index;
                }
            }
            // Mono raises CellClick before it moves the selection to the clicked row.
            if (e.RowIndex >= 0)
            {
                // A header click reports row -1 and keeps the value the loop found.
                m_nSelectedIndx = e.RowIndex;
            }
        }

        private void addFilesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            btnAddMoreFiles_Click(this, e);
        }

        private void replaceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            btnReplaceSelected_Click(this, e);
        }

        /// <summary>
        /// Recounts the ticked rows after any cell change, including the ticks set in code by
        /// Select All, Clear Selection and the delete cancel path.
        /// </summary>
        private void dgGenerateMapAudioView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            iConfigFileIndexCount = 0;
                    
            foreach (DataGridViewRow dr in this.dgGenerateMapAudioView.Rows)
            {
                if (Convert.ToBoolean(dr.Cells[chkBxSelect.Name].Value))
                {
                    iConfigFileIndexCount++;
                }
            }
            // Mono commits a ticked box after CurrentCellDirtyStateChanged has run, so the buttons
            // are set again here from the new count.
            EnableControls(true);
        }

        /// <summary>
        /// Commits a clicked checkbox at once instead of when the cell is left, so CellValueChanged
        /// fires on every click and the tick count follows it.
        /// </summary>
        private void dgGenerateMapAudioView_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (dgGenerateMapAudioView.IsCurrentCellDirty)
            {
                dgGenerateMapAudioView.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }

            EnableControls(true);           
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            // Opens the form's own help topic in the help file set in the constructor.
            Help.ShowHelp(this, m_helpFileName, HelpNavigator.Topic, "/html/Voice_Annunciation_Configuration.htm");
        }

        /// <summary>
        /// For each plainly named entry, finds the first line of the file that starts with that
        /// name and writes the text between the markers to a clip file in the temp folder through
        /// CommonUtils.GenerateILBC. Clips already present are left as they are. Any failure ends
        /// the loop silently, so entries after it are not restored.
        /// </summary>
        void CreateAudioFilesFromConfigFile(string fileName, List<VoiceDataProgramInfo> ListVoiceData)
        {
            try
            {
                string[] lines = File.ReadAllLines(fileName);
                foreach (VoiceDataProgramInfo info in ListVoiceData)
                {
                    if (!IsPlainFileName(info.Name))
                    {
                        continue;
                    }
                    foreach (string strVal in lines)
                    {
                        if (strVal.StartsWith(info.Name))
                        {
                            // 12 is the length of "[ILBC_START]". Example: with that marker at
                            // position 10 and "[ILBC_END]" at 26, the payload starts at 22 and is
                            // 26 - 10 - 12 = 4 characters long. A line without the markers makes
                            // Substring throw, which the catch absorbs.
                            int strLength = strVal.IndexOf(@"[ILBC_END]") - strVal.IndexOf(@"[ILBC_START]") - 12;
                            int startIndex = strVal.IndexOf(@"[ILBC_START]") + 12;
                            // Holds the Base64 text that GenerateConfigFile wrote between the
                            // markers.
                            string strHexVal = strVal.Substring(startIndex, strLength);
                            // An existing clip is kept, so clips already replaced or added under
                            // that name in the temp folder are not overwritten.
                            if (File.Exists(m_tempConfigFilePath + @"\" + info.Name))
                            {
                                break;
                            }
                            CommonUtils.GenerateILBC(m_tempConfigFilePath + @"\" + info.Name, strHexVal);
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Closing goes through FormClosing, where the unsaved-changes prompt may still cancel it;
        /// exceptions from Close are ignored.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            closeForm = true;
            try
            {
                Close();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Asks about unsaved changes and cancels the close when the user chooses Cancel. Otherwise
        /// it warns about an empty named config and deletes the temp folder with any clips left in
        /// it.
        /// </summary>
        private void VoiceAnnunciationConfiguration_FormClosing(object sender, FormClosingEventArgs e)
        {
            closeForm = true;
            bool bFlag = false;

            bFlag = CheckFileSavedOrNot();

            if (false == bFlag)
            {
                e.Cancel = true;
                return;
            }

            CheckConfigFileValidity();

            if (Directory.Exists(m_tempConfigFilePath))
            {
                Directory.Delete(m_tempConfigFilePath, true);
            }
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
        }
    }
}
