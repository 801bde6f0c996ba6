using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Jalvelin.SYRELIN.Data.Verification;
using Jalvelin.MDO;
using System.Xml;
using System.IO;

namespace Jalvelin.MUI
{
    public partial class MultipleMixedSystemZone : Form
    {
        private Jalvelin.MDO.MultipleMixedSystemZoneData m_originalMixedSystemZoneData = new Jalvelin.MDO.MultipleMixedSystemZoneData();
        private Jalvelin.MDO.MultipleMixedSystemZoneData m_mixedSystemZoneData = new Jalvelin.MDO.MultipleMixedSystemZoneData();
        private Jalvelin.MDO.MultipleMixedSystemZoneData.ZonesData m_zoneData = new Jalvelin.MDO.MultipleMixedSystemZoneData.ZonesData();
        private Dictionary<string, List<string>> m_systemChanGrpInfo = new Dictionary<string, List<string>>();
        private List<string> m_zoneGroupInfo = new List<string>();
        private List<string> m_originalZoneGroupInfo = new List<string>();
        private const string MSGBOX_CAPTION = "Radio Personality Manager";
        private const int MAX_NUM_ZONES = 50;
        private const int MAX_NUM_KNOB = 48;
        private const int INITIAL_INDEX = 0;
        /// <summary>
        /// Positions in m_zoneGroupInfo, the power-up selection: zone name, channel/group name and
        /// system name.
        /// </summary>
        private const int ZONE_INDEX = 0;
        private const int GROUP_CHANNEL_INDEX = 1;
        private const int SYSTEM_INDEX = 2;
        private string m_vafileName;
        private bool IsValidating = false;
        private bool IsFormClosing = false;
        /// <summary>
        /// Guards against nested channel group changes; see cbxChannelGroup_SelectedIndexChanged.
        /// </summary>
        private bool setFlag = false;
        private bool isHelpKeyPressed = false;
        private int knobnumberindex = 0;
        /// <summary>
        /// Knob indexes of inserted knobs that do not have a pair yet. Only the first
        /// knobInsertedIndexListCount entries are used, and a zeroed entry marks a knob that got
        /// its pair.
        /// </summary>
        private int[] knobInsertedIndexList = new int[MAX_NUM_KNOB];
        private bool IsKnobInserted = false;
        private int knobInsertedIndexListCount = 0;
        /// <summary>
        /// One more than the number of knob slots shown as in use; set by UpdateKnobNumberList.
        /// </summary>
        int validknobIndex = 1;
        private bool m_isZoneSelected;
        /// <summary>
        /// Zone names in their order before the last zone delete, zone move or knob insert.
        /// </summary>
        private List<string> originalZoneList = new List<string>();
        private bool m_VAEnable;
        private bool bIsUnityPortable;
        private bool IsOmapType;
        private bool m_isUnityCh721Type;

        #region MultipleMixedSystemZone class constructor

        /// <summary>
        /// Short form with no power-up data, platform XML or radio type flags. The long name stays
        /// enabled, and the power-up and three-position switch checks never apply.
        /// </summary>
        public MultipleMixedSystemZone(Jalvelin.MDO.MultipleMixedSystemZoneData mszData, Dictionary<string, List<string>> systemChanGrpInfo)
        {
            InitializeComponent();
            m_originalMixedSystemZoneData = mszData;
            m_mixedSystemZoneData = CopyZoneData(mszData);
            m_systemChanGrpInfo = systemChanGrpInfo;

            // Populate the list box
            for (int i = 1; i <= MAX_NUM_KNOB; i++)
            {
                // Width 2 right-aligns the number: 1 becomes " 1" and 48 stays "48".
                string num = string.Format("{0,2:G}", i);
                lbxKnobNumber.Items.Add(num);
            }

            AppDomain MyDomain = AppDomain.CurrentDomain;
            String strBaseDir = MyDomain.BaseDirectory;
            string strHelpFile = strBaseDir + @"radpersmgr.chm";
            this.helpProvider1.HelpNamespace = strHelpFile;
        }

        public MultipleMixedSystemZone(Jalvelin.MDO.MultipleMixedSystemZoneData mszData, Dictionary<string, List<string>> systemChanGrpInfo, List<string> zoneGroupInfo, bool isZoneSelected, string xmlData, bool isUnityP, bool isOmapType, bool VAEnable, bool isUnityCH721)
        {
            InitializeComponent();
            m_originalMixedSystemZoneData = mszData;
            m_mixedSystemZoneData = CopyZoneData(mszData);
            m_systemChanGrpInfo = systemChanGrpInfo;

            // Populate the list box
            for (int i = 1; i <= MAX_NUM_KNOB; i++)
            {
                string num = string.Format("{0,2:G}", i);
                lbxKnobNumber.Items.Add(num);
            }

            AppDomain MyDomain = AppDomain.CurrentDomain;
            String strBaseDir = MyDomain.BaseDirectory;
            string strHelpFile = strBaseDir + @"radpersmgr.chm";
            this.helpProvider1.HelpNamespace = strHelpFile;

            // loop to get zonegroupdata
            foreach (string group in zoneGroupInfo)
            {
                // Two separate lists: m_zoneGroupInfo is edited, and m_originalZoneGroupInfo is
                // returned until OK replaces it.
                m_zoneGroupInfo.Add(group);
                m_originalZoneGroupInfo.Add(group);
            }

            m_isZoneSelected = isZoneSelected;

            m_VAEnable = VAEnable;
            // An empty XML string leaves PlatformData unchanged. The three-position switch code
            // reads progButtons from it.
            if(xmlData != string.Empty)
            {
                m_mixedSystemZoneData.PlatformData.LoadXml(xmlData);
            }

            bIsUnityPortable = isUnityP;
            m_isUnityCh721Type = isUnityCH721;
            originalZoneList.Clear();
            foreach(Jalvelin.MDO.MultipleMixedSystemZoneData.ZonesData zDataList in mszData.m_zonesList)
            {
                originalZoneList.Add(zDataList.zoneName);
            }

            //to check radio is omap
            IsOmapType = isOmapType;
            // OMAP and CH721 radios take no long name, so the box is emptied and disabled.
            if (IsOmapType || m_isUnityCh721Type)
            {
                this.tbxLongName.Text = "";
                this.tbxLongName.Enabled = false;
                this.lblLongName.Enabled = false;
            }
        }

        /// <summary>
        /// The copy the dialog edits, so that the caller's data stays as it was unless OK commits
        /// the copy.
        /// </summary>
        private static Jalvelin.MDO.MultipleMixedSystemZoneData CopyZoneData(Jalvelin.MDO.MultipleMixedSystemZoneData mszData)
        {
            Jalvelin.MDO.MultipleMixedSystemZoneData copy = new Jalvelin.MDO.MultipleMixedSystemZoneData();
            foreach (Jalvelin.MDO.MultipleMixedSystemZoneData.ZonesData zone in mszData.m_zonesList)
            {
                copy.AddZoneInformation(zone.zoneName, zone.zoneLongName, zone.audioFileName, zone.audioFileIndex);
                copy.m_zonesList.Last().m_systemGroupIndexList.AddRange(zone.m_systemGroupIndexList);
            }
            copy.ZoneCount = mszData.ZoneCount;
            copy.PlatformData = (XmlDocument)mszData.PlatformData.Clone();
            return copy;
        }

        #endregion

        public Jalvelin.MDO.MultipleMixedSystemZoneData Data
        {
            get
            {
                // Returns the data committed by OK; before that, the object passed to the
                // constructor.
                return m_originalMixedSystemZoneData;
            }
        }

        public List<string> UpdatedZoneGroupInfo
        {
            get
            {
                return m_originalZoneGroupInfo;
            }
        }

        public string VAFileName
        {
            get { return m_vafileName; }
            set { m_vafileName = value; }
        }

        #region MultipleMixedSystemZone_Load Event Handler
        /// <summary>
        /// Populates the list boxes and selects the first zone.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MultipleMixedSystemZone_Load(object sender, EventArgs e)
        {
            // Sets the MultipleMixedSystemZone as child window of the SYRELIN
            System.Diagnostics.Process thisProcess;

            // Makes this process's main window the owner, so the dialog centres over it.
            thisProcess = System.Diagnostics.Process.GetCurrentProcess();
            Form ParentForm = (Form)Form.FromHandle(thisProcess.MainWindowHandle);
            this.Owner = ParentForm;
            this.CenterToParent();

            // With no zones, every editing control starts disabled.
            if (m_mixedSystemZoneData.m_zonesList.Count == 0)
            {
                blankScreenZoneData();
            }

            for (int i = 0; i < m_mixedSystemZoneData.m_zonesList.Count; i++)
            {
                this.lbxZoneNames.Items.Add(m_mixedSystemZoneData.m_zonesList.ElementAt(i).zoneName.ToString());
            }
            // Compacts each zone's knobs on load, so each list starts with its valid knobs.
            SortKnobItemsList(m_mixedSystemZoneData.m_zonesList.Count);
            if(m_mixedSystemZoneData.m_zonesList.Count != 0) 
						{
            	// Select the first item in both of the list boxes
            	this.lbxZoneNames.SetSelected(INITIAL_INDEX, true);
						}
            // The VA controls start disabled and are enabled only when voice annunciation is on.
            EnableVAControlsforMultipleMixedSystemZones(false);
            if (m_VAEnable)
            {
                EnableVAControlsforMultipleMixedSystemZones(true);
            }
        }
        #endregion

        #region populate_form Function
        /// <summary>
        /// Displays the data of the list box, zoneNames' selected index to the form.
        /// </summary>
        /// <param name="zonenameindex">Integer: Contains the selected index of the zoneNames list box.</param>
        /// <param name="knobnumberindex">Integer: Contains the selected index of the knobnumber list box.</param>
        private void populate_form(int zonenameindex, int knobnumberindex)
        {
            // The zone list can report no selection (-1). The form is left as it is then.
            if (zonenameindex == -1)
            {
                return;
            }

            this.tbxLongName.Clear();
            this.tbxaudiofilename.Clear();
            this.tbxaudiofileindex.Clear();
            int mlistcount;

            mlistcount = m_mixedSystemZoneData.m_zonesList.Count;

            if (mlistcount == 0)
            {
                return;
            }
            // At 50 zones New Zone is disabled.
            if (mlistcount == MAX_NUM_ZONES)
            {
                this.btnNewZone.Enabled = false;
            }

            try
            {
                this.tbxLongName.Text = m_mixedSystemZoneData.m_zonesList.ElementAt(zonenameindex).zoneLongName.ToString();
                this.tbxaudiofilename.Text = m_mixedSystemZoneData.m_zonesList.ElementAt(zonenameindex).audioFileName.ToString();
                this.tbxaudiofileindex.Text = m_mixedSystemZoneData.m_zonesList.ElementAt(zonenameindex).audioFileIndex.ToString();
            }
            catch (ArgumentOutOfRangeException)
            {
                MessageBox.Show("Exception: While populating zone data to Multiple Mixed System Zone form");
            }
            // Rebuilds the 48 knob labels for this zone, then selects a knob. That fills the combo
            // boxes through lbxKnobNumber_SelectedIndexChanged.
            UpdateKnobNumberList(zonenameindex, true, false);
            this.lbxKnobNumber.SetSelected(knobnumberindex, true);
        }
        #endregion

