/*
 * Lets a user pick a code type, a serial port and a code file, then loads that code into a radio
 * through a CodeLoader. A load first passes a license gate (TorlelinClientComponent and
 * SelectLicenseLoadCode) and a radio status check, and every early exit after logging starts is
 * written to the event log through EventViewerLog. It then opens a StatusForm on its own thread
 * and runs LoadCode on another, and the loader's ProgrammingDone event re-enables the form through
 * Invoke. Picking a file reads its header to show dependencies, CRC and comment. The "Wait for
 * Upgrade" checkbox state is kept in a one-line config file in the user's Personal folder.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using EventStream;
using CodeLoaderDll;
using Jalvelin.SYRELIN.EventLog;
using Jalvelin.TORLELIN;

namespace CodeLoaderUI
{
    /// <summary>
    /// Dialog hosting the whole load workflow; its Read Ver button opens a separate version-reading
    /// form that shares the curLoader field.
    /// </summary>
    public class CodeLoadForm : Form
    {
        #region Member Variables
        /// <summary>
        /// Path chosen by the last successful browse, set together with txtCodeFile and passed to
        /// UpdateFileInfo.
        /// </summary>
        private string m_codePath;
        private SplitContainer splitContainer1;
        private TextBox txtFileInfo;
        private Button btnBrowse;
        private TextBox txtCodeFile;
        private Label lblCodeFile;
        private GroupBox grpCodeTypes;
        private RadioButton radVrb;
        private RadioButton radVrm;
        private RadioButton radRhhc;
        private RadioButton radCh721;
        private RadioButton radMcu;
        private RadioButton radEcp;
        private RadioButton radOtp;
        private RadioButton radBootApp;
        private RadioButton radBurnApp;
        private Label lblPort;
        private ComboBox cboPorts;
        private Button btnLoad;
        private TextBox txtDisplay;
        private CheckBox chkWaitForUpgrade;
        private Button btnDone;
        private CheckBox chkGodMode;
        /// <summary>
        /// Folder that, joined with m_configFileName, names the file read at Load and rewritten
        /// whenever chkWaitForUpgrade changes.
        /// </summary>
        private string m_configPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\RadPersMgr";
        private string m_configFileName = "codeLoader.config";
        private Button btnQueryRadio;
        private Button btnEcp;
        /// <summary>
        /// One logger per form; its LoggerData is cleared at the start of each load, filled in
        /// across btnLoad_Click, and closed by the Done button.
        /// </summary>
        private EventViewerLog evtLogger;
        /// <summary>
        /// Recreated on every load and shown modally on its own thread.
        /// </summary>
        private StatusForm statusForm;
        /// <summary>
        /// Used by Read Ver; btnLoad_Click declares a local of the same name that hides this field.
        /// </summary>
        private CodeLoader curLoader;
        /// <summary>
        /// Port passed to the constructor; InitComPortCombo always lists it and Load selects it.
        /// </summary>
        private string initialComPort;
        /// <summary>
        /// Checked when the form closes; if it is still running it is aborted.
        /// </summary>
        private Thread verFormT;
        private HelpProvider helpProviderCodeLoader;
        private RadioButton radCh25;
        /// <summary>
        /// Lets text appending be marshalled onto the UI thread with Invoke.
        /// </summary>
        private delegate void TextWriteDelegate(string txt);
        #endregion

        #region Private Methods

        /// <summary>
        /// Update Textbox with status text
        /// </summary>
        /// <param name="txt"></param>
        private void UpdateDisplayBox(String txt)
        {
            txtDisplay.AppendText(txt);
        }
        /// <summary>
        /// Stream events can arrive on a worker thread, so the text is handed to the UI thread;
        /// Invoke blocks the raising thread until the text is appended.
        /// </summary>
        private void OnStreamWriteEvent(Object sender, StreamWriteEventArgs args)
        {
            if (InvokeRequired)
            {
                TextWriteDelegate tw = UpdateDisplayBox;
                object[] param = { args.textin };
                Invoke(tw, param);
            }
            else
            {
                txtDisplay.AppendText(args.textin);
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// The help file is looked up beside the executable, and the help keywords set in
        /// InitializeComponent are resolved against it for F1 help.
        /// </summary>
        public CodeLoadForm()
        {
            InitializeComponent();
            evtLogger = new EventViewerLog();
            AppDomain domain = AppDomain.CurrentDomain;
            String domDir = domain.BaseDirectory + "radpersmgr.chm";
            helpProviderCodeLoader.HelpNamespace = domDir;
        }

        /// <summary>
        /// A null or empty port leaves initialComPort null, so Load keeps the combo with no chosen
        /// item.
        /// </summary>
        public CodeLoadForm(string port)
            : this()
        {
            if (!string.IsNullOrEmpty(port))
            {
                initialComPort = port;
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Log the failed data to Event View log
        /// </summary>
        /// <param name="curLoader"></param>
        /// <param name="torlelinClientComponent"></param>
        private void FailedEventLogInfo(CodeLoader curLoader, Jalvelin.TORLELIN.TorlelinClientComponent torlelinClientComponent)
        {
            
                // Records code type and file name, the license type only when the component
                // reports a non-empty one, validation "Failed" and result "Not completed", then
                // writes one Information entry. The null check matters because the no-license
                // branch of btnLoad_Click passes the instance even when it is null.
                evtLogger.LoggerData.ActionParameters.Add("Code Type:  " + 
                        curLoader.GetHumanFriendlyModeString(GetChosenMode()) + " FileName: " + Path.GetFileName(txtCodeFile.Text));
                //if license type is not empty, log license type
                if (torlelinClientComponent != null && torlelinClientComponent.GetLicensesNameandType() != "")
                    evtLogger.LoggerData.TORLELINLicenseType = torlelinClientComponent.GetLicensesNameandType();
                //set licese validated status to failed
                evtLogger.LoggerData.TORLELINValidation = "Failed";
                evtLogger.LoggerData.Result = "Not completed";
                evtLogger.WriteSYRELINDataToEventLog(EventLogEntryType.Information, TestMessages.Category.None, TestMessages.EventMessageIds.RDOLoad);
        }

        /// <summary>
        /// initialize the control when Form Loaded
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CodeLoadForm_Load(object sender, EventArgs e)
        {   
            //initialize com port items
            InitComPortCombo();
            //get status of $waitforupgrade from config file
            try
            {
                // A first line of exactly "checked" checks the box; any other line unchecks it. A
                // missing file throws, is caught, and leaves the designer default (checked).
                // Setting Checked to a new value fires chkWaitForUpgrade_CheckedChanged, which
                // rewrites the same file.
                StreamReader sr = new StreamReader(m_configPath + "\\" + m_configFileName);
                if (sr.ReadLine() == "checked")
                {
                    chkWaitForUpgrade.Checked = true;
                }
                else
                {
                    chkWaitForUpgrade.Checked = false;
                }
                sr.Close();
            }
            catch (Exception )
            {
                //do nothing   
            }
            // InitComPortCombo has already added initialComPort to the list, so this assignment
            // finds a matching item.
            if (!string.IsNullOrEmpty(initialComPort))
            {
                cboPorts.SelectedItem = initialComPort;
            }
            System.Windows.Forms.ToolTip ToolTip1 = new System.Windows.Forms.ToolTip();
            ToolTip1.SetToolTip(this.btnEcp, "Reboot radio to operational (ECP/XGP) mode.");
            System.Windows.Forms.ToolTip ToolTip2 = new System.Windows.Forms.ToolTip();
            ToolTip2.SetToolTip(this.btnQueryRadio, "Query radio for current SW versions.");
            
            // The log panel is hidden and the form shrunk to the top panel; with Panel1 275 pixels
            // high, as SplitterDistance sets it, Height becomes 310.
            splitContainer1.Panel2.Hide();
            this.Height = splitContainer1.Panel1.Height + 35;
            btnDone.Visible = true;
        }

        /// <summary>
        /// btnLoad_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLoad_Click(object sender, EventArgs e)
        {
            txtDisplay.Clear();
            txtDisplay.Text = String.Empty;
            
            // Clears values from a previous attempt so they do not leak into this attempt's event
            // entry.
            evtLogger.LoggerData.ClearFields();

            //Check that input has been provided
            if (cboPorts.SelectedIndex == -1)
            {
                // Port is checked before file; either missing input shows a message and returns
                // before anything is logged.
                MessageBox.Show("COM Port not selected. Please choose COM Port",
                        "COM Port Error",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                return;
            }
            else if (txtCodeFile.Text == string.Empty)
            {
                MessageBox.Show("Please choose a file for loading into Radio.",
                        "Load File Error",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                return;
            }

            if (radBootApp.Checked)
            {
                // Button2 (No) is the default, so pressing Enter cancels the BootApp load.
                DialogResult result = MessageBox.Show(this, "                             *********  WARNING  *********" + Environment.NewLine + Environment.NewLine +
                      "Verify, using SRNs, that the selected BootApp file is correct for this Radio Type. An incorrect BootApp file could completely disable the radio.\n\nAre you sure you want to continue loading BootApp to this Radio?", "Radio Personality Manager", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);

                if (result == DialogResult.No)
                {
                    return;
                }

            }

            // This local loader is separate from the curLoader field that Read Ver uses.
            CodeLoader curLoader = new CodeLoader();
            curLoader.PortName = cboPorts.SelectedItem.ToString();
            curLoader.CodePath = txtCodeFile.Text;
            // Stays empty unless a license is chosen; it is passed to LoadCode.
            String strSelectedID = "";

            evtLogger.LoggerData.Title = "Radio code (firmware) was loaded";
            evtLogger.LoggerData.RadioConnection = curLoader.PortName;
            evtLogger.LoggerData.Action = "Load Code";
            //check for TORLELIN licenses, rdoprod
            Jalvelin.TORLELIN.TorlelinClientComponent torlelinClientComponent = Jalvelin.TORLELIN.TorlelinClientComponent.Instance;
            // Three outcomes: no licenses fails at once; licenses present but loading not
            // restricted proceeds with an empty ID; restricted loading picks an ID by license
            // count.
            if (torlelinClientComponent != null && torlelinClientComponent.IsLicensesAvailable())
            {
                SelectLicenseLoadCode licOption = new SelectLicenseLoadCode();
                if (licOption.IsLoadCodeRestricted)
                {
                    // Count 0 fails, count 1 takes the only ID without asking, and more than one
                    // shows the picker. Cancelling the picker, or a negative count, leaves the ID
                    // empty so the check below fails.
                    switch (licOption.LicensesCount)
                    {
                        case 0:
                            FailedEventLogInfo(curLoader, torlelinClientComponent);
                            MessageBox.Show("There is no valid license to load code to radio.", "Code Loader", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        case 1:
                            //if there is 1 license, we dont need to ask the use, just take it.
                            strSelectedID = licOption.SelectedID;
                            break;
                        default:
                            if (licOption.LicensesCount > 1 && licOption.ShowDialog() == DialogResult.OK)
                            {
                                strSelectedID = licOption.SelectedID;
                            }
                            break;
                    }
                    // A whitespace-only ID counts as none; this failure is logged but shows no
                    // message.
                    if (strSelectedID.Trim() == string.Empty)
                    {
                        FailedEventLogInfo(curLoader, torlelinClientComponent);
                        return;
                    }
                }
            }
            else //no available licenses
            {
                FailedEventLogInfo(curLoader, torlelinClientComponent);
                MessageBox.Show("A license must be attached to load code to radio", "Code Loader", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // A license text starting with "(" becomes a fixed notice, other non-empty text is
            // refreshed from the component and trimmed, and empty text becomes "Unknown"; the
            // result is then copied to the loader.
            if (evtLogger.LoggerData.TORLELINLicenseType.StartsWith("("))// if the TORLELIN license info is ".(Unknown action!)" do not use it
            {
                evtLogger.LoggerData.TORLELINLicenseType = "License Information is not available";
            }
            else if (evtLogger.LoggerData.TORLELINLicenseType != "")
            {
                evtLogger.LoggerData.TORLELINLicenseType = torlelinClientComponent.GetLicensesNameandType().Trim();
            }
            else
            {
                evtLogger.LoggerData.TORLELINLicenseType = "Unknown"; //when is 0 license found
            }
            curLoader.LicenseType = evtLogger.LoggerData.TORLELINLicenseType;
            //end check for TORLELIN licenses
            //Before we do this check the comport first
            if (!curLoader.portHandler.CheckRadioStatus())
            {
                // A failed radio status check is logged before any status window exists.
                FailedEventLogInfo(curLoader, torlelinClientComponent);
                return;
            }            

            // Built with the port text and this form, and reused below as the target of the
            // loader's events.
            statusForm = new StatusForm(cboPorts.Text, this);

            // Sharing the pipe sends the loader's progress output to the status window.
            curLoader.feedbackPipe = statusForm.feedbackPipe;

            curLoader.StatusForm = statusForm;
            // Events are wired both ways, begin and done to the status form and its abort back to
            // the loader, before either thread starts so no event is missed.
            curLoader.ProgrammingBegunEvent += new ProgrammingBegunEventHandler(statusForm.ProgrammingBegun);
            curLoader.ProgrammingDoneEvent += new ProgrammingDoneEventHandler(statusForm.ProgrammingDone);
            statusForm.ProgrammingAbortEvent += new ProgrammingAbortEventHandler(curLoader.ProgrammingAbort);

            //initialize thread to show StatusForm and start it             
            Thread newThread = new Thread(delegate()
            {
                statusForm.ShowDialog();
            });
            // ShowDialog on its own thread gives the status window its own message loop, so this
            // handler continues to the connection check instead of blocking.
            newThread.Start();

            // Added after the status form's handler; it re-enables this form when loading ends.
            curLoader.ProgrammingDoneEvent += new ProgrammingDoneEventHandler(DoneWithProgramming);
            // Disables Done and shows the wait cursor for the connection check and the load.
            EnableControls(false);

            //If there is a problem connecting to the radio, the operation will be considered done.
            bool connected = curLoader.CheckRadioConnection(GetChosenMode());
            // A failed connection ends the attempt here: Done and the cursor are restored and
            // LoadCode is never started.
            if (!connected)
            {
                //enable Done button
                this.btnDone.Enabled = true;
                //enable form controls
                EnableControls(true);
                return;
            }
            // GetChosenMode and the checkbox state are read inside the worker, when it runs.
            Thread loadThread = new Thread(delegate()
            {
                curLoader.LoadCode(GetChosenMode(), chkWaitForUpgrade.Checked, strSelectedID);
            });
            loadThread.Start();            

        }

        /// <summary>
        /// Initializes combo box with list of com ports
        /// </summary>
        private void InitComPortCombo()
        {
            // Clearing first removes the designer's COM1 and COM2, so only ports reported by
            // GetPortNames and the initial port are listed.
            cboPorts.Items.Clear();
            string[] ports = System.IO.Ports.SerialPort.GetPortNames();
            // Ports are keyed by number so they sort numerically rather than as text. For example,
            // COM10, COM2 and COM1 are listed as COM1, COM2, COM10. A duplicate name is added
            // once.
            Dictionary<int, string> portsByNum = new Dictionary<int, string>();
            int num = 0;
            foreach (var p in ports)
            {
                // Every "COM" is removed before parsing, so "COM12" becomes key 12; a name that
                // does not parse, such as lower-case "com3", is skipped here and added by the
                // second loop.
                string trimmed = p.Replace("COM", "");
                if (int.TryParse(trimmed, out num))
                {
                    if (!portsByNum.ContainsKey(num))
                    {
                        portsByNum.Add(num, p);
                    }
                }                
            }
            // Ascending key order.
            var sorted = portsByNum.OrderBy(portByNum=>portByNum.Key);
            foreach (KeyValuePair<int,string> port in sorted)
            {
                cboPorts.Items.Add(port.Value);
            }
            // Other names (/dev/tty* off Windows) follow, and the port the form was given is listed.
            foreach (var p in ports.Concat(new[] { initialComPort }))
            {
                if (!string.IsNullOrEmpty(p) && !cboPorts.Items.Contains(p))
                {
                    cboPorts.Items.Add(p);
                }
            }
        }

        /// <summary>
        /// opens File browser dialog to allow user to select code file
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // Only BootApp gets the .out filter; BurnApp and every other type get .cmp.
            FileDialog fd = new OpenFileDialog();
            // burn and boot apps are .out, everything else is .cmp 
            if (radBootApp.Checked)
            {
                fd.Filter = "Uncompressed Code Files (*.out)|*.out";
            }
            else
            {
                fd.Filter = "Compressed Code Files (*.cmp)|*.cmp";
            }
            // Cancelling leaves the path, m_codePath and the file info unchanged.
            if (fd.ShowDialog(this) == DialogResult.OK)
            {
                txtCodeFile.Text = fd.FileName;
                m_codePath = fd.FileName;
                UpdateFileInfo(m_codePath);
            }
        }
        /// <summary>
        /// radBootApp_CheckedChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radBootApp_CheckedChanged(object sender, EventArgs e)
        {
            // A plain substring test on the path; it only warns and focuses the box, and neither
            // clears the path nor blocks Load.
            if (radBootApp.Checked && txtCodeFile.Text.Contains(".cmp"))
            {
                MessageBox.Show("You have chosen to load BootApp, but a compressed code file has been selected.  Please choose an uncompressed file.");
                this.txtCodeFile.Focus();
            }
        }

        /// <summary>
        /// A throwaway CodeLoader reads the header of codePath. An empty textbox returns before the
        /// info box is cleared, so earlier info stays; any exception stops output silently and can
        /// leave partial text.
        /// </summary>
        private void UpdateFileInfo(string codePath)
        {
            try
            {   CodeLoader clear = new CodeLoader();
                clear.CodePath = codePath;
                
                if (txtCodeFile.Text == "")
                {
                    return;
                }
                this.txtFileInfo.Clear();

                // Files with no header dependencies list none.
                int depCount = clear.codeHandler.GetNumHeaderDependencies();
                if (depCount > 0)
                {
                    // depInfo objects hold the necessary details on each dependency ex. Type and Version
                    List<detailedDepInfo> depInfo = clear.codeHandler.GetHeaderDependencyInfo();
                    // cycle through and write out to the textbox
                    foreach (var i in depInfo)
                    {
                        // The header type is cast to CodeMode to get its display name.
                        txtFileInfo.AppendText(String.Format("Code Dependency: {0}\r\n", clear.GetHumanFriendlyModeString((CodeMode)i.type)));
                        
                        StringBuilder fileRev = new StringBuilder();
                        // With rel true, maj 3, min 7 and bld 12 the text is R03, then rev as it
                        // prints, then 07.12; bld 0 drops the .12 part and rel false gives P
                        // instead of R.
                        fileRev.Append(i.rel ? 'R' : 'P');
                        fileRev.Append(i.maj.ToString("D2"));
                        fileRev.Append(i.rev);
                        fileRev.Append(i.min.ToString("D2"));
                        if (i.bld > 0)
                        {
                            fileRev.Append(".");
                            fileRev.Append(i.bld);
                        }

                        txtFileInfo.AppendText(fileRev.ToString());
                        txtFileInfo.AppendText("\r\n\r\n");
                    }
                }
                // Then the header's CRC and comment; code that does not match its header is reported.
                byte[] code = clear.codeHandler.ReadCompressedCode();
                // Intact needs the compressed size below the file length, leaving room for the
                // header, and the header CRC equal to a 32-bit CRC over the code bytes; if the
                // size test fails the CRC is not computed. The CRC prints as eight upper-case hex
                // digits, so 0x1A2B shows as 00001A2B.
                bool intact = clear.codeHandler.GetCompressedCodeSize() < new FileInfo(codePath).Length
                        && clear.codeHandler.GetHeaderCrcValue() == new CrcChecker().Get32BitCrc(code, code.Length);
                txtFileInfo.AppendText(String.Format("CRC: {0:X8}{1}\r\nComment: {2}\r\n", clear.codeHandler.GetHeaderCrcValue(),
                        intact ? "" : " - corrupt file: header or code does not check", clear.codeHandler.GetHeaderCommentStr()));
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// GetChosenMode
        /// </summary>
        /// <returns></returns>
        private CodeMode GetChosenMode()
        {
            // The first checked button wins in this fixed order, and none checked gives Unknown;
            // the designer checks radEcp by default, and the VRB and VRM buttons are hidden.
            CodeMode result = CodeMode.Unknown;
            if (radBootApp.Checked)
            {
                result = CodeMode.BootApp;
            }
            else if (radBurnApp.Checked)
            {
                result = CodeMode.BurnApp;
            }
            else if (radCh721.Checked)
            {
                result = CodeMode.Ch721;
            }
            else if (radCh25.Checked)
            {
                result = CodeMode.Ch25;
            }
            else if (radEcp.Checked)
            {
                result = CodeMode.Ecp;
            }
            else if (radMcu.Checked)
            {
                result = CodeMode.MCU;
            }                        
            else if (radOtp.Checked)
            {
                result = CodeMode.OTP;
            }
            else if (radRhhc.Checked)
            {
                result = CodeMode.HHC;
            }
            else if (radVrb.Checked)
            {
                result = CodeMode.Vrb;
            }
            else if (radVrm.Checked)
            {
                result = CodeMode.Vrm;
            }          
            
            return result;
        }

        /// <summary>
        /// DoneWithProgramming
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void DoneWithProgramming(Object sender, ProgrammingDoneEventArgs args)
        {
            // Raised from the loading thread, so Invoke moves the work onto the UI thread and
            // blocks the loader until it is done.
            if (InvokeRequired)
            {
                EnableControlsDelegate d = EnableControls;
                Invoke(d, new object[] { true });
            }
            else
            {
                EnableControls(true);
            }
        }

        /// <summary>
        /// Only the Done button and the cursor change; the Load button stays enabled.
        /// </summary>
        private void EnableControls(bool enable)
        {
            btnDone.Enabled = enable;
            if (enable)
            {
                Cursor = Cursors.Default;
            }
            else
            {
                Cursor = Cursors.WaitCursor;
            }
        }
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CodeLoadForm));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.btnQueryRadio = new System.Windows.Forms.Button();
            this.btnEcp = new System.Windows.Forms.Button();
            this.btnDone = new System.Windows.Forms.Button();
            this.chkWaitForUpgrade = new System.Windows.Forms.CheckBox();
            this.txtFileInfo = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.txtCodeFile = new System.Windows.Forms.TextBox();
            this.lblCodeFile = new System.Windows.Forms.Label();
            this.grpCodeTypes = new System.Windows.Forms.GroupBox();
            this.radCh25 = new System.Windows.Forms.RadioButton();
            this.radVrb = new System.Windows.Forms.RadioButton();
            this.radVrm = new System.Windows.Forms.RadioButton();
            this.radRhhc = new System.Windows.Forms.RadioButton();
            this.radCh721 = new System.Windows.Forms.RadioButton();
            this.radMcu = new System.Windows.Forms.RadioButton();
            this.radEcp = new System.Windows.Forms.RadioButton();
            this.radOtp = new System.Windows.Forms.RadioButton();
            this.radBootApp = new System.Windows.Forms.RadioButton();
            this.radBurnApp = new System.Windows.Forms.RadioButton();
            this.lblPort = new System.Windows.Forms.Label();
            this.cboPorts = new System.Windows.Forms.ComboBox();
            this.btnLoad = new System.Windows.Forms.Button();
            this.chkGodMode = new System.Windows.Forms.CheckBox();
            this.txtDisplay = new System.Windows.Forms.TextBox();
            this.helpProviderCodeLoader = new System.Windows.Forms.HelpProvider();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.grpCodeTypes.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(9, 12);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.btnQueryRadio);
            this.splitContainer1.Panel1.Controls.Add(this.btnEcp);
            this.splitContainer1.Panel1.Controls.Add(this.btnDone);
            this.splitContainer1.Panel1.Controls.Add(this.chkWaitForUpgrade);
            this.splitContainer1.Panel1.Controls.Add(this.txtFileInfo);            
            this.splitContainer1.Panel1.Controls.Add(this.btnBrowse);
            this.splitContainer1.Panel1.Controls.Add(this.txtCodeFile);
            this.splitContainer1.Panel1.Controls.Add(this.lblCodeFile);
            this.splitContainer1.Panel1.Controls.Add(this.grpCodeTypes);
            this.splitContainer1.Panel1.Controls.Add(this.lblPort);
            this.splitContainer1.Panel1.Controls.Add(this.cboPorts);
            this.splitContainer1.Panel1.Controls.Add(this.btnLoad);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.chkGodMode);
            this.splitContainer1.Panel2.Controls.Add(this.txtDisplay);
            this.splitContainer1.Size = new System.Drawing.Size(501, 503);
            this.splitContainer1.SplitterDistance = 275;
            this.splitContainer1.SplitterWidth = 8;
            this.splitContainer1.TabIndex = 0;
            // 
            // btnQueryRadio
            // 
            this.btnQueryRadio.Location = new System.Drawing.Point(208, 231);
            this.btnQueryRadio.Name = "btnQueryRadio";
            this.btnQueryRadio.Size = new System.Drawing.Size(76, 26);
            this.btnQueryRadio.TabIndex = 8;
            this.btnQueryRadio.Text = "Read Ver";
            this.btnQueryRadio.UseVisualStyleBackColor = true;
            this.btnQueryRadio.Click += new System.EventHandler(this.btnQueryRadio_Click);
            // 
            // btnEcp
            // 
            this.btnEcp.Location = new System.Drawing.Point(151, 232);
            this.btnEcp.Name = "btnEcp";
            this.btnEcp.Size = new System.Drawing.Size(36, 26);
            this.btnEcp.TabIndex = 11;
            this.btnEcp.Text = "ECP";
            this.btnEcp.UseVisualStyleBackColor = true;
            this.btnEcp.Visible = false;
            this.btnEcp.Click += new System.EventHandler(this.btnEcp_Click);
            // 
            // btnDone
            // 
            this.btnDone.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnDone.Location = new System.Drawing.Point(412, 231);
            this.btnDone.Name = "btnDone";
            this.btnDone.Size = new System.Drawing.Size(76, 26);
            this.btnDone.TabIndex = 10;
            this.btnDone.Text = "Done";
            this.btnDone.UseVisualStyleBackColor = true;
            this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
            // 
            // chkWaitForUpgrade
            // 
            this.chkWaitForUpgrade.AutoSize = true;
            this.chkWaitForUpgrade.Checked = true;
            this.chkWaitForUpgrade.CheckState = System.Windows.Forms.CheckState.Checked;
            this.helpProviderCodeLoader.SetHelpKeyword(this.chkWaitForUpgrade, "html\\Wait_for_Upgrade.htm");
            this.helpProviderCodeLoader.SetHelpNavigator(this.chkWaitForUpgrade, System.Windows.Forms.HelpNavigator.Topic);
            this.chkWaitForUpgrade.Location = new System.Drawing.Point(76, 210);
            this.chkWaitForUpgrade.Name = "chkWaitForUpgrade";
            this.helpProviderCodeLoader.SetShowHelp(this.chkWaitForUpgrade, true);
            this.chkWaitForUpgrade.Size = new System.Drawing.Size(107, 17);
            this.chkWaitForUpgrade.TabIndex = 7;
            this.chkWaitForUpgrade.Text = "Wait for Upgrade";
            this.chkWaitForUpgrade.UseVisualStyleBackColor = true;
            this.chkWaitForUpgrade.CheckedChanged += new System.EventHandler(this.chkWaitForUpgrade_CheckedChanged);
            // 
            // txtFileInfo
            // 
            this.txtFileInfo.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.txtFileInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtFileInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFileInfo.ForeColor = System.Drawing.SystemColors.Highlight;
            this.txtFileInfo.Location = new System.Drawing.Point(277, 47);
            this.txtFileInfo.Multiline = true;
            this.txtFileInfo.Name = "txtFileInfo";
            this.txtFileInfo.ReadOnly = true;
            this.txtFileInfo.Size = new System.Drawing.Size(221, 124);
            this.txtFileInfo.TabIndex = 3;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnBrowse.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBrowse.Location = new System.Drawing.Point(461, 181);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(27, 19);
            this.btnBrowse.TabIndex = 6;
            this.btnBrowse.Text = "...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // txtCodeFile
            // 
            this.txtCodeFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.helpProviderCodeLoader.SetHelpKeyword(this.txtCodeFile, "html\\Code_File.htm");
            this.helpProviderCodeLoader.SetHelpNavigator(this.txtCodeFile, System.Windows.Forms.HelpNavigator.Topic);
            this.txtCodeFile.Location = new System.Drawing.Point(76, 180);
            this.txtCodeFile.MaxLength = 260;
            this.txtCodeFile.Name = "txtCodeFile";
            this.helpProviderCodeLoader.SetShowHelp(this.txtCodeFile, true);
            this.txtCodeFile.Size = new System.Drawing.Size(379, 20);
            this.txtCodeFile.TabIndex = 5;
            // 
            // lblCodeFile
            // 
            this.lblCodeFile.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblCodeFile.AutoSize = true;
            this.lblCodeFile.Location = new System.Drawing.Point(4, 185);
            this.lblCodeFile.Name = "lblCodeFile";
            this.lblCodeFile.Size = new System.Drawing.Size(54, 13);
            this.lblCodeFile.TabIndex = 4;
            this.lblCodeFile.Text = "Code File:";
            // 
            // grpCodeTypes
            // 
            this.grpCodeTypes.Controls.Add(this.radCh25);
            this.grpCodeTypes.Controls.Add(this.radVrb);
            this.grpCodeTypes.Controls.Add(this.radVrm);
            this.grpCodeTypes.Controls.Add(this.radRhhc);
            this.grpCodeTypes.Controls.Add(this.radCh721);
            this.grpCodeTypes.Controls.Add(this.radMcu);
            this.grpCodeTypes.Controls.Add(this.radEcp);
            this.grpCodeTypes.Controls.Add(this.radOtp);
            this.grpCodeTypes.Controls.Add(this.radBootApp);
            this.grpCodeTypes.Controls.Add(this.radBurnApp);
            this.helpProviderCodeLoader.SetHelpKeyword(this.grpCodeTypes, "html\\Code_Type.htm");
            this.helpProviderCodeLoader.SetHelpNavigator(this.grpCodeTypes, System.Windows.Forms.HelpNavigator.Topic);
            this.grpCodeTypes.Location = new System.Drawing.Point(12, 16);
            this.grpCodeTypes.Name = "grpCodeTypes";
            this.helpProviderCodeLoader.SetShowHelp(this.grpCodeTypes, true);
            this.grpCodeTypes.Size = new System.Drawing.Size(259, 144);
            this.grpCodeTypes.TabIndex = 0;
            this.grpCodeTypes.TabStop = false;
            this.grpCodeTypes.Text = "Code Type";
            // 
            // radVrb
            // 
            this.radVrb.AutoSize = true;
            this.helpProviderCodeLoader.SetHelpKeyword(this.radVrb, "html\\Code_Type.htm");
            this.helpProviderCodeLoader.SetHelpNavigator(this.radVrb, System.Windows.Forms.HelpNavigator.Topic);
            this.radVrb.Location = new System.Drawing.Point(18, 121);
            this.radVrb.Name = "radVrb";
            this.helpProviderCodeLoader.SetShowHelp(this.radVrb, true);
            this.radVrb.Size = new System.Drawing.Size(47, 17);
            this.radVrb.TabIndex = 8;
            this.radVrb.Text = "VRB";
            this.radVrb.UseVisualStyleBackColor = true;
            this.radVrb.Visible = false;
            // 
            // radVrm
            // 
            this.radVrm.AutoSize = true;
            this.helpProviderCodeLoader.SetHelpKeyword(this.radVrm, "html\\Code_Type.htm");
            this.helpProviderCodeLoader.SetHelpNavigator(this.radVrm, System.Windows.Forms.HelpNavigator.Topic);
            this.radVrm.Location = new System.Drawing.Point(107, 121);
            this.radVrm.Name = "radVrm";
            this.helpProviderCodeLoader.SetShowHelp(this.radVrm, true);
            this.radVrm.Size = new System.Drawing.Size(49, 17);
            this.radVrm.TabIndex = 7;
            this.radVrm.Text = "VRM";
            this.radVrm.UseVisualStyleBackColor = true;
            this.radVrm.Visible = false;
            // 
            // radRhhc
            // 
            this.radRhhc.AutoSize = true;
            this.helpProviderCodeLoader.SetHelpKeyword(this.radRhhc, "html\\Code_Type.htm");
            this.helpProviderCodeLoader.SetHelpNavigator(this.radRhhc, System.Windows.Forms.HelpNavigator.Topic);
            this.radRhhc.Location = new System.Drawing.Point(107, 72);
            this.radRhhc.Name = "radRhhc";
            this.helpProviderCodeLoader.SetShowHelp(this.radRhhc, true);
            this.radRhhc.Size = new System.Drawing.Size(114, 17);
            this.radRhhc.TabIndex = 6;
            this.radRhhc.Text = "HHC-731 MainApp";
            this.radRhhc.UseVisualStyleBackColor = true;
            // 
            // radCh721
            // 
            this.radCh721.AutoSize = true;
            this.helpProviderCodeLoader.SetHelpKeyword(this.radCh721, "html\\Code_Type.htm");
            this.helpProviderCodeLoader.SetHelpNavigator(this.radCh721, System.Windows.Forms.HelpNavigator.Topic);
            this.radCh721.Location = new System.Drawing.Point(107, 48);
            this.radCh721.Name = "radCh721";
            this.helpProviderCodeLoader.SetShowHelp(this.radCh721, true);
            this.radCh721.Size = new System.Drawing.Size(103, 17);
            this.radCh721.TabIndex = 5;
            this.radCh721.Text = "CH721 MainApp";
            this.radCh721.UseVisualStyleBackColor = true;
            // 
            // radMcu
            // 
            this.radMcu.AutoSize = true;
            this.helpProviderCodeLoader.SetHelpKeyword(this.radMcu, "html\\Code_Type.htm");
            this.helpProviderCodeLoader.SetHelpNavigator(this.radMcu, System.Windows.Forms.HelpNavigator.Topic);
            this.radMcu.Location = new System.Drawing.Point(107, 25);
            this.radMcu.Name = "radMcu";
            this.helpProviderCodeLoader.SetShowHelp(this.radMcu, true);
            this.radMcu.Size = new System.Drawing.Size(49, 17);
            this.radMcu.TabIndex = 4;
            this.radMcu.Text = "MCU";
            this.radMcu.UseVisualStyleBackColor = true;
            // 
            // radEcp
            // 
            this.radEcp.AutoSize = true;
            this.radEcp.Checked = true;
            this.helpProviderCodeLoader.SetHelpKeyword(this.radEcp, "html\\Code_Type.htm");
            this.helpProviderCodeLoader.SetHelpNavigator(this.radEcp, System.Windows.Forms.HelpNavigator.Topic);
            this.radEcp.Location = new System.Drawing.Point(18, 96);
            this.radEcp.Name = "radEcp";
            this.helpProviderCodeLoader.SetShowHelp(this.radEcp, true);
            this.radEcp.Size = new System.Drawing.Size(73, 17);
            this.radEcp.TabIndex = 3;
            this.radEcp.TabStop = true;
            this.radEcp.Text = "ECP/XGP";
            this.radEcp.UseVisualStyleBackColor = true;
            // 
            // radOtp
            // 
            this.radOtp.AutoSize = true;
            this.helpProviderCodeLoader.SetHelpKeyword(this.radOtp, "html\\Code_Type.htm");
            this.helpProviderCodeLoader.SetHelpNavigator(this.radOtp, System.Windows.Forms.HelpNavigator.Topic);
            this.radOtp.Location = new System.Drawing.Point(18, 72);
            this.radOtp.Name = "radOtp";
            this.helpProviderCodeLoader.SetShowHelp(this.radOtp, true);
            this.radOtp.Size = new System.Drawing.Size(47, 17);
            this.radOtp.TabIndex = 2;
            this.radOtp.Text = "OTP";
            this.radOtp.UseVisualStyleBackColor = true;
            // 
            // radBootApp
            // 
            this.radBootApp.AutoSize = true;
            this.helpProviderCodeLoader.SetHelpKeyword(this.radBootApp, "html\\Code_Type.htm");
            this.helpProviderCodeLoader.SetHelpNavigator(this.radBootApp, System.Windows.Forms.HelpNavigator.Topic);
            this.radBootApp.Location = new System.Drawing.Point(18, 48);
            this.radBootApp.Name = "radBootApp";
            this.helpProviderCodeLoader.SetShowHelp(this.radBootApp, true);
            this.radBootApp.Size = new System.Drawing.Size(66, 17);
            this.radBootApp.TabIndex = 1;
            this.radBootApp.Text = "BootApp";
            this.radBootApp.UseVisualStyleBackColor = true;
            // 
            // radBurnApp
            // 
            this.radBurnApp.AutoSize = true;
            this.helpProviderCodeLoader.SetHelpKeyword(this.radBurnApp, "html\\Code_Type.htm");
            this.helpProviderCodeLoader.SetHelpNavigator(this.radBurnApp, System.Windows.Forms.HelpNavigator.Topic);
            this.radBurnApp.Location = new System.Drawing.Point(18, 25);
            this.radBurnApp.Name = "radBurnApp";
            this.helpProviderCodeLoader.SetShowHelp(this.radBurnApp, true);
            this.radBurnApp.Size = new System.Drawing.Size(66, 17);
            this.radBurnApp.TabIndex = 0;
            this.radBurnApp.Text = "BurnApp";
            this.radBurnApp.UseVisualStyleBackColor = true;
            // 
            // lblPort
            // 
            this.lblPort.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblPort.AutoSize = true;
            this.lblPort.Location = new System.Drawing.Point(306, 21);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new System.Drawing.Size(56, 13);
            this.lblPort.TabIndex = 1;
            this.lblPort.Text = "COM Port:";
            // 
            // cboPorts
            // 
            this.cboPorts.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cboPorts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPorts.FormattingEnabled = true;
            this.helpProviderCodeLoader.SetHelpKeyword(this.cboPorts, "html\\COM_Port.htm");
            this.helpProviderCodeLoader.SetHelpNavigator(this.cboPorts, System.Windows.Forms.HelpNavigator.Topic);
            this.cboPorts.Items.AddRange(new object[] {
            "COM1",
            "COM2"});
            this.cboPorts.Location = new System.Drawing.Point(380, 19);
            this.cboPorts.Name = "cboPorts";
            this.helpProviderCodeLoader.SetShowHelp(this.cboPorts, true);
            this.cboPorts.Size = new System.Drawing.Size(75, 21);
            this.cboPorts.TabIndex = 2;
            // 
            // btnLoad
            // 
            this.btnLoad.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLoad.Location = new System.Drawing.Point(311, 231);
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Size = new System.Drawing.Size(76, 26);
            this.btnLoad.TabIndex = 9;
            this.btnLoad.Text = "&Load";
            this.btnLoad.UseVisualStyleBackColor = true;
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // chkGodMode
            // 
            this.chkGodMode.AutoSize = true;
            this.chkGodMode.Location = new System.Drawing.Point(407, 191);
            this.chkGodMode.Name = "chkGodMode";
            this.chkGodMode.Size = new System.Drawing.Size(73, 17);
            this.chkGodMode.TabIndex = 1;
            this.chkGodMode.Text = "god mode";
            this.chkGodMode.UseVisualStyleBackColor = true;
            // 
            // txtDisplay
            // 
            this.txtDisplay.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDisplay.BackColor = System.Drawing.SystemColors.WindowText;
            this.txtDisplay.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDisplay.ForeColor = System.Drawing.Color.Lime;
            this.txtDisplay.Location = new System.Drawing.Point(7, 12);
            this.txtDisplay.Multiline = true;
            this.txtDisplay.Name = "txtDisplay";
            this.txtDisplay.ReadOnly = true;
            this.txtDisplay.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtDisplay.Size = new System.Drawing.Size(486, 170);
            this.txtDisplay.TabIndex = 0;
            // 
            // radCh25
            // 
            this.radCh25.AutoSize = true;
            this.helpProviderCodeLoader.SetHelpKeyword(this.radCh25, "html\\Code_Type.htm");
            this.helpProviderCodeLoader.SetHelpNavigator(this.radCh25, System.Windows.Forms.HelpNavigator.Topic);
            this.radCh25.Location = new System.Drawing.Point(107, 96);
            this.radCh25.Name = "radCh25";
            this.helpProviderCodeLoader.SetShowHelp(this.radCh25, true);
            this.radCh25.Size = new System.Drawing.Size(97, 17);
            this.radCh25.TabIndex = 9;
            this.radCh25.Text = "CH25 MainApp";
            this.radCh25.UseVisualStyleBackColor = true;
            // 
            // CodeLoadForm
            // 
            this.ClientSize = new System.Drawing.Size(519, 527);
            this.Controls.Add(this.splitContainer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.helpProviderCodeLoader.SetHelpKeyword(this, "html\\CodeLoader.htm");
            this.helpProviderCodeLoader.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CodeLoadForm";
            this.helpProviderCodeLoader.SetShowHelp(this, true);
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Load Code";
            this.Load += new System.EventHandler(this.CodeLoadForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CodeLoadForm_FormClosing);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.grpCodeTypes.ResumeLayout(false);
            this.grpCodeTypes.PerformLayout();
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Closes the dialog box
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDone_Click(object sender, EventArgs e)
        {
            // The logger is closed before the form; Done's DialogResult is OK, which also ends the
            // form when it is shown modally.
            evtLogger.Close();
            this.Close();
        }

        /// <summary>
        /// opens FirmVerReadForm to allow reading RDI for all PCU Firmware Versions
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnQueryRadio_Click(object sender, EventArgs e)
        {
            // Validate COM port is selected
            if (!VerifyComPortSelected())
            { return; }

            // VerifyComPortSelected tests Text; with a DropDownList combo, non-empty text means an
            // item is selected, so SelectedItem below is set.
            FirmVerReadForm FirmReadForm = new FirmVerReadForm(cboPorts.Text, false);

            // Stored in the field so the version form and its abort handler share this loader.
            curLoader = new CodeLoader(); 

            curLoader.PortName = cboPorts.SelectedItem.ToString();
            curLoader.CodePath = txtCodeFile.Text;

            // A failed status check returns without showing the version form.
            if (!curLoader.portHandler.CheckRadioStatus())
                return;


            // IsVerClick stays true while the version form is open and is reset when ShowDialog
            // returns.
            curLoader.IsVerClick = true;

            // Reading events go to the version form and its abort back to the loader, all wired
            // before the form is shown.
            curLoader.FirmVerDisplayUpdateEvent += new FirmVerDisplayUpdateEventHandler(FirmReadForm.FirmVerDisplayUpdateEventDef);
            curLoader.VerReadingBegunEvent += new VerReadingBegunEventHandler(FirmReadForm.VerReadingBegun);
            curLoader.VerReadingDoneEvent += new VerReadingDoneEventHandler(FirmReadForm.VerReadingDone);
            FirmReadForm.VerReadAbortEvent += new VersionReadAbortEventHandler(curLoader.VerReadAbort);

            FirmReadForm.FirmVerCodeLoader = curLoader;

            // Blocks until the version form is closed.
            FirmReadForm.ShowDialog();

            Cursor = Cursors.WaitCursor;          
            curLoader.IsVerClick = false;
            Cursor = Cursors.Default;       
        }

       

        private void btnEcp_Click(object sender, EventArgs e)
        {
           
        }
        /// <summary>
        /// verify Com port is selected
        /// </summary>
        /// <returns></returns>
        private bool VerifyComPortSelected()
        {
            // Any non-empty port text passes; the message is the only feedback on failure.
            if (string.IsNullOrEmpty(this.cboPorts.Text))
            {
                MessageBox.Show("You must select a valid COM port for this feature.");
                return false;
            }
            return true;
        }
        /// <summary>
        /// close all the windows from this form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CodeLoadForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Null means no version thread was stored; a live one is aborted so it does not
            // outlive the form.
            if (verFormT != null)
            {
                if (verFormT.IsAlive)
                    verFormT.Abort();
            }           
        }

        /// <summary>
        /// Overwrites the file with "checked" or "unchecked", the two values Load reads.
        /// CreateDirectory does nothing if the folder exists, and any write error is ignored, so
        /// the box still toggles without saving.
        /// </summary>
        private void chkWaitForUpgrade_CheckedChanged(object sender, EventArgs e)
        {         
           
            try
            {
                //write $waitforupgrade status to config file
                Directory.CreateDirectory(m_configPath);
                {
                    // Only chkWaitForUpgrade is wired to this handler, so sender is that checkbox.
                    CheckBox cb = (CheckBox)sender;
                    StreamWriter sw = new StreamWriter(m_configPath + "\\" + m_configFileName, false);
                    if (cb.Checked)
                    {
                        sw.WriteLine("checked");
                    }
                    else
                    {
                        sw.WriteLine("unchecked");
                    }
                    sw.Close();
                }
              

            }
            catch (Exception )
            {
                //do nothing
            }
        }
        #endregion
    }
}
