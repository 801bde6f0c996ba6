namespace Jalvelin.MUI
{
    partial class eDataConfig
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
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
            this.components = new System.ComponentModel.Container();
            this.Lbl_EData = new System.Windows.Forms.Label();
            this.edataListBox = new System.Windows.Forms.ListBox();
            this.eDatadlvyModeLbl = new System.Windows.Forms.Label();
            this.eDataDlvyModeCbX = new System.Windows.Forms.ComboBox();
            this.eDataMNPLabel = new System.Windows.Forms.Label();
            this.eDataGatewayLabel = new System.Windows.Forms.Label();
            this.eDataUDPLabel = new System.Windows.Forms.Label();
            this.edataSLNLabel = new System.Windows.Forms.Label();
            this.eDataEncTypeLabel = new System.Windows.Forms.Label();
            this.eDataEncTypeCbX = new System.Windows.Forms.ComboBox();
            this.eDataNewButton = new System.Windows.Forms.Button();
            this.eDataOKButton = new System.Windows.Forms.Button();
            this.eDataCancelButton = new System.Windows.Forms.Button();
            this.eDataCntxMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.RenameStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DeleteStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.InsertStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveUpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveDownToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.hlpPrvdredataconfig = new System.Windows.Forms.HelpProvider();
            this.tbx_ipAddr4 = new Jalvelin.SYRELIN.Data.Verification.NumericTextBox();
            this.tbx_ipAddr3 = new Jalvelin.SYRELIN.Data.Verification.NumericTextBox();
            this.tbx_ipAddr2 = new Jalvelin.SYRELIN.Data.Verification.NumericTextBox();
            this.tbx_ipAddr1 = new Jalvelin.SYRELIN.Data.Verification.NumericTextBox();
            this.edataSLNTxtBox = new Jalvelin.SYRELIN.Data.Verification.NumericTextBox();
            this.eDataUDPTxtBox = new Jalvelin.SYRELIN.Data.Verification.NumericTextBox();
            this.eDataMNPTxtBox = new Jalvelin.SYRELIN.Data.Verification.NumericTextBox();
            this.eDataImportButton = new System.Windows.Forms.Button();
            this.eDataExportButton = new System.Windows.Forms.Button();
            this.eDataCntxMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // Lbl_EData
            // 
            this.Lbl_EData.AutoSize = true;
            this.Lbl_EData.Location = new System.Drawing.Point(26, 37);
            this.Lbl_EData.Name = "Lbl_EData";
            this.Lbl_EData.Size = new System.Drawing.Size(101, 13);
            this.Lbl_EData.TabIndex = 0;
            this.Lbl_EData.Text = "eData Configuration";
            // 
            // edataListBox
            // 
            this.edataListBox.FormattingEnabled = true;
            this.hlpPrvdredataconfig.SetHelpKeyword(this.edataListBox, "html\\EdataConfig_List.htm");
            this.hlpPrvdredataconfig.SetHelpNavigator(this.edataListBox, System.Windows.Forms.HelpNavigator.Topic);
            this.edataListBox.Location = new System.Drawing.Point(29, 65);
            this.edataListBox.Name = "edataListBox";
            this.edataListBox.ScrollAlwaysVisible = true;
            this.hlpPrvdredataconfig.SetShowHelp(this.edataListBox, true);
            this.edataListBox.Size = new System.Drawing.Size(120, 95);
            this.edataListBox.TabIndex = 1;
            this.edataListBox.SelectedIndexChanged += new System.EventHandler(this.lbxEDataConfig_SelectedIndexChanged);
            this.edataListBox.DoubleClick += new System.EventHandler(this.edataListBox_DoubleClick);
            this.edataListBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.edataList_KeyDown);
            this.edataListBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.edataListBox_MouseDown);
            // 
            // eDatadlvyModeLbl
            // 
            this.eDatadlvyModeLbl.AutoSize = true;
            this.eDatadlvyModeLbl.Location = new System.Drawing.Point(204, 100);
            this.eDatadlvyModeLbl.Name = "eDatadlvyModeLbl";
            this.eDatadlvyModeLbl.Size = new System.Drawing.Size(78, 13);
            this.eDatadlvyModeLbl.TabIndex = 2;
            this.eDatadlvyModeLbl.Text = "Delivery Mode:";
            // 
            // eDataDlvyModeCbX
            // 
            this.eDataDlvyModeCbX.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.eDataDlvyModeCbX.FormattingEnabled = true;
            this.hlpPrvdredataconfig.SetHelpKeyword(this.eDataDlvyModeCbX, "html\\Delivery_Mode_List.htm");
            this.hlpPrvdredataconfig.SetHelpNavigator(this.eDataDlvyModeCbX, System.Windows.Forms.HelpNavigator.Topic);
            this.eDataDlvyModeCbX.Items.AddRange(new object[] {
            "More Secure",
            "Best Effort"});
            this.eDataDlvyModeCbX.Location = new System.Drawing.Point(306, 97);
            this.eDataDlvyModeCbX.Name = "eDataDlvyModeCbX";
            this.hlpPrvdredataconfig.SetShowHelp(this.eDataDlvyModeCbX, true);
            this.eDataDlvyModeCbX.Size = new System.Drawing.Size(103, 21);
            this.eDataDlvyModeCbX.TabIndex = 3;
            this.eDataDlvyModeCbX.SelectedIndexChanged += new System.EventHandler(this.dlvryModeTxt_SelectedIndexChanged);
            // 
            // eDataMNPLabel
            // 
            this.eDataMNPLabel.AutoSize = true;
            this.eDataMNPLabel.Location = new System.Drawing.Point(26, 195);
            this.eDataMNPLabel.Name = "eDataMNPLabel";
            this.eDataMNPLabel.Size = new System.Drawing.Size(34, 13);
            this.eDataMNPLabel.TabIndex = 4;
            this.eDataMNPLabel.Text = "MNP:";
            // 
            // eDataGatewayLabel
            // 
            this.eDataGatewayLabel.AutoSize = true;
            this.eDataGatewayLabel.Location = new System.Drawing.Point(26, 229);
            this.eDataGatewayLabel.Name = "eDataGatewayLabel";
            this.eDataGatewayLabel.Size = new System.Drawing.Size(138, 13);
            this.eDataGatewayLabel.TabIndex = 6;
            this.eDataGatewayLabel.Text = "eData Gateway IP Address:";
            // 
            // eDataUDPLabel
            // 
            this.eDataUDPLabel.AutoSize = true;
            this.eDataUDPLabel.Location = new System.Drawing.Point(26, 266);
            this.eDataUDPLabel.Name = "eDataUDPLabel";
            this.eDataUDPLabel.Size = new System.Drawing.Size(55, 13);
            this.eDataUDPLabel.TabIndex = 7;
            this.eDataUDPLabel.Text = "UDP Port:";
            // 
            // edataSLNLabel
            // 
            this.edataSLNLabel.AutoSize = true;
            this.edataSLNLabel.Location = new System.Drawing.Point(27, 301);
            this.edataSLNLabel.Name = "edataSLNLabel";
            this.edataSLNLabel.Size = new System.Drawing.Size(85, 13);
            this.edataSLNLabel.TabIndex = 8;
            this.edataSLNLabel.Text = "eData Key Num:";
            // 
            // eDataEncTypeLabel
            // 
            this.eDataEncTypeLabel.AutoSize = true;
            this.eDataEncTypeLabel.Location = new System.Drawing.Point(26, 328);
            this.eDataEncTypeLabel.Name = "eDataEncTypeLabel";
            this.eDataEncTypeLabel.Size = new System.Drawing.Size(87, 13);
            this.eDataEncTypeLabel.TabIndex = 9;
            this.eDataEncTypeLabel.Text = "Encryption Type:";
            this.eDataEncTypeLabel.Visible = false;
            // 
            // eDataEncTypeCbX
            // 
            this.eDataEncTypeCbX.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.eDataEncTypeCbX.FormattingEnabled = true;
            this.hlpPrvdredataconfig.SetHelpKeyword(this.eDataEncTypeCbX, "html\\Edata_Encryption_Type.htm");
            this.hlpPrvdredataconfig.SetHelpNavigator(this.eDataEncTypeCbX, System.Windows.Forms.HelpNavigator.Topic);
            this.eDataEncTypeCbX.Items.AddRange(new object[] {
            "AES"});
            this.eDataEncTypeCbX.Location = new System.Drawing.Point(334, 325);
            this.eDataEncTypeCbX.Name = "eDataEncTypeCbX";
            this.hlpPrvdredataconfig.SetShowHelp(this.eDataEncTypeCbX, true);
            this.eDataEncTypeCbX.Size = new System.Drawing.Size(75, 21);
            this.eDataEncTypeCbX.TabIndex = 13;
            this.eDataEncTypeCbX.Visible = false;
            // 
            // eDataNewButton
            // 
            this.hlpPrvdredataconfig.SetHelpKeyword(this.eDataNewButton, "html\\New_Edata_Config.htm");
            this.hlpPrvdredataconfig.SetHelpNavigator(this.eDataNewButton, System.Windows.Forms.HelpNavigator.Topic);
            this.eDataNewButton.Location = new System.Drawing.Point(29, 355);
            this.eDataNewButton.Name = "eDataNewButton";
            this.hlpPrvdredataconfig.SetShowHelp(this.eDataNewButton, true);
            this.eDataNewButton.Size = new System.Drawing.Size(152, 23);
            this.eDataNewButton.TabIndex = 14;
            this.eDataNewButton.Text = "New eData Configuration";
            this.eDataNewButton.UseVisualStyleBackColor = true;
            this.eDataNewButton.Click += new System.EventHandler(this.btnewInsertMenu_Click);
            // 
            // eDataOKButton
            // 
            this.eDataOKButton.Location = new System.Drawing.Point(106, 394);
            this.eDataOKButton.Name = "eDataOKButton";
            this.eDataOKButton.Size = new System.Drawing.Size(75, 23);
            this.eDataOKButton.TabIndex = 17;
            this.eDataOKButton.Text = "OK";
            this.eDataOKButton.UseVisualStyleBackColor = true;
            this.eDataOKButton.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // eDataCancelButton
            // 
            this.eDataCancelButton.Location = new System.Drawing.Point(222, 394);
            this.eDataCancelButton.Name = "eDataCancelButton";
            this.eDataCancelButton.Size = new System.Drawing.Size(75, 23);
            this.eDataCancelButton.TabIndex = 18;
            this.eDataCancelButton.Text = "Cancel";
            this.eDataCancelButton.UseVisualStyleBackColor = true;
            this.eDataCancelButton.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // eDataCntxMenuStrip
            // 
            this.eDataCntxMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.RenameStripMenuItem,
            this.DeleteStripMenuItem,
            this.InsertStripMenuItem,
            this.moveUpToolStripMenuItem,
            this.moveDownToolStripMenuItem});
            this.eDataCntxMenuStrip.Name = "eDataCntxMenuStrip";
            this.eDataCntxMenuStrip.Size = new System.Drawing.Size(139, 114);
            // 
            // RenameStripMenuItem
            // 
            this.RenameStripMenuItem.Name = "RenameStripMenuItem";
            this.RenameStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.RenameStripMenuItem.Text = "Rename";
            this.RenameStripMenuItem.Click += new System.EventHandler(this.RenameStripMenuItem_Click);
            // 
            // DeleteStripMenuItem
            // 
            this.DeleteStripMenuItem.Name = "DeleteStripMenuItem";
            this.DeleteStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.DeleteStripMenuItem.Text = "Delete";
            this.DeleteStripMenuItem.Click += new System.EventHandler(this.DeleteStripMenuItem_Click);
            // 
            // InsertStripMenuItem
            // 
            this.InsertStripMenuItem.Name = "InsertStripMenuItem";
            this.InsertStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.InsertStripMenuItem.Text = "Insert";
            this.InsertStripMenuItem.Click += new System.EventHandler(this.btnewInsertMenu_Click);
            // 
            // moveUpToolStripMenuItem
            // 
            this.moveUpToolStripMenuItem.Name = "moveUpToolStripMenuItem";
            this.moveUpToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.moveUpToolStripMenuItem.Text = "Move Up";
            this.moveUpToolStripMenuItem.Click += new System.EventHandler(this.moveUpToolStripMenuItem_Click);
            // 
            // moveDownToolStripMenuItem
            // 
            this.moveDownToolStripMenuItem.Name = "moveDownToolStripMenuItem";
            this.moveDownToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.moveDownToolStripMenuItem.Text = "Move Down";
            this.moveDownToolStripMenuItem.Click += new System.EventHandler(this.moveDownToolStripMenuItem_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(283, 230);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(10, 13);
            this.label2.TabIndex = 25;
            this.label2.Text = ".";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(326, 230);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(10, 13);
            this.label3.TabIndex = 26;
            this.label3.Text = ".";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(368, 230);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(10, 13);
            this.label4.TabIndex = 27;
            this.label4.Text = ".";
            // 
            // tbx_ipAddr4
            // 
            this.hlpPrvdredataconfig.SetHelpKeyword(this.tbx_ipAddr4, "html\\Edata_Gateway_Ip_Address.htm");
            this.hlpPrvdredataconfig.SetHelpNavigator(this.tbx_ipAddr4, System.Windows.Forms.HelpNavigator.Topic);
            this.tbx_ipAddr4.Location = new System.Drawing.Point(380, 226);
            this.tbx_ipAddr4.MaxLength = 3;
            this.tbx_ipAddr4.Name = "tbx_ipAddr4";
            this.hlpPrvdredataconfig.SetShowHelp(this.tbx_ipAddr4, true);
            this.tbx_ipAddr4.Size = new System.Drawing.Size(29, 20);
            this.tbx_ipAddr4.TabIndex = 10;
            this.tbx_ipAddr4.TextChanged += new System.EventHandler(this.eDataTxtBox_TextChanged);
            this.tbx_ipAddr4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.eData_KeyDown);
            this.tbx_ipAddr4.Leave += new System.EventHandler(this.eDataTxtBox_TextLeave);
            // 
            // tbx_ipAddr3
            // 
            this.hlpPrvdredataconfig.SetHelpKeyword(this.tbx_ipAddr3, "html\\Edata_Gateway_Ip_Address.htm");
            this.hlpPrvdredataconfig.SetHelpNavigator(this.tbx_ipAddr3, System.Windows.Forms.HelpNavigator.Topic);
            this.tbx_ipAddr3.Location = new System.Drawing.Point(338, 226);
            this.tbx_ipAddr3.MaxLength = 3;
            this.tbx_ipAddr3.Name = "tbx_ipAddr3";
            this.hlpPrvdredataconfig.SetShowHelp(this.tbx_ipAddr3, true);
            this.tbx_ipAddr3.Size = new System.Drawing.Size(29, 20);
            this.tbx_ipAddr3.TabIndex = 9;
            this.tbx_ipAddr3.TextChanged += new System.EventHandler(this.eDataTxtBox_TextChanged);
            this.tbx_ipAddr3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.eData_KeyDown);
            this.tbx_ipAddr3.Leave += new System.EventHandler(this.eDataTxtBox_TextLeave);
            // 
            // tbx_ipAddr2
            // 
            this.hlpPrvdredataconfig.SetHelpKeyword(this.tbx_ipAddr2, "html\\Edata_Gateway_Ip_Address.htm");
            this.hlpPrvdredataconfig.SetHelpNavigator(this.tbx_ipAddr2, System.Windows.Forms.HelpNavigator.Topic);
            this.tbx_ipAddr2.Location = new System.Drawing.Point(294, 226);
            this.tbx_ipAddr2.MaxLength = 3;
            this.tbx_ipAddr2.Name = "tbx_ipAddr2";
            this.hlpPrvdredataconfig.SetShowHelp(this.tbx_ipAddr2, true);
            this.tbx_ipAddr2.Size = new System.Drawing.Size(29, 20);
            this.tbx_ipAddr2.TabIndex = 8;
            this.tbx_ipAddr2.TextChanged += new System.EventHandler(this.eDataTxtBox_TextChanged);
            this.tbx_ipAddr2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.eData_KeyDown);
            this.tbx_ipAddr2.Leave += new System.EventHandler(this.eDataTxtBox_TextLeave);
            // 
            // tbx_ipAddr1
            // 
            this.hlpPrvdredataconfig.SetHelpKeyword(this.tbx_ipAddr1, "html\\Edata_Gateway_Ip_Address.htm");
            this.hlpPrvdredataconfig.SetHelpNavigator(this.tbx_ipAddr1, System.Windows.Forms.HelpNavigator.Topic);
            this.tbx_ipAddr1.Location = new System.Drawing.Point(251, 226);
            this.tbx_ipAddr1.MaxLength = 3;
            this.tbx_ipAddr1.Name = "tbx_ipAddr1";
            this.hlpPrvdredataconfig.SetShowHelp(this.tbx_ipAddr1, true);
            this.tbx_ipAddr1.Size = new System.Drawing.Size(29, 20);
            this.tbx_ipAddr1.TabIndex = 7;
            this.tbx_ipAddr1.TextChanged += new System.EventHandler(this.eDataTxtBox_TextChanged);
            this.tbx_ipAddr1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.eData_KeyDown);
            this.tbx_ipAddr1.Leave += new System.EventHandler(this.eDataTxtBox_TextLeave);
            // 
            // edataSLNTxtBox
            // 
            this.hlpPrvdredataconfig.SetHelpKeyword(this.edataSLNTxtBox, "html\\Storage_Location_Number.htm");
            this.hlpPrvdredataconfig.SetHelpNavigator(this.edataSLNTxtBox, System.Windows.Forms.HelpNavigator.Topic);
            this.edataSLNTxtBox.Location = new System.Drawing.Point(251, 296);
            this.edataSLNTxtBox.MaxLength = 4;
            this.edataSLNTxtBox.Name = "edataSLNTxtBox";
            this.hlpPrvdredataconfig.SetShowHelp(this.edataSLNTxtBox, true);
            this.edataSLNTxtBox.Size = new System.Drawing.Size(158, 20);
            this.edataSLNTxtBox.TabIndex = 12;
            this.edataSLNTxtBox.TextChanged += new System.EventHandler(this.eDataTxtBox_TextChanged);
            this.edataSLNTxtBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.eData_KeyDown);
            this.edataSLNTxtBox.Leave += new System.EventHandler(this.eDataTxtBox_TextLeave);
            // 
            // eDataUDPTxtBox
            // 
            this.hlpPrvdredataconfig.SetHelpKeyword(this.eDataUDPTxtBox, "html\\UDP_Port.htm");
            this.hlpPrvdredataconfig.SetHelpNavigator(this.eDataUDPTxtBox, System.Windows.Forms.HelpNavigator.Topic);
            this.eDataUDPTxtBox.Location = new System.Drawing.Point(251, 262);
            this.eDataUDPTxtBox.MaxLength = 5;
            this.eDataUDPTxtBox.Name = "eDataUDPTxtBox";
            this.hlpPrvdredataconfig.SetShowHelp(this.eDataUDPTxtBox, true);
            this.eDataUDPTxtBox.Size = new System.Drawing.Size(158, 20);
            this.eDataUDPTxtBox.TabIndex = 11;
            this.eDataUDPTxtBox.TextChanged += new System.EventHandler(this.eDataTxtBox_TextChanged);
            this.eDataUDPTxtBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.eData_KeyDown);
            this.eDataUDPTxtBox.Leave += new System.EventHandler(this.eDataTxtBox_TextLeave);
            // 
            // eDataMNPTxtBox
            // 
            this.hlpPrvdredataconfig.SetHelpKeyword(this.eDataMNPTxtBox, "html\\Message_Number_Period.htm");
            this.hlpPrvdredataconfig.SetHelpNavigator(this.eDataMNPTxtBox, System.Windows.Forms.HelpNavigator.Topic);
            this.eDataMNPTxtBox.Location = new System.Drawing.Point(251, 189);
            this.eDataMNPTxtBox.MaxLength = 8;
            this.eDataMNPTxtBox.Name = "eDataMNPTxtBox";
            this.hlpPrvdredataconfig.SetShowHelp(this.eDataMNPTxtBox, true);
            this.eDataMNPTxtBox.Size = new System.Drawing.Size(158, 20);
            this.eDataMNPTxtBox.TabIndex = 5;
            this.eDataMNPTxtBox.TextChanged += new System.EventHandler(this.eDataTxtBox_TextChanged);
            this.eDataMNPTxtBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.eData_KeyDown);
            this.eDataMNPTxtBox.Leave += new System.EventHandler(this.eDataTxtBox_TextLeave);
            // 
            // eDataImportButton
            // 
            this.hlpPrvdredataconfig.SetHelpKeyword(this.eDataImportButton, "html\\Edata_Import.htm");
            this.hlpPrvdredataconfig.SetHelpNavigator(this.eDataImportButton, System.Windows.Forms.HelpNavigator.Topic);
            this.eDataImportButton.Location = new System.Drawing.Point(221, 355);
            this.eDataImportButton.Name = "eDataImportButton";
            this.hlpPrvdredataconfig.SetShowHelp(this.eDataImportButton, true);
            this.eDataImportButton.Size = new System.Drawing.Size(75, 23);
            this.eDataImportButton.TabIndex = 15;
            this.eDataImportButton.Text = "Import";
            this.eDataImportButton.UseVisualStyleBackColor = true;
            this.eDataImportButton.Click += new System.EventHandler(this.eDataImport_Click);
            // 
            // eDataExportButton
            // 
            this.hlpPrvdredataconfig.SetHelpKeyword(this.eDataExportButton, "html\\Edata_Export.htm");
            this.hlpPrvdredataconfig.SetHelpNavigator(this.eDataExportButton, System.Windows.Forms.HelpNavigator.Topic);
            this.eDataExportButton.Location = new System.Drawing.Point(332, 355);
            this.eDataExportButton.Name = "eDataExportButton";
            this.hlpPrvdredataconfig.SetShowHelp(this.eDataExportButton, true);
            this.eDataExportButton.Size = new System.Drawing.Size(75, 23);
            this.eDataExportButton.TabIndex = 16;
            this.eDataExportButton.Text = "Export";
            this.eDataExportButton.UseVisualStyleBackColor = true;
            this.eDataExportButton.Click += new System.EventHandler(this.eDataExport_Click);
            // 
            // eDataConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(437, 431);
            this.Controls.Add(this.eDataExportButton);
            this.Controls.Add(this.eDataImportButton);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tbx_ipAddr4);
            this.Controls.Add(this.tbx_ipAddr3);
            this.Controls.Add(this.tbx_ipAddr2);
            this.Controls.Add(this.tbx_ipAddr1);
            this.Controls.Add(this.eDataCancelButton);
            this.Controls.Add(this.eDataOKButton);
            this.Controls.Add(this.eDataNewButton);
            this.Controls.Add(this.eDataEncTypeCbX);
            this.Controls.Add(this.edataSLNTxtBox);
            this.Controls.Add(this.eDataUDPTxtBox);
            this.Controls.Add(this.eDataEncTypeLabel);
            this.Controls.Add(this.edataSLNLabel);
            this.Controls.Add(this.eDataUDPLabel);
            this.Controls.Add(this.eDataGatewayLabel);
            this.Controls.Add(this.eDataMNPTxtBox);
            this.Controls.Add(this.eDataMNPLabel);
            this.Controls.Add(this.eDataDlvyModeCbX);
            this.Controls.Add(this.eDatadlvyModeLbl);
            this.Controls.Add(this.edataListBox);
            this.Controls.Add(this.Lbl_EData);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.hlpPrvdredataconfig.SetHelpKeyword(this, "html\\Edata_Configurations.htm");
            this.hlpPrvdredataconfig.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "eDataConfig";
            this.hlpPrvdredataconfig.SetShowHelp(this, true);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "eData Configurations";
            this.Load += new System.EventHandler(this.eDataConfig_Load);
            this.eDataCntxMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label Lbl_EData;
        private System.Windows.Forms.ListBox edataListBox;
        private System.Windows.Forms.Label eDatadlvyModeLbl;
        private System.Windows.Forms.ComboBox eDataDlvyModeCbX;
        private System.Windows.Forms.Label eDataMNPLabel;
        private SYRELIN.Data.Verification.NumericTextBox eDataMNPTxtBox;
        private System.Windows.Forms.Label eDataGatewayLabel;
        private System.Windows.Forms.Label eDataUDPLabel;
        private System.Windows.Forms.Label edataSLNLabel;
        private System.Windows.Forms.Label eDataEncTypeLabel;
        private SYRELIN.Data.Verification.NumericTextBox eDataUDPTxtBox;
        private SYRELIN.Data.Verification.NumericTextBox edataSLNTxtBox;
        private System.Windows.Forms.ComboBox eDataEncTypeCbX;
        private System.Windows.Forms.Button eDataNewButton;
        private System.Windows.Forms.Button eDataOKButton;
        private System.Windows.Forms.Button eDataCancelButton;
        private System.Windows.Forms.ContextMenuStrip eDataCntxMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem RenameStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem DeleteStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem InsertStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem moveUpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem moveDownToolStripMenuItem;
        private SYRELIN.Data.Verification.NumericTextBox tbx_ipAddr1;
        private SYRELIN.Data.Verification.NumericTextBox tbx_ipAddr2;
        private SYRELIN.Data.Verification.NumericTextBox tbx_ipAddr3;
        private SYRELIN.Data.Verification.NumericTextBox tbx_ipAddr4;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.HelpProvider hlpPrvdredataconfig;
        private System.Windows.Forms.Button eDataImportButton;
        private System.Windows.Forms.Button eDataExportButton;
    }
}
