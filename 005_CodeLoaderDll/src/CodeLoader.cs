/*
 * Declares the event arguments, delegates, code-mode and offset enums and device-tag record used
 * around a code-loading operation, plus StatusForm, a small always-on-top window that reports its
 * progress. Text written into the form's feedbackPipe raises StreamWriteEvent, which
 * OnStreamWriteEvent carries onto the UI thread before UpdateStatusBox replaces the shown text.
 * When a completion phrase arrives, Done is enabled, and that flag also decides how closing
 * behaves. The ProgrammingBegun and ProgrammingDone handlers switch the wait cursor and add the
 * result to the title. Closing before completion asks the user to confirm and then raises
 * ProgrammingAbortEvent.
 */
using System;
using System.Timers;
using System.IO.Ports;
using System.Windows.Forms;
using Jalvelin.SYRELIN.EventLog;
using EventStream;
using CodeHeaderWrapper;
using TorlelinClientComponent;


namespace CodeLoaderDll
{
    public delegate void ProgrammingBegunEventHandler(object sender, ProgrammingBegunEventArgs args);
    public delegate void ProgrammingDoneEventHandler(object sender,   ProgrammingDoneEventArgs args);
    public delegate void ProgrammingAbortEventHandler(object sender,  ProgrammingAbortEventArgs args);
    public delegate void VerReadingBegunEventHandler(object sender,   VerReadingBegunEventArgs args);
    public delegate void VerReadingDoneEventHandler(object sender, VerReadingDoneEventArgs args);
    public delegate void FirmVerDisplayUpdateEventHandler(object sender, FirmVerDisplayUpdateEventArgs args);

    public class ProgrammingBegunEventArgs : EventArgs
    {
        public string portName;

        public ProgrammingBegunEventArgs(string prtName)
        {
            portName    = prtName;
        }
    }

    public class ProgrammingDoneEventArgs : EventArgs
    {
        public bool successful;

        public ProgrammingDoneEventArgs(bool success)
        {
            successful  = success;
        }
    }

    public class ProgrammingAbortEventArgs : EventArgs
    {
        public bool successful;

        public ProgrammingAbortEventArgs(bool success)
        {
            successful = success;
        }
    }

    public class VerReadingBegunEventArgs : EventArgs
    {
        public string portName;

        public VerReadingBegunEventArgs(string prtName)
        {
            portName = prtName;
        }
    }

    public class VerReadingDoneEventArgs : EventArgs
    {
        public bool successful;

        public VerReadingDoneEventArgs(bool success)
        {
            successful = success;
        }
    }

    public class FirmVerDisplayUpdateEventArgs : EventArgs
    {
        public System.Int16 readPercent;
        public string msgToDispaly;

        public FirmVerDisplayUpdateEventArgs(string message, System.Int16 percentage)
        {
            msgToDispaly = message;
            readPercent = percentage;
        }
    }

    public enum CodeMode
    {
        //This enumerations are in the Firmware
        CODE_MODE_BURNAPP       = 0,
        CODE_MODE_MCU           = 1,
        CODE_MODE_CAN_CH721     = 3,            //Applies to CF721_CAN
        /// <summary>
        /// CH25 shares value 3 with CAN_CH721, so the two cannot be told apart after a cast to int,
        /// and ToString on that value may give either name.
        /// </summary>
        CODE_MODE_CH25          = CODE_MODE_CAN_CH721,
        CODE_MODE_CAN_RHHC      = 5,
        CODE_MODE_VRM           = 9,              // Also applies to VRE
        /// <summary>
        /// OTP has the same value as VRM (9), so the same ambiguity applies to these two names.
        /// </summary>
        CODE_MODE_OTP           = CODE_MODE_VRM, //as in CF721-10W
        CODE_MODE_ECP           = 15,
        CODE_MODE_VRB           = 21,
        CODE_MODE_BOOTAPP       = 511,
        CODE_MODE_NONE          = 999,

        // The names CodeLoadForm uses.
        Unknown                 = CODE_MODE_NONE,
        BootApp                 = CODE_MODE_BOOTAPP,
        BurnApp                 = CODE_MODE_BURNAPP,
        Ch721                   = CODE_MODE_CAN_CH721,
        Ch25                    = CODE_MODE_CH25,
        Ecp                     = CODE_MODE_ECP,
        MCU                     = CODE_MODE_MCU,
        OTP                     = CODE_MODE_OTP,
        HHC                     = CODE_MODE_CAN_RHHC,
        Vrb                     = CODE_MODE_VRB,
        Vrm                     = CODE_MODE_VRM
    };

