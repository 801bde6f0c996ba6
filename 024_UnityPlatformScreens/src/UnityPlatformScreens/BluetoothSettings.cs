/*
 * Edits the bluetoothConfig element of the inherited platformData XML document through a dialog.
 * On Load, the btAdminMode, btMode and friendlyName attributes are read into two check boxes and a
 * text box. The Allowed box turns the rest of the controls on or off. On OK, the name is checked
 * first, then every value is written back, creating the element or any attribute that is missing.
 */
using JalvelinForm = TorteMex.TALMENEX.SYRELIN.HelpFormBase;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using TorteMex.TALMENEX.SYRELIN.XG100P.MissionLoadV4Schema;

namespace UnityPlatformScreens
{
    public partial class BluetoothSettings : TorteMex.TALMENEX.SYRELIN.HelpFormBase.UnityPlatformDataForm
    {
        /// <summary>
        /// The XML text goes to the base form. InitializeComponent then builds the controls and
        /// hooks up the Load, OK, check-box and text-box handlers.
        /// </summary>
        public BluetoothSettings(string xmlData)
            : base(xmlData)
        {
            InitializeComponent();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Escape closes the dialog, and the key is still passed on to the base handling.
            if (keyData == Keys.Escape)
            {
                this.Close();
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void BluetoothSettings_Load(object sender, EventArgs e)
        {
            AppDomain myDomain = AppDomain.CurrentDomain;
            // The help file is looked up next to the application, in its base directory.
            string filePath = myDomain.BaseDirectory + "radpersmgr.chm";
            this.helpProvider1.HelpNamespace = filePath;

            //Intialize the Values of Controls depending on the XML Data
            XmlNode btConfigNode = platformData.SelectSingleNode("platformConfig/bluetoothConfig");
            // Clearing first means a missing attribute leaves the enable box unchecked and the
            // name empty.
            btEnCheckBox.Checked = false;
            btNameTextBox.Clear();

            if (btConfigNode != null)
            {
                XmlAttribute btAdminModeAttribute = btConfigNode.Attributes["btAdminMode"];
                // A missing attribute gives null, so the box keeps its current state.
                string btAdminMode = btAdminModeAttribute != null ? btAdminModeAttribute.Value : null;
                if (btAdminMode != null)
                {
                    // Only an exact, case-sensitive "ON" checks the box; any other value leaves it
                    // unchecked.
                    if (btAdminMode.CompareTo(onOffEnumType.ON.ToString()) == 0)
                        btAdmincheckBox.Checked = true;
                }

                XmlAttribute btModeAttribute = btConfigNode.Attributes["btMode"];
                string btMode = btModeAttribute != null ? btModeAttribute.Value : null;
                if (btMode != null)
                {
                    // The same exact "ON" rule applies to btMode.
                    if (btMode.CompareTo(onOffEnumType.ON.ToString()) == 0)
                        btEnCheckBox.Checked = true;
                }

                XmlAttribute btNameValue = btConfigNode.Attributes["friendlyName"];
                if (btNameValue != null)
                    btNameTextBox.Text = btNameValue.Value;
                
                // Setting the Allowed box to true already fires CheckedChanged. This call matters
                // when the attribute holds anything else: then the box stays unchecked with no
                // event, and the controls would otherwise stay enabled.
                if(btAdminModeAttribute != null)
                    turnOnOffComboBoxes(btAdmincheckBox.Checked);
            }

            HookToProcessParent();
        }

        /// <summary>
        /// Enables or disables every control tied to the Allowed setting, including the group box
        /// around them.
        /// </summary>
        private void turnOnOffComboBoxes(bool turnOn)
        {
            btEnCheckBox.Enabled = turnOn;
            btNameTextBox.Enabled = turnOn;
            btNameText.Enabled = turnOn;
            btEnPic.Enabled = turnOn;
            bTNamePic.Enabled = turnOn;
            btGroupBox.Enabled = turnOn;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The name check is run directly with fresh arguments, so the same empty-name rule is
            // applied when OK is pressed.
            System.ComponentModel.CancelEventArgs btNameEventArg = new System.ComponentModel.CancelEventArgs();
            btNameTextBox_Validating(this, btNameEventArg);

            if (btNameEventArg.Cancel == true)
            {
                // btnOK's DialogResult of OK would close the form, so it is reset to None to keep
                // the dialog open.
                this.DialogResult = DialogResult.None;
                btNameTextBox.Focus();
                //prevent closing if error
                return;
            }


            XmlNode btConfigNode = platformData.SelectSingleNode("platformConfig/bluetoothConfig");
            if (btConfigNode == null)
            {
                // The platformConfig element must already exist, or AppendChild is called on null.
                XmlNode platformConfig = platformData.SelectSingleNode("platformConfig");
                btConfigNode = platformData.CreateNode(XmlNodeType.Element, "bluetoothConfig", null);
                platformConfig.AppendChild(btConfigNode);
            }

            //btAdminMode
            XmlAttribute btAdminModeAttribute = btConfigNode.Attributes["btAdminMode"];
            if (btAdminModeAttribute == null)
            {
                btAdminModeAttribute = platformData.CreateAttribute("btAdminMode"); 
                btConfigNode.Attributes.Append(btAdminModeAttribute);
            }

            // Writing OFF and then ON only if checked keeps the value to one of those two.
            btAdminModeAttribute.Value = onOffEnumType.OFF.ToString();
            if (btAdmincheckBox.Checked)
            {
                btAdminModeAttribute.Value = onOffEnumType.ON.ToString();
            }

            //Add Attribute Node btMode
            XmlAttribute btModeAttribute = btConfigNode.Attributes["btMode"];
            if (btModeAttribute == null)
            {
                btModeAttribute = platformData.CreateAttribute("btMode");
                btConfigNode.Attributes.Append(btModeAttribute);
            }

            btModeAttribute.Value = onOffEnumType.OFF.ToString();
            if (btEnCheckBox.Checked)
            {
                btModeAttribute.Value = onOffEnumType.ON.ToString();
            }

            //Add Attribute Node btNameValue
            XmlAttribute btNameValnode = btConfigNode.Attributes["friendlyName"];
             if (btNameValnode == null)
            {
                btNameValnode = platformData.CreateAttribute("friendlyName");
                btConfigNode.Attributes.Append(btNameValnode);
            }
            // The text box already uppercases input and limits it to 16 characters. The text is
            // stored as is, even when the Allowed box is unchecked.
            btNameValnode.Value = btNameTextBox.Text;
        }

        private void btAdmincheckBox_CheckedChanged(object sender, EventArgs e)
        {
            turnOnOffComboBoxes(btAdmincheckBox.Checked);
        }

        private void btNameTextBox_Validating(object sender, CancelEventArgs e)
        {
            // The rule only applies while the Allowed box is checked. Whitespace counts as empty:
            // "  " trims to length 0 and is rejected.
            if (btAdmincheckBox.Checked && btNameTextBox.Text.Trim().Length == 0)
            {
                MessageBox.Show("BlueTooth Name must contain at least one character.");
                e.Cancel = true;
            }
        }

        private void btNameTextBox_LostFocus(object sender, EventArgs e)
        {
           // Turning validation off when focus has moved to Cancel or the Allowed box means
           // leaving the field that way does not show the empty-name message.
           if (btnCancel.Focused || btAdmincheckBox.Focused)
                btNameTextBox.CausesValidation = false;
        }
    }
}
