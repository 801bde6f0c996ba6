namespace Jalvelin.MUI
{
    partial class SelectAudio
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
            this.lvwAudioFiles = new System.Windows.Forms.ListView();
            this.colIndex = new System.Windows.Forms.ColumnHeader();
            this.colFileName = new System.Windows.Forms.ColumnHeader();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lvwAudioFiles
            // 
            this.lvwAudioFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colIndex,
            this.colFileName});
            this.lvwAudioFiles.FullRowSelect = true;
            this.lvwAudioFiles.HideSelection = false;
            this.lvwAudioFiles.Location = new System.Drawing.Point(12, 12);
            this.lvwAudioFiles.MultiSelect = false;
            this.lvwAudioFiles.Name = "lvwAudioFiles";
            this.lvwAudioFiles.Size = new System.Drawing.Size(300, 250);
            this.lvwAudioFiles.TabIndex = 0;
            this.lvwAudioFiles.UseCompatibleStateImageBehavior = false;
            this.lvwAudioFiles.View = System.Windows.Forms.View.Details;
            this.lvwAudioFiles.DoubleClick += new System.EventHandler(this.lvwAudioFiles_DoubleClick);
            // 
            // colIndex
            // 
            this.colIndex.Text = "Index";
            this.colIndex.Width = 60;
            // 
            // colFileName
            // 
            this.colFileName.Text = "Audio File";
            this.colFileName.Width = 220;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(156, 272);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(237, 272);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // SelectAudio
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(324, 307);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lvwAudioFiles);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectAudio";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select Audio";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView lvwAudioFiles;
        private System.Windows.Forms.ColumnHeader colIndex;
        private System.Windows.Forms.ColumnHeader colFileName;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
