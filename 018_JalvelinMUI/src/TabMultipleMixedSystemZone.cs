using System.Windows.Forms;
using Jalvelin.MDO;

namespace Jalvelin.MUI
{
    /// <summary>
    /// Read-only table of one zone: the system and channel group at each knob position.
    /// </summary>
    public partial class TabMultipleMixedSystemZone : Form
    {
        public TabMultipleMixedSystemZone(MultipleMixedSystemZoneData.ZonesData zoneData)
        {
            InitializeComponent();

            this.lblZoneName.Text = "Zone: " + zoneData.zoneName;

            // The entries are structs with fields, so the rows are filled one by one.
            for (int i = 0; i < zoneData.m_systemGroupIndexList.Count; i++)
            {
                MultipleMixedSystemZoneData.SystemChannelGroupData entry = zoneData.m_systemGroupIndexList[i];
                this.dgvKnobs.Rows.Add((i + 1).ToString(), entry.systemName, entry.channelGroupName);
            }
        }
    }
}
