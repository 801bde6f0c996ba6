#region Imports

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Resources;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using TorteMex.FillLoaderEngine;
using TorteMex.TALMENEX.SYRELIN.HelpFormBase;
using Jalvelin.SYRELIN.EventLog;
using USBIOCOMLib;
using RadioIOManagedWrapper;
using TestMessages;
using VoiceAnnunciationUtilities;
using Jalvelin.TORLELIN;

#endregion Imports

namespace VoiceAnnunciation
{
    public sealed partial class VoiceAnnunciationManagement : HelpForm
    {
        #region GUIDs
        /// <summary>
        /// Device interface identifier passed to EnumerateDevices and DisablePnPNotification, so
        /// only USB devices registered under it are counted and configured.
        /// </summary>
        private const string VA_USB_GUID = "{693BEEDD-9767-47d8-8288-6B5FBA744B2B}";
        /// <summary>
        /// Doubles as the window title set in InitializeComponent and the caption of every message
        /// box, and it is handed to ReplaceAudioFilesConfirmDialog.
        /// </summary>
        private const string MSGBOX_MG_WINDOW_NAME = "Voice Annunciation Management";
        /// <summary>
        /// GetFlashSize must return strictly more than this for a serial radio to be treated as
        /// supporting voice annunciation; a result of exactly 16 counts as unsupported.
        /// </summary>
        private const uint VA_SUPPORT_FLASH_SIZE = 16;
        private const string COM_PORT_ITEM = "ComPort";
        /// <summary>
        /// A local variable of the same name in CheckConnectionType hides this constant, so that
        /// method compares against the literal "USB" instead.
        /// </summary>
        private const string strUSBConnection = "USB";
        /// <summary>
        /// MAJOR_VERSION and MINOR_VERSION are the keys PrepareAudioConfigFile writes into the
        /// HEADER_START section, with the values "1" and "0".
        /// </summary>
        private const string MAJOR_VERSION = "MajorVersion";
        private const string MINOR_VERSION = "MinorVersion";
        /// <summary>
        /// Fallback output folder, used whenever CommonUtils.GetDefaultAudioDirectory returns null
        /// or empty; only the Load handler creates it when it is missing, the other handlers just
        /// assume it exists.
        /// </summary>
        private const string strDefaultDirPath = "C:\\Users\\Public\\Documents\\RadPersMgr\\AudioData";
        /// <summary>
        /// The two outcomes UpdateOMAPStatus turns into a check or error icon in the Success column
        /// and into the logger's Result text.
        /// </summary>
        private enum OMAPActionResult
        {
            Success,
            Failure
        }

        /// <summary>
        /// The names match the CommandModes values passed to RadioCommands.ProcessCommand below:
        /// write, read of one file, read-all listing, flash query, removal of one file or of all
        /// files, and format.
        /// </summary>
        public enum OMAPCommands
        {
            CODE_WRITE,
            CODE_READ,
            CODE_READ_ALL,
            CODE_READ_FLASH,
            CODE_REMOVE_FILE,
            CODE_REMOVE_ALL_FILES,
            CODE_FORMAT
        }

        #endregion GUIDs

        #region Controls

        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button buttonHelp;
        private System.Windows.Forms.GroupBox RadioInfoGroupBox;
        /// <summary>
        /// One row per radio or serial port. USB rows carry their m_allRadios key in Tag; serial
        /// port rows leave Tag null. Several methods read the serial number by raw column index 3,
        /// which matches the column order set in InitializeComponent.
        /// </summary>
        private System.Windows.Forms.DataGridView DevicesDataGrid;
        private System.Windows.Forms.Button btnRefreshRadioInfo;
        private System.Windows.Forms.Button btnProgram;
        private System.Windows.Forms.DataGridView ProgramMissionPlansGrid;
        private System.Windows.Forms.DataGridViewCheckBoxColumn GStarExtOverrideColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn GStarOverrideColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn TextLinkIpAddrColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn RsiOverrideColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmnMDC;
        private System.Windows.Forms.DataGridViewTextBoxColumn P25COverrideColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn P25TOverrideColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ProgramMissionPlanColumn;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.Button btnRemovePers;
        private System.Windows.Forms.Button buttonExtract;
        private System.Windows.Forms.Button buttonRemove;
        private System.Windows.Forms.Button buttonActivate;
        private System.Windows.Forms.Button btnDeleteAudioFile;
        private System.Windows.Forms.Button btnDownloadAudioFiles;
        private System.Windows.Forms.GroupBox RadiosGroupBox;
        private System.Windows.Forms.Button btnProgramClearAll;
        private System.Windows.Forms.Button btnProgramSelectAll;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnFormat;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.TabControl ProgramAudio;
        private System.Windows.Forms.TabPage tbPgProgramAudio;
        private System.Windows.Forms.TabPage tbPgManageAudio;
        /// <summary>
        /// Program tab grid filled from the browsed .VAC. Column 1 is the select checkbox and
        /// column 3 the file name, both read by raw index elsewhere, so the column order must not
        /// change.
        /// </summary>
        private System.Windows.Forms.DataGridView DiscoveredAudioListGrid;
        private System.Windows.Forms.Button btnOMAPDiscoveredFiles;
        private System.Windows.Forms.Button btnManageClearAll;
        private System.Windows.Forms.Button btnManageSelectAll;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.TextBox tbProgramDiscoveredAudioConfig;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.TextBox tbManageDiscoveredAudioConfig;
        private System.Windows.Forms.Button btnExtractSaveConfig;
        /// <summary>
        /// Manage tab grid of files found on the radio. Column 1 is the checkbox written by the
        /// select-all and clear-all helpers; the hidden column 4 mirrors the ExistsInConfig icon as
        /// text.
        /// </summary>
        private System.Windows.Forms.DataGridView dgManageAudioFileGridView;
        /// <summary>
        /// Read-only list of the files found on the radio, shown on the Program tab next to the
        /// config file the radio holds.
        /// </summary>
        private System.Windows.Forms.DataGridView dgProgramAudioFileGridView;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.TextBox tbAudioConfigFile;
        private System.Windows.Forms.Button btnBrowseConfig;
        private System.Windows.Forms.ToolTip VAMagtToolTip;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ProgramChkBoxSelect;
        private System.Windows.Forms.DataGridViewTextBoxColumn ProgramAudioIndex;
        private System.Windows.Forms.DataGridViewTextBoxColumn ProgramAudioFileColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewCheckBoxColumn chkBoxSelect;
        private System.Windows.Forms.DataGridViewTextBoxColumn AudioFilesColumn;
        private System.Windows.Forms.DataGridViewImageColumn ExistsInConfig;
        /// <summary>
        /// Invisible column holding "YES" or "NO" beside the ExistsInConfig icon, because
        /// btnExtractSaveConfig_Click needs a value it can compare as text, not an image.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn HiddenConfigStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn pgAudioFileColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn InterfaceColumn;
        private System.Windows.Forms.DataGridViewImageColumn ConnectionType;
        private System.Windows.Forms.DataGridViewTextBoxColumn PortName;
        private System.Windows.Forms.DataGridViewTextBoxColumn SerialNumberColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn FirmwareVersionColumn;
        /// <summary>
        /// Receives m_iconOK, m_iconFail or m_iconBlank as the result of the last operation on that
        /// row.
        /// </summary>
        private System.Windows.Forms.DataGridViewImageColumn SuccessColumn;

        #endregion Controls

        #region Event Delegates

        /// <summary>
        /// Signature of the AllUsbDevicesConfigured event, raised once when the first discovery has
        /// reported every enumerated USB device.
        /// </summary>
        private delegate void UsbConfigCompleteEventHandler(object sender, EventArgs e);
        /// <summary>
        /// UINoParameterDelegate and the delegate types that follow are passed to Control.Invoke so
        /// that callbacks from the engine and the USB layer run on the UI thread.
        /// </summary>
        private delegate void UINoParameterDelegate();
        private delegate void UIDelegateRadioInfo(object sender, VAProgrammingEngine.RadioInformation info);
        private delegate void UIDelegateBluetoothTimeout(object sender);
        private delegate void UIDelegateActionCompleted(object sender, VAProgrammingEngine.ActionType action, VAProgrammingEngine.ActionResult result);
        private delegate void UIDelegateMissionPlansExtracted(object sender, List<XmlDocument> plans);

        #endregion Event Delegates

        #region Methods

