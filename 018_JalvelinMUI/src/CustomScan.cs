using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using Jalvelin.MDO;
using Jalvelin.TORLELIN;
using System.Xml.Serialization;

namespace Jalvelin.MUI
{
    public partial class CustomScan : Form
    {
        /**
        * To store maximum channel group count for normal portable channels in text boxes 
        */
        private int maxChannelGroupCount = MAX_NUM_CHANNELS_OLD;

        /**
         * To identify whether set Program mode is P1
         */
        private const int P1_PROGRAM_MODE_SELECTED = 2;

        /**
        * To store scan number for P1 for unity platforms
        */
        private int unityPP1ScanNumber = MAX_NUM_CHANNELS;

        /**
        * To store scan number for P2 for unity platforms
        */
        private int unityPP2ScanNumber = MAX_NUM_CHANNELS + 1;

        /**
        * To store scan number for P1 for omap platforms
        */
        private int omapP1ScanNumber = MAX_NUM_CHANNELS_OLD;

        /**
        * To store scan number for P2 for omap platforms
        */
        private int omapP2ScanNumber = MAX_NUM_CHANNELS_OLD + 1;

        /**
        * To store the Custom Scan Data 
        */
        private CustomScanData m_originalCustomScanData = new CustomScanData();

        /**
        * To store the Custom Scan Data 
        */
        private CustomScanData m_customScanData = new CustomScanData();

        /**
        * To store the scan data 
        */
        private CustomScanData.ListData m_scanData = new CustomScanData.ListData();

        /**
        * To store the System and channel group data 
        */
        private CustomScanData.SystemChannelGroupData m_systemChannelGroupData = new CustomScanData.SystemChannelGroupData();

        /**
        * To store the system and channelgroup data for configured systems in custom scan 
        */
        private Dictionary<string, List<string>> m_systemChanGrpInfo = new Dictionary<string, List<string>>();

        /**
        * To store the list of names to index custom scan list 
        */
        private Dictionary<string, string> m_sysCustScanListMap = new Dictionary<string, string>();

        /**
        * To store the Trunked Network system information for configured systems in custom scan 
        */
        private Dictionary<string, Network> m_trunkedSystemInfo = new Dictionary<string, Network>();

        /**
        * To store the list of names to index custom scan list 
        */
        private Dictionary<string, Dictionary<string, List<string>>> m_csListSysChanGrpInfo = new Dictionary<string, Dictionary<string, List<string>>>();

        /**
        * To store max channel group count in a scan list
        */
        private const int MAX_NUM_CHANNELS = 100;

        /**
        * To store max channel group count in a scan list
        */
        private const int MAX_OMAP_NUM_CHANNELS = 50;

        /// <summary>
        /// To store max number of channels allowed for non-unity portables.
        /// </summary>
        private const int MAX_NUM_CHANNELS_OLD = 50;

        /**
        * To store max scan list count for a radio
        */
        private const int MAX_NUM_SCANS = 10;

        /**
        * To store the initial index
        */
        private const int INITIAL_INDEX = 0;

        /**
        * To store the form loading condition
        */
        private bool bFormLoading = true;

        /**
         * To enable and disble combboxes on change event of listbox  "lbxChannelNumber"
         */
        private bool setflag;

        /// <summary>
        /// To identify whether portable is unity or not.
        /// </summary>
        private bool m_isUnityP = false;

        /// <summary>
        /// Set from isRadio01 in the constructor. EnableCustomScanListControls and
        /// blankScreenCustomScanData use it to choose which radio-wide controls are active: when
        /// set, the enable box, default-list combo and its label are switched on and both
        /// backward-compatibility boxes are switched off.
        /// </summary>
        private bool m_radio01 = false;

        /// <summary>
        /// Set by CustomScan_FormClosing. Each LostFocus handler checks it first, so focus leaving
        /// a half-filled combo while the dialog closes raises no "Please select Channel" prompt.
        /// </summary>
        private bool bFormClosing =  false;

        /// <summary>
        /// Set by lbxChannelNumber_SelectedIndexChanged just before it selects a stored channel in
        /// cbxchannel, so cbxchannel_SelectedIndexChanged skips the limit warning for a pair that
        /// is only being shown. cbxchannel_SelectedIndexChanged clears it again at its end.
        /// </summary>
        private bool isListViewing = false;

        /**
        * Form constructor. This initializes all the forms controls.
        * @param void.
        * @return void.
        */
        public CustomScan(Jalvelin.MDO.CustomScanData csData,
                          Dictionary<string, List<string>> systemChanGrpInfo,
                          Dictionary<string, string> sysCustScanList, Dictionary<string, Network> trunkedSystemInfo,
                          bool isUnityP,
                          bool isRadio01)
        {
            // Must run first: the lines below fill lbxChannelNumber and set HelpNamespace on
            // controls that InitializeComponent creates.
            InitializeComponent();

            // Assign the custom scan data received to the form's custom scan data member
            m_originalCustomScanData = csData;
            // The dialog edits a copy, so the caller's object stays as it was unless OK commits
            // the copy. Data returns csData until then.
            m_customScanData = CopyCustomScanData(csData);
            // The caller's dictionary is stored by reference. Its keys are the system names
            // offered in cbxsystem and the P1/P2 reset combos, and its values give the channel
            // groups offered in cbxchannel for each system.
            m_systemChanGrpInfo = systemChanGrpInfo;

            // The row limit is 100 on unity portables and 50 otherwise; it sets how many rows
            // lbxChannelNumber shows and the distinct-pair limit in
            // VerifyMaxChannelGroupLimitInScanList.
            if (isUnityP)
            {
                maxChannelGroupCount = MAX_NUM_CHANNELS;
            }
            else
            {
                maxChannelGroupCount = MAX_NUM_CHANNELS_OLD;
            }

            //Populate channel list box
            for (int numrow = 1; numrow <= maxChannelGroupCount; numrow++)
            {
                // "{0,2:G}" right-aligns the row number in a field two characters wide, so 5
                // becomes " 5" and 42 stays "42"; UpdateChannelNumberList uses the same format so
                // the rows line up.
                string strnumrow = String.Format("{0,2:G}", numrow);
                lbxChannelNumber.Items.Add(strnumrow);
            }

            // The entries go into the form's own dictionary. Rename edits this copy through
            // ReplaceValue, and callers read it back through SysCustScanListMap.
            foreach (KeyValuePair<string, string> kvp in sysCustScanList)
            {
                m_sysCustScanListMap.Add(kvp.Key, kvp.Value);
            }

            // Keys are system names; a system present here counts as trunked for the network
            // checks and for locking lists in IsReferredScanSystemUneditable.
            foreach (KeyValuePair<string, Network> kvp in trunkedSystemInfo)
            {
                m_trunkedSystemInfo.Add(kvp.Key, kvp.Value);
            }

            m_isUnityP = isUnityP;
            m_radio01 = isRadio01;

            AppDomain appDomain = AppDomain.CurrentDomain;

            // The compiled help file is looked for next to the application; the help keywords set
            // on each control in InitializeComponent name topics inside it.
            string helpFilePath = appDomain.BaseDirectory
            + @"radpersmgr.chm";

            hlpPrvdrcustomscan.HelpNamespace = helpFilePath;
        }

        /// <summary>
        /// The copy of csData that the dialog edits: its lists with their channels and priority
        /// channels, and the options.
        /// </summary>
        private static CustomScanData CopyCustomScanData(CustomScanData csData)
        {
            // Each ListData is rebuilt rather than shared, so edits to the copy's lists, such as
            // renaming or reordering pairs, leave csData's lists as they were.
            CustomScanData copy = new CustomScanData();
            foreach (CustomScanData.ListData list in csData.m_scanList)
            {
                CustomScanData.ListData listCopy = new CustomScanData.ListData();
                listCopy.ListName = list.ListName;
                listCopy.p1SystemName = list.p1SystemName;
                listCopy.p1channelGroupName = list.p1channelGroupName;
                listCopy.p2SystemName = list.p2SystemName;
                listCopy.p2channelGroupName = list.p2channelGroupName;
                // SystemChannelGroupData is a value type (PrepareSearchData declares one without
                // new and fills its fields), so AddRange copies each pair by value.
                listCopy.m_systemGroupIndexList.AddRange(list.m_systemGroupIndexList);
                copy.m_scanList.Add(listCopy);
            }
            // The radio-wide options are copied as well, so toggling a checkbox and then pressing
            // Cancel leaves csData's flags unchanged.
            copy.activateCustomScan = csData.activateCustomScan;
            copy.disableCustomScanBackward = csData.disableCustomScanBackward;
            copy.activeCustomScanlist = csData.activeCustomScanlist;
            copy.disableTrunkedGroups = csData.disableTrunkedGroups;
            copy.p1Programming = csData.p1Programming;
            return copy;
        }


        /**
         * This method returns custom scan data to the form
         * @param void.
         * @returns CustomScanData
         */
        public CustomScanData Data
        {
            get
            {
                // The csData passed to the constructor, or the edited copy once OK has committed it.
                return m_originalCustomScanData;
            }
        }

        /// <summary>
        /// Returns the system scan list map.
        /// </summary>
        public Dictionary<string, string> SysCustScanListMap
        {
            get
            {
                // Returns the form's dictionary of system name to scan-list name. Rename writes
                // into it at the time of the rename through ReplaceValue, not at OK.
                return m_sysCustScanListMap;
            }
        }


        /**
       * This methods will request the form to show active window
       * @param object senderobject.
       * @param EventArgs arguments.
       * @return void.
       */
        private void CustomScan_Load(object sender, EventArgs e)
        {
            // The process's main window becomes the owner so that CenterToParent places the dialog
            // over it.
            Process process = Process.GetCurrentProcess();
            Form form = (Form)Form.FromHandle(process.MainWindowHandle);
            this.Owner = form;
            this.CenterToParent(); //centers the dialog on the main MUI form
            //if first time, if all scan buttons (not including default scan button) are not enabled
                //then disable all other components
            if (m_customScanData.m_scanList.Count == 0)
            {
                // With no lists there is nothing to edit, so the list boxes, option groups and
                // Tabular View start disabled.
                blankScreenCustomScanData();
            }

            chbxDisableCustomScan.Checked = m_customScanData.disableCustomScanBackward;

            // The enable box is switched on only when backward compatibility is off and at least
            // one list exists; otherwise it keeps the state set by blankScreenCustomScanData or
            // the designer.
            if (!m_customScanData.disableCustomScanBackward && m_customScanData.m_scanList.Count != 0)
            {
                chkbxEnableCustomScanning.Enabled = true;
                chkbxEnableCustomScanning.Checked = m_customScanData.activateCustomScan;
            }

            chbxDisableTrunkedGroups.Checked = m_customScanData.disableTrunkedGroups;

            // When the stored programming mode equals P1_PROGRAM_MODE_SELECTED, the Priority 1
            // group and all its controls are disabled, so P1 cannot be changed in this dialog.
            if (m_customScanData.p1Programming == P1_PROGRAM_MODE_SELECTED)
            {
                lblsystemp1.Enabled = false;
                lblchannelp1.Enabled = false;
                cbxsystemp1.Enabled = false;
                cbxchannelp1.Enabled = false;
                grbxpriority1.Enabled = false;
            }

            // The leading empty entry stands for "no default list". Every later entry matches a
            // scan list one position earlier, so list index i is combo index i + 1; delete and
            // rename rely on this offset.
            cbxActivateCustomScan.Items.Add(String.Empty);

            for (int rows = 0; rows < m_customScanData.m_scanList.Count; rows++)
            {
                lbxScanListNames.Items.Add(m_customScanData.m_scanList.ElementAt(rows).ListName.ToString());
                cbxActivateCustomScan.Items.Add(m_customScanData.m_scanList.ElementAt(rows).ListName.ToString());
            }

            if (m_customScanData.m_scanList.Count != 0)
            {
               // IndexOf returns -1 when the stored default name is empty or no longer matches a
               // list, and the combo is then left with no selection.
               int num = cbxActivateCustomScan.Items.IndexOf(m_customScanData.activeCustomScanlist);
               if (num != -1)
               {
                   cbxActivateCustomScan.SelectedIndex = num;
               }
               // Selecting the first list raises lbxScanListNames_SelectedIndexChanged while
               // bFormLoading is still true, so the limit warnings in the channel handlers stay
               // silent while stored data is loaded.
               lbxScanListNames.SetSelected(0, true);
            }            
            else
            {
                // The rows are rebuilt with bare numbers because no list exists whose pairs could
                // be shown.
                lbxChannelNumber.Items.Clear();
                for (int numrow = 1; numrow <= maxChannelGroupCount; numrow++)
                {
                    string strnumrow = String.Format("{0,2:G}", numrow);
                    lbxChannelNumber.Items.Add(strnumrow);
                }

                blankScreenCustomScanData();
            }
            
            // From here on the channel handlers report limit breaks, because every change now
            // comes from the user.
            bFormLoading = false;
        }

