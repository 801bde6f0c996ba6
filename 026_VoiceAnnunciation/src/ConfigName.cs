/*
 * Dialog that asks for a new audio configuration name. The text box upper-cases input and caps it
 * at 12 characters; the OK handler trims it, strips four trailing characters when
 * CommonUtils.IsValidExtFile accepts the name, and refuses empty or flagged names. Only an
 * accepted name reaches FileName, which otherwise stays empty.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using VoiceAnnunciationUtilities;

namespace VoiceAnnunciation
{
    /// <summary>
    /// Asks for the name of a new audio configuration. FileName is the name without extension,
    /// upper case, at most 12 characters, that ValidateInput accepts.
    /// </summary>
    public class ConfigName : Form
    {
        const string MSGBOX_CG_WINDOW_NAME = "Voice Annunciation Configuration";
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox tbName;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private string m_fileName = "";

        public ConfigName()
        {
            InitializeComponent();
        }

        public string FileName
        {
            get { return m_fileName; }
        }

        private void InitializeComponent()
        {
            this.lblName = new System.Windows.Forms.Label();
            this.tbName = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(12, 15);
            this.lblName.Name = "lblName";
            this.lblName.Text = "Audio Config Name:";
            // 
            // tbName
            // 
            this.tbName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbName.Location = new System.Drawing.Point(125, 12);
            this.tbName.MaxLength = 12;
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(150, 20);
            this.tbName.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(119, 45);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(200, 45);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            // 
            // ConfigName
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(290, 80);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigName";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "New Audio Config";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string strName = tbName.Text.Trim();
            if (CommonUtils.IsValidExtFile(strName))
            {
                // Drops the last four characters, so a 12-character entry that passes
                // IsValidExtFile leaves 8.
                strName = strName.Substring(0, strName.Length - 4);
            }
            // A true result from ValidateInput refuses the name. DialogResult stays unset, so the
            // dialog remains open.
            if ((strName.Length == 0) || CommonUtils.ValidateInput(strName))
            {
                MessageBox.Show(strName + " contains invalid characters.\nPlease enter valid Audio Config Name", MSGBOX_CG_WINDOW_NAME, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            m_fileName = strName.ToUpper();
            // btnOK has no DialogResult of its own, so setting the form's DialogResult here closes
            // the modal dialog with OK.
            DialogResult = DialogResult.OK;
        }
    }
}
