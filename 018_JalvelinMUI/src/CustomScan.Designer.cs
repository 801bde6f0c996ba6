namespace Jalvelin.MUI
{
    partial class CustomScan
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
            this.components = new System.ComponentModel.Container();
            this.lbxScanListNames = new System.Windows.Forms.ListBox();
            this.lbxChannelNumber = new System.Windows.Forms.ListBox();
            this.lblscanlist = new System.Windows.Forms.Label();
            this.lblchannelnumber = new System.Windows.Forms.Label();
            this.btnnewlist = new System.Windows.Forms.Button();
            this.btntabularview = new System.Windows.Forms.Button();
            this.btnok = new System.Windows.Forms.Button();
            this.btncancel = new System.Windows.Forms.Button();
            this.grbxscanlistoption = new System.Windows.Forms.GroupBox();
            this.grbxpriority2 = new System.Windows.Forms.GroupBox();
            this.lblchannelp2 = new System.Windows.Forms.Label();
            this.lblsystemp2 = new System.Windows.Forms.Label();
            this.cbxchannelp2 = new System.Windows.Forms.ComboBox();
            this.cbxsystemp2 = new System.Windows.Forms.ComboBox();
            this.grbxpriority1 = new System.Windows.Forms.GroupBox();
            this.lblchannelp1 = new System.Windows.Forms.Label();
            this.lblsystemp1 = new System.Windows.Forms.Label();
            this.cbxchannelp1 = new System.Windows.Forms.ComboBox();
            this.cbxsystemp1 = new System.Windows.Forms.ComboBox();
            this.grbxchannelsettings = new System.Windows.Forms.GroupBox();
            this.lblchannel = new System.Windows.Forms.Label();
            this.lblsystem = new System.Windows.Forms.Label();
            this.cbxchannel = new System.Windows.Forms.ComboBox();
            this.cbxsystem = new System.Windows.Forms.ComboBox();
            this.hlpPrvdrcustomscan = new System.Windows.Forms.HelpProvider();
            this.chkbxEnableCustomScanning = new System.Windows.Forms.CheckBox();
            this.chbxDisableCustomScan = new System.Windows.Forms.CheckBox();
            this.cbxActivateCustomScan = new System.Windows.Forms.ComboBox();
            this.chbxDisableTrunkedGroups = new System.Windows.Forms.CheckBox();
            this.cntxChannelnumber = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.insertToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveUpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveDownToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cntxScanList = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.renameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveUpToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.moveDownToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.grpRadioWise = new System.Windows.Forms.GroupBox();
            this.lbDefaultScanList = new System.Windows.Forms.Label();
            this.grbxscanlistoption.SuspendLayout();
            this.grbxpriority2.SuspendLayout();
            this.grbxpriority1.SuspendLayout();
            this.grbxchannelsettings.SuspendLayout();
            this.cntxChannelnumber.SuspendLayout();
            this.cntxScanList.SuspendLayout();
            this.grpRadioWise.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbxScanListNames
            // 
            this.lbxScanListNames.FormattingEnabled = true;
            this.hlpPrvdrcustomscan.SetHelpKeyword(this.lbxScanListNames, "html\\Scan_List.htm");
            this.hlpPrvdrcustomscan.SetHelpNavigator(this.lbxScanListNames, System.Windows.Forms.HelpNavigator.Topic);
            this.lbxScanListNames.Location = new System.Drawing.Point(35, 40);
            this.lbxScanListNames.Name = "lbxScanListNames";
            this.hlpPrvdrcustomscan.SetShowHelp(this.lbxScanListNames, true);
            this.lbxScanListNames.Size = new System.Drawing.Size(120, 147);
            this.lbxScanListNames.TabIndex = 0;
            this.lbxScanListNames.SelectedIndexChanged += new System.EventHandler(this.lbxScanListNames_SelectedIndexChanged);
            this.lbxScanListNames.DoubleClick += new System.EventHandler(this.lbxScanListNames_DoubleClick);
            this.lbxScanListNames.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lbxScanListNames_MouseDown);
            // 
            // lbxChannelNumber
            // 
            this.lbxChannelNumber.FormattingEnabled = true;
            this.hlpPrvdrcustomscan.SetHelpKeyword(this.lbxChannelNumber, "html\\Channel_Number.htm");
            this.hlpPrvdrcustomscan.SetHelpNavigator(this.lbxChannelNumber, System.Windows.Forms.HelpNavigator.Topic);
            this.lbxChannelNumber.Location = new System.Drawing.Point(35, 232);
            this.lbxChannelNumber.Name = "lbxChannelNumber";
            this.hlpPrvdrcustomscan.SetShowHelp(this.lbxChannelNumber, true);
            this.lbxChannelNumber.Size = new System.Drawing.Size(120, 173);
            this.lbxChannelNumber.TabIndex = 2;
            this.lbxChannelNumber.SelectedIndexChanged += new System.EventHandler(this.lbxChannelNumber_SelectedIndexChanged);
            this.lbxChannelNumber.DoubleClick += new System.EventHandler(this.lbxChannelNumber_DoubleClick);
            this.lbxChannelNumber.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lbxChannelNumber_MouseDown);
            // 
            // lblscanlist
            // 
            this.lblscanlist.AutoSize = true;
            this.lblscanlist.Location = new System.Drawing.Point(32, 23);
            this.lblscanlist.Name = "lblscanlist";
            this.lblscanlist.Size = new System.Drawing.Size(51, 13);
            this.lblscanlist.TabIndex = 2;
            this.lblscanlist.Text = "Scan List";
            // 
            // lblchannelnumber
            // 
            this.lblchannelnumber.AutoSize = true;
            this.lblchannelnumber.Location = new System.Drawing.Point(32, 215);
            this.lblchannelnumber.Name = "lblchannelnumber";
            this.lblchannelnumber.Size = new System.Drawing.Size(120, 13);
            this.lblchannelnumber.TabIndex = 3;
            this.lblchannelnumber.Text = "Channel/Group Number";
            // 
            // btnnewlist
            // 
            this.hlpPrvdrcustomscan.SetHelpKeyword(this.btnnewlist, "html\\New_List.htm");
            this.hlpPrvdrcustomscan.SetHelpNavigator(this.btnnewlist, System.Windows.Forms.HelpNavigator.Topic);
            this.btnnewlist.Location = new System.Drawing.Point(254, 439);
            this.btnnewlist.Name = "btnnewlist";
            this.hlpPrvdrcustomscan.SetShowHelp(this.btnnewlist, true);
            this.btnnewlist.Size = new System.Drawing.Size(89, 23);
            this.btnnewlist.TabIndex = 6;
            this.btnnewlist.Text = "New List";
            this.btnnewlist.UseVisualStyleBackColor = true;
            this.btnnewlist.Click += new System.EventHandler(this.btnnewlist_Click);
            // 
            // btntabularview
            // 
            this.hlpPrvdrcustomscan.SetHelpKeyword(this.btntabularview, "html\\Custom_Tabular_View.htm");
            this.hlpPrvdrcustomscan.SetHelpNavigator(this.btntabularview, System.Windows.Forms.HelpNavigator.Topic);
            this.btntabularview.Location = new System.Drawing.Point(405, 439);
            this.btntabularview.Name = "btntabularview";
            this.hlpPrvdrcustomscan.SetShowHelp(this.btntabularview, true);
            this.btntabularview.Size = new System.Drawing.Size(90, 23);
            this.btntabularview.TabIndex = 7;
            this.btntabularview.Text = "Tabular View";
            this.btntabularview.UseVisualStyleBackColor = true;
            this.btntabularview.Click += new System.EventHandler(this.btntabularview_Click);
            // 
            // btnok
            // 
            this.btnok.Location = new System.Drawing.Point(255, 475);
            this.btnok.Name = "btnok";
            this.btnok.Size = new System.Drawing.Size(89, 23);
            this.btnok.TabIndex = 8;
            this.btnok.Text = "OK";
            this.btnok.UseVisualStyleBackColor = true;
            this.btnok.Click += new System.EventHandler(this.btnok_Click);
            // 
            // btncancel
            // 
            this.btncancel.Location = new System.Drawing.Point(405, 475);
            this.btncancel.Name = "btncancel";
            this.btncancel.Size = new System.Drawing.Size(90, 23);
            this.btncancel.TabIndex = 9;
            this.btncancel.Text = "Cancel";
            this.btncancel.UseVisualStyleBackColor = true;
            this.btncancel.Click += new System.EventHandler(this.btncancel_Click);
            // 
            // grbxscanlistoption
            // 
            this.grbxscanlistoption.Controls.Add(this.grbxpriority2);
            this.grbxscanlistoption.Controls.Add(this.grbxpriority1);
            this.grbxscanlistoption.Location = new System.Drawing.Point(198, 145);
            this.grbxscanlistoption.Name = "grbxscanlistoption";
            this.grbxscanlistoption.Size = new System.Drawing.Size(311, 193);
            this.grbxscanlistoption.TabIndex = 4;
            this.grbxscanlistoption.TabStop = false;
            this.grbxscanlistoption.Text = "Scan List Options";
            // 
            // grbxpriority2
            // 
            this.grbxpriority2.Controls.Add(this.lblchannelp2);
            this.grbxpriority2.Controls.Add(this.lblsystemp2);
            this.grbxpriority2.Controls.Add(this.cbxchannelp2);
            this.grbxpriority2.Controls.Add(this.cbxsystemp2);
            this.grbxpriority2.Location = new System.Drawing.Point(17, 102);
            this.grbxpriority2.Name = "grbxpriority2";
            this.grbxpriority2.Size = new System.Drawing.Size(279, 74);
            this.grbxpriority2.TabIndex = 1;
            this.grbxpriority2.TabStop = false;
            this.grbxpriority2.Text = "Priority 2";
            // 
            // lblchannelp2
            // 
            this.lblchannelp2.AutoSize = true;
            this.lblchannelp2.Location = new System.Drawing.Point(12, 49);
            this.lblchannelp2.Name = "lblchannelp2";
            this.lblchannelp2.Size = new System.Drawing.Size(80, 13);
            this.lblchannelp2.TabIndex = 3;
            this.lblchannelp2.Text = "Channel/Group";
            // 
            // lblsystemp2
            // 
            this.lblsystemp2.AutoSize = true;
            this.lblsystemp2.Location = new System.Drawing.Point(50, 22);
            this.lblsystemp2.Name = "lblsystemp2";
            this.lblsystemp2.Size = new System.Drawing.Size(41, 13);
            this.lblsystemp2.TabIndex = 2;
            this.lblsystemp2.Text = "System";
            // 
            // cbxchannelp2
            // 
            this.cbxchannelp2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxchannelp2.FormattingEnabled = true;
            this.hlpPrvdrcustomscan.SetHelpKeyword(this.cbxchannelp2, "html\\P2_Channel.htm");
            this.hlpPrvdrcustomscan.SetHelpNavigator(this.cbxchannelp2, System.Windows.Forms.HelpNavigator.Topic);
            this.cbxchannelp2.Location = new System.Drawing.Point(109, 46);
            this.cbxchannelp2.Name = "cbxchannelp2";
            this.hlpPrvdrcustomscan.SetShowHelp(this.cbxchannelp2, true);
            this.cbxchannelp2.Size = new System.Drawing.Size(139, 21);
            this.cbxchannelp2.TabIndex = 1;
            this.cbxchannelp2.SelectedIndexChanged += new System.EventHandler(this.cbxchannelp2_SelectedIndexChanged);
            this.cbxchannelp2.LostFocus += new System.EventHandler(this.cbxchannelp2_LostFocus);
            // 
            // cbxsystemp2
            // 
            this.cbxsystemp2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxsystemp2.FormattingEnabled = true;
            this.hlpPrvdrcustomscan.SetHelpKeyword(this.cbxsystemp2, "html\\P2_System.htm");
            this.hlpPrvdrcustomscan.SetHelpNavigator(this.cbxsystemp2, System.Windows.Forms.HelpNavigator.Topic);
            this.cbxsystemp2.Location = new System.Drawing.Point(109, 19);
            this.cbxsystemp2.Name = "cbxsystemp2";
            this.hlpPrvdrcustomscan.SetShowHelp(this.cbxsystemp2, true);
            this.cbxsystemp2.Size = new System.Drawing.Size(139, 21);
            this.cbxsystemp2.TabIndex = 0;
            this.cbxsystemp2.SelectedIndexChanged += new System.EventHandler(this.cbxsystemp2_SelectedIndexChanged);
            this.cbxsystemp2.LostFocus += new System.EventHandler(this.cbxsystemp2_LostFocus);
            // 
            // grbxpriority1
            // 
            this.grbxpriority1.Controls.Add(this.lblchannelp1);
            this.grbxpriority1.Controls.Add(this.lblsystemp1);
            this.grbxpriority1.Controls.Add(this.cbxchannelp1);
            this.grbxpriority1.Controls.Add(this.cbxsystemp1);
            this.grbxpriority1.Location = new System.Drawing.Point(17, 15);
            this.grbxpriority1.Name = "grbxpriority1";
            this.grbxpriority1.Size = new System.Drawing.Size(279, 74);
            this.grbxpriority1.TabIndex = 0;
            this.grbxpriority1.TabStop = false;
            this.grbxpriority1.Text = "Priority 1";
            // 
            // lblchannelp1
            // 
            this.lblchannelp1.AutoSize = true;
            this.lblchannelp1.Location = new System.Drawing.Point(14, 49);
            this.lblchannelp1.Name = "lblchannelp1";
            this.lblchannelp1.Size = new System.Drawing.Size(80, 13);
            this.lblchannelp1.TabIndex = 3;
            this.lblchannelp1.Text = "Channel/Group";
            // 
            // lblsystemp1
            // 
            this.lblsystemp1.AutoSize = true;
            this.lblsystemp1.Location = new System.Drawing.Point(50, 22);
            this.lblsystemp1.Name = "lblsystemp1";
            this.lblsystemp1.Size = new System.Drawing.Size(41, 13);
            this.lblsystemp1.TabIndex = 2;
            this.lblsystemp1.Text = "System";
            // 
            // cbxchannelp1
            // 
            this.cbxchannelp1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxchannelp1.FormattingEnabled = true;
            this.hlpPrvdrcustomscan.SetHelpKeyword(this.cbxchannelp1, "html\\P1_Channel.htm");
            this.hlpPrvdrcustomscan.SetHelpNavigator(this.cbxchannelp1, System.Windows.Forms.HelpNavigator.Topic);
            this.cbxchannelp1.Location = new System.Drawing.Point(109, 46);
            this.cbxchannelp1.Name = "cbxchannelp1";
            this.hlpPrvdrcustomscan.SetShowHelp(this.cbxchannelp1, true);
            this.cbxchannelp1.Size = new System.Drawing.Size(139, 21);
            this.cbxchannelp1.TabIndex = 1;
            this.cbxchannelp1.SelectedIndexChanged += new System.EventHandler(this.cbxchannelp1_SelectedIndexChanged);
            this.cbxchannelp1.LostFocus += new System.EventHandler(this.cbxchannelp1_LostFocus);
            // 
            // cbxsystemp1
            // 
            this.cbxsystemp1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxsystemp1.FormattingEnabled = true;
            this.hlpPrvdrcustomscan.SetHelpKeyword(this.cbxsystemp1, "html\\P1_System.htm");
            this.hlpPrvdrcustomscan.SetHelpNavigator(this.cbxsystemp1, System.Windows.Forms.HelpNavigator.Topic);
            this.cbxsystemp1.Location = new System.Drawing.Point(109, 19);
            this.cbxsystemp1.Name = "cbxsystemp1";
            this.hlpPrvdrcustomscan.SetShowHelp(this.cbxsystemp1, true);
            this.cbxsystemp1.Size = new System.Drawing.Size(139, 21);
            this.cbxsystemp1.TabIndex = 0;
            this.cbxsystemp1.SelectedIndexChanged += new System.EventHandler(this.cbxsystemp1_SelectedIndexChanged);
            this.cbxsystemp1.LostFocus += new System.EventHandler(this.cbxsystemp1_LostFocus);
            // 
            // grbxchannelsettings
            // 
            this.grbxchannelsettings.Controls.Add(this.lblchannel);
            this.grbxchannelsettings.Controls.Add(this.lblsystem);
            this.grbxchannelsettings.Controls.Add(this.cbxchannel);
            this.grbxchannelsettings.Controls.Add(this.cbxsystem);
            this.grbxchannelsettings.Location = new System.Drawing.Point(198, 348);
            this.grbxchannelsettings.Name = "grbxchannelsettings";
            this.grbxchannelsettings.Size = new System.Drawing.Size(311, 84);
            this.grbxchannelsettings.TabIndex = 5;
            this.grbxchannelsettings.TabStop = false;
            this.grbxchannelsettings.Text = "Channel Settings";
            // 
            // lblchannel
            // 
            this.lblchannel.AutoSize = true;
            this.lblchannel.Location = new System.Drawing.Point(29, 52);
            this.lblchannel.Name = "lblchannel";
            this.lblchannel.Size = new System.Drawing.Size(80, 13);
            this.lblchannel.TabIndex = 3;
            this.lblchannel.Text = "Channel/Group";
            // 
            // lblsystem
            // 
            this.lblsystem.AutoSize = true;
            this.lblsystem.Location = new System.Drawing.Point(67, 30);
            this.lblsystem.Name = "lblsystem";
            this.lblsystem.Size = new System.Drawing.Size(41, 13);
            this.lblsystem.TabIndex = 2;
            this.lblsystem.Text = "System";
            // 
            // cbxchannel
            // 
            this.cbxchannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxchannel.FormattingEnabled = true;
            this.hlpPrvdrcustomscan.SetHelpKeyword(this.cbxchannel, "html\\Custom_Channel.htm");
            this.hlpPrvdrcustomscan.SetHelpNavigator(this.cbxchannel, System.Windows.Forms.HelpNavigator.Topic);
            this.cbxchannel.Location = new System.Drawing.Point(126, 52);
            this.cbxchannel.Name = "cbxchannel";
            this.hlpPrvdrcustomscan.SetShowHelp(this.cbxchannel, true);
            this.cbxchannel.Size = new System.Drawing.Size(139, 21);
            this.cbxchannel.TabIndex = 1;
            this.cbxchannel.SelectedIndexChanged += new System.EventHandler(this.cbxchannel_SelectedIndexChanged);
            this.cbxchannel.LostFocus += new System.EventHandler(this.cbxchannel_LostFocus);
            // 
            // cbxsystem
            // 
            this.cbxsystem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxsystem.FormattingEnabled = true;
            this.hlpPrvdrcustomscan.SetHelpKeyword(this.cbxsystem, "html\\Custom_System.htm");
            this.hlpPrvdrcustomscan.SetHelpNavigator(this.cbxsystem, System.Windows.Forms.HelpNavigator.Topic);
            this.cbxsystem.Location = new System.Drawing.Point(126, 22);
            this.cbxsystem.Name = "cbxsystem";
            this.hlpPrvdrcustomscan.SetShowHelp(this.cbxsystem, true);
            this.cbxsystem.Size = new System.Drawing.Size(139, 21);
            this.cbxsystem.TabIndex = 0;
            this.cbxsystem.SelectedIndexChanged += new System.EventHandler(this.cbxsystem_SelectedIndexChanged);
            this.cbxsystem.LostFocus += new System.EventHandler(this.cbxsystem_LostFocus);
            // 
            // chkbxEnableCustomScanning
            // 
            this.chkbxEnableCustomScanning.AutoSize = true;
            this.hlpPrvdrcustomscan.SetHelpKeyword(this.chkbxEnableCustomScanning, "html\\Enable_Custom_Scanning.htm");
            this.hlpPrvdrcustomscan.SetHelpNavigator(this.chkbxEnableCustomScanning, System.Windows.Forms.HelpNavigator.Topic);
            this.chkbxEnableCustomScanning.Location = new System.Drawing.Point(11, 31);
            this.chkbxEnableCustomScanning.Name = "chkbxEnableCustomScanning";
            this.chkbxEnableCustomScanning.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.hlpPrvdrcustomscan.SetShowHelp(this.chkbxEnableCustomScanning, true);
            this.chkbxEnableCustomScanning.Size = new System.Drawing.Size(125, 17);
            this.chkbxEnableCustomScanning.TabIndex = 1;
            this.chkbxEnableCustomScanning.Text = "Enable Custom Scan";
            this.chkbxEnableCustomScanning.UseVisualStyleBackColor = true;
            this.chkbxEnableCustomScanning.CheckedChanged += new System.EventHandler(this.chkbxEnableCustomScanning_CheckedChanged);
            // 
            // chbxDisableCustomScan
            // 
            this.chbxDisableCustomScan.AutoSize = true;
            this.hlpPrvdrcustomscan.SetHelpKeyword(this.chbxDisableCustomScan, "html\\Disable_Custom_Scan_Backward_Compatibility.htm");
            this.hlpPrvdrcustomscan.SetHelpNavigator(this.chbxDisableCustomScan, System.Windows.Forms.HelpNavigator.Topic);
            this.chbxDisableCustomScan.Location = new System.Drawing.Point(11, 63);
            this.chbxDisableCustomScan.Name = "chbxDisableCustomScan";
            this.chbxDisableCustomScan.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.hlpPrvdrcustomscan.SetShowHelp(this.chbxDisableCustomScan, true);
            this.chbxDisableCustomScan.Size = new System.Drawing.Size(254, 17);
            this.chbxDisableCustomScan.TabIndex = 4;
            this.chbxDisableCustomScan.Text = "Disable Custom Scan for Backward Compatibility";
            this.chbxDisableCustomScan.UseVisualStyleBackColor = true;
            this.chbxDisableCustomScan.CheckedChanged += new System.EventHandler(this.chbxDisableCustomScan_CheckedChanged);
            // 
            // cbxActivateCustomScan
            // 
            this.cbxActivateCustomScan.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxActivateCustomScan.FormattingEnabled = true;
            this.hlpPrvdrcustomscan.SetHelpKeyword(this.cbxActivateCustomScan, "html\\Activate_Custom_Scan_List.htm");
            this.hlpPrvdrcustomscan.SetHelpNavigator(this.cbxActivateCustomScan, System.Windows.Forms.HelpNavigator.Topic);
            this.cbxActivateCustomScan.Location = new System.Drawing.Point(180, 31);
            this.cbxActivateCustomScan.Name = "cbxActivateCustomScan";
            this.hlpPrvdrcustomscan.SetShowHelp(this.cbxActivateCustomScan, true);
            this.cbxActivateCustomScan.Size = new System.Drawing.Size(142, 21);
            this.cbxActivateCustomScan.TabIndex = 3;
            this.cbxActivateCustomScan.SelectedIndexChanged += new System.EventHandler(this.cbxActivateCustomScan_SelectedIndexChanged);
            // 
            // chbxDisableTrunkedGroups
            // 
            this.chbxDisableTrunkedGroups.AutoSize = true;
            this.hlpPrvdrcustomscan.SetHelpKeyword(this.chbxDisableTrunkedGroups, "html\\Limited_Custom_Scan_for_Backward_Compatibility.htm");
            this.hlpPrvdrcustomscan.SetHelpNavigator(this.chbxDisableTrunkedGroups, System.Windows.Forms.HelpNavigator.Topic);
            this.chbxDisableTrunkedGroups.Location = new System.Drawing.Point(11, 92);
            this.chbxDisableTrunkedGroups.Name = "chbxDisableTrunkedGroups";
            this.chbxDisableTrunkedGroups.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.hlpPrvdrcustomscan.SetShowHelp(this.chbxDisableTrunkedGroups, true);
            this.chbxDisableTrunkedGroups.Size = new System.Drawing.Size(252, 17);
            this.chbxDisableTrunkedGroups.TabIndex = 5;
            this.chbxDisableTrunkedGroups.Text = "Limited Custom Scan for Backward Compatibility";
            this.chbxDisableTrunkedGroups.UseVisualStyleBackColor = true;
            this.chbxDisableTrunkedGroups.CheckedChanged += new System.EventHandler(this.chbxDisableTrunkedGroups_CheckedChanged);
            // 
            // cntxChannelnumber
            // 
            this.cntxChannelnumber.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.insertToolStripMenuItem,
            this.deleteToolStripMenuItem,
            this.moveUpToolStripMenuItem,
            this.moveDownToolStripMenuItem});
            this.cntxChannelnumber.Name = "cntxChannelnumber";
            this.cntxChannelnumber.Size = new System.Drawing.Size(139, 92);
            this.cntxChannelnumber.Text = "ChannelNumMenu";
            // 
            // insertToolStripMenuItem
            // 
            this.insertToolStripMenuItem.Name = "insertToolStripMenuItem";
            this.insertToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.insertToolStripMenuItem.Text = "Insert";
            this.insertToolStripMenuItem.Click += new System.EventHandler(this.insertToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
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
            // cntxScanList
            // 
            this.cntxScanList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenuItem,
            this.deleteToolStripMenuItem1,
            this.renameToolStripMenuItem,
            this.moveUpToolStripMenuItem1,
            this.moveDownToolStripMenuItem1});
            this.cntxScanList.Name = "cntxScanList";
            this.cntxScanList.Size = new System.Drawing.Size(139, 114);
            this.cntxScanList.Text = "Scan Names Context Menu";
            // 
            // newToolStripMenuItem
            // 
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            this.newToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.newToolStripMenuItem.Text = "New";
            this.newToolStripMenuItem.Click += new System.EventHandler(this.newToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem1
            // 
            this.deleteToolStripMenuItem1.Name = "deleteToolStripMenuItem1";
            this.deleteToolStripMenuItem1.Size = new System.Drawing.Size(138, 22);
            this.deleteToolStripMenuItem1.Text = "Delete";
            this.deleteToolStripMenuItem1.Click += new System.EventHandler(this.deleteToolStripMenuItem1_Click);
            // 
            // renameToolStripMenuItem
            // 
            this.renameToolStripMenuItem.Name = "renameToolStripMenuItem";
            this.renameToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.renameToolStripMenuItem.Text = "Rename";
            this.renameToolStripMenuItem.Click += new System.EventHandler(this.renameToolStripMenuItem_Click);
            // 
            // moveUpToolStripMenuItem1
            // 
            this.moveUpToolStripMenuItem1.Name = "moveUpToolStripMenuItem1";
            this.moveUpToolStripMenuItem1.Size = new System.Drawing.Size(138, 22);
            this.moveUpToolStripMenuItem1.Text = "Move Up";
            this.moveUpToolStripMenuItem1.Click += new System.EventHandler(this.moveUpToolStripMenuItem1_Click);
            // 
            // moveDownToolStripMenuItem1
            // 
            this.moveDownToolStripMenuItem1.Name = "moveDownToolStripMenuItem1";
            this.moveDownToolStripMenuItem1.Size = new System.Drawing.Size(138, 22);
            this.moveDownToolStripMenuItem1.Text = "Move Down";
            this.moveDownToolStripMenuItem1.Click += new System.EventHandler(this.moveDownToolStripMenuItem1_Click);
            // 
            // grpRadioWise
            // 
            this.grpRadioWise.Controls.Add(this.lbDefaultScanList);
            this.grpRadioWise.Controls.Add(this.chbxDisableCustomScan);
            this.grpRadioWise.Controls.Add(this.chkbxEnableCustomScanning);
            this.grpRadioWise.Controls.Add(this.cbxActivateCustomScan);
            this.grpRadioWise.Controls.Add(this.chbxDisableTrunkedGroups);
            this.grpRadioWise.Location = new System.Drawing.Point(198, 19);
            this.grpRadioWise.Name = "grpRadioWise";
            this.grpRadioWise.Size = new System.Drawing.Size(332, 116);
            this.grpRadioWise.TabIndex = 3;
            this.grpRadioWise.TabStop = false;
            this.grpRadioWise.Text = "Radio Wide Custom Scan List Options";
            // 
            // lbDefaultScanList
            // 
            this.lbDefaultScanList.AutoSize = true;
            this.lbDefaultScanList.Location = new System.Drawing.Point(177, 14);
            this.lbDefaultScanList.Name = "lbDefaultScanList";
            this.lbDefaultScanList.Size = new System.Drawing.Size(88, 13);
            this.lbDefaultScanList.TabIndex = 2;
            this.lbDefaultScanList.Text = "Default Scan List";
            // 
            // CustomScan
            // 
            this.AcceptButton = this.btnok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(565, 516);
            this.Controls.Add(this.grpRadioWise);
            this.Controls.Add(this.grbxchannelsettings);
            this.Controls.Add(this.grbxscanlistoption);
            this.Controls.Add(this.btncancel);
            this.Controls.Add(this.btnok);
            this.Controls.Add(this.btntabularview);
            this.Controls.Add(this.btnnewlist);
            this.Controls.Add(this.lblchannelnumber);
            this.Controls.Add(this.lblscanlist);
            this.Controls.Add(this.lbxChannelNumber);
            this.Controls.Add(this.lbxScanListNames);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.hlpPrvdrcustomscan.SetHelpKeyword(this, "html\\Custom_Scan_Options.htm");
            this.hlpPrvdrcustomscan.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomScan";
            this.hlpPrvdrcustomscan.SetShowHelp(this, true);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Custom Scan Options";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CustomScan_FormClosing);
            this.Load += new System.EventHandler(this.CustomScan_Load);
            this.grbxscanlistoption.ResumeLayout(false);
            this.grbxpriority2.ResumeLayout(false);
            this.grbxpriority2.PerformLayout();
            this.grbxpriority1.ResumeLayout(false);
            this.grbxpriority1.PerformLayout();
            this.grbxchannelsettings.ResumeLayout(false);
            this.grbxchannelsettings.PerformLayout();
            this.cntxChannelnumber.ResumeLayout(false);
            this.cntxScanList.ResumeLayout(false);
            this.grpRadioWise.ResumeLayout(false);
            this.grpRadioWise.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ListBox lbxScanListNames;
        private System.Windows.Forms.ListBox lbxChannelNumber;
        private System.Windows.Forms.Label lblscanlist;
        private System.Windows.Forms.Label lblchannelnumber;
        private System.Windows.Forms.Button btnnewlist;
        private System.Windows.Forms.Button btntabularview;
        private System.Windows.Forms.Button btnok;
        private System.Windows.Forms.Button btncancel;
        private System.Windows.Forms.GroupBox grbxscanlistoption;
        private System.Windows.Forms.GroupBox grbxpriority2;
        private System.Windows.Forms.Label lblchannelp2;
        private System.Windows.Forms.Label lblsystemp2;
        private System.Windows.Forms.ComboBox cbxchannelp2;
        private System.Windows.Forms.ComboBox cbxsystemp2;
        private System.Windows.Forms.GroupBox grbxpriority1;
        private System.Windows.Forms.Label lblchannelp1;
        private System.Windows.Forms.Label lblsystemp1;
        private System.Windows.Forms.ComboBox cbxchannelp1;
        private System.Windows.Forms.ComboBox cbxsystemp1;
        private System.Windows.Forms.GroupBox grbxchannelsettings;
        private System.Windows.Forms.Label lblchannel;
        private System.Windows.Forms.Label lblsystem;
        private System.Windows.Forms.ComboBox cbxchannel;
        private System.Windows.Forms.ComboBox cbxsystem;
        private System.Windows.Forms.HelpProvider hlpPrvdrcustomscan;
        private System.Windows.Forms.ContextMenuStrip cntxChannelnumber;
        private System.Windows.Forms.ToolStripMenuItem insertToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem moveUpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem moveDownToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip cntxScanList;
        private System.Windows.Forms.ToolStripMenuItem newToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem renameToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem moveUpToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem moveDownToolStripMenuItem1;
        private System.Windows.Forms.CheckBox chkbxEnableCustomScanning;
        private System.Windows.Forms.CheckBox chbxDisableCustomScan;
        private System.Windows.Forms.ComboBox cbxActivateCustomScan;
        private System.Windows.Forms.CheckBox chbxDisableTrunkedGroups;
        private System.Windows.Forms.GroupBox grpRadioWise;
        private System.Windows.Forms.Label lbDefaultScanList;
    }
}
