namespace TorteMex.TALMENEX.SYRELIN.XG100P.RadioComms
{
    partial class StatusForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_progressBar = new System.Windows.Forms.ProgressBar();
            this.m_buttonOkay = new System.Windows.Forms.Button();
            this.m_listBoxStatus = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // m_progressBar
            // 
            this.m_progressBar.Location = new System.Drawing.Point(40, 86);
            this.m_progressBar.Name = "m_progressBar";
            this.m_progressBar.Size = new System.Drawing.Size(332, 23);
            this.m_progressBar.TabIndex = 0;
            this.m_progressBar.Visible = false;
            // 
            // m_buttonOkay
            // 
            this.m_buttonOkay.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_buttonOkay.Location = new System.Drawing.Point(297, 113);
            this.m_buttonOkay.Name = "m_buttonOkay";
            this.m_buttonOkay.Size = new System.Drawing.Size(75, 23);
            this.m_buttonOkay.TabIndex = 2;
            this.m_buttonOkay.Text = "OK";
            this.m_buttonOkay.UseVisualStyleBackColor = true;
            // 
            // m_listBoxStatus
            // 
            this.m_listBoxStatus.BackColor = System.Drawing.SystemColors.Control;
            this.m_listBoxStatus.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_listBoxStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_listBoxStatus.ItemHeight = 18;
            this.m_listBoxStatus.Location = new System.Drawing.Point(8, 7);
            this.m_listBoxStatus.MultiColumn = true;
            this.m_listBoxStatus.Name = "m_listBoxStatus";
            this.m_listBoxStatus.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.m_listBoxStatus.Size = new System.Drawing.Size(416, 72);
            this.m_listBoxStatus.TabIndex = 3;
            this.m_listBoxStatus.TabStop = false;
            // 
            // StatusForm
            // 
            this.AcceptButton = this.m_buttonOkay;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(424, 139);
            this.ControlBox = false;
            this.Controls.Add(this.m_buttonOkay);
            this.Controls.Add(this.m_progressBar);
            this.Controls.Add(this.m_listBoxStatus);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StatusForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Radio Communication Status";
            this.VisibleChanged += new System.EventHandler(this.OnVisibleChanged);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ProgressBar m_progressBar;
        private System.Windows.Forms.Button m_buttonOkay;
        private System.Windows.Forms.ListBox m_listBoxStatus;
    }
}
