/*
 * Nine public methods check the calibration form's input, one tab-like group each (general, three
 * TH power tiers, wide-band and narrow-band device settings, I/Q, receiver). Each method feeds its
 * text boxes one by one to the GetTextBoxValue overloads and returns false at the first box that
 * fails, so later boxes in that group are not checked. Each group's parsed values go into one
 * local that is overwritten by every call, so nothing is kept. The local's type (byte, short,
 * ushort or uint) picks the overload, so it decides how each box is judged. The methods share no
 * state and can be called in any order.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Jalvelin.MUI
{
    public partial class OMAPCalTypeB : Form
    {
        /// <summary>
        /// Checks nine text boxes and the band choice, in the order written; returns true only if
        /// every step passes.
        /// </summary>
        public bool ValidateGeneral()
        {
            // General
            byte bTempValue1 = 0;
            // These locals only select the overload per field: byte for the TR switch attenuation,
            // short for the AFC offset, ushort for BV1, BV2 and AFC, uint for the four Tx/Rx
            // limits.
            short nTempValue = 0;
            ushort unTempValue = 0;
            uint unTempValue1 = 0;
            // BV1, BV2 and AFC are checked before the band buttons, so a bad value in any of them
            // is reported ahead of a missing band choice.
            if (GetTextBoxValue(textBox_BV1, ref unTempValue) == false)
              return false;
            if (GetTextBoxValue(textBox_BV2, ref unTempValue) == false)
              return false;
            if (GetTextBoxValue(textBox_AFC, ref unTempValue) == false)
              return false;
            //Bands Radio Buttons
            if (radioButton_FCC.Checked == false && radioButton_ETSI.Checked == false)
            {
                // When neither FCC nor ETSI is checked, focus moves to the FCC button before
                // failing; the remaining fields are then left unchecked.
                radioButton_FCC.Select();
                return false;
            }
            // Only this offset goes through the short overload in this group, unlike the other
            // fields here.
            if (GetTextBoxValue(textBox_LS_AFC_Offset, ref nTempValue) == false)
              return false;
            // Uses the byte overload, the narrowest of the four types used in this group.
            if (GetTextBoxValue(textBox_TR_Switch_Attenuation, ref bTempValue1) == false)
              return false;
            // The four Tx/Rx min and max boxes all use the uint overload. Only each box on its own
            // is checked; no min is compared with its max here.
            if (GetTextBoxValue(textBox_TxMin, ref unTempValue1) == false)
              return false;
            if (GetTextBoxValue(textBox_TxMax, ref unTempValue1) == false)
              return false;
            if (GetTextBoxValue(textBox_RxMin, ref unTempValue1) == false)
              return false;
            if (GetTextBoxValue(textBox_RxMax, ref unTempValue1) == false)
              return false;
            return true;
        }

        /// <summary>
        /// Checks 2 single boxes plus 20 pairs, 42 boxes in all.
        /// </summary>
        public bool ValidateTHLow()
        {
            // TH Low
            ushort unTempValue = 0;
            if (GetTextBoxValue(textBox_TxPower_TL, ref unTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_700MHz_TL, ref unTempValue) == false)
              return false;

            // Both arrays must hold at least 20 text boxes, or indexing throws. PC and PS are
            // checked in turn for each index, so the order is PC[0], PS[0], PC[1] and on. If PC[5]
            // and PS[2] are both bad, PS[2] fails first because index 2 comes before 5.
            for (int i = 0; i < 20; i++)
            {
                if (GetTextBoxValue(arrTextBox_TxPower_PC_TL[i], ref unTempValue) == false)
                  return false;
                if (GetTextBoxValue(arrTextBox_TxPower_PS_TL[i], ref unTempValue) == false)
                  return false;
            }
            return true;
        }

        /// <summary>
        /// Same pattern as ValidateTHLow but with one single box ahead of the arrays: 1 + 20 × 2 =
        /// 41 boxes.
        /// </summary>
        public bool ValidateTHMid()
        {
            // TH Mid
            ushort unTempValue = 0;
            if (GetTextBoxValue(textBox_TxPower_TM, ref unTempValue) == false)
              return false;

            // The TM arrays need at least 20 entries each, checked PC then PS per index.
            for (int i = 0; i < 20; i++)
            {
                if (GetTextBoxValue(arrTextBox_TxPower_PC_TM[i], ref unTempValue) == false)
                  return false;
                if (GetTextBoxValue(arrTextBox_TxPower_PS_TM[i], ref unTempValue) == false)
                  return false;
            }
            return true;
        }

        /// <summary>
        /// Same pattern as the mid tier: the single TH box, then 20 PC/PS pairs, 41 boxes.
        /// </summary>
        public bool ValidateTHHigh()
        {
            // TH High
            ushort unTempValue = 0;
            if (GetTextBoxValue(textBox_TxPower_TH, ref unTempValue) == false)
              return false;

            // The TH arrays must hold at least 20 text boxes each.
            for (int i = 0; i < 20; i++)
            {
                if (GetTextBoxValue(arrTextBox_TxPower_PC_TH[i], ref unTempValue) == false)
                  return false;
                if (GetTextBoxValue(arrTextBox_TxPower_PS_TH[i], ref unTempValue) == false)
                  return false;
            }
            return true;
        }

        /// <summary>
        /// Checks three scalars and six TCG boxes, then 20 array boxes: 9 + 20 = 29, all through
        /// the ushort overload.
        /// </summary>
        public bool ValidateDevWB()
        {
            // Device Wide Band
            ushort unTempValue = 0;
            if (GetTextBoxValue(textBox_Data_Scalar_DW, ref unTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_DCG_Scalar_DW, ref unTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_C4FM_Scalar_DW, ref unTempValue) == false)
              return false;

            // The six TCG boxes are checked in ascending order, 1 to 6.
            if (GetTextBoxValue(textBox_TCG1_WB, ref unTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_TCG2_WB, ref unTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_TCG3_WB, ref unTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_TCG4_WB, ref unTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_TCG5_WB, ref unTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_TCG6_WB, ref unTempValue) == false)
              return false;

            // arrTextBox_DW needs at least 20 entries. Its boxes are checked only after all nine
            // single boxes above have passed.
            for (int i = 0; i < 20; i++)
            {
                if (GetTextBoxValue(arrTextBox_DW[i], ref unTempValue) == false)
                  return false;
            }
            return true;
        }

        /// <summary>
        /// Narrow-band counterpart of ValidateDevWB, with two scalars instead of three: 8 single
        /// boxes + 20 array boxes = 28.
        /// </summary>
        public bool ValidateDevNB()
        {
            // Device Narrow Band
            ushort unTempValue = 0;
            if (GetTextBoxValue(textBox_Scalar_4800_DN, ref unTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_Scalar_9600_DN, ref unTempValue) == false)
              return false;

            // The TCG boxes here carry the _NB suffix and are separate from the _WB boxes checked
            // by ValidateDevWB.
            if (GetTextBoxValue(textBox_TCG1_NB, ref unTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_TCG2_NB, ref unTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_TCG3_NB, ref unTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_TCG4_NB, ref unTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_TCG5_NB, ref unTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_TCG6_NB, ref unTempValue) == false)
              return false;

            // arrTextBox_DN must hold at least 20 text boxes, or indexing throws.
            for (int i = 0; i < 20; i++)
            {
                if (GetTextBoxValue(arrTextBox_DN[i], ref unTempValue) == false)
                  return false;
            }
            return true;
        }

        public bool ValidateIAndQ()
        {
            // Modulation and Demodulation
            short nTempValue = 0;
            // Set 1 is checked in full before set 2, and so on. A bad box in set 1 therefore stops
            // validation before any later set is looked at.
            if (GetTextBoxValue(textBox_DCOffset_I1, ref nTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_DCOffset_Q1, ref nTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_Amplitude_I1, ref nTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_Amplitude_Q1, ref nTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_Vector_I1, ref nTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_Vector_Q1, ref nTempValue) == false)
              return false;

            // Set 2 repeats the six-box order of set 1.
            if (GetTextBoxValue(textBox_DCOffset_I2, ref nTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_DCOffset_Q2, ref nTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_Amplitude_I2, ref nTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_Amplitude_Q2, ref nTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_Vector_I2, ref nTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_Vector_Q2, ref nTempValue) == false)
              return false;

            // Set 3 keeps the same order.
            if (GetTextBoxValue(textBox_DCOffset_I3, ref nTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_DCOffset_Q3, ref nTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_Amplitude_I3, ref nTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_Amplitude_Q3, ref nTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_Vector_I3, ref nTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_Vector_Q3, ref nTempValue) == false)
              return false;

            // Set 4 is last; a pass on its Vector_Q box makes the whole method return true.
            if (GetTextBoxValue(textBox_DCOffset_I4, ref nTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_DCOffset_Q4, ref nTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_Amplitude_I4, ref nTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_Amplitude_Q4, ref nTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_Vector_I4, ref nTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_Vector_Q4, ref nTempValue) == false)
              return false;

            return true;
        }

        /// <summary>
        /// Checks 58 boxes: 20 _SO, then 20 _SC, then 3 RSSI groups of 6.
        /// </summary>
        public bool ValidateReceiver()
        {
            // Receiver
            short nTempValue = 0;
            // Most boxes here use the ushort overload. The three SS RSSI boxes use the short
            // overload instead.
            ushort unTempValue = 0;
            // The _SO run goes Wideband, Narrowband, C4FM, XNB, each 1 to 5. The _SC run below
            // repeats that order.
            if (GetTextBoxValue(textBox_Wideband1_SO, ref unTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_Wideband2_SO, ref unTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_Wideband3_SO, ref unTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_Wideband4_SO, ref unTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_Wideband5_SO, ref unTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_Narrowband1_SO, ref unTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_Narrowband2_SO, ref unTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_Narrowband3_SO, ref unTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_Narrowband4_SO, ref unTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_Narrowband5_SO, ref unTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_C4FM1_SO, ref unTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_C4FM2_SO, ref unTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_C4FM3_SO, ref unTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_C4FM4_SO, ref unTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_C4FM5_SO, ref unTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_XNB1_SO, ref unTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_XNB2_SO, ref unTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_XNB3_SO, ref unTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_XNB4_SO, ref unTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_XNB5_SO, ref unTempValue) == false)
              return false;

            // The _SC boxes are checked only after all 20 _SO boxes pass.
            if (GetTextBoxValue(textBox_Wideband1_SC, ref unTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_Wideband2_SC, ref unTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_Wideband3_SC, ref unTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_Wideband4_SC, ref unTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_Wideband5_SC, ref unTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_Narrowband1_SC, ref unTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_Narrowband2_SC, ref unTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_Narrowband3_SC, ref unTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_Narrowband4_SC, ref unTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_Narrowband5_SC, ref unTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_C4FM1_SC, ref unTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_C4FM2_SC, ref unTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_C4FM3_SC, ref unTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_C4FM4_SC, ref unTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_C4FM5_SC, ref unTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_XNB1_SC, ref unTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_XNB2_SC, ref unTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_XNB3_SC, ref unTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_XNB4_SC, ref unTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_XNB5_SC, ref unTempValue) == false)
              return false;

            // Each RSSI group (strong, medium, weak) starts with its SS box, read as short, then
            // its five numbered boxes, read as ushort. If a box moves between these kinds, its
            // local must change too, or a different overload is used.
            if (GetTextBoxValue(textBox_StrongSS_RSSI, ref nTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_Strong1_RSSI, ref unTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_Strong2_RSSI, ref unTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_Strong3_RSSI, ref unTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_Strong4_RSSI, ref unTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_Strong5_RSSI, ref unTempValue) == false)
              return false;

            // The medium group follows the same short-then-ushort layout as the strong group.
            if (GetTextBoxValue(textBox_MediumSS_RSSI, ref nTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_Medium1_RSSI, ref unTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_Medium2_RSSI, ref unTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_Medium3_RSSI, ref unTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_Medium4_RSSI, ref unTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_Medium5_RSSI, ref unTempValue) == false)
              return false;

            // The weak group is last and has the same layout.
            if (GetTextBoxValue(textBox_WeakSS_RSSI, ref nTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_Weak1_RSSI, ref unTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_Weak2_RSSI, ref unTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_Weak3_RSSI, ref unTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_Weak4_RSSI, ref unTempValue) == false)
              return false;

            if (GetTextBoxValue(textBox_Weak5_RSSI, ref unTempValue) == false)
              return false;

            // Reached only when every one of the 58 boxes has passed.
            return true;
        }
    }
}
