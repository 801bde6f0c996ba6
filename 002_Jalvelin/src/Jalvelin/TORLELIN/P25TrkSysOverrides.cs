/*
 * A modal dialog that lets the user set an override unit ID for each P25 trunked system. Each
 * system's override is allowed only when a license entry from the Torlelin license manager covers
 * it. The caller fills the list through AddSystem, or the TrunkedSystems setter, and optionally
 * OverrideValue, before showing the form. The Load handler then builds one grid row per system, in
 * list order, and locks rows whose license does not allow editing. Cell validation, the +/-
 * buttons, Apply To All and Clear All all write accepted values back into the shared
 * trunkedSystems list. After the dialog closes, the caller reads the results through the Get...At
 * accessors. A license entry matches a system when its WACN and system ID are each "*" or equal to
 * the system's upper-cased value, and the first match in list order wins.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using TORLELINComponent;

namespace Jalvelin.TORLELIN
{

	/// <summary>
	/// Grid row i and trunkedSystems[i] describe the same system, because Load adds rows in list
	/// order and the user cannot add or delete rows; Apply To All and Clear All rely on that
	/// pairing.
	/// </summary>
	public class P25TrkSysOverrides : Form
	{
		/// <summary>
		/// Inclusive bounds used by cell validation and by the text box's Leave check; Apply To All
		/// and the +/- buttons do not test them and rely on the license entry instead.
		/// </summary>
		private const int MinUnitID = 1;
		private const int MaxUnitID = 16777211;
		private System.Windows.Forms.TextBox tbOverrideValue;
		private System.Windows.Forms.Label lblOverride;
		private System.Windows.Forms.DataGridView dataGridViewOverride;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.DataGridViewTextBoxColumn columnSystemName;
		private System.Windows.Forms.DataGridViewTextBoxColumn columnWACN;
		private System.Windows.Forms.DataGridViewTextBoxColumn columnSYSID;
		private System.Windows.Forms.DataGridViewTextBoxColumn columnCurrentUnitID;
		private System.Windows.Forms.DataGridViewTextBoxColumn columnOverrideUnitID;
		private System.Windows.Forms.Button btnIncrement;
		private System.Windows.Forms.Button btnDecrement;
		private System.Windows.Forms.Button btnApplyToAll;
		private System.Windows.Forms.Button btnClearAll;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.HelpProvider helpProvider1;
		private int nSelectedRow;
		/// <summary>
		/// Position of columnOverrideUnitID in the AddRange call in InitializeComponent; the
		/// literal Cells[4] used elsewhere must stay in step with it.
		/// </summary>
		private const int UnitIDColumnIndex = 4;
		/// <summary>
		/// Holds the systems edited by the dialog; it is filled before Load runs and updated in
		/// place as overrides are accepted.
		/// </summary>
		private List<TrunkedSystem> trunkedSystems;

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			this.tbOverrideValue = new System.Windows.Forms.TextBox();
			this.lblOverride = new System.Windows.Forms.Label();
			this.dataGridViewOverride = new System.Windows.Forms.DataGridView();
			this.columnSystemName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.columnWACN = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.columnSYSID = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.columnCurrentUnitID = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.columnOverrideUnitID = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnIncrement = new System.Windows.Forms.Button();
			this.btnDecrement = new System.Windows.Forms.Button();
			this.btnApplyToAll = new System.Windows.Forms.Button();
			this.btnClearAll = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewOverride)).BeginInit();
			this.SuspendLayout();
			// 
			// tbOverrideValue
			// 
			this.helpProvider1.SetHelpKeyword(this.tbOverrideValue, "html/UnitID_OverrideVal.htm");
			this.helpProvider1.SetHelpNavigator(this.tbOverrideValue, System.Windows.Forms.HelpNavigator.Topic);
			this.tbOverrideValue.Location = new System.Drawing.Point(130, 7);
			this.tbOverrideValue.MaxLength = 8;
			this.tbOverrideValue.Name = "tbOverrideValue";
			this.helpProvider1.SetShowHelp(this.tbOverrideValue, true);
			this.tbOverrideValue.Size = new System.Drawing.Size(94, 20);
			this.tbOverrideValue.TabIndex = 0;
			this.tbOverrideValue.Leave += new System.EventHandler(this.tbOverrideValue_Leave);
			// 
			// lblOverride
			// 
			this.lblOverride.AutoSize = true;
			this.lblOverride.Location = new System.Drawing.Point(45, 11);
			this.lblOverride.Name = "lblOverride";
			this.lblOverride.Size = new System.Drawing.Size(83, 13);
			this.lblOverride.TabIndex = 0;
			this.lblOverride.Text = "Unit ID Override";
			// 
			// dataGridViewOverride
			// 
			this.dataGridViewOverride.AllowUserToDeleteRows = false;
			this.dataGridViewOverride.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridViewOverride.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.columnSystemName,
			this.columnWACN,
			this.columnSYSID,
			this.columnCurrentUnitID,
			this.columnOverrideUnitID});
			this.helpProvider1.SetHelpKeyword(this.dataGridViewOverride, "html/P25System_UnitOverride.htm");
			this.helpProvider1.SetHelpNavigator(this.dataGridViewOverride, System.Windows.Forms.HelpNavigator.Topic);
			this.dataGridViewOverride.Location = new System.Drawing.Point(2, 67);
			this.dataGridViewOverride.MultiSelect = false;
			this.dataGridViewOverride.Name = "dataGridViewOverride";
			this.dataGridViewOverride.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.helpProvider1.SetShowHelp(this.dataGridViewOverride, true);
			this.dataGridViewOverride.Size = new System.Drawing.Size(536, 315);
			this.dataGridViewOverride.TabIndex = 5;
			this.dataGridViewOverride.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewOverride_CellClick);
			// 
			// columnSystemName
			// 
			dataGridViewCellStyle1.BackColor = System.Drawing.Color.LightGray;
			this.columnSystemName.DefaultCellStyle = dataGridViewCellStyle1;
			this.columnSystemName.HeaderText = "System Name";
			this.columnSystemName.Name = "columnSystemName";
			this.columnSystemName.ReadOnly = true;
			this.columnSystemName.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.columnSystemName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.columnSystemName.Width = 95;
			// 
			// columnWACN
			// 
			dataGridViewCellStyle2.BackColor = System.Drawing.Color.LightGray;
			this.columnWACN.DefaultCellStyle = dataGridViewCellStyle2;
			this.columnWACN.HeaderText = "Home WACN";
			this.columnWACN.Name = "columnWACN";
			this.columnWACN.ReadOnly = true;
			this.columnWACN.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.columnWACN.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.columnWACN.Width = 80;
			// 
			// columnSYSID
			// 
			dataGridViewCellStyle3.BackColor = System.Drawing.Color.LightGray;
			this.columnSYSID.DefaultCellStyle = dataGridViewCellStyle3;
			this.columnSYSID.HeaderText = "Home System ID";
			this.columnSYSID.Name = "columnSYSID";
			this.columnSYSID.ReadOnly = true;
			this.columnSYSID.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.columnSYSID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.columnSYSID.Width = 80;
			// 
			// columnCurrentUnitID
			// 
			dataGridViewCellStyle4.BackColor = System.Drawing.Color.LightGray;
			this.columnCurrentUnitID.DefaultCellStyle = dataGridViewCellStyle4;
			this.columnCurrentUnitID.HeaderText = "Current Unit ID";
			this.columnCurrentUnitID.Name = "columnCurrentUnitID";
			this.columnCurrentUnitID.ReadOnly = true;
			this.columnCurrentUnitID.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.columnCurrentUnitID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.columnCurrentUnitID.Width = 110;
			// 
			// columnOverrideUnitID
			// 
			this.columnOverrideUnitID.HeaderText = "Override Unit ID";
			this.columnOverrideUnitID.MaxInputLength = 8;
			this.columnOverrideUnitID.Name = "columnOverrideUnitID";
			this.columnOverrideUnitID.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.columnOverrideUnitID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.columnOverrideUnitID.Width = 110;
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(192, 387);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 6;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(273, 387);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 7;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnIncrement
			// 
			this.helpProvider1.SetHelpKeyword(this.btnIncrement, "html/Increment_Override.htm");
			this.helpProvider1.SetHelpNavigator(this.btnIncrement, System.Windows.Forms.HelpNavigator.Topic);
			this.btnIncrement.Location = new System.Drawing.Point(469, 6);
			this.btnIncrement.Name = "btnIncrement";
			this.helpProvider1.SetShowHelp(this.btnIncrement, true);
			this.btnIncrement.Size = new System.Drawing.Size(26, 22);
			this.btnIncrement.TabIndex = 3;
			this.btnIncrement.Text = "+";
			this.btnIncrement.UseVisualStyleBackColor = true;
			this.btnIncrement.Click += new System.EventHandler(this.btnIncrement_Click);
			// 
			// btnDecrement
			// 
			this.helpProvider1.SetHelpKeyword(this.btnDecrement, "html/Decrement_Override.htm");
			this.helpProvider1.SetHelpNavigator(this.btnDecrement, System.Windows.Forms.HelpNavigator.Topic);
			this.btnDecrement.Location = new System.Drawing.Point(469, 30);
			this.btnDecrement.Name = "btnDecrement";
			this.helpProvider1.SetShowHelp(this.btnDecrement, true);
			this.btnDecrement.Size = new System.Drawing.Size(26, 22);
			this.btnDecrement.TabIndex = 4;
			this.btnDecrement.Text = "-";
			this.btnDecrement.UseVisualStyleBackColor = true;
			this.btnDecrement.Click += new System.EventHandler(this.btnDecrement_Click);
			// 
			// btnApplyToAll
			// 
			this.helpProvider1.SetHelpKeyword(this.btnApplyToAll, "html/ApplyToAll.htm");
			this.helpProvider1.SetHelpNavigator(this.btnApplyToAll, System.Windows.Forms.HelpNavigator.Topic);
			this.btnApplyToAll.Location = new System.Drawing.Point(231, 6);
			this.btnApplyToAll.Name = "btnApplyToAll";
			this.helpProvider1.SetShowHelp(this.btnApplyToAll, true);
			this.btnApplyToAll.Size = new System.Drawing.Size(75, 23);
			this.btnApplyToAll.TabIndex = 1;
			this.btnApplyToAll.Text = "Apply To All";
			this.btnApplyToAll.UseVisualStyleBackColor = true;
			this.btnApplyToAll.Click += new System.EventHandler(this.btnApplyToAll_Click);
			// 
			// btnClearAll
			// 
			this.helpProvider1.SetHelpKeyword(this.btnClearAll, "html/ClearAll.htm");
			this.helpProvider1.SetHelpNavigator(this.btnClearAll, System.Windows.Forms.HelpNavigator.Topic);
			this.btnClearAll.Location = new System.Drawing.Point(231, 32);
			this.btnClearAll.Name = "btnClearAll";
			this.helpProvider1.SetShowHelp(this.btnClearAll, true);
			this.btnClearAll.Size = new System.Drawing.Size(75, 23);
			this.btnClearAll.TabIndex = 2;
			this.btnClearAll.Text = "Clear All";
			this.btnClearAll.UseVisualStyleBackColor = true;
			this.btnClearAll.Click += new System.EventHandler(this.btnClearAll_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(368, 10);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(97, 13);
			this.label1.TabIndex = 4;
			this.label1.Text = "Increment Override";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(363, 34);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(102, 13);
			this.label2.TabIndex = 5;
			this.label2.Text = "Decrement Override";
			// 
			// P25TrkSysOverrides
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(541, 414);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.btnClearAll);
			this.Controls.Add(this.btnApplyToAll);
			this.Controls.Add(this.btnDecrement);
			this.Controls.Add(this.btnIncrement);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.dataGridViewOverride);
			this.Controls.Add(this.lblOverride);
			this.Controls.Add(this.tbOverrideValue);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.helpProvider1.SetHelpKeyword(this, "html/P25TrkSys_UnitID_Overrides.htm");
			this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "P25TrkSysOverrides";
			this.helpProvider1.SetShowHelp(this, true);
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "P25 Trunked Systems Unit ID Override";
			this.Load += new System.EventHandler(this.P25TrkSysOverrides_Load);
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewOverride)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Returns a reference of trunked systems
		/// </summary>
		public List<TrunkedSystem> TrunkedSystems
		{
			get { return trunkedSystems; }
			set { trunkedSystems = value; }
		}

		/// <summary>
		/// Returns result of Override Unit ID
		/// </summary>
		public string OverrideValue
		{
			get { return strOverride; }
			set { strOverride = value; }
		}
		#region private data

		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Initial text for the Apply To All box; Load copies it in, and a successful parse in
		/// Apply To All stores the box's text back here.
		/// </summary>
		private string strOverride = string.Empty;

		#endregion

		/// <summary>
		/// Constructor
		/// </summary>
		public P25TrkSysOverrides()
		{
			InitializeComponent();
			trunkedSystems = new List<TrunkedSystem>();
			// Keeps focus moving to Cancel from triggering validation first.
			btnCancel.CausesValidation = false;
			// Dynamically load the help file
			AppDomain currentDomain = AppDomain.CurrentDomain;
			// Builds the help file path from the application's base directory, so help topics
			// resolve wherever the program is installed.
			string strHelpFile = currentDomain.BaseDirectory + "radpersmgr.chm";
			helpProvider1.HelpNamespace = strHelpFile;
		}

		/// <summary>
		/// Click event for the OK button
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.OK;
			Close();
			
		}

		/// <summary>
		/// Click event for cancel button.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		/// <summary>
		/// Add a trunked system in the list
		/// </summary>
		public void AddSystem(string sysName, string wacn, string sysID, uint unitID, uint ovrUnitID, 
			string p25SysWacn, string p25SysSysID)
		{
			TrunkedSystem sys = new TrunkedSystem();
			sys.SystemName = sysName;
			sys.WACN = wacn;
			sys.SystemID = sysID;
			sys.UnitID = unitID;
			sys.OverrideUnitID = ovrUnitID;
			sys.P25TWACN = p25SysWacn;
			sys.P25TSystemID = p25SysSysID;
			// Systems are only appended, so the index passed to the Get...At methods follows the
			// order of AddSystem calls.
			trunkedSystems.Add(sys);
		}
		
		/// <summary>
		/// Event handler for load event
		/// </summary>
		private void P25TrkSysOverrides_Load(object sender, System.EventArgs e)
		{
			int idx = 0;
			// idx counts systems whose rows end up locked; it is compared with the system count
			// once every row has been built.
			nSelectedRow = -1;
			tbOverrideValue.Text = strOverride;
			
			foreach(TrunkedSystem sys in trunkedSystems)
			{
				//create a new datagrid view row
				DataGridViewRow row;
				// While AllowUserToAddRows is still at its default of true, Rows[0] is the grid's
				// new-row placeholder, so cloning it gives a row with the grid's cell layout even
				// when no data rows exist yet.
				row = (DataGridViewRow)dataGridViewOverride.Rows[0].Clone();
				
				//add system name
				row.Cells[0].Value = sys.SystemName;

				//add WACN
				row.Cells[1].Value = sys.WACN;

				//add SYSID
				row.Cells[2].Value = sys.SystemID;

				//add Current Unit ID
				row.Cells[3].Value = sys.UnitID;

				//add Override Unit ID
				TorlelinLicenseManagerFactory torlelinLicenseManagerFactory = TorlelinClientComponent.torlelinLicenseMgrFactory;
				// Creates a license manager for each system, so license data is fetched once per
				// row.
				ITorlelinLicenseManager torlelinLicenseManager = torlelinLicenseManagerFactory.CreateLicenseManager();
				IList<ITorlelinP25Network> p25NetworkLicenses = torlelinLicenseManager.GetP25Networks();
				
				bool bCanEditUnitID = false;
				bool bIsP25NetLicenseAvailable = false;

				// First pass: checks whether any license entry covers the system's
				// P25TWACN/P25TSystemID pair. If none does, the row stays locked whatever the
				// second pass would find.
				foreach (ITorlelinP25Network p25Nw in p25NetworkLicenses)
				{
					if((("*" == p25Nw.Network.Wacn || p25Nw.Network.Wacn == sys.P25TWACN.ToUpper()) &&
						("*" == p25Nw.Network.SystemId || p25Nw.Network.SystemId == sys.P25TSystemID.ToUpper())))
					{
						bIsP25NetLicenseAvailable = true;
						break;
					}
				}
				// Second pass: finds the entry for the row's own WACN and SystemID, and its
				// CanEditUnitId flag decides editability. If no entry matches, bCanEditUnitID
				// stays false.
				if(bIsP25NetLicenseAvailable)
				{
					foreach (ITorlelinP25Network p25Nw in p25NetworkLicenses)
          			{
						if((("*" == p25Nw.Network.Wacn || p25Nw.Network.Wacn == sys.WACN.ToUpper()) &&
							("*" == p25Nw.Network.SystemId || p25Nw.Network.SystemId == sys.SystemID.ToUpper())))
						{
							bCanEditUnitID = p25Nw.CanEditUnitId;
							break;
						}
					}
				}
				// Locked rows get no override value, and the tooltip explains why the cell cannot
				// be edited.
				if(!bCanEditUnitID)
				{
					row.DefaultCellStyle.BackColor = Color.LightGray;
					row.ReadOnly = true;
					row.Cells[4].ToolTipText = "Unit ID editing is not allowed";
					++idx;
				}
				else
				{
					row.ReadOnly = false;  
					row.DefaultCellStyle.BackColor = Color.White;
					// Only editable rows show the stored override, so a user can change only
					// values that were visible.
					row.Cells[4].Value = sys.OverrideUnitID;
					row.Cells[4].ToolTipText = String.Empty;
				}
				dataGridViewOverride.ReadOnly = false;  
				dataGridViewOverride.Rows.Add(row);
			}
			// Turned off after the loop, because the clone above needs the placeholder row that
			// this setting removes.
			dataGridViewOverride.AllowUserToAddRows = false;
			
			// Also true when the list is empty (0 == 0), so with no systems, or with every row
			// locked, every bulk-edit control is disabled.
			if(idx == trunkedSystems.Count())
			{
				tbOverrideValue.Enabled = false;
				btnApplyToAll.Enabled = false;
				btnClearAll.Enabled = false;
				btnIncrement.Enabled = false;
				btnDecrement.Enabled = false;
			}

			// Subscribed only after the rows are filled, so validation does not run while Load is
			// adding rows.
			dataGridViewOverride.CellValidating += new DataGridViewCellValidatingEventHandler(dataGridViewOverride_CellValidating);
		}

		/// <summary>
		/// Returns the number of systems in trunked systems
		/// </summary>
		public int GetSystemsCount()
		{
			return trunkedSystems.Count;
		}

		/// <summary>
		/// Returns name of the system at the specified index
		/// </summary>
		public string GetSystemNameAt(int index)
		{
			return trunkedSystems[index].SystemName;
		}

		/// <summary>
		/// Returns Unit id of the specified system
		/// </summary>
		public uint GetUnitIDAt(int index)
		{
			return trunkedSystems[index].UnitID;
		}

		/// <summary>
		/// Returns Override Unit id of the specified system
		/// </summary>
		public uint GetOverrideUnitIDAt(int index)
		{
			return trunkedSystems[index].OverrideUnitID;
		}

		/// <summary>
		/// Validate the value entered in column
		/// </summary>
		private void dataGridViewOverride_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
		{
			// Make sure the current cell is in the Override Unit ID column and it is not readonly
			if ((e.ColumnIndex != UnitIDColumnIndex) || (e.RowIndex < 0) || 
				dataGridViewOverride.Rows[e.RowIndex].ReadOnly)
				return;
			
			int row = e.RowIndex;
			// EditedFormattedValue is the text the user typed, which has not yet been committed to
			// the cell's Value.
			string strOvrUnitID = dataGridViewOverride["columnOverrideUnitID", row].EditedFormattedValue.ToString();
			DataGridViewCell cell = dataGridViewOverride.Rows[row].Cells["columnOverrideUnitID"];
			uint ovrUnitID = 0;
			uint unitID = 0;
			uint nOldOveridedUnitID = 0;
			// Finds the stored unit ID and the previous override by matching the system name; if
			// names repeat, the first match is used.
			for(int i=0; i<trunkedSystems.Count; i++)
			{
				if(trunkedSystems[i].SystemName == dataGridViewOverride["columnSystemName", row].Value.ToString())
				{
					unitID = trunkedSystems[i].UnitID;
					nOldOveridedUnitID = trunkedSystems[i].OverrideUnitID;
					break;
				}
			}
			// TryParse leaves ovrUnitID at 0 on failure, so an empty cell skips the integer check
			// below and fails the range check instead.
			bool bRetVal = uint.TryParse(strOvrUnitID, out ovrUnitID);

			// Examples: "abc" is rejected here as non-integer, while "" or "0" pass on and are
			// reported as out of range. Each rejection cancels the edit, restores the previous
			// override and reselects the cell.
			if(strOvrUnitID.Trim() != string.Empty && !bRetVal)
			{
				e.Cancel = true;
				dataGridViewOverride["columnOverrideUnitID", row].Value = nOldOveridedUnitID.ToString();
				dataGridViewOverride.CurrentRow.Selected = false;
				dataGridViewOverride.Rows[row].Selected = true;
				DataGridViewCell currentCell = dataGridViewOverride.Rows[row].Cells["columnOverrideUnitID"];
				dataGridViewOverride.CurrentCell = currentCell;
				MessageBox.Show("Please enter integer value only.", "Override Unit ID value",
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// For example, 16777212 (possible with 8-digit input) is rejected here, while 500 goes
			// on to the license check.
			if(!(MinUnitID <= ovrUnitID && ovrUnitID <= MaxUnitID))
			{
				e.Cancel = true;
				dataGridViewOverride["columnOverrideUnitID", row].Value = nOldOveridedUnitID.ToString();
				dataGridViewOverride.CurrentRow.Selected = false;
				dataGridViewOverride.Rows[row].Selected = true;
				DataGridViewCell currentCell = dataGridViewOverride.Rows[row].Cells["columnOverrideUnitID"];
				dataGridViewOverride.CurrentCell = currentCell;

				MessageBox.Show("Value for Unit ID is out of range. Value must be from 1 to 16,777,211.", "Override Unit ID value",
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			else
			{
				string strSystemName = dataGridViewOverride["columnSystemName", row].Value.ToString();
				string strWACN = dataGridViewOverride["columnWACN", row].Value.ToString();
				string strSYSID = dataGridViewOverride["columnSYSID", row].Value.ToString();

				TorlelinLicenseManagerFactory torlelinLicenseManagerFactory = TorlelinClientComponent.torlelinLicenseMgrFactory;
				ITorlelinLicenseManager torlelinLicenseManager = torlelinLicenseManagerFactory.CreateLicenseManager();
				IList<ITorlelinP25Network> p25NetworkLicenses = torlelinLicenseManager.GetP25Networks();
				
				bool bIsUnitIdAllowed = false;
				string strAllowedRange = string.Empty;

				// The first license entry covering this row's WACN and system ID decides whether
				// the value is allowed. If no entry matches, bIsUnitIdAllowed stays false and no
				// range text is available.
				foreach (ITorlelinP25Network p25Nw in p25NetworkLicenses)
				{
					if((("*" == p25Nw.Network.Wacn || p25Nw.Network.Wacn == strWACN.ToUpper()) &&
						("*" == p25Nw.Network.SystemId || p25Nw.Network.SystemId == strSYSID.ToUpper())))
					{
						bIsUnitIdAllowed = p25Nw.IsUnitIdAllowed(ovrUnitID);
						strAllowedRange = p25Nw.UnitIds; 
						break;
					}
				}
				if(!bIsUnitIdAllowed)
				{
					e.Cancel = true;
					dataGridViewOverride["columnOverrideUnitID", row].Value = nOldOveridedUnitID.ToString();
					dataGridViewOverride.CurrentRow.Selected = false;
					dataGridViewOverride.Rows[row].Selected = true;
					DataGridViewCell currentCell = dataGridViewOverride.Rows[row].Cells["columnOverrideUnitID"];
					dataGridViewOverride.CurrentCell = currentCell;
					// The allowed range is shown only when a matching license entry supplied one.
					if(String.Empty == strAllowedRange)
					{
						MessageBox.Show("Please enter valid Unit ID.", "Override Unit ID value",
							MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
					else
					{
						MessageBox.Show("Please enter valid Unit ID.\nAllowed range :" + strAllowedRange, 
							"Override Unit ID value", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
				}
				else
				{
					//update the value in the trunked systems.
					for(int i=0; i<trunkedSystems.Count; i++)
					{
						if(trunkedSystems[i].SystemName == dataGridViewOverride["columnSystemName", row].Value.ToString())
						{
							// Only this branch commits a typed value to the data model; each
							// rejected path leaves trunkedSystems unchanged.
							trunkedSystems[i].OverrideUnitID = ovrUnitID;
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Increment the Unit ID value
		/// </summary>
		private void btnIncrement_Click(object sender, System.EventArgs e)
		{
			ValidateAndUpdateUnitID(true);
		}

		/// <summary>
		/// Decrement the Unit ID Value
		/// </summary>
		private void btnDecrement_Click(object sender, System.EventArgs e)
		{
			ValidateAndUpdateUnitID(false);
		}

		/// <summary>
		/// Validate the Unit ID value and update it
		/// </summary>
		private void ValidateAndUpdateUnitID(bool bIncrement)
		{
			// Make sure the current cell is in the Override Unit ID column and it is not readonly
			if (dataGridViewOverride.Rows[this.dataGridViewOverride.CurrentRow.Index].Cells[4].ReadOnly)
				return;
				
			// Convert.ToUInt32 turns a null cell value into 0.
			uint nOverrideUnitID = System.Convert.ToUInt32(dataGridViewOverride.Rows[this.dataGridViewOverride.CurrentRow.Index].Cells[4].Value);
			int row = this.dataGridViewOverride.CurrentRow.Index;
			string strWACN = dataGridViewOverride["columnWACN", row].Value.ToString();
			string strSYSID = dataGridViewOverride["columnSYSID", row].Value.ToString();

			TorlelinLicenseManagerFactory torlelinLicenseManagerFactory = TorlelinClientComponent.torlelinLicenseMgrFactory;
			ITorlelinLicenseManager torlelinLicenseManager = torlelinLicenseManagerFactory.CreateLicenseManager();
			IList<ITorlelinP25Network> p25NetworkLicenses = torlelinLicenseManager.GetP25Networks();
			
			// Stays 0 if no license entry matches, and that 0 is then written to the cell and to
			// the list.
			uint nNewOverrideUndID = 0;
			// A current value the license does not allow is left unchanged instead of being
			// stepped; the license entry decides what the next and previous values are.
			foreach (ITorlelinP25Network p25Nw in p25NetworkLicenses)
			{
				if((("*" == p25Nw.Network.Wacn || p25Nw.Network.Wacn == strWACN.ToUpper()) &&
					("*" == p25Nw.Network.SystemId || p25Nw.Network.SystemId == strSYSID.ToUpper())))
				{
					if(p25Nw.IsUnitIdAllowed(nOverrideUnitID))
					{
						if(bIncrement)
						{
							nNewOverrideUndID = p25Nw.IncrementUnitId(nOverrideUnitID);
						}
						else
						{
							nNewOverrideUndID = p25Nw.DecrementUnitId(nOverrideUnitID);
						}
		
					}
					else
					{
						nNewOverrideUndID = nOverrideUnitID;
					}
					break;	
				}
			}
			// The grid cell and the data model are updated together; grid edits do not update
			// trunkedSystems without such a call.
			dataGridViewOverride.Rows[this.dataGridViewOverride.CurrentRow.Index].Cells[4].Value = nNewOverrideUndID;
			UpdateUnitID(dataGridViewOverride.CurrentRow.Index, nNewOverrideUndID);
		}


		/// <summary>
		/// Update the Unit ID
		/// </summary>
		private void UpdateUnitID(int selRow, uint newUnitID)
		{
			// Unlike the lookups in cell validation, this loop has no break, so every system with
			// the same name gets the new value.
			for(int i=0; i<trunkedSystems.Count; i++)
			{
				if(trunkedSystems[i].SystemName == dataGridViewOverride["columnSystemName", selRow].Value.ToString())
				{
					trunkedSystems[i].OverrideUnitID = newUnitID;
				}
			}	
		}

		/// <summary>
		/// Apply the specified value to all the systems
		/// </summary>
		private void btnApplyToAll_Click(object sender, System.EventArgs e)
		{
			// An empty box is reported with the range message and focus is returned to the box.
			if(tbOverrideValue.Text.Trim() == string.Empty)
			{
				MessageBox.Show("Value for Unit ID is out of range. Value must be from 1 to 16,777,211.", "Override Unit ID value",
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
				tbOverrideValue.Focus();
				return;
			}
			uint ovrUnitID = 0;
			// No 1..16,777,211 check happens here; each row's license entry alone decides whether
			// the value is accepted.
			bool bRetVal = uint.TryParse(tbOverrideValue.Text, out ovrUnitID);

			if(!bRetVal)
			{
				MessageBox.Show("Please enter integer value only.", "Override Unit ID value",
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
				tbOverrideValue.Focus();
				return;
			}
			TorlelinLicenseManagerFactory torlelinLicenseManagerFactory = TorlelinClientComponent.torlelinLicenseMgrFactory;
			ITorlelinLicenseManager torlelinLicenseManager = torlelinLicenseManagerFactory.CreateLicenseManager();
			IList<ITorlelinP25Network> p25NetworkLicenses = torlelinLicenseManager.GetP25Networks();
				
			// Stored as soon as the text parses, even if no row accepts the value.
			OverrideValue = tbOverrideValue.Text;
			// Rows are addressed by list index, relying on rows matching list order. Locked rows
			// are skipped, and rows with no matching or allowing license entry are skipped without
			// a message.
			for(int idx=0; idx<trunkedSystems.Count; ++idx)
			{
				if(!dataGridViewOverride.Rows[idx].Cells[4].ReadOnly)
				{
					bool bIsUnitIdAllowed = false;
					foreach (ITorlelinP25Network p25Nw in p25NetworkLicenses)
					{
						if((("*" == p25Nw.Network.Wacn || p25Nw.Network.Wacn == trunkedSystems[idx].WACN.ToUpper()) &&
							("*" == p25Nw.Network.SystemId || p25Nw.Network.SystemId == trunkedSystems[idx].SystemID.ToUpper())))
						{
							bIsUnitIdAllowed = p25Nw.IsUnitIdAllowed(ovrUnitID);
							break;
						}
					}
					if(bIsUnitIdAllowed)
					{
						dataGridViewOverride.Rows[idx].Cells[4].Value = ovrUnitID;
						trunkedSystems[idx].OverrideUnitID = ovrUnitID;
					}
				}
			}
		}

		/// <summary>
		/// Reset all the systems having  unit id override
		/// </summary>
		private void btnClearAll_Click(object sender, System.EventArgs e)
		{
			// Resets each editable row's override to its current unit ID, in both the grid and the
			// list; locked rows keep their stored override.
			for(int i=0; i<trunkedSystems.Count; i++)
			{
				if(!dataGridViewOverride.Rows[i].Cells[4].ReadOnly)
				{
					dataGridViewOverride.Rows[i].Cells[4].Value = trunkedSystems[i].UnitID;
					trunkedSystems[i].OverrideUnitID = trunkedSystems[i].UnitID;
				}
			}
		}

		/// <summary>
		/// Click event of the data grid
		/// </summary>
		private void dataGridViewOverride_CellClick(object sender, DataGridViewCellEventArgs e)
		{ 
			// Clicks outside the override column, on headers or on locked rows are ignored;
			// otherwise the click goes straight into edit mode on the override cell.
			if ((e.ColumnIndex != UnitIDColumnIndex) || (e.RowIndex < 0) || 
				dataGridViewOverride.Rows[e.RowIndex].ReadOnly)
				return;

			DataGridViewCell cell = dataGridViewOverride.Rows[e.RowIndex].Cells["columnOverrideUnitID"];
			dataGridViewOverride.CurrentCell = cell;
			dataGridViewOverride.BeginEdit(true);
			nSelectedRow = e.RowIndex;
		}

		/// <summary>
		/// Verify the Unit ID value once we are done with typing on exit
		/// </summary>
		private void tbOverrideValue_Leave(object sender, System.EventArgs e)
		{
			// An empty box is accepted as it is.
			if(tbOverrideValue.Text.Trim() == string.Empty)
			{
				
			}
			else
			{
				uint nValue = 0;
				bool bRetVal = uint.TryParse(tbOverrideValue.Text, out nValue);

				if(tbOverrideValue.Text.Trim() != string.Empty && !bRetVal)
				{
					MessageBox.Show("Please enter integer value only.", "Override Unit ID value",
						MessageBoxButtons.OK, MessageBoxIcon.Warning);
					tbOverrideValue.Text = string.Empty;
				}
				else
				{
					if(!(MinUnitID <= nValue && nValue <= MaxUnitID))
					{
						// Out-of-range text is cleared. A message appears only for nonzero values,
						// so "0" is cleared without one, while "99999999" is reported and then
						// cleared.
						if (0 != nValue)
						{
							MessageBox.Show("Value for Unit ID is out of range. Value must be from 1 to 16,777,211.", "Override Unit ID value",
								MessageBoxButtons.OK, MessageBoxIcon.Warning);
						}
						tbOverrideValue.Text = string.Empty;
					}
				}
			}
		}

		/// <summary>
		/// Get the WACN at specified index in trunked systems
		/// </summary>
		public string GetWACNIDAt(int index)
		{
			return trunkedSystems[index].WACN;
		}

		/// <summary>
		/// Get the System ID at specified index in trunked systems
		/// </summary>
		public string GetSystemIDAt(int index)
		{
			return trunkedSystems[index].SystemID;
		}

		/// <summary>
		/// Get the Home WACN at specified index in trunked systems
		/// </summary>
		public string GetHomeWACNIDAt(int index)
		{
			// Returns the P25T pair that Load's first licensing pass checks; the grid's Home
			// columns show WACN and SystemID instead.
			return trunkedSystems[index].P25TWACN;
		}

		/// <summary>
		/// Get the Home System ID at specified index in trunked systems
		/// </summary>
		public string GetHomeSystemIDAt(int index)
		{
			return trunkedSystems[index].P25TSystemID;
		}
	}
} //end of the namespace
