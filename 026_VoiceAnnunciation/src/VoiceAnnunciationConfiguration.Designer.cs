namespace VoiceAnnunciation
{
    partial class VoiceAnnunciationConfiguration
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnReplaceSelected = new System.Windows.Forms.Button();
            this.btnClearAll = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnSelectAll = new System.Windows.Forms.Button();
            this.btnAddMoreFiles = new System.Windows.Forms.Button();
            this.btnDeleteSelected = new System.Windows.Forms.Button();
            this.dgGenerateMapAudioView = new System.Windows.Forms.DataGridView();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.chkBxSelect = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.IndexNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AudioFile = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.tbConfigName = new System.Windows.Forms.TextBox();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.replaceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearSelectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.saveFileCnfDialog = new System.Windows.Forms.SaveFileDialog();
            this.helpVAConfigWindow = new System.Windows.Forms.HelpProvider();
            this.VAConfigToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgGenerateMapAudioView)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.groupBox3);
            this.groupBox2.Controls.Add(this.dgGenerateMapAudioView);
            this.groupBox2.Location = new System.Drawing.Point(11, 73);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(667, 370);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Audio Files List";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btnReplaceSelected);
            this.groupBox3.Controls.Add(this.btnClearAll);
            this.groupBox3.Controls.Add(this.btnSave);
            this.groupBox3.Controls.Add(this.btnSelectAll);
            this.groupBox3.Controls.Add(this.btnAddMoreFiles);
            this.groupBox3.Controls.Add(this.btnDeleteSelected);
            this.groupBox3.Location = new System.Drawing.Point(502, 19);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(133, 330);
            this.groupBox3.TabIndex = 1;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Audio File(s) Operation";
            // 
            // btnReplaceSelected
            // 
            this.btnReplaceSelected.BackColor = System.Drawing.SystemColors.Control;
            this.helpVAConfigWindow.SetHelpKeyword(this.btnReplaceSelected, "html/Replace_File.htm");
            this.helpVAConfigWindow.SetHelpNavigator(this.btnReplaceSelected, System.Windows.Forms.HelpNavigator.Topic);
            this.btnReplaceSelected.Location = new System.Drawing.Point(14, 80);
            this.btnReplaceSelected.Name = "btnReplaceSelected";
            this.helpVAConfigWindow.SetShowHelp(this.btnReplaceSelected, true);
            this.btnReplaceSelected.Size = new System.Drawing.Size(104, 27);
            this.btnReplaceSelected.TabIndex = 1;
            this.btnReplaceSelected.Text = "Replace";
            this.VAConfigToolTip.SetToolTip(this.btnReplaceSelected, "Replace selected Audio File");
            this.btnReplaceSelected.UseVisualStyleBackColor = false;
            this.btnReplaceSelected.Click += new System.EventHandler(this.btnReplaceSelected_Click);
            // 
            // btnClearAll
            // 
            this.btnClearAll.BackColor = System.Drawing.SystemColors.Control;
            this.btnClearAll.Location = new System.Drawing.Point(14, 284);
            this.btnClearAll.Name = "btnClearAll";
            this.btnClearAll.Size = new System.Drawing.Size(104, 27);
            this.btnClearAll.TabIndex = 5;
            this.btnClearAll.Text = "Clear Selection";
            this.btnClearAll.UseVisualStyleBackColor = false;
            this.btnClearAll.Click += new System.EventHandler(this.btnClearAll_Click);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.SystemColors.Control;
            this.helpVAConfigWindow.SetHelpKeyword(this.btnSave, "html/Save_Config.htm");
            this.helpVAConfigWindow.SetHelpNavigator(this.btnSave, System.Windows.Forms.HelpNavigator.Topic);
            this.btnSave.Location = new System.Drawing.Point(14, 182);
            this.btnSave.Name = "btnSave";
            this.helpVAConfigWindow.SetShowHelp(this.btnSave, true);
            this.btnSave.Size = new System.Drawing.Size(104, 27);
            this.btnSave.TabIndex = 3;
            this.btnSave.Text = "Save";
            this.VAConfigToolTip.SetToolTip(this.btnSave, "Save the Audio Config File");
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.BackColor = System.Drawing.SystemColors.Control;
            this.btnSelectAll.Location = new System.Drawing.Point(14, 233);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(104, 27);
            this.btnSelectAll.TabIndex = 4;
            this.btnSelectAll.Text = "Select All";
            this.btnSelectAll.UseVisualStyleBackColor = false;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // btnAddMoreFiles
            // 
            this.btnAddMoreFiles.BackColor = System.Drawing.SystemColors.Control;
            this.helpVAConfigWindow.SetHelpKeyword(this.btnAddMoreFiles, "html/Add_Files.htm");
            this.helpVAConfigWindow.SetHelpNavigator(this.btnAddMoreFiles, System.Windows.Forms.HelpNavigator.Topic);
            this.btnAddMoreFiles.Location = new System.Drawing.Point(14, 29);
            this.btnAddMoreFiles.Name = "btnAddMoreFiles";
            this.helpVAConfigWindow.SetShowHelp(this.btnAddMoreFiles, true);
            this.btnAddMoreFiles.Size = new System.Drawing.Size(104, 27);
            this.btnAddMoreFiles.TabIndex = 0;
            this.btnAddMoreFiles.Text = "+ Add Files...";
            this.VAConfigToolTip.SetToolTip(this.btnAddMoreFiles, "Add Audio File(s) to List");
            this.btnAddMoreFiles.UseVisualStyleBackColor = false;
            this.btnAddMoreFiles.Click += new System.EventHandler(this.btnAddMoreFiles_Click);
            // 
            // btnDeleteSelected
            // 
            this.btnDeleteSelected.BackColor = System.Drawing.SystemColors.Control;
            this.helpVAConfigWindow.SetHelpKeyword(this.btnDeleteSelected, "html/Delete_Files.htm");
            this.helpVAConfigWindow.SetHelpNavigator(this.btnDeleteSelected, System.Windows.Forms.HelpNavigator.Topic);
            this.btnDeleteSelected.Location = new System.Drawing.Point(14, 131);
            this.btnDeleteSelected.Name = "btnDeleteSelected";
            this.helpVAConfigWindow.SetShowHelp(this.btnDeleteSelected, true);
            this.btnDeleteSelected.Size = new System.Drawing.Size(104, 27);
            this.btnDeleteSelected.TabIndex = 2;
            this.btnDeleteSelected.Text = "- Delete";
            this.VAConfigToolTip.SetToolTip(this.btnDeleteSelected, "Delete selected Audio File(s)");
            this.btnDeleteSelected.UseVisualStyleBackColor = false;
            this.btnDeleteSelected.Click += new System.EventHandler(this.btnDeleteSelected_Click);
            // 
            // dgGenerateMapAudioView
            // 
            this.dgGenerateMapAudioView.AllowUserToAddRows = false;
            this.dgGenerateMapAudioView.AllowUserToDeleteRows = false;
            this.dgGenerateMapAudioView.AllowUserToResizeColumns = false;
            this.dgGenerateMapAudioView.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgGenerateMapAudioView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgGenerateMapAudioView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgGenerateMapAudioView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column2,
            this.chkBxSelect,
            this.IndexNo,
            this.AudioFile});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgGenerateMapAudioView.DefaultCellStyle = dataGridViewCellStyle2;
            this.helpVAConfigWindow.SetHelpKeyword(this.dgGenerateMapAudioView, "html/Audio_File_List.htm");
            this.helpVAConfigWindow.SetHelpNavigator(this.dgGenerateMapAudioView, System.Windows.Forms.HelpNavigator.Topic);
            this.dgGenerateMapAudioView.Location = new System.Drawing.Point(27, 19);
            this.dgGenerateMapAudioView.MultiSelect = false;
            this.dgGenerateMapAudioView.Name = "dgGenerateMapAudioView";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgGenerateMapAudioView.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgGenerateMapAudioView.RowHeadersVisible = false;
            this.dgGenerateMapAudioView.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgGenerateMapAudioView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.helpVAConfigWindow.SetShowHelp(this.dgGenerateMapAudioView, true);
            this.dgGenerateMapAudioView.Size = new System.Drawing.Size(450, 330);
            this.dgGenerateMapAudioView.TabIndex = 1;
            this.dgGenerateMapAudioView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgGenerateMapAudioView_CellClick);
            this.dgGenerateMapAudioView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgGenerateMapAudioView_CellValueChanged);
            this.dgGenerateMapAudioView.CurrentCellDirtyStateChanged += new System.EventHandler(this.dgGenerateMapAudioView_CurrentCellDirtyStateChanged);
            // 
            // Column2
            // 
            this.Column2.HeaderText = "";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Visible = false;
            this.Column2.Width = 50;
            // 
            // chkBxSelect
            // 
            this.chkBxSelect.HeaderText = "Select";
            this.chkBxSelect.Name = "chkBxSelect";
            this.chkBxSelect.ToolTipText = "Select";
            this.chkBxSelect.Width = 60;
            // 
            // IndexNo
            // 
            this.IndexNo.HeaderText = "Index No";
            this.IndexNo.Name = "IndexNo";
            this.IndexNo.ReadOnly = true;
            this.IndexNo.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.IndexNo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.IndexNo.ToolTipText = "Index No";
            this.IndexNo.Width = 80;
            // 
            // AudioFile
            // 
            this.AudioFile.HeaderText = "Audio File Name";
            this.AudioFile.Name = "AudioFile";
            this.AudioFile.ReadOnly = true;
            this.AudioFile.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.AudioFile.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.AudioFile.ToolTipText = "Audio File(s) List";
            this.AudioFile.Width = 325;
            // 
            // buttonHelp
            // 
            this.buttonHelp.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonHelp.BackColor = System.Drawing.SystemColors.Control;
            this.buttonHelp.Location = new System.Drawing.Point(361, 459);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(104, 27);
            this.buttonHelp.TabIndex = 4;
            this.buttonHelp.Text = "Help";
            this.buttonHelp.UseVisualStyleBackColor = false;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonClose.BackColor = System.Drawing.SystemColors.Control;
            this.buttonClose.CausesValidation = false;
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(233, 459);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(104, 27);
            this.buttonClose.TabIndex = 3;
            this.buttonClose.Text = "Done";
            this.buttonClose.UseVisualStyleBackColor = false;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // tbConfigName
            // 
            this.tbConfigName.Cursor = System.Windows.Forms.Cursors.Default;
            this.helpVAConfigWindow.SetHelpKeyword(this.tbConfigName, "html/Config_name.htm");
            this.helpVAConfigWindow.SetHelpNavigator(this.tbConfigName, System.Windows.Forms.HelpNavigator.Topic);
            this.tbConfigName.Location = new System.Drawing.Point(141, 36);
            this.tbConfigName.MaxLength = 12;
            this.tbConfigName.Name = "tbConfigName";
            this.tbConfigName.ReadOnly = true;
            this.helpVAConfigWindow.SetShowHelp(this.tbConfigName, true);
            this.tbConfigName.Size = new System.Drawing.Size(180, 20);
            this.tbConfigName.TabIndex = 2;
            this.tbConfigName.TabStop = false;
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.SystemColors.MenuBar;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(698, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenuItem,
            this.openToolStripMenuItem,
            this.saveToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // newToolStripMenuItem
            // 
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            this.newToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.newToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.newToolStripMenuItem.Text = "&New";
            this.newToolStripMenuItem.Click += new System.EventHandler(this.newToolStripMenuItem_Click);
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.openToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.openToolStripMenuItem.Text = "&Open";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.saveToolStripMenuItem.Text = "&Save";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.S)));
            this.saveAsToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.saveAsToolStripMenuItem.Text = "Save &As";
            this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.E)));
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.exitToolStripMenuItem.Text = "&Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addFilesToolStripMenuItem,
            this.replaceToolStripMenuItem,
            this.deleteToolStripMenuItem,
            this.selectAllToolStripMenuItem,
            this.clearSelectionToolStripMenuItem});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(39, 20);
            this.editToolStripMenuItem.Text = "&Edit";
            // 
            // addFilesToolStripMenuItem
            // 
            this.addFilesToolStripMenuItem.Name = "addFilesToolStripMenuItem";
            this.addFilesToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F)));
            this.addFilesToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
            this.addFilesToolStripMenuItem.Text = "Add &Files";
            this.addFilesToolStripMenuItem.Click += new System.EventHandler(this.addFilesToolStripMenuItem_Click);
            // 
            // replaceToolStripMenuItem
            // 
            this.replaceToolStripMenuItem.Name = "replaceToolStripMenuItem";
            this.replaceToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.R)));
            this.replaceToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
            this.replaceToolStripMenuItem.Text = "&Replace";
            this.replaceToolStripMenuItem.Click += new System.EventHandler(this.replaceToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D)));
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
            this.deleteToolStripMenuItem.Text = "&Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.reToolStripMenuItem_Click);
            // 
            // selectAllToolStripMenuItem
            // 
            this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
            this.selectAllToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.selectAllToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
            this.selectAllToolStripMenuItem.Text = "Select &All";
            this.selectAllToolStripMenuItem.Click += new System.EventHandler(this.selectAllToolStripMenuItem_Click);
            // 
            // clearSelectionToolStripMenuItem
            // 
            this.clearSelectionToolStripMenuItem.Name = "clearSelectionToolStripMenuItem";
            this.clearSelectionToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.clearSelectionToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
            this.clearSelectionToolStripMenuItem.Text = "&Clear Selection";
            this.clearSelectionToolStripMenuItem.Click += new System.EventHandler(this.clearSelectionToolStripMenuItem_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 39);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(123, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Audio Config File Name :";
            // 
            // VoiceAnnunciationConfiguration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(698, 501);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbConfigName);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VoiceAnnunciationConfiguration";
            this.helpVAConfigWindow.SetShowHelp(this, true);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Voice Annunciation Configuration";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.VoiceAnnunciationConfiguration_FormClosing);
            this.Load += new System.EventHandler(this.VoiceAnnunciationConfiguration_Load);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgGenerateMapAudioView)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btnReplaceSelected;
        private System.Windows.Forms.Button btnClearAll;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnSelectAll;
        private System.Windows.Forms.Button btnAddMoreFiles;
        private System.Windows.Forms.Button btnDeleteSelected;
        private System.Windows.Forms.DataGridView dgGenerateMapAudioView;
        private System.Windows.Forms.Button buttonHelp;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.TextBox tbConfigName;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem selectAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clearSelectionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.SaveFileDialog saveFileCnfDialog;
        private System.Windows.Forms.ToolStripMenuItem addFilesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem replaceToolStripMenuItem;
        private System.Windows.Forms.HelpProvider helpVAConfigWindow;
        private System.Windows.Forms.ToolTip VAConfigToolTip;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewCheckBoxColumn chkBxSelect;
        private System.Windows.Forms.DataGridViewTextBoxColumn IndexNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn AudioFile;
    }
}
