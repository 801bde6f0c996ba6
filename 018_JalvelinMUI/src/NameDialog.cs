using System;
using System.Windows.Forms;
using Jalvelin.SYRELIN.Data.Verification;

namespace Jalvelin.MUI
{
    /// <summary>
    /// The name dialogs of the scan-list, zone and eData screens: one name, checked as it is typed and
    /// again on OK, handed back without outer spaces.
    /// </summary>
    public partial class NameDialog : Form
    {
        private const string MSGBOX_CAPTION = "Radio Personality Manager";

        public NameDialog()
        {
            InitializeComponent();
        }

        protected NameDialog(string title) : this()
        {
            this.Text = title;
        }

        /// <summary>
        /// The name as typed, without outer spaces.
        /// </summary>
        protected string EnteredName
        {
            get { return tbxName.Text.Trim(); }
            set { tbxName.Text = value; }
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
