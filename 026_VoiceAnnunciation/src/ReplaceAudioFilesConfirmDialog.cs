/*
 * Built once for a batch and shown again for each file: the constructor fixes the caption and
 * folder, and each showMessage call rewrites the label with one file name before showing the
 * dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VoiceAnnunciation
{
    /// <summary>
    /// Asks whether a file already in the audio data folder is replaced. showMessage returns Yes
    /// (replace), No (skip), OK (yes to all) or Cancel (no to all).
    /// </summary>
    public class ReplaceAudioFilesConfirmDialog : Form
    {
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Button btnYes;
        private System.Windows.Forms.Button btnYesToAll;
        private System.Windows.Forms.Button btnNo;
        private System.Windows.Forms.Button btnNoToAll;
        private string m_strDir;

        public ReplaceAudioFilesConfirmDialog(string strCaption, string strDir)
        {
            m_strDir = strDir;
            InitializeComponent();
            this.Text = strCaption;
        }

        public DialogResult showMessage(string strFile)
        {
            lblMessage.Text = strFile + " already exists in\n" + m_strDir + ".\nDo you want to replace it ?";
            // Escape and the title-bar close box both return Cancel, the same as No to All, and
            // Enter returns Yes.
            return ShowDialog();
        }

        private void InitializeComponent()
        {
            this.lblMessage = new System.Windows.Forms.Label();
            this.btnYes = new System.Windows.Forms.Button();
            this.btnYesToAll = new System.Windows.Forms.Button();
            this.btnNo = new System.Windows.Forms.Button();
            this.btnNoToAll = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(12, 9);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(340, 60);
            // 
            // btnYes
            // 
            this.btnYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.btnYes.Location = new System.Drawing.Point(12, 75);
            this.btnYes.Name = "btnYes";
            this.btnYes.Size = new System.Drawing.Size(80, 23);
            this.btnYes.Text = "Yes";
            // 
            // btnYesToAll
            // 
            this.btnYesToAll.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnYesToAll.Location = new System.Drawing.Point(98, 75);
            this.btnYesToAll.Name = "btnYesToAll";
            this.btnYesToAll.Size = new System.Drawing.Size(80, 23);
            this.btnYesToAll.Text = "Yes to All";
            // 
            // btnNo
            // 
            this.btnNo.DialogResult = System.Windows.Forms.DialogResult.No;
            this.btnNo.Location = new System.Drawing.Point(184, 75);
            this.btnNo.Name = "btnNo";
            this.btnNo.Size = new System.Drawing.Size(80, 23);
            this.btnNo.Text = "No";
            // 
            // btnNoToAll
            // 
            this.btnNoToAll.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnNoToAll.Location = new System.Drawing.Point(270, 75);
            this.btnNoToAll.Name = "btnNoToAll";
            this.btnNoToAll.Size = new System.Drawing.Size(80, 23);
            this.btnNoToAll.Text = "No to All";
            // 
            // ReplaceAudioFilesConfirmDialog
            // 
            this.AcceptButton = this.btnYes;
            this.CancelButton = this.btnNoToAll;
            this.ClientSize = new System.Drawing.Size(364, 110);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnYes);
            this.Controls.Add(this.btnYesToAll);
            this.Controls.Add(this.btnNo);
            this.Controls.Add(this.btnNoToAll);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReplaceAudioFilesConfirmDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
