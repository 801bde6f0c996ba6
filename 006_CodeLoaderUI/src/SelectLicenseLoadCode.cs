/*
 * Shows the licences that the client component allows for loading code and reports the one picked.
 * The constructor reads the restriction flag and the licence list once from the component
 * singleton. It adds one row per licence in list order, so a row index is also an index into
 * m_licenses. OK is enabled only while a row is selected.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TORLELINComponent;

namespace CodeLoaderUI
{
    /// <summary>
    /// Picks the licence that a restricted code load is charged to, from the attached licences that
    /// may load code. CodeLoadForm takes a single licence without showing the dialog.
    /// </summary>
    public class SelectLicenseLoadCode : Form
    {
        private Label lblPrompt;
        private ListBox lstLicenses;
        private Button btnOK;
        private Button btnCancel;
        /// <summary>
        /// Starts empty so that, with no component instance, the form shows no rows and
        /// LicensesCount is 0.
        /// </summary>
        private IList<ITorlelinLicense> m_licenses = new List<ITorlelinLicense>();
        private bool m_restricted;

        public SelectLicenseLoadCode()
        {
            InitializeComponent();
            Jalvelin.TORLELIN.TorlelinClientComponent tcc = Jalvelin.TORLELIN.TorlelinClientComponent.Instance;
            if (tcc != null)
            {
                m_restricted = tcc.IsLoadCodeRestricted();
                m_licenses = tcc.GetLoadCodeLicenses();
            }
            foreach (ITorlelinLicense license in m_licenses)
            {
                lstLicenses.Items.Add(String.Format("{0} ({1} loads left)", license.Name, license.LoadCodeLimit));
            }
            if (m_licenses.Count == 1)
            {
                // Setting the index raises SelectedIndexChanged, which enables OK.
                lstLicenses.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// True when loading code is charged to a licence.
        /// </summary>
        public bool IsLoadCodeRestricted
        {
            get { return m_restricted; }
        }

        public int LicensesCount
        {
            get { return m_licenses.Count; }
        }

        /// <summary>
        /// Id of the chosen licence, or an empty string when none is chosen.
        /// </summary>
        public string SelectedID
        {
            // Rows were added in m_licenses order, so the selected index picks the matching
            // licence.
            get { return lstLicenses.SelectedIndex < 0 ? string.Empty : m_licenses[lstLicenses.SelectedIndex].Id; }
        }

        private void lstLicenses_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnOK.Enabled = lstLicenses.SelectedIndex >= 0;
        }

        private void InitializeComponent()
        {
            this.lblPrompt = new System.Windows.Forms.Label();
            this.lstLicenses = new System.Windows.Forms.ListBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblPrompt
            // 
            this.lblPrompt.AutoSize = true;
            this.lblPrompt.Location = new System.Drawing.Point(12, 9);
            this.lblPrompt.Name = "lblPrompt";
            this.lblPrompt.Text = "Choose the license to use for this code load:";
            // 
            // lstLicenses
            // 
            this.lstLicenses.Location = new System.Drawing.Point(12, 30);
            this.lstLicenses.Name = "lstLicenses";
            this.lstLicenses.Size = new System.Drawing.Size(300, 95);
            this.lstLicenses.TabIndex = 0;
            this.lstLicenses.SelectedIndexChanged += new System.EventHandler(this.lstLicenses_SelectedIndexChanged);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Enabled = false;
            this.btnOK.Location = new System.Drawing.Point(156, 135);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(237, 135);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            // 
            // SelectLicenseLoadCode
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(324, 170);
            this.Controls.Add(this.lblPrompt);
            this.Controls.Add(this.lstLicenses);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectLicenseLoadCode";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select License";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
