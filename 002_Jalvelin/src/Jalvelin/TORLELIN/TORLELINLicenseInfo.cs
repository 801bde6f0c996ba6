/*
 * Shows license and P25 network details from a license manager in a two-tab form, and lets the
 * user authenticate a license by password. Lists fetched from the manager are turned into rows of
 * two DataTables whose columns are built on Load. Those tables are then bound to the grids, and
 * each column's caption is swapped in as its header after binding. Change events from the manager
 * and from each license lead to SetLicensesData or SetP25NetworksData, which move to the UI thread
 * and either rebuild the visible tab at once or set a flag that the tab-change handler acts on
 * later. Row clicks decide whether the authenticate button is enabled. IsLaunchingFromPM must be
 * set before Load, because it decides which columns exist and which cells the row builders write.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TORLELINComponent;
using Properties = TorlelinClientComponent.Properties;

namespace Jalvelin.TORLELIN
{
    public class TORLELINLicenseInfo : Form
    {
        /// <summary>
        /// Signatures used with Control.Invoke, so that each refresh method can run itself again on
        /// the UI thread when a change event arrives on another thread.
        /// </summary>
        private delegate void SetLicensesDataDelegate();
        private delegate void SetP25NetworksDataDelegate();
        
        /// <summary>
        /// Created in the constructor from the shared factory. It supplies the license and network
        /// lists, both change events and Authenticate. It stays null if the factory step throws the
        /// InvalidOperationException that the constructor catches.
        /// </summary>
        private ITorlelinLicenseManager licenseManager;
        /// <summary>
        /// The latest lists returned by the manager. Each refresh clears the old list before
        /// replacing it, and the authenticate path searches the license list by Id.
        /// </summary>
        private IList<ITorlelinP25Network> cachedP25Networks;
        private IList<ITorlelinLicense> cachedLicenses;
        /// <summary>
        /// Set once updateP25NetworkInfo meets a network whose WACN and system ID both print as
        /// "all". Nothing shown here resets it, so later passes of that method add only such
        /// entries.
        /// </summary>
        private bool isAllExist;
        /// <summary>
        /// Pending-refresh flags. Each is set when a change arrives while the other tab is shown,
        /// and is cleared by the tab-change handler after it reloads that tab. Load sets
        /// isP25Changed so the P25 tab is filled the first time it is selected.
        /// </summary>
        private bool isP25Changed;
        private bool isLicenseChanged;
        /// <summary>
        /// Backing tables for the two grids, built in Load. Rows are written by column name, so
        /// every name a row builder uses must match a column added by GetLicenceDetail or
        /// GetP25NetworkDetail.
        /// </summary>
        private DataTable dtLicense;
        private DataTable dtP25Network;
        /// <summary>
        /// False after construction. It is read by both table builders and both row builders, so it
        /// has to be set before Load and left unchanged afterwards; otherwise the LOAD column and
        /// the extra network columns no longer line up with the cells that are written.
        /// </summary>
        private bool isLaunchingFromPM;
        /// <summary>
        /// Path of the compiled help file, resolved against the application base directory and
        /// handed to the HelpProvider whose keywords point into it.
        /// </summary>
        private String m_helpFileName = null;

        private System.Windows.Forms.TabControl tabCtrlTORLELINLicense;
        private System.Windows.Forms.TabPage tabPageTORLELINLicenses;
        private System.Windows.Forms.TabPage tabPageAACP25Networks;
        private System.Windows.Forms.DataGridView dataGridViewP25Networks;
        private System.Windows.Forms.Button btnAuthenticate;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.DataGridView dataGridViewTORLELINLicenses;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.ComponentModel.IContainer components = null;
        
        /// <summary>
        /// InitializeComponent runs first so that helpProvider1 and the grids exist before anything
        /// here uses them. The change handlers are attached now, but no data is read until Load.
        /// </summary>
        public TORLELINLicenseInfo()
        {
            InitializeComponent();

            try
            {
                isLaunchingFromPM = false;
                TorlelinLicenseManagerFactory a = TorlelinClientComponent.torlelinLicenseMgrFactory;
                licenseManager = a.CreateLicenseManager();
                licenseManager.LicensesChanged += new EventHandler(licenseManager_LicensesChanged);
                licenseManager.P25NetworksChanged += new EventHandler(licenseManager_P25NetworksChanged);
                isAllExist = false;
                isP25Changed = false;
                isLicenseChanged = false;
                //set help file
                AppDomain currentDomain = AppDomain.CurrentDomain;
                m_helpFileName = currentDomain.BaseDirectory + "radpersmgr.chm";
                helpProvider1.HelpNamespace = m_helpFileName;
            }
            catch (InvalidOperationException ex)
            {
                // Only InvalidOperationException is caught. Its message is shown and the form is
                // still built, but every step after the failing one, including setting the help
                // path, is skipped.
                MessageBox.Show(ex.Message, "License Details");
            }


        }

        /// <summary>
        /// Set by the caller before the form is shown. When true, the LOAD column and the
        /// talk-group, trunked-set and IDEN-set columns are left out of the tables and are never
        /// written.
        /// </summary>
        public bool IsLaunchingFromPM
        {
            get
            {
                return isLaunchingFromPM;
            }
            set
            {
                isLaunchingFromPM = value;
            }
        }

        private void SetLicenseDataSource()
        {
            try
            {
                dataGridViewTORLELINLicenses.DataSource = dtLicense;
                foreach (DataGridViewColumn column in dataGridViewTORLELINLicenses.Columns)
                {
                    // The IMAGE test must run before the header is replaced, while HeaderText
                    // still equals the column name; that column gets 25 pixels for the 15x15 icon.
                    if (column.HeaderText == Properties.Resources.IMAGE)
                    {
                        column.Width = 25;
                    }
                    else
                    {
                        column.Width = 120;
                    }
                    column.HeaderText = dtLicense.Columns[column.HeaderText].Caption;
                }

                for (int i = 0; i < dataGridViewTORLELINLicenses.Rows.Count; i++)
                {
                    // Tooltips live on grid cells, not in the table, so they are lost whenever
                    // columns regenerate, and each bind sets them again. Cells are found by column
                    // name; the EXPIRE cell holds the display string that IsLicenseExpiringSoon
                    // parses.
                    String strExpireDate = dataGridViewTORLELINLicenses.Rows[i].Cells[Properties.Resources.EXPIRE].Value.ToString();
                    if (IsLicenseExpiringSoon(strExpireDate))
                    {
                        dataGridViewTORLELINLicenses.Rows[i].Cells[Properties.Resources.IMAGE].ToolTipText = "Soon to expire";
                    }

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "License Details");
            }
        }

        /// <summary>
        /// Does the same header swap as SetLicenseDataSource for the network grid, with every
        /// column 120 pixels wide. Any exception is ignored and the grid stays bound.
        /// </summary>
        private void SetP25NetworkDataSource()
        {
            try
            {
                dataGridViewP25Networks.DataSource = dtP25Network;
                foreach (DataGridViewColumn column in dataGridViewP25Networks.Columns)
                {
                    column.HeaderText = dtP25Network.Columns[column.HeaderText].Caption;
                    column.Width = 120;
                }

            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Entry point for P25 network changes. It rebuilds the network grid only while that tab is
        /// shown; with the licenses tab (index 0) selected, it just sets isP25Changed and leaves
        /// the work to the tab-change handler. Unlike updateP25NetworkInfo, it adds every network
        /// with no collapse to an "all" entry.
        /// </summary>
        public void SetP25NetworksData()
        {
           
            // Manager events may fire off the UI thread. Invoke runs this same method on the UI
            // thread and blocks until it finishes, and the return keeps the calling thread from
            // touching controls.
            if (this.InvokeRequired)
            {
                this.Invoke(new SetP25NetworksDataDelegate(SetP25NetworksData));
                return;
            }
          
            try
            {
              
                if (tabCtrlTORLELINLicense.SelectedIndex == 0)
                {
                    isP25Changed = true;
                    return;
                }
 
                if (cachedP25Networks != null)
                {
                    cachedP25Networks.Clear();
                }
                // Unbinding before clearing lets SetP25NetworkDataSource start from freshly
                // generated columns whose headers still equal the column names.
                dataGridViewP25Networks.DataSource = null;
                dtP25Network.Rows.Clear();
                cachedP25Networks = licenseManager.GetP25Networks();
                foreach (var p25Network in cachedP25Networks)
                {
                    addNewP25NetworkToGrid(p25Network);
                }
                SetP25NetworkDataSource();
                dataGridViewP25Networks.ClearSelection();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Handler for the manager's P25NetworksChanged, attached in the constructor.
        /// </summary>
        void licenseManager_P25NetworksChanged(object sender, EventArgs e)
        {
          
              SetP25NetworksData();
          
        }

        /// <summary>
        /// License version of SetP25NetworksData. With the P25 tab (index 1) showing, it only sets
        /// isLicenseChanged. Otherwise it fetches the list, rebuilds dtLicense, hooks the
        /// per-license limit events, rebinds the grid, and disables the authenticate button until a
        /// row is clicked again.
        /// </summary>
        public void SetLicensesData()
        {
        
            if (this.InvokeRequired)
            {
                this.Invoke(new SetLicensesDataDelegate(SetLicensesData));
                return;
            }

            try
            {
              
                if (tabCtrlTORLELINLicense.SelectedIndex == 1)
                {
                    isLicenseChanged = true;
                    return;
                }
                
                if (cachedLicenses != null)
                {
                    cachedLicenses.Clear();
                }
                cachedLicenses = licenseManager.GetLicenses();
                dataGridViewTORLELINLicenses.DataSource = null;
                dtLicense.Rows.Clear();
                foreach (var license in cachedLicenses)
                {
                    addNewLicenseToGrid(license);
                }
                // Limit-change events on each fetched license come back into this method, so a
                // changed write or load limit redraws the whole table.
                AddWriteCountEvent();
                AddLoadCountEvent();
                SetLicenseDataSource();
                dataGridViewTORLELINLicenses.ClearSelection();
                btnAuthenticate.Enabled = false;
            }
            catch (Exception ex)
            {
            }
          
        }

       
        /// <summary>
        /// Handler for the manager's LicensesChanged, attached in the constructor.
        /// </summary>
        void licenseManager_LicensesChanged(object sender, EventArgs e)
        {
                SetLicensesData(); 
        }

        /// <summary>
        /// Turns one license into a dtLicense row. The Authenticated cell is LOCKEDOUT, or YES/NO
        /// when authentication is required, or NA otherwise. Any exception, such as a missing
        /// column, drops the row without notice.
        /// </summary>
        private void addNewLicenseToGrid(ITorlelinLicense license)
        {
            try
            {
                DataRow row = dtLicense.NewRow();
                row[Properties.Resources.NAME] = license.Name;
                row[Properties.Resources.ID] = license.Id;
                row[Properties.Resources.TYPE] = license.Type;
                if (license.IsLockedOut)
                {
                    row[Properties.Resources.AUTHENTICATED] = Properties.Resources.LOCKEDOUT;
                }
                else if (license.IsAuthenticationRequired)
                {
                    if (license.IsAuthenticated)row[Properties.Resources.AUTHENTICATED] = Properties.Resources.YES;
                    else row[Properties.Resources.AUTHENTICATED] = Properties.Resources.NO;
                }
                else
                {
                    row[Properties.Resources.AUTHENTICATED] = Properties.Resources.NA;
                }
                // A locked-out license, or one that still needs authentication, gets NA for
                // expiry, write and load plus a blank 1x1 image. For example,
                // IsAuthenticationRequired true with IsAuthenticated false shows NO and hides the
                // limits, while a license that needs no authentication shows NA but still gets its
                // expiry and limits.
                if ((license.IsAuthenticationRequired && license.IsAuthenticated==false)||license.IsLockedOut)
                {
                    row[Properties.Resources.EXPIRE] = Properties.Resources.NA;
                    row[Properties.Resources.IMAGE] = new Bitmap(1, 1);
                    row[Properties.Resources.WRITE] = Properties.Resources.NA;
                    if (!isLaunchingFromPM)
                    {
                        row[Properties.Resources.LOAD] = Properties.Resources.NA;
                    }
                }
                else
                { 
                    DateTime? licenseExpire = license.Expiration;
                    String strExpireDate = "";
                    DateTime currentDate = DateTime.Now;
                    if (licenseExpire != null)
                    {
                        // The current time minus expiry; TimeSpan.Days truncates toward zero. A
                        // license that expired 20 hours ago gives 0 and still shows its date,
                        // while one 1 day 2 hours past gives 1 and shows the EXPIRE text.
                        TimeSpan tsDate = currentDate.Subtract(licenseExpire.Value); //Difference between 2 dates (2-1)
                        if (tsDate.Days > 0)
                        {
                            strExpireDate = Properties.Resources.EXPIRE;
                        }
                        else
                        {
                            strExpireDate = licenseExpire.Value.ToShortDateString();
                        }

                    }
                    else
                    {
                        strExpireDate = Properties.Resources.NA;
                    }
                    // The display string is what gets tested, so the warning depends on that text
                    // parsing as a date. A short date parses back to midnight of that day in the
                    // current culture.
                    if (IsLicenseExpiringSoon(strExpireDate))
                    {

                        Bitmap image = new Bitmap(Properties.Resources.Warning21);
                        Image timage = image;
                     
                        // Shrinks the warning resource to a 15x15 thumbnail to fit the 25-pixel
                        // image column.
                        Image image1 = timage.GetThumbnailImage(15, 15, null, IntPtr.Zero);
                       
                        row[Properties.Resources.IMAGE] = image1;
                    }
                    else
                    {
                        row[Properties.Resources.IMAGE] = new Bitmap(1, 1);
                    }

                    row[Properties.Resources.EXPIRE] = strExpireDate;
                    //write personality unrestricted business rule
                    if (license.Type.ToUpperInvariant() == Properties.Resources.PC 
                        || license.Type.ToUpperInvariant() == Properties.Resources.MASTER)
                    {
                        // PC and MASTER types, compared upper-cased, are unrestricted for both
                        // write and load. The load cell is written only when the LOAD column
                        // exists.
                        row[Properties.Resources.WRITE] = Properties.Resources.UNRESTRICTED;
                        if (!isLaunchingFromPM)
                        {
                            row[Properties.Resources.LOAD] = Properties.Resources.UNRESTRICTED;
                        }
                    }
                    else
                    {
                        //secondary prod license  N/A
                        if(license.IsSecondaryDistribution)
                        {
                            // Secondary distribution licenses show NA for both limits.
                            row[Properties.Resources.WRITE] = Properties.Resources.NA;
                            if (!isLaunchingFromPM)
                            { 
                                row[Properties.Resources.LOAD] = Properties.Resources.NA;
                            }
                        }
                        else   //NOT "SecondaryDistribution"
                        {
                            // For other licenses, each limit shows UNRESTRICTED when its
                            // restriction flag is off, and otherwise its number; a write limit of
                            // 50 becomes "50".
                            if (!license.IsWritePersonalityRestricted)
                            {
                                row[Properties.Resources.WRITE] = Properties.Resources.UNRESTRICTED;
                            }
                            else
                            {
                                row[Properties.Resources.WRITE] = license.WritePersonalityLimit.ToString();
                            }
                            if (!isLaunchingFromPM)
                            {
                                if (!license.IsLoadCodeRestricted)
                                {
                                    row[Properties.Resources.LOAD] = Properties.Resources.UNRESTRICTED;
                                }
                                else
                                {
                                    row[Properties.Resources.LOAD] = license.LoadCodeLimit.ToString();
                                }
                            }
                        }
                    }
                }


                // Rows are appended in the manager's list order. btnAuth_Click and
                // AuthenticateVisible address rows by grid index on that basis.
                dtLicense.Rows.Add(row);
                
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Turns one network entry into a dtP25Network row. A wildcard network shows ALL for both
        /// WACN and system ID instead of their values. The extra cells written only when
        /// isLaunchingFromPM is false must match the columns GetP25NetworkDetail adds.
        /// </summary>
        private void addNewP25NetworkToGrid(ITorlelinP25Network p25Network)
        {
            try
            {
                DataRow row = dtP25Network.NewRow();
                if (!p25Network.Network.IsWildcard)
                {
                    row[Properties.Resources.WACN] = p25Network.Network.Wacn.ToString();
                    row[Properties.Resources.SYSID] = p25Network.Network.SystemId.ToString();
                }
                else
                {
                    row[Properties.Resources.WACN] = Properties.Resources.ALL;
                    row[Properties.Resources.SYSID] = Properties.Resources.ALL;
                }
                row[Properties.Resources.PRIVILEGE] = p25Network.Privilege;
                // Compares UnitIds exactly with NONE; a match is shown as READONLY and anything
                // else as the raw text.
                if (p25Network.UnitIds == Properties.Resources.NONE)
                {
                    row[Properties.Resources.UNITID] = Properties.Resources.READONLY;
                }
                else
                {
                    row[Properties.Resources.UNITID] = p25Network.UnitIds;
                }

                if (!isLaunchingFromPM)
                { 
                    //display Groups, Trunked Set and Frequency Set in TORLELIN Info dialog box
                    if (p25Network.UnitIds.ToUpperInvariant() == Properties.Resources.NONE)
                    {
                        // The talk-group cell is chosen from UnitIds (upper-cased, compared with
                        // NONE), not from TalkGroupIds. Only when that test fails is TalkGroupIds
                        // shown.
                        row[Properties.Resources.TRKGROUPID] = Properties.Resources.READONLY;
                    }
                    else
                    {
                        row[Properties.Resources.TRKGROUPID] = p25Network.TalkGroupIds;
                    }

                    // Each edit permission maps to UNRESTRICTED when true and READONLY when false.
                    if (p25Network.CanEditTrunkedFrequencySet)
                    {
                        row[Properties.Resources.TRUNKEDSET] = Properties.Resources.UNRESTRICTED;
                    }
                    else
                    {
                        row[Properties.Resources.TRUNKEDSET] = Properties.Resources.READONLY;
                    }

                    if (p25Network.CanEditIdenSet)
                    {
                        row[Properties.Resources.IDENSET] = Properties.Resources.UNRESTRICTED;
                    }
                    else
                    {
                        row[Properties.Resources.IDENSET] = Properties.Resources.READONLY;
                    }
                }
                dtP25Network.Rows.Add(row);
             }
            catch (Exception ex)
            {
            }
        }
  
        /// <summary>
        /// Unconditional license reload used by Load and by the tab-change handler. It does the
        /// same work as SetLicensesData without the thread check or the tab test, and hooks the
        /// limit events after binding instead of before.
        /// </summary>
        private void updateLicenseInfo()
        {
            try
            {
                if (cachedLicenses != null)
                {
                    cachedLicenses.Clear();
                }
              
                cachedLicenses = licenseManager.GetLicenses();
                dataGridViewTORLELINLicenses.DataSource = null;
           
                dtLicense.Rows.Clear();
                foreach (var license in cachedLicenses)
                {
                    addNewLicenseToGrid(license);
                }
                SetLicenseDataSource();
                dataGridViewTORLELINLicenses.ClearSelection();
                btnAuthenticate.Enabled = false;
                AddWriteCountEvent();
                AddLoadCountEvent();
            }
            catch (Exception ex)
            {
            }
        }

        private void AddWriteCountEvent()
        {
            foreach (ITorlelinLicense license in cachedLicenses)
            {
                license.WritePersonalityLimitChanged += new EventHandler(license_WritePersonalityLimitChanged);
            }
        }

        private void AddLoadCountEvent()
        {
            foreach (ITorlelinLicense license in cachedLicenses)
            {
                license.LoadCodeLimitChanged += new EventHandler(license_LoadLimitChanged);
            }
        }

        void license_LoadLimitChanged(object sender, EventArgs e)
        {
            SetLicensesData();
        }

        void license_WritePersonalityLimitChanged(object sender, EventArgs e)
        {
            SetLicensesData();
        }

        /// <summary>
        /// Reload used when the P25 tab is selected with isP25Changed set. Rows are rebuilt from a
        /// fresh list; an entry whose WACN and system ID both print as "all", in any case, replaces
        /// everything gathered so far.
        /// </summary>
        private void updateP25NetworkInfo()
        {
            try
            {
                if (cachedP25Networks != null)
                {
                    cachedP25Networks.Clear();
                }
                cachedP25Networks = licenseManager.GetP25Networks();
 
                dataGridViewP25Networks.DataSource = null;
                dtP25Network.Rows.Clear();
                foreach (ITorlelinP25Network p25Network in cachedP25Networks)
                {
                    // For entries A, all/all, B in that order: A is added, then all/all clears the
                    // table, adds itself and sets isAllExist. The second test then skips a
                    // duplicate add, and B is skipped too, so only the all/all row remains.
                    if (p25Network.Network.Wacn.ToString().ToLower() == "all" && p25Network.Network.SystemId.ToString().ToLower() == "all")
                    {
                        dtP25Network.Rows.Clear();
                        addNewP25NetworkToGrid(p25Network);
                        isAllExist = true;
                    }
                    if (!isAllExist)
                    {
                        addNewP25NetworkToGrid(p25Network);
                    }
                }
                SetP25NetworkDataSource();
                dataGridViewP25Networks.ClearSelection();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Builds the empty license table: IMAGE (Bitmap, nullable, blank caption), then string
        /// columns NAME, ID, TYPE, AUTHENTICATED, EXPIRE and WRITE, plus LOAD when
        /// isLaunchingFromPM is false. This order puts ID at grid index 2 and AUTHENTICATED at
        /// index 4, which btnAuth_Click and AuthenticateVisible read by position. On an exception,
        /// the partly built table is returned.
        /// </summary>
        private DataTable GetLicenceDetail()
        {
            DataTable table = null;
            try
            {
                table = new DataTable();
                table.Columns.Add(Properties.Resources.IMAGE, typeof(System.Drawing.Bitmap));
                table.Columns[Properties.Resources.IMAGE].Caption = " ";
                table.Columns[Properties.Resources.IMAGE].AllowDBNull = true;
                table.Columns.Add(Properties.Resources.NAME, typeof(System.String));
                table.Columns[Properties.Resources.NAME].Caption = Properties.Resources.NAME;
                table.Columns.Add(Properties.Resources.ID, typeof(System.String));
                table.Columns[Properties.Resources.ID].Caption = Properties.Resources.ID;
                table.Columns.Add(Properties.Resources.TYPE, typeof(System.String));
                table.Columns[Properties.Resources.TYPE].Caption = Properties.Resources.TYPE;
                table.Columns.Add(Properties.Resources.AUTHENTICATED, typeof(System.String));
                table.Columns[Properties.Resources.AUTHENTICATED].Caption = Properties.Resources.AUTHENTICATED;
                table.Columns.Add(Properties.Resources.EXPIRE, typeof(System.String));
                // EXPIRE takes its caption from EXPIREDATE, so its header differs from its name;
                // all other captions match their names.
                table.Columns[Properties.Resources.EXPIRE].Caption = Properties.Resources.EXPIREDATE;
                table.Columns.Add(Properties.Resources.WRITE, typeof(System.String));
                table.Columns[Properties.Resources.WRITE].Caption = Properties.Resources.WRITE;
                if (!isLaunchingFromPM)
                {
                    table.Columns.Add(Properties.Resources.LOAD, typeof(System.String));
                    table.Columns[Properties.Resources.LOAD].Caption = Properties.Resources.LOAD;
                }
            }
            catch (Exception ex)
            {
            }
            return table;
        }

        /// <summary>
        /// Network table with WACN and SYSID under their hex captions, PRIVILEGE and UNITID, plus
        /// the talk group, trunked set and IDEN set columns only when isLaunchingFromPM is false.
        /// Captions keep their trailing spaces as written.
        /// </summary>
        private DataTable GetP25NetworkDetail()
        {
            DataTable table = null;
            try
            {
                table = new DataTable();
                table.Columns.Add(Properties.Resources.WACN, typeof(System.String));
                table.Columns[Properties.Resources.WACN].Caption = Properties.Resources.WACNHEX;
                table.Columns.Add(Properties.Resources.SYSID, typeof(System.String));
                table.Columns[Properties.Resources.SYSID].Caption = Properties.Resources.SYSIDHEX;
                table.Columns.Add(Properties.Resources.PRIVILEGE, typeof(System.String));
                table.Columns[Properties.Resources.PRIVILEGE].Caption = Properties.Resources.PRIVILEGE;
                table.Columns.Add(Properties.Resources.UNITID, typeof(System.String));
                table.Columns[Properties.Resources.UNITID].Caption = "Unit IDs ";
                if (!isLaunchingFromPM)
                {
                    table.Columns.Add(Properties.Resources.TRKGROUPID, typeof(System.String));
                    table.Columns[Properties.Resources.TRKGROUPID].Caption = "Talk Group IDs ";
                    table.Columns.Add(Properties.Resources.TRUNKEDSET, typeof(System.String));
                    table.Columns[Properties.Resources.TRUNKEDSET].Caption = "Trunked Set ";
                    table.Columns.Add(Properties.Resources.IDENSET, typeof(System.String));
                    table.Columns[Properties.Resources.IDENSET].Caption = "IDEN Set";
                }
            }
            catch (Exception ex)
            {
            }
            return table;
        }

        /// <summary>
        /// Builds both tables here, not in the constructor, so a value of IsLaunchingFromPM set
        /// between construction and showing takes effect. Only licenses load now; isP25Changed puts
        /// off the network load until the P25 tab is first selected.
        /// </summary>
        private void TORLELINLicenseInfo_Load(object sender, EventArgs e)
        {
            dtLicense = GetLicenceDetail();
            dtP25Network = GetP25NetworkDetail();
            updateLicenseInfo();
            isP25Changed = true;  
        }

        /// <summary>
        /// True when the text parses as a date less than 14 whole days away, including dates
        /// already past, whose span is negative. TimeSpan.Days truncates: 14 days 3 hours ahead
        /// gives 14 and is not flagged, while 13 days 23 hours gives 13 and is. Null, blank or
        /// unparsable text gives false.
        /// </summary>
        private Boolean IsLicenseExpiringSoon(String strDate)
        {
           Boolean retvalue = false;
           if (strDate != null && strDate.Trim() != string.Empty)
           {

               DateTime licenseExpire;
               if (DateTime.TryParse(strDate, out licenseExpire))
               {
                   DateTime currentDate = DateTime.Now;
                   TimeSpan tsDate = licenseExpire.Subtract(currentDate);
                   if (tsDate.Days < 14)
                   {
                       retvalue = true;                       
                   }                   
               }
           }
           return retvalue;
        }

        /// <summary>
        /// Authenticates the selected license by password. It finds the license in cachedLicenses
        /// and shows the password dialog over and over until authentication succeeds, the user
        /// cancels, or the license is or becomes locked out. On success, the row is updated in
        /// place rather than reloaded.
        /// </summary>
        private void btnAuth_Click(object sender, EventArgs e)
        {
            bool isAuthenticated = false;
            bool isLM = false;
            bool isCancel = false;
            bool isLockOut=false;

            try
            {
                DataGridViewRow row = dataGridViewTORLELINLicenses.Rows[dataGridViewTORLELINLicenses.CurrentCell.RowIndex];
                // Grid cell 2 is the ID column, given the column order set in GetLicenceDetail.
                String strID = (string)row.Cells[2].Value;
                if (strID.Trim() != string.Empty)
                {
                    Password pwd = new Password();
                    pwd.LicenseID = strID;
                    ITorlelinLicense tempLic = null;
                    // Finds the first cached license with that ID. If it is already locked out,
                    // the loop below never runs.
                    foreach (var lic in cachedLicenses)
                    {
                        if (lic.Id == strID)
                        {
                            tempLic = lic;
                            if (lic.IsLockedOut)
                            {
                                isLockOut = true;
                            }
                            break;
                        }
                    }
                    // The attempt count is read from the license on every pass, so the dialog and
                    // the 10-attempt lockout follow whatever count the license reports after each
                    // Authenticate call.
                    while (!(isAuthenticated || isCancel || isLockOut))
                    {        
                        pwd.Attempts = tempLic.IncorrectPasswordAttempts;
                        // With 9 recorded failures, the dialog is shown once more. At 10 or more,
                        // the lockout message is shown instead, the row is marked and the loop
                        // ends.
                        if (tempLic.IncorrectPasswordAttempts < 10)
                        {
                            if (pwd.ShowDialog() == DialogResult.OK)
                            {
                                String strPWD = pwd.PASSWORD;
                                try
                                {
                                    // An exception from Authenticate is shown and leaves
                                    // isAuthenticated false, so the wrong-password message follows
                                    // and the loop asks again.
                                    isAuthenticated = licenseManager.Authenticate(tempLic, strPWD, out isLM);
                                }
                                catch (System.Exception crapola)
                                {
                                    MessageBox.Show(crapola.Message);
                                }
                                if (!isAuthenticated)
                                {
                                    MessageBox.Show("Please enter correct password.", "Radio Personality Manager", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    pwd.TxtClean();
                                }
                            }
                            else
                            {
                                // A non-OK result ends the loop only when the dialog reports
                                // IsCancel; otherwise the dialog is shown again.
                                isCancel = pwd.IsCancel;
                            }
                        }
                        else
                        {
                            MessageBox.Show("License has been locked out.", "Radio Personality Manager", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            btnAuthenticate.Enabled = false;
                            isLockOut=true;
                            // Writes "Locked Out" into the dtLicense row at the grid's current
                            // index. The grid is bound to that table in row order, so the index
                            // addresses it directly.
                            dtLicense.Rows[dataGridViewTORLELINLicenses.CurrentCell.RowIndex][Properties.Resources.AUTHENTICATED] = "Locked Out";
                        }
                    }
                    // Repeats addNewLicenseToGrid's write, load and expiry rules for this one row,
                    // so a change to those rules has to be made in both places. isP25Changed is
                    // set so the network tab reloads the next time it is selected.
                    if (isAuthenticated)
                    {
                        dtLicense.Rows[dataGridViewTORLELINLicenses.CurrentCell.RowIndex][Properties.Resources.AUTHENTICATED] = "Yes";
                        btnAuthenticate.Enabled = false;
                        isP25Changed = true;
                        // The ID is read again from the table row and matched by
                        // getSelectedLicense.
                        ITorlelinLicense license = getSelectedLicense(dtLicense.Rows[dataGridViewTORLELINLicenses.CurrentCell.RowIndex][Properties.Resources.ID].ToString());
                        //write personality unrestricted business rule
                        if (license.Type.ToUpperInvariant() == Properties.Resources.PC || license.Type.ToUpperInvariant() == Properties.Resources.MASTER)
                        {
                            dtLicense.Rows[dataGridViewTORLELINLicenses.CurrentCell.RowIndex][Properties.Resources.WRITE] = Properties.Resources.UNRESTRICTED;
                            if (!isLaunchingFromPM)
                            {
                                dtLicense.Rows[dataGridViewTORLELINLicenses.CurrentCell.RowIndex][Properties.Resources.LOAD] = Properties.Resources.UNRESTRICTED;
                            }
                        }
                        else
                        {
                            //secondary prod license  N/A
                            if (license.IsSecondaryDistribution)
                            {
                                dtLicense.Rows[dataGridViewTORLELINLicenses.CurrentCell.RowIndex][Properties.Resources.WRITE] = Properties.Resources.NA;
                                if (!isLaunchingFromPM)
                                {
                                    dtLicense.Rows[dataGridViewTORLELINLicenses.CurrentCell.RowIndex][Properties.Resources.LOAD] = Properties.Resources.NA;
                                }
                            }
                            else //NOT "SecondaryDistribution"
                            {
                                //write personality
                                if (!license.IsWritePersonalityRestricted)
                                {
                                    dtLicense.Rows[dataGridViewTORLELINLicenses.CurrentCell.RowIndex][Properties.Resources.WRITE] = Properties.Resources.UNRESTRICTED;
                                }
                                else
                                {
                                    dtLicense.Rows[dataGridViewTORLELINLicenses.CurrentCell.RowIndex][Properties.Resources.WRITE] = license.WritePersonalityLimit.ToString();
                                }
                                //load codeplug
                                if (!isLaunchingFromPM)
                                {
                                    if (!license.IsLoadCodeRestricted)
                                    {
                                        dtLicense.Rows[dataGridViewTORLELINLicenses.CurrentCell.RowIndex][Properties.Resources.LOAD] = Properties.Resources.UNRESTRICTED;
                                    }
                                    else
                                    {
                                        dtLicense.Rows[dataGridViewTORLELINLicenses.CurrentCell.RowIndex][Properties.Resources.LOAD] = license.LoadCodeLimit.ToString();
                                    }

                                }
                            }
                        }

                        DateTime? licenseExpire = license.Expiration;
                        String strExpireDate = "";
                        DateTime currentDate = DateTime.Now;
                        if (licenseExpire != null)
                        {
                            TimeSpan tsDate = currentDate.Subtract(licenseExpire.Value); //Difference between 2 dates (2-1)
                            if (tsDate.Days > 0)
                            {
                                strExpireDate = Properties.Resources.EXPIRE;
                            }
                            else
                            {
                                strExpireDate = licenseExpire.Value.ToShortDateString();
                            }
                        }
                        else
                        {
                            strExpireDate = Properties.Resources.NA;
                        }
                        if (IsLicenseExpiringSoon(strExpireDate))
                        {

                            Bitmap image = new Bitmap(Properties.Resources.Warning21);
                            Image timage = image;
                            
                            Image image1 = timage.GetThumbnailImage(15, 15, null, IntPtr.Zero);
                            dtLicense.Rows[dataGridViewTORLELINLicenses.CurrentCell.RowIndex][Properties.Resources.IMAGE] = image1;
                            // The row is already bound, so the tooltip is set straight on the grid
                            // cell rather than waiting for SetLicenseDataSource.
                            dataGridViewTORLELINLicenses.Rows[dataGridViewTORLELINLicenses.CurrentCell.RowIndex].Cells[Properties.Resources.IMAGE].ToolTipText = "Soon to expire";
                        }
                        else
                        {
                            dtLicense.Rows[dataGridViewTORLELINLicenses.CurrentCell.RowIndex][Properties.Resources.IMAGE] = new Bitmap(1, 1);
                        }

                        dtLicense.Rows[dataGridViewTORLELINLicenses.CurrentCell.RowIndex][Properties.Resources.EXPIRE] = strExpireDate;
                    }
                }

            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Linear search of cachedLicenses by exact Id. The first match wins, and null is returned
        /// when none matches.
        /// </summary>
        private ITorlelinLicense getSelectedLicense(String ID)
        {
            ITorlelinLicense retLicense = null;
            foreach (ITorlelinLicense license in cachedLicenses)
            {
                if (license.Id == ID)
                {
                    retLicense = license;
                    break;
                }
            }
            return retLicense;
        }

        /// <summary>
        /// Enables the authenticate button only when the current row's AUTHENTICATED cell (grid
        /// index 4) reads exactly "No"; any other text disables it.
        /// </summary>
        private void AuthenticateVisible()
        {
            try
            {
                DataGridViewRow row = dataGridViewTORLELINLicenses.Rows[dataGridViewTORLELINLicenses.CurrentCell.RowIndex];
                if (row.Cells[4].Value.ToString() == "No")
                {
                    btnAuthenticate.Enabled = true;
                }
                else
                {
                    btnAuthenticate.Enabled = false;
                }
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Acts on the pending-refresh flags. Selecting the licenses tab (0) reloads only if
        /// isLicenseChanged is set, and selecting the P25 tab (1) reloads only if isP25Changed is
        /// set. Each flag is cleared after its reload.
        /// </summary>
        private void tabCtrlTORLELINLicense_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // --- 1st sub-tab TORLELIN Licenses
                if (tabCtrlTORLELINLicense.SelectedIndex == 0 ) 
                {
                   if (isLicenseChanged)
                    {
                        updateLicenseInfo();
                        isLicenseChanged = false;
                     }
                }
                // --- 2nd sub-tab TORLELIN P25 Network
                else if (tabCtrlTORLELINLicense.SelectedIndex == 1 )
                {
                    if (isP25Changed)
                    {
                         updateP25NetworkInfo();
                         isP25Changed = false;
                    }
                }
                
            }
            catch (Exception ex)
            {
            }

        }

        /// <summary>
        /// Attached to CellClick despite its name. This handler and the CellMouseClick handler both
        /// recheck the button state, and skip the check on an empty grid where there is no current
        /// cell.
        /// </summary>
        private void dataGridView1_SelectionChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (dataGridViewTORLELINLicenses.Rows.Count > 0)
                {
                    AuthenticateVisible();
                }
            }
            catch (Exception ex)
            {
            }
        }

        private void dataGridViewTORLELINLicenses_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                if (dataGridViewTORLELINLicenses.Rows.Count > 0)
                {
                    AuthenticateVisible();
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Standard designer disposal of the component container before the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout: a tab control filling the form, holding the licenses page (button
        /// strip above the grid) and the P25 page, with both grids read-only and using full-row
        /// selection. It also attaches the Load, tab-change, cell-click and button handlers and
        /// starts the authenticate button disabled, so the constructor must call it before touching
        /// any control.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tabCtrlTORLELINLicense = new System.Windows.Forms.TabControl();
            this.tabPageTORLELINLicenses = new System.Windows.Forms.TabPage();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.dataGridViewTORLELINLicenses = new System.Windows.Forms.DataGridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnAuthenticate = new System.Windows.Forms.Button();
            this.tabPageAACP25Networks = new System.Windows.Forms.TabPage();
            this.dataGridViewP25Networks = new System.Windows.Forms.DataGridView();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.tabCtrlTORLELINLicense.SuspendLayout();
            this.tabPageTORLELINLicenses.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewTORLELINLicenses)).BeginInit();
            this.panel1.SuspendLayout();
            this.tabPageAACP25Networks.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewP25Networks)).BeginInit();
            this.SuspendLayout();
            // 
            // tabCtrlTORLELINLicense
            // 
            this.tabCtrlTORLELINLicense.Controls.Add(this.tabPageTORLELINLicenses);
            this.tabCtrlTORLELINLicense.Controls.Add(this.tabPageAACP25Networks);
            this.tabCtrlTORLELINLicense.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider1.SetHelpKeyword(this.tabCtrlTORLELINLicense, "html/TORLELIN_Licenses.htm");
            this.helpProvider1.SetHelpNavigator(this.tabCtrlTORLELINLicense, System.Windows.Forms.HelpNavigator.Topic);
            this.tabCtrlTORLELINLicense.Location = new System.Drawing.Point(0, 0);
            this.tabCtrlTORLELINLicense.Name = "tabCtrlTORLELINLicense";
            this.tabCtrlTORLELINLicense.SelectedIndex = 0;
            this.helpProvider1.SetShowHelp(this.tabCtrlTORLELINLicense, true);
            this.tabCtrlTORLELINLicense.Size = new System.Drawing.Size(950, 205);
            this.tabCtrlTORLELINLicense.TabIndex = 0;
            this.tabCtrlTORLELINLicense.SelectedIndexChanged += new System.EventHandler(this.tabCtrlTORLELINLicense_SelectedIndexChanged);
            // 
            // tabPageTORLELINLicenses
            // 
            this.tabPageTORLELINLicenses.Controls.Add(this.panel2);
            this.tabPageTORLELINLicenses.Location = new System.Drawing.Point(4, 22);
            this.tabPageTORLELINLicenses.Name = "tabPageTORLELINLicenses";
            this.tabPageTORLELINLicenses.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageTORLELINLicenses.Size = new System.Drawing.Size(942, 179);
            this.tabPageTORLELINLicenses.TabIndex = 0;
            this.tabPageTORLELINLicenses.Text = "TORLELIN Licenses";
            this.tabPageTORLELINLicenses.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(3, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(936, 173);
            this.panel2.TabIndex = 5;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.dataGridViewTORLELINLicenses);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 22);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(936, 151);
            this.panel3.TabIndex = 6;
            // 
            // dataGridViewTORLELINLicenses
            // 
            this.dataGridViewTORLELINLicenses.AllowUserToAddRows = false;
            this.dataGridViewTORLELINLicenses.AllowUserToDeleteRows = false;
            this.dataGridViewTORLELINLicenses.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewTORLELINLicenses.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTORLELINLicenses.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewTORLELINLicenses.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTORLELINLicenses.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewTORLELINLicenses.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewTORLELINLicenses.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.helpProvider1.SetHelpKeyword(this.dataGridViewTORLELINLicenses, "html/TORLELIN_Licenses_Info.htm");
            this.helpProvider1.SetHelpNavigator(this.dataGridViewTORLELINLicenses, System.Windows.Forms.HelpNavigator.Topic);
            this.dataGridViewTORLELINLicenses.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewTORLELINLicenses.Name = "dataGridViewTORLELINLicenses";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTORLELINLicenses.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewTORLELINLicenses.RowHeadersVisible = false;
            this.dataGridViewTORLELINLicenses.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridViewTORLELINLicenses.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.helpProvider1.SetShowHelp(this.dataGridViewTORLELINLicenses, true);
            this.dataGridViewTORLELINLicenses.Size = new System.Drawing.Size(936, 151);
            this.dataGridViewTORLELINLicenses.TabIndex = 5;
            this.dataGridViewTORLELINLicenses.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_SelectionChanged);
            this.dataGridViewTORLELINLicenses.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewTORLELINLicenses_CellMouseClick);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnAuthenticate);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(936, 22);
            this.panel1.TabIndex = 4;
            // 
            // btnAuthenticate
            // 
            this.btnAuthenticate.BackColor = System.Drawing.SystemColors.Control;
            this.btnAuthenticate.Enabled = false;
            this.helpProvider1.SetHelpKeyword(this.btnAuthenticate, "html/License_Authenticate.htm");
            this.helpProvider1.SetHelpNavigator(this.btnAuthenticate, System.Windows.Forms.HelpNavigator.Topic);
            this.btnAuthenticate.Location = new System.Drawing.Point(0, -1);
            this.btnAuthenticate.Name = "btnAuthenticate";
            this.helpProvider1.SetShowHelp(this.btnAuthenticate, true);
            this.btnAuthenticate.Size = new System.Drawing.Size(115, 23);
            this.btnAuthenticate.TabIndex = 1;
            this.btnAuthenticate.Text = "Authenticate...";
            this.btnAuthenticate.UseVisualStyleBackColor = false;
            this.btnAuthenticate.Click += new System.EventHandler(this.btnAuth_Click);
            // 
            // tabPageAACP25Networks
            // 
            this.tabPageAACP25Networks.Controls.Add(this.dataGridViewP25Networks);
            this.tabPageAACP25Networks.Location = new System.Drawing.Point(4, 22);
            this.tabPageAACP25Networks.Name = "tabPageAACP25Networks";
            this.tabPageAACP25Networks.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageAACP25Networks.Size = new System.Drawing.Size(942, 179);
            this.tabPageAACP25Networks.TabIndex = 1;
            this.tabPageAACP25Networks.Text = "TORLELIN P25 Networks";
            this.tabPageAACP25Networks.UseVisualStyleBackColor = true;
            // 
            // dataGridViewP25Networks
            // 
            this.dataGridViewP25Networks.AllowUserToAddRows = false;
            this.dataGridViewP25Networks.AllowUserToDeleteRows = false;
            this.dataGridViewP25Networks.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewP25Networks.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridViewP25Networks.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewP25Networks.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewP25Networks.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewP25Networks.DefaultCellStyle = dataGridViewCellStyle5;
            this.dataGridViewP25Networks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewP25Networks.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.helpProvider1.SetHelpKeyword(this.dataGridViewP25Networks, "html/TORLELIN_P25Networks_Info.htm");
            this.helpProvider1.SetHelpNavigator(this.dataGridViewP25Networks, System.Windows.Forms.HelpNavigator.Topic);
            this.dataGridViewP25Networks.Location = new System.Drawing.Point(3, 3);
            this.dataGridViewP25Networks.Name = "dataGridViewP25Networks";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewP25Networks.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dataGridViewP25Networks.RowHeadersVisible = false;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewP25Networks.RowsDefaultCellStyle = dataGridViewCellStyle7;
            this.dataGridViewP25Networks.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.helpProvider1.SetShowHelp(this.dataGridViewP25Networks, true);
            this.dataGridViewP25Networks.Size = new System.Drawing.Size(936, 173);
            this.dataGridViewP25Networks.TabIndex = 4;
            // 
            // TORLELINLicenseInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(950, 205);
            this.ControlBox = false;
            this.Controls.Add(this.tabCtrlTORLELINLicense);
            this.helpProvider1.SetHelpKeyword(this, "html/TORLELIN_Information.htm");
            this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(863, 221);
            this.Name = "TORLELINLicenseInfo";
            this.helpProvider1.SetShowHelp(this, true);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "TORLELIN Information";
            this.Load += new System.EventHandler(this.TORLELINLicenseInfo_Load);
            this.tabCtrlTORLELINLicense.ResumeLayout(false);
            this.tabPageTORLELINLicenses.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewTORLELINLicenses)).EndInit();
            this.panel1.ResumeLayout(false);
            this.tabPageAACP25Networks.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewP25Networks)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
