namespace UnityPlatformScreens
{
    partial class GPS_Settings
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GPS_Settings));
            this.gpsCheckBox = new System.Windows.Forms.CheckBox();
            this.linearLabel = new System.Windows.Forms.Label();
            this.linearCombo = new System.Windows.Forms.ComboBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.angularLabel = new System.Windows.Forms.Label();
            this.angularCombo = new System.Windows.Forms.ComboBox();
            this.posLabel = new System.Windows.Forms.Label();
            this.posCombo = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label4 = new System.Windows.Forms.Label();
            this.typeCombo = new System.Windows.Forms.ComboBox();
            this.datumLabel = new System.Windows.Forms.Label();
            this.datumCombo = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.elevationBasisCombo = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.northingCombo = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.gridDigitsTextBox = new System.Windows.Forms.TextBox();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // gpsCheckBox
            // 
            resources.ApplyResources(this.gpsCheckBox, "gpsCheckBox");
            this.helpProvider1.SetHelpKeyword(this.gpsCheckBox, resources.GetString("gpsCheckBox.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.gpsCheckBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("gpsCheckBox.HelpNavigator"))));
            this.gpsCheckBox.Name = "gpsCheckBox";
            this.helpProvider1.SetShowHelp(this.gpsCheckBox, ((bool)(resources.GetObject("gpsCheckBox.ShowHelp"))));
            this.gpsCheckBox.UseVisualStyleBackColor = true;
            this.gpsCheckBox.Click += new System.EventHandler(this.gpsCheckBox_Click);
            // 
            // linearLabel
            // 
            resources.ApplyResources(this.linearLabel, "linearLabel");
            this.linearLabel.Name = "linearLabel";
            // 
            // linearCombo
            // 
            this.linearCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.linearCombo.FormattingEnabled = true;
            this.helpProvider1.SetHelpKeyword(this.linearCombo, resources.GetString("linearCombo.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.linearCombo, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("linearCombo.HelpNavigator"))));
            resources.ApplyResources(this.linearCombo, "linearCombo");
            this.linearCombo.Name = "linearCombo";
            this.helpProvider1.SetShowHelp(this.linearCombo, ((bool)(resources.GetObject("linearCombo.ShowHelp"))));
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.helpProvider1.SetHelpKeyword(this.btnCancel, resources.GetString("btnCancel.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.btnCancel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btnCancel.HelpNavigator"))));
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.helpProvider1.SetShowHelp(this.btnCancel, ((bool)(resources.GetObject("btnCancel.ShowHelp"))));
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.helpProvider1.SetHelpKeyword(this.btnOK, resources.GetString("btnOK.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.btnOK, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btnOK.HelpNavigator"))));
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.helpProvider1.SetShowHelp(this.btnOK, ((bool)(resources.GetObject("btnOK.ShowHelp"))));
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // angularLabel
            // 
            resources.ApplyResources(this.angularLabel, "angularLabel");
            this.angularLabel.Name = "angularLabel";
            // 
            // angularCombo
            // 
            this.angularCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.angularCombo.FormattingEnabled = true;
            this.helpProvider1.SetHelpKeyword(this.angularCombo, resources.GetString("angularCombo.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.angularCombo, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("angularCombo.HelpNavigator"))));
            resources.ApplyResources(this.angularCombo, "angularCombo");
            this.angularCombo.Name = "angularCombo";
            this.helpProvider1.SetShowHelp(this.angularCombo, ((bool)(resources.GetObject("angularCombo.ShowHelp"))));
            // 
            // posLabel
            // 
            resources.ApplyResources(this.posLabel, "posLabel");
            this.posLabel.Name = "posLabel";
            // 
            // posCombo
            // 
            this.posCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.posCombo.FormattingEnabled = true;
            this.helpProvider1.SetHelpKeyword(this.posCombo, resources.GetString("posCombo.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.posCombo, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("posCombo.HelpNavigator"))));
            resources.ApplyResources(this.posCombo, "posCombo");
            this.posCombo.Name = "posCombo";
            this.helpProvider1.SetShowHelp(this.posCombo, ((bool)(resources.GetObject("posCombo.ShowHelp"))));
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.pictureBox4);
            this.groupBox1.Controls.Add(this.pictureBox3);
            this.groupBox1.Controls.Add(this.pictureBox2);
            this.groupBox1.Controls.Add(this.pictureBox1);
            this.groupBox1.Controls.Add(this.posCombo);
            this.groupBox1.Controls.Add(this.posLabel);
            this.groupBox1.Controls.Add(this.angularCombo);
            this.groupBox1.Controls.Add(this.angularLabel);
            this.groupBox1.Controls.Add(this.linearCombo);
            this.groupBox1.Controls.Add(this.linearLabel);
            this.groupBox1.Controls.Add(this.gpsCheckBox);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // pictureBox4
            // 
            this.helpProvider1.SetHelpKeyword(this.pictureBox4, resources.GetString("pictureBox4.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.pictureBox4, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("pictureBox4.HelpNavigator"))));
            resources.ApplyResources(this.pictureBox4, "pictureBox4");
            this.pictureBox4.Name = "pictureBox4";
            this.helpProvider1.SetShowHelp(this.pictureBox4, ((bool)(resources.GetObject("pictureBox4.ShowHelp"))));
            this.pictureBox4.TabStop = false;
            // 
            // pictureBox3
            // 
            this.helpProvider1.SetHelpKeyword(this.pictureBox3, resources.GetString("pictureBox3.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.pictureBox3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("pictureBox3.HelpNavigator"))));
            resources.ApplyResources(this.pictureBox3, "pictureBox3");
            this.pictureBox3.Name = "pictureBox3";
            this.helpProvider1.SetShowHelp(this.pictureBox3, ((bool)(resources.GetObject("pictureBox3.ShowHelp"))));
            this.pictureBox3.TabStop = false;
            // 
            // pictureBox2
            // 
            this.helpProvider1.SetHelpKeyword(this.pictureBox2, resources.GetString("pictureBox2.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.pictureBox2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("pictureBox2.HelpNavigator"))));
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Name = "pictureBox2";
            this.helpProvider1.SetShowHelp(this.pictureBox2, ((bool)(resources.GetObject("pictureBox2.ShowHelp"))));
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            this.helpProvider1.SetHelpKeyword(this.pictureBox1, resources.GetString("pictureBox1.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.pictureBox1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("pictureBox1.HelpNavigator"))));
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.helpProvider1.SetShowHelp(this.pictureBox1, ((bool)(resources.GetObject("pictureBox1.ShowHelp"))));
            this.pictureBox1.TabStop = false;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // typeCombo
            // 
            this.typeCombo.AutoCompleteCustomSource.AddRange(new string[] {
            resources.GetString("typeCombo.AutoCompleteCustomSource")});
            this.typeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.typeCombo, "typeCombo");
            this.typeCombo.FormattingEnabled = true;
            this.typeCombo.Items.AddRange(new object[] {
            resources.GetString("typeCombo.Items"),
            resources.GetString("typeCombo.Items1")});
            this.typeCombo.Name = "typeCombo";
            this.typeCombo.TabStop = false;
            this.typeCombo.UseWaitCursor = true;
            // 
            // datumLabel
            // 
            resources.ApplyResources(this.datumLabel, "datumLabel");
            this.datumLabel.Name = "datumLabel";
            // 
            // datumCombo
            // 
            this.datumCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.datumCombo.FormattingEnabled = true;
            this.helpProvider1.SetHelpKeyword(this.datumCombo, resources.GetString("datumCombo.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.datumCombo, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("datumCombo.HelpNavigator"))));
            resources.ApplyResources(this.datumCombo, "datumCombo");
            this.datumCombo.Name = "datumCombo";
            this.helpProvider1.SetShowHelp(this.datumCombo, ((bool)(resources.GetObject("datumCombo.ShowHelp"))));
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // elevationBasisCombo
            // 
            this.elevationBasisCombo.AutoCompleteCustomSource.AddRange(new string[] {
            resources.GetString("elevationBasisCombo.AutoCompleteCustomSource")});
            this.elevationBasisCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.elevationBasisCombo, "elevationBasisCombo");
            this.elevationBasisCombo.FormattingEnabled = true;
            this.elevationBasisCombo.Items.AddRange(new object[] {
            resources.GetString("elevationBasisCombo.Items")});
            this.elevationBasisCombo.Name = "elevationBasisCombo";
            this.elevationBasisCombo.TabStop = false;
            this.elevationBasisCombo.UseWaitCursor = true;
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // northingCombo
            // 
            this.northingCombo.AutoCompleteCustomSource.AddRange(new string[] {
            resources.GetString("northingCombo.AutoCompleteCustomSource")});
            this.northingCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.northingCombo, "northingCombo");
            this.northingCombo.FormattingEnabled = true;
            this.northingCombo.Items.AddRange(new object[] {
            resources.GetString("northingCombo.Items")});
            this.northingCombo.Name = "northingCombo";
            this.northingCombo.TabStop = false;
            this.northingCombo.UseWaitCursor = true;
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            this.label8.UseWaitCursor = true;
            // 
            // gridDigitsTextBox
            // 
            resources.ApplyResources(this.gridDigitsTextBox, "gridDigitsTextBox");
            this.gridDigitsTextBox.Name = "gridDigitsTextBox";
            // 
            // GPS_Settings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridDigitsTextBox);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.northingCombo);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.elevationBasisCombo);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.datumCombo);
            this.Controls.Add(this.datumLabel);
            this.Controls.Add(this.typeCombo);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GPS_Settings";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.GPS_Settings_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox gpsCheckBox;
        private System.Windows.Forms.Label linearLabel;
        private System.Windows.Forms.ComboBox linearCombo;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label angularLabel;
        private System.Windows.Forms.ComboBox angularCombo;
        private System.Windows.Forms.Label posLabel;
        private System.Windows.Forms.ComboBox posCombo;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox typeCombo;
        private System.Windows.Forms.Label datumLabel;
        private System.Windows.Forms.ComboBox datumCombo;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox elevationBasisCombo;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox northingCombo;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox gridDigitsTextBox;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.HelpProvider helpProvider1;
    }
}