        /// <summary>
        /// Releases the main status form and every RadioDetails (each of which disposes its
        /// programmer and transport) only on the disposing path, then drops the USB interface
        /// reference on both paths. The IsDisposed guard makes a second call skip this cleanup,
        /// though it still calls the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!(IsDisposed))
            {
                if ((disposing))
                {
                    if (!(m_statusForm == null))
                    {
                        m_statusForm.Dispose();
                        m_statusForm = null;
                    }

                    foreach (RadioDetails ri in m_allRadios.Values)
                    {
                        ri.Dispose();
                    }

                    m_allRadios.Clear();
                }

                m_USBInterface = null;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out every control and wires most event handlers.
        /// DevicesDataGrid.SelectionChanged is not wired here; the constructor and
        /// DiscoverAndLoadComPorts attach it. Tab index 0 is "Program Audio" and index 1 is "Manage
        /// Radio", which is what the SelectedIndex tests elsewhere rely on. The Done button is also
        /// the CancelButton, so Escape runs buttonDone_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.RadioInfoGroupBox = new System.Windows.Forms.GroupBox();
            this.btnOMAPDiscoveredFiles = new System.Windows.Forms.Button();
            this.DevicesDataGrid = new System.Windows.Forms.DataGridView();
            this.btnRefreshRadioInfo = new System.Windows.Forms.Button();
            this.btnProgram = new System.Windows.Forms.Button();
            this.ProgramMissionPlansGrid = new System.Windows.Forms.DataGridView();
            this.GStarExtOverrideColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.GStarOverrideColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TextLinkIpAddrColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RsiOverrideColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmnMDC = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.P25COverrideColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.P25TOverrideColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ProgramMissionPlanColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.btnRemovePers = new System.Windows.Forms.Button();
            this.buttonRemove = new System.Windows.Forms.Button();
            this.buttonActivate = new System.Windows.Forms.Button();
            this.btnDeleteAudioFile = new System.Windows.Forms.Button();
            this.btnDownloadAudioFiles = new System.Windows.Forms.Button();
            this.RadiosGroupBox = new System.Windows.Forms.GroupBox();
            this.dgManageAudioFileGridView = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.chkBoxSelect = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.AudioFilesColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ExistsInConfig = new System.Windows.Forms.DataGridViewImageColumn();
            this.HiddenConfigStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnManageClearAll = new System.Windows.Forms.Button();
            this.btnManageSelectAll = new System.Windows.Forms.Button();
            this.btnProgramClearAll = new System.Windows.Forms.Button();
            this.btnProgramSelectAll = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnFormat = new System.Windows.Forms.Button();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.ProgramAudio = new System.Windows.Forms.TabControl();
            this.tbPgProgramAudio = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.dgProgramAudioFileGridView = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pgAudioFileColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.tbProgramDiscoveredAudioConfig = new System.Windows.Forms.TextBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.tbAudioConfigFile = new System.Windows.Forms.TextBox();
            this.btnBrowseConfig = new System.Windows.Forms.Button();
            this.DiscoveredAudioListGrid = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ProgramChkBoxSelect = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ProgramAudioIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ProgramAudioFileColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tbPgManageAudio = new System.Windows.Forms.TabPage();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.tbManageDiscoveredAudioConfig = new System.Windows.Forms.TextBox();
            this.btnExtractSaveConfig = new System.Windows.Forms.Button();
            this.VAMagtToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.InterfaceColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ConnectionType = new System.Windows.Forms.DataGridViewImageColumn();
            this.PortName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SerialNumberColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FirmwareVersionColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SuccessColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.RadioInfoGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DevicesDataGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProgramMissionPlansGrid)).BeginInit();
            this.RadiosGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgManageAudioFileGridView)).BeginInit();
            this.ProgramAudio.SuspendLayout();
            this.tbPgProgramAudio.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgProgramAudioFileGridView)).BeginInit();
            this.groupBox6.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DiscoveredAudioListGrid)).BeginInit();
            this.tbPgManageAudio.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonClose.CausesValidation = false;
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonClose.Location = new System.Drawing.Point(279, 547);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(79, 23);
            this.buttonClose.TabIndex = 20;
            this.buttonClose.Text = "Done";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonDone_Click);
            // 
            // buttonHelp
            // 
            this.buttonHelp.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonHelp.Location = new System.Drawing.Point(397, 547);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(75, 23);
            this.buttonHelp.TabIndex = 20;
            this.buttonHelp.Text = "Help";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // RadioInfoGroupBox
            // 
            this.RadioInfoGroupBox.Controls.Add(this.btnOMAPDiscoveredFiles);
            this.RadioInfoGroupBox.Controls.Add(this.DevicesDataGrid);
            this.RadioInfoGroupBox.Controls.Add(this.btnRefreshRadioInfo);
            this.RadioInfoGroupBox.Location = new System.Drawing.Point(18, 12);
            this.RadioInfoGroupBox.Name = "RadioInfoGroupBox";
            this.RadioInfoGroupBox.Size = new System.Drawing.Size(715, 136);
            this.RadioInfoGroupBox.TabIndex = 0;
            this.RadioInfoGroupBox.TabStop = false;
            this.RadioInfoGroupBox.Text = "Radio Information";
            // 
            // btnOMAPDiscoveredFiles
            //
            this.btnOMAPDiscoveredFiles.Location = new System.Drawing.Point(541, 96);
            this.btnOMAPDiscoveredFiles.Name = "btnOMAPDiscoveredFiles";
            this.btnOMAPDiscoveredFiles.Size = new System.Drawing.Size(146, 24);
            this.btnOMAPDiscoveredFiles.TabIndex = 2;
            this.btnOMAPDiscoveredFiles.Text = "Discover Audio Files";
            this.VAMagtToolTip.SetToolTip(this.btnOMAPDiscoveredFiles, "Discover Audio Files from selected OMAP Radio");
            this.btnOMAPDiscoveredFiles.UseVisualStyleBackColor = true;
            this.btnOMAPDiscoveredFiles.Click += new System.EventHandler(this.btnOMAPDiscoveredFiles_Click);
            // 
            // DevicesDataGrid
            //
            this.DevicesDataGrid.AllowUserToAddRows = false;
            this.DevicesDataGrid.AllowUserToDeleteRows = false;
            this.DevicesDataGrid.BackgroundColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DevicesDataGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.DevicesDataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DevicesDataGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.InterfaceColumn,
            this.ConnectionType,
            this.PortName,
            this.SerialNumberColumn,
            this.FirmwareVersionColumn,
            this.SuccessColumn});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.DevicesDataGrid.DefaultCellStyle = dataGridViewCellStyle2;
            this.DevicesDataGrid.Location = new System.Drawing.Point(13, 28);
            this.DevicesDataGrid.MultiSelect = false;
            this.DevicesDataGrid.Name = "DevicesDataGrid";
            this.DevicesDataGrid.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DevicesDataGrid.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.DevicesDataGrid.RowHeadersVisible = false;
            this.DevicesDataGrid.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.DevicesDataGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DevicesDataGrid.Size = new System.Drawing.Size(522, 92);
            this.DevicesDataGrid.TabIndex = 0;
            this.DevicesDataGrid.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.radioDataGrid_CellPainting);
            // 
            // btnRefreshRadioInfo
            // 
            this.btnRefreshRadioInfo.BackgroundImage = global::VoiceAnnunciation.Properties.Resources.WebRefreshHH;
            this.btnRefreshRadioInfo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnRefreshRadioInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRefreshRadioInfo.Location = new System.Drawing.Point(541, 28);
            this.btnRefreshRadioInfo.Name = "btnRefreshRadioInfo";
            this.btnRefreshRadioInfo.Size = new System.Drawing.Size(41, 46);
            this.btnRefreshRadioInfo.TabIndex = 1;
            this.VAMagtToolTip.SetToolTip(this.btnRefreshRadioInfo, "Refresh Radio Information");
            this.btnRefreshRadioInfo.UseVisualStyleBackColor = true;
            this.btnRefreshRadioInfo.Click += new System.EventHandler(this.btnRefreshRadioInfo_Click);
            // 
            // btnProgram
            // 
            this.btnProgram.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnProgram.Location = new System.Drawing.Point(328, 280);
            this.btnProgram.Name = "btnProgram";
            this.btnProgram.Size = new System.Drawing.Size(91, 36);
            this.btnProgram.TabIndex = 6;
            this.btnProgram.Text = "Program";
            this.VAMagtToolTip.SetToolTip(this.btnProgram, "Program Audio File(s) to Radio");
            this.btnProgram.UseVisualStyleBackColor = true;
            this.btnProgram.Click += new System.EventHandler(this.btnProgram_Click);
            // 
            // ProgramMissionPlansGrid
            //
            this.ProgramMissionPlansGrid.AllowUserToAddRows = false;
            this.ProgramMissionPlansGrid.AllowUserToDeleteRows = false;
            this.ProgramMissionPlansGrid.BackgroundColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ProgramMissionPlansGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.ProgramMissionPlansGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ProgramMissionPlansGrid.DefaultCellStyle = dataGridViewCellStyle5;
            this.ProgramMissionPlansGrid.Location = new System.Drawing.Point(9, 19);
            this.ProgramMissionPlansGrid.Name = "ProgramMissionPlansGrid";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ProgramMissionPlansGrid.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.ProgramMissionPlansGrid.RowHeadersVisible = false;
            this.ProgramMissionPlansGrid.Size = new System.Drawing.Size(572, 45);
            this.ProgramMissionPlansGrid.TabIndex = 7;
            // 
            // GStarExtOverrideColumn
            // 
            this.GStarExtOverrideColumn.Name = "GStarExtOverrideColumn";
            // 
            // GStarOverrideColumn
            // 
            this.GStarOverrideColumn.Name = "GStarOverrideColumn";
            // 
            // TextLinkIpAddrColumn
            // 
            this.TextLinkIpAddrColumn.Name = "TextLinkIpAddrColumn";
            // 
            // RsiOverrideColumn
            // 
            this.RsiOverrideColumn.Name = "RsiOverrideColumn";
            // 
            // clmnMDC
            // 
            this.clmnMDC.Name = "clmnMDC";
            // 
            // P25COverrideColumn
            // 
            this.P25COverrideColumn.Name = "P25COverrideColumn";
            // 
            // P25TOverrideColumn
            // 
            this.P25TOverrideColumn.Name = "P25TOverrideColumn";
            // 
            // ProgramMissionPlanColumn
            // 
            this.ProgramMissionPlanColumn.Name = "ProgramMissionPlanColumn";
            // 
            // buttonAdd
            // 
            this.buttonAdd.Location = new System.Drawing.Point(279, 70);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(75, 23);
            this.buttonAdd.TabIndex = 3;
            this.buttonAdd.Text = "Add";
            this.buttonAdd.Visible = false;
            // 
            // btnRemovePers
            // 
            this.btnRemovePers.Location = new System.Drawing.Point(0, 0);
            this.btnRemovePers.Name = "btnRemovePers";
            this.btnRemovePers.Size = new System.Drawing.Size(75, 23);
            this.btnRemovePers.TabIndex = 0;
            // 
            // buttonRemove
            // 
            this.buttonRemove.Location = new System.Drawing.Point(0, 0);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new System.Drawing.Size(75, 23);
            this.buttonRemove.TabIndex = 0;
            // 
            // buttonActivate
            // 
            this.buttonActivate.Location = new System.Drawing.Point(0, 0);
            this.buttonActivate.Name = "buttonActivate";
            this.buttonActivate.Size = new System.Drawing.Size(75, 23);
            this.buttonActivate.TabIndex = 0;
            // 
            // btnDeleteAudioFile
            // 
            this.btnDeleteAudioFile.Location = new System.Drawing.Point(20, 107);
            this.btnDeleteAudioFile.Name = "btnDeleteAudioFile";
            this.btnDeleteAudioFile.Size = new System.Drawing.Size(112, 48);
            this.btnDeleteAudioFile.TabIndex = 11;
            this.btnDeleteAudioFile.Text = "Delete Audio File(s)";
            this.VAMagtToolTip.SetToolTip(this.btnDeleteAudioFile, "Deletes selected Audio File(s) from Radio");
            this.btnDeleteAudioFile.UseVisualStyleBackColor = true;
            this.btnDeleteAudioFile.Click += new System.EventHandler(this.butDeleteAudioFile_Click);
            // 
            // btnDownloadAudioFiles
            // 
            this.btnDownloadAudioFiles.Location = new System.Drawing.Point(20, 19);
            this.btnDownloadAudioFiles.Name = "btnDownloadAudioFiles";
            this.btnDownloadAudioFiles.Size = new System.Drawing.Size(112, 48);
            this.btnDownloadAudioFiles.TabIndex = 10;
            this.btnDownloadAudioFiles.Text = "Extract and Save Audio  File(s)";
            this.VAMagtToolTip.SetToolTip(this.btnDownloadAudioFiles, "Extracts and Saves selected Audio File(s) from Radio");
            this.btnDownloadAudioFiles.UseVisualStyleBackColor = true;
            this.btnDownloadAudioFiles.Click += new System.EventHandler(this.btnDownloadAudioFiles_Click);
            // 
            // RadiosGroupBox
            // 
            this.RadiosGroupBox.Controls.Add(this.dgManageAudioFileGridView);            
            this.RadiosGroupBox.Controls.Add(this.btnManageClearAll);
            this.RadiosGroupBox.Controls.Add(this.btnManageSelectAll);
            this.RadiosGroupBox.ForeColor = System.Drawing.SystemColors.ControlText;
            this.RadiosGroupBox.Location = new System.Drawing.Point(6, 6);
            this.RadiosGroupBox.Name = "RadiosGroupBox";
            this.RadiosGroupBox.Size = new System.Drawing.Size(525, 259);
            this.RadiosGroupBox.TabIndex = 0;
            this.RadiosGroupBox.TabStop = false;
            this.RadiosGroupBox.Text = "Discovered Audio Files";
            // 
            // dgManageAudioFileGridView
            //
            this.dgManageAudioFileGridView.AllowUserToAddRows = false;
            this.dgManageAudioFileGridView.AllowUserToDeleteRows = false;
            this.dgManageAudioFileGridView.AllowUserToResizeColumns = false;
            this.dgManageAudioFileGridView.AllowUserToResizeRows = false;
            this.dgManageAudioFileGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgManageAudioFileGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.dgManageAudioFileGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgManageAudioFileGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.chkBoxSelect,
            this.AudioFilesColumn,
            this.ExistsInConfig,
            this.HiddenConfigStatus});

            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgManageAudioFileGridView.DefaultCellStyle = dataGridViewCellStyle8;
            this.dgManageAudioFileGridView.Location = new System.Drawing.Point(6, 19);
            this.dgManageAudioFileGridView.MultiSelect = false;
            this.dgManageAudioFileGridView.Name = "dgManageAudioFileGridView";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgManageAudioFileGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle9;
            this.dgManageAudioFileGridView.RowHeadersVisible = false;
            this.dgManageAudioFileGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgManageAudioFileGridView.Size = new System.Drawing.Size(507, 189);
            this.dgManageAudioFileGridView.TabIndex = 9;
            this.dgManageAudioFileGridView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgManageAudioFileGridView_CellValueChanged);
            this.dgManageAudioFileGridView.CurrentCellDirtyStateChanged += new System.EventHandler(this.dgManageAudioFileGridView_CurrentCellDirtyStateChanged);
            // 
            // Column1
            // 
            this.Column1.HeaderText = "Column1";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column1.Visible = false;
            this.Column1.Width = 40;
            // 
            // chkBoxSelect
            // 
            this.chkBoxSelect.HeaderText = "Select";
            this.chkBoxSelect.Name = "chkBoxSelect";
            this.chkBoxSelect.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.chkBoxSelect.ToolTipText = "Select";
            // 
            // AudioFilesColumn
            // 
            this.AudioFilesColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.AudioFilesColumn.HeaderText = "Audio Files";
            this.AudioFilesColumn.Name = "AudioFilesColumn";
            this.AudioFilesColumn.ReadOnly = true;
            this.AudioFilesColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.AudioFilesColumn.ToolTipText = "Discovered Audio File(s) from Radio";
            // 
            // ExistsInConfig
            // 
            this.ExistsInConfig.HeaderText = "Exists In Config";
            this.ExistsInConfig.Name = "ExistsInConfig";
            this.ExistsInConfig.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ExistsInConfig.ToolTipText = "Shows if Audio File(s) Exists in the Audio Config File";
            // 
            // HiddenConfigStatus
            // 
            this.HiddenConfigStatus.HeaderText = "HiddenConfigStatus";
            this.HiddenConfigStatus.Name = "HiddenConfigStatus";
            this.HiddenConfigStatus.ToolTipText = "HiddenConfigStatus";
            this.HiddenConfigStatus.Visible = false;
            // 
            // btnProgramClearAll
            // 
            this.btnProgramClearAll.Location = new System.Drawing.Point(93, 293);
            this.btnProgramClearAll.Name = "btnProgramClearAll";
            this.btnProgramClearAll.Size = new System.Drawing.Size(75, 23);
            this.btnProgramClearAll.TabIndex = 20;
            this.btnProgramClearAll.Text = "Clear All";
            this.btnProgramClearAll.Click += new System.EventHandler(this.btnProgramClearAll_Click);
            // 
            // btnProgramSelectAll
            // 
            this.btnProgramSelectAll.Location = new System.Drawing.Point(14, 293);
            this.btnProgramSelectAll.Name = "btnProgramSelectAll";
            this.btnProgramSelectAll.Size = new System.Drawing.Size(73, 23);
            this.btnProgramSelectAll.TabIndex = 20;
            this.btnProgramSelectAll.Text = "Select All";
            this.btnProgramSelectAll.UseVisualStyleBackColor = true;
            this.btnProgramSelectAll.Click += new System.EventHandler(this.btnProgramSelectAll_Click);
            // 
            // btnManageClearAll
            // 
            this.btnManageClearAll.Location = new System.Drawing.Point(91, 214);
            this.btnManageClearAll.Name = "btnManageClearAll";
            this.btnManageClearAll.Size = new System.Drawing.Size(79, 23);
            this.btnManageClearAll.TabIndex = 20;
            this.btnManageClearAll.Text = "Clear All";
            this.btnManageClearAll.UseVisualStyleBackColor = true;
            this.btnManageClearAll.Click += new System.EventHandler(this.btnManageClearAll_Click);
            // 
            // btnManageSelectAll
            // 
            this.btnManageSelectAll.Location = new System.Drawing.Point(6, 214);
            this.btnManageSelectAll.Name = "btnManageSelectAll";
            this.btnManageSelectAll.Size = new System.Drawing.Size(79, 23);
            this.btnManageSelectAll.TabIndex = 20;
            this.btnManageSelectAll.Text = "SelectAll";
            this.btnManageSelectAll.UseVisualStyleBackColor = true;
            this.btnManageSelectAll.Click += new System.EventHandler(this.btnManageSelectAll_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnFormat);
            this.groupBox1.Controls.Add(this.btnDeleteAudioFile);
            this.groupBox1.Controls.Add(this.btnDownloadAudioFiles);
            this.groupBox1.Location = new System.Drawing.Point(537, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(158, 259);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Radio Operations";
            // 
            // btnFormat
            // 
            this.btnFormat.Location = new System.Drawing.Point(20, 189);
            this.btnFormat.Name = "btnFormat";
            this.btnFormat.Size = new System.Drawing.Size(112, 48);
            this.btnFormat.TabIndex = 12;
            this.btnFormat.Text = "Format Flash Drive";
            this.VAMagtToolTip.SetToolTip(this.btnFormat, "Format Flash Drive for selected OMAP Radio");
            this.btnFormat.UseVisualStyleBackColor = true;
            this.btnFormat.Click += new System.EventHandler(this.btnFormat_Click);
            // 
            // ProgramAudio
            // 
            this.ProgramAudio.Controls.Add(this.tbPgProgramAudio);
            this.ProgramAudio.Controls.Add(this.tbPgManageAudio);
            this.ProgramAudio.Location = new System.Drawing.Point(16, 172);
            this.ProgramAudio.Name = "ProgramAudio";
            this.ProgramAudio.SelectedIndex = 0;
            this.ProgramAudio.Size = new System.Drawing.Size(719, 363);
            this.ProgramAudio.TabIndex = 3;
            this.ProgramAudio.SelectedIndexChanged += new System.EventHandler(this.ProgramAudio_SelectedIndexChanged);
            // 
            // tbPgProgramAudio
            // 
            this.tbPgProgramAudio.Controls.Add(this.groupBox3);
            this.tbPgProgramAudio.Controls.Add(this.groupBox4);
            this.tbPgProgramAudio.Location = new System.Drawing.Point(4, 22);
            this.tbPgProgramAudio.Name = "tbPgProgramAudio";
            this.tbPgProgramAudio.Padding = new System.Windows.Forms.Padding(3);
            this.tbPgProgramAudio.Size = new System.Drawing.Size(711, 337);
            this.tbPgProgramAudio.TabIndex = 0;
            this.tbPgProgramAudio.Text = "Program Audio";
            this.tbPgProgramAudio.ToolTipText = "Program Audio";
            this.tbPgProgramAudio.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.dgProgramAudioFileGridView);
            this.groupBox3.Controls.Add(this.groupBox6);
            this.groupBox3.Location = new System.Drawing.Point(471, 6);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(234, 344);
            this.groupBox3.TabIndex = 22;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Discovered Audio Files";
            // 
            // dgProgramAudioFileGridView
            // 
            this.dgProgramAudioFileGridView.AllowUserToAddRows = false;
            this.dgProgramAudioFileGridView.AllowUserToDeleteRows = false;
            this.dgProgramAudioFileGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle10.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle10.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle10.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle10.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgProgramAudioFileGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle10;
            this.dgProgramAudioFileGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgProgramAudioFileGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn3,
            this.pgAudioFileColumn});
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle11.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle11.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle11.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle11.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle11.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgProgramAudioFileGridView.DefaultCellStyle = dataGridViewCellStyle11;
            this.dgProgramAudioFileGridView.Location = new System.Drawing.Point(16, 99);
            this.dgProgramAudioFileGridView.MultiSelect = false;
            this.dgProgramAudioFileGridView.Name = "dgProgramAudioFileGridView";
            this.dgProgramAudioFileGridView.ReadOnly = true;
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle12.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle12.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle12.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle12.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle12.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgProgramAudioFileGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle12;
            this.dgProgramAudioFileGridView.RowHeadersVisible = false;
            this.dgProgramAudioFileGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgProgramAudioFileGridView.Size = new System.Drawing.Size(203, 217);
            this.dgProgramAudioFileGridView.TabIndex = 8;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.HeaderText = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn3.Visible = false;
            this.dataGridViewTextBoxColumn3.Width = 40;
            // 
            // pgAudioFileColumn
            // 
            this.pgAudioFileColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.pgAudioFileColumn.HeaderText = "Audio Files";
            this.pgAudioFileColumn.Name = "pgAudioFileColumn";
            this.pgAudioFileColumn.ReadOnly = true;
            this.pgAudioFileColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.pgAudioFileColumn.ToolTipText = "Discovered Audio File(s) from Radio";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.tbProgramDiscoveredAudioConfig);
            this.groupBox6.Location = new System.Drawing.Point(19, 19);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(196, 50);
            this.groupBox6.TabIndex = 17;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Discovered Audio Config File";
            // 
            // tbProgramDiscoveredAudioConfig
            // 
            this.tbProgramDiscoveredAudioConfig.Location = new System.Drawing.Point(7, 16);
            this.tbProgramDiscoveredAudioConfig.Name = "tbProgramDiscoveredAudioConfig";
            this.tbProgramDiscoveredAudioConfig.ReadOnly = true;
            this.tbProgramDiscoveredAudioConfig.Size = new System.Drawing.Size(178, 20);
            this.tbProgramDiscoveredAudioConfig.TabIndex = 7;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.groupBox5);
            this.groupBox4.Controls.Add(this.btnProgram);
            this.groupBox4.Controls.Add(this.DiscoveredAudioListGrid);
            this.groupBox4.Controls.Add(this.btnProgramSelectAll);
            this.groupBox4.Controls.Add(this.btnProgramClearAll);
            this.groupBox4.Location = new System.Drawing.Point(6, 6);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(446, 329);
            this.groupBox4.TabIndex = 21;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Program Audio File Configuration";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.tbAudioConfigFile);
            this.groupBox5.Controls.Add(this.btnBrowseConfig);
            this.groupBox5.Location = new System.Drawing.Point(14, 19);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(405, 50);
            this.groupBox5.TabIndex = 17;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Select Audio Config File";
            // 
            // tbAudioConfigFile
            // 
            this.tbAudioConfigFile.Location = new System.Drawing.Point(16, 16);
            this.tbAudioConfigFile.Name = "tbAudioConfigFile";
            this.tbAudioConfigFile.ReadOnly = true;
            this.tbAudioConfigFile.Size = new System.Drawing.Size(271, 20);
            this.tbAudioConfigFile.TabIndex = 14;
            this.tbAudioConfigFile.TabStop = false;
            // 
            // btnBrowseConfig
            // 
            this.btnBrowseConfig.Location = new System.Drawing.Point(314, 14);
            this.btnBrowseConfig.Name = "btnBrowseConfig";
            this.btnBrowseConfig.Size = new System.Drawing.Size(79, 23);
            this.btnBrowseConfig.TabIndex = 4;
            this.btnBrowseConfig.Text = "Browse";
            this.btnBrowseConfig.UseVisualStyleBackColor = true;
            this.btnBrowseConfig.Click += new System.EventHandler(this.btnBrowseConfig_Click);
            // 
            // DiscoveredAudioListGrid
            // 
            this.DiscoveredAudioListGrid.AllowUserToAddRows = false;
            this.DiscoveredAudioListGrid.AllowUserToDeleteRows = false;
            this.DiscoveredAudioListGrid.AllowUserToResizeColumns = false;
            this.DiscoveredAudioListGrid.AllowUserToResizeRows = false;
            this.DiscoveredAudioListGrid.BackgroundColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle13.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle13.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle13.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle13.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle13.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DiscoveredAudioListGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle13;
            this.DiscoveredAudioListGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DiscoveredAudioListGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.ProgramChkBoxSelect,
            this.ProgramAudioIndex,
            this.ProgramAudioFileColumn});
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle14.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle14.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle14.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle14.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle14.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.DiscoveredAudioListGrid.DefaultCellStyle = dataGridViewCellStyle14;
            this.DiscoveredAudioListGrid.Location = new System.Drawing.Point(6, 99);
            this.DiscoveredAudioListGrid.MultiSelect = false;
            this.DiscoveredAudioListGrid.Name = "DiscoveredAudioListGrid";
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle15.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle15.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle15.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle15.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle15.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DiscoveredAudioListGrid.RowHeadersDefaultCellStyle = dataGridViewCellStyle15;
            this.DiscoveredAudioListGrid.RowHeadersVisible = false;
            this.DiscoveredAudioListGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DiscoveredAudioListGrid.Size = new System.Drawing.Size(413, 161);
            this.DiscoveredAudioListGrid.TabIndex = 5;
            this.DiscoveredAudioListGrid.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.DiscoveredAudioListGrid_CellValueChanged);
            this.DiscoveredAudioListGrid.CurrentCellDirtyStateChanged += new System.EventHandler(this.DiscoveredAudioListGrid_CurrentCellDirtyStateChanged);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn1.Visible = false;
            this.dataGridViewTextBoxColumn1.Width = 50;
            // 
            // ProgramChkBoxSelect
            // 
            this.ProgramChkBoxSelect.DataPropertyName = "isChecked";
            this.ProgramChkBoxSelect.HeaderText = "Select";
            this.ProgramChkBoxSelect.Name = "ProgramChkBoxSelect";
            this.ProgramChkBoxSelect.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ProgramChkBoxSelect.ToolTipText = "Select";
            this.ProgramChkBoxSelect.Width = 60;
            // 
            // ProgramAudioIndex
            // 
            this.ProgramAudioIndex.HeaderText = "Index";
            this.ProgramAudioIndex.Name = "ProgramAudioIndex";
            this.ProgramAudioIndex.ReadOnly = true;
            this.ProgramAudioIndex.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ProgramAudioIndex.ToolTipText = "Index";
            // 
            // ProgramAudioFileColumn
            // 
            this.ProgramAudioFileColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ProgramAudioFileColumn.HeaderText = "Audio Files";
            this.ProgramAudioFileColumn.Name = "ProgramAudioFileColumn";
            this.ProgramAudioFileColumn.ReadOnly = true;
            this.ProgramAudioFileColumn.ToolTipText = "Audio Files list";
            // 
            // tbPgManageAudio
            // 
            this.tbPgManageAudio.Controls.Add(this.groupBox7);            
            this.tbPgManageAudio.Controls.Add(this.RadiosGroupBox);
            this.tbPgManageAudio.Controls.Add(this.groupBox1);
            this.tbPgManageAudio.Location = new System.Drawing.Point(4, 22);
            this.tbPgManageAudio.Name = "tbPgManageAudio";
            this.tbPgManageAudio.Padding = new System.Windows.Forms.Padding(3);
            this.tbPgManageAudio.Size = new System.Drawing.Size(711, 337);
            this.tbPgManageAudio.TabIndex = 1;
            this.tbPgManageAudio.Text = "Manage Radio";
            this.tbPgManageAudio.ToolTipText = "Manage Radio";
            this.tbPgManageAudio.UseVisualStyleBackColor = true;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.tbManageDiscoveredAudioConfig);
            this.groupBox7.Controls.Add(this.btnExtractSaveConfig);
            this.groupBox7.Location = new System.Drawing.Point(6, 271);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(525, 49);
            this.groupBox7.TabIndex = 23;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Discovered Audio Config File";
            // 
            // tbManageDiscoveredAudioConfig
            // 
            this.tbManageDiscoveredAudioConfig.Location = new System.Drawing.Point(16, 16);
            this.tbManageDiscoveredAudioConfig.Name = "tbManageDiscoveredAudioConfig";
            this.tbManageDiscoveredAudioConfig.ReadOnly = true;
            this.tbManageDiscoveredAudioConfig.Size = new System.Drawing.Size(379, 20);
            this.tbManageDiscoveredAudioConfig.TabIndex = 7;
            this.tbManageDiscoveredAudioConfig.TabStop = false;
            this.tbManageDiscoveredAudioConfig.Text = "None";
            this.tbManageDiscoveredAudioConfig.TextChanged += new System.EventHandler(this.tbManageDiscoveredAudioConfig_TextChanged);
            // 
            // btnExtractSaveConfig
            // 
            this.btnExtractSaveConfig.Location = new System.Drawing.Point(406, 13);
            this.btnExtractSaveConfig.Name = "btnExtractSaveConfig";
            this.btnExtractSaveConfig.Size = new System.Drawing.Size(107, 23);
            this.btnExtractSaveConfig.TabIndex = 13;
            this.btnExtractSaveConfig.Text = "Extract and Save";
            this.VAMagtToolTip.SetToolTip(this.btnExtractSaveConfig, "Extracts and Saves Audio Config File from Radio");
            this.btnExtractSaveConfig.UseVisualStyleBackColor = true;
            this.btnExtractSaveConfig.Click += new System.EventHandler(this.btnExtractSaveConfig_Click);
            // 
            // InterfaceColumn
            // 
            this.InterfaceColumn.HeaderText = "";
            this.InterfaceColumn.Name = "InterfaceColumn";
            this.InterfaceColumn.ReadOnly = true;
            this.InterfaceColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.InterfaceColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.InterfaceColumn.Width = 40;
            // 
            // ConnectionType
            // 
            this.ConnectionType.HeaderText = "Connection";
            this.ConnectionType.Name = "ConnectionType";
            this.ConnectionType.ReadOnly = true;
            this.ConnectionType.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ConnectionType.ToolTipText = "Interface Used";
            this.ConnectionType.Width = 80;
            // 
            // PortName
            // 
            this.PortName.HeaderText = "Port Name";
            this.PortName.Name = "PortName";
            this.PortName.ReadOnly = true;
            this.PortName.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.PortName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.PortName.ToolTipText = "COM/USB";
            this.PortName.Width = 85;
            // 
            // SerialNumberColumn
            // 
            this.SerialNumberColumn.HeaderText = "Serial Number";
            this.SerialNumberColumn.Name = "SerialNumberColumn";
            this.SerialNumberColumn.ReadOnly = true;
            this.SerialNumberColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.SerialNumberColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.SerialNumberColumn.ToolTipText = "Serial Number of the Radio";
            this.SerialNumberColumn.Width = 110;
            // 
            // FirmwareVersionColumn
            // 
            this.FirmwareVersionColumn.HeaderText = "Firmware Version";
            this.FirmwareVersionColumn.Name = "FirmwareVersionColumn";
            this.FirmwareVersionColumn.ReadOnly = true;
            this.FirmwareVersionColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.FirmwareVersionColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.FirmwareVersionColumn.ToolTipText = "Firmware Version of the Radio";
            this.FirmwareVersionColumn.Width = 140;
            // 
            // SuccessColumn
            // 
            this.SuccessColumn.HeaderText = "Success";
            this.SuccessColumn.Name = "SuccessColumn";
            this.SuccessColumn.ReadOnly = true;
            this.SuccessColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.SuccessColumn.ToolTipText = "Operation Success or Failure";
            this.SuccessColumn.Width = 62;
            // 
            // VoiceAnnunciationManagement
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(751, 588);
            this.ControlBox = false;
            this.Controls.Add(this.ProgramAudio);
            this.Controls.Add(this.RadioInfoGroupBox);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.buttonClose);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VoiceAnnunciationManagement";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = MSGBOX_MG_WINDOW_NAME;
            this.Load += new System.EventHandler(this.VoiceAnnunciationManagement_Load);
            this.Shown += new System.EventHandler(this.VoiceAnnunciationManagement_Shown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.VoiceAnnunciationManagement_KeyUp);
            this.RadioInfoGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DevicesDataGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProgramMissionPlansGrid)).EndInit();
            this.RadiosGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgManageAudioFileGridView)).EndInit();
            this.ProgramAudio.ResumeLayout(false);
            this.tbPgProgramAudio.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgProgramAudioFileGridView)).EndInit();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DiscoveredAudioListGrid)).EndInit();
            this.tbPgManageAudio.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Raised from UIRadioInfoReceived while m_bFirstShow is true and m_allRadios holds at
        /// least as many radios as were enumerated; its only handler, usbConfigComplete,
        /// unsubscribes itself and clears m_bFirstShow, so the event is raised once at most.
        /// </summary>
        private event UsbConfigCompleteEventHandler AllUsbDevicesConfigured;

        #endregion Methods

        #region Types

        /// <summary>
        /// Parameter type of LogTimespan.
        /// </summary>
        private enum TransportOperation
        {
            Read,
            Write
        }

        /// <summary>
        /// Per-radio record kept in m_allRadios. It owns Programmer and Transport and releases both
        /// when disposed, so a record must be removed from the map before it is disposed, or
        /// detached first as UIRadioInfoReceived does.
        /// </summary>
        private sealed class RadioDetails : IDisposable
        {
            /// <summary>
            /// Holds radio.Name. DisplayRadios shows it in the serial number column and compares it
            /// against column 3 to avoid adding the same radio twice.
            /// </summary>
            public string RadioSerialNumber;
            /// <summary>
            /// Listing reported by the engine, including any .VAC entry; the display methods split
            /// the .VAC name out into the config text box.
            /// </summary>
            public string[] AudioFilesList;
            /// <summary>
            /// Maps a file name to its unit id text. UIRadioInfoReceived carries it over when the
            /// same radio is reported again through the same transport type, and
            /// ProcessNewRadioState updates it after sends and removals.
            /// </summary>
            public Dictionary<string, string> UnitIds;
            /// <summary>
            /// Transport the engine was bound to; the USB add and removal handlers compare it with
            /// freshly enumerated USBTransport objects through Equals.
            /// </summary>
            public IFillTransport Transport;
            public string FirmwareVersion;
            /// <summary>
            /// True when the reported control head software version is non-empty. It chooses the
            /// row icon, is passed to SendFiles, ExtractFiles and RemoveFiles, and makes
            /// DisplayRadios skip adding a new row for that radio.
            /// </summary>
            public bool isControlHead;
            /// <summary>
            /// Set equal to isControlHead; GetCurrentProgrammingList uses it to choose
            /// m_mobileAudioFilesToProgram.
            /// </summary>
            public bool isMobileRadioAttached;
            public string ChSerialNumber;
            public string ChSWVersion;
            // Internally Used for the programming process
            public DeviceProgrammer Programmer;
            #region Private Members
            /// <summary>
            /// Set at the start of disposal so a second Dispose call does nothing.
            /// </summary>
            private bool disposed = false;
            #endregion
            public void Dispose()
            {
                Dispose(true);
            }

            /// <summary>
            /// Disposes the programmer before the transport and nulls both, so a reference that was
            /// cleared beforehand is skipped. Only the public Dispose calls this, always with true.
            /// </summary>
            private void Dispose(bool disposing)
            {
                if (!this.disposed)
                {
                    this.disposed = true;
                    if (disposing)
                    {
                        if (!(Programmer == null))
                        {
                            Programmer.Dispose();
                            Programmer = null;
                        }
                        if (!(Transport == null))
                        {
                            Transport.Dispose();
                            Transport = null;
                        }
                    }
                }
            }
        }
        #endregion Types

        #region Constructors

        /// <summary>
        /// InitializeComponent runs first because the grids the handlers attach to are created
        /// there. The icons are loaded at 16 by 16 pixels for drawing into grid cells, and the
        /// Invoke delegates are created once and reused.
        /// </summary>
        public VoiceAnnunciationManagement()
            : base()
        {
            InitializeComponent();
            m_audioFiles = new List<AudioFileProgramInfo>();
            m_iconBluetooth = (new Icon(Properties.Resources.Bluetooth, new Size(16, 16))).ToBitmap();
            m_iconUSB = Properties.Resources.radio_portable;
            m_USBIcon = (new Icon(Properties.Resources.USB, new Size(16, 16))).ToBitmap();
            m_iconCh100 = Properties.Resources.radio_control;
            m_Serial = Properties.Resources.Serial;
            m_OmapIcon = (new Icon(Properties.Resources.radio_omap, new Size(16, 16))).ToBitmap();
            m_iconOK = (new Icon(Properties.Resources.CHECKMRK, new Size(16, 16))).ToBitmap();
            m_iconFail = (new Icon(Properties.Resources.error, new Size(16, 16))).ToBitmap();
            m_iconBlank = (new Icon(Properties.Resources.Blank, new Size(16, 16))).ToBitmap();

            // The three grid selection handlers attach here. DisplayRadios,
            // radiosDataGrid_SelectionChanged and the other two selection handlers detach and
            // reattach their own handler around the changes they make.
            DevicesDataGrid.SelectionChanged += new EventHandler(radiosDataGrid_SelectionChanged);
            dgManageAudioFileGridView.SelectionChanged += new EventHandler(dgManageAudioFileGridView_SelectionChanged);
            dgProgramAudioFileGridView.SelectionChanged += new EventHandler(dgProgramAudioFileGridView_SelectionChanged);

            d_UIActionCompleted = new UIDelegateActionCompleted(UIActionCompleted);
            d_UIRadioInfoReceived = new UIDelegateRadioInfo(UIRadioInfoReceived);
            d_UIUSBAddNotification = new UINoParameterDelegate(UIUSBAddNotification);
            d_UIUSBRemovalNotification = new UINoParameterDelegate(UIUSBRemovalNotification);
            m_elapsedTime = new TimeSpan(0);
            AllUsbDevicesConfigured += new UsbConfigCompleteEventHandler(usbConfigComplete);
            // The logger must exist before the next line, because GetTORLELINLicenseIdWithType
            // writes TORLELINValidation into its LoggerData.
            m_evtLogger = new EventViewerLog();
            m_evtLogger.LoggerData.TORLELINLicenseType = GetTORLELINLicenseIdWithType();
            base_help_id = BaseFormHelpId.VoiceAnnunciation;
            m_ListVoiceData.Clear();
        }
        #endregion Constructors

        #region EventHandlers
        /// <summary>
        /// Enumerates USB devices and starts an asynchronous GetRadioInfo on a new engine for each
        /// index whose transport configures. Rows do not appear here; UIRadioInfoReceived adds them
        /// when each reply arrives. m_numUSBDevicesToQuery is also read there, to decide when the
        /// first discovery is complete.
        /// </summary>
        private void DiscoverAndQueryUSBRadios()
        {
            // Reset before enumerating, so an enumeration that throws leaves a count of zero.
            m_numUSBDevicesToQuery = 0;
            try
            {
                m_USBInterface.EnumerateDevices(VA_USB_GUID, out m_numUSBDevicesToQuery);
            }
            catch (Exception)
            {
                Console.WriteLine("USB Enumerate Devices Failed!");
                EnableControls(true);
                return;
            }

            // With no devices there is nothing to wait for, so the controls are re-enabled at once
            // and no status form is shown.
            if (m_numUSBDevicesToQuery == 0)
            {
                EnableControls(true);
                return;
            }
            m_evtLogger.LoggerData.RadioConnectionStatus = "Success";
            for (int i = 0; i < m_numUSBDevicesToQuery; i++)
            {
                USBTransport transport = new USBTransport(i);

                if (transport.Configure())
                {
                    // The main status form stays visible until the GetInfo completion hides it
                    // through ProcessProgrammingDone.
                    BeginStatus();
                    EnableControls(false);
                    // Tells UIActionCompleted that the next GetInfo completion belongs to
                    // discovery: it then hides m_statusForm rather than the radio's own status
                    // form, and a failure gets the USB-specific message.
                    m_initialGetInfo = true;

                    // This starts the asynchronous task for retrieving information from the radio.
                    // The device will be added to the grid when the information has been retrieved.
                    VAProgrammingEngine tempProgEngine = GetNewInstanceOfProgrammingEngine();
                    tempProgEngine.SetFillTransportToActOn(transport);
                    tempProgEngine.GetRadioInfo();
                }
                else
                {
                    // A device that fails to configure is released immediately and never reaches
                    // the grid.
                    transport.Unconfigure();
                    transport.Dispose();
                }
            }
            // When a USB radio row is selected and a status form is still visible,
            // EnableControls(true) returns without changing anything, so the controls stay
            // disabled until the completion re-enables them.
            EnableControls(true);
        }
        /// <summary>
        /// Custom painting for the header of the Success column and the body of the Interface
        /// column; every other cell is left to default painting.
        /// </summary>
        private void radioDataGrid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Row index -1 is the header row. Only the Success header is painted here and marked
            // handled; the other headers fall through to default painting.
            if (e.RowIndex == -1)
            {
                if (e.ColumnIndex == SuccessColumn.Index)
                {
                    e.Paint(e.CellBounds, DataGridViewPaintParts.All);
                    e.Handled = true;
                }
                return;
            }

            // Paints the default cell first, then draws the icon 10 pixels in from the left. A USB
            // row with a known key gets the control-head or portable icon, a row with a null Tag
            // (a serial port) gets the serial radio icon, and a known key with a non-USB transport
            // gets no icon.
            if (e.ColumnIndex == InterfaceColumn.Index)
            {
                e.Paint(e.CellBounds, DataGridViewPaintParts.All);
                string hardwareId = (string)DevicesDataGrid.Rows[e.RowIndex].Tag;
                if (hardwareId != null)
                {
                    if (m_allRadios.Keys.Contains(hardwareId))
                    {
                        if (m_allRadios[hardwareId].Transport is USBTransport)
                        {
                           
                            if (m_allRadios[hardwareId].isControlHead)
                            {
                                e.Graphics.DrawImage(m_iconCh100, e.CellBounds.X + 10, e.CellBounds.Y);
                            }
                            else
                            {
                                e.Graphics.DrawImage(m_iconUSB, e.CellBounds.X + 10, e.CellBounds.Y);
                            }
                        }
                    }
                }
                else
                {
                    e.Graphics.DrawImage(m_OmapIcon, e.CellBounds.X + 10, e.CellBounds.Y);
                }

                e.Handled = true;
            }
         }

        /// <summary>
        /// Detaches itself first, so that clearing grids and calling the other selection handlers
        /// cannot re-enter it. It resets the Manage selection count and runs CheckConnectionType,
        /// which sets m_bIsUSBConnected and, for a serial port, applies that port's number to the
        /// RadioCommands settings.
        /// </summary>
        private void radiosDataGrid_SelectionChanged(object sender, EventArgs e)
        {
            DevicesDataGrid.SelectionChanged -= new EventHandler(radiosDataGrid_SelectionChanged);
            iManagedAudioFilesSelectedCount = 0;
            CheckConnectionType();

            if (DevicesDataGrid.SelectedRows.Count == 1)
            {
                // Returns the row Tag: the m_allRadios key for a USB row, null for a serial port
                // row.
                string id = GetCurrentRadioName();

                // For a serial port row only the active tab's grid and config text are cleared;
                // its files appear after the user presses Discover Audio Files.
                if (!m_bIsUSBConnected)
                {                    
                    UpdateControls();
                    if (ProgramAudio.SelectedIndex == 0)
                    {
                        dgProgramAudioFileGridView.Rows.Clear();
                        tbProgramDiscoveredAudioConfig.Text = "";
                    }
                    else
                    {
                        dgManageAudioFileGridView.Rows.Clear();
                        tbManageDiscoveredAudioConfig.Text="";
                    }
                    // Reattached before the early return so the handler stays subscribed.
                    DevicesDataGrid.SelectionChanged += new EventHandler(radiosDataGrid_SelectionChanged);
                    if (id == null)
                    {
                        return;
                    }
                }

                // A USB row's Tag was added as a key by UIRadioInfoReceived, so the cached record
                // supplies the file list without another round trip to the radio.
                RadioDetails ri = m_allRadios[id];

                // Only the active tab is refilled (index 0 is Program Audio); the other tab is
                // refilled when ProgramAudio_SelectedIndexChanged triggers a refresh.
                if (ProgramAudio.SelectedIndex == 0 )
                {                    
                    dgProgramAudioFileGridView.Rows.Clear();
                    tbProgramDiscoveredAudioConfig.Text = "";
                    DisplayRadioAudioFilesProgramTab(ri.AudioFilesList);
                    // Called directly to refresh the button states, since rebuilding the grid
                    // happens while this handler is detached.
                    dgProgramAudioFileGridView_SelectionChanged(this, null);
                }
                else
                {
                    dgManageAudioFileGridView.Rows.Clear();
                    tbManageDiscoveredAudioConfig.Text = "";
                    DisplayRadioAudioFilesManageTab(ri.AudioFilesList);
                    dgManageAudioFileGridView_SelectionChanged(this, null);
                }                
            }

            UpdateControls();
            DevicesDataGrid.SelectionChanged += new EventHandler(radiosDataGrid_SelectionChanged);
        }
        #endregion EventHandlers

        #region Accessors

        public System.Resources.ResourceManager ResourceManager
        {
            get
            {
                return m_resourceManager;
            }
            set
            {
                m_resourceManager = value;
            }
        }

        /// <summary>
        /// Reads the flash space figure. It is set from the engine's GetInfo result for USB radios
        /// and from GetAvailableFlashSize for serial radios, then reduced by
        /// UpdateAudioFilesListToProgram as files are accepted, so after programming it holds what
        /// that calculation left over.
        /// </summary>
        public long AvailbleFlashSize_Unity
        {
            get
            {
                return m_availbleFlashSizeToProgram;
            }
        }

        #endregion Accessors

        #region MemberVariablesDeclaration
        private System.Resources.ResourceManager m_resourceManager;
        /// <summary>
        /// Returned by GetCurrentProgrammingList for radios without a control head;
        /// ProcessNewRadioState copies unit ids from its entries.
        /// </summary>
        private readonly List<AudioFileProgramInfo> m_plansToProgram = new List<AudioFileProgramInfo>();
        private readonly List<AudioFileProgramInfo> m_mobileAudioFilesToProgram = new List<AudioFileProgramInfo>();
        /// <summary>
        /// Names to extract: audio files without ".ILBC" and config files with ".VAC". Click
        /// handlers fill it, CheckForDownloadFilesExistence filters it, and the display methods
        /// reset it to the current cell's value.
        /// </summary>
        private readonly List<string> m_plansToExtract = new List<string>();
        /// <summary>
        /// Names to remove. Besides the delete click, UpdateOMAPAudioFileList puts the radio's .VAC
        /// name here during serial discovery, which ProgramAudioFilesOMAP later uses to remove the
        /// old config after writing a new one.
        /// </summary>
        private readonly List<string> m_plansToDelete = new List<string>();
        /// <summary>
        /// Full temp-folder paths to send, in order: the generated .VAC first, then each .ILBC that
        /// fitted. Cleared at the start of btnProgram_Click.
        /// </summary>
        private readonly List<string> m_programmedAudioFiles = new List<string>();
        /// <summary>
        /// Names of the files that did not fit, each preceded by two spaces, shown in the "Flash
        /// size is FULL" message.
        /// </summary>
        private string m_strFileNamesNotProgrammed = "";
        /// <summary>
        /// Name of the config file found on the radio; m_AudioConfigFileNameInRadioPath below is
        /// the temp folder it was extracted into. DisplayRadioAudioFilesManageTab reads path plus
        /// name to mark which files the config lists.
        /// </summary>
        private string m_AudioConfigFileNameInRadio = "";
        private string m_AudioConfigFileNameInRadioPath = "";
        private string m_TempConfigFilePath = "";
        private List<AudioFileProgramInfo> m_audioFiles = null;
        /// <summary>
        /// This and the next count are the checked rows of the Manage and Program grids. The
        /// CellValueChanged handlers recount them from scratch, and they drive most button
        /// enabling.
        /// </summary>
        private int iManagedAudioFilesSelectedCount;
        private int iProgramAudioFilesSelectedCount;
        /// <summary>
        /// Keyed by the control head serial number when one is reported, otherwise by the radio
        /// name. Only USB radios are stored here; serial port rows have no entry.
        /// </summary>
        private readonly Dictionary<string, RadioDetails> m_allRadios = new Dictionary<string, RadioDetails>();
        /// <summary>
        /// When non-empty after a send, ProcessNewRadioState keeps the controls disabled and the
        /// radio's status form visible.
        /// </summary>
        private string m_planToReactivate = string.Empty;
        private long m_availbleFlashSizeToProgram = 0;
        /// <summary>
        /// Set by UpdateAudioFilesListToProgram when any selected file did not fit. It suppresses
        /// the success message and triggers the "Flash size is FULL" message.
        /// </summary>
        private bool m_bFlashSizeisFull = false;
        /// <summary>
        /// Cleared on each successful serial connection and set only when JumpToApplicationCode
        /// succeeds; while it is false after an operation, the radio is reset out of program mode.
        /// </summary>
        private bool m_bChkProgMode = false;
        /// <summary>
        /// Set by btnExtractSaveConfig_Click for USB radios, so that the ExtractFiles completion
        /// rebuilds the config file instead of showing the plain extraction message; cleared once
        /// used.
        /// </summary>
        private bool m_bExtactSaveConfigFlag = false;
        /// <summary>
        /// Hex of bytes 16 to 19 of the last config parsed by PrepareAudioFileListFromConfig;
        /// PrepareAudioConfigFile writes it into the CRC section, so parsing must come before
        /// rebuilding.
        /// </summary>
        private string m_DownloadedConfigFileCRC;
        private bool m_bFirstShow = true;
        /// <summary>
        /// True when the selected row's port column reads "USB"; it chooses the engine path or the
        /// RadioCommands path in every operation.
        /// </summary>
        private bool m_bIsUSBConnected = false;        
        /// <summary>
        /// Entries from the AUDIOFILES section of the browsed config (index, name, folder), used to
        /// build the temporary .VAC and .ILBC files and to fill the Program grid.
        /// </summary>
        private List<VoiceDataProgramInfo> m_ListVoiceData = new List<VoiceDataProgramInfo>();
        private string m_strConfigFile = string.Empty;
        /// <summary>
        /// Temp folder created by CreateAudioConfigMapAndAudioFiles. It is deleted after serial
        /// programming, after a USB send completes or fails, and in buttonClose_Click.
        /// </summary>
        private string strTempFolder = string.Empty;
        /// <summary>
        /// Folder that extracted files are written to and rebuilt configs are read from; several
        /// entry points refresh it from GetDefaultAudioDirectory.
        /// </summary>
        private string strAudioDataDirPath = "";
        private int m_numUSBDevicesToQuery;
        /// <summary>
        /// Set by getPortNameFromSelection. UpdateOMAPStatus and UpdateOMAPRadioDetails write into
        /// this row, so getPortNameFromSelection must run, directly or through CheckConnectionType,
        /// before them.
        /// </summary>
        private int m_SelectedDeviceDataGridRowIndex;
        /// <summary>
        /// True only while btnExtractSaveConfig_Click runs DownloadAudioFilesOMAP, which suppresses
        /// that method's success dialog.
        /// </summary>
        private bool m_bIsDownloadClicked;

        #endregion MemberVariablesDeclaration

        #region USB
        /// <summary>
        /// Used for EnumerateDevices and DisablePnPNotification; Dispose sets it to null.
        /// </summary>
        private USBIOCOMLib.USBIOInterface3Class m_USBInterface = null;
        private readonly System.Drawing.Image m_iconBluetooth;
        private readonly System.Drawing.Image m_iconUSB;
        private readonly System.Drawing.Image m_USBIcon;
        private readonly System.Drawing.Image m_iconCh100;
        private readonly System.Drawing.Image m_Serial;
        private readonly System.Drawing.Image m_OmapIcon;
        #endregion USB

        #region Icons

        private readonly System.Drawing.Image m_iconOK;
        private readonly System.Drawing.Image m_iconFail;
        private readonly System.Drawing.Image m_iconBlank;
        /// <summary>
        /// Success cell of the row being operated on. It is looked up again through
        /// GetSuccessCellForUpdate before each USB operation and at its completion.
        /// </summary>
        private DataGridViewCell m_successCell;

        #endregion Icons

        #region General

        /// <summary>
        /// Set before a discovery GetRadioInfo and cleared when that GetInfo completes
        /// successfully.
        /// </summary>
        private bool m_initialGetInfo = false;
        /// <summary>
        /// Created in Load with its own engine. It serves as the discovery status window and as a
        /// modal message box (MessageText then ShowDialog) for most errors and notices.
        /// </summary>
        private StatusForm m_statusForm;
        /// <summary>
        /// Progress window for serial operations; its text is changed through ProgressBarForOMAP.
        /// </summary>
        private StatusForm m_OMAP_Progress;
        /// <summary>
        /// Updated at the end of UIActionCompleted, so when a later GetInfo completes it still
        /// holds the action before it, for example RemoveFiles, and ProcessNewRadioState acts on
        /// that.
        /// </summary>
        private VAProgrammingEngine.ActionType m_lastActionCompleted = VAProgrammingEngine.ActionType.NoActionPerformedYet;
        /// <summary>
        /// When true, ProcessProgrammingDone shows the abort notice once and clears it, and
        /// ProcessNewRadioState skips unit id updates.
        /// </summary>
        private bool m_abortInProgress = false;
        private EventViewerLog m_evtLogger = null;

        #endregion General

        #region Delegates

        UIDelegateActionCompleted d_UIActionCompleted;
        UIDelegateRadioInfo d_UIRadioInfoReceived;
        UINoParameterDelegate d_UIUSBAddNotification;
        UINoParameterDelegate d_UIUSBRemovalNotification;

        #endregion Delegates

        #region Timers

        /// <summary>
        /// Reset when an extraction starts over a BluetoothTransport.
        /// </summary>
        DateTime m_timeMarker;
        TimeSpan m_elapsedTime;

        #endregion Timers

        #region UtilityMethods

        /// <summary>
        /// Shows the main status form; it must not be called before Load has created it.
        /// </summary>
        private void BeginStatus()
        {
            BeginStatus(m_statusForm);
        }

        /// <summary>
        /// Shows the form non-modally, owned by this form, only when it is hidden, so repeated
        /// calls while devices are queried are harmless.
        /// </summary>
        private void BeginStatus(StatusForm frm)
        {
            if (!frm.Visible)
            {
                frm.Show(this);
            }
        }

        private void EndStatus()
        {
            EndStatus(m_statusForm);
        }

        private static void EndStatus(StatusForm frm)
        {
            if (frm.Visible)
            {
                frm.Hide();
            }
        }

        /// <summary>
        /// Does nothing while any non-modal StatusForm is visible, so that an operation in progress
        /// keeps its disabled controls. Otherwise every state follows the checked-row counts and
        /// the row counts of the Manage grid.
        /// </summary>
        private void UpdateControls()
        {
            if (!IsStatusDialogPresent())
            {                
                btnDownloadAudioFiles.Enabled = this.iManagedAudioFilesSelectedCount > 0;
                btnDeleteAudioFile.Enabled = (this.iManagedAudioFilesSelectedCount > 0);
                buttonRemove.Enabled = dgManageAudioFileGridView.SelectedRows.Count > 0;
                dgManageAudioFileGridView.Enabled = (dgManageAudioFileGridView.Rows.Count > 0);
                btnProgram.Enabled = (this.iProgramAudioFilesSelectedCount > 0);
                btnProgramClearAll.Enabled = this.iProgramAudioFilesSelectedCount > 0;
                btnManageClearAll.Enabled = this.iManagedAudioFilesSelectedCount > 0;
                btnManageSelectAll.Enabled = (dgManageAudioFileGridView.Rows.Count > 0);
            }
        }

        /// <summary>
        /// Disabling always proceeds. Enabling is skipped entirely when a USB radio row is selected
        /// and either its own status form or the main one is visible. Several buttons are assigned
        /// more than once, and the last assignment wins: Select All follows whether its grid has
        /// rows, and Delete, Extract and Manage Clear All end disabled whenever no Manage row is
        /// checked.
        /// </summary>
        private void EnableControls(bool enable)
        {
            bool devicesPresent = DevicesDataGrid.RowCount > 0;
            // No error checking.  We always disable.
            if (enable)
            {
                // If devices are present, we're potentially enabling the top entirely.  Check for status forms.
                if (devicesPresent)
                {
                    // Null for a serial port row, which skips the status check and lets enabling
                    // proceed.
                    string radioName = GetCurrentRadioName();

                    if (radioName != null)
                    {
                        RadioDetails ri = m_allRadios[radioName];
                        if (ri.Programmer.Status.Visible || m_statusForm.Visible)
                        {
                            // If we're enabling the top, but there is an outstanding action in progress display, disable.
                            return;
                        }
                    }
                }
            }
            btnRefreshRadioInfo.Enabled = enable;
            btnDownloadAudioFiles.Enabled = enable;
            buttonRemove.Enabled = enable;
            buttonAdd.Enabled = enable && devicesPresent;
            btnRemovePers.Enabled = enable;
            btnDeleteAudioFile.Enabled = false;
            btnProgramSelectAll.Enabled = this.iProgramAudioFilesSelectedCount > 0;
            btnProgramClearAll.Enabled = this.iProgramAudioFilesSelectedCount > 0;
            btnProgram.Enabled = (this.iProgramAudioFilesSelectedCount > 0);

            btnManageSelectAll.Enabled = false;
            btnManageClearAll.Enabled = false;
            // "NONE" in any letter case, or empty text, means no config was found. This method
            // only ever enables the extract-config button, never disables it.
            if (tbManageDiscoveredAudioConfig.Text.ToUpper() != "NONE" && tbManageDiscoveredAudioConfig.Text != "")
            {
                btnExtractSaveConfig.Enabled = true;
            }
            if (enable)
            {
                UpdateControls();
            }
            btnDeleteAudioFile.Enabled = this.iProgramAudioFilesSelectedCount > 0;
            btnDeleteAudioFile.Enabled = this.iManagedAudioFilesSelectedCount > 0;
            DevicesDataGrid.Enabled = enable;
            dgManageAudioFileGridView.Enabled = enable;
            dgProgramAudioFileGridView.Enabled = enable;
            if (DiscoveredAudioListGrid.Rows.Count > 0)
            {
                btnProgramSelectAll.Enabled = true;
            }        
            
            if(dgManageAudioFileGridView.Rows.Count > 0)
            {
                btnManageSelectAll.Enabled = true;
            }                
            
            if (iManagedAudioFilesSelectedCount == 0)
            {
                btnDeleteAudioFile.Enabled = false;
                btnDownloadAudioFiles.Enabled = false;
                btnManageClearAll.Enabled = false;
            }
            
            // Forces a synchronous repaint, so the new states show even when a blocking serial
            // operation follows on the UI thread.
            Refresh();
        }

        /// <summary>
        /// Adds rows for radios in m_allRadios without clearing the grid first, then restores a
        /// selection and runs the selection handler by hand, since it is detached here. If no new
        /// row was added and the selection was elsewhere, toSelect stays 0 and the first row
        /// becomes current.
        /// </summary>
        private void DisplayRadios()
        {
            DevicesDataGrid.SelectionChanged -= new EventHandler(radiosDataGrid_SelectionChanged);
            string selectedKey = string.Empty;

            if (DevicesDataGrid.SelectedRows.Count > 0)
            {
                selectedKey = GetCurrentRadioName();
            }
            int toSelect = 0;
            int indexToActivate = 0;
            bool finishAciveWork = false;
            bool isControlHead = false;
            foreach (string key in m_allRadios.Keys)
            {
                DataGridViewRow dgr = new DataGridViewRow();
                dgr.CreateCells(DevicesDataGrid);
                dgr.Cells[ConnectionType.Index].Value = m_USBIcon;
                dgr.Cells[PortName.Index].Value = "USB";
                dgr.Cells[SerialNumberColumn.Index].Value = m_allRadios[key].RadioSerialNumber;
                dgr.Cells[FirmwareVersionColumn.Index].Value = m_allRadios[key].FirmwareVersion;
                dgr.Tag = key;
                isControlHead = false;
                isControlHead = m_allRadios[key].isControlHead;
                // selectedKey is empty with no selection and null for a selected serial row, so
                // every key differs from it in both cases.
                if (key != selectedKey)
                {
                    // Radios with a control head get no new row here; a row they already have is
                    // kept.
                    if (!isControlHead)
                    {
                        string currentRadioSerialNo = m_allRadios[key].RadioSerialNumber;
                        bool isAlreadyAdded = false;
                        for (int j = 0; j < DevicesDataGrid.Rows.Count; j++)
                        {
                            // Column 3 is the serial number column. A radio whose serial number is
                            // already listed is not added again. For example, with rows COM1 and
                            // COM3 and one new key, the radio lands in row 2 and toSelect becomes
                            // 2.
                            string addedRadioSerialNo = (string)DevicesDataGrid.Rows[j].Cells[3].Value;
                            if (addedRadioSerialNo == currentRadioSerialNo)
                            {
                                isAlreadyAdded = true;
                                break;
                            }
                        }
                        if (!isAlreadyAdded)
                        {
                            toSelect = DevicesDataGrid.Rows.Add(dgr);
                        }
                        // Selects the last row even when nothing was added in this pass.
                        DevicesDataGrid.Rows[DevicesDataGrid.Rows.Count - 1].Selected = true;
                    }
                }
                else
                {
                    // The radio that was selected keeps its current row, and its Success cell
                    // becomes m_successCell, so the operation in progress keeps updating the right
                    // row.
                    indexToActivate = DevicesDataGrid.CurrentCell.RowIndex;
                    finishAciveWork = true;
                    DevicesDataGrid.CurrentCell = DevicesDataGrid.Rows[indexToActivate].Cells[SerialNumberColumn.Index];
                    m_successCell = DevicesDataGrid.Rows[indexToActivate].Cells[SuccessColumn.Index];
                }
            }

            if (DevicesDataGrid.Rows.Count > 0)
            {
                if (!finishAciveWork)
                {
                    DevicesDataGrid.CurrentCell = DevicesDataGrid.Rows[toSelect].Cells[SerialNumberColumn.Index];
                    m_successCell = DevicesDataGrid.Rows[toSelect].Cells[SuccessColumn.Index];
                    m_successCell.Value = m_iconBlank;
                    DevicesDataGrid.Update();
                }
                // The handler is detached here, so it is called directly to refill the active tab
                // from the selected radio.
                radiosDataGrid_SelectionChanged(this, new EventArgs());
            }
            DevicesDataGrid.Enabled = true;
            DevicesDataGrid.PerformLayout();
            DevicesDataGrid.SelectionChanged += new EventHandler(radiosDataGrid_SelectionChanged);
        }

        /// <summary>
        /// Lists every entry except .VAC files. A .VAC entry (matched by ".VAC" anywhere in the
        /// upper-cased name) goes into the config text box instead, the last one found wins, and
        /// "None" is shown when there is none.
        /// </summary>
        private void DisplayRadioAudioFilesProgramTab(string[] AudioFiles)
        {            
            dgProgramAudioFileGridView.Rows.Clear();
            string audioConfigFileName = string.Empty;

            foreach (string plan in AudioFiles)
            {
                if (plan.ToUpper().Contains(".VAC"))
                {
                    audioConfigFileName = plan;
                    continue;
                }
                DataGridViewRow dgr = new DataGridViewRow();
                dgr.CreateCells(dgProgramAudioFileGridView);
                dgr.Cells[pgAudioFileColumn.Index].Value = plan;
                dgProgramAudioFileGridView.Rows.Add(dgr);
                // Each added row becomes current, so after the loop the current cell is the last
                // listed file.
                dgProgramAudioFileGridView.CurrentCell = dgr.Cells[pgAudioFileColumn.Index];
                dgProgramAudioFileGridView.BeginEdit(true);
            }
            // m_plansToExtract is reset to hold only that last file's name.
            m_plansToExtract.Clear();
            if (string.IsNullOrEmpty(audioConfigFileName))
            {
                tbProgramDiscoveredAudioConfig.Text = "None";                               
            }
            else
            {
                tbProgramDiscoveredAudioConfig.Text = audioConfigFileName;                
            }

            if (dgProgramAudioFileGridView.RowCount > 0)
            {
                m_plansToExtract.Add(dgProgramAudioFileGridView.CurrentCell.Value.ToString());
            }
            UpdateControls();
        }

        /// <summary>
        /// Fills the Manage grid. When a config extracted from this radio is on disk, each file it
        /// lists is marked with the check icon and "YES". A config entry "HELLO.ILBC" matches a row
        /// "hello", since the extension is stripped and case is ignored. Files not in the config,
        /// or every file when no config is on disk, get the blank icon and "NO".
        /// </summary>
        private void DisplayRadioAudioFilesManageTab(string[] AudioFiles)
        {
            dgManageAudioFileGridView.Rows.Clear();
            string audioConfigFileName = string.Empty;

            bool bAudioConfigFileExists = false;           
            Dictionary<string, string> fileNamesToBeExtracted = new Dictionary<string, string>();
            // The config name and temp path are set by serial discovery or by the USB
            // ExtractConfigFile completion; with an empty name no file is read.
            if (!string.IsNullOrEmpty(m_AudioConfigFileNameInRadio))
            {
                audioConfigFileName = m_AudioConfigFileNameInRadioPath + "\\" + m_AudioConfigFileNameInRadio;

                if (File.Exists(audioConfigFileName))
                {
                    fileNamesToBeExtracted = PrepareAudioFileListFromConfig(audioConfigFileName);                   
                    bAudioConfigFileExists = true;
                }                                
            }

            // Cleared because the variable is reused for the .VAC name found in the radio's
            // listing.
            audioConfigFileName = "";

            foreach (string plan in AudioFiles)
            {
                if (plan.ToUpper().Contains(".VAC"))
                {
                    audioConfigFileName = plan;
                    continue;
                }

                DataGridViewRow dgr = new DataGridViewRow();
                dgr.CreateCells(dgManageAudioFileGridView);
                dgr.Cells[AudioFilesColumn.Index].Value = plan;
                dgr.Cells[ExistsInConfig.Index].Value = m_iconBlank;
                dgr.Cells[HiddenConfigStatus.Index].Value = "NO";

                if (bAudioConfigFileExists)
                {
                    bool isAlreadyAdded = false;
                    foreach (var kvp in fileNamesToBeExtracted)
                    {
                        // The config stores file names with an extension, while the grid shows
                        // names without one.
                        string addedFileName = Path.GetFileNameWithoutExtension(kvp.Value);
                        if (plan.ToUpper().Equals(addedFileName.ToUpper()))
                        {
                            isAlreadyAdded = true;
                            break;
                        }
                    }
                    if (isAlreadyAdded)
                    {
                        dgr.Cells[ExistsInConfig.Index].Value = m_iconOK;
                        dgr.Cells[HiddenConfigStatus.Index].Value = "YES";
                    }
                }

                // As on the Program tab, the last added row ends as current and becomes the single
                // entry of m_plansToExtract.
                dgManageAudioFileGridView.Rows.Add(dgr);
                dgManageAudioFileGridView.CurrentCell = dgr.Cells[AudioFilesColumn.Index];
                dgManageAudioFileGridView.BeginEdit(true);
            }
            m_plansToExtract.Clear();
            if (string.IsNullOrEmpty(audioConfigFileName))
            {
                tbManageDiscoveredAudioConfig.Text = "None";
            }
            else
            {
                tbManageDiscoveredAudioConfig.Text = audioConfigFileName;
            }

            if (dgManageAudioFileGridView.RowCount > 0)
            {
                m_plansToExtract.Add(dgManageAudioFileGridView.CurrentCell.Value.ToString());
            }
            UpdateControls();
        }    

        /// <summary>
        /// Detaches itself while UpdateControls runs, then reattaches.
        /// </summary>
        private void dgManageAudioFileGridView_SelectionChanged(object sender, EventArgs e)
        {
            dgManageAudioFileGridView.SelectionChanged -= new EventHandler(dgManageAudioFileGridView_SelectionChanged);
            UpdateControls();
            dgManageAudioFileGridView.SelectionChanged += new EventHandler(dgManageAudioFileGridView_SelectionChanged);
        }

        #endregion UtilityMethods

        #region ProgrammingMethods

        /// <summary>
        /// Collects the checked Manage rows, resolves the output folder and fills the logger
        /// fields. USB extraction runs asynchronously and is logged in UIActionCompleted; serial
        /// extraction runs to completion here and is logged right after.
        /// </summary>
        private void btnDownloadAudioFiles_Click(object sender, EventArgs e)
        {
            m_plansToExtract.Clear();

            foreach (DataGridViewRow dr in dgManageAudioFileGridView.Rows)
            {
                // Convert.ToBoolean turns a null cell value into false, so rows whose checkbox was
                // never touched count as unchecked.
                if (Convert.ToBoolean(dr.Cells[chkBoxSelect.Name].Value))
                {
                    m_plansToExtract.Add(dr.Cells[AudioFilesColumn.Index].Value.ToString());                                       
                }
            }
           
            strAudioDataDirPath = CommonUtils.GetDefaultAudioDirectory();
            if (string.IsNullOrEmpty(strAudioDataDirPath))
            {
              strAudioDataDirPath = strDefaultDirPath;                 
            }

            m_evtLogger.LoggerData.Title = "Extracted Audio file(s) from radio.";
            m_evtLogger.LoggerData.Action = "Extract Audio files";
            m_evtLogger.LoggerData.TORLELINLicenseType = GetTORLELINLicenseIdWithType();
            if (m_bIsUSBConnected)
            {
                DownloadAudioFilesUnity();
            }
            else
            {                
                DownloadAudioFilesOMAP();
                m_evtLogger.WriteSYRELINDataToEventLog(EventLogEntryType.Information, (Category)1, (EventMessageIds)1073742082);
                m_evtLogger.LoggerData.ClearFields();
            }
        }

        /// <summary>
        /// Blanks the Success cell, filters the list through the overwrite prompt, and starts
        /// ExtractFiles on the radio's engine. The result arrives as the ExtractFiles case in
        /// UIActionCompleted.
        /// </summary>
        private void DownloadAudioFilesUnity()
        {
            m_successCell = GetSuccessCellForUpdate(GetCurrentRadioName());
            m_successCell.Value = m_iconBlank;

            CheckForDownloadFilesExistence();
            // Nothing is started when the user declined every file that was already on disk.
            if (m_plansToExtract.Count.Equals(0))
            {
                // User didn't select any of the already existing plans, so return.
                return;
            }
            
            RadioDetails ri = m_allRadios[GetCurrentRadioName()];
            VAProgrammingEngine engine = ri.Programmer.ProgEngine;
            BeginStatus(ri.Programmer.Status);
            EnableControls(false);
            if (engine.GetAssociatedTransport() is BluetoothTransport)
            {
                m_elapsedTime = new TimeSpan(0);
                m_timeMarker = System.DateTime.Now;
            }
            engine.ExtractFiles(m_plansToExtract.ToArray(), ri.isControlHead);
          }

          /// <summary>
          /// Rebuilds m_plansToExtract from a copy, keeping files not yet on disk and asking about
          /// files that are. While the last answer was Yes or No, each existing file prompts again:
          /// Yes keeps it, No drops it. Once OK or Cancel is returned, no more prompts appear and
          /// that answer applies to the rest, OK keeping and Cancel dropping. For example, with a,
          /// b and c on disk, Yes then OK extracts all three and asks only twice. Exceptions are
          /// swallowed, which can leave the list partly filled.
          /// </summary>
          private void CheckForDownloadFilesExistence()
          {
              try
              {

                  List<string> plansToCheck = new List<string>(m_plansToExtract);
                  string strAudioDataDir = CommonUtils.GetDefaultAudioDirectory();
                  if (string.IsNullOrEmpty(strAudioDataDir))
                  {
                      strAudioDataDir = strDefaultDirPath;
                  }

                  ReplaceAudioFilesConfirmDialog replAudioDialog = new ReplaceAudioFilesConfirmDialog(MSGBOX_MG_WINDOW_NAME, strAudioDataDir);
                  System.Windows.Forms.DialogResult selection = DialogResult.Yes;
                  string tempFile = "";
                  string displayFile;
                  m_plansToExtract.Clear();
                  foreach (string plan in plansToCheck)
                  {
                      displayFile = plan;
                      // Audio names are stored without an extension, so ".ILBC" is appended to
                      // find the file on disk; .VAC names are used as they are.
                      if (!plan.ToUpper().Contains(".VAC"))
                      {
                          displayFile = plan + ".ILBC";
                      }
                     
                      tempFile = strAudioDataDir + "\\" + displayFile;

                      if (File.Exists(tempFile))
                      {
                          if ((selection.Equals(DialogResult.Yes)) || (selection.Equals(DialogResult.No)))
                          {
                              selection = replAudioDialog.showMessage(displayFile);
                          }

                          if ((selection.Equals(DialogResult.Yes)) || (selection.Equals(DialogResult.OK)))
                          {
                              m_plansToExtract.Add(plan);
                          }
                      }
                      else
                      {
                          m_plansToExtract.Add(plan);
                      }

                      if (m_plansToExtract.Count != 0)
                      {
                          // The logger now holds this same list instance, so later changes to
                          // m_plansToExtract show in the log entry.
                          m_evtLogger.LoggerData.ActionParameters = m_plansToExtract;
                      }
                  }
              }
              catch (Exception)
              {
              }            
          }

          /// <summary>
          /// Serial extraction that reports through message boxes. It reads each listed file into
          /// the output folder, marks the row failed for each failure, and shows success only when
          /// nothing failed and no config save is in progress. When the connection fails to
          /// initialize, it closes the connection and returns without a message.
          /// </summary>
          private void ExtractAudioConfigFileOMAP()
          {
              try
              {
                  RadioCommands omapRadioCmds = new RadioCommands();
                  int PortNum = omapRadioCmds.InitializeConnection();
                  if (PortNum == (int)RadioIOManagedWrapper.RadioState.Success)
                  {
                      m_bChkProgMode = false;
                      m_evtLogger.LoggerData.RadioConnectionStatus = "Success";
                      btnDownloadAudioFiles.Enabled = false;
                      this.Cursor = Cursors.WaitCursor;
                      string audioFilePath = "";
                      bool isExtractFailed = false;
                      foreach (string plan in m_plansToExtract)
                      {
                          audioFilePath = strAudioDataDirPath + "\\";
                          if (plan.ToUpper().Contains(".VAC"))
                         {
                             audioFilePath = audioFilePath + plan;
                         }
                          else
                         {
                            audioFilePath = audioFilePath + plan + ".ILBC";
                         }
                          
                          // CODE_READ takes the full destination path; the file name part is the
                          // name on the radio.
                          if (!omapRadioCmds.ProcessCommand(CommandModes.CODE_READ, audioFilePath))
                          {
                              MessageBox.Show("Failed to Extract Audio File(s) " + plan.ToString(), MSGBOX_MG_WINDOW_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                              UpdateOMAPStatus(OMAPActionResult.Failure);
                              isExtractFailed = true;
                          }
                      }

                      // The success message is skipped when extraction is part of saving the
                      // config, and the success message and mark when a file failed.
                      if (!m_bIsDownloadClicked && !isExtractFailed)
                      {
                         string informationalText = "Audio File(s) successfully extracted at\n" + strAudioDataDirPath;
                         MessageBox.Show(informationalText, MSGBOX_MG_WINDOW_NAME, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                      }
                      if (!isExtractFailed)
                      {
                        UpdateOMAPStatus(OMAPActionResult.Success);
                        m_evtLogger.LoggerData.Result = "Completed";
                      }
                  }
                  else
                  {
                      omapRadioCmds.CloseConnection();
                      this.Cursor = Cursors.Default;
                      return;
                  }
                  omapRadioCmds.CloseConnection();
                  btnExtractSaveConfig.Enabled = true;
                  this.Cursor = Cursors.Default;
              }
              catch (Exception)
              {
                  btnDownloadAudioFiles.Enabled = true;
                  btnExtractSaveConfig.Enabled = true;
                  this.Cursor = Cursors.Default;
                  UpdateOMAPStatus(OMAPActionResult.Failure);
              }
          }

          /// <summary>
          /// Serial extraction behind the progress window. It connects, refreshes the row's serial
          /// number and firmware, writes each selected file into the output folder, closes the
          /// connection, and resets the radio out of program mode. The overwrite prompt follows the
          /// same rules as CheckForDownloadFilesExistence, except that both No and Cancel skip the
          /// file here.
          /// </summary>
          private void DownloadAudioFilesOMAP()
          {
              try
              {
                  btnDownloadAudioFiles.Enabled = false;
                  btnExtractSaveConfig.Enabled = false;
                  btnDeleteAudioFile.Enabled = false;
                  bool isPgmModeExited = false;
                  bool isExtractFailed = false;
                  ReplaceAudioFilesConfirmDialog replAudioDialog = new ReplaceAudioFilesConfirmDialog(MSGBOX_MG_WINDOW_NAME, strAudioDataDirPath);
                  Cursor = Cursors.WaitCursor;

                  BeginStatus(m_OMAP_Progress);
                  m_OMAP_Progress.ProgressBarForOMAP("Initializing to Extract...");

                  // The return value is unused, but the call sets
                  // m_SelectedDeviceDataGridRowIndex, which UpdateOMAPRadioDetails and
                  // UpdateOMAPStatus write into.
                  string portName = getPortNameFromSelection();

                  RadioCommands omapRadioCmds = new RadioCommands();
                  int PortNum = omapRadioCmds.InitializeConnection();
                  if (PortNum == (int)RadioIOManagedWrapper.RadioState.Success)
                  {
                      m_bChkProgMode = false;
                      m_evtLogger.LoggerData.RadioConnectionStatus = "Success";
                      // GetRadioDetails returns a ';'-separated string of serial number, firmware
                      // version and radio type.
                      UpdateOMAPRadioDetails(omapRadioCmds.GetRadioDetails());

                      string audioFilePath = "";
                      System.Windows.Forms.DialogResult selection = DialogResult.Yes;
                      foreach (string plan in m_plansToExtract)
                      {
                          audioFilePath = strAudioDataDirPath + "\\";
                          if (plan.ToUpper().Contains(".VAC"))
                          {
                              audioFilePath = audioFilePath + plan;
                          }
                          else
                          {
                              audioFilePath = audioFilePath + plan + ".ILBC";
                          }
                          // Bare file name, used in the prompt and the progress text.
                          string fileName = GetFileNameForOMAP(audioFilePath);
                         
                          if (File.Exists(audioFilePath))
                          {
                              if ((selection.Equals(DialogResult.Yes)) || (selection.Equals(DialogResult.No)))
                              {
                                  selection = replAudioDialog.showMessage(fileName);
                              }

                              if ((selection.Equals(DialogResult.No)) || (selection.Equals(DialogResult.Cancel)))
                              {
                                  continue;
                              }
                          }
                          // Only files actually attempted are added to the log parameters; skipped
                          // ones are not.
                          m_evtLogger.LoggerData.ActionParameters.Add(plan);
                          string strExtracting = "Preparing " + fileName + " for Extraction";
                          m_OMAP_Progress.ProgressBarForOMAP(strExtracting);

                          string strExtract = "Extracting " + fileName;
                          m_OMAP_Progress.ProgressBarForOMAP(strExtract);

                          // After a failure the loop goes on with the remaining files, and the
                          // failure mark stays.
                          if (!omapRadioCmds.ProcessCommand(CommandModes.CODE_READ, audioFilePath))
                          {
                              m_statusForm.MessageText = "Failed to Extract Audio File(s)" + plan.ToString();
                              m_statusForm.ShowDialog(this);
                              UpdateOMAPStatus(OMAPActionResult.Failure);
                              isExtractFailed = true;
                          }
                          
                      }

                      // The success message and mark are given only when every file was extracted.
                      if(!m_bIsDownloadClicked && !isExtractFailed)
                      {
                         isPgmModeExited = true;
                      }
                      if (!isExtractFailed)
                      {
                          UpdateOMAPStatus(OMAPActionResult.Success);
                      }
                  }
                  else
                  {
                      // Failing to open the connection ends the operation with a modal message.
                      // The row mark is left unchanged.
                      m_statusForm.MessageText = "Could not initialize radio. Make sure radio is in programming mode, and the programming box or cable is connected to the correct port.";
                      omapRadioCmds.CloseConnection();
                      m_statusForm.ShowDialog(this);
                      ProcessProgrammingDone(m_OMAP_Progress);                      
                      Cursor = Cursors.Default;
                      return;
                  }
                 
                  omapRadioCmds.CloseConnection();

                  // The flag was cleared on connect, so the reset runs after every connected
                  // extraction. It waits 1.5 seconds before ResetOMAPRadioFromProgramMode opens
                  // its own connection.
                  if (!m_bChkProgMode)
                  {
                      m_OMAP_Progress.ProgressBarForOMAP("Exiting from program mode...");
                      Thread.Sleep(1500); 
                      ResetOMAPRadioFromProgramMode();
                  }

                  // Here isPgmModeExited only records that the success message is due.
                  if (isPgmModeExited)
                  {
                      string informationalText = "Audio File(s) successfully extracted at\n " + strAudioDataDirPath;
                      m_statusForm.MessageText = informationalText;
                      m_statusForm.Informational = true;
                      m_statusForm.ShowDialog(this);
                  }
                  
                  ProcessProgrammingDone(m_OMAP_Progress);
                  UpdateControls();
                  Cursor = Cursors.Default;
              }
              catch (Exception ex)
              {
                  UpdateControls();
                  Cursor = Cursors.Default;
                  m_statusForm.MessageText = ex.Message;
                  m_statusForm.ShowDialog(this);
                  UpdateOMAPStatus(OMAPActionResult.Failure);
              }
          }

          /// <summary>
          /// Builds everything sent to the radio in a new temp folder. It writes a .VAC with the
          /// same file name as the browsed config, whose body is one "index#name;" pair per entry,
          /// for example "1#A;2#B;", preceded by a CRC of that text, then generates the .ILBC files
          /// from the data embedded in the browsed config. Exceptions are swallowed, so
          /// strTempFolder can point at a partly filled folder.
          /// </summary>
          private void CreateAudioConfigMapAndAudioFiles()
          {
              try
              {
                  string fileNameToSend = "";
                  strTempFolder = VoiceAnnunciationUtilities.CommonUtils.CreateTempFolder();

                  // Create Configuration map file with extension .VAC
                  string configMapFileName = strTempFolder + "\\" + System.IO.Path.GetFileName(tbAudioConfigFile.Text);
                  string strStreamForCRC = "";
                  for (int i = 0; i < m_ListVoiceData.Count; i++)
                  {
                      strStreamForCRC += m_ListVoiceData[i].Index + "#" + m_ListVoiceData[i].Name + ";";
                  }
                  VoiceAnnunciationUtilities.CommonUtils.WriteConfigStreamData(configMapFileName, VoiceAnnunciationUtilities.CommonUtils.GenerateCRC(strStreamForCRC), strStreamForCRC);
                  // Added before any audio file, so the config is the first file sent.
                  m_programmedAudioFiles.Add(configMapFileName);

                  // Add info to log
                  fileNameToSend = "[AUDIO CONFIG]:" + Path.GetFileName(configMapFileName.ToUpper());
                  m_evtLogger.LoggerData.ActionParameters.Add(fileNameToSend);

                  // Create Audio files *.ILBC from config file (*.VAC)                  
                  CommonUtils.CreateAudioFileFromConfigFile(m_strConfigFile, strTempFolder, m_ListVoiceData);
              }
              catch (Exception)
              {
              }
          }

          /// <summary>
          /// Decides which checked Program rows fit. The size of the browsed config file on disk is
          /// subtracted first, then each checked file is accepted only when the remaining space is
          /// strictly greater than its size. For example, 1000 less a config of 100 leaves 900;
          /// files of 500, 400 and 300 give 500 accepted (400 left), 400 rejected since 400 is not
          /// greater than 400, and 300 accepted (100 left). A later, smaller file can still fit
          /// after a larger one was rejected.
          /// </summary>
          private void UpdateAudioFilesListToProgram()
          {
              long fileSize = 0;
              long configFileSize = 0;
              string tempFileName = "";
              m_bFlashSizeisFull = false;
              m_strFileNamesNotProgrammed = "";

              if (m_ListVoiceData.Count > 0)
              {
                  //populate configuration map file
                  if (tbAudioConfigFile.Text!=null)
                  {
                      // tbAudioConfigFile holds the browsed path, not the temp copy, which has the
                      // same content.
                      configFileSize = getAudioConfigFileSize(tbAudioConfigFile.Text);
                  }
                  m_availbleFlashSizeToProgram = (m_availbleFlashSizeToProgram - configFileSize);

                  // Calculate audio files Size
                  foreach (DataGridViewRow dr in DiscoveredAudioListGrid.Rows)
                  {
                      fileSize = 0;
                      if (Convert.ToBoolean(dr.Cells[ProgramChkBoxSelect.Name].Value))
                      {
                          // based on index, file name will populate
                          tempFileName = strTempFolder + "\\" + dr.Cells[3].Value.ToString() + ".ILBC";

                          FileInfo finfo = new FileInfo(tempFileName);
                          // A missing file counts as size 0, so it is accepted whenever any space
                          // remains.
                          if (finfo.Exists)
                          {
                              fileSize = finfo.Length;
                          }
                          if (m_availbleFlashSizeToProgram > fileSize)
                          {
                              m_programmedAudioFiles.Add(tempFileName);
                              m_evtLogger.LoggerData.ActionParameters.Add(System.IO.Path.GetFileName(tempFileName));
                              m_availbleFlashSizeToProgram = (m_availbleFlashSizeToProgram - fileSize);
                          }
                          else
                          {
                              m_strFileNamesNotProgrammed = m_strFileNamesNotProgrammed + "  " + System.IO.Path.GetFileName(tempFileName);
                              m_bFlashSizeisFull = true;
                          }
                     }
                  }
              }
          }

          /// <summary>
          /// Returns 0 when the file does not exist.
          /// </summary>
          private long getAudioConfigFileSize(string audioConfigFileName)
          {
              long configFileSize = 0;
              FileInfo finfo = new FileInfo(audioConfigFileName);
              if (finfo.Exists)
              {
                  configFileSize = finfo.Length;                
              }
              return configFileSize;
          }

          /// <summary>
          /// Clears the send list and the log parameters, then builds the temp files; this must
          /// come first because it sets strTempFolder and puts the config at the head of
          /// m_programmedAudioFiles. USB radios filter by the flash space from the last GetInfo and
          /// send asynchronously, with cleanup in the completion. Serial radios query the flash,
          /// write and clean up before this handler returns.
          /// </summary>
          private void btnProgram_Click(object sender, EventArgs e)
          {
              m_programmedAudioFiles.Clear();
              btnProgram.Enabled = false;
              
              Cursor = Cursors.WaitCursor;

              m_evtLogger.LoggerData.Title = "Programmed Audio file(s) to radio";
              m_evtLogger.LoggerData.Action = "Program Audio files";
              m_evtLogger.LoggerData.TORLELINLicenseType = GetTORLELINLicenseIdWithType();
              m_evtLogger.LoggerData.ActionParameters.Clear();


              try
              {
                  CreateAudioConfigMapAndAudioFiles();
                  if (m_bIsUSBConnected)
                  {
                      UpdateAudioFilesListToProgram();
                      ProgramAudioFilesUnity();
                  }
                  else
                  {
                      ProgramAudioFilesOMAP();
                      // ProgramAudioFilesOMAP used this list to remove the old config, so it is
                      // emptied afterwards.
                      m_plansToDelete.Clear();
                      m_evtLogger.WriteSYRELINDataToEventLog(EventLogEntryType.Information, (Category)1, (EventMessageIds)1073742082);
                      m_evtLogger.LoggerData.ClearFields();
                      if (!string.IsNullOrEmpty(strTempFolder))
                      {
                          VoiceAnnunciationUtilities.CommonUtils.DeleteFolderWithFiles(strTempFolder);
                      }
                  }

                  this.Cursor = Cursors.Default;
                  btnProgram.Enabled = true;
                  btnProgramClearAll.Enabled = (this.iProgramAudioFilesSelectedCount > 0);
              }
              catch (Exception)
              {
                  btnProgram.Enabled = true;
                  this.Cursor = Cursors.Default;
              }
          }

          /// <summary>
          /// Blanks the row's mark when the row is found, binds the engine to the radio's
          /// transport, and starts SendFiles. When nothing fitted, no completion will arrive, so
          /// the status form is hidden and the controls are re-enabled here.
          /// </summary>
          private void ProgramAudioFilesUnity()
          {
              try
              {
                  m_successCell = GetSuccessCellForUpdate(GetCurrentRadioName());
                  if (m_successCell != null)
                  {
                      m_successCell.Value = m_iconBlank;
                  }
                  RadioDetails ri = m_allRadios[GetCurrentRadioName()];
                  VAProgrammingEngine engine = ri.Programmer.ProgEngine;
                  engine.SetFillTransportToActOn(ri.Transport);
                  BeginStatus(ri.Programmer.Status);
                  EnableControls(false);
                  // The config path is always present after CreateAudioConfigMapAndAudioFiles
                  // succeeds, so this count is normally at least 1.
                  if (m_programmedAudioFiles.Count > 0)
                  {
                    engine.SendFiles(m_programmedAudioFiles.ToArray(), ri.isControlHead);
                  }
                  else
                  {
                      EndStatus(ri.Programmer.Status);
                      EnableControls(true);
                  }
              }
              catch (Exception)
              {
                  Console.WriteLine("Error");
              }
          }

          /// <summary>
          /// Serial programming of the files in m_ProgrammedAudioFiles order after the available
          /// flash space has been read. It then closes the connection, removes the radio's old
          /// config when its name differs from the new one, and re-runs discovery to refresh the
          /// lists.
          /// </summary>
          private void ProgramAudioFilesOMAP()
          {
              try
              {
                  this.Cursor = Cursors.WaitCursor;
                  // Starts at 0 so that, when CODE_READ_FLASH fails, the space stays 0, the
                  // subtraction for the config goes negative, and every selected audio file is
                  // reported as not programmed.
                  m_availbleFlashSizeToProgram = 0;
                  bool isPgmModeExited = false;
                  bool isWriteFailed = false;

                  if (m_ListVoiceData.Count > 0)
                  {
                      BeginStatus(m_OMAP_Progress);
                      m_OMAP_Progress.ProgressBarForOMAP("Initializing...");

                      RadioCommands omapRadioCmds = new RadioCommands();
                      int PortNum = omapRadioCmds.InitializeConnection();
                      if (PortNum == (int)RadioIOManagedWrapper.RadioState.Success)
                      {
                          m_bChkProgMode = false;
                          m_evtLogger.LoggerData.RadioConnectionStatus = "Success";
                          UInt32 fSize = omapRadioCmds.GetFlashSize();
                          if (fSize > VA_SUPPORT_FLASH_SIZE)
                          {
                              m_availbleFlashSizeToProgram = 0;

                              if (omapRadioCmds.ProcessCommand(CommandModes.CODE_READ_FLASH, ""))
                              {
                                  m_availbleFlashSizeToProgram = omapRadioCmds.GetAvailableFlashSize();
                              }

                              // The file list is computed only here, once the actual free space is
                              // known.
                              UpdateAudioFilesListToProgram();
                              foreach (string plan in m_programmedAudioFiles)
                              {
                                  string fileName = GetFileNameForOMAP(plan);
                                  string strInstalling = "Installing " + fileName;
                                  m_OMAP_Progress.ProgressBarForOMAP(strInstalling);
                                  // The first failed write marks the row failed, and later
                                  // successes no longer change that mark.
                                  if (!omapRadioCmds.ProcessCommand(CommandModes.CODE_WRITE, plan))
                                  {
                                      isWriteFailed = true;
                                      UpdateOMAPStatus(OMAPActionResult.Failure);
                                      m_statusForm.MessageText = "Failed to Write Audio File(s)" + plan.ToString();
                                      m_statusForm.ShowDialog(this);
                                  }
                                  else if (!isWriteFailed)
                                  {
                                      UpdateOMAPStatus(OMAPActionResult.Success);
                                  }
                              }
                          }
                          else
                          { 
                              // A radio at or below the flash threshold gets this message, no
                              // files are written, and the discovery refresh below is skipped.
                              m_statusForm.MessageText = "Radio doesn't support Voice Annunciation feature";
                              m_statusForm.ShowDialog(this);
                              isPgmModeExited = true;
                          }
                      }
                      else
                      {
                          m_statusForm.MessageText = "Could not initialize radio. Make sure radio is in programming mode, and the programming box or cable is connected to the correct port.";
                          omapRadioCmds.CloseConnection();                         
                          m_statusForm.ShowDialog(this);
                          UpdateOMAPStatus(OMAPActionResult.Failure);
                          ProcessProgrammingDone(m_OMAP_Progress);
                          this.Cursor = Cursors.Default;
                          return;
                      }

                      omapRadioCmds.CloseConnection();
                      ProcessProgrammingDone(m_OMAP_Progress);
                      // The remaining entry is the old config found by the last discovery. For
                      // example, with OLD.VAC on the radio and NEW.VAC written, OLD.VAC is
                      // removed; when both are named CFG.VAC, nothing is removed.
                      m_plansToDelete.Remove(System.IO.Path.GetFileName(tbAudioConfigFile.Text));
                      if (m_plansToDelete.Count > 0)
                      {
                          // DeleteAudioFilesOMAP refreshes the list itself, and the refresh below
                          // runs again afterwards.
                          DeleteAudioFilesOMAP(1);
                          // The removal marks the row with its own result, so a failed write is
                          // marked again.
                          if (isWriteFailed)
                          {
                              UpdateOMAPStatus(OMAPActionResult.Failure);
                          }
                      }
                      if (!isPgmModeExited)
                      {
                          OMAPGetAudioFileList("Updating...");
                      }

                      // Success is told only when the radio takes voice prompts and every
                      // selected file was written.
                      if (!isPgmModeExited && !isWriteFailed && !m_bFlashSizeisFull)
                      {
                          m_statusForm.MessageText = "Installed Audio File(s) sucessfully.";
                          m_statusForm.Informational = true;
                          m_statusForm.ShowDialog(this);
                      }
                      this.Cursor = Cursors.Default;
                  }

                  // The FULL message is shown after any success notice and names every file that
                  // did not fit.
                  if (m_bFlashSizeisFull)
                  {
                      string informationalText = "Flash size is FULL!  Following Audio File(s) are not programmed.\n" + this.m_strFileNamesNotProgrammed;
                      m_statusForm.MessageText = informationalText;
                      m_statusForm.ShowDialog(this);
                  }
              }
              catch (Exception)
              {
                  UpdateOMAPStatus(OMAPActionResult.Failure);
              }
          }

          /// <summary>
          /// Returns the part after the last backslash, so "dir\x.ILBC" gives "x.ILBC"; a string
          /// without a backslash is returned whole.
          /// </summary>
          private string GetFileNameForOMAP(string file)
          {
              string part = file;
              string[] strList = part.Split('\\');
              string last = strList.Last();
              string name = last.ToString();
              return name;
          }

          /// <summary>
          /// Writes the icon into the row chosen by the last getPortNameFromSelection and sets the
          /// logger result. Each call overwrites the previous mark, so the last call in an
          /// operation decides what the row shows.
          /// </summary>
          private void UpdateOMAPStatus(OMAPActionResult action)
          {
              DataGridViewRow dgr = DevicesDataGrid.Rows[m_SelectedDeviceDataGridRowIndex];
              switch (action)
              {
                  case OMAPActionResult.Success:
                      dgr.Cells[SuccessColumn.Index].Value = m_iconOK;
                      m_evtLogger.LoggerData.Result = "Completed";
                  break;
                  case OMAPActionResult.Failure:
                      dgr.Cells[SuccessColumn.Index].Value = m_iconFail;
                      m_evtLogger.LoggerData.Result = "Not Completed";
                  break;
              }

              DevicesDataGrid.BeginEdit(true);
          }       
     
          /// <summary>
          /// Opens a fresh connection and asks the radio to jump to its application code. Success
          /// sets m_bChkProgMode; failure warns the user to cycle power. The connection is closed
          /// in every case, and an initialization failure passes silently.
          /// </summary>
          private void ResetOMAPRadioFromProgramMode()
          {
              RadioCommands omapRadioCmds = new RadioCommands();
              int PortNum = omapRadioCmds.InitializeConnection();
              if (PortNum == (int)RadioIOManagedWrapper.RadioState.Success)
              {
                  m_evtLogger.LoggerData.RadioConnectionStatus = "Success";
                  //final jump to AC
                  if (!omapRadioCmds.JumpToApplicationCode())
                  {
                      MessageBox.Show("Could not return the radio to operational mode. Please cycle power to the radio", MSGBOX_MG_WINDOW_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                  }
                  else
                  {
                      m_bChkProgMode = true;
                  }
              }
              omapRadioCmds.CloseConnection();
          }

          #endregion ProgrammingMethods

          #region EventCallbackMethods

          /// <summary>
          /// The engine may raise this on another thread. Invoke runs UIActionCompleted on the UI
          /// thread and blocks the caller until it returns, including any modal dialog it shows.
          /// </summary>
          private void m_programmingEngine_ActionCompleted(object sender, VAProgrammingEngine.ActionType action, VAProgrammingEngine.ActionResult result)
          {
              Invoke(d_UIActionCompleted, new object[] { sender, action, result });
          }

          /// <summary>
          /// Finds the radio through RadioOnWhichToOperate, which UIRadioInfoReceived set on the
          /// engine, and handles each success or failure case. Any exception hides the first
          /// non-modal status form and re-enables the controls.
          /// </summary>
          public void UIActionCompleted(object sender, VAProgrammingEngine.ActionType action, VAProgrammingEngine.ActionResult result)
          {
              VAProgrammingEngine pe = (VAProgrammingEngine)sender;
              string radioNameId = pe.RadioOnWhichToOperate;
              try
              {
                  RadioDetails ri = m_allRadios[radioNameId];
                  m_successCell = GetSuccessCellForUpdate(radioNameId);

                  if (result == VAProgrammingEngine.ActionResult.Success)
                  {
                      switch (action)
                      {
                          case VAProgrammingEngine.ActionType.ExtractFiles:
                              m_evtLogger.LoggerData.Title = "Extracted Audio file(s) from radio.";
                              m_evtLogger.LoggerData.Action = "Extract Audio files";

                              ProcessProgrammingDone(ri.Programmer.Status);
                              ri.Programmer.Status.Informational = true;
                              // For a config save, the .VAC just extracted to the output folder is
                              // rebuilt with the audio data embedded, instead of showing the plain
                              // message.
                              if (m_bExtactSaveConfigFlag)
                              {
                                  m_AudioConfigFileNameInRadio = pe.AudioConfigFileNameInRadio;
                                  ExtractAndSaveAudioConfigFiles(strAudioDataDirPath + "\\" + m_AudioConfigFileNameInRadio);
                                  m_bExtactSaveConfigFlag = false;
                              }
                              else
                              {
                                  ri.Programmer.Status.MessageText = "Audio File(s) successfully extracted at " + strAudioDataDirPath;
                                  ri.Programmer.Status.ShowDialog(this);
                              }
                              m_successCell.Value = m_iconOK;
                              m_evtLogger.LoggerData.Result = "Completed";
                              m_evtLogger.WriteSYRELINDataToEventLog(EventLogEntryType.Information, (Category)1, (EventMessageIds)1073742082);
                              break;
                          case VAProgrammingEngine.ActionType.ExtractConfigFile:
                              m_evtLogger.LoggerData.Title = "Extracted Config File";
                              m_evtLogger.LoggerData.Action = "Extract Config File";

                              // The config name and its temp path come from the engine, and
                              // DisplayRadioAudioFilesManageTab reads that file to mark the files
                              // it lists.
                              m_AudioConfigFileNameInRadio = pe.AudioConfigFileNameInRadio;
                              m_AudioConfigFileNameInRadioPath = pe.AudioConfigFileNameInRadioPath;

                              ProcessProgrammingDone(ri.Programmer.Status);
                              ri.Programmer.Status.Informational = true;
                              m_successCell.Value = m_iconOK;

                              for (int iDGVRowIndex = 0; iDGVRowIndex < DevicesDataGrid.Rows.Count; iDGVRowIndex++)
                              {
                                  // radioNameId stays the serial number of the radio operated on,
                                  // and that radio's files are displayed.
                                  if ((string)DevicesDataGrid.Rows[iDGVRowIndex].Cells[3].Value == pe.RadioOnWhichToOperate)
                                      radioNameId = (string)DevicesDataGrid.Rows[iDGVRowIndex].Cells[3].Value;
                              }

                              RadioDetails currentRadio = m_allRadios[radioNameId];
                              DisplayRadioAudioFilesManageTab(currentRadio.AudioFilesList);
                              // The temp copy is deleted only after the display has read it.
                              if (!string.IsNullOrEmpty(m_AudioConfigFileNameInRadioPath))
                              {
                                  VoiceAnnunciationUtilities.CommonUtils.DeleteFolderWithFiles(m_AudioConfigFileNameInRadioPath);
                              }
                              
                              ProcessProgrammingDone(ri.Programmer.Status);
                              ri.Programmer.Status.Informational = true;
                              m_successCell.Value = m_iconOK;
                              m_evtLogger.LoggerData.Result = "Completed";
                              m_evtLogger.WriteSYRELINDataToEventLog(EventLogEntryType.Information, (Category)1, (EventMessageIds)1073742082);                              
                              break;
                          case VAProgrammingEngine.ActionType.GetInfo:
                              m_evtLogger.LoggerData.Title = "Updated Audio files information";
                              m_evtLogger.LoggerData.Action = "Discover Audio files";
                              // The engine's free space replaces the stored figure, and
                              // UpdateAudioFilesListToProgram later subtracts from it.
                              m_availbleFlashSizeToProgram = pe.AvailableFlashSizeToProgram;
                              // A discovery GetInfo closes the main status form. Any other GetInfo
                              // lets ProcessNewRadioState decide whether the radio's own status
                              // form closes.
                              if (m_initialGetInfo)
                              {
                                  ProcessProgrammingDone();
                                  m_initialGetInfo = false;
                              }
                              else
                              {
                                  if (ProcessNewRadioState())
                                  {
                                      ProcessProgrammingDone(ri.Programmer.Status);
                                  }
                              }

                              if(ProgramAudio.SelectedIndex == 1)
                              {
                                  // Any text other than "NONE" in any letter case, empty text
                                  // included, chains GetConfigFileInfo, whose completion returns
                                  // here as ExtractConfigFile.
                                  if (tbManageDiscoveredAudioConfig.Text.ToUpper() != "NONE")
                                  {
                                      BeginStatus(ri.Programmer.Status);
                                      pe.GetConfigFileInfo();
                                  }
                              }

                              m_evtLogger.LoggerData.Result = "Completed";
                              m_evtLogger.WriteSYRELINDataToEventLog(EventLogEntryType.Information, (Category)1, (EventMessageIds)1073742082);
                              break;
                          case VAProgrammingEngine.ActionType.SendFiles:
                              // Files left out for lack of space are reported before the status
                              // form is hidden.
                              if (m_bFlashSizeisFull)
                              {
                                  ProcessProgrammingDone(ri.Programmer.Status);
                                  string informationalText = "Flash size is FULL!  Following Audio File(s) are not programmed.\r\n" + this.m_strFileNamesNotProgrammed;
                                  ri.Programmer.Status.MessageText = informationalText;
                                  ri.Programmer.Status.Informational = true;
                                  ri.Programmer.Status.ShowDialog(this);
                              }
                              EndStatus(ri.Programmer.Status);
                              // Removes old .VAC files whose names differ from the new config, or
                              // requests GetRadioInfo when there are none, so either path ends
                              // with a refreshed listing.
                              DeleteAudioConfigFileUnity();
                              if (!string.IsNullOrEmpty(strTempFolder))
                              {
                                  VoiceAnnunciationUtilities.CommonUtils.DeleteFolderWithFiles(strTempFolder);
                              }
                              m_evtLogger.LoggerData.Result = "Completed";
                              m_evtLogger.WriteSYRELINDataToEventLog(EventLogEntryType.Information, (Category)1, (EventMessageIds)1073742082);
                              break;
                          case VAProgrammingEngine.ActionType.RemoveFiles:
                              bool isbt = m_allRadios[radioNameId].Transport is USBTransport;                              
                              // Controls are re-enabled only when the radio uses a USBTransport;
                              // the status form is hidden either way.
                              ProcessProgrammingDone(ri.Programmer.Status, isbt);                              
                              EndStatus(ri.Programmer.Status);                              
                              // Get audio files to update the radio information after removal.
                              pe.GetRadioInfo();
                              m_successCell.Value = m_iconOK;
                              m_evtLogger.LoggerData.Result = "Completed";
                              m_evtLogger.WriteSYRELINDataToEventLog(EventLogEntryType.Information, (Category)1, (EventMessageIds)1073742082);
                              break;
                      }
                  }
                  else if (result == VAProgrammingEngine.ActionResult.Failure)
                  {
                      // Every failure hides the status form, re-enables refresh, marks the row
                      // failed, logs "Not Completed" and removes any temp folder before picking
                      // the message.
                      ProcessProgrammingDone(ri.Programmer.Status);
                      bool doLoadOntoGrid = false;
                      EndStatus(ri.Programmer.Status);
                      btnRefreshRadioInfo.Enabled = true;
                      m_successCell.Value = m_iconFail;
                      m_evtLogger.LoggerData.Result = "Not Completed";
                      m_evtLogger.WriteSYRELINDataToEventLog(EventLogEntryType.Information, (Category)1, (EventMessageIds)1073742082);
                      if (!string.IsNullOrEmpty(strTempFolder))
                      {
                          VoiceAnnunciationUtilities.CommonUtils.DeleteFolderWithFiles(strTempFolder);
                      }
                      if ((action == VAProgrammingEngine.ActionType.GetInfo) && (m_initialGetInfo))
                      {
                          if (pe.GetAssociatedTransport() is USBTransport)
                          {
                              ri.Programmer.Status.MessageText = "Action failed. A radio was detected over USB, but could not be configured.";
                              int pnpResult = 0;
                              // After a failed first GetInfo over USB, PnP notification for the
                              // device class is switched off and the transport is unconfigured.
                              m_USBInterface.DisablePnPNotification(VA_USB_GUID, out pnpResult);
                              ((USBTransport)(pe.GetAssociatedTransport())).Unconfigure();
                          }
                          else
                          {
                              ri.Programmer.Status.MessageText = "Action failed.";
                          }
                      }
                      else
                      {
                          ri.Programmer.Status.MessageText = "Action failed.";
                      }
                      ri.Programmer.Status.ShowDialog(this);

                      if (doLoadOntoGrid)
                      {
                          if (DevicesDataGrid.Rows.Count > 0)
                          {
                              radiosDataGrid_SelectionChanged(this, new EventArgs());
                          }
                      }                      
                  }
                  // Recorded for the next GetInfo completion, which runs ProcessNewRadioState.
                  m_lastActionCompleted = action;
              }
              catch (Exception)
              {
                  CloseAnyStatusDialogPresent();
                  EnableControls(true);
              }
          }

          /// <summary>
          /// ProcessProgrammingDone and its overloads default to the main status form and to
          /// re-enabling controls.
          /// </summary>
          private void ProcessProgrammingDone()
          {
              ProcessProgrammingDone(m_statusForm);
          }

          private void ProcessProgrammingDone(StatusForm frm)
          {
              ProcessProgrammingDone(frm, true);
          }

          /// <summary>
          /// The form is hidden before EnableControls runs, because EnableControls(true) does
          /// nothing while a status form is visible.
          /// </summary>
          private void ProcessProgrammingDone(StatusForm frm, bool enableControls)
          {
              EndStatus(frm);

              if (m_abortInProgress)
              {
                  m_abortInProgress = false;
                  m_statusForm.MessageText = "Action aborted. NOTE: Action may have completed after abort was pressed, if the action was already committed.";
                  m_statusForm.ShowDialog(this);
              }
              if (enableControls)
              {
                  EnableControls(true);
              }
          }

          /// <summary>
          /// Returns whether the caller should close the radio's status form. After a send it
          /// records each programmed entry's unit id against the radio, inserting or overwriting by
          /// name, and refreshes the Program tab. After a removal it drops unit ids for names no
          /// longer in the radio's listing.
          /// </summary>
          public bool ProcessNewRadioState()
          {
              bool doReactivate = true;
              RadioDetails ri = m_allRadios[GetCurrentRadioName()];
              switch (m_lastActionCompleted)
              {
                  case VAProgrammingEngine.ActionType.SendFiles:
                      List<AudioFileProgramInfo> list = GetCurrentProgrammingList();
                      foreach (AudioFileProgramInfo mpi in list)
                      {
                          if (!m_abortInProgress)
                          {
                              string unitId = string.Empty;
                              if (mpi.UnitID == -1)
                              {
                                  unitId = "-1";
                              }
                              else
                              {
                                  unitId = mpi.UnitID.ToString();
                              }
                              if(ri.UnitIds.Keys.Contains(mpi.Name))
                              {
                                  ri.UnitIds[mpi.Name] = unitId;
                              }
                              else
                              {
                                  ri.UnitIds.Add(mpi.Name, unitId);
                              }
                          }
                      }
                      DisplayRadioAudioFilesProgramTab(ri.AudioFilesList);
                      // A pending reactivation keeps the controls disabled and the status visible,
                      // and the method returns false.
                      if (!string.IsNullOrEmpty(m_planToReactivate))
                      {
                          doReactivate = false;
                          EnableControls(false);
                          BeginStatus(ri.Programmer.Status);
                      }
                      break;
                  case VAProgrammingEngine.ActionType.RemoveFiles:
                      foreach (string mpName in m_plansToDelete)
                      {
                          if (!ri.AudioFilesList.Contains(mpName))
                          {
                              ri.UnitIds.Remove(mpName);
                          }
                      }
                      break;
              }
              return doReactivate;
          }

          #endregion EventCallbackMethods

          #region RadioParameters

          /// <summary>
          /// Same marshalling as m_programmingEngine_ActionCompleted, for radio information
          /// replies.
          /// </summary>
          public void m_programmingEngine_RadioInfoRetrieved(object sender, VAProgrammingEngine.RadioInformation radio)
          {
            Invoke(d_UIRadioInfoReceived, new object[] { sender, radio });
          }
      
          /// <summary>
          /// Turns a radio information reply into a RadioDetails record and stores it under the
          /// control head serial number when one is reported, otherwise under the radio name. The
          /// same key is set on the engine, so that later completions find the record.
          /// </summary>
          public void UIRadioInfoReceived(object sender, VAProgrammingEngine.RadioInformation radio)
              {
                  RadioDetails rd = new RadioDetails();
                  string radioNameId = string.IsNullOrEmpty(radio.ChInfo.ChSerialNumber) ? radio.Name : radio.ChInfo.ChSerialNumber;
                  DeviceProgrammer programmer = new DeviceProgrammer();

                  VAProgrammingEngine pe = (VAProgrammingEngine)sender;

                  pe.RadioOnWhichToOperate = radioNameId;
                  programmer.ProgEngine = pe;

                  rd.RadioSerialNumber = radio.Name;
                  rd.AudioFilesList = radio.AudioFilesList;
                  rd.UnitIds = new Dictionary<string, string>();
                  rd.Transport = pe.GetAssociatedTransport();
                  rd.FirmwareVersion = radio.FirmwareVersion;
                  rd.ChSerialNumber = radio.ChInfo.ChSerialNumber;
                  rd.ChSWVersion = radio.ChInfo.ChSWVersion;
                  // A non-empty control head software version is the only test for a control head.
                  rd.isControlHead = !string.IsNullOrEmpty(radio.ChInfo.ChSWVersion);
                  rd.isMobileRadioAttached = rd.isControlHead;
                  rd.Programmer = programmer;
                  m_evtLogger.LoggerData.RadioESN = rd.RadioSerialNumber;

                  // If there is already a radio in the dictionary with that key,
                  // then it is necessary to determine if the way it is being connected to is
                  // the same through which it was connected to first.  If it was connected
                  // to through a different transport, then do not allow it to be updated
                  // and show error message.  Do not allow the key to update itself in the dictionary.

                  
                  if (m_allRadios.ContainsKey(radioNameId))
                  {

                      RadioDetails ori = m_allRadios[radioNameId];
                      // A repeat report through the same kind of transport replaces the record and
                      // keeps its unit ids. When the engine is shared, the old record's engine and
                      // transport references are cleared first, so its Dispose does not dispose
                      // the transport the new record now uses.
                      if (ori.Transport.GetType() == rd.Transport.GetType())
                      {
                          rd.UnitIds = ori.UnitIds;
                          m_allRadios[radioNameId] = rd;
                          if (pe == ori.Programmer.ProgEngine)
                          {
                              ori.Programmer.ProgEngine = null;
                              ori.Transport = null;
                          }
                          ori.Dispose();
                      }
                      else
                      {
                          // A radio already known through another transport type is rejected: the
                          // new record is disposed and the existing one is kept.
                          EndStatus(rd.Programmer.Status);
                          // This string should be localized.
                          string EventLog = "Action Failed. Radio {0} has already been added through another interface.  Only one interface can be active at a time.";
                          rd.Programmer.Status.MessageText = string.Format(EventLog, radioNameId);
                          rd.Programmer.Status.ShowDialog(this);
                          rd.Dispose();
                      }
                  }
                  else
                  {
                      m_allRadios.Add(radioNameId, rd);
                  }

                  DisplayRadios();

                  // Greater-or-equal, because a radio reported twice does not add to the count.
                  if (m_bFirstShow && m_allRadios.Count >= m_numUSBDevicesToQuery)
                  {
                      AllUsbDevicesConfigured(this, null);
                  }
              }

          #endregion RadioParameters

          #region RadioOperations

          /// <summary>
          /// Collects the checked Manage rows and asks for confirmation. When every row is checked,
          /// the warning mentions the config and the .VAC shown in the text box is appended to the
          /// list. An empty grid skips the confirmation.
          /// </summary>
          private void butDeleteAudioFile_Click(object sender, EventArgs e)
          {
              m_plansToDelete.Clear();
              int deletailFilesSelectedCount = 0;
              string confirmWindow = "";

              m_evtLogger.LoggerData.Title = "Removed Audio file(s) from radio.";
              m_evtLogger.LoggerData.Action = "Remove Audio files";
              m_evtLogger.LoggerData.TORLELINLicenseType = GetTORLELINLicenseIdWithType();
              m_evtLogger.LoggerData.ActionParameters.Clear();

              foreach (DataGridViewRow dr in dgManageAudioFileGridView.Rows)
              {
                  if (Convert.ToBoolean(dr.Cells[chkBoxSelect.Name].Value))
                  {
                      m_plansToDelete.Add(dr.Cells[AudioFilesColumn.Index].Value.ToString());
                      deletailFilesSelectedCount++;
                  }
              }

              if(dgManageAudioFileGridView.Rows.Count >= 1)
              {
                  if (dgManageAudioFileGridView.Rows.Count == deletailFilesSelectedCount)
                  {
                      confirmWindow = "Selecting all audio files, deletes Audio Config file. Do you want to continue...?";
                      if (!(string.IsNullOrEmpty(tbManageDiscoveredAudioConfig.Text)) && !tbManageDiscoveredAudioConfig.Text.ToUpper().Contains("NONE"))
                      {
                          m_plansToDelete.Add(tbManageDiscoveredAudioConfig.Text);
                      }
                  }
                  else
                  {
                      confirmWindow = "Do you want to delete the selected audio file(s) ?";
                  }
                  
                  if (MessageBox.Show(confirmWindow, MSGBOX_MG_WINDOW_NAME, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                  {
                      return;
                  }
              }

              //Reverse the list to delete Audio config(.vac file) at last
              m_plansToDelete.Reverse();

              // The logger receives the same list instance that the removal uses.
              m_evtLogger.LoggerData.ActionParameters = m_plansToDelete;
              if (m_bIsUSBConnected)
              {
                  DeleteAudioFilesUnity();
              }
              else
              {
                  DeleteAudioFilesOMAP(deletailFilesSelectedCount);
                  m_evtLogger.WriteSYRELINDataToEventLog(EventLogEntryType.Information, (Category)1, (EventMessageIds)1073742082);
                  m_evtLogger.LoggerData.ClearFields();
              }
              // For USB the status form is already showing, so EnableControls(true) changes
              // nothing until the completion arrives.
              iManagedAudioFilesSelectedCount = 0;
              EnableControls(true);
          }

          /// <summary>
          /// Starts an asynchronous RemoveFiles on the selected radio when there is anything to
          /// remove; the RemoveFiles case in UIActionCompleted finishes it.
          /// </summary>
          private void DeleteAudioFilesUnity()
          {
              m_successCell = GetSuccessCellForUpdate(GetCurrentRadioName());
              m_successCell.Value = m_iconBlank;

              try
              {
                  if (CheckRemoveConditions())
                  {
                      bool doRemove = true;

                      RadioDetails ri = m_allRadios[GetCurrentRadioName()];

                      if (doRemove)
                      {
                          BeginStatus(ri.Programmer.Status);
                          EnableControls(false);
                          ri.Programmer.ProgEngine.SetFillTransportToActOn(ri.Transport);
                          ri.Programmer.ProgEngine.RemoveFiles(m_plansToDelete.ToArray(), m_allRadios[GetCurrentRadioName()].isControlHead);
                      }
                  }
              }
              catch (Exception)
              {
              }
          }

          /// <summary>
          /// Runs after a successful USB send. It collects the .VAC entries in the radio's previous
          /// listing whose names differ, case-sensitively, from the new config's file name, and
          /// removes them. For example, OLD.VAC is removed after NEW.VAC was sent. With nothing to
          /// remove, it requests GetRadioInfo directly to refresh the listing.
          /// </summary>
          private void DeleteAudioConfigFileUnity()
          {
              m_successCell = GetSuccessCellForUpdate(GetCurrentRadioName());
              m_successCell.Value = m_iconBlank;
              m_plansToDelete.Clear();
              bool isConfigFlieFound = false;
              try
              {
                  RadioDetails ri = m_allRadios[GetCurrentRadioName()];
                  foreach (string plan in ri.AudioFilesList)
                  {
                      if (plan.ToUpper().Contains(".VAC") && (plan!=System.IO.Path.GetFileName(tbAudioConfigFile.Text)))
                      {
                          m_plansToDelete.Add(plan);
                          isConfigFlieFound = true;
                      }
                  }
                  
                  if (CheckRemoveConditions()&& isConfigFlieFound!=false)
                  {                   
                      {
                          BeginStatus(ri.Programmer.Status);
                          EnableControls(false);
                          ri.Programmer.ProgEngine.SetFillTransportToActOn(ri.Transport);
                          ri.Programmer.ProgEngine.RemoveFiles(m_plansToDelete.ToArray(), m_allRadios[GetCurrentRadioName()].isControlHead);
                      }
                  }
                  else
                  {
                      EnableControls(false);
                      ri.Programmer.ProgEngine.SetFillTransportToActOn(ri.Transport);
                      ri.Programmer.ProgEngine.GetRadioInfo();
                  }
              }
              catch (Exception)
              {
              }
          }

          /// <summary>
          /// Serial removal of each name in m_plansToDelete, with ".ILBC" added except for .VAC
          /// names. The first failure marks the row failed for the rest of the run. After closing
          /// the connection, it re-runs discovery to refresh the lists, which also resets the
          /// radio.
          /// </summary>
          private void DeleteAudioFilesOMAP(int SelectedCount)
          {
              try
              {
                  Cursor = Cursors.WaitCursor;
                  BeginStatus(m_OMAP_Progress);
                  m_OMAP_Progress.ProgressBarForOMAP("Initializing to Delete...");
                  RadioCommands omapRadioCmds = new RadioCommands();
                  int PortNum = omapRadioCmds.InitializeConnection();
                  if (PortNum == (int)RadioIOManagedWrapper.RadioState.Success)
                  {
                      m_evtLogger.LoggerData.RadioConnectionStatus = "Success";
                      string audioFileName = string.Empty;
                      bool isRemoveFailed = false;
                      foreach (string plan in m_plansToDelete)
                      {
                          audioFileName = string.Empty;
                          if (plan.ToUpper().Contains(".VAC"))
                          {
                              audioFileName = plan;
                          }
                          else
                          {
                              audioFileName = plan + ".ILBC";
                          }

                          string strRemoving = "Removing " + audioFileName;
                          m_OMAP_Progress.ProgressBarForOMAP(strRemoving);

                          if (!omapRadioCmds.ProcessCommand(CommandModes.CODE_REMOVE_FILE, audioFileName))
                          {
                              m_statusForm.MessageText = "Failed to Remove Audio File" + plan.ToString();
                              m_statusForm.ShowDialog(this);
                              UpdateOMAPStatus(OMAPActionResult.Failure);
                              isRemoveFailed = true;
                          }
                          else if (!isRemoveFailed)
                          {
                              UpdateOMAPStatus(OMAPActionResult.Success);
                          }
                      }

                      ProcessProgrammingDone(m_OMAP_Progress);
                  }
                  else
                  {
                      m_statusForm.MessageText = "Could not initialize radio. Make sure radio is in programming mode, and the programming box or cable is connected to the correct port.";
                      omapRadioCmds.CloseConnection();
                      m_statusForm.ShowDialog(this);                      
                      ProcessProgrammingDone(m_OMAP_Progress);
                      this.Cursor = Cursors.Default;
                      return;
                  }
                  omapRadioCmds.CloseConnection();
                  btnDeleteAudioFile.Enabled = false;
                  btnDownloadAudioFiles.Enabled = false;
                  this.Cursor = Cursors.Default;
                  OMAPGetAudioFileList("Updating the list...");
                  UpdateControls();
              }
              catch (Exception ex)
              {
                  btnDeleteAudioFile.Enabled = true;
                  UpdateControls();
                  this.Cursor = Cursors.Default;
                  m_statusForm.MessageText = ex.Message;
                  m_statusForm.ShowDialog(this);
                  UpdateOMAPStatus(OMAPActionResult.Failure);
              }
          }

          /// <summary>
          /// True exactly when there is something to remove. The lookup of the current radio throws
          /// when the selection has no entry in m_allRadios, which the callers' catch blocks
          /// absorb.
          /// </summary>
          private bool CheckRemoveConditions()
          {
              bool canRemove = true;

              RadioDetails rd = m_allRadios[GetCurrentRadioName()];

              if (m_plansToDelete.Count == 0)
              {
                  canRemove = false;
              }
              return canRemove;
          }

          #endregion RadioOperations

          #region GeneralOperations

          /// <summary>
          /// Hides the main status form, cleans up and closes; exceptions are ignored.
          /// </summary>
          private void buttonDone_Click(object sender, EventArgs e)
          {
              try
              {
                  this.EndStatus();
                  this.Cleanup();
                  this.Close();
              }
              catch (Exception)
              {

              }
          }

          /// <summary>
          /// Counts only visible, non-modal StatusForm windows in the whole application; the modal
          /// message uses of StatusForm do not count.
          /// </summary>
          private bool IsStatusDialogPresent()
          {
              bool dialogPresent = false;

              foreach (Form frm in Application.OpenForms)
              {
                  if ((!frm.Modal) && (frm.Visible) && (frm is StatusForm))
                  {
                      dialogPresent = true;
                      break;
                  }
              }
              return dialogPresent;
          }

          /// <summary>
          /// Hides the first non-modal StatusForm found, visible or not; any others stay as they
          /// are.
          /// </summary>
          private void CloseAnyStatusDialogPresent()
          {
              Form foundForm = null;
              foreach (Form frm in Application.OpenForms)
              {
                  if ((!frm.Modal) && (frm is StatusForm))
                  {
                      foundForm = frm;
                      break;
                  }
              }

              if (foundForm != null)
              {
                  foundForm.Hide();
              }
          }

          #endregion GeneralOperations

          #region USB_Events

          /// <summary>
          /// Enumerates again, drops every index whose transport equals one already held by a
          /// listed radio, and configures and queries the rest. A configuration failure is reported
          /// once, after the loop.
          /// </summary>
          public void UIUSBAddNotification()
          {
              int numDevices = 0;
              try
              {
                  m_USBInterface.EnumerateDevices(VA_USB_GUID, out numDevices);
              }
              catch (Exception)
              {
                  Console.WriteLine("USB Enumerate Devices Failed!");
              }
              List<USBTransport> currentlyConnectedDevices = new List<USBTransport>();
              for (int i = 0; i < numDevices; i++)
              {
                  currentlyConnectedDevices.Add(new USBTransport(i));
              }

              // I get a notification, but it's possible that the devices are already in use.  We shouldn't configure those devices.
              List<USBTransport> devicesToConfigure = new List<USBTransport>();
              foreach (USBTransport transport in currentlyConnectedDevices)
              {
                  foreach (string strRadioId in m_allRadios.Keys)
                  {
                      RadioDetails ri = m_allRadios[strRadioId];
                      if (ri.Transport is USBTransport)
                      {
                          USBTransport usbObject = (USBTransport)(ri.Transport);
                          if (usbObject.Equals(transport))
                          {
                              // devicesToConfigure actually collects transports already owned by a
                              // listed radio; the loop below removes them, leaving only new
                              // devices.
                              devicesToConfigure.Add(transport);
                              break;
                          }
                      }
                  }
              }

              foreach (USBTransport transport in devicesToConfigure)
              {
                  currentlyConnectedDevices.Remove(transport);
              }

              if (currentlyConnectedDevices.Count > 0)
              {
                  bool failureOccurred = false;
                  foreach (USBTransport transport in currentlyConnectedDevices)
                  {
                      BeginStatus();
                      EnableControls(false);
                      if (transport.Configure())
                      {
                          m_initialGetInfo = true;
                          // This starts the asynchronous task for retrieving information from the radio.
                          // The device will be added to the grid when the information has been retrieved.
                          VAProgrammingEngine tempProgEngine = GetNewInstanceOfProgrammingEngine();
                          tempProgEngine.SetFillTransportToActOn(transport);
                          tempProgEngine.GetRadioInfo();
                      }
                      else
                      {
                          failureOccurred = true;
                      }
                  }
                  if (failureOccurred)
                  {
                      EndStatus();
                      m_statusForm.MessageText = "USB Configuration Failed.";
                      m_statusForm.ShowDialog(this);
                  }
                  EnableControls(true);
              }
          }

          /// <summary>
          /// Callback from the USB layer; the argument is ignored and the work runs on the UI
          /// thread through Invoke.
          /// </summary>
          public void USBAddNotification(object Obj)
          {
              Invoke(d_UIUSBAddNotification);
          }

          /// <summary>
          /// Works out which listed USB radio disappeared by comparing each radio's transport with
          /// the devices still enumerated. At most one radio is removed per notification: the first
          /// with no match. An operation running on it is aborted, and its record is unconfigured,
          /// disposed and removed from the map and the grid.
          /// </summary>
          public void UIUSBRemovalNotification()
          {
              int numDevices = 0;

              try
              {
                  m_USBInterface.EnumerateDevices(VA_USB_GUID, out numDevices);
              }
              catch (Exception)
              {
                  Console.WriteLine("USB Enumerate Devices Failed!");
              }
              List<USBTransport> currentlyConnectedDevices = new List<USBTransport>();
              for (int i = 0; i < numDevices; i++)
              {
                  currentlyConnectedDevices.Add(new USBTransport(i));
              }

              string hardwareIdToRemove = string.Empty;
              try
              {
                  // I get a notification, but I don't know which device left.  I have to enumerate my devices and figure it out.
                  foreach (string strHardwareId in m_allRadios.Keys)
                  {
                      RadioDetails ri = m_allRadios[strHardwareId];
                      bool foundDeviceStillConnected = false;
                      if (ri.Transport is USBTransport)
                      {
                          USBTransport transport = (USBTransport)(ri.Transport);
                          foreach (USBTransport checkOffTransport in currentlyConnectedDevices)
                          {
                              if (transport.Equals(checkOffTransport))
                              {
                                  foundDeviceStillConnected = true;
                              }
                          }

                          if (!foundDeviceStillConnected)
                          {
                              hardwareIdToRemove = strHardwareId;
                              break;
                          }
                      }
                  }
              }
              finally
              {
                  // The temporary transports made for comparison are disposed in every case.
                  foreach (USBTransport currentlyConnectedDevice in currentlyConnectedDevices)
                  {
                      currentlyConnectedDevice.Dispose();
                  }
              }
              if (string.IsNullOrEmpty(hardwareIdToRemove))
              {
                  return;
              }
              RadioDetails riDel = m_allRadios[hardwareIdToRemove];
              if (riDel.Programmer.Status.Visible)
              {
                  riDel.Programmer.ProgEngine.ProgSessionComplete(ProgSessionCompleteResult.Aborted, "Radio Removed");
                  EndStatus(riDel.Programmer.Status);
                  EnableControls(true);
              }
              USBTransport usbT = (riDel.Transport as USBTransport);
              if (usbT != null)
              {
                  usbT.Unconfigure();
              }
              riDel.Dispose();
              m_allRadios.Remove(hardwareIdToRemove);
              // Iterates over a copy, so removing rows does not disturb the loop; rows are matched
              // by serial number text equal to the key.
              foreach (DataGridViewRow dr in DevicesDataGrid.Rows.Cast<DataGridViewRow>().ToList())
              {
                  if (hardwareIdToRemove == (string)(dr.Cells[SerialNumberColumn.Index].Value))
                  {                      
                      DevicesDataGrid.Rows.RemoveAt(dr.Index);                      
                  }
              }
              DisplayRadios();
              if (DevicesDataGrid.Rows.Count > 0)
              {
                  DevicesDataGrid.Rows[DevicesDataGrid.Rows.Count - 1].Selected = true;
              }
          }

          public void USBRemovalNotification(object Obj)
          {
              Invoke(d_UIUSBRemovalNotification);
          }

          #endregion USB_Events

          #region StaticMethods
          /// <summary>
          /// Exact, case-sensitive match on Name.
          /// </summary>
          private static Predicate<AudioFileProgramInfo> ByName(string name)
          {
              return delegate(AudioFileProgramInfo mpi) { return mpi.Name == name; };
          }

          /// <summary>
          /// Joins the first four bytes with dots; an array shorter than four throws.
          /// </summary>
          private static string FormatTxtLinkIpAddrString(byte[] ipAddress)
          {
              return string.Format("{0}.{1}.{2}.{3}", ipAddress[0], ipAddress[1], ipAddress[2], ipAddress[3]);
          }

          /// <summary>
          /// Accepts null, empty, or any text containing a dotted quad with each part from 0 to
          /// 255. The pattern is bounded by \b, not anchored, so surrounding non-word text is
          /// allowed. Otherwise it warns and returns false; mpi is not modified.
          /// </summary>
          private static bool TranslateTxtLinkIpAddrString(string val, ref AudioFileProgramInfo mpi)
          {
              bool success = true;
              Regex rgx = new Regex(@"\b(?:(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.){3}(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\b");
              if(!string.IsNullOrEmpty(val) && !rgx.IsMatch(val))
              {
                  MessageBox.Show("Invalid entry for Radio IP Address.", "Invalid!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                  val = "0.0.0.0";
                  success = false;
              }
              return success;
          }
          #endregion StaticMethods

          #region PersonalityManagerMethods

          private void LogTimespan(TransportOperation op)
          {
          }

          #endregion PersonalityManagerMethods

          #region Helpers

          private void buttonHelp_Click(object sender, EventArgs e)
          {
              LaunchSyrelinHelpFile((uint)base_help_id);
          }

          /// <summary>
          /// Each call creates a separate engine already subscribed to both events, so every
          /// operation reports back through the same handlers.
          /// </summary>
          private VAProgrammingEngine GetNewInstanceOfProgrammingEngine()
          {
              VAProgrammingEngine progEngine = new VAProgrammingEngine();

              progEngine.RadioInfoRetrieved += new VAProgrammingEngine.RadioInfoRetrievedHandler(m_programmingEngine_RadioInfoRetrieved);
              progEngine.ActionCompleted += new VAProgrammingEngine.ActionCompletedHandler(m_programmingEngine_ActionCompleted);
              
              return progEngine;
          }

      

          /// <summary>
          /// Returns empty text when nothing is selected and null for a serial port row, whose Tag
          /// is never set; callers test for these two cases differently.
          /// </summary>
          private string GetCurrentRadioName()
          {
              if (DevicesDataGrid.SelectedCells.Count < 1)
              {
                  return string.Empty;
              }
              return DevicesDataGrid.Rows[DevicesDataGrid.SelectedCells[0].RowIndex].Tag as string;
          }

          /// <summary>
          /// Returns -1 when no row carries the key.
          /// </summary>
          private int GetRowByRadioName(string radioName)
          {
              int rowIndex = -1;
              foreach (DataGridViewRow row in DevicesDataGrid.Rows)
              {
                  string id = (string)row.Tag;
                  if (id == radioName)
                  {
                      rowIndex = row.Index;
                      break;
                  }
              }
              return rowIndex;
          }

          /// <summary>
          /// Returns null when no row carries the key; callers that assign .Value without checking
          /// rely on the row existing.
          /// </summary>
          private DataGridViewCell GetSuccessCellForUpdate(string radioName)
          {
              int rowIndex = -1;
              foreach (DataGridViewRow row in DevicesDataGrid.Rows)
              {
                  string id = (string)row.Tag;
                  if (id == radioName)
                  {
                      rowIndex = row.Index;
                      break;
                  }
              }
              if (rowIndex == -1)
              {
                  return null;
              }
              else
              {
                      return DevicesDataGrid.Rows[rowIndex].Cells[SuccessColumn.Index];
              }
          }

          /// <summary>
          /// One-shot: it unsubscribes itself, ends first-show mode, and blanks every row's mark
          /// left over from discovery.
          /// </summary>
          private void usbConfigComplete(object sender, EventArgs e)
          {
              AllUsbDevicesConfigured -= new UsbConfigCompleteEventHandler(this.usbConfigComplete);
              m_bFirstShow = false;
              foreach (DataGridViewRow row in DevicesDataGrid.Rows)
              {
                  row.Cells[SuccessColumn.Index].Value = m_iconBlank;
              }
          }

          /// <summary>
          /// Null when nothing is selected; an empty new list for a control head without an
          /// attached mobile radio.
          /// </summary>
          private List<AudioFileProgramInfo> GetCurrentProgrammingList()
          {
              string radioName = GetCurrentRadioName();
              if (string.IsNullOrEmpty(radioName))
              {
                  return null;
              }

              if (!m_allRadios[radioName].isControlHead)
              {
                  return m_plansToProgram;
              }
              else
              {
                  if (m_allRadios[radioName].isMobileRadioAttached)
                  {
                      return m_mobileAudioFilesToProgram;
                  }
                  else
                  {
                      return new List<AudioFileProgramInfo>();
                  }
              }
          }
        #endregion Helpers

          /// <summary>
          /// Tears down every USB radio, clears the map and the grid, then lists serial ports
          /// before starting USB discovery, so the port rows sit at the top and USB rows are
          /// appended as replies arrive. An exception is swallowed and can leave the controls
          /// disabled.
          /// </summary>
          private void btnRefreshRadioInfo_Click(object sender, EventArgs e)
          {
              EnableControls(false);
              USBTransport transport = null;
              try
              {
                  foreach (RadioDetails ri in m_allRadios.Values)
                  {
                      transport = ri.Transport as USBTransport;
                      if (transport != null)
                      {
                          transport.Unconfigure();
                      }
                      ri.Dispose();
                  }
                  m_allRadios.Clear();
                  DevicesDataGrid.Rows.Clear();

                  DiscoverAndLoadComPorts();
                  DiscoverAndQueryUSBRadios();
              }
              catch (Exception)
              {

              }
          }

          /// <summary>
          /// Returns "id ( type )", replacing an empty type with "Distribution", so an empty id
          /// gives " ( Distribution )". As a side effect it sets the logger's validation field to
          /// "Success" when either part is non-empty.
          /// </summary>
          private string GetTORLELINLicenseIdWithType()
          {
              string licenseId = "";
              string fingerPrintLicenseType = "";

              Jalvelin.TORLELIN.TorlelinClientComponent objTORLELIN = Jalvelin.TORLELIN.TorlelinClientComponent.Instance;
              licenseId = objTORLELIN.GetLicenseID();
              fingerPrintLicenseType = objTORLELIN.GetElectronicFingerPrintLicenseType();
              if (fingerPrintLicenseType == "")
                  fingerPrintLicenseType = "Distribution";
              if ((!(string.IsNullOrEmpty(licenseId))) || (!(string.IsNullOrEmpty(fingerPrintLicenseType))))
              {
                  m_evtLogger.LoggerData.TORLELINValidation = "Success";
              }

              return (licenseId + " ( " + fingerPrintLicenseType + " )");
          }

        private void buttonCancel_Click(object sender, EventArgs e)
          {
              Close();
          }

        /// <summary>
        /// Removes the temp folder, if one was created, before closing.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(strTempFolder))
            {
                VoiceAnnunciationUtilities.CommonUtils.DeleteFolderWithFiles(strTempFolder);
            }
            Close();
        }

        /// <summary>
        /// Adds one row per serial port, marked with the serial icon and a blank result. No Tag is
        /// set, which is how the rest of the code tells these rows from USB radios. For example,
        /// COM10, COM3 and COM3 become the rows COM3 and COM10.
        /// </summary>
        private void DiscoverAndLoadComPorts()
        {
            string[] PortNames = new string[0];

            PortNames = SerialPort.GetPortNames();
            if (PortNames.Length > 0)
            {
                Dictionary<int, string> uniquePortSortedDictionary = new Dictionary<int, string>();
                int portNumber = 0;
                string portKey;
                foreach (string port in PortNames)
                {
                    // Only names that end in a number (COM7, /dev/ttyS0) are kept. Duplicate numbers
                    // are dropped, and ports are sorted by number, so COM10 follows COM9.
                    portKey = Regex.Match(port, @"\d+$").Value;
                    if (int.TryParse(portKey, out portNumber))
                    {
                        if (!uniquePortSortedDictionary.ContainsKey(portNumber))
                        {
                            uniquePortSortedDictionary.Add(portNumber, port);
                        }
                    }
                }

                var sortedPorts = uniquePortSortedDictionary.OrderBy(portByNum => portByNum.Key);
                foreach (KeyValuePair<int, string> port in sortedPorts)
                {
                    DataGridViewRow dgr = new DataGridViewRow();
                    dgr.CreateCells(DevicesDataGrid);
                    dgr.Cells[ConnectionType.Index].Value = m_Serial;
                    dgr.Cells[PortName.Index].Value = port.Value;
                    dgr.Cells[SuccessColumn.Index].Value = m_iconBlank;
                    DevicesDataGrid.Rows.Add(dgr);
                }
            }
            DevicesDataGrid.PerformLayout();
            // Each call attaches another handler subscription.
            DevicesDataGrid.SelectionChanged += new EventHandler(radiosDataGrid_SelectionChanged);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            ConvertAudioFiles();
        }

        /// <summary>
        /// Encodes the file FilePath\Name.WAV of each config entry; nothing happens when no config
        /// is loaded.
        /// </summary>
        private void ConvertAudioFiles()
        {
            if (m_ListVoiceData.Count > 0)
            {
                ILBCEncodeDecode audioFileConvertor = new VoiceAnnunciationUtilities.ILBCEncodeDecode();
                foreach (VoiceDataProgramInfo voiceDataInfo in m_ListVoiceData)
                {
                    audioFileConvertor.Encode(voiceDataInfo.FilePath+"\\"+voiceDataInfo.Name+".WAV");
                }                
            }
        }   

        private void dgProgramAudioFileGridView_SelectionChanged(object sender, EventArgs e)
        {
            dgProgramAudioFileGridView.SelectionChanged -= new EventHandler(dgProgramAudioFileGridView_SelectionChanged);
            UpdateControls();
            dgProgramAudioFileGridView.SelectionChanged += new EventHandler(dgProgramAudioFileGridView_SelectionChanged);
        }       
        
        /// <summary>
        /// For a USB selection, switching tabs clears both file grids and runs a full refresh,
        /// which re-discovers the radios so the newly shown tab is filled. Serial rows wait for
        /// Discover Audio Files.
        /// </summary>
        private void ProgramAudio_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_bIsUSBConnected)
            {
                dgProgramAudioFileGridView.Rows.Clear();
                dgManageAudioFileGridView.Rows.Clear();
                btnRefreshRadioInfo_Click(this, null);
            }            
        }

        /// <summary>
        /// Creates both status forms, which every later BeginStatus call needs, and settles the
        /// output folder, creating the default one when it is missing.
        /// </summary>
        private void VoiceAnnunciationManagement_Load(object sender, EventArgs e)
        {
            m_statusForm = new StatusForm(GetNewInstanceOfProgrammingEngine());
            m_OMAP_Progress = new StatusForm();
            strAudioDataDirPath = CommonUtils.GetDefaultAudioDirectory();
            if (string.IsNullOrEmpty(strAudioDataDirPath))
            {
                if (!Directory.Exists(strDefaultDirPath))
                {
                    Directory.CreateDirectory(strDefaultDirPath);
                }
                strAudioDataDirPath = strDefaultDirPath;
            } 
            UpdateControls();            
        }

        #region keyUpEvent

        private void VoiceAnnunciationManagement_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Modifiers == (Keys.Control | Keys.Shift))
            {
                
            }
        }
        #endregion keyUpEvent

        /// <summary>
        /// Picks a .VAC, checks its CRC and name, and shortens a base name over 12 characters:
        /// "LONGCONFIGNAME" becomes "LONGCONFIGNA", and the file on disk is renamed, replacing any
        /// file already at the new name. It then loads the entries into m_ListVoiceData and the
        /// Program grid.
        /// </summary>
        private void btnBrowseConfig_Click(object sender, EventArgs e)
        {
            strAudioDataDirPath = CommonUtils.GetDefaultAudioDirectory();
            if (string.IsNullOrEmpty(strAudioDataDirPath))
            {
                strAudioDataDirPath = strDefaultDirPath;
            }

            try
            {
                OpenFileDialog FD = new OpenFileDialog();
                FD.Filter = "Select Config file (*.VAC)|*.VAC";
                FD.RestoreDirectory = true;
                FD.InitialDirectory = strAudioDataDirPath;
                FD.DefaultExt = "VAC";
              
                bool bValidFile = true;

                // The grid and path are cleared only when a file was chosen; cancelling keeps the
                // current config.
                if (FD.ShowDialog() == DialogResult.OK)
                {
                    //File Open
                    DiscoveredAudioListGrid.Rows.Clear();
                    tbAudioConfigFile.Text = "";
                    string fileNameWithExtention = FD.FileName;

                    // Uses the CommonUtils check, not the private method of the same name in this
                    // class, and runs before any rename.
                    bValidFile = VoiceAnnunciationUtilities.CommonUtils.ValidateCRCValueFromAudioConfig(fileNameWithExtention);
                    fileNameWithExtention = Path.GetFileNameWithoutExtension(fileNameWithExtention).ToUpper();
                    string fileDirPath = Path.GetDirectoryName(FD.FileName);

                    if (!bValidFile)
                    {
                        MessageBox.Show("Invalid Audio Config file.  File corrupted", MSGBOX_MG_WINDOW_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    // A true result from ValidateInput rejects the name.
                    if (VoiceAnnunciationUtilities.CommonUtils.ValidateInput(fileNameWithExtention))
                    {
                        string informationalText = "Invalid Audio Config file. \nPlease browse valid Config file";
                        MessageBox.Show(informationalText, MSGBOX_MG_WINDOW_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        EnableControls(false);
                        return;
                    }

                    if (fileNameWithExtention.Length > 12)
                    {
                        string informationalText = fileNameWithExtention + " exceeds maximum name length. Name truncated to 12 characters.";
                        MessageBox.Show(informationalText, MSGBOX_MG_WINDOW_NAME, MessageBoxButtons.OK, MessageBoxIcon.Information);

                        fileNameWithExtention = fileNameWithExtention.Substring(0, 12);
                        string correctedFileName = fileDirPath + "\\" + fileNameWithExtention + ".VAC";
                        
                        if (System.IO.File.Exists(correctedFileName))
                        {
                            System.IO.File.Delete(correctedFileName);
                        }
                        System.IO.File.Move(FD.FileName, correctedFileName);                        
                    }

                    // The stored path uses the upper-cased base name, and this is what later reads
                    // and the temp copy use.
                    m_strConfigFile = fileDirPath+"\\"+fileNameWithExtention+".VAC";

                    tbAudioConfigFile.Text = m_strConfigFile;                   
                    LoadConfigData();
                    LoadConfigDataList(m_strConfigFile);
                    EnableControls(true);
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Reads every section whose name contains AUDIOFILES_START, which excludes
        /// AUDIOFILESDATA_START. Each key becomes an Int16 index and each value a name, with the
        /// config's folder as path. A non-numeric key throws, and the catch leaves the list partly
        /// filled.
        /// </summary>
        private void LoadConfigData()
        {
            try
            {
                FileParser FP = new FileParser(m_strConfigFile);
                m_ListVoiceData.Clear();
                foreach (KeyValuePair<string, Dictionary<string, string>> Sections in FP.Sections)
                {
                    if (Sections.Key.ToUpper().Contains("AUDIOFILES_START"))
                    {
                        foreach (KeyValuePair<string, string> text in Sections.Value)
                        {
                            VoiceDataProgramInfo voiceDataInfo = new VoiceDataProgramInfo();
                            voiceDataInfo.Index = Convert.ToInt16(text.Key);
                            voiceDataInfo.Name = text.Value.ToString();
                            voiceDataInfo.FilePath = System.IO.Path.GetDirectoryName(m_strConfigFile);
                            m_ListVoiceData.Add(voiceDataInfo);
                        }
                    }
                }                                
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// For each entry missing from the output folder, takes the first line starting with its
        /// name and decodes the text between the two markers. With "[ILBC_START]" at 5 and
        /// "[ILBC_END]" at 20, the data starts at 5 + 12 = 17 and is 20 - 5 - 12 = 3 characters
        /// long, 12 being the length of the start marker.
        /// </summary>
        private void CreateAudioFileIfNotExists(string fileName)
        {
            string[] textLines = System.IO.File.ReadAllLines(fileName);
            foreach (VoiceDataProgramInfo voiceDataInfo in m_ListVoiceData)
            {
                if (!System.IO.File.Exists(strAudioDataDirPath + "\\" + voiceDataInfo.Name))
                {
                    foreach (string lineData in textLines)
                    {
                        if (lineData.StartsWith(voiceDataInfo.Name))
                        {
                            int numChars = (lineData.IndexOf(@"[ILBC_END]") - lineData.IndexOf(@"[ILBC_START]") - 12);
                            int startIndex = (lineData.IndexOf(@"[ILBC_START]") + 12);

                            string base64Data = lineData.Substring(startIndex, numChars);
                            CommonUtils.GenerateILBC(strAudioDataDirPath + "\\" + voiceDataInfo.Name, base64Data);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the "key#value;" text from the AUDIOFILES section, hashes it with CRC32, and
        /// compares the hex result, ignoring case, with the last value in the CRC section. It also
        /// refills m_ListVoiceData as it goes. Any exception gives false.
        /// </summary>
        private bool ValidateCRCValueFromAudioConfig(string strConfigFile)
        {
            bool IsValidCRC = false;
            string configFilePath = "";
            try
            {
                m_ListVoiceData.Clear();
                configFilePath = Path.GetDirectoryName(strConfigFile);
                FileParser FP = new FileParser(strConfigFile);
                string strData = "";
                string strCRCValue = "";
                string strGeneratedCRC = "";                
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
                            VoiceDataProgramInfo voiceDataInfo = new VoiceDataProgramInfo();
                            voiceDataInfo.Index = Convert.ToInt16(text.Key);
                            voiceDataInfo.Name = text.Value.ToString();
                            voiceDataInfo.FilePath = configFilePath;
                            m_ListVoiceData.Add(voiceDataInfo);
                        }
                    }
                }               
                 // Each hash byte becomes two lowercase hex digits, so bytes 0x0A and 0xFF give
                 // "0aff".
                 Crc32 crc32 = new Crc32();
                string hashValue = String.Empty;

                // Passing string into byte array

                byte[] bytes = Encoding.ASCII.GetBytes(strData);
                foreach (byte b in crc32.ComputeHash(bytes))
                {
                    hashValue += b.ToString("x").ToLower().Length == 1 ? "0" + b.ToString("x").ToLower() :
                                                             b.ToString("x").ToLower(); ;
                }

                // Check Generated CRC and downloaded CRC are same or not
                if (strCRCValue.ToUpper() == hashValue.ToUpper())
                {
                    IsValidCRC = true;
                }                
            }
            catch (Exception)
            {
                IsValidCRC = false;
            }
            return IsValidCRC;
        }

        /// <summary>
        /// Same parsing as LoadConfigData, but the entries get no FilePath.
        /// </summary>
        private void LoadConfigFile(string strFile)
        {
            try
            {
                FileParser FP = new FileParser(strFile);
                m_ListVoiceData.Clear();
                foreach (KeyValuePair<string, Dictionary<string, string>> Sections in FP.Sections)
                {
                    if (Sections.Key.ToUpper().Contains("AUDIOFILES_START"))
                    {
                        foreach (KeyValuePair<string, string> text in Sections.Value)
                        {
                            VoiceDataProgramInfo voiceDataInfo = new VoiceDataProgramInfo();
                            voiceDataInfo.Index = Convert.ToInt16(text.Key);
                            voiceDataInfo.Name = text.Value;
                            m_ListVoiceData.Add(voiceDataInfo);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Appends one row per entry in list order, so row i matches entry i, with the index and
        /// the name without extension. Adding rows is allowed only while filling and switched off
        /// again afterwards.
        /// </summary>
        private void LoadConfigDataList(string strFilePath)
        {
            try
            {
                if (m_ListVoiceData.Count > 0)
                {
                    DiscoveredAudioListGrid.Rows.Clear();                    
                    int i = 0;
                    DiscoveredAudioListGrid.AllowUserToAddRows = true;
                    foreach (VoiceDataProgramInfo voiceDataInfo in m_ListVoiceData)
                    {
                        // The list object lands in the first cell and is overwritten with empty
                        // text on the next line.
                        DiscoveredAudioListGrid.Rows.Add(new object[] { m_ListVoiceData });
                        DiscoveredAudioListGrid.Rows[i].Cells[0].Value = "";

                        DiscoveredAudioListGrid.Rows[i].Cells[ProgramAudioIndex.Index].Value = voiceDataInfo.Index;
                        DiscoveredAudioListGrid.Rows[i].Cells[ProgramAudioFileColumn.Index].Value = Path.GetFileNameWithoutExtension(voiceDataInfo.Name);
                        i = i + 1;
                    }
                    DiscoveredAudioListGrid.AllowUserToAddRows = false;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Column 1 is the checkbox. Setting it raises CellValueChanged, which recounts the
        /// selection; the same holds for the three helpers that follow.
        /// </summary>
        private void SelectAllProgramGridItems()
        {
            try
            {
                for (int i = 0; i < DiscoveredAudioListGrid.Rows.Count; i++)
                {
                    DiscoveredAudioListGrid.Rows[i].Cells[1].Value = true;
                }
            }
            catch (Exception)
            {
            }
        }

        private void ClearAllProgramGridItems()
        {
            try
            {
                for (int i = 0; i < DiscoveredAudioListGrid.Rows.Count; i++)
                {
                    DiscoveredAudioListGrid.Rows[i].Cells[1].Value = false;
                }
            }
            catch (Exception)
            {
            }
        }

        private void SelectAllManageGridItems()
        {
            try
            {
                for (int i = 0; i < dgManageAudioFileGridView.Rows.Count; i++)
                {
                    dgManageAudioFileGridView.Rows[i].Cells[1].Value = true;
                }
            }
            catch (Exception)
            {
            }
        }

        private void ClearAllManageGridItems()
        {
            try
            {
                for (int i = 0; i < dgManageAudioFileGridView.Rows.Count; i++)
                {
                    dgManageAudioFileGridView.Rows[i].Cells[1].Value = false;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Extracts the radio's config file together with every file it lists (rows marked "YES")
        /// and rebuilds a self-contained .VAC in the output folder. USB sets the flag so the
        /// ExtractFiles completion does the rebuild. Serial extracts synchronously with the success
        /// message suppressed, then rebuilds at once.
        /// </summary>
        private void btnExtractSaveConfig_Click(object sender, EventArgs e)
        {
            try
            {
                m_plansToExtract.Clear();
                string configFile = tbManageDiscoveredAudioConfig.Text;
                string savedAudioConfFile = string.Empty;
                // "NONE" or empty means the radio has no config to save.
                if (configFile.ToUpper().Contains("NONE"))
                {
                    return;
                }

                if (string.IsNullOrEmpty(configFile))
                {
                    return;
                }

                btnExtractSaveConfig.Enabled = false;
                m_evtLogger.LoggerData.Title = "Extracted Audio Config file";
                m_evtLogger.LoggerData.Action = "Extract Audio Config file";
                m_evtLogger.LoggerData.TORLELINLicenseType = GetTORLELINLicenseIdWithType();

                m_plansToExtract.Add(configFile);
                foreach (DataGridViewRow dr in dgManageAudioFileGridView.Rows)
                {
                    if ((dr.Cells[HiddenConfigStatus.Index].Value.ToString().ToUpper()) == "YES")
                    {
                        m_plansToExtract.Add(dr.Cells[AudioFilesColumn.Index].Value.ToString());
                    }
                }

                strAudioDataDirPath = CommonUtils.GetDefaultAudioDirectory();
                if (string.IsNullOrEmpty(strAudioDataDirPath))
                {
                   strAudioDataDirPath = strDefaultDirPath;                 
                }
                savedAudioConfFile = strAudioDataDirPath + "\\" + configFile;

                if (m_bIsUSBConnected)
                {
                    m_bExtactSaveConfigFlag = true;
                    DownloadAudioFilesUnity();                 
                }
                else
                {                    
                    m_bIsDownloadClicked = true;
                    DownloadAudioFilesOMAP();
                    m_bIsDownloadClicked = false;          
                    ExtractAndSaveAudioConfigFiles(savedAudioConfFile);
                    m_evtLogger.WriteSYRELINDataToEventLog(EventLogEntryType.Information, (Category)1, (EventMessageIds)1073742082);
                    m_evtLogger.LoggerData.ClearFields();
                }
                btnExtractSaveConfig.Enabled = true;
            }
            catch (Exception)
            {
                btnExtractSaveConfig.Enabled = true;
                m_bIsDownloadClicked = false;
            }
        }

        /// <summary>
        /// Does nothing when the extracted config is missing. Otherwise it parses the file's list
        /// and overwrites the same path with the rebuilt format; errors are swallowed.
        /// </summary>
        private void ExtractAndSaveAudioConfigFiles(string strAudioConfigmapFile)
        {
            Dictionary<string, string> fileNamesToBeExtracted = new Dictionary<string, string>();
            try
            {
                if (!File.Exists(strAudioConfigmapFile))
                {
                    return;
                }

                fileNamesToBeExtracted = PrepareAudioFileListFromConfig(strAudioConfigmapFile);
                PrepareAudioConfigFile(strAudioConfigmapFile, fileNamesToBeExtracted);
            }
            catch (Exception)
            {                
            }
        }

        /// <summary>
        /// Reads the binary config: bytes 16 to 19 are its CRC, stored in
        /// m_DownloadedConfigFileCRC, and bytes from 20 on are ASCII "index#name;" pairs. For
        /// example, "1#A.ILBC;2#B.ILBC;" gives {1: A.ILBC, 2: B.ILBC}. Pairs with an empty part are
        /// skipped. A duplicate index, or a file under 20 bytes, throws, and the catch returns
        /// whatever was built so far.
        /// </summary>
        private Dictionary<string, string> PrepareAudioFileListFromConfig(string strAudioConfigmapFile)
        {
            Dictionary<string, string> fileNamesToBeExtracted = new Dictionary<string, string>();
            try
            {

                if (File.Exists(strAudioConfigmapFile))
                {
                    string strContent = "";
                    string[] strAudioFiles = new string[0];
                    FileStream objFS = new FileStream(strAudioConfigmapFile, FileMode.Open);
                    if (objFS != null)
                    {
                        int iLen = (int)objFS.Length;
                        byte[] fileBytes = new byte[iLen];
                        objFS.Read(fileBytes, 0, iLen);

                        byte[] btContentAudioFiles = new byte[iLen - 20];
                        byte[] btCrcAudioFiles = new byte[4];

                        Buffer.BlockCopy(fileBytes, 16, btCrcAudioFiles, 0, 4);
                        m_DownloadedConfigFileCRC = VoiceAnnunciationUtilities.CommonUtils.ByteArrayToHex(btCrcAudioFiles);

                        Buffer.BlockCopy(fileBytes, 20, btContentAudioFiles, 0, btContentAudioFiles.Length);
                        var encoding = new System.Text.ASCIIEncoding();
                        strContent = encoding.GetString(btContentAudioFiles);
                    }
                    objFS.Close();

                    strAudioFiles = strContent.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    string[] strAddList = new string[0];

                    foreach (string str in strAudioFiles)
                    {
                        if (str.Contains("#"))
                        {
                            strAddList = str.Split(new[] { '#' });
                            if (!(string.IsNullOrEmpty(strAddList[0]) || (string.IsNullOrEmpty(strAddList[1]))))
                            {
                                fileNamesToBeExtracted.Add(strAddList[0], strAddList[1]);
                            }
                        }
                    }
                }
                return fileNamesToBeExtracted;
            }
            catch (Exception)
            {
                return fileNamesToBeExtracted;
            }
        }

        /// <summary>
        /// Writes the sections in order: header, CRC, the index-to-name list, then each listed
        /// file's bytes as Base64 between the two markers, with empty markers when the file is
        /// missing from the output folder. Any existing file at the path is deleted before saving,
        /// and a modal notice follows.
        /// </summary>
        private void PrepareAudioConfigFile(string strConfigMapName, Dictionary<string, string> fileNamesToBeExtracted)
        {
            FileParser FP = new FileParser();
            FP.Sections.Add("HEADER_START", new Dictionary<string, string>());
            FP.Sections["HEADER_START"].Add(MAJOR_VERSION, "1");
            FP.Sections["HEADER_START"].Add(MINOR_VERSION, "0");
            FP.Sections.Add("HEADER_END", new Dictionary<string, string>());

            FP.Sections.Add("CRC_START", new Dictionary<string, string>());
            if (m_DownloadedConfigFileCRC != null)
            {
                FP.Sections["CRC_START"].Add("CRC", m_DownloadedConfigFileCRC);
            }
            else
            {
                FP.Sections["CRC_START"].Add("CRC", "");
            }
            FP.Sections.Add("CRC_END", new Dictionary<string, string>());

            FP.Sections.Add("AUDIOFILES_START", new Dictionary<string, string>());            
            if (fileNamesToBeExtracted.Count > 0)
            {
                foreach (var kvp in fileNamesToBeExtracted)
                {
                    FP.Sections["AUDIOFILES_START"].Add(kvp.Key.ToString(), kvp.Value);
                }
            }
            FP.Sections.Add("AUDIOFILES_END", new Dictionary<string, string>());

            FP.Sections.Add("AUDIOFILESDATA_START", new Dictionary<string, string>());
            string text;
            foreach (var kvp in fileNamesToBeExtracted)
            {
                text = strAudioDataDirPath + "\\" + kvp.Value;
                string strbytetoConvert = string.Empty;
                byte[] byteArray = new byte[0];

                if (File.Exists(text))
                {
                    FileStream fileStream = File.OpenRead(text);
                    byteArray = new byte[fileStream.Length];
                    fileStream.Read(byteArray, 0, byteArray.Length);
                    strbytetoConvert = Convert.ToBase64String(byteArray);
                    fileStream.Close();
                    if (!object.ReferenceEquals(strbytetoConvert, null))
                    {
                        FP.Sections["AUDIOFILESDATA_START"].Add(Path.GetFileName(text), "[ILBC_START]" + strbytetoConvert + "[ILBC_END]");
                    }
                    else
                    {
                        FP.Sections["AUDIOFILESDATA_START"].Add(Path.GetFileName(text), "[ILBC_START][ILBC_END]");
                    }
                }
                else
                {
                    FP.Sections["AUDIOFILESDATA_START"].Add(Path.GetFileName(text), "[ILBC_START][ILBC_END]");
                }
            }
            FP.Sections.Add("AUDIOFILESDATA_END", new Dictionary<string, string>());

            if (File.Exists(strConfigMapName))
            {
                File.Delete(strConfigMapName);
            }
            FP.Save(strConfigMapName);
            m_statusForm.MessageText = Path.GetFileName(strConfigMapName) + " successfully saved at \n" + Path.GetDirectoryName(strConfigMapName);
            m_statusForm.Informational = true;
            m_statusForm.ShowDialog(this);
        }

        /// <summary>
        /// Resets to serial mode, enables Discover and Format, and clears both config text boxes,
        /// which also disables the extract-config button through TextChanged. A single selected row
        /// whose port text is "USB" switches to USB mode; otherwise the port name's trailing number
        /// is applied as the COM setting.
        /// </summary>
        private void CheckConnectionType()
        {
            try
            {
                m_bIsUSBConnected = false;
                btnOMAPDiscoveredFiles.Enabled = true;
                btnFormat.Enabled = true;
                
                tbManageDiscoveredAudioConfig.Text = "";
                tbProgramDiscoveredAudioConfig.Text = "";
               

                if (DevicesDataGrid.SelectedRows.Count == 1)
                {                    
                    getPortNameFromSelection();
                    string strUSBConnection = getPortNameFromSelection();
                    if (strUSBConnection == "USB")
                    {
                        m_bIsUSBConnected = true;
                        btnOMAPDiscoveredFiles.Enabled = false;
                        btnFormat.Enabled = false;
                        m_evtLogger.LoggerData.RadioType = "XG-100P";
                    }
                    else
                    {
                        RadioCommands omapRadioCmds = new RadioCommands();
                        if (omapRadioCmds != null)
                        {
                            // The port name such as "COM7" is reduced to its trailing number for the
                            // serial setting. A name that does not parse throws, and the catch ignores
                            // it.
                            int iComPort = Convert.ToInt32(Regex.Match(strUSBConnection, @"\d+$").Value);

                            if (!omapRadioCmds.SetCOMPortSetting(iComPort))
                            {
                                MessageBox.Show("Failed to set COM port", MSGBOX_MG_WINDOW_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }                            
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Runs discovery only for a single selected serial row, after blanking its mark. The
        /// logged result follows RadioConnectionStatus, so a USB selection still writes an entry
        /// without contacting the radio.
        /// </summary>
        private void btnOMAPDiscoveredFiles_Click(object sender, EventArgs e)
        {
            try
            {
                m_evtLogger.LoggerData.Title = "Discovered Audio Files from radio.";
                m_evtLogger.LoggerData.TORLELINLicenseType = GetTORLELINLicenseIdWithType();

                m_evtLogger.LoggerData.ActionParameters.Add("N/A");
                if (DevicesDataGrid.SelectedRows.Count == 1 && !m_bIsUSBConnected)
                {
                    DataGridViewRow dgr = DevicesDataGrid.Rows[m_SelectedDeviceDataGridRowIndex];
                    dgr.Cells[SuccessColumn.Index].Value = m_iconBlank;
                    btnOMAPDiscoveredFiles.Enabled = false;
                    OMAPGetAudioFileList("Initializing...");
                    
                }
                btnOMAPDiscoveredFiles.Enabled = true;                
                Cursor = Cursors.Default;
                if( m_evtLogger.LoggerData.RadioConnectionStatus == "Success")
                {
                    m_evtLogger.LoggerData.Result = "Completed";
                }
                else
                {
                    m_evtLogger.LoggerData.Result = "NotCompleted";   
                }
                m_evtLogger.WriteSYRELINDataToEventLog(EventLogEntryType.Information, (Category)1, (EventMessageIds)1073742082);
                m_evtLogger.LoggerData.ClearFields();
            }
            catch (Exception)
            {
                btnOMAPDiscoveredFiles.Enabled = true;
                btnExtractSaveConfig.Enabled = true;
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Serial discovery: connect, check the flash size, refresh the row details, and read the
        /// listing, which UpdateOMAPAudioFileList turns into display names while remembering the
        /// .VAC name. After closing, it fills the active tab; the Manage tab first extracts the
        /// config to a temp folder so the display can mark listed files, then deletes that folder.
        /// The radio is reset out of program mode at the end.
        /// </summary>
        private void OMAPGetAudioFileList(string displayText)
        {
            Cursor = Cursors.WaitCursor;
            BeginStatus(m_OMAP_Progress);
            m_OMAP_Progress.ProgressBarForOMAP(displayText);
            string[] strPlanList = new string[0];
            string strAudioList = string.Empty;
            bool extractConfig = false;
            bool isPgmModeExited = false;
            // Both are cleared first, so a listing without a .VAC leaves no stale config from an
            // earlier radio.
            m_AudioConfigFileNameInRadio = "";
            m_AudioConfigFileNameInRadioPath = "";

            RadioCommands omapRadioCmds = new RadioCommands();
            int PortNum = omapRadioCmds.InitializeConnection();
            
            // Called after the connection opens but before UpdateOMAPRadioDetails, whose target
            // row it selects.
            string portName = getPortNameFromSelection();

            string discoverOMAP = "Discover OMAP Radio from " + portName;
            // Only a logger still holding "Unknown" gets the discovery action, so a calling
            // operation's action is kept.
            if (m_evtLogger.LoggerData.Action == "Unknown")
            {
                m_evtLogger.LoggerData.Action = discoverOMAP;
            }
            try
            {
                if (PortNum == (int)RadioIOManagedWrapper.RadioState.Success)
                {
                    m_bChkProgMode = false;
                    UInt32 fSize = omapRadioCmds.GetFlashSize();
                    m_evtLogger.LoggerData.RadioConnectionStatus = "Success";
                    m_evtLogger.LoggerData.RadioConnection = portName;
                    if (fSize > VA_SUPPORT_FLASH_SIZE)
                    {
                        UpdateOMAPRadioDetails(omapRadioCmds.GetRadioDetails());

                        // On a failed listing, both tabs show no files and "None".
                        if (omapRadioCmds.ProcessCommand(CommandModes.CODE_READ_ALL, ""))
                        {
                            strPlanList = omapRadioCmds.m_StrAudioList.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);                            
                            strPlanList = UpdateOMAPAudioFileList(strPlanList);
                        }
                        else
                        {
                            dgProgramAudioFileGridView.Rows.Clear();
                            dgManageAudioFileGridView.Rows.Clear();
                            tbProgramDiscoveredAudioConfig.Text = "None";
                            tbManageDiscoveredAudioConfig.Text = "None";
                        }
                    }
                    else
                    {
                        m_statusForm.MessageText = "Radio doesn't support Voice Annunciation feature";
                        m_statusForm.ShowDialog(this);
                        isPgmModeExited = true;
                    }
                    Cursor = Cursors.Default;
                    ProcessProgrammingDone(m_OMAP_Progress);
                }
                else
                {
                    m_statusForm.MessageText = "Could not initialize radio. Make sure radio is in programming mode, and the programming box or cable is connected to the correct port.";
                    omapRadioCmds.CloseConnection();
                    m_statusForm.ShowDialog(this);
                    ProcessProgrammingDone(m_OMAP_Progress);
                    this.Cursor = Cursors.Default;
                    return;
                }

                omapRadioCmds.CloseConnection();
                
                if (!isPgmModeExited)
                {
                    Cursor = Cursors.WaitCursor;
                    BeginStatus(m_OMAP_Progress);
                    m_OMAP_Progress.ProgressBarForOMAP("Updating Audio File(s) List...");
                    if (ProgramAudio.SelectedIndex == 0)
                    {                                                              
                        DisplayRadioAudioFilesProgramTab(strPlanList);                        
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(m_AudioConfigFileNameInRadio))
                        {
                            // Needs its own connection, since the one above is already closed.
                            extractConfig = ExtractAudioConfigFileFromRadio();
                        }
                        DisplayRadioAudioFilesManageTab(strPlanList);                        
                        if (!string.IsNullOrEmpty(m_AudioConfigFileNameInRadioPath))
                        {
                            if (extractConfig)
                            {                                
                                CommonUtils.DeleteFolderWithFiles(m_AudioConfigFileNameInRadioPath);
                                extractConfig = false;
                            }
                        }
                    }
                }

                if (!m_bChkProgMode)
                {
                    m_OMAP_Progress.ProgressBarForOMAP("Exiting from program mode...");
                    Thread.Sleep(1500);
                    ResetOMAPRadioFromProgramMode();
                }

                ProcessProgrammingDone(m_OMAP_Progress);               

                UpdateControls();
                Cursor = Cursors.Default;
            }
            catch (Exception)
            {                
                UpdateControls();
            }
        }
        /// <summary>
        /// Opens its own connection and reads the radio's config into a new temp folder. The folder
        /// path is stored even when the read fails, but the result is true only on success, and
        /// only then does the caller delete the folder.
        /// </summary>
        private bool ExtractAudioConfigFileFromRadio()
        {
            bool success = false;
            string strpath = "";
           
            RadioCommands omapRadioCmds = new RadioCommands();
            int PortNum = omapRadioCmds.InitializeConnection();
            if (PortNum == (int)RadioIOManagedWrapper.RadioState.Success)
            {
                m_evtLogger.LoggerData.RadioConnectionStatus = "Success";

                if (!string.IsNullOrEmpty(m_AudioConfigFileNameInRadio))
                {
                    m_AudioConfigFileNameInRadioPath = VoiceAnnunciationUtilities.CommonUtils.CreateTempFolder();
                    strpath = m_AudioConfigFileNameInRadioPath + "\\" + m_AudioConfigFileNameInRadio;

                    if (omapRadioCmds.ProcessCommand(CommandModes.CODE_READ, strpath))
                    {
                        success = true;
                    }
                }
            }
            else
            {
                m_statusForm.MessageText = "Could not initialize radio. Make sure radio is in programming mode, and the programming box or cable is connected to the correct port.";
                omapRadioCmds.CloseConnection();
                m_statusForm.ShowDialog(this);
                this.Cursor = Cursors.Default;
                return success;
            }
            omapRadioCmds.CloseConnection();
            return success;
        }

        /// <summary>
        /// Returns an array of the same length: .VAC names unchanged, others without extension.
        /// {"A.ILBC", "CFG.VAC"} gives {"A", "CFG.VAC"}, sets the config name to CFG.VAC and leaves
        /// m_plansToDelete holding only CFG.VAC. With several .VAC entries the last one becomes the
        /// name, and all of them are queued for removal.
        /// </summary>
        private string[] UpdateOMAPAudioFileList(string[] strAudioList)
        {
            string [] strAudioPlanList= new string[0];            
            m_AudioConfigFileNameInRadio = "";
            m_plansToDelete.Clear();
            try
            {
                string[] strOutFileNames = new string[strAudioList.Length];                

                for (int i = 0; i < strAudioList.Length; i++)
                {
                    if (strAudioList[i].ToUpper().Contains(".VAC"))
                    {
                        strOutFileNames[i] = strAudioList[i].ToString();
                        m_AudioConfigFileNameInRadio = strAudioList[i].ToString();
                        m_plansToDelete.Add(m_AudioConfigFileNameInRadio);
                    }
                    else
                    {
                        strOutFileNames[i] = Path.GetFileNameWithoutExtension(strAudioList[i]);
                    }
                }                

                return strOutFileNames;
            }
            catch(Exception ex)
            {
                m_statusForm.MessageText = ex.Message;
                m_statusForm.ShowDialog(this);
                return strAudioPlanList;
            }
            
        }

        /// <summary>
        /// Needs at least three ';'-separated parts (serial, firmware, radio type); fewer throws to
        /// the caller's catch. The type part is turned into a name by the logger.
        /// </summary>
        private void UpdateOMAPRadioDetails(string strRadioDetails)
        {
            string[] strDetails = strRadioDetails.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            DataGridViewRow dgr = DevicesDataGrid.Rows[m_SelectedDeviceDataGridRowIndex];
            dgr.Cells[SerialNumberColumn.Index].Value = strDetails[0];
            dgr.Cells[FirmwareVersionColumn.Index].Value = strDetails[1];
            m_evtLogger.LoggerData.RadioESN = strDetails[0];
            m_evtLogger.LoggerData.RadioType = m_evtLogger.LoggerData.GetRadioNameById(strDetails[2]);
            DevicesDataGrid.BeginEdit(true);
        }

        /// <summary>
        /// Sets the PortNumber attribute of /RadPersMgr/CommSettings to the port name with "COM"
        /// removed, so "COM7" is stored as "7". A missing file returns false without a message. The
        /// resolver is null, so external references in the file are not resolved, and only
        /// XmlException is caught.
        /// </summary>
        private bool SaveComSetting(string PortName)
        {
            bool bSuccess = false;
            //get the app data directory
            string SYRELINCommonConfigPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\Jalvelin\";
            string strSYRELINPath = SYRELINCommonConfigPath + @"SYRELIN\";
            string strTempFilePath = strSYRELINPath + "RadPersMgr.xml";

            if (File.Exists(strTempFilePath))
            {
                XmlDocument xmlAudioSettingsFileToModify = new XmlDocument();
                xmlAudioSettingsFileToModify.XmlResolver = null;
                xmlAudioSettingsFileToModify.PreserveWhitespace = false;
                try
                {
                    xmlAudioSettingsFileToModify.Load(strTempFilePath);

                    XmlElement xmlElement = xmlAudioSettingsFileToModify.SelectSingleNode("/RadPersMgr/CommSettings") as XmlElement;

                    if (xmlElement != null)
                    {
                        string strPort = PortName;
                        xmlElement.SetAttribute("PortNumber", strPort.Replace("COM", ""));
                        System.IO.StreamWriter sw = System.IO.File.CreateText(strTempFilePath);
                        xmlAudioSettingsFileToModify.Save(sw);
                        sw.Close();

                        bSuccess = true;

                    }
                    else
                    {
                        MessageBox.Show("Unable to find CommSettings element in SYRELIN Config File.", MSGBOX_MG_WINDOW_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        bSuccess = false;
                    }
                    

                   
                }
                catch (XmlException xmlEx)
                {
                    MessageBox.Show("Issue with XML file :" + xmlEx.Message, MSGBOX_MG_WINDOW_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    bSuccess = false;
                }
            }

            return bSuccess;
        }

        /// <summary>
        /// Selecting all enables Clear All straight away; the recount from CellValueChanged then
        /// sets the other buttons.
        /// </summary>
        private void btnProgramSelectAll_Click(object sender, EventArgs e)
        {
            SelectAllProgramGridItems();
            btnProgramClearAll.Enabled = true;
        }

        private void btnProgramClearAll_Click(object sender, EventArgs e)
        {
            ClearAllProgramGridItems();
            btnProgramClearAll.Enabled = false;

        }

        private void btnManageSelectAll_Click(object sender, EventArgs e)
        {
            SelectAllManageGridItems();
            btnManageClearAll.Enabled = true;
        }

        private void btnManageClearAll_Click(object sender, EventArgs e)
        {
            ClearAllManageGridItems();
            btnManageClearAll.Enabled = false;
        }

        /// <summary>
        /// Confirms, then formats the flash of the radio on the selected serial port. On success it
        /// empties both tabs, the delete list and the Manage count. Unlike discovery, the radio is
        /// not reset out of program mode afterwards. The event entry is written whether or not the
        /// user confirmed.
        /// </summary>
        private void btnFormat_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult selection = MessageBox.Show("Do You Want to Format Flash Drive?", MSGBOX_MG_WINDOW_NAME, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                
                if (selection.Equals(DialogResult.Yes))
                {
                    Cursor = Cursors.WaitCursor;
                    m_evtLogger.LoggerData.Title = "Formatted Flash Drive";
                    m_evtLogger.LoggerData.Action = "Format Flash Drive";
                    m_evtLogger.LoggerData.TORLELINLicenseType = GetTORLELINLicenseIdWithType();

                    m_evtLogger.LoggerData.ActionParameters.Add("N/A");
                    BeginStatus(m_OMAP_Progress);
                    m_OMAP_Progress.ProgressBarForOMAP("Initializing to Format...");
                    RadioCommands omapRadioCmds = new RadioCommands();
                    int PortNum = omapRadioCmds.InitializeConnection();
                    string portName = getPortNameFromSelection();
                    if (PortNum == (int)RadioIOManagedWrapper.RadioState.Success)
                    {
                        
                        m_OMAP_Progress.ProgressBarForOMAP("Formating Flash Drive...");
                        m_evtLogger.LoggerData.RadioConnectionStatus = "Success";
                        
                        UpdateOMAPRadioDetails(omapRadioCmds.GetRadioDetails());
                        if (omapRadioCmds.ProcessCommand(CommandModes.CODE_FORMAT, ""))
                        {
                            m_statusForm.MessageText = "Format Flash Drive successfully completed.";
                            m_statusForm.Informational = true;
                            m_statusForm.ShowDialog(this);
                            dgManageAudioFileGridView.Rows.Clear();
                            tbManageDiscoveredAudioConfig.Text = "None";
                            dgProgramAudioFileGridView.Rows.Clear();
                            tbProgramDiscoveredAudioConfig.Text = "None";
                            m_plansToDelete.Clear();
                            iManagedAudioFilesSelectedCount = 0;
                            UpdateOMAPStatus(OMAPActionResult.Success);
                        }
                        else
                        {
                            m_statusForm.MessageText = "Failed to Format";
                            m_statusForm.ShowDialog(this);
                            UpdateOMAPStatus(OMAPActionResult.Failure);
                        }
                        omapRadioCmds.CloseConnection();
                       
                        ProcessProgrammingDone(m_OMAP_Progress);
                        this.Cursor = Cursors.Default;
                    }
                    else
                    {
                        m_statusForm.MessageText = "Could not initialize radio. Make sure radio is in programming mode, and the programming box or cable is connected to the correct port.";
                        omapRadioCmds.CloseConnection();
                        m_statusForm.ShowDialog(this);
                        ProcessProgrammingDone(m_OMAP_Progress);
                        this.Cursor = Cursors.Default;
                        return;
                    }
                }

                m_evtLogger.WriteSYRELINDataToEventLog(EventLogEntryType.Information, (Category)1, (EventMessageIds)1073742082);
                m_evtLogger.LoggerData.ClearFields();
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show("Exception thrown at Format command" + ex.Message);
                UpdateOMAPStatus(OMAPActionResult.Failure);
            }
        }
        
        /// <summary>
        /// Recounts every checked row instead of adjusting by one, so the count stays right however
        /// many values changed.
        /// </summary>
        private void dgManageAudioFileGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
                this.iManagedAudioFilesSelectedCount = 0;
                foreach (DataGridViewRow dr in dgManageAudioFileGridView.Rows)
                {
                    if (Convert.ToBoolean(dr.Cells[chkBoxSelect.Name].Value))
                    {                        
                        this.iManagedAudioFilesSelectedCount++;
                    }
                }
                UpdateControls();            
        }
        
        /// <summary>
        /// Commits a checkbox click at once, so CellValueChanged fires on the click rather than
        /// when the cell loses focus.
        /// </summary>
        private void dgManageAudioFileGridView_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (dgManageAudioFileGridView.IsCurrentCellDirty)
            {
                dgManageAudioFileGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// "NONE" anywhere in the text, in any letter case, or empty text disables the
        /// extract-config button; any other text enables it.
        /// </summary>
        private void tbManageDiscoveredAudioConfig_TextChanged(object sender, EventArgs e)
        {
            if (tbManageDiscoveredAudioConfig.Text.ToUpper().Contains("NONE"))
            {
                btnExtractSaveConfig.Enabled = false;
                return;
            }
            if (string.IsNullOrEmpty(tbManageDiscoveredAudioConfig.Text))
            {
                btnExtractSaveConfig.Enabled = false;
                return;
            }
            btnExtractSaveConfig.Enabled = true;
        }

        /// <summary>
        /// Same recount as the Manage grid handler, for the Program grid's checkboxes.
        /// </summary>
        private void DiscoveredAudioListGrid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            this.iProgramAudioFilesSelectedCount = 0;
            foreach (DataGridViewRow dr in DiscoveredAudioListGrid.Rows)
            {
                if (Convert.ToBoolean(dr.Cells[ProgramChkBoxSelect.Name].Value))
                {
                    this.iProgramAudioFilesSelectedCount++;                    
                }
            }
            UpdateControls();
        }

        private void DiscoveredAudioListGrid_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (DiscoveredAudioListGrid.IsCurrentCellDirty)
            {
                DiscoveredAudioListGrid.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// Expects at least one selected cell. It records that row index for the serial status
        /// helpers, copies the port text into the logger, and returns it: "USB" for USB rows, or
        /// the port name such as COM3.
        /// </summary>
        private string getPortNameFromSelection()
        {
            m_SelectedDeviceDataGridRowIndex = DevicesDataGrid.SelectedCells[0].RowIndex;
            DataGridViewRow dgr = DevicesDataGrid.Rows[m_SelectedDeviceDataGridRowIndex];
            string radioName = Convert.ToString(dgr.Cells["PortName"].Value);
            m_evtLogger.LoggerData.RadioConnection = radioName;
            return radioName;
        }
    }//End of VoiceAnnunciationManagement
}
