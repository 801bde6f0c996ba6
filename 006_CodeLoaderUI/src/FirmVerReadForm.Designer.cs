namespace CodeLoaderUI
{
    partial class FirmVerReadForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.progBarFirmVer = new System.Windows.Forms.ProgressBar();
            this.btnVerCancel = new System.Windows.Forms.Button();
            this.btnVerDone = new System.Windows.Forms.Button();
            this.tbFirmVer = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // progBarFirmVer
            // 
            this.progBarFirmVer.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            this.progBarFirmVer.Location = new System.Drawing.Point(40, 155);
            this.progBarFirmVer.Name = "progBarFirmVer";
            this.progBarFirmVer.Size = new System.Drawing.Size(360, 29);
            this.progBarFirmVer.TabIndex = 5;
            // 
            // btnVerCancel
            // 
            this.btnVerCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnVerCancel.Location = new System.Drawing.Point(294, 201);
            this.btnVerCancel.Name = "btnVerCancel";
            this.btnVerCancel.Size = new System.Drawing.Size(79, 27);
            this.btnVerCancel.TabIndex = 3;
            this.btnVerCancel.Text = "Cancel";
            this.btnVerCancel.UseVisualStyleBackColor = true;
            this.btnVerCancel.Click += new System.EventHandler(this.btnVerCancel_Click);
            // 
            // btnVerDone
            // 
            this.btnVerDone.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnVerDone.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnVerDone.Location = new System.Drawing.Point(100, 201);
            this.btnVerDone.Name = "btnVerDone";
            this.btnVerDone.Size = new System.Drawing.Size(79, 27);
            this.btnVerDone.TabIndex = 1;
            this.btnVerDone.Text = "Done";
            this.btnVerDone.UseVisualStyleBackColor = true;
            // 
            // tbFirmVer
            // 
            this.tbFirmVer.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            this.tbFirmVer.Location = new System.Drawing.Point(17, 20);
            this.tbFirmVer.Multiline = true;
            this.tbFirmVer.Name = "tbFirmVer";
            this.tbFirmVer.ReadOnly = true;
            this.tbFirmVer.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbFirmVer.Size = new System.Drawing.Size(409, 120);
            this.tbFirmVer.TabIndex = 3;
            // 
            // FirmVerReadForm
            // 
            this.AcceptButton = this.btnVerDone;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnVerCancel;
            this.ClientSize = new System.Drawing.Size(441, 250);
            this.Controls.Add(this.tbFirmVer);
            this.Controls.Add(this.btnVerDone);
            this.Controls.Add(this.btnVerCancel);
            this.Controls.Add(this.progBarFirmVer);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FirmVerReadForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Firmware Versions Read";
            this.Load += new System.EventHandler(this.FirmVerReadForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FirmVerReadForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.ProgressBar progBarFirmVer;
        private System.Windows.Forms.Button btnVerCancel;
        private System.Windows.Forms.Button btnVerDone;
        private System.Windows.Forms.TextBox tbFirmVer;
    }
}
