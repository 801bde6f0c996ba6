/*
 * Shows firmware version text and a progress bar while a CodeLoader reads versions from the radio.
 * On load, if a loader was assigned through FirmVerCodeLoader, its QueryRadioForAllFirmwareVer
 * runs on a new thread kept in the loader's queryVerT. Updates arrive through
 * FirmVerDisplayUpdateEventDef, VerReadingBegun and VerReadingDone, each handed to the UI thread
 * with Invoke when called from another thread. VerReadingBegun disables Done and VerReadingDone
 * enables it. Closing while Done is disabled asks for confirmation and raises VerReadAbortEvent.
 * The loader must be set before the form loads, because the Load handler is the only place the
 * read thread is started.
 */
using System;
using System.Windows.Forms;
using CodeLoaderDll;
using System.Threading;

namespace CodeLoaderUI
{
    public partial class FirmVerReadForm : Form
    {
        #region Declaration
        //The string passed here is the com port on which the port should be opened. Parent will pass that
        private string initialComPort;
        private CodeLoader m_firmVerCodeLoader;
        /// <summary>
        /// Delegate called to close the window when there's no parent to call this with...
        /// </summary>
        public delegate void CloseDelegate();
        /// <summary>
        /// Assigned only by the constructor that takes a parent form, where it points at
        /// KillWindow.
        /// </summary>
        public CloseDelegate CloseFirmVerWin;
        /// <summary>
        /// Gates FirmVerRead_FormRadio, which does nothing unless this is true.
        /// </summary>
        protected bool formInvokeType = false;  // false means called by parent, true means self called...
        private delegate void TextWriteDelegate(String txt, short Val);
        public event VersionReadAbortEventHandler VerReadAbortEvent;
        #endregion
        /// <summary>
        /// The getter is private, so other code can assign the loader but cannot read it back.
        /// </summary>
        public CodeLoader FirmVerCodeLoader
        {
            private get { return m_firmVerCodeLoader; }
            set { m_firmVerCodeLoader = value; }
        }
        #region Constructor
        public FirmVerReadForm(string port, bool invokeType)
            : this()
        {
            // A null or empty port leaves initialComPort null.
            if (!String.IsNullOrEmpty(port))
                initialComPort = port;
            formInvokeType = invokeType;
        }
        /// <summary>
        /// Constructor
        /// </summary>
        public FirmVerReadForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This constructor does not chain to this(). It starts with Done disabled, so closing
        /// before VerReadingDone arrives asks for confirmation, while the other constructors leave
        /// Done enabled.
        /// </summary>
        public FirmVerReadForm(Form parent)
        {
            InitializeComponent();
            this.Location = parent.Location;
            btnVerDone.Enabled = false;
            CloseFirmVerWin = new CloseDelegate(KillWindow);
        }

        #endregion
        #region FormEvents
        private void FirmVerReadForm_Load(object sender, EventArgs e)
        {
            tbFirmVer.Clear();
            progBarFirmVer.Value = 0;
            if(FirmVerCodeLoader != null)
            {
                // The read runs off the UI thread, so its progress reaches the form only through
                // the marshalled handlers below.
                FirmVerCodeLoader.queryVerT = new Thread(() =>
                {
                    FirmVerCodeLoader.QueryRadioForAllFirmwareVer();
                });
                FirmVerCodeLoader.queryVerT.Start();
            }
        }
        
