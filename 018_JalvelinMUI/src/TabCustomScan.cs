using System.Windows.Forms;
using Jalvelin.MDO;

namespace Jalvelin.MUI
{
    /// <summary>
    /// Read-only table of one custom scan list: its name, the two priority channels and the
    /// system and channel/group of each channel number.
    /// </summary>
    public partial class TabCustomScan : Form
    {
        public TabCustomScan(CustomScanData.ListData scanData)
        {
            InitializeComponent();

            this.lblScanListName.Text = "Scan List: " + scanData.ListName;
            this.lblPriority1.Text = "Priority 1: " + scanData.p1SystemName + " / " + scanData.p1channelGroupName;
            this.lblPriority2.Text = "Priority 2: " + scanData.p2SystemName + " / " + scanData.p2channelGroupName;

            // The entries are structs with fields, so the rows are filled one by one.
            for (int i = 0; i < scanData.m_systemGroupIndexList.Count; i++)
            {
                CustomScanData.SystemChannelGroupData entry = scanData.m_systemGroupIndexList[i];
                this.dgvChannels.Rows.Add((i + 1).ToString(), entry.systemName, entry.channelGroupName);
            }
        }
    }
}
