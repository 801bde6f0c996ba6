/*
 * A text box that intercepts the Windows paste message and discards the entire paste unless every
 * clipboard character is a digit. Only pasting is filtered here.
 */
using System.Windows.Forms;

namespace Jalvelin.SYRELIN.Data.Verification
{
    public class NumericTextBox : System.Windows.Forms.TextBox
    {
        #region Constructors
        public NumericTextBox()
        {
        }
        #endregion

        #region Methods
        protected override void WndProc(ref Message m)
        {
            //this part is to capture the copy paste event
            int WM_PASTE = 0x302;
            if (m.Msg == WM_PASTE)
            {
                string text = Clipboard.GetText();
                bool isVerifiedData = DVEngine.VerfiyNumeric(text);
                if (!isVerifiedData)
                {
                    // Returning without calling base.WndProc is what cancels the paste.
                    return;
                }

            }

            base.WndProc(ref m);
        }
        #endregion
    }
}