        #region lbxKnobNumber_SelectedIndexChanged Event Handler
        /// <summary>
        /// Updates the systems and channels combo boxes according to the index 
        /// of the knob selected in the knobnumbers list box.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lbxKnobNumber_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.cbxSystems.Items.Clear();
            this.cbxChannelGroup.Items.Clear();

            //Need to assign it to the global index to access when inserting a knob data
            knobnumberindex = this.lbxKnobNumber.SelectedIndex;

            this.cbxSystems.Text = "";
            this.cbxChannelGroup.Text = "";
            Jalvelin.MDO.MultipleMixedSystemZoneData.ZonesData dz = new Jalvelin.MDO.MultipleMixedSystemZoneData.ZonesData();

            try
            {
                dz = m_mixedSystemZoneData.m_zonesList.ElementAt(this.lbxZoneNames.SelectedIndex);
            }
            catch (ArgumentOutOfRangeException)
            {
                MessageBox.Show("Exception: While loading Zone Data for selected zone");
            }
            foreach (string sys in m_systemChanGrpInfo.Keys)
            {
                this.cbxSystems.Items.Add(sys);
            }

            Jalvelin.MDO.MultipleMixedSystemZoneData.SystemChannelGroupData systemGroup = new Jalvelin.MDO.MultipleMixedSystemZoneData.SystemChannelGroupData();

            //Check the knobnumbers list is not empty and exception arises when selectedindex -1 is passed as argument
            if (dz.m_systemGroupIndexList.Count != 0)
            {
                try
                {
                    // An index past the end of the knob list, or -1, is shown as an empty knob.
                    systemGroup = dz.m_systemGroupIndexList.ElementAt(this.lbxKnobNumber.SelectedIndex);
                }
                catch (ArgumentOutOfRangeException)
                {
                    systemGroup.systemName = "";
                    systemGroup.channelGroupName = "";
                }

                // The system has to be selected before the channel group. Setting
                // cbxSystems.SelectedIndex runs cbxSystems_SelectedIndexChanged, which fills
                // cbxChannelGroup with that system's groups; until then IndexOf below finds
                // nothing and returns -1. That handler also stores the knob with an empty channel
                // group, which the channel group selection then replaces with the full pair.
                if (systemGroup.systemName != "")
                {
                    int itemIndex = this.cbxSystems.Items.IndexOf(systemGroup.systemName);
                    this.cbxSystems.SelectedIndex = itemIndex;
                }
                // Selecting the channel group runs cbxChannelGroup_SelectedIndexChanged while
                // setFlag is still false, so the knob labels are rebuilt once for this selection.
                // The setFlag = false just below lets the next channel group change rebuild them
                // again.
                if (systemGroup.channelGroupName != "")
                {
                    int itemIndex1 = this.cbxChannelGroup.Items.IndexOf(systemGroup.channelGroupName);
                    this.cbxChannelGroup.SelectedIndex = itemIndex1;
                } 
                //setflag is used here to invoke the cbxChannelGroup_SelctedIndexChanged 
                //only once when UpdateKnobNumberList function is called.
                setFlag = false;
            }
        }
        #endregion

        #region lbxZoneNames_DoubleClick Event Handler
        /// <summary>
        /// Context Menu events which is associated with lbxZoneNames
        /// </summary>
        private void lbxZoneNames_DoubleClick(object sender, EventArgs e)
        {
            lbxZone_MenuStripItemState();
            cntxZoneMenuStrip.Show(MousePosition);
        }
        #endregion

        #region lbxKnobNumber_DoubleClick Event Handler
        /// <summary>
        /// Context menu events which is associated with the Knobs
        /// </summary>
        private void lbxKnobNumber_DoubleClick(object sender, EventArgs e)
        {
            lbxKnob_MenuStripItemState();
            cntxKnobMenuStrip.Show(MousePosition);
        }
        #endregion