        /**
         * This method handles the SelectedIndexChanged event for scan name and populates the Form with the custom scan data
         * @param object source, EventArgs arguments
         * @return void.
         */
        private void lbxScanListNames_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Always opens the list at its first row; populate_form returns at once when no list
            // is selected (index -1).
            populate_form(lbxScanListNames.SelectedIndex, 0);

            EnableCustomScanListControls(true);

            // Unlocking first and locking afterwards means a locked list overrides the enabled
            // state set by the line before.
            if (IsReferredScanSystemUneditable())
            {
                EnableCustomScanListControls(false);
            }
        }


        /// <summary>
        /// Checks if the Custom Scan list is being referred by a system that is imported from TORLELIN
        /// and user doesn't have privileges to edit the system. 
        /// </summary>
        /// <returns></returns>
        private bool IsReferredScanSystemUneditable()
        {
            // m_sysCustScanListMap maps a system name to the name of the scan list it refers to.
            // The selected list is locked when a trunked system refers to it and
            // TorlelinClientComponent either does not know that WACN/System ID pair or grants only
            // read-only privileges on it. Systems that are not trunked never lock a list.
            bool retVal = false;
            // Values are scan-list names; a system with an empty value refers to no list and is
            // skipped.
            foreach (KeyValuePair<string, string> kvp in m_sysCustScanListMap)
            {
                // lbxScanListNames.Text is the text of the selected list, so the check concerns
                // the current selection only.
                if (kvp.Value != string.Empty && kvp.Value == this.lbxScanListNames.Text)
                {
                    foreach (KeyValuePair<string, Network> pair in m_trunkedSystemInfo)
                    {
                        if (pair.Key == kvp.Key)
                        {
                            Network network = pair.Value;
                            // WacnID and SystemID are hexadecimal strings, so "1A" parses to 26. A
                            // string that is not hex throws FormatException, and a System ID
                            // longer than four hex digits throws OverflowException; neither is
                            // caught here.
                            ulong wacnId = Convert.ToUInt64(network.WacnID, 16);
                            ushort sysId = Convert.ToUInt16(network.SystemID, 16);

                            Jalvelin.TORLELIN.TorlelinClientComponent torlelinClientComp = Jalvelin.TORLELIN.TorlelinClientComponent.Instance;
                            // A system unknown to the client component counts as locked, as does
                            // one with read-only privileges.
                            if (false == torlelinClientComp.IsWACNSystemIDExist(wacnId, sysId)
                                || torlelinClientComp.IsWACNSystemIDHavingReadOnlyPrivileges(wacnId, sysId))
                            {
                                retVal = true;
                                break;
                            }
                        }
                    }

                    // One locking system is enough, so the outer loop stops as soon as the inner
                    // loop finds one.
                    if (retVal)
                    {
                        break;
                    }
                }
            }
            
            return retVal;
        }



        /// <summary>
        /// Enables or disables the controls that belong to edit custom scan list fields.
        /// </summary>
        /// <param name="bEnable"></param>
        private void EnableCustomScanListControls(bool bEnable)
        {
            //Edit Custom scan real estate.
            grbxscanlistoption.Enabled = bEnable;
            // These controls edit the selected list's contents and follow bEnable on every
            // platform.
            grbxchannelsettings.Enabled = bEnable;
            lblchannelnumber.Enabled = bEnable;
            lbxChannelNumber.Enabled = bEnable;

            //Radio wise scanning fields.
            if (m_isUnityP && !m_radio01)
            {
                // bTemp is true only while backward compatibility is unchecked; the enable box,
                // default combo and label then follow bEnable, and otherwise they stay off.
                bool bTemp = false;
                //if backward compatibility is checked then custom scan will be disabled.
                if (!chbxDisableCustomScan.Checked)
                {
                    bTemp = true;
                }
                chkbxEnableCustomScanning.Enabled = bTemp == true ? (bEnable)  : false;
                cbxActivateCustomScan.Enabled = bTemp == true ? (bEnable)  :   false;
                lbDefaultScanList.Enabled = bTemp == true ? (bEnable)  :   false;

                // The two compatibility boxes and their group follow bEnable directly, so a locked
                // list also freezes the radio-wide options.
                chbxDisableCustomScan.Enabled = bEnable;
                chbxDisableTrunkedGroups.Enabled = bEnable;
                grpRadioWise.Enabled = bEnable;
            }
            else
            {
                if (m_radio01)
                {
                    // On this platform the enable box and default combo are switched on directly,
                    // but a disabled grpRadioWise still greys them out, since WinForms disables
                    // the children of a disabled container.
                    chkbxEnableCustomScanning.Enabled = true;
                    cbxActivateCustomScan.Enabled = true;
                    lbDefaultScanList.Enabled = true;

                    chbxDisableCustomScan.Enabled = false;
                    chbxDisableTrunkedGroups.Enabled = false;
                    grpRadioWise.Enabled = bEnable;
                }
                else
                {
                    // Other non-unity platforms have no radio-wide custom scan options, so the
                    // whole group stays off whatever bEnable is.
                    chkbxEnableCustomScanning.Enabled = false;
                    cbxActivateCustomScan.Enabled = false;
                    chbxDisableCustomScan.Enabled = false;
                    chbxDisableTrunkedGroups.Enabled = false;
                    grpRadioWise.Enabled = false;
                    lbDefaultScanList.Enabled = false;
                }
            }

            // Tabular View follows the lock too, so a locked list cannot be opened there.
            btntabularview.Enabled = bEnable;
        }

        /**
         * This method populates the Form with custom scan data
         * @param int scannameindex, int channelnumberindex
         * @return void.
         */
        private void populate_form(int scannameindex, int channelnumberindex)
        {
            // The index is -1 while the list box has no selection, for example just after an item
            // is removed from it.
            if (scannameindex == -1)
            {
                return;
            }
            int count = m_customScanData.m_scanList.Count;
            if (count == 0)
            {
                return;
            }

            // With MAX_NUM_SCANS (10) lists or more, New List is disabled; it comes back once a
            // selection is made with fewer lists.
            if (count >= MAX_NUM_SCANS)
            {
                btnnewlist.Enabled = false;
            }
            else
            {
                btnnewlist.Enabled = true;
            }

            CustomScanData.ListData m_scanData = new CustomScanData.ListData();
            try
            {
                m_scanData = m_customScanData.m_scanList.ElementAt(scannameindex);
            }
            catch (ArgumentOutOfRangeException)
            {
                MessageBox.Show("Exception: While populating Custom Scan data to Custom Scan Options form");
            }

            // Rebuilds the rows, the per-list channel map and the P1/P2 combos for the list at
            // this index.
            UpdateChannelNumberList(scannameindex);
            // Selecting a row raises lbxChannelNumber_SelectedIndexChanged, which loads that row's
            // system and channel into the settings combos.
            lbxChannelNumber.SetSelected(channelnumberindex, true);
        }

        /**
         * This method handles the SelectedIndexChanged event for channel number and populates the Form with the selected channel data
         * @param object source, EventArgs arguments
         * @return void.
         */
        private void lbxChannelNumber_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combos are emptied first so that a row with no stored pair shows blank fields.
            cbxsystem.Items.Clear();
            cbxchannel.Items.Clear();
            cbxsystem.ResetText();
            cbxchannel.ResetText();

            CustomScanData.ListData m_scanData = new CustomScanData.ListData();
            try
            {
                m_scanData = m_customScanData.m_scanList.ElementAt(lbxScanListNames.SelectedIndex);
            }
            catch (ArgumentOutOfRangeException)
            {
                MessageBox.Show("Exception: While loading Custom Scan Data for selected Scan");
            }

            // Every configured system is offered, not just those already in the list.
            foreach (string syskey in m_systemChanGrpInfo.Keys)
            {
                cbxsystem.Items.Add(syskey);
            }

            CustomScanData.SystemChannelGroupData data = new CustomScanData.SystemChannelGroupData();

