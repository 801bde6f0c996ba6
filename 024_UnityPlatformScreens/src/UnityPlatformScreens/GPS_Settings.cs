/*
 * Edits the GPS settings held in the gpsConfig element under platformConfig in the form's platform
 * XML. The constructor fills each drop-down from a schema enumeration. For each combo it also
 * records a dictionary that maps the enum name stored in the XML to the text shown to the user. On
 * load, each attribute value is looked up in its dictionary to preselect the matching item. On OK,
 * the chosen text is searched for among the dictionary values and its key is written back into the
 * same attribute. The gpsMode attribute, and the checkbox that enables four of the combos, are
 * handled only for non-mobile data.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using TorteMex.TALMENEX.SYRELIN.HelpFormBase;
using TorteMex.TALMENEX.SYRELIN.XG100P.MissionLoadV4Schema;
using TorteMex.TALMENEX.SYRELIN.XG100M.MobileMissionLoadV4Schema;

namespace UnityPlatformScreens
{
    public partial class GPS_Settings : TorteMex.TALMENEX.SYRELIN.HelpFormBase.UnityPlatformDataForm
    {
        /// <summary>
        /// Maps enum member names, as stored in the XML attributes, to the display strings placed
        /// in linearCombo. The other six dictionaries do the same for their combos, so each
        /// dictionary and its combo items must be built by the same loop.
        /// </summary>
        private Dictionary<string, string> linearSelections = new Dictionary<string, string>();
        private Dictionary<string, string> angularSelections = new Dictionary<string, string>();
        private Dictionary<string, string> posSelections = new Dictionary<string, string>();
        private Dictionary<string, string> datumSelections = new Dictionary<string, string>();
        private Dictionary<string, string> typeSelections = new Dictionary<string, string>();
        private Dictionary<string, string> elevationBasisSelections = new Dictionary<string, string>();
        private Dictionary<string, string> northingSelections = new Dictionary<string, string>();

        /// <summary>
        /// Defaults to non-mobile data, which selects the XG100P type enumeration and leaves the
        /// gpsMode checkbox enabled.
        /// </summary>
        public GPS_Settings(string xmlData) : this(xmlData, false) { }

        public GPS_Settings(string xmlData, bool isMobile)
            : base(xmlData, isMobile)
        {
            // Must run first: it creates the controls used below and loads resource items into
            // typeCombo, elevationBasisCombo and northingCombo.
            InitializeComponent();

            // Mobile data gets no gpsMode handling in load or OK, so the checkbox is disabled and
            // never becomes checked.
            if (isMobile) { 
                this.gpsCheckBox.Enabled = false;
            }

            // Clearing drops the items the designer loaded from resources; they have no dictionary
            // entries, so a selected one could not be mapped back to an enum name.
            this.linearCombo.Items.Clear();
            this.angularCombo.Items.Clear();
            this.posCombo.Items.Clear();
            this.datumCombo.Items.Clear();
            this.typeCombo.Items.Clear();
            this.elevationBasisCombo.Items.Clear();
            this.northingCombo.Items.Clear();

            // add linear enum items
            Array enumVals = Enum.GetValues(typeof(missionPlanXg100PMissionLoadPlatformConfigGpsConfigLinearUnits));

            // Each member yields one dictionary entry and one combo item with identical text;
            // Dictionary.Add throws if two members share a ToString name.
            foreach (missionPlanXg100PMissionLoadPlatformConfigGpsConfigLinearUnits val in enumVals) {
                string temp = GetFriendlyEnumValString(val.ToString());
                this.linearSelections.Add(val.ToString(), temp);
                this.linearCombo.Items.Add(temp);
            }

            // add angular enum items
            enumVals = Enum.GetValues(typeof(missionPlanXg100PMissionLoadPlatformConfigGpsConfigAngularUnits));

            foreach (missionPlanXg100PMissionLoadPlatformConfigGpsConfigAngularUnits val in enumVals) {
                string temp = GetFriendlyEnumValString(val.ToString());
                this.angularSelections.Add(val.ToString(), temp);
                this.angularCombo.Items.Add(temp);
            }

            // add position format enum items
            enumVals = Enum.GetValues(typeof(missionPlanXg100PMissionLoadPlatformConfigGpsConfigPositionFormat));

            foreach (missionPlanXg100PMissionLoadPlatformConfigGpsConfigPositionFormat val in enumVals) {
                string temp = GetFriendlyEnumValString(val.ToString());
                this.posSelections.Add(val.ToString(), temp);
                this.posCombo.Items.Add(temp);
            }

            // add map datum enum items
            enumVals = Enum.GetValues(typeof(missionPlanXg100PMissionLoadPlatformConfigGpsConfigMapDatum));

            foreach (missionPlanXg100PMissionLoadPlatformConfigGpsConfigMapDatum val in enumVals) {
                string temp = GetFriendlyEnumValString(val.ToString());
                // Four friendly strings are replaced by other labels. The replacement text is what
                // goes into both the combo and datumSelections, so load and OK still match it; for
                // example, a member whose friendly string is DATUM WGS is shown and stored as WGS
                // 72.
                switch (temp) {
                    case "DATUM WGD": temp = "WGS 84"; break;
                    case "DATUM WGS": temp = "WGS 72"; break;
                    case "DATUM NAS C": temp = "NAD 27"; break;
                    case "DATUM NAR C": temp = "NAD 83"; break;
                }
                this.datumCombo.Items.Add(temp);
                this.datumSelections.Add(val.ToString(), temp);
            }

            // add type enum items
            if (isMobile) {
                enumVals = Enum.GetValues(typeof(missionPlanMissionLoadXG100MPlatformConfigGpsConfigType));
                foreach (missionPlanMissionLoadXG100MPlatformConfigGpsConfigType val in enumVals) {
                    string temp = GetFriendlyEnumValString(val.ToString());
                    this.typeSelections.Add(val.ToString(), temp);
                    this.typeCombo.Items.Add(temp);
                }
            }
            else {
                enumVals = Enum.GetValues(typeof(missionPlanXg100PMissionLoadPlatformConfigGpsConfigType));
                foreach (missionPlanXg100PMissionLoadPlatformConfigGpsConfigType val in enumVals) {
                    string temp = GetFriendlyEnumValString(val.ToString());
                    this.typeSelections.Add(val.ToString(), temp);
                    this.typeCombo.Items.Add(temp);
                }
            }

            // add elevationBasis enum items
            enumVals = Enum.GetValues(typeof(missionPlanXg100PMissionLoadPlatformConfigGpsConfigElevationBasis));

            foreach (missionPlanXg100PMissionLoadPlatformConfigGpsConfigElevationBasis val in enumVals) {
                string temp = GetFriendlyEnumValString(val.ToString());
                this.elevationBasisSelections.Add(val.ToString(), temp);
                this.elevationBasisCombo.Items.Add(temp);
            }

            // add Northing enum items
            enumVals = Enum.GetValues(typeof(missionPlanXg100PMissionLoadPlatformConfigGpsConfigNorthing));

            foreach (missionPlanXg100PMissionLoadPlatformConfigGpsConfigNorthing val in enumVals) {
                string temp = GetFriendlyEnumValString(val.ToString());
                this.northingSelections.Add(val.ToString(), temp);
                this.northingCombo.Items.Add(temp);
            }
        }

        /// <summary>
        /// Sets the help file, then copies the gpsConfig attributes into the controls. If the node
        /// is absent, nothing is loaded and HookToProcessParent is not called.
        /// </summary>
        private void GPS_Settings_Load(object sender, EventArgs e)
        {
            AppDomain thisDomain = AppDomain.CurrentDomain;

            // BaseDirectory is joined directly to the file name, so the help file is looked for
            // beside the application; the help keywords set on the controls resolve against this
            // file.
            string chmFilePath = thisDomain.BaseDirectory + "radpersmgr.chm";
            this.helpProvider1.HelpNamespace = chmFilePath;

            // btnOK_Click selects the same path, so load and save work on the same element.
            XmlNode gpsNode = this.platformData.SelectSingleNode("platformConfig/gpsConfig");

            if (gpsNode == null) {
                return;
            }

            // Starts unchecked so that only an exact ON value checks the box; for mobile data the
            // box stays unchecked.
            this.gpsCheckBox.Checked = false;

            if (!isMobileData) {
                XmlAttribute gpsModeAttr = gpsNode.Attributes["gpsMode"];
                string gpsMode = gpsModeAttr.Value;

                // Only a value equal to the ON member's name checks the box; OFF or any other text
                // leaves it unchecked.
                if (gpsMode != null &&
                        gpsMode.CompareTo(onOffEnumType.ON.ToString()) == 0) {
                    this.gpsCheckBox.Checked = true;
                }

                if (gpsModeAttr != null) {
                    // Brings the unit and datum combos and their labels in line with the loaded
                    // state, just as a click on the box would.
                    this.turnOnOffComboBoxes(this.gpsCheckBox.Checked);
                }
            }

            XmlAttribute attr = gpsNode.Attributes["linearUnits"];
            string val = attr.Value;

            // A value with no dictionary entry leaves the combo with no selection, which on OK
            // leaves the attribute as it was.
            if (this.linearSelections.ContainsKey(val)) {
                this.linearCombo.SelectedItem = this.linearSelections[val];
            }

            attr = gpsNode.Attributes["angularUnits"];
            val = attr.Value;

            if (this.angularSelections.ContainsKey(val)) {
                this.angularCombo.SelectedItem = this.angularSelections[val];
            }

            attr = gpsNode.Attributes["positionFormat"];
            val = attr.Value;

            if (this.posSelections.ContainsKey(val)) {
                this.posCombo.SelectedItem = this.posSelections[val];
            }

            attr = gpsNode.Attributes["mapDatum"];
            val = attr.Value;

            if (this.datumSelections.ContainsKey(val)) {
                this.datumCombo.SelectedItem = this.datumSelections[val];
            }

            attr = gpsNode.Attributes["type"];
            val = attr.Value;

            if (this.typeSelections.ContainsKey(val)) {
                this.typeCombo.SelectedItem = this.typeSelections[val];
            }

            attr = gpsNode.Attributes["elevationBasis"];
            val = attr.Value;

            if (this.elevationBasisSelections.ContainsKey(val)) {
                this.elevationBasisCombo.SelectedItem = this.elevationBasisSelections[val];
            }

            attr = gpsNode.Attributes["northing"];
            val = attr.Value;

            if (this.northingSelections.ContainsKey(val)) {
                this.northingCombo.SelectedItem = this.northingSelections[val];
            }

            attr = gpsNode.Attributes["gridDigits"];
            val = attr.Value;

            // The text is copied as is, with no check on its contents.
            if (val != null) {
                this.gridDigitsTextBox.Text = val;
            }


            // Runs only after every field has been loaded.
            this.HookToProcessParent();
        }

        /// <summary>
        /// Writes the controls back into the gpsConfig attributes before the button's OK
        /// DialogResult closes the dialog; if the node is missing, nothing is written.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            XmlNode gpsNode = this.platformData.SelectSingleNode("platformConfig/gpsConfig");

            if (gpsNode == null) {
                return;
            }

            if (!isMobileData) {
                XmlAttribute gpsModeAttr = gpsNode.Attributes["gpsMode"];

                // The value is reset to OFF and set to ON only when the box is checked, so it
                // always ends as one of those two names.
                if (gpsModeAttr.Value != null) {
                    gpsModeAttr.Value = onOffEnumType.OFF.ToString();
                    if (this.gpsCheckBox.Checked) {
                        gpsModeAttr.Value = onOffEnumType.ON.ToString();
                    }
                }
            }

            // SelectedItem holds the display string added in the constructor, so it can be
            // compared directly with the dictionary values.
            string selection = (string)this.linearCombo.SelectedItem;
            XmlAttribute attr = gpsNode.Attributes["linearUnits"];

            // Reverse lookup by display text. The scan does not stop at a match, so if two entries
            // shared a text the last one's key would win. With nothing selected, selection is null
            // and matches no entry unless a display string is null, so the attribute keeps its
            // previous value.
            foreach (KeyValuePair<string, string> selected in this.linearSelections) {
                if (selected.Value == selection) {
                    attr.Value = selected.Key;
                }
            }

            selection = (string)this.angularCombo.SelectedItem;
            attr = gpsNode.Attributes["angularUnits"];

            foreach (KeyValuePair<string, string> selected in this.angularSelections) {
                if (selected.Value == selection) {
                    attr.Value = selected.Key;
                }
            }

            selection = (string)this.posCombo.SelectedItem;
            attr = gpsNode.Attributes["positionFormat"];

            foreach (KeyValuePair<string, string> selected in this.posSelections) {
                if (selected.Value == selection) {
                    attr.Value = selected.Key;
                }
            }

            selection = (string)this.datumCombo.SelectedItem;
            attr = gpsNode.Attributes["mapDatum"];

            // Compares against the renamed labels stored in datumSelections, so selecting WGS 84
            // writes back the enum name that label was built from.
            foreach (KeyValuePair<string, string> selected in this.datumSelections) {
                if (selected.Value == selection) {
                    attr.Value = selected.Key;
                }
            }

            selection = (string)this.typeCombo.SelectedItem;
            attr = gpsNode.Attributes["type"];

            foreach (KeyValuePair<string, string> selected in this.typeSelections) {
                if (selected.Value == selection) {
                    attr.Value = selected.Key;
                }
            }

            selection = (string)this.elevationBasisCombo.SelectedItem;
            attr = gpsNode.Attributes["elevationBasis"];

            foreach (KeyValuePair<string, string> selected in this.elevationBasisSelections) {
                if (selected.Value == selection) {
                    attr.Value = selected.Key;
                }
            }

            selection = (string)this.northingCombo.SelectedItem;
            attr = gpsNode.Attributes["northing"];

            foreach (KeyValuePair<string, string> selected in this.northingSelections) {
                if (selected.Value == selection) {
                    attr.Value = selected.Key;
                }
            }

            attr = gpsNode.Attributes["gridDigits"];
            // Whatever is typed, including an empty string, replaces the attribute value.
            string val = this.gridDigitsTextBox.Text;

            if (val != null) {
                attr.Value = val;
            }

        }

        /// <summary>
        /// Toggles only the linear, angular, position and datum controls; the type, elevation
        /// basis, northing and grid digits controls stay enabled regardless.
        /// </summary>
        private void turnOnOffComboBoxes(bool turnOn)
        {
            this.linearCombo.Enabled = turnOn;
            this.angularCombo.Enabled = turnOn;
            this.posCombo.Enabled = turnOn;
            this.datumCombo.Enabled = turnOn;
            this.linearLabel.Enabled = turnOn;
            this.angularLabel.Enabled = turnOn;
            this.posLabel.Enabled = turnOn;
            this.datumLabel.Enabled = turnOn;
        }

        private void gpsCheckBox_Click(object sender, EventArgs e)
        {
            // Click is raised after Checked has toggled, so the controls follow the new state.
            this.turnOnOffComboBoxes(this.gpsCheckBox.Checked);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Escape closes the form without running btnOK_Click, so no attribute is changed; the
            // key is still passed on to the base handler.
            if (keyData == Keys.Escape) {
                this.Close();
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
