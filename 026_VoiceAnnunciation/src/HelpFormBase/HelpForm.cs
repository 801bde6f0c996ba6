using System;
using System.Windows.Forms;

namespace TorteMex.TALMENEX.SYRELIN.HelpFormBase
{
    /// <summary>
    /// Ids of the forms that open a topic of radpersmgr.chm.
    /// </summary>
    public enum BaseFormHelpId
    {
        VoiceAnnunciation
    }

    /// <summary>
    /// Base of the forms that show help: a derived form sets base_help_id and opens its topic with
    /// LaunchSyrelinHelpFile.
    /// </summary>
    public class HelpForm : Form
    {
        protected BaseFormHelpId base_help_id;

        protected void LaunchSyrelinHelpFile(uint helpId)
        {
            string strHelpFile = AppDomain.CurrentDomain.BaseDirectory + "radpersmgr.chm";
            Help.ShowHelp(this, strHelpFile, HelpNavigator.TopicId, helpId.ToString());
        }
    }
}