        #region lbxZoneNames_RightClick Event Handler
        /// <summary>
        /// Context Menu events (Right Click) which is associated with lbxZoneNames
        /// </summary>
        private void lbxZoneNames_RightClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                //changes the selection if right-click is at some valid zone item
                if (lbxZoneNames.IndexFromPoint(e.Location) >= 0)
                {
                    // IndexFromPoint returns -1 below the last item; the selection is kept then,
                    // and the menu opens for it.
                    lbxZoneNames.SetSelected(lbxZoneNames.IndexFromPoint(e.Location), true);
                }
                lbxZone_MenuStripItemState();
                cntxZoneMenuStrip.Show(MousePosition);
            }
        }
        #endregion

        #region lbxKnobNumber_RightClick Event Handler
        /// <summary>
        /// Context menu (Right Click) events which is associated with the Knobs
        /// </summary>
        private void lbxKnobNumber_RightClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                //changes the selection if right-click is at some valid Knob item 
                if (lbxKnobNumber.IndexFromPoint(e.Location) >= 0)
                {
                    lbxKnobNumber.SetSelected(lbxKnobNumber.IndexFromPoint(e.Location), true);
                }
                lbxKnob_MenuStripItemState();
                cntxKnobMenuStrip.Show(MousePosition);
            }
        }
        #endregion

        #region lbxZone_MenuStripItemState Method
        /// <summary>
        /// Toggle the MenuItem state based on Index (to enable /disable on empty index)
        /// </summary>
        private void lbxZone_MenuStripItemState()
        {
            bool bMenuItemEnabled = true;

            // Without a selection, only New stays enabled.
            if (lbxZoneNames.SelectedIndex < 0)
            {
                bMenuItemEnabled = false;
            }

            deleteToolStripMenuItem.Enabled = bMenuItemEnabled;
            moveDownToolStripMenuItem.Enabled = bMenuItemEnabled;
            moveUpToolStripMenuItem.Enabled = bMenuItemEnabled;
            renameToolStripMenuItem.Enabled = bMenuItemEnabled;
        }
        #endregion

        #region lbxKnob_MenuStripItemState Method
        /// <summary>
        /// Toggle the MenuStrip state based on Index
        /// </summary>
        private void lbxKnob_MenuStripItemState()
        {
            bool bMenuItemEnabled = true;

            // Without a knob selection, only Insert stays enabled.
            if (lbxKnobNumber.SelectedIndex < 0)
            {
                bMenuItemEnabled = false;
            }

            deleteToolStripMenuItem1.Enabled = bMenuItemEnabled;
            moveDownToolStripMenuItem1.Enabled = bMenuItemEnabled;
            moveUpToolStripMenuItem1.Enabled = bMenuItemEnabled;
        }
        #endregion

        #region lbxZoneNames_SelectedIndexChanged Event Handler
        /// <summary>
        /// populates the screen based on the selection made
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lbxZoneNames_SelectedIndexChanged(object sender, EventArgs e)
        {
            populate_form(this.lbxZoneNames.SelectedIndex, INITIAL_INDEX);
        }
        #endregion

        #region tbxLongName_TextChanged Event Handler
        private void tbxLongName_TextChanged(object sender, EventArgs e)
        {

        }
        #endregion

        #region tbxLongName_KeyPress Event Handler
        /// <summary>
        /// Rejects the keys that are not valid in a long name
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbxLongName_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Characters the check rejects never reach the box. Upper case and the 16-character
            // limit come from the control's settings.
            if (!DVEngine.VerifyNameorLongName(e.KeyChar))
            {
                e.Handled = true;
            }
        }
        #endregion

        #region tbxZone_KeyDown Event Handler

        private void tbxLongName_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter runs the same validation and close as OK.
            if (e.KeyCode == Keys.Return)
            {
                btnOK_Click(null, EventArgs.Empty);
            }
        }
        #endregion

        #region tbxLongName_LostFocus Event Handler
        private void tbxLongName_LostFocus(object sender, EventArgs e)
        {
            string strLongName = tbxLongName.Text;

            // The long name is written back only when the box loses focus, because TextChanged
            // does nothing. A zone must be selected.
            if (m_mixedSystemZoneData.m_zonesList.ElementAt(this.lbxZoneNames.SelectedIndex).zoneLongName != strLongName)
                m_mixedSystemZoneData.m_zonesList.ElementAt(this.lbxZoneNames.SelectedIndex).zoneLongName = strLongName;
        }
        #endregion

        #region cbxSystems_SelectedIndexChanged Event

        private void cbxSystems_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Choosing a system stores it for the selected knob with an empty channel group, so a
            // knob never keeps a group from its previous system.
            // cbxChannelGroup_SelectedIndexChanged completes the pair.
            Jalvelin.MDO.MultipleMixedSystemZoneData.SystemChannelGroupData systemGroup = new Jalvelin.MDO.MultipleMixedSystemZoneData.SystemChannelGroupData();
            systemGroup.systemName = this.cbxSystems.SelectedItem.ToString();
            systemGroup.channelGroupName = "";

            // RemoveAt then Insert replaces the slot in place and keeps the list length. When the
            // knob index is past the end of the list or is -1, RemoveAt throws before anything
            // changes, and the entry is appended instead.
            try
            {
                // Update the Systems names arraylist
                m_mixedSystemZoneData.m_zonesList.ElementAt(this.lbxZoneNames.SelectedIndex).m_systemGroupIndexList.RemoveAt(this.lbxKnobNumber.SelectedIndex);
                m_mixedSystemZoneData.m_zonesList.ElementAt(this.lbxZoneNames.SelectedIndex).m_systemGroupIndexList.Insert(this.lbxKnobNumber.SelectedIndex, systemGroup);
            }
            catch (ArgumentOutOfRangeException)
            {
                m_mixedSystemZoneData.m_zonesList.ElementAt(this.lbxZoneNames.SelectedIndex).m_systemGroupIndexList.Add(systemGroup);
            }

            // Populate the second list box to the selected systems
            this.cbxChannelGroup.Items.Clear();

            if (cbxSystems.SelectedItem != null)
            {
                // Blank channel group names are left out of the list. The indexer needs the
                // selected system to be a key of m_systemChanGrpInfo; cbxSystems is filled from
                // those keys.
                foreach (string channelgroup in m_systemChanGrpInfo[this.cbxSystems.SelectedItem.ToString()])
                {
                    if (channelgroup.Trim() != String.Empty)
                        this.cbxChannelGroup.Items.Add(channelgroup);
                }
            }
        }
        #endregion

        #region cbxChannelGroup_SelectedIndexChanged Event
        /// <summary>
        /// Event handler for the channel group combo box which is selected.
        /// </summary>

        private void cbxChannelGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both combo boxes need a selection here. The channel group box is only filled after a
            // system is selected.
            Jalvelin.MDO.MultipleMixedSystemZoneData.SystemChannelGroupData systemGroup = new Jalvelin.MDO.MultipleMixedSystemZoneData.SystemChannelGroupData();
            systemGroup.channelGroupName = this.cbxChannelGroup.SelectedItem.ToString();
            systemGroup.systemName = this.cbxSystems.SelectedItem.ToString();
            
            int currentknobindex = this.lbxKnobNumber.SelectedIndex;

            // validknobIndex is one more than the number of knob slots UpdateKnobNumberList last
            // counted as in use, so slots 0 to validknobIndex - 2 are in use. For a knob beyond
            // the next free slot, the entry at the selected index is blanked, so the list keeps
            // its length, and the pair is written to slot validknobIndex - 1 instead. Example:
            // validknobIndex 4 means three knobs are in use; choosing knob 7 (index 6) gives
            // 6 - 3 = 3 >= 1, so the pair goes to index 3 and shows as knob 4.
            try
            {
                //After deleting knob reset and add valid knob to end of list.
                if (this.lbxKnobNumber.SelectedIndex - (validknobIndex - 1) >= 1)
                {
                    currentknobindex = (validknobIndex - 1);
                    Jalvelin.MDO.MultipleMixedSystemZoneData.SystemChannelGroupData blankGroup = new Jalvelin.MDO.MultipleMixedSystemZoneData.SystemChannelGroupData();
                    blankGroup.systemName = "";
                    blankGroup.channelGroupName = "";
                    m_mixedSystemZoneData.m_zonesList.ElementAt(this.lbxZoneNames.SelectedIndex).m_systemGroupIndexList.RemoveAt(this.lbxKnobNumber.SelectedIndex);
                    m_mixedSystemZoneData.m_zonesList.ElementAt(this.lbxZoneNames.SelectedIndex).m_systemGroupIndexList.Insert(this.lbxKnobNumber.SelectedIndex, blankGroup);
                }
                // Update the Channel names arraylist
                m_mixedSystemZoneData.m_zonesList.ElementAt(this.lbxZoneNames.SelectedIndex).m_systemGroupIndexList.RemoveAt(currentknobindex);
                m_mixedSystemZoneData.m_zonesList.ElementAt(this.lbxZoneNames.SelectedIndex).m_systemGroupIndexList.Insert(currentknobindex, systemGroup);

                //clear KnobInsertedIndexList when inserting knob after deleting knob
                for (int i = 0; i < knobInsertedIndexListCount; i++)
                {
                    // Once an inserted knob gets its pair, its marker is set to 0.
                    // knobInsertedIndexListCount is not reduced, so the zeroed entry is still
                    // scanned afterwards.
                    if(currentknobindex == knobInsertedIndexList[i])
                    {
                        knobInsertedIndexList[i] = 0;
                        break;
                    }
                }
            }
            catch (ArgumentOutOfRangeException)
            {
                m_mixedSystemZoneData.m_zonesList.ElementAt(this.lbxZoneNames.SelectedIndex).m_systemGroupIndexList.Add(systemGroup);
            }

            // setFlag lets only the outermost channel group change rebuild the knob labels.
            // Setting lbxKnobNumber.SelectedIndex runs lbxKnobNumber_SelectedIndexChanged again,
            // which reselects this combo box and re-enters this method. The guard stops that
            // nested call, and the knob handler then clears setFlag.
            if(!setFlag)
            {
                // set KnobID in syrelin to knob selected
                setFlag = true;
                UpdateKnobNumberList(this.lbxZoneNames.SelectedIndex, false, false);
                // Reselects the knob that now holds the pair. This can be currentknobindex rather
                // than the knob the user clicked.
                this.lbxKnobNumber.SelectedIndex = currentknobindex;
            }
           
        }
        #endregion

        #region btnTabView_Click Event Handler
        /// <summary>
        /// To view the data in tabular fashion
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnTabView_Click(object sender, EventArgs e)
        {
            //Data in this list are bound to grid view cell so atleast 48 items must be in list
            Jalvelin.MDO.MultipleMixedSystemZoneData.ZonesData zonedata = new Jalvelin.MDO.MultipleMixedSystemZoneData.ZonesData();
            // The padding stays in the zone's knob list after the tabular view closes. With no
            // zone selected, the tabular view gets a new empty ZonesData.
            try
            {
                zonedata = m_mixedSystemZoneData.m_zonesList.ElementAt(this.lbxZoneNames.SelectedIndex);
                if( zonedata.m_systemGroupIndexList.Count < MAX_NUM_KNOB)
                {
                    for (int i = zonedata.m_systemGroupIndexList.Count; i < MAX_NUM_KNOB; i++ )
                    {
                        Jalvelin.MDO.MultipleMixedSystemZoneData.SystemChannelGroupData systemGroup = new Jalvelin.MDO.MultipleMixedSystemZoneData.SystemChannelGroupData();
                        systemGroup.systemName = "";
                        systemGroup.channelGroupName = "";
                        zonedata.m_systemGroupIndexList.Add(systemGroup);
                    }
                }    
            }
            catch (ArgumentOutOfRangeException)
            {
                MessageBox.Show("Exception: While loading Zone Data for tabular view");
            }

            // Show the Tab view form
            TabMultipleMixedSystemZone mMixedSystemZoneTabform = new TabMultipleMixedSystemZone(zonedata);
            mMixedSystemZoneTabform.ShowDialog();
        }
        #endregion

        #region EnableFormControls Function
        /// <summary>
        /// Activates and deactivates the form controls
        /// </summary>
        /// <param name="bEnable">Boolean: Whether the controls should be disabled or not.</param>
        private void EnableAllControls(bool bEnable)
        {
            // On OMAP and CH721 radios the long name stays disabled and empty whatever bEnable is;
            // the constructor applies the same rule.
            this.lblZoneNames.Enabled = bEnable;
            if (IsOmapType || m_isUnityCh721Type)
            {
                this.tbxLongName.Text = "";
                this.tbxLongName.Enabled = false;
                this.lblLongName.Enabled = false;
            }
            else
            {
                this.tbxLongName.Enabled = bEnable;
                this.lblLongName.Enabled = bEnable;
            }
            this.gbxZoneOptions.Enabled = bEnable;
            this.gbxKnobSettings.Enabled = bEnable;
            this.lblChannelGroup.Enabled = bEnable;
            this.lblSystem.Enabled = bEnable;
            this.cbxChannelGroup.Enabled = bEnable;
            this.cbxSystems.Enabled = bEnable;
            this.lblKnobNumber.Enabled = bEnable;
            this.lbxKnobNumber.Enabled = bEnable;
            this.btnTabView.Enabled = bEnable;
        }
        #endregion

        #region EnableVAControlsforMultipleMixedSystemZones Method
        /// <summary>
        /// Activates and deactivates the form controls 
        /// which are associated with Voice Annunciation (VA)
        /// </summary>
        /// <param name="enable">Boolean: Whether the controls should be disabled or not.</param>
        private void EnableVAControlsforMultipleMixedSystemZones(bool enable)
        {
            this.btnSelectAudio.Enabled = enable;
            this.lblaudiofilename.Enabled = enable;
            this.tbxaudiofilename.Enabled = enable;
            this.lblaudiofileindex.Enabled = enable;
            this.tbxaudiofileindex.Enabled = enable;
            this.gbxVoiceAnnunciation.Enabled = enable;
        }
        #endregion

        #region NewZoneButton Event Handler
        /// <summary>
        /// Adds a new zone to the Mutiple Mixed System Zone
        /// </summary>
        private void btnNewZone_Click(object sender, EventArgs e)
        {
            NewZone newzoneform = new NewZone();

            if (newzoneform.ShowDialog() == DialogResult.OK)
            {
                if (lbxZoneNames.Items.Contains(newzoneform.ZoneName.ToString()))
                {
                    MessageBox.Show("You already have a Zone with that name.",
                           MSGBOX_CAPTION,
                           MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (IslbxZoneNamesFull())
                    return;

                // Add the new zone name to the listbox
                lbxZoneNames.Items.Add(newzoneform.ZoneName);

                // Add this zone to the zone list
                Jalvelin.MDO.MultipleMixedSystemZoneData.ZonesData m_newZoneData = new Jalvelin.MDO.MultipleMixedSystemZoneData.ZonesData();
                m_newZoneData.zoneName = newzoneform.ZoneName.ToString();
                m_newZoneData.zoneLongName = "";
                m_newZoneData.audioFileName = "";
                m_newZoneData.audioFileIndex = "";
                
                // Added to the list box and the zone list in the same order, so a list box index
                // matches the m_zonesList index.
                m_mixedSystemZoneData.m_zonesList.Add(m_newZoneData);

                // Enable all the form controls if this is the first zone
                if (lbxZoneNames.Items.Count == 1)
                {
                    // The controls were disabled by blankScreenZoneData while there were no zones.
                    EnableAllControls(true);
                }

                // Highlight the new zone
                int index = lbxZoneNames.Items.IndexOf(newzoneform.ZoneName);
                // Selecting the zone populates the form while its knob list is still empty.
                // initZoneData then adds the 48 blank entries.
                lbxZoneNames.SetSelected(index, true);

                // Initial System and ChannelGroup combo box values for knobs.
                initZoneData(index);
            }
        }
        #endregion

        #region OKButton Event Handler
        /// <summary>
        /// Saves whatever user has done to the multiple mixed zone and saves lot of checks that
        /// needs to be taken
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // With no zones nothing is validated, and the dialog still closes with OK.
            if (lbxZoneNames.Items.Count != 0)
            {
                // checks system and channelgroup
                // validates selection of system and group based on at-least one knob is
                // associated with system, channelgroup
                if (validateSystemGrpData(lbxZoneNames.SelectedIndex, lbxKnobNumber.SelectedIndex))
                    return;

                // validates that all zones in current data has knob assigned
                // if knob is not assigned, it displays the zone name that does not have any knob assigned
                if (validateEmptyZone())
                    return;

                // Entries past knobInsertedIndexListCount are scanned too and hold 0. The knob
                // check runs only when the selected knob matches a marker.
                if(knobInsertedIndexList != null)
                {
                    // validates if status of system for the inserted knob is valid
                    foreach (int item in knobInsertedIndexList)
                    {
                        if (item == this.lbxKnobNumber.SelectedIndex)
                        {
                            if(validateKnobData(lbxZoneNames.SelectedIndex, lbxKnobNumber.SelectedIndex))
                                return;
                        }
                   }
                }

                // Commits the working data and the power-up zone/group list, so Data and
                // UpdatedZoneGroupInfo return them.
                m_originalMixedSystemZoneData = m_mixedSystemZoneData;
                m_mixedSystemZoneData.ZoneCount = m_mixedSystemZoneData.m_zonesList.Count;
                m_originalMixedSystemZoneData.ZoneCount = m_mixedSystemZoneData.ZoneCount;
                m_originalZoneGroupInfo = m_zoneGroupInfo;
                m_originalMixedSystemZoneData.PlatformData = m_mixedSystemZoneData.PlatformData;

                // Sort the knobs. If there is any knob without a system and chan/group,
                // those knobs will be moved to the end of the list.
                SortKnobItemsList(m_mixedSystemZoneData.ZoneCount);
            }
            else
            {
                // With every zone deleted, the empty working data is committed all the same.
                m_originalMixedSystemZoneData = m_mixedSystemZoneData;
            }

            // Validation failures return above without closing.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        #endregion

        #region CancelButton Event Handler
        /// <summary>
        /// cancels the current data and no data saving is done
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region New Menu Event Handler
        /// <summary>
        /// Create a new qual zone.
        /// </summary>
        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same steps as btnNewZone_Click.
            NewZone newzoneform = new NewZone();

            if (newzoneform.ShowDialog() == DialogResult.OK)
            {
                if (lbxZoneNames.Items.Contains(newzoneform.ZoneName.ToString()))
                {
                    MessageBox.Show("You already have a Zone with that name.",
                           MSGBOX_CAPTION,
                           MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (IslbxZoneNamesFull())
                    return;

                // Add the new zone name to the listbox
                lbxZoneNames.Items.Add(newzoneform.ZoneName);

                // Add this zone to the zone list
                Jalvelin.MDO.MultipleMixedSystemZoneData.ZonesData m_newZoneData = new Jalvelin.MDO.MultipleMixedSystemZoneData.ZonesData();
                m_newZoneData.zoneName = newzoneform.ZoneName.ToString();
                m_newZoneData.zoneLongName = "";
                m_newZoneData.audioFileName = "";
                m_newZoneData.audioFileIndex = "";
                m_mixedSystemZoneData.m_zonesList.Add(m_newZoneData);

                // Enable all the form controls if this is the first zone
                if (lbxZoneNames.Items.Count == 1)
                {
                    EnableAllControls(true);
                }

                // Highlight the new zone
                int index = lbxZoneNames.Items.IndexOf(newzoneform.ZoneName);
                lbxZoneNames.SetSelected(index, true);

                // Initial System and ChannelGroup combo box values for knobs.
                initZoneData(index);
            }
        }

        /// <summary>
        /// True when any of switch positions A, B or C has function "ZONE" and an index equal to
        /// zoneIndex written as a decimal string. The progButtons node and all six attributes must
        /// be present in PlatformData.
        /// </summary>
        private bool IsZoneReferencedIn3PosSwitch(int zoneIndex)
        {
            XmlNode platformXmlNodeParent = m_mixedSystemZoneData.PlatformData.SelectSingleNode("platformConfig/progButtons");
            XmlAttribute a3PosAFunc = (XmlAttribute)platformXmlNodeParent.Attributes["_3PosAFunc"];
            XmlAttribute a3PosBFunc = (XmlAttribute)platformXmlNodeParent.Attributes["_3PosBFunc"];
            XmlAttribute a3PosCFunc = (XmlAttribute)platformXmlNodeParent.Attributes["_3PosCFunc"];
            XmlAttribute a3PosAIndex = (XmlAttribute)platformXmlNodeParent.Attributes["_3PosAIndex"];
            XmlAttribute a3PosBIndex = (XmlAttribute)platformXmlNodeParent.Attributes["_3PosBIndex"];
            XmlAttribute a3PosCIndex = (XmlAttribute)platformXmlNodeParent.Attributes["_3PosCIndex"];

            string v3PosAFunc = a3PosAFunc.Value;
            string v3PosBFunc = a3PosBFunc.Value;
            string v3PosCFunc = a3PosCFunc.Value;
            string v3PosAIndex = a3PosAIndex.Value;
            string v3PosBIndex = a3PosBIndex.Value;
            string v3PosCIndex = a3PosCIndex.Value;

            string zoneIndexStr = zoneIndex.ToString();

            if ((v3PosAFunc == "ZONE" && zoneIndexStr == v3PosAIndex) ||
                (v3PosBFunc == "ZONE" && zoneIndexStr == v3PosBIndex) ||
                (v3PosCFunc == "ZONE" && zoneIndexStr == v3PosCIndex) )
            {
                return true;
            }

            return false;
        }
        #endregion

        #region Delete Event Hanlder For ZoneList
        /// <summary>
        /// Delete a qual selected zone.
        /// </summary>
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int zoneIndex = 0;
            zoneIndex = lbxZoneNames.SelectedIndex;
            string currZone = lbxZoneNames.Items[zoneIndex].ToString();    
            
            // The three-position switch refers to zones by position. On Unity portable radios a
            // zone it points to cannot be deleted.
            if (bIsUnityPortable && IsZoneReferencedIn3PosSwitch(zoneIndex))
            {
                MessageBox.Show("All references to this zone by Three Position Switch List must be deleted first!",
                    MSGBOX_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            
            // m_zoneGroupInfo[ZONE_INDEX] holds the power-up zone name. If it is this zone and the
            // power-up option is selected, the delete is refused; otherwise the reference is
            // cleared.
            if(m_zoneGroupInfo.Count != 0)
            {
                if(currZone.Equals(m_zoneGroupInfo[ZONE_INDEX]))
                {
                    if(m_isZoneSelected)       
                    {
                        MessageBox.Show("All references to this zone by powerup options must be deleted first!",
                                          MSGBOX_CAPTION,
                                          MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    m_zoneGroupInfo[ZONE_INDEX] = String.Empty;
                }
             }

            // Names are captured before the removal so Adjust3PosIndexes can turn each old switch
            // position back into a zone name.
            originalZoneList.Clear();
            foreach (Jalvelin.MDO.MultipleMixedSystemZoneData.ZonesData zDataList in m_mixedSystemZoneData.m_zonesList)
            {
                originalZoneList.Add(zDataList.zoneName);
            }

            // The list box and the zone list are removed at the same index. The rest of the form
            // indexes m_zonesList by the list box selection, so the two must stay in the same
            // order.
            lbxZoneNames.Items.RemoveAt(zoneIndex);
            m_mixedSystemZoneData.m_zonesList.RemoveAt(zoneIndex);
            if (lbxZoneNames.Items.Count != 0)
            {
                this.lbxZoneNames.SetSelected(INITIAL_INDEX, true);
            }
            else
            {
                //When selected zone is deleted, no zone left in the SYRELIN then make the zone description and audio details to blank. 
                //Reset sytem and Chgroup combobox.
                blankScreenZoneData();
            }
            if (bIsUnityPortable)
            {
                // Runs after the removal, so GetZoneIndex searches the new order.
                Adjust3PosIndexes();
            }
        }

        /// <summary>
        /// Rewrites each switch position set to ZONE so it still points at the same zone name after
        /// zones were removed or reordered. The indexes are decimal strings. Example: zones A, B, C
        /// with switch A on "2" (C); after deleting A, C is at index 1 and the attribute becomes
        /// "1". originalZoneList must hold the zone order from before the change.
        /// </summary>
        private void Adjust3PosIndexes()
        {
            int newZoneIndex = 0;
            string actualZone = "";

            XmlNode platformXmlNodeParent = m_mixedSystemZoneData.PlatformData.SelectSingleNode("platformConfig/progButtons");
            XmlAttribute a3PosAFunc = (XmlAttribute)platformXmlNodeParent.Attributes["_3PosAFunc"];
            XmlAttribute a3PosBFunc = (XmlAttribute)platformXmlNodeParent.Attributes["_3PosBFunc"];
            XmlAttribute a3PosCFunc = (XmlAttribute)platformXmlNodeParent.Attributes["_3PosCFunc"];
            XmlAttribute a3PosAIndex = (XmlAttribute)platformXmlNodeParent.Attributes["_3PosAIndex"];
            XmlAttribute a3PosBIndex = (XmlAttribute)platformXmlNodeParent.Attributes["_3PosBIndex"];
            XmlAttribute a3PosCIndex = (XmlAttribute)platformXmlNodeParent.Attributes["_3PosCIndex"];

            string v3PosAFunc = a3PosAFunc.Value;
            string v3PosBFunc = a3PosBFunc.Value;
            string v3PosCFunc = a3PosCFunc.Value;
            string v3PosAIndex = a3PosAIndex.Value;
            string v3PosBIndex = a3PosBIndex.Value;
            string v3PosCIndex = a3PosCIndex.Value;

            if (v3PosAFunc == "ZONE")
            {
                actualZone = originalZoneList[Convert.ToInt32(v3PosAIndex)];
                newZoneIndex = GetZoneIndex(actualZone);
                a3PosAIndex.Value = Convert.ToString(newZoneIndex);
            }

            if (v3PosBFunc == "ZONE")
            {
                actualZone = originalZoneList[Convert.ToInt32(v3PosBIndex)];
                newZoneIndex = GetZoneIndex(actualZone);
                a3PosBIndex.Value = Convert.ToString(newZoneIndex);
            }

            if (v3PosCFunc == "ZONE")
            {
                actualZone = originalZoneList[Convert.ToInt32(v3PosCIndex)];
                newZoneIndex = GetZoneIndex(actualZone);
                a3PosCIndex.Value = Convert.ToString(newZoneIndex);
            }
        }
        /// <summary>
        /// Returns the first position that has this name, or 0 when the name is no longer in the
        /// list.
        /// </summary>
        private int GetZoneIndex(string zoneName)
        {
            int index = 0;
            for (int i = 0; i < m_mixedSystemZoneData.m_zonesList.Count; i++)
            {
                Jalvelin.MDO.MultipleMixedSystemZoneData.ZonesData zoneData = m_mixedSystemZoneData.m_zonesList[i];
                if(zoneData.zoneName == zoneName)
                {
                    index = i;
                    break;
                }
            }
            return index;
        }
        #endregion

        #region RenameCurrentZone Event Handler
        /// <summary>
        /// Rename the current qual zone
        /// </summary>
        private void renameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RenameZone renameZoneForm = new RenameZone();
            renameZoneForm.ZoneName = lbxZoneNames.Text;

            // Display the dialog for renaming the zone
            if (renameZoneForm.ShowDialog() == DialogResult.OK)
            {
                // Contains is a case-sensitive string comparison, and the current name is still in
                // the list. Renaming a zone to its own name is therefore rejected as a duplicate.
                if (lbxZoneNames.Items.Contains(renameZoneForm.ZoneName.ToString()))
                {
                    MessageBox.Show("You already have a Zone with that name.",
                            MSGBOX_CAPTION,
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                int zoneIndex = lbxZoneNames.SelectedIndex;

                // Keeps the power-up zone reference pointing at the renamed zone.
                if(m_zoneGroupInfo.Count != 0)
                {
                    if (m_zoneGroupInfo[ZONE_INDEX].Equals(lbxZoneNames.Items[zoneIndex]))
                    {
                        m_zoneGroupInfo[ZONE_INDEX] = renameZoneForm.ZoneName;
                    }
                }

                // Refresh the list box
                lbxZoneNames.Items.RemoveAt(zoneIndex);
                // Removing and inserting at the same index replaces the shown text; the selection
                // is restored below.
                lbxZoneNames.Items.Insert(zoneIndex, renameZoneForm.ZoneName);

                m_mixedSystemZoneData.m_zonesList.ElementAt(zoneIndex).zoneName = renameZoneForm.ZoneName.ToString();

                lbxZoneNames.SetSelected(zoneIndex, true);
            }
        }
        #endregion

        #region insertzone Event Handler
        /// <summary>
        /// Insert a new knob in the current qual zone
        /// </summary>
        private void insertToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Counts entries among the first 48 that have both a system and a channel group.
            // ElementAt needs the zone to hold at least 48 entries; initZoneData provides them for
            // new zones.
            int i = 0;
            int j;
            string systemtext, channelgrouptext;
            
            // Check whether all 48 knobs already exist for the current zone
            for (j = 0; j < MAX_NUM_KNOB; j++)
            {
                systemtext = m_mixedSystemZoneData.m_zonesList.ElementAt(lbxZoneNames.SelectedIndex).m_systemGroupIndexList.ElementAt(j).systemName;
                channelgrouptext = m_mixedSystemZoneData.m_zonesList.ElementAt(lbxZoneNames.SelectedIndex).m_systemGroupIndexList.ElementAt(j).channelGroupName;
                
                if (systemtext != String.Empty && channelgrouptext != String.Empty)
                {
                    i++;
                }
            }
            // After the insert, the entry now at index 47 moves to index 48, past the 48 knobs
            // shown. An insert is only allowed when that entry has no channel group.
            String emptychannelgroutext = m_mixedSystemZoneData.m_zonesList.ElementAt(lbxZoneNames.SelectedIndex).m_systemGroupIndexList.ElementAt(MAX_NUM_KNOB - 1).channelGroupName;
            //validates if all 48 knobs has updated system and channelgroup
            if (i == MAX_NUM_KNOB)
            {
                MessageBox.Show("You already have the maximum number of knobs in the Zone.",
                        MSGBOX_CAPTION,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            //validates if 48th knob is associated with null channelgroup and if any other knob has system and channelgroup are null
            if (i < MAX_NUM_KNOB && emptychannelgroutext != String.Empty)
            {
                MessageBox.Show("You already have one or more empty knob(s) in the Zone.",
                    MSGBOX_CAPTION,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            //system and chgroup reset before inserting a knob.
            this.cbxSystems.Items.Clear();
            this.cbxChannelGroup.Items.Clear();

            this.cbxSystems.Text = "";
            this.cbxChannelGroup.Text = "";

            // Zone names are captured for Adjust3PosIndexes below. A knob insert does not reorder
            // zones, so the switch indexes map back to the same values.
            originalZoneList.Clear();
            foreach(Jalvelin.MDO.MultipleMixedSystemZoneData.ZonesData zDataList in m_mixedSystemZoneData.m_zonesList)
            {
                originalZoneList.Add(zDataList.zoneName);
            }

            Jalvelin.MDO.MultipleMixedSystemZoneData.SystemChannelGroupData systemgroupdata = new Jalvelin.MDO.MultipleMixedSystemZoneData.SystemChannelGroupData();
            // Both combo boxes were just cleared, so the inserted entry has an empty system and an
            // empty channel group.
            systemgroupdata.systemName = this.cbxSystems.Text.ToString();
            systemgroupdata.channelGroupName = this.cbxChannelGroup.Text.ToString();

            try
            {
                // Entries from the selected knob onwards shift down one place, and the list grows
                // by one.
                m_mixedSystemZoneData.m_zonesList.ElementAt(this.lbxZoneNames.SelectedIndex).m_systemGroupIndexList.Insert(this.lbxKnobNumber.SelectedIndex, systemgroupdata);

                // insertItem true makes the first empty slot show as an in-use knob.
                UpdateKnobNumberList(this.lbxZoneNames.SelectedIndex, false, true);

                //Insert the knob if and only if it is already in the list inorder to avoid duplicate inserts
                //For this purpose, used a flag and condition is added in Updatelist
                AdjustKnobInsertedList(this.lbxKnobNumber.SelectedIndex);
                // Existing markers are shifted first, so this new marker is not shifted along with
                // them.
                knobInsertedIndexList[knobInsertedIndexListCount++] = this.lbxKnobNumber.SelectedIndex;
                IsKnobInserted = true;
            }
            catch (ArgumentOutOfRangeException)
            {
                MessageBox.Show("Exception: While inserting Zone Data to zone list");
            }

            if (bIsUnityPortable)
            {
                Adjust3PosIndexes();
            }
        }
        #endregion

        #region Delete Event Hanlder For KnobList
        /// <summary>
        ///Delete a qual selected channel/group.
        /// </summary>
        private void deleteToolStripMenuItem1_Click(object sender, EventArgs e)
        {           
            //knobname is system and knobinfo is channelgroup
            string knobname = m_mixedSystemZoneData.m_zonesList.ElementAt(lbxZoneNames.SelectedIndex).m_systemGroupIndexList.ElementAt(lbxKnobNumber.SelectedIndex).systemName;
            string knobinfo = m_mixedSystemZoneData.m_zonesList.ElementAt(lbxZoneNames.SelectedIndex).m_systemGroupIndexList.ElementAt(lbxKnobNumber.SelectedIndex).channelGroupName;    
            int zoneindex = lbxZoneNames.SelectedIndex;
            string zonename = lbxZoneNames.Items[zoneindex].ToString();
            
            // m_zoneGroupInfo holds the power-up choice as zone, channel/group and system. The
            // knob counts as the power-up knob when zone and channel group match, and the system
            // matches too or no system is stored. With the power-up option in use the delete is
            // refused; otherwise only the channel group reference is cleared.
            if(m_zoneGroupInfo.Count != 0)
            {
                if(knobinfo.Equals(m_zoneGroupInfo[GROUP_CHANNEL_INDEX]))
                {
                    if(zonename.Equals(m_zoneGroupInfo[ZONE_INDEX]))
                    {
                        if(m_zoneGroupInfo[SYSTEM_INDEX] != ""? knobname.Equals(m_zoneGroupInfo[SYSTEM_INDEX]):true)
                        {
                            if(m_isZoneSelected) 
                            {
                                MessageBox.Show("All references to this Knob by powerup options must be deleted first!",
                                                  MSGBOX_CAPTION,
                                                  MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            m_zoneGroupInfo[GROUP_CHANNEL_INDEX] = String.Empty;
                        }
                    }
                }
            }
            Jalvelin.MDO.MultipleMixedSystemZoneData.SystemChannelGroupData emptyitems = new Jalvelin.MDO.MultipleMixedSystemZoneData.SystemChannelGroupData();
            emptyitems.systemName = "";
            emptyitems.channelGroupName = "";

            try
            {
                // The entry is removed and a blank one is appended, so the list length stays the
                // same and later knobs move up one place.
                m_mixedSystemZoneData.m_zonesList.ElementAt(this.lbxZoneNames.SelectedIndex).m_systemGroupIndexList.RemoveAt(this.lbxKnobNumber.SelectedIndex);
                m_mixedSystemZoneData.m_zonesList.ElementAt(this.lbxZoneNames.SelectedIndex).m_systemGroupIndexList.Add(emptyitems);

                UpdateKnobNumberList(this.lbxZoneNames.SelectedIndex, false, false);
                // Selection moves to the previous knob, except at the first one.
                if (this.lbxKnobNumber.SelectedIndex != 0)
                    this.lbxKnobNumber.SelectedIndex = this.lbxKnobNumber.SelectedIndex - 1;
            }
            catch (ArgumentOutOfRangeException)
            {
                MessageBox.Show("Exception: While reading Zone Data");
            }
        }
        #endregion

        #region Move Up Knob
        /// <summary>
        /// Move up a selected qual channel/Group list from 2 to 1
        /// </summary>
        private void moveUpToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Move up a valid index other than Zero index
            if (this.lbxKnobNumber.SelectedIndex != 0)
            {
                Jalvelin.MDO.MultipleMixedSystemZoneData.SystemChannelGroupData systemGroup = new Jalvelin.MDO.MultipleMixedSystemZoneData.SystemChannelGroupData();
                Jalvelin.MDO.MultipleMixedSystemZoneData.SystemChannelGroupData prevSystemGroup = new Jalvelin.MDO.MultipleMixedSystemZoneData.SystemChannelGroupData();

                // Swaps the selected entry with the one above through two remove/insert pairs, and
                // the list length never changes. systemGroup is the entry above; prevSystemGroup
                // is the selected one.
                try
                {
                    systemGroup = this.m_mixedSystemZoneData.m_zonesList.ElementAt(lbxZoneNames.SelectedIndex).m_systemGroupIndexList.ElementAt(this.lbxKnobNumber.SelectedIndex - 1);
                    prevSystemGroup = this.m_mixedSystemZoneData.m_zonesList.ElementAt(lbxZoneNames.SelectedIndex).m_systemGroupIndexList.ElementAt(this.lbxKnobNumber.SelectedIndex);
                    if(! IsValidMove(systemGroup.channelGroupName, prevSystemGroup.channelGroupName,true))
                    {
                        return;
                    }
                    m_mixedSystemZoneData.m_zonesList.ElementAt(lbxZoneNames.SelectedIndex).m_systemGroupIndexList.RemoveAt(this.lbxKnobNumber.SelectedIndex - 1);
                    m_mixedSystemZoneData.m_zonesList.ElementAt(lbxZoneNames.SelectedIndex).m_systemGroupIndexList.Insert(this.lbxKnobNumber.SelectedIndex - 1, prevSystemGroup);
                    m_mixedSystemZoneData.m_zonesList.ElementAt(lbxZoneNames.SelectedIndex).m_systemGroupIndexList.RemoveAt(this.lbxKnobNumber.SelectedIndex);
                    m_mixedSystemZoneData.m_zonesList.ElementAt(lbxZoneNames.SelectedIndex).m_systemGroupIndexList.Insert(this.lbxKnobNumber.SelectedIndex, systemGroup);

                    UpdateKnobNumberList(this.lbxZoneNames.SelectedIndex, false, false);
                    this.lbxKnobNumber.SelectedIndex = this.lbxKnobNumber.SelectedIndex - 1;
                }
                catch (ArgumentOutOfRangeException)
                {
                    MessageBox.Show("Exception: While Moving up the Zone");
                }
            }
        }
        #endregion

        #region Move Down Knob
        /// <summary>
        /// Move down a selected qual channel/Group list from 2 to 3
        /// </summary>
        private void moveDownToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Skip the operation if it is the last index
            if (this.lbxKnobNumber.SelectedIndex != (MAX_NUM_KNOB - 1))
            {
                Jalvelin.MDO.MultipleMixedSystemZoneData.SystemChannelGroupData systemGroup = new Jalvelin.MDO.MultipleMixedSystemZoneData.SystemChannelGroupData();
                Jalvelin.MDO.MultipleMixedSystemZoneData.SystemChannelGroupData nextSystemGroup = new Jalvelin.MDO.MultipleMixedSystemZoneData.SystemChannelGroupData();

                // Same swap with the entry below. Here systemGroup is the entry below and
                // nextSystemGroup is the selected one. The knob at index 47 never moves down.
                try
                {
                    systemGroup = this.m_mixedSystemZoneData.m_zonesList.ElementAt(lbxZoneNames.SelectedIndex).m_systemGroupIndexList.ElementAt(this.lbxKnobNumber.SelectedIndex + 1);
                    nextSystemGroup = this.m_mixedSystemZoneData.m_zonesList.ElementAt(lbxZoneNames.SelectedIndex).m_systemGroupIndexList.ElementAt(this.lbxKnobNumber.SelectedIndex);

                    if (!IsValidMove(systemGroup.channelGroupName, nextSystemGroup.channelGroupName,false))
                    {
                        return;
                    }

                    m_mixedSystemZoneData.m_zonesList.ElementAt(lbxZoneNames.SelectedIndex).m_systemGroupIndexList.RemoveAt(this.lbxKnobNumber.SelectedIndex + 1);
                    m_mixedSystemZoneData.m_zonesList.ElementAt(lbxZoneNames.SelectedIndex).m_systemGroupIndexList.Insert(this.lbxKnobNumber.SelectedIndex + 1, nextSystemGroup);
                    m_mixedSystemZoneData.m_zonesList.ElementAt(lbxZoneNames.SelectedIndex).m_systemGroupIndexList.RemoveAt(this.lbxKnobNumber.SelectedIndex);
                    m_mixedSystemZoneData.m_zonesList.ElementAt(lbxZoneNames.SelectedIndex).m_systemGroupIndexList.Insert(this.lbxKnobNumber.SelectedIndex, systemGroup);

                    UpdateKnobNumberList(this.lbxZoneNames.SelectedIndex, false, false);

                    this.lbxKnobNumber.SelectedIndex = this.lbxKnobNumber.SelectedIndex + 1;
                }
                catch (ArgumentOutOfRangeException)
                {
                    MessageBox.Show("Exception: While moving down the Zone");
                }

            }
        }
        #endregion

        #region IslbxZoneNamesFull Method
        /// <summary>
        /// determines if the zone names in the zonelist box has reached 50
        /// </summary>
        /// <returns></returns>
        private bool IslbxZoneNamesFull()
        {
            // The zone list is full at exactly 50; both add paths check this before adding.
            if (lbxZoneNames.Items.Count == MAX_NUM_ZONES)
            {
                MessageBox.Show("More than 50 zones can not be created. Please delete some zones to add new zone",
                    MSGBOX_CAPTION,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return true;
            }

            return false;
        }

        #endregion

        #region cbxChannelGroup_LostFocus Event Handler
        /// <summary>
        /// validates for system group data
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbxChannelGroup_LostFocus(object sender, EventArgs e)
        {
            // Checks the selected knob when focus leaves the system/channel group pair. It skips
            // the check when focus moves to the other combo box or to Cancel, while the form is
            // closing, and after F1. IsValidating keeps the message box, which takes focus itself,
            // from starting a second check.
            if (!IsValidating)
            {
                // Mono raises LostFocus before the control taking the focus has it, but after
                // ActiveControl names it.
                if (!cbxSystems.Focused && !btnCancel.Focused && ActiveControl != cbxSystems && ActiveControl != btnCancel && !IsFormClosing && !isHelpKeyPressed)
                {
                    if (validateSystemGrpData(lbxZoneNames.SelectedIndex, lbxKnobNumber.SelectedIndex))
                    {
                        // Need to display the same error again one more time
                        this.cbxSystems.Focus();
                    }
                    IsFormClosing = false;
                }
                // The F1 flag suppresses only the first focus loss after the key press.
                isHelpKeyPressed = false;
            }
        }
        #endregion

        #region cbxChannelGroup_KeyDown Event Handler
        /// <summary>
        /// simulates OK button click once user press enter key
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbxChannelGroup_KeyDown(object sender, KeyEventArgs e)
        {
            // Opening help takes focus from the combo box; this flag keeps that focus loss from
            // being validated.
            if (e.KeyCode == Keys.F1)
                isHelpKeyPressed = true;
            // IsValidating keeps Enter from starting OK while a validation message is being
            // handled.
            if (!IsValidating && e.KeyCode == Keys.Return)
            {
                btnOK_Click(null, EventArgs.Empty);
            }
        }
        #endregion

        #region cbxSystems_LostFocus Event Handler
        /// <summary>
        /// validates for system group data
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbxSystems_LostFocus(object sender, EventArgs e)
        {
            if (!IsValidating)
            {
                // As in cbxChannelGroup_LostFocus, ActiveControl already names the control that
                // takes the focus under Mono.
                if (!cbxChannelGroup.Focused && !btnCancel.Focused && ActiveControl != cbxChannelGroup && ActiveControl != btnCancel && !IsFormClosing && !isHelpKeyPressed)
                {
                    if (validateSystemGrpData(lbxZoneNames.SelectedIndex, lbxKnobNumber.SelectedIndex))
                    {
                        // Need to display the same error again one more time
                        this.cbxChannelGroup.Focus();
                    }
                    IsFormClosing = false;
                }
                isHelpKeyPressed = false;
            }
        }
        #endregion

        #region cbxSystems_KeyDown Event Handler
        /// <summary>
        /// simulates OK button click once user press enter key
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbxSystems_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
                isHelpKeyPressed = true;
            if (!IsValidating && e.KeyCode == Keys.Return)
            {
                btnOK_Click(null, EventArgs.Empty);
            }
        }
        #endregion

        #region MultipleMixedSystemZone_FormClosing Event
        /// <summary>
        /// sets flag which intern closes the window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MultipleMixedSystemZone_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Lets the LostFocus handlers skip validation while the form is closing.
            IsFormClosing = true;
        }
        #endregion

        #region validateSystemGrpData Method

        /// <summary>
        /// Returns true on error. An error is a knob with a system but no channel group, and a
        /// message is shown. No selected zone (-1) is not an error. A knob index outside the zone's
        /// list returns true with no message.
        /// </summary>
        private bool validateSystemGrpData(int zoneindex, int knobindex)
        {
            try
            {
                if (zoneindex < 0)
                    return false;

                bool IsError = false;

                // The flag stays raised during the check so focus changes caused by the message
                // box do not start another check.
                IsValidating = true;

                Jalvelin.MDO.MultipleMixedSystemZoneData.ZonesData zonedata = m_mixedSystemZoneData.m_zonesList.ElementAt(zoneindex);

                // if atleast 1 system is associated to the zone
                // Check the presence of atleast one non empty system and list index does not contain empty item
                // user may have selected other zone index. hence zone data  is populated by default and also 
                // user may have not updated system and channel group for knob index, but the knob index may have updated
                // previously, if branch and zone data is populated
                // example: user accidently created zone 10 and added data for knob index 0. then zone index selected as 9.
                // earlier zonedata.m_systemGroupIndexList.Count gets updated by 48 as we set it by default when zone is created.

                if (zonedata.m_systemGroupIndexList.Count != 0)
                {
                    Jalvelin.MDO.MultipleMixedSystemZoneData.SystemChannelGroupData systemGrpData = zonedata.m_systemGroupIndexList.ElementAt(knobindex);

                    if (systemGrpData.systemName != "" && systemGrpData.channelGroupName == "")
                    {
                        MessageBox.Show("Please select Channel/Group for Selected Knob",
                                        MSGBOX_CAPTION,
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        IsError = true;
                    }
                }

                IsValidating = false;

                return IsError;
            }
            catch (ArgumentOutOfRangeException)
            {
                return true;
            }
        }

        #endregion

        #region initZoneData Method
        /// <summary>
        /// Initial system and Chgroup assigns for new zone creation
        /// </summary>

        private void initZoneData(int zoneindex)
       {
            // Appends 48 blank entries so every knob index from 0 to 47 can be read and replaced.
            // The insert, delete and move handlers index into these entries.
            Jalvelin.MDO.MultipleMixedSystemZoneData.ZonesData zonedata = m_mixedSystemZoneData.m_zonesList.ElementAt(zoneindex);

            // Add 48 such items to the knob info structure
            Jalvelin.MDO.MultipleMixedSystemZoneData.SystemChannelGroupData emptyitems = new Jalvelin.MDO.MultipleMixedSystemZoneData.SystemChannelGroupData();
            emptyitems.systemName = "";
            emptyitems.channelGroupName = "";

            // Add 48 knob names
            // assigns empty system and channel group for all 48 knobs. So to insert Knob we need ot check system and cgroup for it
            // instead of just adding all 48 knobs to our member
            for (int i = 0; i < MAX_NUM_KNOB; i++)
            {
                zonedata.m_systemGroupIndexList.Add(emptyitems);
            }

            // update the zone data list
            m_mixedSystemZoneData.m_zonesList.RemoveAt(zoneindex);
            m_mixedSystemZoneData.m_zonesList.Insert(zoneindex, zonedata);
        }
        #endregion

        #region blankScreenZoneData Method

        /// <summary>
        /// Used when no zone is left. It clears the zone fields and combo boxes and disables the
        /// editing controls.
        /// </summary>
        private void blankScreenZoneData()
        {
            this.tbxLongName.Clear();
            this.tbxaudiofilename.Clear();
            this.tbxaudiofileindex.Clear();
            this.cbxSystems.Items.Clear();
            this.cbxChannelGroup.Items.Clear();
            this.EnableAllControls(false);
        }

        #endregion

        #region moveUpToolStripMenuItem_Click Event Handler
        /// <summary>
        /// moves the qual zone up
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void moveUpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Skip the operation if it is the initial index
            if (this.lbxZoneNames.SelectedIndex != 0)
            {
                // Swaps the selected zone with the one above in both the zone list and the list
                // box, then repoints the three-position switch. Names are captured first because
                // Adjust3PosIndexes maps old positions to names. Example: zones A, B, C with the
                // switch on "1" (B); moving B up gives B, A, C and the switch becomes "0".
                int selectedindex = this.lbxZoneNames.SelectedIndex;
                Jalvelin.MDO.MultipleMixedSystemZoneData.ZonesData zonedata = new Jalvelin.MDO.MultipleMixedSystemZoneData.ZonesData();
                Jalvelin.MDO.MultipleMixedSystemZoneData.ZonesData prev_zonedata = new Jalvelin.MDO.MultipleMixedSystemZoneData.ZonesData();
                originalZoneList.Clear();
                foreach (Jalvelin.MDO.MultipleMixedSystemZoneData.ZonesData zDataList in m_mixedSystemZoneData.m_zonesList)
                {
                    originalZoneList.Add(zDataList.zoneName);
                }

                try
                {
                    zonedata = m_mixedSystemZoneData.m_zonesList.ElementAt(selectedindex - 1);
                    // prev_zonedata is the selected zone, and zonedata is the one above it.
                    prev_zonedata = m_mixedSystemZoneData.m_zonesList.ElementAt(selectedindex);


                    m_mixedSystemZoneData.m_zonesList.RemoveAt(selectedindex - 1);
                    m_mixedSystemZoneData.m_zonesList.Insert((selectedindex - 1), prev_zonedata);
                    m_mixedSystemZoneData.m_zonesList.RemoveAt(selectedindex);
                    m_mixedSystemZoneData.m_zonesList.Insert(selectedindex, zonedata);
                }
                catch (ArgumentOutOfRangeException)
                {
                    MessageBox.Show("Exception: Argument out of range while Move down in zone list");
                }


                this.lbxZoneNames.Items.RemoveAt(selectedindex - 1);
                this.lbxZoneNames.Items.Insert((selectedindex - 1), prev_zonedata.zoneName.ToString());
                this.lbxZoneNames.Items.RemoveAt(selectedindex);
                this.lbxZoneNames.Items.Insert(selectedindex, zonedata.zoneName.ToString());
                // Selection follows the moved zone, which repopulates the form.
                this.lbxZoneNames.SetSelected(selectedindex - 1, true);
                if (bIsUnityPortable)
                {
                    Adjust3PosIndexes();
                }
            }
        }
        #endregion

        #region moveDownToolStripMenuItem_Click Event Handler
        /// <summary>
        /// moves the qual zone down
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void moveDownToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Skip the operation if it is the final index
            if (this.lbxZoneNames.SelectedIndex != (this.lbxZoneNames.Items.Count - 1))
            {
                // Mirror of the zone move up; the last zone never moves down. next_zonedata is the
                // selected zone.
                int selectedindex = this.lbxZoneNames.SelectedIndex;
                Jalvelin.MDO.MultipleMixedSystemZoneData.ZonesData zonedata = new Jalvelin.MDO.MultipleMixedSystemZoneData.ZonesData();
                Jalvelin.MDO.MultipleMixedSystemZoneData.ZonesData next_zonedata = new Jalvelin.MDO.MultipleMixedSystemZoneData.ZonesData();
                originalZoneList.Clear();
                foreach (Jalvelin.MDO.MultipleMixedSystemZoneData.ZonesData zDataList in m_mixedSystemZoneData.m_zonesList)
                {
                    originalZoneList.Add(zDataList.zoneName);
                }

                try
                {
                    zonedata = m_mixedSystemZoneData.m_zonesList.ElementAt(selectedindex + 1);
                    next_zonedata = m_mixedSystemZoneData.m_zonesList.ElementAt(selectedindex);

                    m_mixedSystemZoneData.m_zonesList.RemoveAt(selectedindex + 1);
                    m_mixedSystemZoneData.m_zonesList.Insert(selectedindex + 1, next_zonedata);
                    m_mixedSystemZoneData.m_zonesList.RemoveAt(selectedindex);
                    m_mixedSystemZoneData.m_zonesList.Insert(selectedindex, zonedata);
                }
                catch (ArgumentOutOfRangeException)
                {
                    MessageBox.Show("Exception: Argument out of Range while Move down in Zone List");
                }

                this.lbxZoneNames.Items.RemoveAt(selectedindex + 1);
                this.lbxZoneNames.Items.Insert(selectedindex + 1, next_zonedata.zoneName.ToString());
                this.lbxZoneNames.Items.RemoveAt(selectedindex);
                this.lbxZoneNames.Items.Insert(selectedindex, zonedata.zoneName.ToString());
                this.lbxZoneNames.SetSelected(selectedindex + 1, true);
                if (bIsUnityPortable)
                {
                    Adjust3PosIndexes();
                }
            }
        }
        #endregion

        #region validateEmptyZone Method
        /// <summary>
        /// To validates all the zone must be assigned with atleast one knob
        /// </summary>
        private bool validateEmptyZone()
        {
            // Returns true and selects the first zone whose first 48 entries all have an empty
            // system. The message is raised only at index 47, so a zone with fewer than 48 entries
            // is never reported.
            int zonecount = m_mixedSystemZoneData.m_zonesList.Count;

            for (int j = 0; j < zonecount; j++)
            {
                Jalvelin.MDO.MultipleMixedSystemZoneData.ZonesData mszData = m_mixedSystemZoneData.m_zonesList.ElementAt(j);

                for (int i = 0; i < mszData.m_systemGroupIndexList.Count; i++)
                {
                    String name = mszData.m_systemGroupIndexList.ElementAt(i).systemName;

                    // if the zone contains atleast one knob, break
                    if (name != "")
                    {
                        break;
                    }
                    // if the zone does not have atleast one knob, show the error and return the corresponding Zone.
                    else if (i == (MAX_NUM_KNOB - 1))
                    {
                        MessageBox.Show("Please define at least one knob for zone",
                                        MSGBOX_CAPTION,
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        lbxZoneNames.SetSelected(j, true);
                        return true;
                    }
                }
            }

            return false;
        }
        #endregion

        #region UpdateKnobNumberList Method
        /// <summary>
        /// Updates the Knob number list , based on the current zone selected
        /// </summary>

        private void UpdateKnobNumberList(int zoneIndex, bool addItems, bool insertItem)
        {
            // With addItems true the list is cleared and rebuilt to exactly 48 items: one for each
            // entry shown as in use, then bare numbers up to 48. With addItems false the items are
            // overwritten in place, so the list box must already hold 48 items. Entries with a
            // channel group read "NN - group"; all others are a bare number right-aligned to width
            // 2.
            try
            {
                if (addItems)
                {
                    lbxKnobNumber.Items.Clear();
                    lbxKnobNumber.ResetText();
                }
                string num;

                //validKnobCount is a counter for valid knobs in the knob List
                int validKnobCount = 1;

                // Local copy of the insert count. It counts down as empty slots are shown for
                // earlier inserts, so at most that many empty slots are shown for them.
                int knobcount = knobInsertedIndexListCount;

                Jalvelin.MDO.MultipleMixedSystemZoneData.ZonesData mSZData = m_mixedSystemZoneData.m_zonesList.ElementAt(zoneIndex);

                //if knobnumber=0 than display knobnumber without system channel details
                if (mSZData.m_systemGroupIndexList.Count != 0)
                {
                    for (int i = 1; (i <= mSZData.m_systemGroupIndexList.Count) && (i <= MAX_NUM_KNOB); i++)
                    {
                        string chgrp = mSZData.m_systemGroupIndexList.ElementAt(i - 1).channelGroupName.ToString();

                        if (chgrp != "")
                        {
                            string chgrpitem = mSZData.m_systemGroupIndexList.ElementAt(i - 1).channelGroupName.ToString();
                            num = string.Format("{0,2:G} - {1}", i, chgrpitem);
                            if (addItems)
                            {
                                lbxKnobNumber.Items.Add(num);
                            }
                            else
                            {
                                lbxKnobNumber.Items[i - 1] = num;
                            }
                            validKnobCount = validKnobCount + 1;
                        }
                        // chgrp empty but it is an insert or there are inserted knobs left
                        else if (insertItem || knobcount > 0)
                        {
                            // An empty slot is shown and counted as in use only for the knob being
                            // inserted now, or while earlier inserts remain in knobcount.
                            // insertItem is used once and then cleared. Other empty slots are
                            // skipped here and end up among the trailing numbers.
                            num = string.Format("{0,2:G}", i);
                            if (addItems)
                            {
                                lbxKnobNumber.Items.Add(num);
                            }
                            else
                            {
                                lbxKnobNumber.Items[i - 1] = num;
                            }
                            validKnobCount = validKnobCount + 1;
                            if (insertItem == false)
                                knobcount--;
                            insertItem = false;
                        }
                    }

                    //if mszdata.m_systemGroupIndexList ends before 48 and knob is not deleted
                    if (validKnobCount <= MAX_NUM_KNOB)
                    {
                        // Pads from validKnobCount up to 48. Example: three entries with channel
                        // groups and no inserts give validKnobCount 4, so items 4 to 48 get bare
                        // numbers and validknobIndex becomes 4.
                        for (int i = validKnobCount; i <= MAX_NUM_KNOB; i++)
                        {
                            num = string.Format("{0,2:G}", i);
                            if (addItems)
                            {
                                lbxKnobNumber.Items.Add(num);
                            }
                            else
                            {
                                lbxKnobNumber.Items[i - 1] = num;
                            }
                        }
                    }
                }
                else
                {
                    // A zone with no knob entries yet, such as a new zone before initZoneData
                    // runs, shows 48 bare numbers and sets validknobIndex to 1.
                    for (int i = 1; i <= MAX_NUM_KNOB; i++)
                    {
                        num = string.Format("{0,2:G}", i);
                        if (addItems)
                        {
                            lbxKnobNumber.Items.Add(num);
                        }
                        else
                        {
                            lbxKnobNumber.Items[i - 1] = num;
                        }
                    }
                }
                // cbxChannelGroup_SelectedIndexChanged reads this to find the first free slot. Any
                // exception above is swallowed and skips this line, so the previous value stays.
                validknobIndex = validKnobCount;
            }
            catch (Exception)
            {
            }
        }   
        #endregion

        #region validateKnobData Method
        /// <summary>
        /// This function checks whether in a selected zone if system is empty for any inserted knob.
        /// </summary>
        /// <param name="zoneindex">current zone index</param>
        /// <param name="knobindex">current knob index</param>
        /// <returns></returns>

        private bool validateKnobData(int zoneindex, int knobindex)
        {
            // Returns true on error, which here is a knob with no system. The index rules are the
            // same as in validateSystemGrpData.
            try
            {
                if (zoneindex < 0)
                    return false;

                bool IsError = false;

                IsValidating = true;

                Jalvelin.MDO.MultipleMixedSystemZoneData.ZonesData zonedata = m_mixedSystemZoneData.m_zonesList.ElementAt(zoneindex);

                // if atleast 1 system is associated to the zone
                // Check the presence of empty system for index in the knobList
                if (zonedata.m_systemGroupIndexList.Count != 0)
                {
                    Jalvelin.MDO.MultipleMixedSystemZoneData.SystemChannelGroupData systemGrpData = zonedata.m_systemGroupIndexList.ElementAt(knobindex);

                    if (systemGrpData.systemName == "")
                    {
                        MessageBox.Show("Please select System for Selected Knob",
                                        MSGBOX_CAPTION,
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        IsError = true;
                    }
                }

                IsValidating = false;

                return IsError;
            }
            catch (ArgumentOutOfRangeException)
            {
                return true;
            }
        }

        #endregion

        #region ProcessCmdKey Event Handler
        /// <summary>
        /// Process a command key.
        /// </summary>
        /// <param name="msg">A Message, passed by reference, that represents the Win32 message to process.</param>
        /// <param name="keyData">One of the Keys values that represents the key to process.</param>
        /// <returns>true if the character was processed by the control; otherwise, false.</returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Check for escape key, then close form.
            if (keyData == Keys.Escape)
            {
                // Escape closes without setting DialogResult, so ShowDialog returns Cancel, as
                // with the Cancel button.
                this.Close();
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
        #endregion

        #region SortKnobItemsList Method
        /// <summary>
        /// Arranges the Knob Number list so that all System,ChanGrp less knobs
        /// are moved behind the valid knob items.
        /// After sorting based on system + chgrp, knob id should be from 0 to m_systemGroupIndexList.Count
        /// </summary>
        /// <param name="zoneCount">total count of zonelist m_zonelist</param>
        private void SortKnobItemsList(int zoneCount)
        {
            // Rebuilds each of the first zoneCount zones with its valid knobs first, in their
            // original order, then blank entries, keeping the entry count. A knob is valid when
            // both names are set and its channel group is listed for that system in
            // m_systemChanGrpInfo. Other knobs are dropped and replaced by blanks. Example: [A/G1,
            // blank, B/G2] becomes [A/G1, B/G2, blank].
            Jalvelin.MDO.MultipleMixedSystemZoneData.ZonesData zdata;
            for (int i = 0; i < zoneCount; i++)
            {
                zdata = m_mixedSystemZoneData.m_zonesList.ElementAt(i);
                Jalvelin.MDO.MultipleMixedSystemZoneData.ZonesData zdataOld = new Jalvelin.MDO.MultipleMixedSystemZoneData.ZonesData();
                int validknobCount = 0;

                for (int j = 0; j < zdata.m_systemGroupIndexList.Count; j++)
                {
                    Jalvelin.MDO.MultipleMixedSystemZoneData.SystemChannelGroupData systemGroup = zdata.m_systemGroupIndexList.ElementAt(j);
                    bool valid = false;
                    if (systemGroup.systemName != "" && systemGroup.channelGroupName != "")
                    {
                        // Every non-empty system name must be a key of m_systemChanGrpInfo, or the
                        // indexer throws KeyNotFoundException.
                        foreach (string channelgroup in m_systemChanGrpInfo[systemGroup.systemName])
                        {
                            if (channelgroup == systemGroup.channelGroupName)
                            {
                                valid = true;
                                break;
                            }
                        }
                        if (valid == true)
                        {
                            zdataOld.m_systemGroupIndexList.Add(systemGroup);
                            validknobCount++;
                        }
                    }
                }
                Jalvelin.MDO.MultipleMixedSystemZoneData.SystemChannelGroupData systemGroupNew;

                for (int j = validknobCount; j < zdata.m_systemGroupIndexList.Count; j++)
                {
                    systemGroupNew = new Jalvelin.MDO.MultipleMixedSystemZoneData.SystemChannelGroupData();
                    systemGroupNew.systemName = "";
                    systemGroupNew.channelGroupName = "";
                    zdataOld.m_systemGroupIndexList.Add(systemGroupNew);
                }
                // Only these four fields and the knob list carry over into the new ZonesData.
                zdataOld.zoneName = zdata.zoneName;
                zdataOld.zoneLongName = zdata.zoneLongName;
                zdataOld.audioFileName = zdata.audioFileName;
                zdataOld.audioFileIndex = zdata.audioFileIndex;

                m_mixedSystemZoneData.m_zonesList.RemoveAt(i);
                m_mixedSystemZoneData.m_zonesList.Insert(i, zdataOld);
            }
        }
        #endregion

        #region IsValidMove_Knob Method
        /// <summary>
        /// validates for valid move and changes the starting knob index if the inserted knob is shifted along with other knobs
        /// </summary>
        /// <param name="channel1">current channel in the multisystemzone's m_systemgroupindexlist</param>
        /// <param name="channel2">next chanel to replace</param>
        /// <param name="bMoveUp">whether bMoveUp or down</param>
        /// <returns></returns>
        private bool IsValidMove(string channel1, string channel2, bool bMoveUp)
        {
            // Decides by channel group name whether two adjacent knobs may be swapped, and returns
            // true to allow it. Two empty knobs never move, and two defined knobs always swap. A
            // defined knob and an empty knob swap only if an inserted-knob marker is on the
            // selected knob or on the neighbour it swaps with; the marker then moves with the
            // inserted knob.
            if ((channel1 == "") && (channel2 == ""))
            {
                return false;
            }
            if ((channel1 == "") || (channel2 == ""))
            {
                if (!IsKnobInserted)
                {
                    return false;
                }
                else
                {
                    if (IsKnobInserted)
                    {
                        bool index = false;
                        bool adjacentIndex = false;
                        for (int i = 0; i < knobInsertedIndexListCount; i++)
                        {
                            //moving knob which is placed earlier through insert operation
                            if (lbxKnobNumber.SelectedIndex == knobInsertedIndexList[i])
                            {
                                index = true;
                                if (bMoveUp)
                                {
                                    // The inserted knob itself moves, so its marker goes with it.
                                    // For example, marker 5 and Move Up from index 5 make the
                                    // marker 4.
                                    knobInsertedIndexList[i] = lbxKnobNumber.SelectedIndex - 1;
                                }
                                else
                                {
                                    knobInsertedIndexList[i] = lbxKnobNumber.SelectedIndex + 1;
                                }
                                break;
                            }
                            //moving the adjacent knob while inserted knob is already placed
                            else if ((!bMoveUp && (lbxKnobNumber.SelectedIndex + 1 == knobInsertedIndexList[i])) || 
                                (bMoveUp && ((lbxKnobNumber.SelectedIndex - 1) == knobInsertedIndexList[i])))
                            {
                                // The neighbour being swapped is the inserted knob, so its marker
                                // moves to the selected index. For example, marker 4 and Move Up
                                // from index 5 make the marker 5.
                                adjacentIndex = true;
                                knobInsertedIndexList[i] = lbxKnobNumber.SelectedIndex;
                                break;
                            }
                        }
                        //if both index and adjacentIndex are false then both channel and knob data are null
                        //hence no need to change the knob name in UpdateKnobNumberList
                        if(!index && !adjacentIndex)
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }
        #endregion

        #region AdjustKnobInsertedList Method
        /// <summary>
        /// As the knob is inserted at the selectedindex, we need to increment the knob inserted index if it is whiting that knob
        /// </summary>
        /// <param name="selectedIndex">current index to be inserted</param>

        private void AdjustKnobInsertedList(int selectedIndex)
        {
            // An insert at or before the highest marker shifts every marker by one, including
            // markers before the insert point. Example: markers {2, 5} and an insert at index 3
            // give 3 <= 5, so they become {3, 6}. An insert at index 7 leaves them unchanged.
            int maxValue = 0;
            for (int i = 0; i < knobInsertedIndexListCount; i++)
            {
                if(maxValue < knobInsertedIndexList[i])
                {
                    maxValue = knobInsertedIndexList[i];
                }
            }
            if(selectedIndex <= maxValue)
            {
                for (int i = 0; i < knobInsertedIndexListCount; i++)
                {
                    knobInsertedIndexList[i] = knobInsertedIndexList[i] + 1;
                }
            }
        }
        #endregion

        #region btnSelectAudio_Click Event Handler
        /// <summary>
        /// This is to select the audio file to announce for the multisystemzone
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelectAudio_Click(object sender, EventArgs e)
        {
            SelectAudioData audioData = new SelectAudioData();

            // VAFileName must name an existing audio config file. If it was never set it is null,
            // so this branch runs and File.Exists returns false.
            if (m_vafileName != "")
            {
                if (!File.Exists(m_vafileName))
                {
                    MessageBox.Show("The browsed Audio config file in Voice Annunciation Settings doesnt exist",
                            MSGBOX_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            else
            {
                MessageBox.Show("Please browse Audio config file in Voice Annunciation Settings",
                    MSGBOX_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            SelectAudio selectAudio = new SelectAudio(m_vafileName, audioData);
            if (selectAudio.ShowDialog() == DialogResult.OK)
            {
                this.tbxaudiofilename.Text = selectAudio.audioData.filename;
                string strnew = this.tbxaudiofilename.Text;
                // The chosen file name and index are stored on the selected zone right away.
                if (m_mixedSystemZoneData.m_zonesList.ElementAt(this.lbxZoneNames.SelectedIndex).audioFileName != strnew)
                    m_mixedSystemZoneData.m_zonesList.ElementAt(this.lbxZoneNames.SelectedIndex).audioFileName = strnew;

                this.tbxaudiofileindex.Text = selectAudio.audioData.Index;
                string strnewIndex = this.tbxaudiofileindex.Text;
                if (m_mixedSystemZoneData.m_zonesList.ElementAt(this.lbxZoneNames.SelectedIndex).audioFileIndex != strnewIndex)
                    m_mixedSystemZoneData.m_zonesList.ElementAt(this.lbxZoneNames.SelectedIndex).audioFileIndex = strnewIndex;
            }
        }
        #endregion
    }
}