            // A list with no pairs leaves both combos blank; every row past the stored count is
            // blank too, through the catch below. With 3 stored pairs, row 5 throws
            // ArgumentOutOfRangeException and shows empty fields.
            if (m_scanData.m_systemGroupIndexList.Count != 0)
            {
                try
                {
                    data = m_scanData.m_systemGroupIndexList.ElementAt(lbxChannelNumber.SelectedIndex);
                }
                catch (ArgumentOutOfRangeException)
                {
                    data.systemName = "";
                    data.channelGroupName = "";
                }

                if (data.systemName != "")
                {
                    int system_number = cbxsystem.Items.IndexOf(data.systemName);
                    // Selecting the system raises cbxsystem_SelectedIndexChanged, which fills
                    // cbxchannel with that system's groups; the channel lookup below depends on
                    // that order. cbxchannel has no selection at this point, so that handler does
                    // not overwrite the stored pair. A system that is no longer configured gives
                    // -1, which leaves cbxsystem empty.
                    cbxsystem.SelectedIndex = system_number;

                }
                if (data.channelGroupName != "")
                {
                    // Marks the channel selection that follows as showing a stored pair, so the
                    // limit warning is skipped.
                    isListViewing = true;
                    int channel_number = cbxchannel.Items.IndexOf(data.channelGroupName);
                    if (channel_number >= 0)
                    {
                        // This selection raises cbxchannel_SelectedIndexChanged, which writes the
                        // same pair back at this row and may redraw the row texts.
                        cbxchannel.SelectedIndex = channel_number;
                    }
                    else
                    {
                        //We don't have the system data available 
                        //to fill in the channel combobox. So reset it.
                        data.channelGroupName = string.Empty;
                        // The stored channel is not among the system's groups, so the pair keeps
                        // its system and loses its channel name. Because the pair is a value type,
                        // the changed copy has to be put back with RemoveAt and Insert, and the
                        // list object is reinserted at its own index.
                        m_scanData.m_systemGroupIndexList.RemoveAt(lbxChannelNumber.SelectedIndex);
                        m_scanData.m_systemGroupIndexList.Insert(lbxChannelNumber.SelectedIndex, data);
                        m_customScanData.m_scanList.RemoveAt(lbxScanListNames.SelectedIndex);
                        m_customScanData.m_scanList.Insert(lbxScanListNames.SelectedIndex, m_scanData);
                    }
                }
                // Cleared so that the next channel pick redraws the row texts once; see
                // cbxchannel_SelectedIndexChanged.
                setflag = false;
            }
        }

        /**
         * This method blanks out the Form
         * @param void
         * @return void.
         */
        private void blankScreenCustomScanData()
        {
            // Every combo is emptied, so no stale system or channel stays visible once the last
            // list is gone.
            cbxsystemp1.Items.Clear();
            cbxchannelp1.Items.Clear();
            cbxsystemp2.Items.Clear();
            cbxchannelp2.Items.Clear();
            cbxsystem.Items.Clear();
            cbxchannel.Items.Clear();
            cbxActivateCustomScan.Items.Clear();

            // The empty entry is added back so the i + 1 offset between lists and default-combo
            // entries still holds when the first list is added.
            cbxActivateCustomScan.Items.Add(String.Empty);
            lblscanlist.Enabled = false;
            lbxScanListNames.Enabled = false;
            lblchannelnumber.Enabled = false;
            lbxChannelNumber.Enabled = false;
            grbxscanlistoption.Enabled = false;
            grbxchannelsettings.Enabled = false;
            btntabularview.Enabled = false;

            // On unity portables other than radio01 the group stays enabled with only the
            // backward-compatibility box active, so that flag can be set before any list exists.
            if (m_isUnityP && !m_radio01)
            {
                grpRadioWise.Enabled = true;
                lbDefaultScanList.Enabled = false;
                chbxDisableCustomScan.Enabled = true;
                chkbxEnableCustomScanning.Enabled = false;
                cbxActivateCustomScan.Enabled = false;
            }
            else
            {
                // Everywhere else the radio-wide group is fully disabled while no list exists.
                chkbxEnableCustomScanning.Enabled = false;
                cbxActivateCustomScan.Enabled = false;
                chbxDisableCustomScan.Enabled = false;
                chbxDisableTrunkedGroups.Enabled = false;
                grpRadioWise.Enabled = false;
                lbDefaultScanList.Enabled = false;
            }
        }


        /**
         * This method handles the Click event for newlist button
         * @param object source, EventArgs arguments
         * @return void.
         */
        private void btnnewlist_Click(object sender, EventArgs e)
        {
            // NewCustomScan asks for the name; anything other than OK leaves the lists untouched.
            NewCustomScan objectnewcustomscan = new NewCustomScan();
            if (objectnewcustomscan.ShowDialog() == DialogResult.OK)
            {
                // Names are upper-cased here, so a typed "scan1" is stored and checked as "SCAN1".
                // This path does not call IslbxScanNamesFull; it relies on populate_form disabling
                // the button once 10 lists exist.
                string scanname = objectnewcustomscan.CustomScanName.ToUpper();
                if (lbxScanListNames.Items.Contains(scanname))
                {
                    MessageBox.Show("You already have a Custom Scan with that name.");
                    return;
                }
                
                // The name goes into the list box and the default combo together, which keeps the
                // i + 1 offset between them.
                lbxScanListNames.Items.Add(scanname);
                cbxActivateCustomScan.Items.Add(scanname);
                cbxsystemp1.Items.Clear();
                cbxsystemp1.ResetText();
                cbxchannelp1.Items.Clear();
                cbxchannelp1.ResetText();
                cbxsystemp2.Items.Clear();
                cbxsystemp2.ResetText();
                cbxchannelp2.Items.Clear();
                cbxchannelp2.ResetText();
                // A new list starts with empty priority names and no pairs;
                // ValidateEmptyCustomScan blocks OK until at least one pair is added.
                CustomScanData.ListData newscandata = new CustomScanData.ListData();
                newscandata.ListName = scanname;
                newscandata.p1SystemName = "";
                newscandata.p1channelGroupName = "";
                newscandata.p2SystemName = "";
                newscandata.p2channelGroupName = "";

                m_customScanData.m_scanList.Add(newscandata);
                // With exactly one list, this is the first list since the screen was blanked, so
                // the controls blankScreenCustomScanData disabled are switched back on.
                if (lbxScanListNames.Items.Count == 1)
                {
                    lblscanlist.Enabled = true;
                    lbxScanListNames.Enabled = true;
                    lblchannelnumber.Enabled = true;
                    lbxChannelNumber.Enabled = true;
                    grbxscanlistoption.Enabled = true;
                    grbxchannelsettings.Enabled = true;
                    btntabularview.Enabled = true;

                    // The enable box and default combo come back only while backward compatibility
                    // is unchecked, matching chbxDisableCustomScan_CheckedChanged.
                    if (!chbxDisableCustomScan.Checked)
                    {
                        chkbxEnableCustomScanning.Enabled = true;
                        cbxActivateCustomScan.Enabled = true;
                        lbDefaultScanList.Enabled = true;
                    }
                }
                int index = lbxScanListNames.Items.IndexOf(scanname);
                // Selecting the new list raises SelectedIndexChanged, which populates the form
                // with its empty rows.
                lbxScanListNames.SetSelected(index, true);

                intCustomScanData(index);
            }
        }


        /**
         * This method handles the Click event for Tabular View and populates the TabCustomScan form with selected scan list data
         * @param object source, EventArgs arguments
         * @return void.
         */
        private void btntabularview_Click(object sender, EventArgs e)
        {
            CustomScanData.ListData temp = new CustomScanData.ListData();
            try
            {
                // A bad selection shows a message and the dialog then opens with an empty
                // ListData.
                temp = (CustomScanData.ListData)m_customScanData.m_scanList.ElementAt(lbxScanListNames.SelectedIndex);
            }
            catch (ArgumentOutOfRangeException)
            {
                MessageBox.Show("Exception: While loading Custom Scan Data for tabular view");
            }

            // TabCustomScan receives the same ListData object that m_customScanData holds, not a
            // copy of it.
            TabCustomScan objecttabcustomscan = new TabCustomScan(temp);
            objecttabcustomscan.ShowDialog();
        }


        /// <summary>
        /// This method validates whether all the channels defined for all the scan lists do have valid
        /// system and channel/group selection including P1/P2.
        /// </summary>
        /// <returns></returns>
        private bool validateSystemChannelData()
        {
            // Returns true when it finds and reports a problem, false when every stored pair has
            // both a system and a channel name; btnok_Click stops on true.
            for (int scanindex = 0; scanindex < m_customScanData.m_scanList.Count; scanindex++)
            {
                CustomScanData.ListData data = m_customScanData.m_scanList.ElementAt(scanindex);
                for (int i = 0; i < data.m_systemGroupIndexList.Count; i++)
                {
                    CustomScanData.SystemChannelGroupData channelGrpdata = data.m_systemGroupIndexList.ElementAt(i);
                    if (string.IsNullOrEmpty(channelGrpdata.systemName)
                         || string.IsNullOrEmpty(channelGrpdata.channelGroupName))
                    {
                        // Rows are shown from 1, so the second pair (i = 1) of list "SCAN1" with
                        // an empty channel is reported as Channel Number 2 in "SCAN1".
                        int channelNum = i + 1;
                        StringBuilder sb = new StringBuilder();
                        sb.AppendFormat("Please select System/Channel for Channel Number {0} in Scan List named as {1}",
                                        channelNum, data.ListName.ToString());
                        MessageBox.Show(sb.ToString(), "Radio Personality Manager", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return true;
                    }
                }
            }

            return false;
        }


        /**
         * This method is called for a new scan at the "New" button click event
         * @param int scanindex
         * @return void.
         */
        private void intCustomScanData(int scanindex)
        {
        }


        /**
         * This method handles the Click event for btnok button
         * @param object source, EventArgs arguments
         * @return void.
         */
        private void btnok_Click(object sender, EventArgs e)
        {
            // Checks run in this order: complete pairs, then no empty list, then the default-list
            // rule, then the distinct-pair limit. The first failure shows its message and keeps
            // the dialog open.
            if (validateSystemChannelData())
            {
                return;
            }

            if (ValidateEmptyCustomScan())
            {
                return;
            }

            // An enabled and checked box requires a chosen default list; otherwise custom scan is
            // stored as inactive with no default list.
            if (chkbxEnableCustomScanning.Enabled && chkbxEnableCustomScanning.Checked)
            {
                m_customScanData.activateCustomScan = true;
                if (cbxActivateCustomScan.SelectedItem != null && cbxActivateCustomScan.SelectedItem.ToString() != string.Empty)
                {
                    m_customScanData.activeCustomScanlist = cbxActivateCustomScan.SelectedItem.ToString();
                }
                else
                {
                    m_customScanData.activeCustomScanlist = string.Empty;
                    // The return keeps the dialog open with focus on the combo; the values already
                    // written here belong only to the working copy.
                    MessageBox.Show("Please select one of Scan List to be activated.", "Radio Personality Manager", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cbxActivateCustomScan.Focus();
                    return;
                }
            }
            else
            {
                m_customScanData.activateCustomScan = false;
                m_customScanData.activeCustomScanlist = string.Empty;
            }

            // A disabled box counts as unchecked, so the flag is stored only when the user can
            // still change it.
            if (chbxDisableCustomScan.Enabled && chbxDisableCustomScan.Checked)
            {
                m_customScanData.disableCustomScanBackward = true;
            }
            else
            {
                m_customScanData.disableCustomScanBackward = false;
            }

            // Unlike the flag above, this one is stored from Checked alone, whether or not the box
            // is enabled.
            if (chbxDisableTrunkedGroups.Checked)
            {
                m_customScanData.disableTrunkedGroups = true;
            }
            else
            {
                m_customScanData.disableTrunkedGroups = false;
            }

            bool bAllowedDataFound = false;

            // The limit is 100 distinct pairs on unity portables and MAX_OMAP_NUM_CHANNELS (50)
            // otherwise.
            int maxChannelGrpInList = (m_isUnityP) ? MAX_NUM_CHANNELS : MAX_OMAP_NUM_CHANNELS;

            for (int SIndex = 0; SIndex < m_customScanData.m_scanList.Count; SIndex++)
            {
                CustomScanData.ListData lData = new CustomScanData.ListData();
                lData = m_customScanData.m_scanList.ElementAt(SIndex);

                // Slot -1 matches no row or priority slot, so every complete row pair plus P1 and
                // P2 is counted.
                List<CustomScanData.SystemChannelGroupData> listData = PrepareSearchData(lData.ListName, -1);
                // For rows (S, A), (S, A), (S, B) with P1 = (S, A), the count is 2, because
                // repeated pairs count once.
                int uniquechannelCount = GetUniqueChannelGroupCountInList(listData);
                if(uniquechannelCount > maxChannelGrpInList )
                {
                    bAllowedDataFound = true;
                    break;
                }
            }

            if( bAllowedDataFound == false )
            {
                // Only now does the edited copy replace the caller's object, so Data returns the
                // edited lists after OK.
                m_originalCustomScanData = m_customScanData;
                // Setting DialogResult before Close lets the caller's ShowDialog see OK.
                DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                MessageBox.Show("One or more Custom Scan list contain(s) more than allowed distinct channels/groups including Priority 1, Priority 2." +
                                "Please remove the extra channels/groups.", "Radio Personality Manager", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }


        /**
         * This method handles the Click event for btncancel button
         * @param object source, EventArgs arguments
         * @return void.
         */
        private void btncancel_Click(object sender, EventArgs e)
        {
            // DialogResult stays unset and m_originalCustomScanData is untouched, so Data still
            // returns the object passed to the constructor.
            Close();
        }


        /**
         * This method handles the SelectedIndexChanged event for combobox cbxsystemp1
         * @param object source, EventArgs arguments
         * @return void.
         */
        private void cbxsystemp1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This handler is raised by user picks and by PopulateAndSelectP1P2, which selects the
            // stored P1 system.
            int index = lbxScanListNames.SelectedIndex;
            CustomScanData.ListData temp = new CustomScanData.ListData();
            // ListData is a class, so temp is the stored list itself; the RemoveAt and Insert
            // below put the same object back at the same index.
            temp = m_customScanData.m_scanList.ElementAt(index);

            // Picking the empty first entry means "no P1", so the P1 channel name is cleared along
            // with it.
            temp.p1SystemName = cbxsystemp1.SelectedItem.ToString();
            if (temp.p1SystemName == "")
            {
                temp.p1channelGroupName = "";
            }
            try
            {
                m_customScanData.m_scanList.RemoveAt(index);
                m_customScanData.m_scanList.Insert(index, temp);
            }
            catch (ArgumentOutOfRangeException)
            {
                m_customScanData.m_scanList.Add(temp);
            }

            // P1 channels come only from the per-list map, so they are the groups this list
            // already holds for the chosen system; repeated and blank names are left out.
            cbxchannelp1.Items.Clear();
            Dictionary<string, List<string>> channelNameList = new Dictionary<string, List<string>>();
            if (m_csListSysChanGrpInfo.ContainsKey(temp.ListName))
            {
                channelNameList = m_csListSysChanGrpInfo[temp.ListName];
                if (channelNameList.ContainsKey(temp.p1SystemName))
                {
                    foreach (string channel in channelNameList[temp.p1SystemName])
                    {
                        if (!cbxchannelp1.Items.Contains(channel) && channel.Trim() != string.Empty)
                        {
                            cbxchannelp1.Items.Add(channel);
                        }
                    }
                }
            }
        }


        /**
         * This method handles the SelectedIndexChanged event for combobox cbxchannelp1
         * @param object source, EventArgs arguments
         * @return void.
         */
        private void cbxchannelp1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Slot numbers for P1 sit just past the last row index (50 on non-unity, 100 on
            // unity), so PrepareSearchData leaves out only the current P1 pair when counting.
            int scanNumber = omapP1ScanNumber;
            if(m_isUnityP)
            {
            //Get the P1,P2 Scan Numbers based on the Unity platform.
                scanNumber = unityPP1ScanNumber;

            }

            int index = lbxScanListNames.SelectedIndex;

            // During load the stored P1 is accepted even over the limit; afterwards a pick that
            // would push the list past maxChannelGroupCount is refused and P1 is cleared.
            if(!VerifyMaxChannelGroupLimitInScanList( lbxScanListNames.SelectedItem.ToString(),
                                                    cbxsystemp1.SelectedItem.ToString(),
                                                    cbxchannelp1.SelectedItem.ToString(), scanNumber)
                    && ! bFormLoading)
            {
                DisplayChannelGroupRangeWarningMessage(lbxScanListNames.SelectedItem.ToString());
                ClearP1ChannelSelection();
                return;
            }

            CustomScanData.ListData temp = new CustomScanData.ListData();

            // P1 is written before the network check; if the check fails, ClearP1ChannelSelection
            // empties it again.
            temp = m_customScanData.m_scanList.ElementAt(index);
            temp.p1SystemName = cbxsystemp1.SelectedItem.ToString();
            temp.p1channelGroupName = cbxchannelp1.SelectedItem.ToString();

            // A P1 pair on a different trunked network from the rest of the list is refused.
            if (!IsChannelGroupAllowedToAddToScanList(temp.p1SystemName, temp.p1channelGroupName,
                                                     lbxScanListNames.SelectedItem.ToString(), scanNumber))
            {
                string warning = string.Empty;
                warning = string.Format("The System Id, Wacn Id and Unit Id of the selected system does not match with the custom scan list.");
                DisplayWarningMessage(warning);
                ClearP1ChannelSelection();
                return;
            }


            try
            {
                m_customScanData.m_scanList.RemoveAt(index);
                m_customScanData.m_scanList.Insert(index, temp);
            }
            catch (ArgumentOutOfRangeException)
            {
                m_customScanData.m_scanList.Add(temp);
            }
        }

        /**
         * This method handles the SelectedIndexChanged event for combobox cbxsystemp2
         * @param object source, EventArgs arguments
         * @return void.
         */
        private void cbxsystemp2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Mirrors cbxsystemp1_SelectedIndexChanged for Priority 2: the empty entry clears the
            // P2 channel, and the channel combo is refilled from the groups this list already
            // holds for the system.
            int index = lbxScanListNames.SelectedIndex;
            CustomScanData.ListData temp = new CustomScanData.ListData();
            temp = m_customScanData.m_scanList.ElementAt(index);

            temp.p2SystemName = cbxsystemp2.SelectedItem.ToString();
            if (temp.p2SystemName == "")
            {
                temp.p2channelGroupName = "";
            }
            try
            {
                m_customScanData.m_scanList.RemoveAt(index);
                m_customScanData.m_scanList.Insert(index, temp);
            }
            catch (ArgumentOutOfRangeException)
            {
                m_customScanData.m_scanList.Add(temp);
            }

            // Same rule as for P1: only non-blank groups already in this list for the chosen
            // system are offered, each once.
            cbxchannelp2.Items.Clear();
            Dictionary<string, List<string>> channelNameList = new Dictionary<string, List<string>>();
            if (m_csListSysChanGrpInfo.ContainsKey(temp.ListName))
            {
                channelNameList = m_csListSysChanGrpInfo[temp.ListName];
                if (channelNameList.ContainsKey(temp.p2SystemName))
                {
                    foreach (string channel in channelNameList[temp.p2SystemName])
                    {
                        if (!cbxchannelp2.Items.Contains(channel) && channel.Trim() != string.Empty)
                        {
                            cbxchannelp2.Items.Add(channel);
                        }
                    }
                }
            }
        }


        /**
         * This method handles the SelectedIndexChanged event for combobox cbxchannelp2
         * @param object source, EventArgs arguments
         * @return void.
         */
        private void cbxchannelp2_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = lbxScanListNames.SelectedIndex;
            // P2 slot numbers are one above the P1 ones (51 on non-unity, 101 on unity), so the
            // count leaves out only the current P2 pair.
            int scanNumber = omapP2ScanNumber;
            if (m_isUnityP)
            {
                //Get the P1,P2 Scan Numbers based on the Unity platform.
                scanNumber = unityPP2ScanNumber;
            }

            // Same limit rule as P1, silent during load; a refused pick clears P2.
            if (!VerifyMaxChannelGroupLimitInScanList(lbxScanListNames.SelectedItem.ToString(),
                                                    cbxsystemp2.SelectedItem.ToString(),
                                                    cbxchannelp2.SelectedItem.ToString(),scanNumber)
                 && ! bFormLoading)
            {
                DisplayChannelGroupRangeWarningMessage(lbxScanListNames.SelectedItem.ToString());
                ClearP2ChannelSelection();
                return;
            }

            CustomScanData.ListData temp = new CustomScanData.ListData();

            temp = m_customScanData.m_scanList.ElementAt(index);
            temp.p2SystemName = cbxsystemp2.SelectedItem.ToString();
            temp.p2channelGroupName = cbxchannelp2.SelectedItem.ToString();

            // A P2 pair on a different trunked network from the rest of the list is refused, and
            // P2 is cleared.
            if (!IsChannelGroupAllowedToAddToScanList(temp.p2SystemName, temp.p2channelGroupName, lbxScanListNames.SelectedItem.ToString(), scanNumber))
            {
                string warning = string.Empty;
                warning = string.Format("The System Id, Wacn Id and Unit Id of the selected system does not match with the custom scan list.");
                DisplayWarningMessage(warning);
                ClearP2ChannelSelection();
                return;
            }

            try
            {
                m_customScanData.m_scanList.RemoveAt(index);
                m_customScanData.m_scanList.Insert(index, temp);
            }
            catch (ArgumentOutOfRangeException)
            {
                m_customScanData.m_scanList.Add(temp);
            }
        }

        /**
         * This method handles the SelectedIndexChanged event for combobox cbxsystem
         * @param object source, EventArgs arguments
         * @return void.
         */
        private void cbxsystem_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Raised by user picks and by lbxChannelNumber_SelectedIndexChanged when it shows a
            // stored system.
            CustomScanData.SystemChannelGroupData data = new CustomScanData.SystemChannelGroupData();
            data.systemName = cbxsystem.SelectedItem.ToString();

            // Only when a channel was already chosen does a new system replace the row's pair with
            // (system, empty channel). A row past the stored count appends instead, so with 2
            // pairs a pick on row 5 becomes the third pair.
            if (cbxchannel.SelectedItem != null)
            {
                data.channelGroupName = "";
                try            
                {
                    m_customScanData.m_scanList.ElementAt(lbxScanListNames.SelectedIndex).m_systemGroupIndexList.RemoveAt(lbxChannelNumber.SelectedIndex);
                    m_customScanData.m_scanList.ElementAt(lbxScanListNames.SelectedIndex).m_systemGroupIndexList.Insert(lbxChannelNumber.SelectedIndex, data);
                }
                catch (ArgumentOutOfRangeException)
                {
                    m_customScanData.m_scanList.ElementAt(lbxScanListNames.SelectedIndex).m_systemGroupIndexList.Add(data);
                }
            }
            // Channels are refilled for the new system; blank group names are left out.
            cbxchannel.Items.Clear();

            if (cbxsystem.SelectedItem != null)
            {
                // cbxsystem is filled from this dictionary's keys, so the lookup finds the
                // selected name.
                foreach (string chanKey in m_systemChanGrpInfo[cbxsystem.SelectedItem.ToString()])
                {
                    if (chanKey.Trim() != string.Empty)
                    {
                        cbxchannel.Items.Add(chanKey);
                    }
                }
            }
        }


        /**
         * This method handles the SelectedIndexChanged event for combobox cbxchannel
         * @param object source, EventArgs arguments
         * @return void.
         */
        private void cbxchannel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The row index is passed as the slot to leave out, so replacing a row's pair does not
            // count the old one. With a limit of 50 and 50 distinct pairs, changing row 10 from a
            // unique (S, A) to a new (S, Z) counts 49 + 1 = 50 and is allowed.
            int channelNumberIndex = lbxChannelNumber.SelectedIndex;
            // The limit is not enforced while loading or while a stored pair is only being shown.
            if(!VerifyMaxChannelGroupLimitInScanList(lbxScanListNames.SelectedItem.ToString(),
                                                    cbxsystem.SelectedItem.ToString(),
                                                    cbxchannel.SelectedItem.ToString(), channelNumberIndex)
                && ! bFormLoading
                && !isListViewing)
            {
                DisplayChannelGroupRangeWarningMessage(lbxScanListNames.SelectedItem.ToString());
                ClearChannelSelection();
                return;
            }

            CustomScanData.SystemChannelGroupData data = new CustomScanData.SystemChannelGroupData();
            data.channelGroupName = cbxchannel.SelectedItem.ToString();
            data.systemName = cbxsystem.SelectedItem.ToString();
            int index = lbxChannelNumber.SelectedIndex;

            // The new pair must share the trunked network already used in the list, leaving this
            // row out of the comparison.
            if(!IsChannelGroupAllowedToAddToScanList(data.systemName, data.channelGroupName, lbxScanListNames.SelectedItem.ToString(), channelNumberIndex))
            {
                string warning = string.Empty;
                warning = string.Format("The System Id, Wacn Id and Unit Id of the selected system does not match with the custom scan list.");
                DisplayWarningMessage(warning);
                ClearChannelSelection();
                return;
            }

            try
            {
                // The pair replaces the one at the selected row. When the row is past the stored
                // count, the catch appends it and index points to the new last pair, so with 2
                // stored pairs a pick on row 5 lands on row 3.
                m_customScanData.m_scanList.ElementAt(lbxScanListNames.SelectedIndex).m_systemGroupIndexList.RemoveAt(lbxChannelNumber.SelectedIndex);
                m_customScanData.m_scanList.ElementAt(lbxScanListNames.SelectedIndex).m_systemGroupIndexList.Insert(lbxChannelNumber.SelectedIndex, data);

            }
            catch (ArgumentOutOfRangeException)
            {
                m_customScanData.m_scanList.ElementAt(lbxScanListNames.SelectedIndex).m_systemGroupIndexList.Add(data);
                index = m_customScanData.m_scanList.ElementAt(lbxScanListNames.SelectedIndex).m_systemGroupIndexList.Count - 1;
            }

            // setflag is set before the row is reselected; the reselection raises
            // lbxChannelNumber_SelectedIndexChanged and then this handler again, and the set flag
            // keeps that nested pass from redrawing the rows a second time.
            if (setflag == false)
            {
                UpdateChannelNumberList(lbxScanListNames.SelectedIndex);
                setflag = true;
                lbxChannelNumber.SelectedIndex = index;
            }

            // Clears the show-only mark set by lbxChannelNumber_SelectedIndexChanged, so the next
            // pick is checked against the limit.
            isListViewing = false;
        }


        /// <summary>
        /// Prompts when a non-empty P1 system is chosen without a channel, unless focus moved to
        /// the P1 channel combo or to Cancel, or the dialog is closing; focus is then sent to the
        /// channel combo.
        /// </summary>
        private void cbxsystemp1_LostFocus(object sender, EventArgs e)
        {
            if(!bFormClosing && 
                !cbxchannelp1.Focused && 
                !btncancel.Focused && 
                !cbxsystemp1.SelectedIndex.Equals(-1) &&
                !string.IsNullOrEmpty(cbxsystemp1.SelectedItem.ToString()) && 
                cbxchannelp1.SelectedIndex.Equals(-1))
            {
                MessageBox.Show("Please select Channel for Priority 1", "Radio Personality Manager", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cbxchannelp1.Focus();
            }
        }

        /// <summary>
        /// The same check from the channel side: leaving the P1 channel combo empty under a chosen
        /// system sends focus back to the system combo.
        /// </summary>
        private void cbxchannelp1_LostFocus(object sender, EventArgs e)
        {
            if(!bFormClosing && 
                !cbxsystemp1.Focused && 
                !btncancel.Focused && 
                !cbxsystemp1.SelectedIndex.Equals(-1) &&
                !string.IsNullOrEmpty(cbxsystemp1.SelectedItem.ToString()) && 
                cbxchannelp1.SelectedIndex.Equals(-1))
            {
                MessageBox.Show("Please select Channel for Priority 1", "Radio Personality Manager", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cbxsystemp1.Focus();
            }
        }

        /// <summary>
        /// Same prompt as P1 for Priority 2, sending focus to the P2 channel combo.
        /// </summary>
        private void cbxsystemp2_LostFocus(object sender, EventArgs e)
        {
            if(!bFormClosing && 
                !cbxchannelp2.Focused && 
                !btncancel.Focused && 
                !cbxsystemp2.SelectedIndex.Equals(-1) &&
                !string.IsNullOrEmpty(cbxsystemp2.SelectedItem.ToString()) && 
                cbxchannelp2.SelectedIndex.Equals(-1))
            {
                MessageBox.Show("Please select Channel for Priority 2", "Radio Personality Manager", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cbxchannelp2.Focus();
            }
        }

        /// <summary>
        /// The P2 counterpart of the channel-side check, returning focus to the P2 system combo.
        /// </summary>
        private void cbxchannelp2_LostFocus(object sender, EventArgs e)
        {
            if(!bFormClosing && 
                !cbxsystemp2.Focused && 
                !btncancel.Focused && 
                !cbxsystemp2.SelectedIndex.Equals(-1) &&
                !string.IsNullOrEmpty(cbxsystemp2.SelectedItem.ToString()) && 
                cbxchannelp2.SelectedIndex.Equals(-1))
            {
                MessageBox.Show("Please select Channel for Priority 2", "Radio Personality Manager", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cbxsystemp2.Focus();
            }
        }

        /// <summary>
        /// cbxsystem has no empty entry, so any selected system without a channel triggers the
        /// prompt.
        /// </summary>
        private void cbxsystem_LostFocus(object sender, EventArgs e)
        {
            if(!bFormClosing && 
                !cbxchannel.Focused && 
                !btncancel.Focused && 
                !cbxsystem.SelectedIndex.Equals(-1) &&
                cbxchannel.SelectedIndex.Equals(-1))
            {
                MessageBox.Show("Please select Channel", "Radio Personality Manager", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cbxchannel.Focus();
            }
        }

        /// <summary>
        /// Leaving the row's channel combo empty while a system is chosen sends focus back to
        /// cbxsystem.
        /// </summary>
        private void cbxchannel_LostFocus(object sender, EventArgs e)
        {
            if(!bFormClosing && 
                !cbxsystem.Focused && 
                !btncancel.Focused && 
                !cbxsystem.SelectedIndex.Equals(-1) &&
                cbxchannel.SelectedIndex.Equals(-1))
            {
                MessageBox.Show("Please select Channel", "Radio Personality Manager", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cbxsystem.Focus();
            }
        }



        /**
         * This method handles the Double Click event for cntxChannelnumber context menu
         * @param object source, EventArgs arguments
         * @return void.
         */
        private void lbxChannelNumber_DoubleClick(object sender, EventArgs e)
        {
            // The menu opens at the pointer, acting on whichever row is currently selected.
            cntxChannelnumber.Show(Control.MousePosition);
        }

        /**
         * This method handles the Double Click event for cntxScanList context menu
         * @param object source, EventArgs arguments
         * @return void.
         */
        private void lbxScanListNames_DoubleClick(object sender, EventArgs e)
        {
            // Locked lists get no menu, so they cannot be renamed, deleted, moved or used to add a
            // list from here.
            if (IsReferredScanSystemUneditable())
            {
                return;
            }

            cntxScanList.Show(Control.MousePosition);
        }


        private void insertToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Refused on the last row (index 49 or 99), since an insert there would push a pair
            // past the last row.
            if (lbxChannelNumber.SelectedIndex == maxChannelGroupCount - 1)
            {
                MessageBox.Show("You already have the maximum number of channels in the scan list.", "Radio Personality Manager", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            cbxsystem.Items.Clear();
            cbxchannel.Items.Clear();
            cbxsystem.Text = "";
            cbxchannel.Text = "";
            // The inserted pair has empty system and channel names, and OK is blocked until they
            // are filled.
            CustomScanData.SystemChannelGroupData data = new CustomScanData.SystemChannelGroupData();
            data.systemName = cbxsystem.Text.ToString();
            data.channelGroupName = cbxchannel.Text.ToString();

            try
            {
                // Later pairs move down one: pairs [A, B, C] with row 1 selected become [A, empty,
                // B, C]. A row past the stored count throws, and the catch shows a message.
                m_customScanData.m_scanList.ElementAt(lbxScanListNames.SelectedIndex).m_systemGroupIndexList.Insert(lbxChannelNumber.SelectedIndex, data);

                int index = lbxChannelNumber.SelectedIndex;
                UpdateChannelNumberList(lbxScanListNames.SelectedIndex);

                // Reselecting the row shows the new empty pair in the settings combos.
                lbxChannelNumber.SelectedIndex = index;
            }
            catch (ArgumentOutOfRangeException)
            {
                MessageBox.Show("Exception: While inserting Channel to Channel Number list");
            }
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                CustomScanData.ListData sData = new CustomScanData.ListData();
                try
                {
                    sData = (CustomScanData.ListData)m_customScanData.m_scanList.ElementAt(lbxScanListNames.SelectedIndex);
                }
                catch (ArgumentOutOfRangeException)
                {
                    MessageBox.Show("Exception: While populating Custom Scan data to Custom Scan Options form");
                }

                // A row past the stored count throws here, and the outer catch reports it.
                string systemString = m_customScanData.m_scanList.ElementAt(lbxScanListNames.SelectedIndex).m_systemGroupIndexList.ElementAt(lbxChannelNumber.SelectedIndex).systemName;
                string channelNameString = m_customScanData.m_scanList.ElementAt(lbxScanListNames.SelectedIndex).m_systemGroupIndexList.ElementAt(lbxChannelNumber.SelectedIndex).channelGroupName;
                // A pair with no system cannot be a priority pair, so it is deleted without
                // further checks.
                if (systemString != string.Empty)
                {
                    bool bDuplicate = false;
                    // The pair at this row is also the P1 or P2 pair.
                    if ((sData.p1SystemName == systemString && sData.p1channelGroupName == channelNameString) ||
                        (sData.p2SystemName == systemString && sData.p2channelGroupName == channelNameString))
                    {
                        if (m_csListSysChanGrpInfo.ContainsKey(sData.ListName))
                        {
                            Dictionary<string, List<string>> channelNameList = new Dictionary<string, List<string>>();
                            channelNameList = m_csListSysChanGrpInfo[sData.ListName];
                            if (channelNameList.ContainsKey(systemString))
                            {
                                // The map holds one entry per row, so more than one match means
                                // another row still holds the pair and the priority keeps a
                                // source. With (S, A) at rows 1 and 4 and P1 = (S, A), the count
                                // reaches 2 and the delete goes ahead.
                                int count = 0;
                                foreach (string channel in channelNameList[systemString])
                                {
                                    if (channel == channelNameString)
                                    {
                                        count++;
                                    }
                                    if (count > 1)
                                    {
                                        bDuplicate = true;
                                        break;
                                    }

                                }
                            }
                        }
                        // The last row holding a priority pair cannot be deleted until that
                        // priority is cleared.
                        if (!bDuplicate)
                        {
                            string message = string.Format("The Channel/Group is assigned for P1/P2. Remove the P1/P2 selection before deleting");
                            MessageBox.Show(message, "Radio Personality Manager", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
                int index = lbxChannelNumber.SelectedIndex;

                // Later pairs move up one, so [A, B, C] with row 1 deleted becomes [A, C].
                m_customScanData.m_scanList.ElementAt(lbxScanListNames.SelectedIndex).m_systemGroupIndexList.RemoveAt(lbxChannelNumber.SelectedIndex);

                UpdateChannelNumberList(lbxScanListNames.SelectedIndex);
                //if selected channel is zero no need to adjust the index
                if (index != 0)
                {
                    // Selection moves to the row above: deleting row 3 selects row 2, while row 0
                    // stays selected.
                    lbxChannelNumber.SelectedIndex = index - 1;
                }
                else
                {
                    lbxChannelNumber.SelectedIndex = index;
                }
            }
            catch (ArgumentOutOfRangeException)
            {
                MessageBox.Show("Exception: While deleting Channel");
            }
        }

        private void moveUpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Row 0 has nothing above it.
            if (lbxChannelNumber.SelectedIndex != 0)
            {
                CustomScanData.SystemChannelGroupData sel_channelData = new CustomScanData.SystemChannelGroupData();
                CustomScanData.SystemChannelGroupData above_channelData = new CustomScanData.SystemChannelGroupData();

                try
                {
                    // The variable names are crossed: sel_channelData holds the pair above and
                    // above_channelData the selected one. The four steps swap them, so [A, B, C]
                    // with row 2 selected becomes [A, C, B]. Past the stored count, ElementAt
                    // throws before anything is removed, so the pairs stay as they were.
                    sel_channelData = m_customScanData.m_scanList.ElementAt(lbxScanListNames.SelectedIndex).m_systemGroupIndexList.ElementAt(lbxChannelNumber.SelectedIndex - 1);
                    above_channelData = m_customScanData.m_scanList.ElementAt(lbxScanListNames.SelectedIndex).m_systemGroupIndexList.ElementAt(lbxChannelNumber.SelectedIndex);
                    m_customScanData.m_scanList.ElementAt(lbxScanListNames.SelectedIndex).m_systemGroupIndexList.RemoveAt(lbxChannelNumber.SelectedIndex - 1);
                    m_customScanData.m_scanList.ElementAt(lbxScanListNames.SelectedIndex).m_systemGroupIndexList.Insert(lbxChannelNumber.SelectedIndex - 1, above_channelData);
                    m_customScanData.m_scanList.ElementAt(lbxScanListNames.SelectedIndex).m_systemGroupIndexList.RemoveAt(lbxChannelNumber.SelectedIndex);
                    m_customScanData.m_scanList.ElementAt(lbxScanListNames.SelectedIndex).m_systemGroupIndexList.Insert(lbxChannelNumber.SelectedIndex, sel_channelData);
                }
                catch (ArgumentOutOfRangeException)
                {
                    //do nothing
                }

                // The selection follows the moved pair up one row.
                int index = lbxChannelNumber.SelectedIndex - 1;

                UpdateChannelNumberList(lbxScanListNames.SelectedIndex);
                lbxChannelNumber.SetSelected(index, true); //same as SelectedIndex but highlights the element also
            }
        }

        private void moveDownToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The last row has nothing below it.
            if (lbxChannelNumber.SelectedIndex != maxChannelGroupCount - 1)
            {
                CustomScanData.SystemChannelGroupData sel_channelData = new CustomScanData.SystemChannelGroupData();
                CustomScanData.SystemChannelGroupData below_channelData = new CustomScanData.SystemChannelGroupData();

                try
                {
                    // Swaps the selected pair with the one below, so [A, B, C] with row 0 selected
                    // becomes [B, A, C]. When no pair is stored below, ElementAt throws before any
                    // removal and the pairs stay as they were.
                    sel_channelData = m_customScanData.m_scanList.ElementAt(lbxScanListNames.SelectedIndex).m_systemGroupIndexList.ElementAt(lbxChannelNumber.SelectedIndex + 1);
                    below_channelData = m_customScanData.m_scanList.ElementAt(lbxScanListNames.SelectedIndex).m_systemGroupIndexList.ElementAt(lbxChannelNumber.SelectedIndex);
                    m_customScanData.m_scanList.ElementAt(lbxScanListNames.SelectedIndex).m_systemGroupIndexList.RemoveAt(lbxChannelNumber.SelectedIndex + 1);
                    m_customScanData.m_scanList.ElementAt(lbxScanListNames.SelectedIndex).m_systemGroupIndexList.Insert(lbxChannelNumber.SelectedIndex + 1, below_channelData);
                    m_customScanData.m_scanList.ElementAt(lbxScanListNames.SelectedIndex).m_systemGroupIndexList.RemoveAt(lbxChannelNumber.SelectedIndex);
                    m_customScanData.m_scanList.ElementAt(lbxScanListNames.SelectedIndex).m_systemGroupIndexList.Insert(lbxChannelNumber.SelectedIndex, sel_channelData);
                }
                catch (ArgumentOutOfRangeException)
                {
                    //do nothing
                }

                // The selection follows the moved pair down one row.
                int index = lbxChannelNumber.SelectedIndex + 1;
                UpdateChannelNumberList(lbxScanListNames.SelectedIndex);
                lbxChannelNumber.SetSelected(index, true); //same as SelectedIndex but highlights the element also
            }
        }


        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NewCustomScan objectnewcustomscan = new NewCustomScan();
            if (objectnewcustomscan.ShowDialog() == DialogResult.OK)
            {
                // As with the New List button, the name is upper-cased before the duplicate check.
                string scanname = objectnewcustomscan.CustomScanName.ToUpper();
                if (lbxScanListNames.Items.Contains(scanname))
                {
                    MessageBox.Show("You already have a Scan List with that name.");
                    return;
                }

                // The limit is checked after the name dialog, so a name entered at 10 lists is
                // dropped with a warning.
                if (IslbxScanNamesFull())
                    return;
                lbxScanListNames.Items.Add(scanname);
                cbxActivateCustomScan.Items.Add(scanname);
                cbxsystemp1.Items.Clear();
                cbxchannelp1.Items.Clear();
                cbxsystemp2.Items.Clear();
                cbxchannelp2.Items.Clear();
                CustomScanData.ListData newscandata = new CustomScanData.ListData();
                newscandata.ListName = scanname;
                newscandata.p1SystemName = "";
                newscandata.p1channelGroupName = "";
                newscandata.p2SystemName = "";
                newscandata.p2channelGroupName = "";
                m_customScanData.m_scanList.Add(newscandata);
                int index = lbxScanListNames.Items.IndexOf(scanname);
                // Selecting the new list populates the form; the controls are already enabled
                // here, since this menu opens only from the scan-list box.
                lbxScanListNames.SetSelected(index, true);
            }
        }

        private void deleteToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            int index = lbxScanListNames.SelectedIndex;
            // The selected list's name is compared with the list names that systems refer to.
            string scanListName = lbxScanListNames.Items[index] as string;
            bool bInUse = false;

            foreach (KeyValuePair<string, string> kvp in m_sysCustScanListMap)
            {
                if (!string.IsNullOrEmpty(scanListName) && scanListName.CompareTo(kvp.Value) == 0)
                {
                    bInUse = true;
                    break;
                }
            }

            // A list still referred to by a system cannot be deleted, so no system is left
            // pointing at a missing list.
            if (bInUse)
            {
                string message = string.Format("All references to this Custom Scan List by systems must be deleted first!");
                MessageBox.Show(message, "Radio Personality Manager", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The list box and the data list share indexes, and the combo entry removed is index +
            // 1 to allow for its leading empty entry; deleting list 0 removes combo entry 1.
            lbxScanListNames.Items.RemoveAt(index);
            m_customScanData.m_scanList.RemoveAt(index);
            cbxActivateCustomScan.Items.RemoveAt(index + 1);

            if (lbxScanListNames.Items.Count != 0)
            {
                // After a delete the first remaining list is selected and shown.
                lbxScanListNames.SetSelected(0, true);
            }
            else
            {
                // With no list left, the rows go back to bare numbers and the screen is blanked as
                // on load.
                lbxChannelNumber.Items.Clear();

                for (int numrow = 1; numrow <= maxChannelGroupCount; numrow++)
                {
                    string strnumrow = String.Format("{0,2:G}", numrow);
                    lbxChannelNumber.Items.Add(strnumrow);
                }

                blankScreenCustomScanData();

            }
        }

        private void renameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The rename dialog starts with the current name.
            RenameCustomScan renamecustomscan = new RenameCustomScan();
            renamecustomscan.CustomScanName = lbxScanListNames.SelectedItem.ToString();
            if (renamecustomscan.ShowDialog() == DialogResult.OK)
            {

                // Unlike the new-list paths, the returned name is not upper-cased before this
                // check.
                if (lbxScanListNames.Items.Contains(renamecustomscan.ScanName.ToString()))
                {
                    MessageBox.Show("You already have a Scan List with that name.");
                    return;
                }

                int index = lbxScanListNames.SelectedIndex;
                // The old name is kept so that systems referring to it can be pointed at the new
                // name.
                string sOldScanListName = lbxScanListNames.Items[index] as string;
                lbxScanListNames.Items.RemoveAt(index);
                lbxScanListNames.Items.Insert(index, renamecustomscan.ScanName);
                // Read before the entry is removed, since removing the selected entry clears the
                // combo's selection.
                int activeIndex = cbxActivateCustomScan.SelectedIndex;
                cbxActivateCustomScan.Items.RemoveAt(index + 1);
                cbxActivateCustomScan.Items.Insert(index + 1, renamecustomscan.ScanName);

                // A list that was the active default stays so; with none, the renamed list becomes
                // the active default list.
                cbxActivateCustomScan.SelectedIndex = activeIndex > 0 ? activeIndex : index + 1;
                // SelectedIndex is at least 1 here, so SelectedItem is a list name.
                m_customScanData.activeCustomScanlist = cbxActivateCustomScan.SelectedItem.ToString();
                // Systems that referred to the old name now refer to the new one in the form's
                // map.
                this.ReplaceValue<string, string>(m_sysCustScanListMap, sOldScanListName, renamecustomscan.ScanName.ToString());
                // ListName changes before the reselection below, so the per-list map is rebuilt
                // under the new name and the P1/P2 combos can find it.
                m_customScanData.m_scanList.ElementAt(index).ListName = renamecustomscan.ScanName.ToString();
                lbxScanListNames.SetSelected(index, true);
            }

        }

        /// <summary>
        /// Replaces the old scan list name with the new name in the list.
        /// </summary>
        /// <typeparam name="TKey"></typeparam>
        /// <typeparam name="TValue"></typeparam>
        /// <param name="dic"></param>
        /// <param name="oldValue"></param>
        /// <param name="newValue"></param>
        private void ReplaceValue<TKey, TValue>(IDictionary<TKey, TValue> dic, TValue oldValue, TValue newValue)
        {
            // Enumerating a snapshot lets dic be written inside the loop, since changing a
            // Dictionary while enumerating it can invalidate the enumerator.
            Dictionary<TKey, TValue> dup = new Dictionary<TKey, TValue>();
            foreach (KeyValuePair<TKey, TValue> kvp in dic)
            {
                dup.Add(kvp.Key, kvp.Value);
            }

            foreach (KeyValuePair<TKey, TValue> kvp in dup)
            {
                // Only string values are replaced; for any other TValue the dictionary is left
                // unchanged. A null oldValue throws NullReferenceException here.
                Type t = oldValue.GetType();
                switch (t.Name)
                {
                    case "String":
                        string ovalue, cvalue;
                        ovalue = oldValue as string;
                        cvalue = kvp.Value as string;
                        // Every key whose value equals oldValue gets newValue, so {SYS1: "SCANA",
                        // SYS2: "SCANB"} renamed from "SCANA" to "NEW" becomes {SYS1: "NEW", SYS2:
                        // "SCANB"}. A null value compares as non-zero and is never replaced.
                        if (ovalue.CompareTo(cvalue) == 0)
                        {
                            dic[kvp.Key] = newValue;
                        }
                        break;
                    default:
                        break;
                }
            }

        }

        private void moveUpToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // The first list has nothing above it.
            if (lbxScanListNames.SelectedIndex != 0)
            {
                int index = lbxScanListNames.SelectedIndex;

                CustomScanData.ListData sel_ScanData = new CustomScanData.ListData();
                CustomScanData.ListData above_ScanData = new CustomScanData.ListData();

                try
                {
                    // As with the channel swap, the names are crossed: sel_ScanData holds the list
                    // above. The steps swap the two lists, so [L1, L2, L3] with L3 selected
                    // becomes [L1, L3, L2].
                    sel_ScanData = m_customScanData.m_scanList.ElementAt(index - 1);
                    above_ScanData = m_customScanData.m_scanList.ElementAt(index);
                    m_customScanData.m_scanList.RemoveAt(index - 1);
                    m_customScanData.m_scanList.Insert(index - 1, above_ScanData);
                    m_customScanData.m_scanList.RemoveAt(index);
                    m_customScanData.m_scanList.Insert(index, sel_ScanData);
                }
                catch (ArgumentOutOfRangeException)
                {
                    MessageBox.Show("Exception: Argument out of range while Move down in custom sca list");
                }

                // The list-box texts are swapped to match the data; removing the selected item
                // raises a selection change with index -1, which populate_form ignores.
                lbxScanListNames.Items.RemoveAt(index - 1);
                lbxScanListNames.Items.Insert(index - 1, above_ScanData.ListName.ToString());
                lbxScanListNames.Items.RemoveAt(index);
                lbxScanListNames.Items.Insert(index, sel_ScanData.ListName.ToString());
                // Selecting the moved list repopulates the form with its pairs.
                lbxScanListNames.SetSelected(index - 1, true); //same as SelectedIndex but highlights the element also
            }
        }

        private void moveDownToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // The last list has nothing below it.
            if (lbxScanListNames.SelectedIndex != (lbxScanListNames.Items.Count - 1))
            {
                int index = lbxScanListNames.SelectedIndex;

                CustomScanData.ListData sel_ScanData = new CustomScanData.ListData();
                CustomScanData.ListData above_ScanData = new CustomScanData.ListData();

                try
                {
                    // Swaps the selected list with the one below, so [L1, L2, L3] with L1 selected
                    // becomes [L2, L1, L3].
                    sel_ScanData = m_customScanData.m_scanList.ElementAt(index + 1);
                    above_ScanData = m_customScanData.m_scanList.ElementAt(index);
                    m_customScanData.m_scanList.RemoveAt(index + 1);
                    m_customScanData.m_scanList.Insert(index + 1, above_ScanData);
                    m_customScanData.m_scanList.RemoveAt(index);
                    m_customScanData.m_scanList.Insert(index, sel_ScanData);
                }
                catch (ArgumentOutOfRangeException)
                {
                    MessageBox.Show("Exception: Argument out of Range while Move down in Custom Scan List");
                }

                lbxScanListNames.Items.RemoveAt(index + 1);
                lbxScanListNames.Items.Insert(index + 1, above_ScanData.ListName.ToString());
                lbxScanListNames.Items.RemoveAt(index);
                lbxScanListNames.Items.Insert(index, sel_ScanData.ListName.ToString());
                // The selection follows the moved list down one place.
                lbxScanListNames.SetSelected(index + 1, true); //same as SelectedIndex but highlights the element also
            }
        }

        /**
         * This method checks whether the scan list names already reached the max limit
         * @param void
         * @return flag = true (if Scan List Names already have max limit) and flag = false (if Scan List Names can accept more scans).
         */
        private bool IslbxScanNamesFull()
        {
            // Returns true, after a warning, only when exactly MAX_NUM_SCANS (10) lists exist.
            if (lbxScanListNames.Items.Count == MAX_NUM_SCANS)
            {
                MessageBox.Show("More than 10 Scan lists can not be created. Please delete some scan lists to add new scan list",
                    "Radio Personality Manager", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return true;
            }
            return false;
        }

        private void chbxDisableCustomScan_CheckedChanged(object sender, EventArgs e)
        {
            // bCanDisable turns true only when no conflict exists or the user agrees to drop the
            // other compatibility flag.
            bool bCanDisable = false;
            if (chbxDisableCustomScan.Checked)
            {
                // The two compatibility boxes cannot both be checked, so checking this one asks
                // before clearing the other.
                if (chbxDisableTrunkedGroups.Checked)
                {
                    DialogResult dr = MessageBox.Show("\"Limited Custom Scan for Backward Compatibility\" will be disabled.\n Do you want to proceed?",
                        "Radio Personality Manager", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    if (dr == DialogResult.Yes)
                    {
                        bCanDisable = true;
                        // Unchecking the other box raises chbxDisableTrunkedGroups_CheckedChanged,
                        // whose condition is then false.
                        chbxDisableTrunkedGroups.Checked = false;
                    }
                    else
                    {
                        // Unchecking this box raises this handler again, which runs the else
                        // branch below.
                        chbxDisableCustomScan.Checked = false;
                    }
                }
                else
                {
                    bCanDisable = true;
                }
                if (bCanDisable)
                {
                    // Unchecking the enable box makes OK store custom scan as inactive with no
                    // default list.
                    chkbxEnableCustomScanning.Checked = false;
                    chkbxEnableCustomScanning.Enabled = false;
                    cbxActivateCustomScan.Enabled = false;
                    lbDefaultScanList.Enabled = false;
                }
            }
            else
            {
                // With lists present, unchecking re-enables the enable box and default combo and
                // clears the stored default name.
                if (m_customScanData.m_scanList.Count != 0)
                {
                    chkbxEnableCustomScanning.Enabled = true;
                    cbxActivateCustomScan.Enabled = true;

                    m_customScanData.activeCustomScanlist = string.Empty;
                    lbDefaultScanList.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Nothing happens on change; btnok_Click reads both Checked and Enabled when it commits.
        /// </summary>
        private void chkbxEnableCustomScanning_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The combo writes into the working copy at once, though btnok_Click sets
        /// activeCustomScanlist again from the combo when committing.
        /// </summary>
        private void cbxActivateCustomScan_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The empty first entry stores an empty name, which OK treats as no list chosen. So
            // does no selection, which Mono reports here when rename or delete removes the chosen
            // list from the combo.
            m_customScanData.activeCustomScanlist = Convert.ToString(cbxActivateCustomScan.SelectedItem);
        }

        /**
         * This method validates the custom scan list. If any custom is added in the scan list than atleast one 
         * channel must be defined or it will result into a non-operational scan lists. So to avoid this scenario 
         * we are validating whether a scan list have atleast one channel or not.
         * @param void
         * @return true if a scan list has no channel defined.
         */
        private bool ValidateEmptyCustomScan()
        {
            // Returns true, after a warning, for the first list that has no pairs, and selects it
            // so the user sees which one. With lists [SCAN1 with 3 pairs, SCAN2 with none], SCAN2
            // is selected and OK stops.
            for (int i = 0; i < m_customScanData.m_scanList.Count; i++)
            {
                CustomScanData.ListData temp = m_customScanData.m_scanList.ElementAt(i);
                if (temp.m_systemGroupIndexList.Count == 0)
                {
                    MessageBox.Show("Please define atleast One Channel for Custom Scan", "Radio Personality Manager", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    lbxScanListNames.SetSelected(i, true);
                    return true;
                }
            }

            return false;
        }

        private void UpdateChannelNumberList(int scanindex)
        {
            // One row is drawn for each possible slot up to maxChannelGroupCount, however many
            // pairs the list holds.
            lbxChannelNumber.Items.Clear();
            lbxChannelNumber.ResetText();

            CustomScanData.ListData sData = new CustomScanData.ListData();
            // The index is not range-checked here, so callers pass a valid selection.
            sData = m_customScanData.m_scanList.ElementAt(scanindex);

            for (int numrow = 1; numrow <= maxChannelGroupCount; numrow++)
            {
                string strnumrow = "";
                // A stored pair shows its channel name only when its system is still configured,
                // so row 3 holding (SYS1, GRP7) reads " 3 - GRP7"; a pair whose system was removed
                // shows just " 3".
                if (numrow <= sData.m_systemGroupIndexList.Count)
                {
                    string channelName = sData.m_systemGroupIndexList.ElementAt(numrow - 1).channelGroupName.ToString();
                    string systemName = sData.m_systemGroupIndexList.ElementAt(numrow - 1).systemName.ToString();
                    bool bSystemExisted = false;
                    foreach (string csysName in m_systemChanGrpInfo.Keys)
                    {
                        if (csysName == systemName)
                        {
                            bSystemExisted = true;
                        }
                    }
                    if (bSystemExisted)
                    {
                        strnumrow = String.Format("{0,2:G} - {1}", numrow, channelName);
                    }
                    else
                    {
                        strnumrow = String.Format("{0,2:G}", numrow);
                    }
                }
                else
                {
                    strnumrow = String.Format("{0,2:G}", numrow);
                }

                lbxChannelNumber.Items.Add(strnumrow);
            }

            // The map must be rebuilt before the P1/P2 combos are filled, because
            // PopulateAndSelectP1P2 reads it.
            UpdateCSListWithConfiguredChannelsInfo();
            PopulateAndSelectP1P2();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Escape closes the dialog like Cancel, leaving DialogResult unset; the key is still
            // passed on to the base class.
            if (keyData == (Keys.Escape))
            {
                this.Close();
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
        private void lbxScanListNames_MouseDown(object sender, MouseEventArgs e)
        {
            // A right-click first selects the item under the pointer, so the menu acts on it;
            // IndexFromPoint returns -1 over empty space, and the earlier selection is then kept.
            if (e.Button == MouseButtons.Right)
            {
                if (lbxScanListNames.IndexFromPoint(e.Location) >= 0)
                {
                    lbxScanListNames.SetSelected(lbxScanListNames.IndexFromPoint(e.Location), true);
                }

                // A locked list is still selected and shown, but its menu is withheld.
                if (IsReferredScanSystemUneditable())
                {
                    return;
                }

                cntxScanList.Show(Control.MousePosition);
            }
        }

        /// <summary>
        /// No lock check is needed here: for a locked list EnableCustomScanListControls disables
        /// this list box, and disabled controls receive no mouse events.
        /// </summary>
        private void lbxChannelNumber_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (lbxChannelNumber.IndexFromPoint(e.Location) >= 0)
                    lbxChannelNumber.SetSelected(lbxChannelNumber.IndexFromPoint(e.Location), true);

                cntxChannelnumber.Show(Control.MousePosition);
            }
        }

        /// <summary>
        /// This methods verifies whether the channel group being currently added to the scan list supports the 
        /// network which is already is used by the custom scan list.
        /// </summary>
        /// <param name="systemName"></param>
        /// <param name="channelGroupName"></param>
        /// <param name="scanListName"></param>
        /// <param name="scanNumber"></param>
        /// <returns></returns>
        private bool IsChannelGroupAllowedToAddToScanList(string systemName, string channelGroupName, string scanListName, int scanNumber)
        {
            // The pair is allowed unless both the new system and the list already use trunked
            // networks and those differ; a non-trunked system, or a list with no trunked pair,
            // always passes.
            bool retVal = true;
            // The slot being edited is left out, so the pair it is replacing cannot decide the
            // list's network.
            List<CustomScanData.SystemChannelGroupData> searchList = PrepareSearchData(scanListName, scanNumber);
            Network sysNetwork = GetSupportedNetworkBySystem(systemName);
            // The network of the first trunked pair found stands for the whole list.
            Network slNetwork = GetSupportedNetworkByScanList(searchList);
            if (sysNetwork != null && slNetwork != null)
            {
                retVal = CompareNetworks(sysNetwork, slNetwork);
            }

            return retVal;
        }

        /// <summary>
        /// This method creates a list of SystemChannelConfig data for which network information needs to be compared.
        /// </summary>
        /// <param name="scanName"></param>
        /// <param name="scanNumber"></param>
        /// <returns></returns>
        private List<CustomScanData.SystemChannelGroupData> PrepareSearchData(string scanListName, int scanNumber)
        {
            // Collects the complete pairs of the named list, leaving out the one at slot
            // scanNumber; an unknown list name gives an empty result.
            List<CustomScanData.SystemChannelGroupData> searchList = new List<CustomScanData.SystemChannelGroupData>();

            CustomScanData.ListData currentCSList = null;
            foreach (CustomScanData.ListData lData in m_customScanData.m_scanList)
            {
                // Names must match exactly; the first list with the name is used.
                if (scanListName.CompareTo(lData.ListName) == 0)
                {
                    currentCSList = lData;
                    break;
                }
            }
            if (currentCSList != null)
            {
                //Iterate through all the channel configs in the scan list, and build search list.
                for (int seqIndex = 0; seqIndex < currentCSList.m_systemGroupIndexList.Count; seqIndex++)
                {
                    // Row slots run from 0 to maxChannelGroupCount - 1, so a P1 or P2 slot number,
                    // or -1, leaves out no row.
                    if (seqIndex != scanNumber)
                    {
                        CustomScanData.SystemChannelGroupData data = currentCSList.m_systemGroupIndexList[seqIndex];
                        // Pairs with a blank system or channel name are skipped, so every entry
                        // returned has both names.
                        if (!(string.IsNullOrWhiteSpace(data.systemName) || string.IsNullOrWhiteSpace(data.channelGroupName)))
                        {
                            searchList.Add(data);
                        }
                    }
                }

                //Include the P1/P2 if needed.
                int P1scanNumber = 0;
                int P2scanNumber = 0;
                if (m_isUnityP)
                {
                    //Get the P1,P2 Scan Numbers based on the Unity platform.
                    P1scanNumber = unityPP1ScanNumber;
                    P2scanNumber = unityPP2ScanNumber;
                }
                else
                {
                    //Otherwise, Default P1 and P2.
                    P1scanNumber = omapP1ScanNumber;
                    P2scanNumber = omapP2ScanNumber;
                }

                // P1 and P2 join the result unless one of them is the slot being edited. On unity
                // with scanNumber 100, all rows and P2 are included but P1 is not; with -1 both
                // are included. Repeated pairs are kept, and callers count distinct ones.
                if (scanNumber != P1scanNumber)
                {
                    if (!(string.IsNullOrWhiteSpace(currentCSList.p1channelGroupName)
                        || string.IsNullOrWhiteSpace(currentCSList.p1SystemName)))
                    {
                        CustomScanData.SystemChannelGroupData priority1Data;
                        priority1Data.systemName = currentCSList.p1SystemName;
                        priority1Data.channelGroupName = currentCSList.p1channelGroupName;
                        searchList.Add(priority1Data);
                    }
                }

                if (scanNumber != P2scanNumber)
                {
                    if (!(string.IsNullOrWhiteSpace(currentCSList.p2channelGroupName)
                        || string.IsNullOrWhiteSpace(currentCSList.p2SystemName)))
                    {
                        CustomScanData.SystemChannelGroupData priority2Data;

                        priority2Data.systemName = currentCSList.p2SystemName;
                        priority2Data.channelGroupName = currentCSList.p2channelGroupName;
                        searchList.Add(priority2Data);
                    }
                }                
            }

            return searchList;
        }

        /// <summary>
        /// This method will search through the received list of SystemChannelConfig data and finds out the 
        /// first match for the network information. Once a valid network information is found, this network
        /// object will be used for comparison.
        /// </summary>
        /// <param name="slList"></param>
        /// <returns></returns>
        private Network GetSupportedNetworkByScanList(List<CustomScanData.SystemChannelGroupData> searchList)
        {
            // Walks the entries in the order PrepareSearchData built them (rows, then P1, then P2)
            // and returns the network of the first trunked system; with none, it returns null.
            Network retVal = null;
            Network sysNetwork = null;
            foreach (CustomScanData.SystemChannelGroupData data in searchList)
            {
                sysNetwork = GetSupportedNetworkBySystem(data.systemName);
                if (sysNetwork != null)
                {
                    retVal = sysNetwork;
                    break;
                }
            }
            return retVal;
        }

        /// <summary>
        /// This method validates if the system is already imported from trunked data base. If so, it creates 
        /// a Network object and returns it.
        /// </summary>
        /// <param name="sysName"></param>
        /// <returns></returns>
        private Network GetSupportedNetworkBySystem(string sysName)
        {
            // An empty or null name, or one that is not a trunked system, gives null; the
            // missing-key case is caught rather than tested first.
            Network sysNetwork = null;
            try
            {
                if (!string.IsNullOrEmpty(sysName))
                {
                    sysNetwork = m_trunkedSystemInfo[sysName];
                }
            }
            catch (KeyNotFoundException)
            {
                sysNetwork = null;
            }

            return sysNetwork;
        }

        /// <summary>
        /// This method compares the network objct which is already used by the custom scan list and also the 
        /// new network which is being added to the custom scan list. 
        /// </summary>
        /// <param name="nw1"></param>
        /// <param name="nw2"></param>
        /// <returns></returns>
        private bool CompareNetworks(Network nw1, Network nw2)
        {
            // All three IDs must be equal; WacnID and SystemID are strings, so "1a1" and "1A1"
            // count as different.
            bool retVal = false;

            if (nw1.SystemID == nw2.SystemID && nw1.WacnID == nw2.WacnID && nw1.UnitID == nw2.UnitID)
            {
                retVal = true;
            }

            return retVal;
        }


        /// <summary>
        /// This method verifies the allowed channels in a scan list and returns whether to add another channel to this
        /// scan list or not. If the allowed list reaches its maximum, this method will return false.
        /// </summary>
        /// <param name="scanListName"></param>
        /// <returns></returns>
        private bool VerifyMaxChannelGroupLimitInScanList(string scanListName,
                                                        string curSystem, string curChannel, int scanNumber)
        {
            // True when adding the pair keeps the distinct count within maxChannelGroupCount. With
            // a limit of 50, 49 distinct others plus a new pair gives 50 and passes; 50 distinct
            // others plus a new pair gives 51 and fails; a pair already present adds nothing.
            bool retVal = false;

            int noOfChannelsInScanList = 0;

            //Form the list of channels excluding the current scan number which is being considered.
            List<CustomScanData.SystemChannelGroupData> listData = PrepareSearchData(scanListName, scanNumber);

            noOfChannelsInScanList = GetUniqueChannelGroupCountInList(listData);

            if (!IsAlreadyExistsInList(listData, curSystem, curChannel))
            {
                noOfChannelsInScanList = noOfChannelsInScanList + 1;
            }

            if (noOfChannelsInScanList <= this.maxChannelGroupCount)
            {
                retVal = true;
            }

            return retVal;
        }

        /// <summary>
        /// This methods checks if the (system, channel) pair already exists in the list. 
        /// </summary>
        /// <param name="listData"></param>
        /// <param name="sysName"></param>
        /// <param name="channelName"></param>
        /// <returns></returns>
        private bool IsAlreadyExistsInList(List<CustomScanData.SystemChannelGroupData> listData, string sysName, string channelName)
        {
            // Both names must match exactly. Entries from PrepareSearchData always have both
            // names, so CompareTo is never called on a null.
            bool retVal = false;

            foreach (CustomScanData.SystemChannelGroupData data in listData)
            {
                if (data.channelGroupName.CompareTo(channelName) == 0
                    && data.systemName.CompareTo(sysName) == 0)
                {
                    retVal = true;
                    break;
                }
            }

            return retVal;
        }

        /// <summary>
        /// This methods returns the number of unique channel & system pair in a given list.
        /// </summary>
        /// <param name="listData"></param>
        /// <returns></returns>
        private int GetUniqueChannelGroupCountInList(List<CustomScanData.SystemChannelGroupData> listData)
        {
            // Each pair is kept the first time it appears, so [(S, A), (S, B), (S, A)] counts 2,
            // while the same channel name under two systems, (S1, A) and (S2, A), counts twice.
            int retVal = 0;

            List<CustomScanData.SystemChannelGroupData> dupData = new List<CustomScanData.SystemChannelGroupData>();
            dupData.Clear();

            bool bDuplicateFound = false;

            foreach (CustomScanData.SystemChannelGroupData data1 in listData)
            {
                bDuplicateFound = false;
                foreach (CustomScanData.SystemChannelGroupData data2 in dupData)
                {
                    if (data2.channelGroupName.CompareTo(data1.channelGroupName) == 0
                        && data2.systemName.CompareTo(data1.systemName) == 0)
                    {
                        bDuplicateFound = true;
                        break;
                    }
                }

                if (!bDuplicateFound)
                {
                    dupData.Add(data1);
                }
            }

            retVal = dupData.Count;
            return retVal;
        }

        /// <summary>
        /// This method displays a warning message
        /// </summary>
        /// <param name="warning"></param>
        private void DisplayWarningMessage(string warning)
        {
            // Every warning in this form uses the same caption and icon.
            MessageBox.Show(warning, 
                            "Radio Personality Manager",
                            MessageBoxButtons.OK, 
                            MessageBoxIcon.Warning);
        }

        /// <summary>
        /// This method displays a warning message informing user that limit on channel/group has been reached.
        /// </summary>
        /// <param name="scanListName"></param>
        private void DisplayChannelGroupRangeWarningMessage(string scanListName)
        {
            string warning = string.Empty;
            // For list SCAN1 on a non-unity radio the text ends "scan list(SCAN1). Maximum limit
            // of 50 is reached."
            warning = string.Format("Cannot add further channels/groups to scan list({0}). Maximum limit of {1} is reached.",
                                     scanListName, this.maxChannelGroupCount);
            DisplayWarningMessage(warning);
        }

        /// <summary>
        /// This methods clears the current select and resets the channel selection.
        /// </summary>
        private void ClearChannelSelection()
        {
            // Both combos are emptied and cbxsystem is refilled with every configured system,
            // ready for a new pick.
            cbxchannel.Items.Clear();
            cbxsystem.Items.Clear();
            cbxchannel.ResetText();
            cbxsystem.ResetText();

            foreach (string syskey in m_systemChanGrpInfo.Keys)
            {
                cbxsystem.Items.Add(syskey);
            }
            cbxsystem.Focus();

            // The row's stored pair, which is still the one from before the refused pick, is
            // removed, so later pairs move up one: [A, B, C] cleared at row 1 becomes [A, C].
            int channelllistIndex = lbxChannelNumber.SelectedIndex;
            if (m_customScanData.m_scanList.ElementAt(lbxScanListNames.SelectedIndex).m_systemGroupIndexList.Count > channelllistIndex)
            {
                m_customScanData.m_scanList.ElementAt(lbxScanListNames.SelectedIndex).m_systemGroupIndexList.RemoveAt(lbxChannelNumber.SelectedIndex);
            }
            // The rows are redrawn and the same row is reselected, which now shows the pair that
            // moved into it.
            UpdateChannelNumberList(lbxScanListNames.SelectedIndex);

            lbxChannelNumber.SelectedIndex = channelllistIndex;
        }

        /// <summary>
        /// This methods clears the current select and resets the P1 channel selection.
        /// </summary>
        private void ClearP1ChannelSelection()
        {
            // The P1 system combo is refilled from all configured systems without the empty first
            // entry, unlike PopulateAndSelectP1P2, which offers only this list's systems.
            cbxchannelp1.Items.Clear();
            cbxsystemp1.Items.Clear();
            cbxchannelp1.ResetText();
            cbxsystemp1.ResetText();

            foreach (string syskey in m_systemChanGrpInfo.Keys)
            {
                cbxsystemp1.Items.Add(syskey);
            }

            cbxsystemp1.Focus();
            // The stored P1 pair is cleared, so a refused pick leaves no priority 1.
            m_customScanData.m_scanList.ElementAt(lbxScanListNames.SelectedIndex).p1SystemName = string.Empty;
            m_customScanData.m_scanList.ElementAt(lbxScanListNames.SelectedIndex).p1channelGroupName = string.Empty;
        }

        /// <summary>
        /// This methods clears the current select and resets the P2 channel selection.
        /// </summary>
        private void ClearP2ChannelSelection()
        {
            cbxchannelp2.Items.Clear();
            cbxsystemp2.Items.Clear();
            cbxchannelp2.ResetText();
            cbxsystemp2.ResetText();

            foreach (string syskey in m_systemChanGrpInfo.Keys)
            {
                cbxsystemp2.Items.Add(syskey);
            }

            cbxsystemp2.Focus();
            m_customScanData.m_scanList.ElementAt(lbxScanListNames.SelectedIndex).p2SystemName = string.Empty;
            m_customScanData.m_scanList.ElementAt(lbxScanListNames.SelectedIndex).p2channelGroupName = string.Empty;
        }

        private void UpdateCSListWithConfiguredChannelsInfo()
        {
            // Every list's map is rebuilt on each call, not just the selected one, so each list
            // reflects its current rows and names; entries kept under names no longer in use are
            // not removed.
            for (int sIndex = 0; sIndex < m_customScanData.m_scanList.Count; sIndex++)
            {
                CustomScanData.ListData lData = m_customScanData.m_scanList.ElementAt(sIndex);
                Dictionary<string, List<string>> sysChanIndexList = new Dictionary<string, List<string>>();

                for (int i = 0; i < lData.m_systemGroupIndexList.Count; i++)
                {
                    CustomScanData.SystemChannelGroupData cData = lData.GetSystemChannelGroupInformationAt(i);
                    List<string> chanList = new List<string>();
                    // Pairs with an empty system are skipped. For a system seen before, the
                    // channel is appended to its existing list and the entry re-added, so rows
                    // (S1, A), (S2, B), (S1, C), (S1, A) give {S1: [A, C, A], S2: [B]}. Repeats
                    // are kept, and deleteToolStripMenuItem_Click counts them.
                    if (cData.systemName != string.Empty)
                    {
                        chanList.Add(cData.channelGroupName);
                        if (sysChanIndexList.ContainsKey(cData.systemName))
                        {
                            List<string> tempList = (List<string>)sysChanIndexList[cData.systemName];
                            tempList.Add(cData.channelGroupName);
                            chanList.RemoveRange(0, chanList.Count);
                            chanList = tempList;
                            sysChanIndexList.Remove(cData.systemName);
                        }
                        sysChanIndexList.Add(cData.systemName, chanList);
                    }
                }

                // The entry for this list's name is replaced by the fresh map.
                if (m_csListSysChanGrpInfo.ContainsKey(lData.ListName))
                {
                    m_csListSysChanGrpInfo.Remove(lData.ListName);
                }
                m_csListSysChanGrpInfo.Add(lData.ListName, sysChanIndexList);
            }
        }

        private void PopulateAndSelectP1P2()
        {
            // Fills the P1/P2 combos for the selected list from m_csListSysChanGrpInfo and selects
            // the stored priorities, dropping any that no longer match a row.
            CustomScanData.ListData m_scanData = new CustomScanData.ListData();
            try
            {
                m_scanData = m_customScanData.m_scanList.ElementAt(lbxScanListNames.SelectedIndex);
            }
            catch (ArgumentOutOfRangeException)
            {
                MessageBox.Show("Exception: While populating Custom Scan data to Custom Scan Options form");
            }

            cbxsystemp1.Items.Clear();
            cbxsystemp1.ResetText();
            cbxchannelp1.Items.Clear();
            cbxchannelp1.ResetText();
            cbxsystemp2.Items.Clear();
            cbxsystemp2.ResetText();
            cbxchannelp2.Items.Clear();
            cbxchannelp2.ResetText();
            Dictionary<string, List<string>> systChanIndexList = new Dictionary<string, List<string>>();
            if (m_csListSysChanGrpInfo.ContainsKey(m_scanData.ListName))
            {
                systChanIndexList = m_csListSysChanGrpInfo[m_scanData.ListName];
                // The system combos are filled only when the list holds a system: first an empty
                // entry meaning "none", then each system the list's rows use.
                if (systChanIndexList.Count != 0)
                {
                    cbxsystemp1.Items.Add(string.Empty);
                    cbxsystemp2.Items.Add(string.Empty);
                    foreach (string key in systChanIndexList.Keys)
                    {
                        cbxsystemp1.Items.Add(key);
                        cbxsystemp2.Items.Add(key);
                    }
                }
            }
            if (m_scanData.p1SystemName != string.Empty)
            {
                int sys1_number = cbxsystemp1.Items.IndexOf(m_scanData.p1SystemName);
                // Selecting the stored P1 system raises cbxsystemp1_SelectedIndexChanged, which
                // rewrites P1's system and fills the channel combo; the loop below adds only names
                // that handler left out, such as blank ones.
                cbxsystemp1.SelectedIndex = sys1_number;
                if (m_csListSysChanGrpInfo.ContainsKey(m_scanData.ListName))
                {
                    systChanIndexList = m_csListSysChanGrpInfo[m_scanData.ListName];

                    if (systChanIndexList.ContainsKey(m_scanData.p1SystemName))
                    {
                        foreach (string channel in systChanIndexList[m_scanData.p1SystemName])
                        {
                            if (!cbxchannelp1.Items.Contains(channel))
                            {
                                cbxchannelp1.Items.Add(channel);
                            }
                        }
                    }
                }
            }
            if (m_scanData.p1channelGroupName != string.Empty)
            {
                int ch1_number = cbxchannelp1.Items.IndexOf(m_scanData.p1channelGroupName);
                // Selecting the stored channel raises cbxchannelp1_SelectedIndexChanged, which
                // runs the limit and network checks again, with the limit warning silent during
                // load.
                cbxchannelp1.SelectedIndex = ch1_number;
                // The stored P1 channel is not among this list's groups for that system, for
                // example after its last row was changed, so P1 is cleared in both the combo and
                // the data.
                if (ch1_number < 0)
                {
                    cbxsystemp1.Items.Clear();
                    cbxsystemp1.ResetText();
                    m_customScanData.m_scanList.ElementAt(lbxScanListNames.SelectedIndex).p1SystemName = string.Empty;
                    m_customScanData.m_scanList.ElementAt(lbxScanListNames.SelectedIndex).p1channelGroupName = string.Empty;
                }
            }

            if (m_scanData.p2SystemName != string.Empty)
            {
                int sys2_number = cbxsystemp2.Items.IndexOf(m_scanData.p2SystemName);
                // Same steps as P1 for Priority 2: the selection raises
                // cbxsystemp2_SelectedIndexChanged before the channel combo is topped up.
                cbxsystemp2.SelectedIndex = sys2_number;
                if (m_csListSysChanGrpInfo.ContainsKey(m_scanData.ListName))
                {
                    systChanIndexList = m_csListSysChanGrpInfo[m_scanData.ListName];

                    if (systChanIndexList.ContainsKey(m_scanData.p2SystemName))
                    {
                        foreach (string channel in systChanIndexList[m_scanData.p2SystemName])
                        {
                            if (!cbxchannelp2.Items.Contains(channel))
                            {
                                cbxchannelp2.Items.Add(channel);
                            }
                        }
                    }
                }
            }
            if (m_scanData.p2channelGroupName != string.Empty)
            {
                int ch2_number = cbxchannelp2.Items.IndexOf(m_scanData.p2channelGroupName);
                cbxchannelp2.SelectedIndex = ch2_number;
                // A P2 channel no longer among the list's groups clears P2 in the combo and in the
                // data.
                if (ch2_number < 0)
                {
                    cbxsystemp2.Items.Clear();
                    cbxsystemp2.ResetText();
                    m_customScanData.m_scanList.ElementAt(lbxScanListNames.SelectedIndex).p2SystemName = string.Empty;
                    m_customScanData.m_scanList.ElementAt(lbxScanListNames.SelectedIndex).p2channelGroupName = string.Empty;
                }
            }
        }

        private void chbxDisableTrunkedGroups_CheckedChanged(object sender, EventArgs e)
        {
            // Checking this box while the other compatibility box is checked asks first: Yes
            // unchecks the other box, No unchecks this one. Either change raises the matching
            // handler again, with this condition now false.
            if (chbxDisableTrunkedGroups.Checked && chbxDisableCustomScan.Checked)
            {
                DialogResult dr = MessageBox.Show("\"Disable Custom Scan for Backward Compatibility\" will be disabled.\n Do you want to proceed?",
                    "Radio Personality Manager", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (dr == DialogResult.Yes)
                {
                    chbxDisableCustomScan.Checked = false;
                }
                else
                {
                    chbxDisableTrunkedGroups.Checked = false;
                }
            }
        }

        private void CustomScan_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Set before the controls lose focus during closing, so the LostFocus prompts stay
            // silent.
            bFormClosing = true;
        }
    }
}
