namespace Jalvelin.MUI
{
    partial class MultipleMixedSystemZone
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lbxZoneNames = new System.Windows.Forms.ListBox();
            this.lblZoneNames = new System.Windows.Forms.Label();
            this.lblLongName = new System.Windows.Forms.Label();
            this.gbxZoneOptions = new System.Windows.Forms.GroupBox();
            this.tbxLongName = new Jalvelin.SYRELIN.Data.Verification.MyTextBox();
            this.gbxVoiceAnnunciation = new System.Windows.Forms.GroupBox();
            this.btnSelectAudio = new System.Windows.Forms.Button();
            this.tbxaudiofileindex = new System.Windows.Forms.TextBox();
            this.tbxaudiofilename = new System.Windows.Forms.TextBox();
            this.lblaudiofileindex = new System.Windows.Forms.Label();
            this.lblaudiofilename = new System.Windows.Forms.Label();
            this.gbxKnobSettings = new System.Windows.Forms.GroupBox();
            this.lblChannelGroup = new System.Windows.Forms.Label();
            this.lblSystem = new System.Windows.Forms.Label();
            this.cbxChannelGroup = new System.Windows.Forms.ComboBox();
            this.cbxSystems = new System.Windows.Forms.ComboBox();
            this.btnNewZone = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblKnobNumber = new System.Windows.Forms.Label();
            this.lbxKnobNumber = new System.Windows.Forms.ListBox();
            this.btnTabView = new System.Windows.Forms.Button();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.cntxZoneMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.renameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveUpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveDownToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveUpToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.moveDownToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.cntxKnobMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.insertToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.gbxZoneOptions.SuspendLayout();
            this.gbxVoiceAnnunciation.SuspendLayout();
            this.gbxKnobSettings.SuspendLayout();
            this.cntxZoneMenuStrip.SuspendLayout();
            this.cntxKnobMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbxZoneNames
            // 
            this.lbxZoneNames.FormattingEnabled = true;
            this.helpProvider1.SetHelpKeyword(this.lbxZoneNames, "html\\Zone_Names.htm");
            this.helpProvider1.SetHelpNavigator(this.lbxZoneNames, System.Windows.Forms.HelpNavigator.Topic);
            this.lbxZoneNames.Location = new System.Drawing.Point(17, 32);
            this.lbxZoneNames.Name = "lbxZoneNames";
            this.helpProvider1.SetShowHelp(this.lbxZoneNames, true);
            this.lbxZoneNames.Size = new System.Drawing.Size(116, 160);
            this.lbxZoneNames.TabIndex = 0;
            this.lbxZoneNames.SelectedIndexChanged += new System.EventHandler(this.lbxZoneNames_SelectedIndexChanged);
            this.lbxZoneNames.DoubleClick += new System.EventHandler(this.lbxZoneNames_DoubleClick);
            this.lbxZoneNames.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lbxZoneNames_RightClick);
            // 
            // lblZoneNames
            // 
            this.lblZoneNames.AutoSize = true;
            this.lblZoneNames.Location = new System.Drawing.Point(18, 15);
            this.lblZoneNames.Name = "lblZoneNames";
            this.lblZoneNames.Size = new System.Drawing.Size(68, 13);
            this.lblZoneNames.TabIndex = 1;
            this.lblZoneNames.Text = "Zone Names";
            // 
            // lblLongName
            // 
            this.lblLongName.AutoSize = true;
            this.lblLongName.Location = new System.Drawing.Point(26, 28);
            this.lblLongName.Name = "lblLongName";
            this.lblLongName.Size = new System.Drawing.Size(62, 13);
            this.lblLongName.TabIndex = 3;
            this.lblLongName.Text = "Long Name";
            // 
            // gbxZoneOptions
            // 
            this.gbxZoneOptions.Controls.Add(this.tbxLongName);
            this.gbxZoneOptions.Controls.Add(this.lblLongName);
            this.gbxZoneOptions.Controls.Add(this.gbxVoiceAnnunciation);
            this.helpProvider1.SetHelpNavigator(this.gbxZoneOptions, System.Windows.Forms.HelpNavigator.Topic);
            this.helpProvider1.SetHelpString(this.gbxZoneOptions, "html\\Mixed_Systems.Zone_Options.htm");
            this.gbxZoneOptions.Location = new System.Drawing.Point(144, 27);
            this.gbxZoneOptions.Name = "gbxZoneOptions";
            this.helpProvider1.SetShowHelp(this.gbxZoneOptions, true);
            this.gbxZoneOptions.Size = new System.Drawing.Size(296, 165);
            this.gbxZoneOptions.TabIndex = 1;
            this.gbxZoneOptions.TabStop = false;
            this.gbxZoneOptions.Text = "Zone Options";
            // 
            // tbxLongName
            // 
            this.tbxLongName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.helpProvider1.SetHelpKeyword(this.tbxLongName, "html\\Long_Name_(Zone_Options).htm");
            this.helpProvider1.SetHelpNavigator(this.tbxLongName, System.Windows.Forms.HelpNavigator.Topic);
            this.tbxLongName.Location = new System.Drawing.Point(94, 25);
            this.tbxLongName.MaxLength = 16;
            this.tbxLongName.Name = "tbxLongName";
            this.helpProvider1.SetShowHelp(this.tbxLongName, true);
            this.tbxLongName.Size = new System.Drawing.Size(161, 20);
            this.tbxLongName.TabIndex = 0;
            this.tbxLongName.TextChanged += new System.EventHandler(this.tbxLongName_TextChanged);
            this.tbxLongName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbxLongName_KeyDown);
            this.tbxLongName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbxLongName_KeyPress);
            this.tbxLongName.LostFocus += new System.EventHandler(this.tbxLongName_LostFocus);
            // 
            // gbxVoiceAnnunciation
            // 
            this.gbxVoiceAnnunciation.Controls.Add(this.btnSelectAudio);
            this.gbxVoiceAnnunciation.Controls.Add(this.tbxaudiofileindex);
            this.gbxVoiceAnnunciation.Controls.Add(this.tbxaudiofilename);
            this.gbxVoiceAnnunciation.Controls.Add(this.lblaudiofileindex);
            this.gbxVoiceAnnunciation.Controls.Add(this.lblaudiofilename);
            this.gbxVoiceAnnunciation.Location = new System.Drawing.Point(7, 63);
            this.gbxVoiceAnnunciation.Name = "gbxVoiceAnnunciation";
            this.gbxVoiceAnnunciation.Size = new System.Drawing.Size(283, 89);
            this.gbxVoiceAnnunciation.TabIndex = 14;
            this.gbxVoiceAnnunciation.TabStop = false;
            this.gbxVoiceAnnunciation.Text = "Voice Annunciation";
            // 
            // btnSelectAudio
            // 
            this.helpProvider1.SetHelpKeyword(this.btnSelectAudio, "html\\Select_Audio.htm");
            this.helpProvider1.SetHelpNavigator(this.btnSelectAudio, System.Windows.Forms.HelpNavigator.Topic);
            this.btnSelectAudio.Location = new System.Drawing.Point(190, 39);
            this.btnSelectAudio.Name = "btnSelectAudio";
            this.helpProvider1.SetShowHelp(this.btnSelectAudio, true);
            this.btnSelectAudio.Size = new System.Drawing.Size(87, 23);
            this.btnSelectAudio.TabIndex = 21;
            this.btnSelectAudio.Text = "Select Audio";
            this.btnSelectAudio.UseVisualStyleBackColor = true;
            this.btnSelectAudio.Click += new System.EventHandler(this.btnSelectAudio_Click);
            // 
            // tbxaudiofileindex
            // 
            this.helpProvider1.SetHelpKeyword(this.tbxaudiofileindex, "html\\Audio_File_Index.htm");
            this.helpProvider1.SetHelpNavigator(this.tbxaudiofileindex, System.Windows.Forms.HelpNavigator.Topic);
            this.tbxaudiofileindex.Location = new System.Drawing.Point(74, 55);
            this.tbxaudiofileindex.Name = "tbxaudiofileindex";
            this.tbxaudiofileindex.ReadOnly = true;
            this.helpProvider1.SetShowHelp(this.tbxaudiofileindex, true);
            this.tbxaudiofileindex.Size = new System.Drawing.Size(100, 20);
            this.tbxaudiofileindex.TabIndex = 20;
            // 
            // tbxaudiofilename
            // 
            this.helpProvider1.SetHelpKeyword(this.tbxaudiofilename, "html\\Audio_File.htm");
            this.helpProvider1.SetHelpNavigator(this.tbxaudiofilename, System.Windows.Forms.HelpNavigator.Topic);
            this.tbxaudiofilename.Location = new System.Drawing.Point(74, 26);
            this.tbxaudiofilename.Name = "tbxaudiofilename";
            this.tbxaudiofilename.ReadOnly = true;
            this.helpProvider1.SetShowHelp(this.tbxaudiofilename, true);
            this.tbxaudiofilename.Size = new System.Drawing.Size(100, 20);
            this.tbxaudiofilename.TabIndex = 19;
            // 
            // lblaudiofileindex
            // 
            this.lblaudiofileindex.AutoSize = true;
            this.lblaudiofileindex.Location = new System.Drawing.Point(32, 58);
            this.lblaudiofileindex.Name = "lblaudiofileindex";
            this.lblaudiofileindex.Size = new System.Drawing.Size(36, 13);
            this.lblaudiofileindex.TabIndex = 18;
            this.lblaudiofileindex.Text = "Index:";
            // 
            // lblaudiofilename
            // 
            this.lblaudiofilename.AutoSize = true;
            this.lblaudiofilename.Location = new System.Drawing.Point(12, 29);
            this.lblaudiofilename.Name = "lblaudiofilename";
            this.lblaudiofilename.Size = new System.Drawing.Size(56, 13);
            this.lblaudiofilename.TabIndex = 17;
            this.lblaudiofilename.Text = "Audio File:";
            // 
            // gbxKnobSettings
            // 
            this.gbxKnobSettings.Controls.Add(this.lblChannelGroup);
            this.gbxKnobSettings.Controls.Add(this.lblSystem);
            this.gbxKnobSettings.Controls.Add(this.cbxChannelGroup);
            this.gbxKnobSettings.Controls.Add(this.cbxSystems);
            this.gbxKnobSettings.Location = new System.Drawing.Point(144, 224);
            this.gbxKnobSettings.Name = "gbxKnobSettings";
            this.gbxKnobSettings.Size = new System.Drawing.Size(296, 149);
            this.gbxKnobSettings.TabIndex = 3;
            this.gbxKnobSettings.TabStop = false;
            this.gbxKnobSettings.Text = "Knob Settings";
            // 
            // lblChannelGroup
            // 
            this.lblChannelGroup.AutoSize = true;
            this.lblChannelGroup.Location = new System.Drawing.Point(8, 69);
            this.lblChannelGroup.Name = "lblChannelGroup";
            this.lblChannelGroup.Size = new System.Drawing.Size(80, 13);
            this.lblChannelGroup.TabIndex = 5;
            this.lblChannelGroup.Text = "Channel/Group";
            // 
            // lblSystem
            // 
            this.lblSystem.AutoSize = true;
            this.lblSystem.Location = new System.Drawing.Point(47, 39);
            this.lblSystem.Name = "lblSystem";
            this.lblSystem.Size = new System.Drawing.Size(41, 13);
            this.lblSystem.TabIndex = 4;
            this.lblSystem.Text = "System";
            // 
            // cbxChannelGroup
            // 
            this.cbxChannelGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxChannelGroup.FormattingEnabled = true;
            this.helpProvider1.SetHelpKeyword(this.cbxChannelGroup, "html\\Channel_Group_(Knob_Settings1).htm");
            this.helpProvider1.SetHelpNavigator(this.cbxChannelGroup, System.Windows.Forms.HelpNavigator.Topic);
            this.cbxChannelGroup.Location = new System.Drawing.Point(94, 61);
            this.cbxChannelGroup.MaxDropDownItems = 26;
            this.cbxChannelGroup.Name = "cbxChannelGroup";
            this.helpProvider1.SetShowHelp(this.cbxChannelGroup, true);
            this.cbxChannelGroup.Size = new System.Drawing.Size(142, 21);
            this.cbxChannelGroup.TabIndex = 2;
            this.cbxChannelGroup.SelectedIndexChanged += new System.EventHandler(this.cbxChannelGroup_SelectedIndexChanged);
            this.cbxChannelGroup.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cbxChannelGroup_KeyDown);
            this.cbxChannelGroup.LostFocus += new System.EventHandler(this.cbxChannelGroup_LostFocus);
            // 
            // cbxSystems
            // 
            this.cbxSystems.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxSystems.FormattingEnabled = true;
            this.helpProvider1.SetHelpKeyword(this.cbxSystems, "html\\System_(Knob_Settings1).htm");
            this.helpProvider1.SetHelpNavigator(this.cbxSystems, System.Windows.Forms.HelpNavigator.Topic);
            this.cbxSystems.Location = new System.Drawing.Point(94, 31);
            this.cbxSystems.MaxDropDownItems = 20;
            this.cbxSystems.Name = "cbxSystems";
            this.helpProvider1.SetShowHelp(this.cbxSystems, true);
            this.cbxSystems.Size = new System.Drawing.Size(142, 21);
            this.cbxSystems.TabIndex = 0;
            this.cbxSystems.SelectedIndexChanged += new System.EventHandler(this.cbxSystems_SelectedIndexChanged);
            this.cbxSystems.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cbxSystems_KeyDown);
            this.cbxSystems.LostFocus += new System.EventHandler(this.cbxSystems_LostFocus);
            // 
            // btnNewZone
            // 
            this.helpProvider1.SetHelpKeyword(this.btnNewZone, "html\\New_Zone.htm");
            this.helpProvider1.SetHelpNavigator(this.btnNewZone, System.Windows.Forms.HelpNavigator.Topic);
            this.btnNewZone.Location = new System.Drawing.Point(283, 386);
            this.btnNewZone.Name = "btnNewZone";
            this.helpProvider1.SetShowHelp(this.btnNewZone, true);
            this.btnNewZone.Size = new System.Drawing.Size(97, 23);
            this.btnNewZone.TabIndex = 5;
            this.btnNewZone.Text = "New Zone";
            this.btnNewZone.UseVisualStyleBackColor = true;
            this.btnNewZone.Click += new System.EventHandler(this.btnNewZone_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(216, 430);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(92, 23);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(334, 430);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(97, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblKnobNumber
            // 
            this.lblKnobNumber.AutoSize = true;
            this.lblKnobNumber.Location = new System.Drawing.Point(14, 210);
            this.lblKnobNumber.Name = "lblKnobNumber";
            this.lblKnobNumber.Size = new System.Drawing.Size(72, 13);
            this.lblKnobNumber.TabIndex = 12;
            this.lblKnobNumber.Text = "Knob Number";
            // 
            // lbxKnobNumber
            // 
            this.lbxKnobNumber.FormattingEnabled = true;
            this.helpProvider1.SetHelpKeyword(this.lbxKnobNumber, "html\\Knob_Number.htm");
            this.helpProvider1.SetHelpNavigator(this.lbxKnobNumber, System.Windows.Forms.HelpNavigator.Topic);
            this.lbxKnobNumber.Location = new System.Drawing.Point(13, 226);
            this.lbxKnobNumber.Name = "lbxKnobNumber";
            this.helpProvider1.SetShowHelp(this.lbxKnobNumber, true);
            this.lbxKnobNumber.Size = new System.Drawing.Size(116, 147);
            this.lbxKnobNumber.TabIndex = 2;
            this.lbxKnobNumber.SelectedIndexChanged += new System.EventHandler(this.lbxKnobNumber_SelectedIndexChanged);
            this.lbxKnobNumber.DoubleClick += new System.EventHandler(this.lbxKnobNumber_DoubleClick);
            this.lbxKnobNumber.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lbxKnobNumber_RightClick);
            // 
            // btnTabView
            // 
            this.helpProvider1.SetHelpKeyword(this.btnTabView, "html\\Tabular_View.htm");
            this.helpProvider1.SetHelpNavigator(this.btnTabView, System.Windows.Forms.HelpNavigator.Topic);
            this.btnTabView.Location = new System.Drawing.Point(160, 386);
            this.btnTabView.Name = "btnTabView";
            this.helpProvider1.SetShowHelp(this.btnTabView, true);
            this.btnTabView.Size = new System.Drawing.Size(97, 23);
            this.btnTabView.TabIndex = 4;
            this.btnTabView.Text = "Tabular View";
            this.btnTabView.UseVisualStyleBackColor = true;
            this.btnTabView.Click += new System.EventHandler(this.btnTabView_Click);
            // 
            // cntxZoneMenuStrip
            // 
            this.cntxZoneMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenuItem,
            this.deleteToolStripMenuItem,
            this.renameToolStripMenuItem,
            this.moveUpToolStripMenuItem,
            this.moveDownToolStripMenuItem});
            this.cntxZoneMenuStrip.Name = "cntxZoneMenuStrip";
            this.cntxZoneMenuStrip.Size = new System.Drawing.Size(139, 114);
            this.cntxZoneMenuStrip.Text = "ZoneMenu";
            // 
            // newToolStripMenuItem
            // 
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            this.newToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.newToolStripMenuItem.Text = "New";
            this.newToolStripMenuItem.Click += new System.EventHandler(this.newToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // renameToolStripMenuItem
            // 
            this.renameToolStripMenuItem.Name = "renameToolStripMenuItem";
            this.renameToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.renameToolStripMenuItem.Text = "Rename";
            this.renameToolStripMenuItem.Click += new System.EventHandler(this.renameToolStripMenuItem_Click);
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
            // cntxKnobMenuStrip
            // 
            this.cntxKnobMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.insertToolStripMenuItem,
            this.deleteToolStripMenuItem1,
            this.moveUpToolStripMenuItem1,
            this.moveDownToolStripMenuItem1});
            this.cntxKnobMenuStrip.Name = "cntxKnobMenuStrip";
            this.cntxKnobMenuStrip.Size = new System.Drawing.Size(139, 92);
            this.cntxKnobMenuStrip.Text = "KnobMenu";
            // 
            // insertToolStripMenuItem
            // 
            this.insertToolStripMenuItem.Name = "insertToolStripMenuItem";
            this.insertToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.insertToolStripMenuItem.Text = "Insert";
            this.insertToolStripMenuItem.Click += new System.EventHandler(this.insertToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem1
            // 
            this.deleteToolStripMenuItem1.Name = "deleteToolStripMenuItem1";
            this.deleteToolStripMenuItem1.Size = new System.Drawing.Size(138, 22);
            this.deleteToolStripMenuItem1.Text = "Delete";
            this.deleteToolStripMenuItem1.Click += new System.EventHandler(this.deleteToolStripMenuItem1_Click);
            // 
            // MultipleMixedSystemZone
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(452, 474);
            this.Controls.Add(this.lblKnobNumber);
            this.Controls.Add(this.lbxKnobNumber);
            this.Controls.Add(this.btnTabView);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblZoneNames);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lbxZoneNames);
            this.Controls.Add(this.btnNewZone);
            this.Controls.Add(this.gbxKnobSettings);
            this.Controls.Add(this.gbxZoneOptions);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.helpProvider1.SetHelpKeyword(this, "html/Zones.htm");
            this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
            this.helpProvider1.SetHelpString(this, "");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MultipleMixedSystemZone";
            this.helpProvider1.SetShowHelp(this, true);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Multiple Mixed System Zone";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MultipleMixedSystemZone_FormClosing);
            this.Load += new System.EventHandler(this.MultipleMixedSystemZone_Load);
            this.gbxZoneOptions.ResumeLayout(false);
            this.gbxZoneOptions.PerformLayout();
            this.gbxVoiceAnnunciation.ResumeLayout(false);
            this.gbxVoiceAnnunciation.PerformLayout();
            this.gbxKnobSettings.ResumeLayout(false);
            this.gbxKnobSettings.PerformLayout();
            this.cntxZoneMenuStrip.ResumeLayout(false);
            this.cntxKnobMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ListBox lbxZoneNames;
        private System.Windows.Forms.Label lblZoneNames;
        private Jalvelin.SYRELIN.Data.Verification.MyTextBox tbxLongName;
        private System.Windows.Forms.Label lblLongName;
        private System.Windows.Forms.GroupBox gbxZoneOptions;
        private System.Windows.Forms.GroupBox gbxKnobSettings;
        private System.Windows.Forms.Label lblChannelGroup;
        private System.Windows.Forms.Label lblSystem;
        private System.Windows.Forms.ComboBox cbxChannelGroup;
        private System.Windows.Forms.ComboBox cbxSystems;
        private System.Windows.Forms.Button btnNewZone;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblKnobNumber;
        private System.Windows.Forms.ListBox lbxKnobNumber;
        private System.Windows.Forms.Button btnTabView;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.ContextMenuStrip cntxZoneMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem newToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem renameToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip cntxKnobMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem insertToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem moveUpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem moveDownToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem moveUpToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem moveDownToolStripMenuItem1;
        private System.Windows.Forms.Button btnSelectAudio;
        private System.Windows.Forms.TextBox tbxaudiofileindex;
        private System.Windows.Forms.TextBox tbxaudiofilename;
        private System.Windows.Forms.Label lblaudiofileindex;
        private System.Windows.Forms.GroupBox gbxVoiceAnnunciation;
        private System.Windows.Forms.Label lblaudiofilename;
    }
}
