/*
 * Modal dialog that lets the user pick one reader name from a list the caller assigns to
 * m_strReaderlist before showing it. On load it fills a drop-down and selects the first entry;
 * Select stores that entry's text in m_strSelectedReaderName and closes with OK, while Cancel
 * closes with Cancel and leaves the name unset.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace SecurityDevice
{
	/// <summary>
	/// Summary description for SelectReaderDlg.
	/// </summary>
	internal class SelectReaderDlg : System.Windows.Forms.Form 
	{
		private System.Windows.Forms.ComboBox ListReaders;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonSelect;
		private System.Windows.Forms.Label label1;
		private System.ComponentModel.Container components = null;

		public System.Collections.IList m_strReaderlist = null;
		public string m_strSelectedReaderName;
		public SelectReaderDlg()
        {
            // Required for Windows Form Designer support
            //
            InitializeComponent();
		}
        private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;		
		}

		private void buttonSelect_Click(object sender, System.EventArgs e)
		{
			m_strSelectedReaderName = ListReaders.SelectedItem.ToString();
			DialogResult = DialogResult.OK;
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SelectReaderDlg));
			this.ListReaders = new System.Windows.Forms.ComboBox();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonSelect = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// ListReaders
			// 
			this.ListReaders.DropDownStyle = ComboBoxStyle.DropDownList;
			this.ListReaders.Location = new System.Drawing.Point(50, 50);
			this.ListReaders.Name = "ListReaders";
			this.ListReaders.Width = 300;
			this.ListReaders.TabIndex = 0;
			// 
			// buttonCancel
			// 
			this.buttonCancel.Location = new System.Drawing.Point(225, 100);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(125, 24);
			this.buttonCancel.TabIndex = 1;
			this.buttonCancel.Text = "&Cancel";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonSelect
			// 
			this.buttonSelect.Location = new System.Drawing.Point(50, 100);
			this.buttonSelect.Name = "buttonSelect";
			this.buttonSelect.Size = new System.Drawing.Size(125, 24);
			this.buttonSelect.TabIndex = 1;
			this.buttonSelect.Text = "&Select";
			this.buttonSelect.Click += new System.EventHandler(this.buttonSelect_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(50, 10);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(300, 30);
			this.label1.TabIndex = 2;
			this.label1.Text = "The following readers were found on your computer.  Please select one of them to " +
				"use for this session:";
			// 
			// SelectReaderDlg
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(400, 150);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.ListReaders);
			this.Controls.Add(this.buttonSelect);
			this.Name = "SelectReaderDlg";
			this.Text = "Select a Reader from the list below ...";
			this.Load += new System.EventHandler(this.SelectReader_Load);
			this.ResumeLayout(false);
		}
		#endregion

		private void SelectReader_Load(object sender, System.EventArgs e)
		{
				foreach (string reader in m_strReaderlist)
					ListReaders.Items.Add(reader);
				// The list must hold at least one name, since index 0 is selected unconditionally;
				// this also keeps SelectedItem non-null when Select is clicked.
				ListReaders.SelectedIndex = 0;
		}
	}
}
