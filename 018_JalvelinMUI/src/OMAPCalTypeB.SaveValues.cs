/*
 * Copies the calibration form's text boxes and radio buttons into the calibration record returned
 * by OMAPCalData.Singleton(), and lets the Cancel button dismiss the form. SaveValues reads the
 * controls in a fixed order. It passes each text box and the field it feeds to GetTextBoxValue by
 * ref, and it returns false at the first call that reports failure. Most targets sit under
 * bandCalDataTypeB.bandCalStructTypeB, but the AFC value goes to globalCalData.
 * button_Cancel_Click writes no calibration data; it only sets the dialog result and closes the
 * form.
 */
using System;
using System.Windows.Forms;
using Jalvelin.MDO;

namespace Jalvelin.MUI {
    /// <summary>
    /// THIS CLASS CONSISTS OF UI AND CODE
    /// THAT IS APPLICABLE ONLY TO VP-2001
    /// </summary>
    public partial class OMAPCalTypeB : Form
    {
        /// <summary>
        /// Returns true only when every GetTextBoxValue call below returns true. It returns at the
        /// first false, so text boxes later in the sequence are never read. Nothing that earlier
        /// calls wrote through their ref arguments is undone here, so after a false result the
        /// record can hold a mix of new and old values. Callers should read false as "not fully
        /// saved" rather than "unchanged".
        /// </summary>
        public bool SaveValues()
        {
            //
            //Type B Structure
            //
            #region band data type B

            if (!GetTextBoxValue(textBox_BV1, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.battery_voltage_cal_1))
                return false;
            if (!GetTextBoxValue(textBox_BV2, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.battery_voltage_cal_2))
                return false;
            // AFC is the only value in this section that goes to globalCalData instead of
            // bandCalStructTypeB, so saving this form also changes the global calibration block.
            if (!GetTextBoxValue(textBox_AFC, ref OMAPCalData.Singleton().globalCalData.afc))
                return false;
            // FCC maps to 0 and ETSI maps to 1. FCC is tested first, so it wins if both are
            // checked. If neither is checked, regulatory_options keeps the value it already had.
            // This step has no failure path and never causes a false return.
            if (radioButton_FCC.Checked)
                OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.regulatory_options = 0;
            else if (radioButton_ETSI.Checked)
                OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.regulatory_options = 1;
            // Like every GetTextBoxValue call here, a false result ends SaveValues at once, so TR
            // switch attenuation and all the fields after it are not read from their boxes.
            if (!GetTextBoxValue(textBox_TR_Switch_Attenuation, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.tr_switch_attenuation_dbm))
                return false;
            if (!GetTextBoxValue(textBox_LS_AFC_Offset, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.lsm_afc_offset))
                return false;

            //TxCalStructTypeB
            if (!GetTextBoxValue(textBox_TxPower_TL, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.low_power_tx_cal.watts))
                return false;
            // Only the low power set has this extra low_power_watts_700 entry. The mid and high
            // power sets below go straight from watts to their tables.
            if (!GetTextBoxValue(textBox_700MHz_TL, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.low_power_watts_700))
                return false;


            // Fills the 20-entry low power tables at indexes 0 through 19.
            // arrTextBox_TxPower_PC_TL, arrTextBox_TxPower_PS_TL, txpwr_ctrl and txpwr_sense must
            // each have at least 20 elements, or the indexing throws IndexOutOfRangeException.
            // Entries are read in pairs. For i = 3, the control box is read before the sense box,
            // so a failure on the control box at i = 3 leaves sense index 3 and every later index
            // unread.
            for (int i = 0; i < 20; i++)
            {
                // Index i of the control text box array feeds index i of txpwr_ctrl. The two
                // arrays are matched only by position.
                if (!GetTextBoxValue(arrTextBox_TxPower_PC_TL[i], ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.low_power_tx_cal.txpwr_ctrl[i]))
                    return false;
                if (!GetTextBoxValue(arrTextBox_TxPower_PS_TL[i], ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.low_power_tx_cal.txpwr_sense[i]))
                    return false;
            }

            // The mid power set repeats the low power pattern with the _TM controls: one watts
            // value, then 20 paired control and sense entries.
            if (!GetTextBoxValue(textBox_TxPower_TM, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.mid_power_tx_cal.watts))
                return false;
            // The same 20-element requirement applies to arrTextBox_TxPower_PC_TM,
            // arrTextBox_TxPower_PS_TM and the two mid_power_tx_cal arrays.
            for (int i = 0; i < 20; i++)
            {
                if (!GetTextBoxValue(arrTextBox_TxPower_PC_TM[i], ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.mid_power_tx_cal.txpwr_ctrl[i]))
                    return false;
                if (!GetTextBoxValue(arrTextBox_TxPower_PS_TM[i], ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.mid_power_tx_cal.txpwr_sense[i]))
                    return false;
            }

            // The high power set uses the _TH controls and has the same shape as the mid power
            // set, with no extra 700 entry.
            if (!GetTextBoxValue(textBox_TxPower_TH, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.high_power_tx_cal.watts))
                return false;
            // arrTextBox_TxPower_PC_TH, arrTextBox_TxPower_PS_TH and the high_power_tx_cal arrays
            // also need at least 20 elements each.
            for (int i = 0; i < 20; i++)
            {
                if (!GetTextBoxValue(arrTextBox_TxPower_PC_TH[i], ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.high_power_tx_cal.txpwr_ctrl[i]))
                    return false;
                if (!GetTextBoxValue(arrTextBox_TxPower_PS_TH[i], ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.high_power_tx_cal.txpwr_sense[i]))
                    return false;
            }


            //ECP Tx CalTypeB
            if (!GetTextBoxValue(textBox_Data_Scalar_DW, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.ECP_wideband_data_dev_scalar))
                return false;
            // The three ECP wideband scalars (data, DCG and C4FM) come from the _DW boxes. They
            // are stored before the six TCG entries and the 20 analog entries that follow.
            if (!GetTextBoxValue(textBox_DCG_Scalar_DW, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.ECP_DCG_dev_Scalar))
                return false;
            if (!GetTextBoxValue(textBox_C4FM_Scalar_DW, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.ECP_C4FM_data_dev_scalar))
                return false;
            // The TCG boxes are numbered 1 to 6, but the array indexes run 0 to 5. So
            // textBox_TCG1_WB goes to ECP_wideband_TCG_dev[0] and textBox_TCG6_WB goes to [5], and
            // the array needs at least six elements.
            if (!GetTextBoxValue(textBox_TCG1_WB, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.ECP_wideband_TCG_dev[0]))
                return false;
            if (!GetTextBoxValue(textBox_TCG2_WB, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.ECP_wideband_TCG_dev[1]))
                return false;
            if (!GetTextBoxValue(textBox_TCG3_WB, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.ECP_wideband_TCG_dev[2]))
                return false;
            if (!GetTextBoxValue(textBox_TCG4_WB, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.ECP_wideband_TCG_dev[3]))
                return false;
            if (!GetTextBoxValue(textBox_TCG5_WB, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.ECP_wideband_TCG_dev[4]))
                return false;
            if (!GetTextBoxValue(textBox_TCG6_WB, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.ECP_wideband_TCG_dev[5]))
                return false;
            // Wideband analog deviation has 20 entries, one per element of arrTextBox_DW. Both
            // arrays need at least 20 elements.
            for (int i = 0; i < 20; i++)
            {
                if (!GetTextBoxValue(arrTextBox_DW[i], ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.ECP_wideband_analog_dev[i]))
                    return false;
            }
            // The narrowband section has two data scalars, for 4800 and 9600, where the wideband
            // section had three.
            if (!GetTextBoxValue(textBox_Scalar_4800_DN, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.ECP_narrowband_4800_data_dev_scalar))
                return false;
            if (!GetTextBoxValue(textBox_Scalar_9600_DN, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.ECP_narrowband_9600_data_dev_Scalar))
                return false;

            // Narrowband TCG boxes use the same shift as wideband: box n goes to
            // ECP_narrowband_TCG_dev[n - 1].
            if (!GetTextBoxValue(textBox_TCG1_NB, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.ECP_narrowband_TCG_dev[0]))
                return false;
            if (!GetTextBoxValue(textBox_TCG2_NB, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.ECP_narrowband_TCG_dev[1]))
                return false;
            if (!GetTextBoxValue(textBox_TCG3_NB, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.ECP_narrowband_TCG_dev[2]))
                return false;
            if (!GetTextBoxValue(textBox_TCG4_NB, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.ECP_narrowband_TCG_dev[3]))
                return false;
            if (!GetTextBoxValue(textBox_TCG5_NB, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.ECP_narrowband_TCG_dev[4]))
                return false;
            if (!GetTextBoxValue(textBox_TCG6_NB, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.ECP_narrowband_TCG_dev[5]))
                return false;
            // Narrowband analog deviation mirrors the wideband loop, using arrTextBox_DN and
            // ECP_narrowband_analog_dev at indexes 0 through 19.
            for (int i = 0; i < 20; i++)
            {
                if (!GetTextBoxValue(arrTextBox_DN[i], ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.ECP_narrowband_analog_dev[i]))
                    return false;
            }

            //IQ CalTypeB
            if (!GetTextBoxValue(textBox_DCOffset_I1, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.iq_cal[0].ioff))
                return false;
            // Each of the four iq_cal entries takes six values in the order ioff, qoff, ia, qa,
            // iv, qv. The digit at the end of each text box name is one more than the array index,
            // so the boxes ending in 1 fill iq_cal[0] and the boxes ending in 4 fill iq_cal[3].
            if (!GetTextBoxValue(textBox_DCOffset_Q1, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.iq_cal[0].qoff))
                return false;
            if (!GetTextBoxValue(textBox_Amplitude_I1, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.iq_cal[0].ia))
                return false;
            if (!GetTextBoxValue(textBox_Amplitude_Q1, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.iq_cal[0].qa))
                return false;
            if (!GetTextBoxValue(textBox_Vector_I1, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.iq_cal[0].iv))
                return false;
            if (!GetTextBoxValue(textBox_Vector_Q1, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.iq_cal[0].qv))
                return false;

            // The second set, iq_cal[1], is fed by the boxes ending in 2.
            if (!GetTextBoxValue(textBox_DCOffset_I2, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.iq_cal[1].ioff))
                return false;
            if (!GetTextBoxValue(textBox_DCOffset_Q2, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.iq_cal[1].qoff))
                return false;
            if (!GetTextBoxValue(textBox_Amplitude_I2, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.iq_cal[1].ia))
                return false;
            if (!GetTextBoxValue(textBox_Amplitude_Q2, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.iq_cal[1].qa))
                return false;
            if (!GetTextBoxValue(textBox_Vector_I2, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.iq_cal[1].iv))
                return false;
            if (!GetTextBoxValue(textBox_Vector_Q2, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.iq_cal[1].qv))
                return false;

            // The third set, iq_cal[2], is fed by the boxes ending in 3.
            if (!GetTextBoxValue(textBox_DCOffset_I3, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.iq_cal[2].ioff))
                return false;
            if (!GetTextBoxValue(textBox_DCOffset_Q3, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.iq_cal[2].qoff))
                return false;
            if (!GetTextBoxValue(textBox_Amplitude_I3, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.iq_cal[2].ia))
                return false;
            if (!GetTextBoxValue(textBox_Amplitude_Q3, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.iq_cal[2].qa))
                return false;
            if (!GetTextBoxValue(textBox_Vector_I3, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.iq_cal[2].iv))
                return false;
            if (!GetTextBoxValue(textBox_Vector_Q3, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.iq_cal[2].qv))
                return false;

            // The last set, iq_cal[3], means iq_cal must hold at least four entries.
            if (!GetTextBoxValue(textBox_DCOffset_I4, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.iq_cal[3].ioff))
                return false;
            if (!GetTextBoxValue(textBox_DCOffset_Q4, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.iq_cal[3].qoff))
                return false;
            if (!GetTextBoxValue(textBox_Amplitude_I4, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.iq_cal[3].ia))
                return false;
            if (!GetTextBoxValue(textBox_Amplitude_Q4, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.iq_cal[3].qa))
                return false;
            if (!GetTextBoxValue(textBox_Vector_I4, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.iq_cal[3].iv))
                return false;
            if (!GetTextBoxValue(textBox_Vector_Q4, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.iq_cal[3].qv))
                return false;

            //Wideband Squelch Cal
            if (!GetTextBoxValue(textBox_Wideband1_SO, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.wideband_squelch_cal.open_squelch_cal[0]))
                return false;
            // Open squelch values for all four modes (wideband, narrowband, C4FM, XNB) are read
            // before any close squelch value. Bad entries are therefore found in that
            // open-then-close order, not mode by mode. Box n goes to open_squelch_cal[n - 1],
            // which covers indexes 0 to 4.
            if (!GetTextBoxValue(textBox_Wideband2_SO, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.wideband_squelch_cal.open_squelch_cal[1]))
                return false;
            if (!GetTextBoxValue(textBox_Wideband3_SO, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.wideband_squelch_cal.open_squelch_cal[2]))
                return false;
            if (!GetTextBoxValue(textBox_Wideband4_SO, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.wideband_squelch_cal.open_squelch_cal[3]))
                return false;
            if (!GetTextBoxValue(textBox_Wideband5_SO, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.wideband_squelch_cal.open_squelch_cal[4]))
                return false;

            //Narrowband Squelch Cal
            if (!GetTextBoxValue(textBox_Narrowband1_SO, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.narrowband_squelch_cal.open_squelch_cal[0]))
                return false;
            // Narrowband open squelch uses the same five-entry layout as wideband.
            if (!GetTextBoxValue(textBox_Narrowband2_SO, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.narrowband_squelch_cal.open_squelch_cal[1]))
                return false;
            if (!GetTextBoxValue(textBox_Narrowband3_SO, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.narrowband_squelch_cal.open_squelch_cal[2]))
                return false;
            if (!GetTextBoxValue(textBox_Narrowband4_SO, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.narrowband_squelch_cal.open_squelch_cal[3]))
                return false;
            if (!GetTextBoxValue(textBox_Narrowband5_SO, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.narrowband_squelch_cal.open_squelch_cal[4]))
                return false;

            //C4FM Squelch Cal
            if (!GetTextBoxValue(textBox_C4FM1_SO, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.C4FM_squelch_cal.open_squelch_cal[0]))
                return false;
            // C4FM open squelch uses the same five-entry layout.
            if (!GetTextBoxValue(textBox_C4FM2_SO, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.C4FM_squelch_cal.open_squelch_cal[1]))
                return false;
            if (!GetTextBoxValue(textBox_C4FM3_SO, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.C4FM_squelch_cal.open_squelch_cal[2]))
                return false;
            if (!GetTextBoxValue(textBox_C4FM4_SO, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.C4FM_squelch_cal.open_squelch_cal[3]))
                return false;
            if (!GetTextBoxValue(textBox_C4FM5_SO, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.C4FM_squelch_cal.open_squelch_cal[4]))
                return false;

            //XNB Squelch Cal
            if (!GetTextBoxValue(textBox_XNB1_SO, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.xnb_squelch_cal.open_squelch_cal[0]))
                return false;
            // XNB open squelch is the last of the open pass, so a bad XNB open box stops the save
            // before any close squelch value is read.
            if (!GetTextBoxValue(textBox_XNB2_SO, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.xnb_squelch_cal.open_squelch_cal[1]))
                return false;
            if (!GetTextBoxValue(textBox_XNB3_SO, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.xnb_squelch_cal.open_squelch_cal[2]))
                return false;
            if (!GetTextBoxValue(textBox_XNB4_SO, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.xnb_squelch_cal.open_squelch_cal[3]))
                return false;
            if (!GetTextBoxValue(textBox_XNB5_SO, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.xnb_squelch_cal.open_squelch_cal[4]))
                return false;

            //Wideband Squelch Cal
            if (!GetTextBoxValue(textBox_Wideband1_SC, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.wideband_squelch_cal.close_squelch_cal[0]))
                return false;
            // This is the second pass: the _SC boxes fill close_squelch_cal[0..4] for the same
            // four modes, in the same order as the open pass.
            if (!GetTextBoxValue(textBox_Wideband2_SC, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.wideband_squelch_cal.close_squelch_cal[1]))
                return false;
            if (!GetTextBoxValue(textBox_Wideband3_SC, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.wideband_squelch_cal.close_squelch_cal[2]))
                return false;
            if (!GetTextBoxValue(textBox_Wideband4_SC, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.wideband_squelch_cal.close_squelch_cal[3]))
                return false;
            if (!GetTextBoxValue(textBox_Wideband5_SC, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.wideband_squelch_cal.close_squelch_cal[4]))
                return false;

            //Narrowband Squelch Cal
            if (!GetTextBoxValue(textBox_Narrowband1_SC, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.narrowband_squelch_cal.close_squelch_cal[0]))
                return false;
            // Narrowband close squelch, with box n going to close_squelch_cal[n - 1].
            if (!GetTextBoxValue(textBox_Narrowband2_SC, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.narrowband_squelch_cal.close_squelch_cal[1]))
                return false;
            if (!GetTextBoxValue(textBox_Narrowband3_SC, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.narrowband_squelch_cal.close_squelch_cal[2]))
                return false;
            if (!GetTextBoxValue(textBox_Narrowband4_SC, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.narrowband_squelch_cal.close_squelch_cal[3]))
                return false;
            if (!GetTextBoxValue(textBox_Narrowband5_SC, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.narrowband_squelch_cal.close_squelch_cal[4]))
                return false;

            //C4FM Squelch Cal
            if (!GetTextBoxValue(textBox_C4FM1_SC, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.C4FM_squelch_cal.close_squelch_cal[0]))
                return false;
            // C4FM close squelch, with the same index shift.
            if (!GetTextBoxValue(textBox_C4FM2_SC, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.C4FM_squelch_cal.close_squelch_cal[1]))
                return false;
            if (!GetTextBoxValue(textBox_C4FM3_SC, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.C4FM_squelch_cal.close_squelch_cal[2]))
                return false;
            if (!GetTextBoxValue(textBox_C4FM4_SC, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.C4FM_squelch_cal.close_squelch_cal[3]))
                return false;
            if (!GetTextBoxValue(textBox_C4FM5_SC, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.C4FM_squelch_cal.close_squelch_cal[4]))
                return false;

            //XNB Squelch Cal
            if (!GetTextBoxValue(textBox_XNB1_SC, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.xnb_squelch_cal.close_squelch_cal[0]))
                return false;
            // XNB close squelch completes the close pass.
            if (!GetTextBoxValue(textBox_XNB2_SC, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.xnb_squelch_cal.close_squelch_cal[1]))
                return false;
            if (!GetTextBoxValue(textBox_XNB3_SC, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.xnb_squelch_cal.close_squelch_cal[2]))
                return false;
            if (!GetTextBoxValue(textBox_XNB4_SC, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.xnb_squelch_cal.close_squelch_cal[3]))
                return false;
            if (!GetTextBoxValue(textBox_XNB5_SC, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.xnb_squelch_cal.close_squelch_cal[4]))
                return false;

            //Strong RSSI Cal
            if (!GetTextBoxValue(textBox_StrongSS_RSSI, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.rssi_strong_cal.rx_power_in_dbm_x_10))
                return false;
            // Each RSSI level (strong, medium, weak) stores one rx_power_in_dbm_x_10 value from
            // its SS box, then five adc_value entries, with box n going to adc_value[n - 1].
            // adc_value must therefore hold at least five elements.
            if (!GetTextBoxValue(textBox_Strong1_RSSI, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.rssi_strong_cal.adc_value[0]))
                return false;
            if (!GetTextBoxValue(textBox_Strong2_RSSI, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.rssi_strong_cal.adc_value[1]))
                return false;
            if (!GetTextBoxValue(textBox_Strong3_RSSI, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.rssi_strong_cal.adc_value[2]))
                return false;
            if (!GetTextBoxValue(textBox_Strong4_RSSI, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.rssi_strong_cal.adc_value[3]))
                return false;
            if (!GetTextBoxValue(textBox_Strong5_RSSI, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.rssi_strong_cal.adc_value[4]))
                return false;

            //Medium RSSI Cal
            if (!GetTextBoxValue(textBox_MediumSS_RSSI, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.rssi_medium_cal.rx_power_in_dbm_x_10))
                return false;
            // The medium level repeats the strong pattern, reading its rx_power_in_dbm_x_10 first
            // and then the five Medium boxes.
            if (!GetTextBoxValue(textBox_Medium1_RSSI, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.rssi_medium_cal.adc_value[0]))
                return false;
            if (!GetTextBoxValue(textBox_Medium2_RSSI, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.rssi_medium_cal.adc_value[1]))
                return false;
            if (!GetTextBoxValue(textBox_Medium3_RSSI, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.rssi_medium_cal.adc_value[2]))
                return false;
            if (!GetTextBoxValue(textBox_Medium4_RSSI, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.rssi_medium_cal.adc_value[3]))
                return false;
            if (!GetTextBoxValue(textBox_Medium5_RSSI, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.rssi_medium_cal.adc_value[4]))
                return false;

            //Weak RSSI Cal
            if (!GetTextBoxValue(textBox_WeakSS_RSSI, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.rssi_weak_cal.rx_power_in_dbm_x_10))
                return false;
            // The weak level repeats the same pattern and closes the RSSI section.
            if (!GetTextBoxValue(textBox_Weak1_RSSI, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.rssi_weak_cal.adc_value[0]))
                return false;
            if (!GetTextBoxValue(textBox_Weak2_RSSI, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.rssi_weak_cal.adc_value[1]))
                return false;
            if (!GetTextBoxValue(textBox_Weak3_RSSI, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.rssi_weak_cal.adc_value[2]))
                return false;
            if (!GetTextBoxValue(textBox_Weak4_RSSI, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.rssi_weak_cal.adc_value[3]))
                return false;
            if (!GetTextBoxValue(textBox_Weak5_RSSI, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.rssi_weak_cal.adc_value[4]))
                return false;

            // Frequency limits are saved last. This method stores min and max as entered and does
            // not compare them, so a min above its max is not rejected here.
            if (!GetTextBoxValue(textBox_TxMin, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.tx_freq_range.min))
                return false;
            if (!GetTextBoxValue(textBox_TxMax, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.tx_freq_range.max))
                return false;
            if (!GetTextBoxValue(textBox_RxMin, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.rx_freq_range.min))
                return false;
            if (!GetTextBoxValue(textBox_RxMax, ref OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB.rx_freq_range.max))
                return false;
            #endregion band data type B
            // Reached only when every text box above was accepted. The radio button step cannot
            // fail, so it never keeps this line from being reached.
            return true;
        }
        /// <summary>
        /// Dismisses the form without calling SaveValues, so this handler writes no text box value
        /// to the calibration record. Anything an earlier SaveValues call stored in the singleton
        /// stays in place.
        /// </summary>
        private void button_Cancel_Click(object sender, System.EventArgs e)
        {
            // Setting DialogResult before Close lets a caller that opened the form with ShowDialog
            // get Cancel as the result.
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