    /// <summary>
    /// The derived offsets work out to 512, 1536 (512 * 3) and 2048 (512 * 4).
    /// </summary>
    public enum CodeOffset 
    {
        F_CODE_OFFSET           = 512,
        F_CAN_CODE_OFFSET       = F_CODE_OFFSET * 3,
        F_MCU_CODE_OFFSET       = F_CODE_OFFSET * 4,
    }

    /// <summary>
    /// All fields are public and unset by default, so the strings start as null and tagId starts as
    /// 0.
    /// </summary>
    public struct DeviceTagMapping
    {
        public string deviceId;
        public string prodName;
        public string appName;
        public string tagName;
        public byte tagId;
    }

    public class StatusForm : Form
    {
        public delegate void CloseDelegate();

        private delegate void TextWriteDelegate(string txt);

        private delegate void ProgressBarValueDelegate(int val);

        private delegate void EnableControlsDelegate(bool en);

        private System.ComponentModel.IContainer components = null;

        private ProgressBar progressBar1;
        private TextBox txtStatus;
        private Button btnDone;

        /// <summary>
        /// Writers push status text here; the constructor subscribes OnStreamWriteEvent, so each
        /// write replaces the text box contents.
        /// </summary>
        public EventStream.EventStream feedbackPipe;
        /// <summary>
        /// Lets a holder close the window through a delegate; the constructor binds it to
        /// KillWindow.
        /// </summary>
        public CloseDelegate CloseStatWin;

        public event ProgrammingAbortEventHandler ProgrammingAbortEvent;

