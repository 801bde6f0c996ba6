/*
 * A text box that intercepts the Windows paste message and drops the whole paste when any
 * clipboard character fails the name character rule. No part of a rejected paste is inserted.
 */
using System.Windows.Forms;

namespace Jalvelin.SYRELIN.Data.Verification
{
    public class MyTextBox : System.Windows.Forms.TextBox
    {
        #region Constructors
        public MyTextBox()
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
                bool isVerifiedData = DVEngine.VerifyNameorLongName(text);
                if (!isVerifiedData)
                {
                    return;
                }

            }

            base.WndProc(ref m);
        }
        #endregion
    }
}
