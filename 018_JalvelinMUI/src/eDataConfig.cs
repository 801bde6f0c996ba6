/*
 * Runs a modal dialog that edits an ordered list of eData configuration entries, each with a name,
 * MNP, gateway IPv4 address, UDP port, key number, delivery mode and encryption type. The list box
 * and m_edataConfig.m_eDataList are kept parallel by index. Every handler uses the list box's
 * SelectedIndex to reach the entry it edits, and every add, insert, rename, delete, move or import
 * changes both in step. Field edits are checked by checkControlData and written straight into the
 * selected entry on each TextChanged or SelectedIndexChanged, so the object passed to the
 * constructor is changed in place. A private copy of the system-to-eData name map follows renames
 * and deletes and is handed back through SysEdataConfigMap. The notValid, txtLeave and m_del flags
 * carry validation state between handlers and decide whether New, OK and the context menu may go
 * ahead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using System.Net;
using System.Text.RegularExpressions;
using Jalvelin.SYRELIN.Data.Verification;
using Jalvelin.MUI.Common;
using Jalvelin.MDO;

namespace Jalvelin.MUI
{
    //-------------------------------------------------------------------------
    /// <summary>   
    /// Dialog for editing the list of eData configurations.
    /// </summary>
    public partial class eDataConfig : Form
    {
        private const int INIT_INDEX = 0;
        /// <summary>
        /// Values given to each entry created by New or Insert. DEFAULT_IP_ADDR also replaces a
        /// gateway that is empty or does not parse as an IP address.
        /// </summary>
        private const string DEFAULT_IP_ADDR = "10.128.0.99";
        private const int DEFAULT_UDP_PORT = 64490;
        private const int DEFAULT_MNP = 1000;
        /// <summary>
        /// Upper bounds that checkControlData applies to the MNP, UDP port, key number and each IP
        /// octet box. The minimum is 1 for MNP and 0 for the rest.
        /// </summary>
        private const int MNP_MAX = 16777215;
        private const int UDP_MAX = 65535;
        private const int SLN_MAX = 4095;
        private const int IP_ADDR_MAX = 255;
        /// <summary>
        /// Cap on the entry count enforced by Import; New and Insert enforce the same cap of 25.
        /// </summary>
        private const int MAX_EDATA_CONFIGS = 25;
        private eDataConfigData m_orig = new eDataConfigData();
        /// <summary>
        /// Set by the last checkControlData call that failed and cleared by the next one that
        /// passes. While it is set, New, Insert and OK do nothing.
        /// </summary>
        private bool notValid = false;
        /// <summary>
        /// Switches checkControlData into strict mode, in which an empty box or a value below the
        /// field minimum also fails. It is set around Leave, key presses in the numeric boxes and
        /// right clicks on the list.
        /// </summary>
        private bool txtLeave = false;
        /// <summary>
        /// Set when the last entry is deleted, so OK can close even though the blanked fields would
        /// fail validation. New and Insert clear it again.
        /// </summary>
        private bool m_del = false;
        /// <summary>
        /// Holds the four octets joined with dots while updateIPAddress builds the gateway string.
        /// </summary>
        private string strIPVal = null;
        /// <summary>
        /// The caller's configuration object; edits go directly into its m_eDataList.
        /// </summary>
        private eDataConfigData m_edataConfig = new eDataConfigData();
        private eDataConfigData.eData m_EDataList = new eDataConfigData.eData();
        /// <summary>
        /// Name to select when the list is filled: the constructor's choice at load, then the last
        /// entry added by Import.
        /// </summary>
        private string m_eDataSel = "";
        /// <summary>
        /// Values are eData configuration names referenced by systems. Renames rewrite them, and
        /// confirmed deletes blank them to an empty string.
        /// </summary>
        private Dictionary<string, string> m_sysEdataMap = new Dictionary<string, string>();

        //---------------------------------------------------------------------
        public eDataConfig( eDataConfigData eData, Dictionary<string, string> sysEdataList, string eDataSel)
        {
            // InitializeComponent creates the controls before anything else touches them; the list
            // box is filled later, in eDataConfig_Load.
            InitializeComponent();
            m_edataConfig = eData;
            m_eDataSel = eDataSel;

            // Copies the caller's map entry by entry, so rename and delete changes reach the
            // caller only through SysEdataConfigMap.
            foreach(KeyValuePair<string, string> kvp in sysEdataList)
            {
                m_sysEdataMap.Add(kvp.Key, kvp.Value);
            }
            // Points the HelpProvider at the compiled help file beside the executable; the
            // per-control help keywords set in InitializeComponent name topics inside it.
            this.hlpPrvdredataconfig.HelpNamespace = AppDomain.CurrentDomain.BaseDirectory + @"radpersmgr.chm";         
        }

        //---------------------------------------------------------------------
        public eDataConfigData eDataConfigData
        {
            // Load reads this object only once, so replacing it after the form has loaded does not
            // refill the list box.
            set { m_edataConfig = value; }
            get { return this.m_edataConfig; }
        }

        //---------------------------------------------------------------------
        public Dictionary<string, string> SysEdataConfigMap
        {
            // Returns the dialog's own copy of the map, including any renames and cleared
            // references made while it was open.
            get { return this.m_sysEdataMap; }
        }

        //---------------------------------------------------------------------
        private void eDataConfig_Load(object sender, EventArgs e)
        {
            try
            {
                // Seting the owner for this form by the MDIParent Window handle
                Process currentProcess = Process.GetCurrentProcess();
                // Control.FromHandle gives the form behind the process main window, and making it
                // the Owner lets CenterToParent center this dialog over it.
                Form mainWindow = (Form)Control.FromHandle(currentProcess.MainWindowHandle);
                this.Owner = mainWindow;
                this.CenterToParent();
                //------------------------
                if (m_edataConfig.m_eDataList.Count == 0)
                {
                    // With no entries, the fields are cleared and disabled along with OK and
                    // Export, so New or Import is needed before anything can be edited. Cancel
                    // stays active.
                    blankEDataConfigScreen(false);
                }
                else
                {
                    // Names are added in data-list order, which sets up the rule that list box
                    // index i is data entry i.
                    for (int i = 0; i < m_edataConfig.m_eDataList.Count; i++)
                    {
                        edataListBox.Items.Add(m_edataConfig.m_eDataList.ElementAt(i).eDataConfigName.ToString());
                    }
                    // Setting SelectedItem or SelectedIndex fires
                    // lbxEDataConfig_SelectedIndexChanged, which fills the fields through
                    // populate_Data. A selection name that is not in the list falls back to the
                    // first entry.
                    if (m_edataConfig.m_eDataList.Count != 0 && !string.IsNullOrEmpty(m_eDataSel) && edataListBox.Items.Contains(m_eDataSel))
                    {
                        edataListBox.SelectedItem = m_eDataSel;
                    }
                    else
                    {
                        edataListBox.SelectedIndex = 0;
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Any exception during load is only reported; the dialog stays open with whatever
                // was filled so far.
                MessageBox.Show(ex.Message, "Radio Personality Manager", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
        }

        //---------------------------------------------------------------------
        private void btnewInsertMenu_Click(object sender, EventArgs e)
        {
            // Shared by the New button and the Insert menu item. It refuses while the last check
            // failed, then validates the current entry's fields. A failed check only blocks when
            // the list has entries, so blank boxes do not stop the first entry from being created.
            if (notValid)
                return;

            if (!validateAll())
                if (m_edataConfig.m_eDataList.Count > 0)
                    return;

            // New and Insert both stop at 25 entries, the same cap as MAX_EDATA_CONFIGS.
            if (m_edataConfig.m_eDataList.Count == 25)
            {
                MessageBox.Show("More than 25 eData configurations cannot be created. Please delete one or more eData configurations to add new", "Radio Personality Manager", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            m_del = false;

            // Only the New button is a Button. The Insert menu item passes a ToolStripMenuItem,
            // which makes the cast null and selects insert mode.
            Button button = sender as Button;
            bool isNew = true;
            if (button == null) {
                isNew = false;
            }

            NewEDataConfig NDFrm = new NewEDataConfig();
            NDFrm.StartPosition = FormStartPosition.CenterScreen;
            DialogResult dr = NDFrm.ShowDialog();
            if (dr == DialogResult.OK)
            {
                // Leading and trailing spaces are dropped before the duplicate check and before
                // the name is stored.
                string eDataName = NDFrm.EDataConfigName.Trim();
                // check for duplicate
                
                if (edataListBox.Items.Count > 0)
                {
                    List<String> lList = edataListBox.Items.OfType<String>().ToList();

                    // The comparison ignores case, so with Alpha in the list, ALPHA or alpha is
                    // rejected.
                    var foundItem = lList.Find(x => x.ToLower() == eDataName.ToLower());
                    if (foundItem != null)
                    {
                        MessageBox.Show("eData configuration with the same name already exists", "Radio Personality Manager", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                }
                // Insert puts the new entry at the selected position and pushes the selected one
                // down: with [A, B, C] and B selected, inserting X gives [A, X, B, C]. The same
                // index is used for the list box and the data list so both stay aligned.
                int selID = edataListBox.SelectedIndex;
                if (isNew) {
                    edataListBox.Items.Add(eDataName);
                }
                else {
                    edataListBox.Items.Insert(selID, eDataName);
                }
                // A new entry starts with DEFAULT_MNP, DEFAULT_IP_ADDR, DEFAULT_UDP_PORT, key
                // number 0, best-effort delivery and AES encryption.
                eDataConfigData.eData eData = new eDataConfigData.eData();
                eData.eDataConfigName = eDataName;
                eData.mnpVal = DEFAULT_MNP;
                eData.gatewayVal = DEFAULT_IP_ADDR;
                eData.udpVal = DEFAULT_UDP_PORT;
                eData.slnVal = 0;
                eData.deliveryMode = (int)eDataDeliveryType.BEST_EFFORT;
                eData.encType = (int)eDataEncryptionType.AES;
                if (isNew) {
                    m_edataConfig.m_eDataList.Add(eData);
                }
                else {
                    m_edataConfig.m_eDataList.Insert(selID, eData);
                }
                // The first entry after an empty list turns the fields, OK and Export back on,
                // since the blank screen left them disabled.
                if (edataListBox.Items.Count == 1) {
                    this.EnableAllControls(true, false);
                }
                // Selecting the new name fires SelectedIndexChanged, which shows its default
                // values in the fields.
                int index = edataListBox.Items.IndexOf(eDataName);
                edataListBox.SetSelected(index, true);
                this.initEDataConfigIndex(index);
            }         
        }

        //---------------------------------------------------------------------
        private void btnOK_Click(object sender, EventArgs e)
        {
            // OK is ignored while the last field check failed. Otherwise the fields are validated
            // again, and a failure keeps the dialog open unless the last entry has just been
            // deleted; in that case the empty fields are allowed.
            if (notValid)
                return;

            if (!validateAll() && !m_del)
            {
                m_del = false;
                return;
            }
            // Setting DialogResult tells the code that called ShowDialog to read eDataConfigData
            // and SysEdataConfigMap.
            DialogResult = DialogResult.OK; 
            Close();
        }

        //---------------------------------------------------------------------
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without validating, so it works even while a field holds an invalid value.
            // Changes already written into m_edataConfig are not undone here.
            DialogResult = DialogResult.Cancel; 
            Close();
        }

        //---------------------------------------------------------------------
        private void blankEDataConfigScreen(bool del)
        {
            // Clearing the list first leaves no selection, so the TextChanged events raised by
            // clearing the boxes below do not write into any entry.
            edataListBox.Items.Clear();
            eDataMNPTxtBox.Clear();
            eDataUDPTxtBox.Clear();
            edataSLNTxtBox.Clear();
            tbx_ipAddr1.Clear();
            tbx_ipAddr2.Clear();
            tbx_ipAddr3.Clear();
            tbx_ipAddr4.Clear();
            // del is passed through so that, after the last entry is deleted, OK keeps its state;
            // the first load with no entries disables it too.
            this.EnableAllControls(false, del);
        }

        //---------------------------------------------------------------------
        private void EnableAllControls(bool bEnable, bool del)
        {
            // The del flag leaves OK and Export untouched. The list box, New, Import and Cancel
            // are never switched here.
            if (!del)
            {
                eDataOKButton.Enabled = bEnable;
                eDataExportButton.Enabled = bEnable;
            }
            Lbl_EData.Enabled= bEnable;
            eDatadlvyModeLbl.Enabled = bEnable;
            eDataDlvyModeCbX.Enabled = bEnable;
            eDataMNPLabel.Enabled = bEnable;
            eDataMNPTxtBox.Enabled = bEnable;
            eDataGatewayLabel.Enabled = bEnable;
            eDataUDPLabel.Enabled = bEnable;
            eDataUDPTxtBox.Enabled = bEnable;
            edataSLNLabel.Enabled = bEnable;
            edataSLNTxtBox.Enabled = bEnable;
            eDataEncTypeLabel.Enabled = bEnable;
            eDataEncTypeCbX.Enabled = bEnable;
            tbx_ipAddr1.Enabled = bEnable;
            tbx_ipAddr2.Enabled = bEnable;
            tbx_ipAddr3.Enabled = bEnable;
            tbx_ipAddr4.Enabled = bEnable;
        }

        //---------------------------------------------------------------------
        private void lbxEDataConfig_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing or removing items can report -1; that case is skipped so populate_Data only
            // sees a real index.
            if (edataListBox.SelectedIndex > -1)
            {
                populate_Data(edataListBox.SelectedIndex);
            }
        }

        //---------------------------------------------------------------------
        private void populate_Data(int eDataConfigIndex)
        {
            // Loads the entry at the index into every field. Each Text or SelectedIndex assignment
            // raises that control's change handler, which writes the same value back into the
            // selected entry, so the list box must already point at this index.
            int count = m_edataConfig.m_eDataList.Count;
            if (count == 0)
            {
                return;
            }
            try
            {
                // MNP
                eDataMNPTxtBox.Text = m_edataConfig.m_eDataList.ElementAt(eDataConfigIndex).mnpVal.ToString();
                // Gateway
                string objGateway = m_edataConfig.m_eDataList.ElementAt(eDataConfigIndex).gatewayVal.ToString();
                // An empty gateway is shown as DEFAULT_IP_ADDR. A value that does not split into
                // exactly four dot-separated parts leaves all four boxes empty.
                if (objGateway == null || objGateway.ToString().CompareTo("") == 0)
                    objGateway = DEFAULT_IP_ADDR;
                string[] arr = objGateway.Split('.');
                if (arr.Length == 4)
                {
                    tbx_ipAddr1.Text = arr[0];
                    tbx_ipAddr2.Text = arr[1];
                    tbx_ipAddr3.Text = arr[2];
                    tbx_ipAddr4.Text = arr[3];
                }
                else
                {                    
                    tbx_ipAddr1.Clear();
                    tbx_ipAddr2.Clear();
                    tbx_ipAddr3.Clear();
                    tbx_ipAddr4.Clear();
                }
                //UDP
                eDataUDPTxtBox.Text = m_edataConfig.m_eDataList.ElementAt(eDataConfigIndex).udpVal.ToString();
                // SLN
                edataSLNTxtBox.Text = m_edataConfig.m_eDataList.ElementAt(eDataConfigIndex).slnVal.ToString();
                // Deliver Mode
                int delivMode = m_edataConfig.m_eDataList.ElementAt(eDataConfigIndex).deliveryMode;
                // The stored number is used directly as the combo index: 0 or 1 for the two
                // delivery items, with -1 meaning unset and shown as best effort. The encryption
                // combo has only index 0. A number outside the items makes SelectedIndex throw
                // ArgumentOutOfRangeException, which is caught below.
                if (delivMode != -1)
                    eDataDlvyModeCbX.SelectedIndex = delivMode;
                else
                    eDataDlvyModeCbX.SelectedIndex = (int)eDataDeliveryType.BEST_EFFORT;                
                // Encryption
                eDataEncTypeCbX.SelectedIndex = m_edataConfig.m_eDataList.ElementAt(eDataConfigIndex).encType;
            }
            catch (ArgumentOutOfRangeException) 
            {
                // Catches both a bad combo index and an index past the end of the data list;
                // fields set before the failure keep their new values.
                MessageBox.Show("Exception: While populating eData Config form", "Radio Personality Manager", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
        }

        //---------------------------------------------------------------------
        void initEDataConfigIndex (int eDataIndex)
        {
            // Removes the entry at the index and puts the same object back in the same place, so
            // the list holds the same entries in the same order afterwards.
            eDataConfigData.eData eData = (eDataConfigData.eData)m_edataConfig.m_eDataList.ElementAt(eDataIndex);
            m_edataConfig.m_eDataList.RemoveAt(eDataIndex);
            m_edataConfig.m_eDataList.Insert(eDataIndex, eData);
        }

        //---------------------------------------------------------------------
        private void EncTypeTxt_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stores the chosen encryption item's index in the selected entry; with no selection
            // nothing is written.
            int currentIndex = edataListBox.SelectedIndex;
            if (currentIndex > -1)
            {
                m_edataConfig.m_eDataList.ElementAt(currentIndex).encType = eDataEncTypeCbX.SelectedIndex;
            }
        }

        //---------------------------------------------------------------------
        private void dlvryModeTxt_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stores the chosen delivery item's index in the selected entry. When the combo is
            // reset to -1 after the last delete, the list has no selection, so nothing is written.
            int currentIndex = edataListBox.SelectedIndex;
            if (currentIndex > -1)
                m_edataConfig.m_eDataList.ElementAt(currentIndex).deliveryMode = eDataDlvyModeCbX.SelectedIndex;
        }

        //---------------------------------------------------------------------
        private void lbx_MenuStripItemState()
        {
            // All five context menu commands need a selected entry, so they are enabled or
            // disabled together.
            bool enable = true;
            if (edataListBox.SelectedIndex < 0)
                enable = false;
            RenameStripMenuItem.Enabled = enable;
            InsertStripMenuItem.Enabled = enable;
            DeleteStripMenuItem.Enabled = enable;
            moveUpToolStripMenuItem.Enabled = enable;
            moveDownToolStripMenuItem.Enabled = enable;
        }

        //---------------------------------------------------------------------
        private void RenameStripMenuItem_Click(object sender, EventArgs e)
        {
            // The rename dialog starts from the selected name, since edataListBox.Text is the
            // selected item's text.
            RenameEData reDfm = new RenameEData();
            reDfm.StartPosition = FormStartPosition.CenterScreen;
            string oldName = edataListBox.Text;
            reDfm.EDataName = oldName;
            if (reDfm.ShowDialog() == DialogResult.OK)
            {
                string eDataName = reDfm.EDataName.ToString();

                List<String> lList = edataListBox.Items.OfType<String>().ToList();

                // The clash check ignores case, but the entry's own name does not count. So alpha
                // can be renamed to Alpha, while renaming it to an existing Beta is refused.
                var foundItem = lList.Find(x => x.ToLower() == eDataName.ToLower());
                if (foundItem != null && oldName.ToUpper().CompareTo(eDataName.ToUpper()) != 0)
                {
                    MessageBox.Show("eData configuration with the same name already exists", "Radio Personality Manager", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                int selIndex = edataListBox.SelectedIndex;
                // Removing and inserting at the same index replaces the text while keeping the
                // list box and data list aligned. Removal drops the selection, so it is restored
                // at the end.
                edataListBox.Items.RemoveAt(selIndex);
                edataListBox.Items.Insert(selIndex, reDfm.EDataName);
                m_edataConfig.m_eDataList.ElementAt(selIndex).eDataConfigName = reDfm.EDataName.ToString();
                // Every system that pointed at the old name is switched to the new one, so
                // references follow the rename.
                ReplaceValue(m_sysEdataMap, oldName, reDfm.EDataName.ToString());
                edataListBox.SetSelected(selIndex, true);
            }

        }

        //---------------------------------------------------------------------
        void ReplaceValue<TKey, TValue>(IDictionary<TKey, TValue> dic, TValue oldValue, TValue newValue)
        {
            // Walks a snapshot of the dictionary so that writes into dic do not disturb the
            // enumeration. Only string values are handled: each key whose value equals oldValue
            // gets newValue. For example, {S1: A, S2: A, S3: B} with A replaced by C becomes {S1:
            // C, S2: C, S3: B}. For any other value type nothing changes, and oldValue must not be
            // null because its type is read.
            var copy = new Dictionary<TKey, TValue>();
            foreach (var item in dic)
                copy.Add(item.Key, item.Value);

            foreach (var pair in copy)
            {
                Type t = oldValue.GetType();
                string s = t.Name;
                switch (s)
                {
                    case "String":
                        string oldV = oldValue as string;
                        string curV = pair.Value as string;
                        // CompareTo is case-sensitive here, so a reference spelled alpha is not
                        // replaced when oldValue is Alpha.
                        if (oldV.CompareTo(curV) == 0)
                            dic[pair.Key] = newValue;
                        break;
                }
            }
        }

        //---------------------------------------------------------------------
        private void DeleteStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only the first system found that references the name triggers the question. On Yes,
            // ReplaceValue clears every reference to the name, not just that one.
            int selIndex = edataListBox.SelectedIndex;
            string eDataName = edataListBox.Items[selIndex].ToString();
            foreach (var pair in m_sysEdataMap)
            {
                if (!string.IsNullOrEmpty(eDataName) && eDataName.CompareTo(pair.Value) == 0)
                {
                    DialogResult dlgResult = MessageBox.Show(eDataName + " is referenced by a system. " + "Are you sure you want to delete?", "Radio Personality Manager", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlgResult == DialogResult.No)
                    {
                        return;
                    }
                    ReplaceValue(m_sysEdataMap, pair.Value, "");
                    // The loop must stop here because the dictionary it is walking has just been
                    // changed.
                    break;
                }
            }
            // The list item and the data entry at the same index are removed together to keep the
            // two aligned.
            edataListBox.Items.RemoveAt(selIndex);
            m_edataConfig.m_eDataList.RemoveAt(selIndex);

            if (edataListBox.Items.Count > 0)
            {
                // The selection stays at the same position, which now holds the next entry, or
                // moves back one when the last entry was removed; deleting index 2 of three
                // entries selects index 1.
                if (edataListBox.Items.Count > selIndex)
                    edataListBox.SetSelected(selIndex, true);
                else
                    edataListBox.SetSelected(selIndex - 1, true);
            }
            else
            {
                // With nothing left, m_del lets OK close despite the empty fields. The blank
                // screen keeps OK enabled, while Export is turned off.
                m_del = true;
                eDataDlvyModeCbX.SelectedIndex = -1;
                this.blankEDataConfigScreen(true);
                eDataExportButton.Enabled = false;
            }
        }

        //---------------------------------------------------------------------
        private void moveUpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Swaps the selected entry with the one above, first in the data list and then in the
            // list box, and keeps it selected. With [A, B, C] and B selected, the result is [B, A,
            // C] with B at index 0. The first entry is left as it is.
            if (edataListBox.SelectedIndex != 0)
            {
                int selIndex = edataListBox.SelectedIndex;
                eDataConfigData.eData tempObject = new eDataConfigData.eData();
                eDataConfigData.eData tempObject1 = new eDataConfigData.eData();
                try
                {
                    tempObject = (eDataConfigData.eData)m_edataConfig.m_eDataList.ElementAt(selIndex - 1);
                    tempObject1 = (eDataConfigData.eData)m_edataConfig.m_eDataList.ElementAt(selIndex);

                    m_edataConfig.m_eDataList.RemoveAt(selIndex - 1);
                    m_edataConfig.m_eDataList.Insert(selIndex - 1, tempObject1);
                    m_edataConfig.m_eDataList.RemoveAt(selIndex);
                    m_edataConfig.m_eDataList.Insert(selIndex, tempObject);
                }
                catch (ArgumentOutOfRangeException) {
                    MessageBox.Show("Exception: Argument out of range while Move Up in eData list", "Radio Personality Manager", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }

                // The list box is rebuilt from the two saved entries, so its names follow the data
                // list's new order.
                edataListBox.Items.RemoveAt(selIndex - 1);
                edataListBox.Items.Insert(selIndex - 1, tempObject1.eDataConfigName.ToString());
                edataListBox.Items.RemoveAt(selIndex);
                edataListBox.Items.Insert(selIndex, tempObject.eDataConfigName.ToString());

                edataListBox.SetSelected(selIndex - 1, true);
            }
        }

        //---------------------------------------------------------------------
        private void moveDownToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
            // Mirror of Move Up: the entry is swapped with the one below, so [A, B, C] with B
            // selected becomes [A, C, B] with B at index 2. The last entry is left as it is.
            if (edataListBox.SelectedIndex != edataListBox.Items.Count - 1)
            {
                int selIndex = edataListBox.SelectedIndex;
                eDataConfigData.eData tempObject = new eDataConfigData.eData();
                eDataConfigData.eData tempObject1 = new eDataConfigData.eData();
                try
                {
                    tempObject = (eDataConfigData.eData)m_edataConfig.m_eDataList.ElementAt(selIndex + 1);
                    tempObject1 = (eDataConfigData.eData)m_edataConfig.m_eDataList.ElementAt(selIndex);
                    
                    m_edataConfig.m_eDataList.RemoveAt(selIndex + 1);
                    m_edataConfig.m_eDataList.Insert(selIndex + 1, tempObject1);
                    m_edataConfig.m_eDataList.RemoveAt(selIndex);
                    m_edataConfig.m_eDataList.Insert(selIndex, tempObject);
                } catch (ArgumentOutOfRangeException) {
                    MessageBox.Show("Exception: Argument out of Range while Move down in eData List", "Radio Personality Manager", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }

                edataListBox.Items.RemoveAt(selIndex + 1);
                edataListBox.Items.Insert(selIndex + 1, tempObject1.eDataConfigName.ToString()); 
                edataListBox.Items.RemoveAt(selIndex);
                edataListBox.Items.Insert(selIndex, tempObject.eDataConfigName.ToString());

                edataListBox.SetSelected(selIndex + 1, true);
            }
        }

        //---------------------------------------------------------------------
        private void edataListBox_DoubleClick(object sender, EventArgs e)
        {
            // A double-click opens the context menu at the cursor without validating the fields
            // first.
            lbx_MenuStripItemState();
            eDataCntxMenuStrip.Show(Control.MousePosition);
        }

        //---------------------------------------------------------------------
        private void edataListBox_MouseDown(object sender, MouseEventArgs e)
        {
            // A right click turns on strict checking, so empty or below-minimum fields block the
            // menu; a left click runs only the lenient checks. Either way, a failure is ignored
            // when the list is empty.
            if (e.Button == MouseButtons.Right)
            {
                txtLeave = true;
            }
            if (!validateAll())
                if (m_edataConfig.m_eDataList.Count > 0)
                {
                    txtLeave = false;
                    return; 
                }
            txtLeave = false;
            if (e.Button == MouseButtons.Right && m_edataConfig.m_eDataList.Count > 0)
            {
                // Selects the item under the cursor so the menu acts on it. A click on empty
                // space, where IndexFromPoint gives -1, keeps the current selection.
                if (edataListBox.IndexFromPoint(e.Location) >= 0)
                    edataListBox.SetSelected(edataListBox.IndexFromPoint(e.Location), true);
                lbx_MenuStripItemState();
                eDataCntxMenuStrip.Show(Control.MousePosition);
            }
        }

        //---------------------------------------------------------------------
        private void updateIPAddress()
        {
            // Builds the gateway from the four octet boxes and stores it in the selected entry. It
            // does nothing without a selection or when any octet fails the check.
            int selIndex = edataListBox.SelectedIndex;

            // No data exist, so just exit
            if (selIndex == -1)
            {
                return;
            }

            //Validate the IP address field before updating
            bool isValidateSuccessful = validateIPAddr();
            if (isValidateSuccessful == false)
                return;

            strIPVal = tbx_ipAddr1.Text.Trim();
            strIPVal += ".";
            strIPVal += tbx_ipAddr2.Text.Trim();
            strIPVal += ".";
            strIPVal += tbx_ipAddr3.Text.Trim();
            strIPVal += ".";
            strIPVal += tbx_ipAddr4.Text.Trim();
            if (!string.IsNullOrEmpty(strIPVal.ToString()))
            {
                IPAddress ipaddress;
                // A valid address is stored in its parsed form. Text that does not parse, such as
                // 10..0.99 when a box is empty, is stored as DEFAULT_IP_ADDR.
                IPAddress.TryParse(strIPVal.ToString().Trim(), out ipaddress);
                if (ipaddress != null)
                {
                    m_edataConfig.m_eDataList.ElementAt(selIndex).gatewayVal = ipaddress.ToString();
                }
                else
                {
                    m_edataConfig.m_eDataList.ElementAt(selIndex).gatewayVal = DEFAULT_IP_ADDR;
                }
                 
            }
        }

        //---------------------------------------------------------------------
        private void eData_KeyDown(object sender, KeyEventArgs e)
        {
            // Runs for each numeric box. txtLeave is on during the handler, so Enter strictly
            // validates the box before OK is tried.
            txtLeave = true;
            if (e.KeyCode == Keys.Return)
            {
                // If the box fails, OK is not attempted; the range message has already been shown.
                if (checkControlData(sender, e))
                    return;
                btnOK_Click(sender, EventArgs.Empty);
            }
            else if (e.KeyCode == Keys.Escape)
            {
                btnCancel_Click(sender, EventArgs.Empty);
            }
            else if (e.KeyCode == Keys.ShiftKey ||
                        ((e.KeyData & Keys.Shift) == Keys.Shift))
            {
                // Any key pressed with Shift is suppressed, which stops shifted number keys from
                // typing symbols.
                e.SuppressKeyPress = true;
            }
            else if (e.KeyCode == Keys.ControlKey ||
                         ((e.KeyData & Keys.Control) == Keys.Control))
            {
                //do nothing
            }
            else if (((int)e.KeyCode >= 48 && (int)e.KeyCode <= 57) ||
                    ((int)e.KeyCode >= 96 && (int)e.KeyCode <= 105) ||
                    e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete ||
                    e.KeyCode == Keys.Left || e.KeyCode == Keys.Right)
            {
                //do nothing
            }
            else
            {
                // Codes 48 to 57 are the top-row digit keys and 96 to 105 the numeric keypad
                // digits. These keys, plus Backspace, Delete and the left and right arrows, pass,
                // and every other key is swallowed. Ctrl combinations also pass, so pasted text is
                // caught by the digit test in checkControlData.
                e.SuppressKeyPress = true;
            }
            // txtLeave is reset so that later TextChanged checks are lenient again.
            txtLeave = false;
        }

        //---------------------------------------------------------------------
        private bool validateAll()
        {
            // Checks MNP, key number, UDP port and then the four octets, stopping at the first
            // failure with focus on that box. How strict each check is depends on txtLeave at the
            // time of the call.
            if (checkControlData(eDataMNPTxtBox, null))
            {
                eDataMNPTxtBox.Focus();
                return false;
            }
            if (checkControlData(edataSLNTxtBox, null))
            {
                edataSLNTxtBox.Focus();
                return false;
            }
            if (checkControlData(eDataUDPTxtBox, null))
            {
                eDataUDPTxtBox.Focus();
                return false;
            }
            if (!validateIPAddr())
                return false;

            return true;
        }

        //---------------------------------------------------------------------
        private bool validateIPAddr()
        {
            // The || stops at the first bad octet, and focus then goes to the first octet box.
            if (checkControlData(tbx_ipAddr1, null) ||
                checkControlData(tbx_ipAddr2, null) ||
                checkControlData(tbx_ipAddr3, null) ||
                checkControlData(tbx_ipAddr4, null))
            {
                tbx_ipAddr1.Focus();
                return false;
            }
            return true;
        }

        //---------------------------------------------------------------------
        private void eDataTxtBox_TextLeave(object sender, System.EventArgs e)
        {
            // When the Cancel button already has focus as the box is left, the dialog closes at
            // once instead of reporting a bad value.
            if (eDataCancelButton.Focused)
            {
                DialogResult = DialogResult.Cancel; 
                Close();
                return;
            }
            txtLeave = true;
            TextBox txtBox = (TextBox)sender;
            // The check is strict here, so leaving a box empty, or leaving MNP at 0, shows the
            // range message and returns focus to the box.
            if (checkControlData(sender, e))
            {
                txtBox.Focus();
                return;
            }
            txtLeave = false;
        }

        //---------------------------------------------------------------------
        private void eDataTxtBox_TextChanged(object sender, System.EventArgs e)
        {
            //Validate the text field
            TextBox txtBox = (TextBox)sender;
            // The control Name picks which entry field receives the value; the same names are
            // matched in checkControlData.
            string objectName = ((TextBox)sender).Name;
            // Checked on every edit, usually leniently: a non-digit or a value above the maximum
            // fails at once. Typing 65536 in the UDP box fails on the last digit, and the entry
            // keeps the last value that passed, 6553. An empty box passes and is stored as 0.
            if (checkControlData(sender, e))
            {
                txtBox.Focus();
                return;
            }

            int selIndex = edataListBox.SelectedIndex;

            // No data exist, so just exit
            if (selIndex < 0)
            {
                return;
            }

            int retVal = 0;
            if (int.TryParse(txtBox.Text.ToString(), out retVal) == false)
            {
                retVal = 0;
            }

            switch (objectName)
            {
                case "eDataMNPTxtBox":
                    m_edataConfig.m_eDataList.ElementAt(selIndex).mnpVal = (int)retVal;
                    break;
                case "eDataUDPTxtBox":
                    m_edataConfig.m_eDataList.ElementAt(selIndex).udpVal = (int)retVal;
                    break;
                case "edataSLNTxtBox":
                    m_edataConfig.m_eDataList.ElementAt(selIndex).slnVal = (int)retVal;
                    break;
                case "tbx_ipAddr1":
                case "tbx_ipAddr2":
                case "tbx_ipAddr3":
                case "tbx_ipAddr4":
                    // The octet boxes rebuild the whole gateway instead of storing a single
                    // number.
                    this.updateIPAddress();
                    break;
                default:
                    break;
            }            
        }
        //---------------------------------------------------------------------
        private bool checkControlData(Object sender, System.EventArgs e)
        {
            // Returns true when the box's text is invalid, after showing the range message,
            // setting notValid and focusing the box; returning false clears notValid.
            if (sender == null)
                return true;

            TextBox txtBox = (TextBox)sender;
            string objectName = ((TextBox)sender).Name;
            int isValidInt = 0; 
            int maxVal = 0;
            int minVal = 0;
            string fieldName = "";
            // The range comes from the control Name. minVal stays 0 except for MNP, which needs at
            // least 1.
            switch (objectName)
            {
                case "eDataMNPTxtBox":
                    fieldName = "MNP";
                    maxVal = MNP_MAX;
                    minVal = 1;
                    break;
                case "eDataUDPTxtBox":
                    fieldName = "UDP Port";
                    maxVal = UDP_MAX;
                    break;
                case "edataSLNTxtBox":
                    fieldName = "eData Key Num";
                    maxVal = SLN_MAX;
                    break;
                case "tbx_ipAddr1":
                case "tbx_ipAddr2":
                case "tbx_ipAddr3":
                case "tbx_ipAddr4":
                    fieldName = "IP Address";
                    maxVal = IP_ADDR_MAX;
                    break;
                default:
                    break;
            }
            // There are three tests: any character other than 0 to 9 fails, and a number above
            // maxVal fails. Only while txtLeave is set, a number below minVal or an empty box also
            // fails, so MNP 0 passes while typing but fails when the box is left.
            if (Regex.IsMatch(txtBox.Text.ToString(), "[^0-9]") || ((int.TryParse(txtBox.Text.ToString(), out isValidInt)) && (isValidInt > maxVal)) ||
                (txtLeave && int.TryParse(txtBox.Text.ToString(), out isValidInt) && ((isValidInt < minVal) || (isValidInt > maxVal)) || ((txtLeave) && txtBox.Text.ToString() == "")))
            {
                // The message always states the field's full range, for example that UDP Port must
                // be from 0 to 65535.
                MessageBox.Show(fieldName + " value is out of range. Value must be from " + minVal + " to " + maxVal, "Radio Personality Manager", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                notValid = true;
                txtBox.Focus();
                return true;
            }
            else
            {
                notValid = false;
                return false;
            }
        }

        //---------------------------------------------------------------------
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Escape anywhere in the form cancels and closes the dialog; the key is still passed
            // on to the base handler.
            if (keyData == (Keys.Escape))
            {
                this.btnCancel_Click(null, System.EventArgs.Empty);
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        //---------------------------------------------------------------------
        private void edataList_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter on the list accepts the dialog through btnOK_Click, or cancels when there are
            // no entries.
            if (e.KeyData == (Keys.Return))
            {
                if(m_edataConfig.m_eDataList.Count > 0)
                    this.btnOK_Click(sender, e);
                else
                    this.btnCancel_Click(sender, e);
            }
        }

        //---------------------------------------------------------------------
        private void eDataImport_Click(object sender, EventArgs e)
        {
            // Reads an .edt file through eDataConfigData.Serializer and merges its entries into
            // the list. A null result from DeSerializeObject is reported as an invalid file.
            OpenFileDialog importDialog = new OpenFileDialog();
            // Set filter for file extension and default file extension
            importDialog.InitialDirectory = CommonUtils.GetDefaultGlobalSetDirectory(); 
            importDialog.Filter = "edt files (*.edt)|*.edt";
            List<eDataConfigData.eData> eDataList = new List<eDataConfigData.eData>();
            // Display OpenFileDialog by calling ShowDialog method
            DialogResult result = importDialog.ShowDialog();

            // Test result.
            if (result == DialogResult.OK)
            {
                string fileName = importDialog.FileName;
                eDataConfigData.ObjectToSerialize objectToSerialize = null;
                // read the file and create the eData object 
                eDataConfigData.Serializer serializer = new eDataConfigData.Serializer();
                objectToSerialize = (eDataConfigData.ObjectToSerialize)serializer.DeSerializeObject(fileName);
                bool promptOnce = true;
                bool overWrite = false;
                if (objectToSerialize != null)
                {
                    List<eDataConfigData.eData> databaseList = objectToSerialize.EDATAS;

                    for (int j = 0; j < databaseList.Count; j++)
                    {
                        bool foundFlag = false;
                        int index = -1;
                        for (int i = 0; i < m_edataConfig.m_eDataList.Count; i++)
                        {
                            // Names are matched exactly, with case, unlike the case-insensitive
                            // checks in New and Rename.
                            if (databaseList.ElementAt(j).eDataConfigName.ToString().Equals(m_edataConfig.m_eDataList.ElementAt(i).eDataConfigName.ToString()))
                            {
                                foundFlag = true;
                                index = i;
                                break;
                            }
                        }
                        // The cap is checked before each imported entry, overwrite or not. The
                        // first time the list already holds MAX_EDATA_CONFIGS entries, the rest of
                        // the file is dropped.
                        if (m_edataConfig.m_eDataList.Count < MAX_EDATA_CONFIGS)
                        {
                            if (foundFlag)
                            {
                                // Prompt only once
                                if (promptOnce)
                                {
                                    // The first duplicate asks once, and that answer applies to
                                    // every later duplicate in the same file; with No, duplicates
                                    // are skipped.
                                    promptOnce = false;
                                    DialogResult dResult = MessageBox.Show("One or more eData configurations already exist in this file.  Would you like to overwrite those existing configurations?", "Radio Personality Manager", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                                    if (dResult == DialogResult.Yes)
                                    {
                                        overWrite = true;
                                    }
                                }
                            }
                            if (!foundFlag)
                            {
                                edataListBox.Items.Add(databaseList.ElementAt(j).eDataConfigName.ToString());
                                m_edataConfig.m_eDataList.Add(databaseList.ElementAt(j));
                                // m_eDataSel follows the last entry added, so that entry is
                                // selected when the import ends.
                                m_eDataSel = databaseList.ElementAt(j).eDataConfigName.ToString();
                            }
                            else if (overWrite)
                            {
                                // An overwritten entry is removed and the imported one appended,
                                // so it moves to the end: with [A, B, C] and a file holding [B,
                                // D], Yes gives [A, C, B, D].
                                eDataConfigData.eData existEdata = m_edataConfig.m_eDataList.ElementAt(index);
                                edataListBox.Items.Remove(existEdata.eDataConfigName.ToString());
                                m_edataConfig.m_eDataList.Remove(existEdata);
                                edataListBox.Items.Add(databaseList.ElementAt(j).eDataConfigName.ToString());
                                m_edataConfig.m_eDataList.Add(databaseList.ElementAt(j));
                                m_eDataSel = databaseList.ElementAt(j).eDataConfigName.ToString();
                            }
                        }
                        else
                        {
                            MessageBox.Show("Number of eData configurations exceed the maximum allowable limit", "Radio Personality Manager", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            break;
                        }
                    }
                    // Controls are enabled here because an import into an empty list would
                    // otherwise leave them disabled from the blank screen.
                    if (m_edataConfig.m_eDataList.Count != 0 && !string.IsNullOrEmpty(m_eDataSel) && edataListBox.Items.Contains(m_eDataSel))
                    {
                        edataListBox.SelectedItem = m_eDataSel;
                        this.EnableAllControls(true, false);
                    }
                    else if (edataListBox.Items.Count > 0)
                    {
                        edataListBox.SelectedIndex = 0;
                    }
                }                    
                else
                    MessageBox.Show("The file you are trying to import is invalid or has been corrupted.", "Radio Personality Manager", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        //---------------------------------------------------------------------
        private void eDataExport_Click(object sender, EventArgs e)
        {
            // Writes the whole current list, including edits made in this dialog, to the chosen
            // .edt file through the same Serializer that Import reads with.
            SaveFileDialog exportDialog = new SaveFileDialog();
            // Set filter for file extension and default file extension
            exportDialog.InitialDirectory = CommonUtils.GetDefaultGlobalSetDirectory(); 
            exportDialog.Filter = "edt files (*.edt)|*.edt";
           
            // Display SaveFileDialog by calling ShowDialog method
            DialogResult result = exportDialog.ShowDialog();

            // Test result.
            if (result == DialogResult.OK)
            {
                string fileName = exportDialog.FileName;
                // create the eData object for serialization
                eDataConfigData.ObjectToSerialize objectToSerialize = new eDataConfigData.ObjectToSerialize();
                // store the eData list in the serializable object              
                objectToSerialize.EDATAS = m_edataConfig.m_eDataList;
                // write the eData object to file 
                eDataConfigData.Serializer serializer = new eDataConfigData.Serializer();
                serializer.SerializeObject(fileName, objectToSerialize);                
            }
        }
    }
}
