namespace Jalvelin.MUI
{
    partial class TabMultipleMixedSystemZone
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
            this.lblZoneName = new System.Windows.Forms.Label();
            this.dgvKnobs = new System.Windows.Forms.DataGridView();
            this.colKnob = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSystem = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colChannelGroup = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvKnobs)).BeginInit();
            this.SuspendLayout();
            // 
            // lblZoneName
            // 
            this.lblZoneName.AutoSize = true;
            this.lblZoneName.Location = new System.Drawing.Point(12, 9);
            this.lblZoneName.Name = "lblZoneName";
            this.lblZoneName.Size = new System.Drawing.Size(57, 13);
            this.lblZoneName.TabIndex = 0;
            this.lblZoneName.Text = "Zone:";
            // 
            // dgvKnobs
            // 
            this.dgvKnobs.AllowUserToAddRows = false;
            this.dgvKnobs.AllowUserToDeleteRows = false;
            this.dgvKnobs.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvKnobs.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colKnob,
            this.colSystem,
            this.colChannelGroup});
            this.dgvKnobs.Location = new System.Drawing.Point(12, 32);
            this.dgvKnobs.Name = "dgvKnobs";
            this.dgvKnobs.ReadOnly = true;
            this.dgvKnobs.RowHeadersVisible = false;
            this.dgvKnobs.Size = new System.Drawing.Size(460, 400);
            this.dgvKnobs.TabIndex = 1;
            // 
            // colKnob
            // 
            this.colKnob.HeaderText = "Knob";
            this.colKnob.Name = "colKnob";
            this.colKnob.ReadOnly = true;
            this.colKnob.Width = 100;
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
            this.colChannelGroup.HeaderText = "Channel Group";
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
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // TabMultipleMixedSystemZone
            // 
            this.AcceptButton = this.btnClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(484, 476);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.dgvKnobs);
            this.Controls.Add(this.lblZoneName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TabMultipleMixedSystemZone";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Multiple Mixed System Zone - Tabular View";
            ((System.ComponentModel.ISupportInitialize)(this.dgvKnobs)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblZoneName;
        private System.Windows.Forms.DataGridView dgvKnobs;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKnob;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSystem;
        private System.Windows.Forms.DataGridViewTextBoxColumn colChannelGroup;
        private System.Windows.Forms.Button btnClose;
    }
}
