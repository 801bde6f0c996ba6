using System;
using System.Windows.Forms;
using Jalvelin.SYRELIN.Data.Verification;

namespace Jalvelin.MUI
{
    /// <summary>
    /// Asks for the name of a new eData configuration.
    /// </summary>
    public partial class NewEDataConfig : Form
    {
        private const string MSGBOX_CAPTION = "Radio Personality Manager";

        public NewEDataConfig()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The name entered, without outer spaces.
        /// </summary>
        public string EDataConfigName
        {
            get { return tbxName.Text.Trim(); }
        }

        #region tbxName_KeyPress Event Handler
        /// <summary>
        /// Rejects the keys that are not valid in a name
        /// </summary>
        private void tbxName_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!DVEngine.VerifyNameorLongName(e.KeyChar))
            {
                e.Handled = true;
            }
        }
        #endregion

        #region btnOK_Click Event Handler
        /// <summary>
        /// Closes with OK once a valid name is entered; otherwise the dialog stays open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            string name = tbxName.Text.Trim();
            if (name.Length == 0 || !DVEngine.VerifyNameorLongName(name))
            {
                MessageBox.Show("Please enter a valid name.", MSGBOX_CAPTION,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.DialogResult = DialogResult.None;
                tbxName.Focus();
                return;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        #endregion
    }
}
