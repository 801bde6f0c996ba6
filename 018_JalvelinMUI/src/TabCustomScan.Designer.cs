namespace Jalvelin.MUI
{
    partial class TabCustomScan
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
            this.lblScanListName = new System.Windows.Forms.Label();
            this.lblPriority1 = new System.Windows.Forms.Label();
            this.lblPriority2 = new System.Windows.Forms.Label();
            this.dgvChannels = new System.Windows.Forms.DataGridView();
            this.colChannelNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSystem = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colChannelGroup = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvChannels)).BeginInit();
            this.SuspendLayout();
            // 
            // lblScanListName
            // 
            this.lblScanListName.AutoSize = true;
            this.lblScanListName.Location = new System.Drawing.Point(12, 9);
            this.lblScanListName.Name = "lblScanListName";
            this.lblScanListName.Size = new System.Drawing.Size(57, 13);
            this.lblScanListName.TabIndex = 0;
            this.lblScanListName.Text = "Scan List:";
            // 
            // lblPriority1
            // 
            this.lblPriority1.AutoSize = true;
            this.lblPriority1.Location = new System.Drawing.Point(12, 29);
            this.lblPriority1.Name = "lblPriority1";
            this.lblPriority1.Size = new System.Drawing.Size(50, 13);
            this.lblPriority1.TabIndex = 1;
            this.lblPriority1.Text = "Priority 1:";
            // 
            // lblPriority2
            // 
            this.lblPriority2.AutoSize = true;
            this.lblPriority2.Location = new System.Drawing.Point(12, 49);
            this.lblPriority2.Name = "lblPriority2";
            this.lblPriority2.Size = new System.Drawing.Size(50, 13);
            this.lblPriority2.TabIndex = 2;
            this.lblPriority2.Text = "Priority 2:";
            // 
            // dgvChannels
            // 
            this.dgvChannels.AllowUserToAddRows = false;
            this.dgvChannels.AllowUserToDeleteRows = false;
            this.dgvChannels.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvChannels.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colChannelNumber,
            this.colSystem,
            this.colChannelGroup});
            this.dgvChannels.Location = new System.Drawing.Point(12, 72);
            this.dgvChannels.Name = "dgvChannels";
            this.dgvChannels.ReadOnly = true;
            this.dgvChannels.RowHeadersVisible = false;
            this.dgvChannels.Size = new System.Drawing.Size(460, 360);
            this.dgvChannels.TabIndex = 3;
            // 
            // colChannelNumber
            // 
            this.colChannelNumber.HeaderText = "Channel Number";
            this.colChannelNumber.Name = "colChannelNumber";
            this.colChannelNumber.ReadOnly = true;
            this.colChannelNumber.Width = 100;
            // 
            // colSystem
            // 
            this.colSystem.HeaderText = "System";
            this.colSystem.Name = "colSystem";
            this.colSystem.ReadOnly = true;
            this.colSystem.Width = 170;
            // 
            // colChannelGroup
            // 
            this.colChannelGroup.HeaderText = "Channel/Group";
            this.colChannelGroup.Name = "colChannelGroup";
            this.colChannelGroup.ReadOnly = true;
            this.colChannelGroup.Width = 170;
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnClose.Location = new System.Drawing.Point(397, 441);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // TabCustomScan
            // 
            this.AcceptButton = this.btnClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(484, 476);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.dgvChannels);
            this.Controls.Add(this.lblPriority2);
            this.Controls.Add(this.lblPriority1);
            this.Controls.Add(this.lblScanListName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TabCustomScan";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Custom Scan - Tabular View";
            ((System.ComponentModel.ISupportInitialize)(this.dgvChannels)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblScanListName;
        private System.Windows.Forms.Label lblPriority1;
        private System.Windows.Forms.Label lblPriority2;
        private System.Windows.Forms.DataGridView dgvChannels;
        private System.Windows.Forms.DataGridViewTextBoxColumn colChannelNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSystem;
        private System.Windows.Forms.DataGridViewTextBoxColumn colChannelGroup;
        private System.Windows.Forms.Button btnClose;
    }
}