        public void FirmVerRead_FormRadio()
        {
            if (formInvokeType)
            {
                // A private loader on initialComPort is queried synchronously on the calling
                // thread, with its display events routed to this form.
                CodeLoader fvrCodeLdr = new CodeLoader();
                fvrCodeLdr.PortName = initialComPort;
                fvrCodeLdr.FirmVerDisplayUpdateEvent += new FirmVerDisplayUpdateEventHandler(FirmVerDisplayUpdateEventDef);
                string[] retStatus = fvrCodeLdr.QueryRadioForAllVerInfo();
                string tmpreply = String.Concat(retStatus);
                this.Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// If the form is closing, we should kill the thread operation
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FirmVerReadForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A disabled Done button is treated as a read still in progress.
            if (!btnVerDone.Enabled)
            {
                var result = MessageBox.Show("Are you sure you want to abort versions read operation?", "Program Load Alert", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (result == DialogResult.Cancel)
                {
                    e.Cancel = true;
                    return;
                }
                // readPercent is 0, so only the text is replaced and the progress bar keeps its
                // value.
                FirmVerDisplayUpdateEventDef(this,new FirmVerDisplayUpdateEventArgs(String.Format("Wait for some moments...") , 0));
                if (VerReadAbortEvent != null)
                    VerReadAbortEvent(this);
                // Blocks the UI thread for three seconds after the abort event is raised, before
                // the form closes.
                Thread.Sleep(3000);
                this.Cursor = Cursors.Default;
                progBarFirmVer.Cursor = Cursors.Default;
                tbFirmVer.Cursor = Cursors.Default;
            }
            else
            {
                e.Cancel = false;
            }
            return;
        }
        private void KillWindow()
        {
            Close();
        }
        #endregion
        #region Events	
        #region ReadVersionEvent
        private void btnVerDone_Click(object sender, EventArgs e)
        {
            KillWindow();
        }
        public void FirmVerDisplayUpdateEventDef(object sender, FirmVerDisplayUpdateEventArgs args)
        {
            try
            {
                
                // Events raised on the read thread must not touch controls directly.
                if (this.InvokeRequired)
                {
                    TextWriteDelegate d = new TextWriteDelegate(UpdateFirmVerControls);
                    this.Invoke(d, new object[] { args.msgToDispaly, args.readPercent});
                }
                else
                {
                    UpdateFirmVerControls(args.msgToDispaly, args.readPercent);
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #endregion
        /// <summary>
        /// A null message keeps the current text, while a non-null one replaces the whole text. A
        /// readPercent of 0 leaves the bar alone, and 100 also restores the form cursor. The bar
        /// uses the default range of 0 to 100, so 50 fills it halfway. A value outside that range
        /// throws, and FirmVerDisplayUpdateEventDef discards the exception.
        /// </summary>
        private void UpdateFirmVerControls(String msgToDispaly, short readPercent)
        {
            if (msgToDispaly != null)
            {
                tbFirmVer.Clear();
                tbFirmVer.AppendText(msgToDispaly);     
            }
            if (readPercent != 0)
                progBarFirmVer.Value = readPercent;
            if (readPercent == 100)
                this.Cursor = Cursors.Default;
                
        }

        public void VerReadingBegun(object sender, VerReadingBegunEventArgs args)
        {
            if (this.InvokeRequired)
            {
                EnableControlsDelegate d = new EnableControlsDelegate(EnableControls);
                this.Invoke(d, new object[] { false });
            }
            else
                EnableControls(false);
        }
        public void VerReadingDone(object sender, VerReadingDoneEventArgs args)
        {
            if (this.InvokeRequired)
            {
                EnableControlsDelegate d = new EnableControlsDelegate(EnableControls);
                this.Invoke(d, new object[] { true });
            }
            else
                EnableControls(true);
        }
        /// <summary>
        /// Disabling changes only the form cursor, while enabling resets the cursors of the form,
        /// text box and progress bar.
        /// </summary>
        private void EnableControls(bool enable)
        {
            btnVerDone.Enabled = enable;
            if (enable == true)
            {
                this.Cursor = Cursors.Default;
                tbFirmVer.Cursor = Cursors.Default;
                progBarFirmVer.Cursor = Cursors.Default;
            }
            else
            {
                this.Cursor = Cursors.WaitCursor;
            }
                
        }
        /// <summary>
        /// The button's DialogResult is Cancel, so under ShowDialog a click closes the form and
        /// runs FirmVerReadForm_FormClosing.
        /// </summary>
        private void btnVerCancel_Click(object sender, EventArgs e)
        {

        }


       
    }
}
