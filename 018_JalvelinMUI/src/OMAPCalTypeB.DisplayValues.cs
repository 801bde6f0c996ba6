/*
 * Fills this calibration form from the shared OMAPCalData singleton, turning every band (Type B)
 * and global value into text and showing it in the form's text boxes and two radio buttons. Data
 * flows one way only, from the calibration structures to the controls; nothing here reads the
 * controls back or validates anything. DisplayValues indexes the form's text box arrays by
 * position, so those arrays and the singleton's data must be set up before it is called. Two small
 * overrides close the form on Escape and release the designer's components on disposal.
 */
#region

using System.Windows.Forms;
using Jalvelin.MDO;

#endregion

namespace Jalvelin.MUI
{
    public partial class OMAPCalTypeB : Form
    {
        /// <summary>
        /// Overwrites whatever text is in each control with the current stored value, so any
        /// unsaved edits are lost. Each number is formatted with its own ToString, so it uses the
        /// current culture and applies no scaling or units. Any out-of-range index or missing
        /// control throws at that assignment, which leaves the form only partly refreshed.
        /// </summary>
        private void DisplayValues()
        {
            // The singleton is looked up once for each structure and the locals are used for the
            // rest of the method. Global data supplies only the AFC value; everything else comes
            // from the Type B band structure.
            OMAPCalData.global_cal_class globalCalData = OMAPCalData.Singleton().globalCalData;
            OMAPCalData.band_cal_class_TypeB bandCalData = OMAPCalData.Singleton().bandCalDataTypeB;

            // Transmit and receive frequency limits are shown exactly as stored, min before max.
            // Nothing checks that min is not above max.
            textBox_TxMin.Text = bandCalData.bandCalStructTypeB.tx_freq_range.min.ToString();
            textBox_TxMax.Text = bandCalData.bandCalStructTypeB.tx_freq_range.max.ToString();
            textBox_RxMin.Text = bandCalData.bandCalStructTypeB.rx_freq_range.min.ToString();
            textBox_RxMax.Text = bandCalData.bandCalStructTypeB.rx_freq_range.max.ToString();
            // AFC is the only value taken from the global structure instead of the band structure.
            textBox_AFC.Text = globalCalData.afc.ToString();
            textBox_BV1.Text = bandCalData.bandCalStructTypeB.battery_voltage_cal_1.ToString();
            textBox_BV2.Text = bandCalData.bandCalStructTypeB.battery_voltage_cal_2.ToString();

            // Only bit 0 of regulatory_options is examined, and the other bits are neither shown
            // nor kept by this method. Example: 0x0003 & 0x0001 = 1 selects ETSI, while 0x0002 &
            // 0x0001 = 0 selects FCC.
            ushort tempValue = bandCalData.bandCalStructTypeB.regulatory_options;
            tempValue = (ushort) (tempValue & (ushort) 0x0001);

            // Only one button is set to true and neither is set false here. Relying on WinForms
            // radio grouping to clear the other button works only if both share a container.
            // Setting Checked can also raise CheckedChanged handlers while the form is being
            // filled.
            if (tempValue == (ushort) 0x0000)
                radioButton_FCC.Checked = true;
            else
                radioButton_ETSI.Checked = true;

            // TR switch attenuation and the LSM AFC offset are single values, shown as stored.
            textBox_TR_Switch_Attenuation.Text = bandCalData.bandCalStructTypeB.tr_switch_attenuation_dbm.ToString();
            textBox_LS_AFC_Offset.Text = bandCalData.bandCalStructTypeB.lsm_afc_offset.ToString();

            // The 700 MHz low-power value is a separate field, apart from the low-power transmit
            // table that follows.
            textBox_700MHz_TL.Text = bandCalData.bandCalStructTypeB.low_power_watts_700.ToString();
            // Each power level (low, mid, high) has the same layout: one watts value, then 20
            // control entries and 20 sense entries shown through parallel text box arrays.
            textBox_TxPower_TL.Text = bandCalData.bandCalStructTypeB.low_power_tx_cal.watts.ToString();

            // The count of 20 is fixed. Both text box arrays and both data arrays need at least 20
            // elements, or an IndexOutOfRangeException is thrown partway through. Entries past
            // index 19 are not shown.
            for (int i = 0; i < 20; i++)
            {
                // Index i of the control array goes to the control text box with the same index,
                // so both must be in the same order.
                arrTextBox_TxPower_PC_TL[i].Text =
                    bandCalData.bandCalStructTypeB.low_power_tx_cal.txpwr_ctrl[i].ToString();
                arrTextBox_TxPower_PS_TL[i].Text =
                    bandCalData.bandCalStructTypeB.low_power_tx_cal.txpwr_sense[i].ToString();
            }

            // Mid-power block: same 20-entry layout and the same length needs as the low-power
            // loop.
            textBox_TxPower_TM.Text = bandCalData.bandCalStructTypeB.mid_power_tx_cal.watts.ToString();

            for (int i = 0; i < 20; i++)
            {
                arrTextBox_TxPower_PC_TM[i].Text = bandCalData.bandCalStructTypeB.mid_power_tx_cal.txpwr_ctrl[i].ToString();
                arrTextBox_TxPower_PS_TM[i].Text =
                    bandCalData.bandCalStructTypeB.mid_power_tx_cal.txpwr_sense[i].ToString();
            }

            // High-power block: same 20-entry layout as the low and mid blocks.
            textBox_TxPower_TH.Text = bandCalData.bandCalStructTypeB.high_power_tx_cal.watts.ToString();

            for (int i = 0; i < 20; i++)
            {
                arrTextBox_TxPower_PC_TH[i].Text =
                    bandCalData.bandCalStructTypeB.high_power_tx_cal.txpwr_ctrl[i].ToString();
                arrTextBox_TxPower_PS_TH[i].Text =
                    bandCalData.bandCalStructTypeB.high_power_tx_cal.txpwr_sense[i].ToString();
            }

            // Wideband deviation section: three scalars, six TCG entries shown in their own named
            // boxes, then 20 analog entries through arrTextBox_DW.
            textBox_Data_Scalar_DW.Text = bandCalData.bandCalStructTypeB.ECP_wideband_data_dev_scalar.ToString();
            textBox_DCG_Scalar_DW.Text = bandCalData.bandCalStructTypeB.ECP_DCG_dev_Scalar.ToString();
            textBox_C4FM_Scalar_DW.Text = bandCalData.bandCalStructTypeB.ECP_C4FM_data_dev_scalar.ToString();
            // TCG entries 0 to 5 map to boxes numbered 1 to 6, so the box number is always the
            // index plus one.
            textBox_TCG1_WB.Text = bandCalData.bandCalStructTypeB.ECP_wideband_TCG_dev[0].ToString();
            textBox_TCG2_WB.Text = bandCalData.bandCalStructTypeB.ECP_wideband_TCG_dev[1].ToString();
            textBox_TCG3_WB.Text = bandCalData.bandCalStructTypeB.ECP_wideband_TCG_dev[2].ToString();
            textBox_TCG4_WB.Text = bandCalData.bandCalStructTypeB.ECP_wideband_TCG_dev[3].ToString();
            textBox_TCG5_WB.Text = bandCalData.bandCalStructTypeB.ECP_wideband_TCG_dev[4].ToString();
            textBox_TCG6_WB.Text = bandCalData.bandCalStructTypeB.ECP_wideband_TCG_dev[5].ToString();

            // Needs at least 20 entries in both arrTextBox_DW and ECP_wideband_analog_dev.
            for (int i = 0; i < 20; i++)
                arrTextBox_DW[i].Text = bandCalData.bandCalStructTypeB.ECP_wideband_analog_dev[i].ToString();

            // Narrowband deviation section: it mirrors the wideband one but has two scalars, one
            // for 4800 and one for 9600.
            textBox_Scalar_4800_DN.Text = bandCalData.bandCalStructTypeB.ECP_narrowband_4800_data_dev_scalar.ToString();
            textBox_Scalar_9600_DN.Text = bandCalData.bandCalStructTypeB.ECP_narrowband_9600_data_dev_Scalar.ToString();
            textBox_TCG1_NB.Text = bandCalData.bandCalStructTypeB.ECP_narrowband_TCG_dev[0].ToString();
            textBox_TCG2_NB.Text = bandCalData.bandCalStructTypeB.ECP_narrowband_TCG_dev[1].ToString();
            textBox_TCG3_NB.Text = bandCalData.bandCalStructTypeB.ECP_narrowband_TCG_dev[2].ToString();
            textBox_TCG4_NB.Text = bandCalData.bandCalStructTypeB.ECP_narrowband_TCG_dev[3].ToString();
            textBox_TCG5_NB.Text = bandCalData.bandCalStructTypeB.ECP_narrowband_TCG_dev[4].ToString();
            textBox_TCG6_NB.Text = bandCalData.bandCalStructTypeB.ECP_narrowband_TCG_dev[5].ToString();

            // Needs at least 20 entries in both arrTextBox_DN and ECP_narrowband_analog_dev.
            for (int i = 0; i < 20; i++)
                arrTextBox_DN[i].Text = bandCalData.bandCalStructTypeB.ECP_narrowband_analog_dev[i].ToString();

            textBox_DCOffset_I1.Text = bandCalData.bandCalStructTypeB.iq_cal[0].ioff.ToString();
            textBox_DCOffset_Q1.Text = bandCalData.bandCalStructTypeB.iq_cal[0].qoff.ToString();
            textBox_Amplitude_I1.Text = bandCalData.bandCalStructTypeB.iq_cal[0].ia.ToString();
            textBox_Amplitude_Q1.Text = bandCalData.bandCalStructTypeB.iq_cal[0].qa.ToString();
            textBox_Vector_I1.Text = bandCalData.bandCalStructTypeB.iq_cal[0].iv.ToString();
            textBox_Vector_Q1.Text = bandCalData.bandCalStructTypeB.iq_cal[0].qv.ToString();

            // Second IQ entry (index 1), same six fields as the first.
            textBox_DCOffset_I2.Text = bandCalData.bandCalStructTypeB.iq_cal[1].ioff.ToString();
            textBox_DCOffset_Q2.Text = bandCalData.bandCalStructTypeB.iq_cal[1].qoff.ToString();
            textBox_Amplitude_I2.Text = bandCalData.bandCalStructTypeB.iq_cal[1].ia.ToString();
            textBox_Amplitude_Q2.Text = bandCalData.bandCalStructTypeB.iq_cal[1].qa.ToString();
            textBox_Vector_I2.Text = bandCalData.bandCalStructTypeB.iq_cal[1].iv.ToString();
            textBox_Vector_Q2.Text = bandCalData.bandCalStructTypeB.iq_cal[1].qv.ToString();

            // Third IQ entry (index 2).
            textBox_DCOffset_I3.Text = bandCalData.bandCalStructTypeB.iq_cal[2].ioff.ToString();
            textBox_DCOffset_Q3.Text = bandCalData.bandCalStructTypeB.iq_cal[2].qoff.ToString();
            textBox_Amplitude_I3.Text = bandCalData.bandCalStructTypeB.iq_cal[2].ia.ToString();
            textBox_Amplitude_Q3.Text = bandCalData.bandCalStructTypeB.iq_cal[2].qa.ToString();
            textBox_Vector_I3.Text = bandCalData.bandCalStructTypeB.iq_cal[2].iv.ToString();
            textBox_Vector_Q3.Text = bandCalData.bandCalStructTypeB.iq_cal[2].qv.ToString();

            // Fourth IQ entry (index 3). Any IQ entries past index 3 are not shown.
            textBox_DCOffset_I4.Text = bandCalData.bandCalStructTypeB.iq_cal[3].ioff.ToString();
            textBox_DCOffset_Q4.Text = bandCalData.bandCalStructTypeB.iq_cal[3].qoff.ToString();
            textBox_Amplitude_I4.Text = bandCalData.bandCalStructTypeB.iq_cal[3].ia.ToString();
            textBox_Amplitude_Q4.Text = bandCalData.bandCalStructTypeB.iq_cal[3].qa.ToString();
            textBox_Vector_I4.Text = bandCalData.bandCalStructTypeB.iq_cal[3].iv.ToString();
            textBox_Vector_Q4.Text = bandCalData.bandCalStructTypeB.iq_cal[3].qv.ToString();

            // Squelch-open values for four modes (wideband, narrowband, C4FM, XNB), five entries
            // each. Index k goes to the box numbered k+1.
            textBox_Wideband1_SO.Text =
                bandCalData.bandCalStructTypeB.wideband_squelch_cal.open_squelch_cal[0].ToString();
            textBox_Wideband2_SO.Text =
                bandCalData.bandCalStructTypeB.wideband_squelch_cal.open_squelch_cal[1].ToString();
            textBox_Wideband3_SO.Text =
                bandCalData.bandCalStructTypeB.wideband_squelch_cal.open_squelch_cal[2].ToString();
            textBox_Wideband4_SO.Text =
                bandCalData.bandCalStructTypeB.wideband_squelch_cal.open_squelch_cal[3].ToString();
            textBox_Wideband5_SO.Text =
                bandCalData.bandCalStructTypeB.wideband_squelch_cal.open_squelch_cal[4].ToString();
            textBox_Narrowband1_SO.Text =
                bandCalData.bandCalStructTypeB.narrowband_squelch_cal.open_squelch_cal[0].ToString();
            textBox_Narrowband2_SO.Text =
                bandCalData.bandCalStructTypeB.narrowband_squelch_cal.open_squelch_cal[1].ToString();
            textBox_Narrowband3_SO.Text =
                bandCalData.bandCalStructTypeB.narrowband_squelch_cal.open_squelch_cal[2].ToString();
            textBox_Narrowband4_SO.Text =
                bandCalData.bandCalStructTypeB.narrowband_squelch_cal.open_squelch_cal[3].ToString();
            textBox_Narrowband5_SO.Text =
                bandCalData.bandCalStructTypeB.narrowband_squelch_cal.open_squelch_cal[4].ToString();
            textBox_C4FM1_SO.Text = bandCalData.bandCalStructTypeB.C4FM_squelch_cal.open_squelch_cal[0].ToString();
            textBox_C4FM2_SO.Text = bandCalData.bandCalStructTypeB.C4FM_squelch_cal.open_squelch_cal[1].ToString();
            textBox_C4FM3_SO.Text = bandCalData.bandCalStructTypeB.C4FM_squelch_cal.open_squelch_cal[2].ToString();
            textBox_C4FM4_SO.Text = bandCalData.bandCalStructTypeB.C4FM_squelch_cal.open_squelch_cal[3].ToString();
            textBox_C4FM5_SO.Text = bandCalData.bandCalStructTypeB.C4FM_squelch_cal.open_squelch_cal[4].ToString();
            textBox_XNB1_SO.Text = bandCalData.bandCalStructTypeB.xnb_squelch_cal.open_squelch_cal[0].ToString();
            textBox_XNB2_SO.Text = bandCalData.bandCalStructTypeB.xnb_squelch_cal.open_squelch_cal[1].ToString();
            textBox_XNB3_SO.Text = bandCalData.bandCalStructTypeB.xnb_squelch_cal.open_squelch_cal[2].ToString();
            textBox_XNB4_SO.Text = bandCalData.bandCalStructTypeB.xnb_squelch_cal.open_squelch_cal[3].ToString();
            textBox_XNB5_SO.Text = bandCalData.bandCalStructTypeB.xnb_squelch_cal.open_squelch_cal[4].ToString();

            // Squelch-close values use the same four modes and five-entry layout as the open
            // values, with "_SC" boxes instead of "_SO".
            textBox_Wideband1_SC.Text =
                bandCalData.bandCalStructTypeB.wideband_squelch_cal.close_squelch_cal[0].ToString();
            textBox_Wideband2_SC.Text =
                bandCalData.bandCalStructTypeB.wideband_squelch_cal.close_squelch_cal[1].ToString();
            textBox_Wideband3_SC.Text =
                bandCalData.bandCalStructTypeB.wideband_squelch_cal.close_squelch_cal[2].ToString();
            textBox_Wideband4_SC.Text =
                bandCalData.bandCalStructTypeB.wideband_squelch_cal.close_squelch_cal[3].ToString();
            textBox_Wideband5_SC.Text =
                bandCalData.bandCalStructTypeB.wideband_squelch_cal.close_squelch_cal[4].ToString();
            textBox_Narrowband1_SC.Text =
                bandCalData.bandCalStructTypeB.narrowband_squelch_cal.close_squelch_cal[0].ToString();
            textBox_Narrowband2_SC.Text =
                bandCalData.bandCalStructTypeB.narrowband_squelch_cal.close_squelch_cal[1].ToString();
            textBox_Narrowband3_SC.Text =
                bandCalData.bandCalStructTypeB.narrowband_squelch_cal.close_squelch_cal[2].ToString();
            textBox_Narrowband4_SC.Text =
                bandCalData.bandCalStructTypeB.narrowband_squelch_cal.close_squelch_cal[3].ToString();
            textBox_Narrowband5_SC.Text =
                bandCalData.bandCalStructTypeB.narrowband_squelch_cal.close_squelch_cal[4].ToString();
            textBox_C4FM1_SC.Text = bandCalData.bandCalStructTypeB.C4FM_squelch_cal.close_squelch_cal[0].ToString();
            textBox_C4FM2_SC.Text = bandCalData.bandCalStructTypeB.C4FM_squelch_cal.close_squelch_cal[1].ToString();
            textBox_C4FM3_SC.Text = bandCalData.bandCalStructTypeB.C4FM_squelch_cal.close_squelch_cal[2].ToString();
            textBox_C4FM4_SC.Text = bandCalData.bandCalStructTypeB.C4FM_squelch_cal.close_squelch_cal[3].ToString();
            textBox_C4FM5_SC.Text = bandCalData.bandCalStructTypeB.C4FM_squelch_cal.close_squelch_cal[4].ToString();
            textBox_XNB1_SC.Text = bandCalData.bandCalStructTypeB.xnb_squelch_cal.close_squelch_cal[0].ToString();
            textBox_XNB2_SC.Text = bandCalData.bandCalStructTypeB.xnb_squelch_cal.close_squelch_cal[1].ToString();
            textBox_XNB3_SC.Text = bandCalData.bandCalStructTypeB.xnb_squelch_cal.close_squelch_cal[2].ToString();
            textBox_XNB4_SC.Text = bandCalData.bandCalStructTypeB.xnb_squelch_cal.close_squelch_cal[3].ToString();
            textBox_XNB5_SC.Text = bandCalData.bandCalStructTypeB.xnb_squelch_cal.close_squelch_cal[4].ToString();

            // Each RSSI level (strong, medium, weak) shows one received-power value and five ADC
            // readings. The power value is shown as stored with no division, so a stored -1000
            // appears as "-1000".
            textBox_StrongSS_RSSI.Text = bandCalData.bandCalStructTypeB.rssi_strong_cal.rx_power_in_dbm_x_10.ToString();
            // ADC readings 0 to 4 fill the boxes numbered 1 to 5.
            textBox_Strong1_RSSI.Text = bandCalData.bandCalStructTypeB.rssi_strong_cal.adc_value[0].ToString();
            textBox_Strong2_RSSI.Text = bandCalData.bandCalStructTypeB.rssi_strong_cal.adc_value[1].ToString();
            textBox_Strong3_RSSI.Text = bandCalData.bandCalStructTypeB.rssi_strong_cal.adc_value[2].ToString();
            textBox_Strong4_RSSI.Text = bandCalData.bandCalStructTypeB.rssi_strong_cal.adc_value[3].ToString();
            textBox_Strong5_RSSI.Text = bandCalData.bandCalStructTypeB.rssi_strong_cal.adc_value[4].ToString();

            // Medium level: same layout as the strong one.
            textBox_MediumSS_RSSI.Text = bandCalData.bandCalStructTypeB.rssi_medium_cal.rx_power_in_dbm_x_10.ToString();
            textBox_Medium1_RSSI.Text = bandCalData.bandCalStructTypeB.rssi_medium_cal.adc_value[0].ToString();
            textBox_Medium2_RSSI.Text = bandCalData.bandCalStructTypeB.rssi_medium_cal.adc_value[1].ToString();
            textBox_Medium3_RSSI.Text = bandCalData.bandCalStructTypeB.rssi_medium_cal.adc_value[2].ToString();
            textBox_Medium4_RSSI.Text = bandCalData.bandCalStructTypeB.rssi_medium_cal.adc_value[3].ToString();
            textBox_Medium5_RSSI.Text = bandCalData.bandCalStructTypeB.rssi_medium_cal.adc_value[4].ToString();

            // Weak level: same layout, and the last group filled.
            textBox_WeakSS_RSSI.Text = bandCalData.bandCalStructTypeB.rssi_weak_cal.rx_power_in_dbm_x_10.ToString();
            textBox_Weak1_RSSI.Text = bandCalData.bandCalStructTypeB.rssi_weak_cal.adc_value[0].ToString();
            textBox_Weak2_RSSI.Text = bandCalData.bandCalStructTypeB.rssi_weak_cal.adc_value[1].ToString();
            textBox_Weak3_RSSI.Text = bandCalData.bandCalStructTypeB.rssi_weak_cal.adc_value[2].ToString();
            textBox_Weak4_RSSI.Text = bandCalData.bandCalStructTypeB.rssi_weak_cal.adc_value[3].ToString();
            textBox_Weak5_RSSI.Text = bandCalData.bandCalStructTypeB.rssi_weak_cal.adc_value[4].ToString();
        }

        /// <summary>
        /// Catches Escape before the focused control handles it, so Escape closes the form even
        /// while a text box has focus. The key is still passed to the base class, whose return
        /// value decides whether it counts as handled.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                Close();
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is checked for null because it is only created when the designer added
            // components that need it. When disposing is false nothing managed is released here,
            // and only the base class runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
