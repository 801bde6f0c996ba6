namespace UnityPlatformScreens
{
    partial class BluetoothSettings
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BluetoothSettings));
            this.btNameText = new System.Windows.Forms.Label();
            this.btGroupBox = new System.Windows.Forms.GroupBox();
            this.bTNamePic = new System.Windows.Forms.PictureBox();
            this.btEnPic = new System.Windows.Forms.PictureBox();
            this.btNameTextBox = new System.Windows.Forms.TextBox();
            this.btEnCheckBox = new System.Windows.Forms.CheckBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btAdmincheckBox = new System.Windows.Forms.CheckBox();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.btGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bTNamePic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btEnPic)).BeginInit();
            this.SuspendLayout();
            // 
            // btNameText
            // 
            this.btNameText.AutoSize = true;
            this.helpProvider1.SetHelpKeyword(this.btNameText, "html/Friendly_Name.htm");
            this.helpProvider1.SetHelpNavigator(this.btNameText, System.Windows.Forms.HelpNavigator.Topic);
            this.btNameText.Location = new System.Drawing.Point(64, 85);
            this.btNameText.Name = "btNameText";
            this.helpProvider1.SetShowHelp(this.btNameText, true);
            this.btNameText.Size = new System.Drawing.Size(74, 13);
            this.btNameText.TabIndex = 7;
            this.btNameText.Text = "Friendly Name";
            // 
            // btGroupBox
            // 
            this.btGroupBox.Controls.Add(this.bTNamePic);
            this.btGroupBox.Controls.Add(this.btEnPic);
            this.btGroupBox.Controls.Add(this.btNameText);
            this.btGroupBox.Controls.Add(this.btNameTextBox);
            this.btGroupBox.Controls.Add(this.btEnCheckBox);
            this.btGroupBox.Location = new System.Drawing.Point(28, 74);
            this.btGroupBox.Name = "btGroupBox";
            this.btGroupBox.Size = new System.Drawing.Size(266, 142);
            this.btGroupBox.TabIndex = 1;
            this.btGroupBox.TabStop = false;
            this.btGroupBox.Text = "Bluetooth Menu Settings";
            // 
            // bTNamePic
            // 
            this.helpProvider1.SetHelpKeyword(this.bTNamePic, "html/Friendly_Name.htm");
            this.helpProvider1.SetHelpNavigator(this.bTNamePic, System.Windows.Forms.HelpNavigator.Topic);
            this.bTNamePic.Image = ((System.Drawing.Image)(resources.GetObject("bTNamePic.Image")));
            this.bTNamePic.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bTNamePic.Location = new System.Drawing.Point(14, 72);
            this.bTNamePic.Name = "bTNamePic";
            this.helpProvider1.SetShowHelp(this.bTNamePic, true);
            this.bTNamePic.Size = new System.Drawing.Size(36, 38);
            this.bTNamePic.TabIndex = 16;
            this.bTNamePic.TabStop = false;
            // 
            // btEnPic
            // 
            this.helpProvider1.SetHelpKeyword(this.btEnPic, "html/Bluetooth_Enable.htm");
            this.helpProvider1.SetHelpNavigator(this.btEnPic, System.Windows.Forms.HelpNavigator.Topic);
            this.btEnPic.Image = ((System.Drawing.Image)(resources.GetObject("btEnPic.Image")));
            this.btEnPic.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btEnPic.Location = new System.Drawing.Point(14, 23);
            this.btEnPic.Name = "btEnPic";
            this.helpProvider1.SetShowHelp(this.btEnPic, true);
            this.btEnPic.Size = new System.Drawing.Size(36, 38);
            this.btEnPic.TabIndex = 15;
            this.btEnPic.TabStop = false;
            // 
            // btNameTextBox
            // 
            this.btNameTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.helpProvider1.SetHelpKeyword(this.btNameTextBox, "html/Friendly_Name.htm");
            this.helpProvider1.SetHelpNavigator(this.btNameTextBox, System.Windows.Forms.HelpNavigator.Topic);
            this.btNameTextBox.Location = new System.Drawing.Point(144, 82);
            this.btNameTextBox.MaxLength = 16;
            this.btNameTextBox.Name = "btNameTextBox";
            this.helpProvider1.SetShowHelp(this.btNameTextBox, true);
            this.btNameTextBox.Size = new System.Drawing.Size(100, 20);
            this.btNameTextBox.TabIndex = 2;
            this.btNameTextBox.LostFocus += new System.EventHandler(this.btNameTextBox_LostFocus);
            this.btNameTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.btNameTextBox_Validating);
            // 
            // btEnCheckBox
            // 
            this.btEnCheckBox.AutoSize = true;
            this.helpProvider1.SetHelpKeyword(this.btEnCheckBox, "html/Bluetooth_Enable.htm");
            this.helpProvider1.SetHelpNavigator(this.btEnCheckBox, System.Windows.Forms.HelpNavigator.Topic);
            this.btEnCheckBox.Location = new System.Drawing.Point(91, 35);
            this.btEnCheckBox.Name = "btEnCheckBox";
            this.helpProvider1.SetShowHelp(this.btEnCheckBox, true);
            this.btEnCheckBox.Size = new System.Drawing.Size(107, 17);
            this.btEnCheckBox.TabIndex = 1;
            this.btEnCheckBox.Text = "Bluetooth Enable";
            this.btEnCheckBox.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.helpProvider1.SetHelpKeyword(this.btnCancel, "html/BlueTooth_Settings.htm");
            this.helpProvider1.SetHelpNavigator(this.btnCancel, System.Windows.Forms.HelpNavigator.Topic);
            this.btnCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnCancel.Location = new System.Drawing.Point(167, 232);
            this.btnCancel.Name = "btnCancel";
            this.helpProvider1.SetShowHelp(this.btnCancel, true);
            this.btnCancel.Size = new System.Drawing.Size(76, 28);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.helpProvider1.SetHelpKeyword(this.btnOK, "html/BlueTooth_Settings.htm");
            this.helpProvider1.SetHelpNavigator(this.btnOK, System.Windows.Forms.HelpNavigator.Topic);
            this.btnOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnOK.Location = new System.Drawing.Point(78, 232);
            this.btnOK.Name = "btnOK";
            this.helpProvider1.SetShowHelp(this.btnOK, true);
            this.btnOK.Size = new System.Drawing.Size(76, 28);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btAdmincheckBox
            // 
            this.btAdmincheckBox.AutoSize = true;
            this.helpProvider1.SetHelpKeyword(this.btAdmincheckBox, "html/Bluetooth_Allowed.htm");
            this.helpProvider1.SetHelpNavigator(this.btAdmincheckBox, System.Windows.Forms.HelpNavigator.Topic);
            this.btAdmincheckBox.Location = new System.Drawing.Point(42, 33);
            this.btAdmincheckBox.Name = "btAdmincheckBox";
            this.helpProvider1.SetShowHelp(this.btAdmincheckBox, true);
            this.btAdmincheckBox.Size = new System.Drawing.Size(111, 17);
            this.btAdmincheckBox.TabIndex = 0;
            this.btAdmincheckBox.Text = "Bluetooth Allowed";
            this.btAdmincheckBox.UseVisualStyleBackColor = true;
            this.btAdmincheckBox.CheckedChanged += new System.EventHandler(this.btAdmincheckBox_CheckedChanged);
            // 
            // BluetoothSettings
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(320, 294);
            this.Controls.Add(this.btAdmincheckBox);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btGroupBox);
            this.HelpButton = true;
            this.helpProvider1.SetHelpKeyword(this, "html/BlueTooth_Settings.htm");
            this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BluetoothSettings";
            this.helpProvider1.SetShowHelp(this, true);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Bluetooth Settings";
            this.Load += new System.EventHandler(this.BluetoothSettings_Load);
            this.btGroupBox.ResumeLayout(false);
            this.btGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bTNamePic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btEnPic)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label btNameText;
        private System.Windows.Forms.GroupBox btGroupBox;
        private System.Windows.Forms.TextBox btNameTextBox;
        private System.Windows.Forms.CheckBox btEnCheckBox;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.PictureBox btEnPic;
        private System.Windows.Forms.PictureBox bTNamePic;
        private System.Windows.Forms.CheckBox btAdmincheckBox;
        private System.Windows.Forms.HelpProvider helpProvider1;
    }
}
