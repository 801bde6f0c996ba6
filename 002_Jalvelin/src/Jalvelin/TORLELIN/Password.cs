/*
 * A fixed-size dialog that asks for one license's password. LicenseID and Attempts only write
 * their text into the two labels, PASSWORD reads the text box, and IsCancel is settled when the
 * form closes. OK and the Enter key (AcceptButton) give DialogResult.OK; the Cancel button, Escape
 * (CancelButton) or the close box give any other result, which counts as cancelled.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Jalvelin.TORLELIN
{

	/// <summary>
	/// Prompt for the password of one license. OK returns the typed password in PASSWORD; any
	/// other way of closing sets IsCancel.
	/// </summary>
	public class Password : Form
	{
		private System.Windows.Forms.Label lblLicense;
		private System.Windows.Forms.Label lblAttempts;
		private System.Windows.Forms.TextBox tbPassword;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		/// <summary>
		/// Kept only to build the label text; no getter reads it back.
		/// </summary>
		private string licenseID = string.Empty;
		private int attempts;
		/// <summary>
		/// False until the form has closed once; only OnFormClosed sets it.
		/// </summary>
		private bool isCancel;

		public Password()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.lblLicense = new System.Windows.Forms.Label();
			this.lblAttempts = new System.Windows.Forms.Label();
			this.tbPassword = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblLicense
			// 
			this.lblLicense.Location = new System.Drawing.Point(12, 12);
			this.lblLicense.Name = "lblLicense";
			this.lblLicense.Size = new System.Drawing.Size(296, 20);
			// 
			// lblAttempts
			// 
			this.lblAttempts.Location = new System.Drawing.Point(12, 66);
			this.lblAttempts.Name = "lblAttempts";
			this.lblAttempts.Size = new System.Drawing.Size(296, 20);
			// 
			// tbPassword
			// 
			this.tbPassword.Location = new System.Drawing.Point(12, 38);
			this.tbPassword.Name = "tbPassword";
			this.tbPassword.PasswordChar = '*';
			this.tbPassword.Size = new System.Drawing.Size(296, 20);
			this.tbPassword.TabIndex = 0;
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(152, 94);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(233, 94);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			// 
			// Password
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(320, 129);
			this.Controls.Add(this.lblLicense);
			this.Controls.Add(this.tbPassword);
			this.Controls.Add(this.lblAttempts);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Password";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "License Password";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// The ID of the license the password is asked for.
		/// </summary>
		public string LicenseID
		{
			set
			{
				licenseID = value;
				lblLicense.Text = "Enter the password of license " + licenseID + ":";
			}
		}

		/// <summary>
		/// The incorrect attempts made so far; the license locks out at 10.
		/// </summary>
		public int Attempts
		{
			set
			{
				attempts = value;
				lblAttempts.Text = "Incorrect attempts: " + attempts + " of 10";
			}
		}

		public string PASSWORD
		{
			get { return tbPassword.Text; }
		}

		public bool IsCancel
		{
			get { return isCancel; }
		}

		/// <summary>
		/// Empties the password box for the next try.
		/// </summary>
		public void TxtClean()
		{
			// Only the box is emptied; the labels and IsCancel keep their values, so the same form
			// can be shown again for the next try.
			tbPassword.Text = string.Empty;
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// OnFormClosed reads this result, so it must be set before Close for IsCancel to come
			// out false.
			DialogResult = DialogResult.OK;
			Close();
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			// Runs on every close, whatever caused it, so anything but OK is taken as a cancel.
			isCancel = DialogResult != DialogResult.OK;
			base.OnFormClosed(e);
		}
	}
}