        private bool reportSuccess;
        /// <summary>
        /// Set once the user confirms closing before completion; after that, text arriving from
        /// other threads is dropped instead of being invoked onto the closing form.
        /// </summary>
        private bool isAborted      = false;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.txtStatus = new System.Windows.Forms.TextBox();
            this.btnDone = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            this.progressBar1.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            this.progressBar1.Location = new System.Drawing.Point(12, 74);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(310, 21);
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar1.TabIndex = 0;
            this.progressBar1.UseWaitCursor = true;
            // 
            // txtStatus
            // 
            this.txtStatus.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.txtStatus.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            this.txtStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtStatus.ForeColor = System.Drawing.SystemColors.Highlight;
            this.txtStatus.Location = new System.Drawing.Point(14, 12);
            this.txtStatus.Multiline = true;
            this.txtStatus.Name = "txtStatus";
            this.txtStatus.ReadOnly = true;
            this.txtStatus.Size = new System.Drawing.Size(307, 55);
            this.txtStatus.TabIndex = 1;
            this.txtStatus.UseWaitCursor = true;
            // 
            // btnDone
            // 
            this.btnDone.Location = new System.Drawing.Point(253, 108);
            this.btnDone.Name = "btnDone";
            this.btnDone.Size = new System.Drawing.Size(75, 23);
            this.btnDone.TabIndex = 2;
            this.btnDone.Text = "Done";
            this.btnDone.UseVisualStyleBackColor = true;
            this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
            // 
            // StatusForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(340, 136);
            this.Controls.Add(this.btnDone);
            this.Controls.Add(this.txtStatus);
            this.Controls.Add(this.progressBar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "StatusForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Status";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.StatusForm_Load);
            this.Shown += new System.EventHandler(this.StatusForm_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.StatusForm_Closing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        
        /// <summary>
        /// The window takes the parent's screen position, which only holds because StartPosition is
        /// Manual. Done starts disabled until a completion message or ToggleErrorView enables it.
        /// </summary>
        public StatusForm(Form parent)
        {
            InitializeComponent();

            Location = parent.Location;

            feedbackPipe = new EventStream.EventStream();
            feedbackPipe.StreamWriteEvent += new StreamWriteEventHandler(OnStreamWriteEvent);

            btnDone.Enabled = false;

            CloseStatWin = KillWindow;
        }

        public StatusForm(string identifier, Form parent)
            : this(parent)
        {
            // For example, an identifier of "COM3" gives the title "Status - COM3".
            this.Text = string.Format("Status - {0}", identifier);
        }

        public Button Done
        {
            get
            {
                return this.btnDone;
            }

            // The setter is empty, so any assignment to Done has no effect.
            private set
            {
            }
        }

        public string MessageText
        {
            set
            {
                txtStatus.Text = value;
            }
        }

        /// <summary>
        /// Calls from other threads are marshalled with a blocking Invoke only while not aborted;
        /// calls already on the UI thread are applied even after an abort.
        /// </summary>
        public void OnStreamWriteEvent(object sender, StreamWriteEventArgs args)
        {
            if (this.InvokeRequired)
            {
                if (!isAborted)
                {
                    TextWriteDelegate writeText = new TextWriteDelegate(UpdateStatusBox);
                    this.Invoke(writeText, args.textin);
                }
            }
            else
            {
                UpdateStatusBox(args.textin);
            }
        }

        private void UpdateStatusBox(string txt)
        {
            txtStatus.Clear();
		    
            txtStatus.Text = txt;

            // The match is case-sensitive and searches anywhere in the text, so "Upload completed
            // 100%" enables Done, but "done" does not. Enabling Done also makes closing skip the
            // confirmation prompt.
            if (txt.Trim().Contains("Done") || txt.Trim().Contains("Download completed") || txt.Trim().Contains("Upload completed"))
            {
                this.Cursor = Cursors.Default;
                progressBar1.Cursor = Cursors.Default;
                txtStatus.Cursor = Cursors.Default;
                btnDone.Enabled = true;
            }
        }

        /// <summary>
        /// Invoke blocks the caller until the UI thread sets the value. Unlike text updates, this
        /// does not check isAborted. The value must lie within the bar's range (0 to 100 by
        /// default), or ProgressBar.Value throws ArgumentOutOfRangeException.
        /// </summary>
        public void UpdateProgressBar(int pcntDone)
        {
            if (this.progressBar1.InvokeRequired)
            {
                ProgressBarValueDelegate setProgress = new ProgressBarValueDelegate(SetProgressBarValue);
            
                this.Invoke(setProgress, pcntDone);
            }
            else
            {
                SetProgressBarValue(pcntDone);
            }
        }

        private void StatusForm_Load(object sender, System.EventArgs e)
        {
            // Resets the bar each time the form loads, so a reused form starts again from zero.
            progressBar1.Value = 0;
        }

        private void SetProgressBarValue(int val)
        {
            progressBar1.Value = val;
        }

        /// <summary>
        /// false shows the wait cursor; true restores the default cursor and appends the result
        /// held in reportSuccess. Each call with true appends another suffix to the title.
        /// </summary>
        public void EnableControls(bool enable)
        {
            this.Cursor = enable ? Cursors.Default : Cursors.WaitCursor;

            if (enable)
            {
                this.Text += reportSuccess ? " ... SUCCESS!" : " ... FAIL!";
            }
        }

        public void ProgrammingBegun(object sender, ProgrammingBegunEventArgs args)
        {
            if (this.InvokeRequired)
            {
                EnableControlsDelegate disable = new EnableControlsDelegate(EnableControls);

                this.Invoke(disable, false);
            }
            else
            {
                EnableControls(false);
            }
        }

        public void ProgrammingDone(object sender, ProgrammingDoneEventArgs args)
        {
            // Stored before marshalling, so EnableControls on the UI thread reads the result for
            // this call.
            reportSuccess = args.successful;

            if (this.InvokeRequired)
            {
                EnableControlsDelegate disable = new EnableControlsDelegate(EnableControls);

                this.Invoke(disable, true);
            }
            else
            {
                EnableControls(true);
            }
        }

        private void StatusForm_Shown(object sender, System.EventArgs e)
        {
            progressBar1.Focus();
        }

        /// <summary>
        /// While Done is disabled the user must confirm. Cancelling keeps the window open.
        /// Confirming resets the cursors, marks the form aborted and notifies any
        /// ProgrammingAbortEvent subscriber with true. Once Done is enabled the window closes
        /// without asking.
        /// </summary>
        private void StatusForm_Closing(object sender, FormClosingEventArgs e)
        {
            if (!btnDone.Enabled)
            {
                if (DialogResult.OK != MessageBox.Show("Are you sure you want to close the status window?", "Program Load Alert", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
                {
                    e.Cancel = true;
                    isAborted = false;
                    return;
                }
                
                this.Cursor = Cursors.Default;
                progressBar1.Cursor = Cursors.Default;
                txtStatus.Cursor = Cursors.Default;

                isAborted = true;

                if (ProgrammingAbortEvent != null)
                {
                    ProgrammingAbortEvent(this, new ProgrammingAbortEventArgs(true));
                }
            }
            else
            {
                e.Cancel = false;
            }
        }

        /// <summary>
        /// Both the Done button and the CloseStatWin delegate route through here, so both go
        /// through StatusForm_Closing.
        /// </summary>
        private void KillWindow()
        {
            Close();
        }

        private void btnDone_Click(object sender, System.EventArgs e)
        {
            KillWindow();
        }

        /// <summary>
        /// Passing true hides the progress bar. The text always turns red whatever the argument.
        /// Enabling Done lets the window close without the confirmation prompt.
        /// </summary>
        public void ToggleErrorView(bool enabled)
        {
            progressBar1.Visible = !enabled;
            txtStatus.ForeColor = System.Drawing.Color.Red;
            this.EnableControls(true);
            btnDone.Enabled = true;
        }
    }
}
