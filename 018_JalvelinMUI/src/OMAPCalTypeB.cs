/*
 * A Windows Forms dialog for editing calibration values. It is built with a radio type, groups the
 * per-row deviation and power text boxes into arrays when it loads, and then enables or disables
 * fields and removes transmitter pages based on that radio type and the minimum transmit frequency
 * shown. The overloaded GetTextBoxValue methods parse a box as byte, short, ushort or uint. They
 * range-check it by which box it is and record the failing box in currentTextBox. The tab
 * Selecting and Validating handlers run the validator of the tab being left, refuse the change if
 * it fails, and focus the bad box. All of this shares radioType, currentTextBox, currentTabIndex
 * and currentTabIndexTransmitter, and the power-range check only works once Load has filled the
 * arrays.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Jalvelin.MUI
{
  /// <summary>
  /// Description of OMAPCalTypeB.
  /// </summary>
  public partial class OMAPCalTypeB : Form
  {
    #region Class-Level Declarations

    /// <summary>
    /// Each array holds one column of 20 row boxes, where index 0 is row 1 (for example
    /// textBox_PC1_DW) and index 19 is row 20. Load fills them. Until then every slot is null, so
    /// the power check in the ushort GetTextBoxValue matches no box.
    /// </summary>
    private TextBox[] arrTextBox_DW = new TextBox[20];
    private TextBox[] arrTextBox_DN = new TextBox[20];
    /// <summary>
    /// The six TxPower arrays pair the PC and PS columns of the TL, TM and TH groups. The ushort
    /// GetTextBoxValue treats all six alike, with a single range whose message reads 0 to 4095.
    /// </summary>
    private TextBox[] arrTextBox_TxPower_PC_TL = new TextBox[20];
    private TextBox[] arrTextBox_TxPower_PS_TL = new TextBox[20];
    private TextBox[] arrTextBox_TxPower_PC_TM = new TextBox[20];
    private TextBox[] arrTextBox_TxPower_PS_TM = new TextBox[20];
    private TextBox[] arrTextBox_TxPower_PC_TH = new TextBox[20];
    private TextBox[] arrTextBox_TxPower_PS_TH = new TextBox[20];
    
    #endregion

    #region Constructor

    /// <summary>
    /// Construct a new OMAPCalTypeB Form.
    /// </summary>
    /// <param name="radioType">the current radio type.</param>
    public OMAPCalTypeB(short radioType) 
    {
      InitializeComponent();
      // radioType is stored only here. Load reads it to pick the enabled fields and the
      // transmitter pages, and the short and ushort validators read it to choose or skip range
      // rules.
      this.radioType = radioType;
    }

    #endregion
    
    #region OMAPTypeB Form Events

    /// <summary>
    /// The order matters: the arrays are filled first, then DisplayValues runs, then the enable
    /// rules read textBox_TxMin. For radio types 117, 123 and 124, uint.Parse throws if that box
    /// does not hold a plain unsigned number after trimming.
    /// </summary>
    private void OMAPCalTypeB_Load(object sender, EventArgs e)
    {
      // Row n of the PC_DW column goes to slot n-1. The same pattern is repeated for the other
      // seven columns below.
      arrTextBox_DW[0] = textBox_PC1_DW;
      arrTextBox_DW[1] = textBox_PC2_DW;
      arrTextBox_DW[2] = textBox_PC3_DW;
      arrTextBox_DW[3] = textBox_PC4_DW;
      arrTextBox_DW[4] = textBox_PC5_DW;
      arrTextBox_DW[5] = textBox_PC6_DW;
      arrTextBox_DW[6] = textBox_PC7_DW;
      arrTextBox_DW[7] = textBox_PC8_DW;
      arrTextBox_DW[8] = textBox_PC9_DW;
      arrTextBox_DW[9] = textBox_PC10_DW;
      arrTextBox_DW[10] = textBox_PC11_DW;
      arrTextBox_DW[11] = textBox_PC12_DW;
      arrTextBox_DW[12] = textBox_PC13_DW;
      arrTextBox_DW[13] = textBox_PC14_DW;
      arrTextBox_DW[14] = textBox_PC15_DW;
      arrTextBox_DW[15] = textBox_PC16_DW;
      arrTextBox_DW[16] = textBox_PC17_DW;
      arrTextBox_DW[17] = textBox_PC18_DW;
      arrTextBox_DW[18] = textBox_PC19_DW;
      arrTextBox_DW[19] = textBox_PC20_DW;
      
      arrTextBox_DN[0] = textBox_PC1_DN;
      arrTextBox_DN[1] = textBox_PC2_DN;
      arrTextBox_DN[2] = textBox_PC3_DN;
      arrTextBox_DN[3] = textBox_PC4_DN;
      arrTextBox_DN[4] = textBox_PC5_DN;
      arrTextBox_DN[5] = textBox_PC6_DN;
      arrTextBox_DN[6] = textBox_PC7_DN;
      arrTextBox_DN[7] = textBox_PC8_DN;
      arrTextBox_DN[8] = textBox_PC9_DN;
      arrTextBox_DN[9] = textBox_PC10_DN;
      arrTextBox_DN[10] = textBox_PC11_DN;
      arrTextBox_DN[11] = textBox_PC12_DN;
      arrTextBox_DN[12] = textBox_PC13_DN;
      arrTextBox_DN[13] = textBox_PC14_DN;
      arrTextBox_DN[14] = textBox_PC15_DN;
      arrTextBox_DN[15] = textBox_PC16_DN;
      arrTextBox_DN[16] = textBox_PC17_DN;
      arrTextBox_DN[17] = textBox_PC18_DN;
      arrTextBox_DN[18] = textBox_PC19_DN;
      arrTextBox_DN[19] = textBox_PC20_DN;
      
      arrTextBox_TxPower_PC_TL[0] = textBox_PC1_TL;
      arrTextBox_TxPower_PC_TL[1] = textBox_PC2_TL;
      arrTextBox_TxPower_PC_TL[2] = textBox_PC3_TL;
      arrTextBox_TxPower_PC_TL[3] = textBox_PC4_TL;
      arrTextBox_TxPower_PC_TL[4] = textBox_PC5_TL;
      arrTextBox_TxPower_PC_TL[5] = textBox_PC6_TL;
      arrTextBox_TxPower_PC_TL[6] = textBox_PC7_TL;
      arrTextBox_TxPower_PC_TL[7] = textBox_PC8_TL;
      arrTextBox_TxPower_PC_TL[8] = textBox_PC9_TL;
      arrTextBox_TxPower_PC_TL[9] = textBox_PC10_TL;
      arrTextBox_TxPower_PC_TL[10] = textBox_PC11_TL;
      arrTextBox_TxPower_PC_TL[11] = textBox_PC12_TL;
      arrTextBox_TxPower_PC_TL[12] = textBox_PC13_TL;
      arrTextBox_TxPower_PC_TL[13] = textBox_PC14_TL;
      arrTextBox_TxPower_PC_TL[14] = textBox_PC15_TL;
      arrTextBox_TxPower_PC_TL[15] = textBox_PC16_TL;
      arrTextBox_TxPower_PC_TL[16] = textBox_PC17_TL;
      arrTextBox_TxPower_PC_TL[17] = textBox_PC18_TL;
      arrTextBox_TxPower_PC_TL[18] = textBox_PC19_TL;
      arrTextBox_TxPower_PC_TL[19] = textBox_PC20_TL;

      arrTextBox_TxPower_PS_TL[0] = textBox_PS1_TL;
      arrTextBox_TxPower_PS_TL[1] = textBox_PS2_TL;
      arrTextBox_TxPower_PS_TL[2] = textBox_PS3_TL;
      arrTextBox_TxPower_PS_TL[3] = textBox_PS4_TL;
      arrTextBox_TxPower_PS_TL[4] = textBox_PS5_TL;
      arrTextBox_TxPower_PS_TL[5] = textBox_PS6_TL;
      arrTextBox_TxPower_PS_TL[6] = textBox_PS7_TL;
      arrTextBox_TxPower_PS_TL[7] = textBox_PS8_TL;
      arrTextBox_TxPower_PS_TL[8] = textBox_PS9_TL;
      arrTextBox_TxPower_PS_TL[9] = textBox_PS10_TL;
      arrTextBox_TxPower_PS_TL[10] = textBox_PS11_TL;
      arrTextBox_TxPower_PS_TL[11] = textBox_PS12_TL;
      arrTextBox_TxPower_PS_TL[12] = textBox_PS13_TL;
      arrTextBox_TxPower_PS_TL[13] = textBox_PS14_TL;
      arrTextBox_TxPower_PS_TL[14] = textBox_PS15_TL;
      arrTextBox_TxPower_PS_TL[15] = textBox_PS16_TL;
      arrTextBox_TxPower_PS_TL[16] = textBox_PS17_TL;
      arrTextBox_TxPower_PS_TL[17] = textBox_PS18_TL;
      arrTextBox_TxPower_PS_TL[18] = textBox_PS19_TL;
      arrTextBox_TxPower_PS_TL[19] = textBox_PS20_TL;
      
      arrTextBox_TxPower_PC_TM[0] = textBox_PC1_TM;
      arrTextBox_TxPower_PC_TM[1] = textBox_PC2_TM;
      arrTextBox_TxPower_PC_TM[2] = textBox_PC3_TM;
      arrTextBox_TxPower_PC_TM[3] = textBox_PC4_TM;
      arrTextBox_TxPower_PC_TM[4] = textBox_PC5_TM;
      arrTextBox_TxPower_PC_TM[5] = textBox_PC6_TM;
      arrTextBox_TxPower_PC_TM[6] = textBox_PC7_TM;
      arrTextBox_TxPower_PC_TM[7] = textBox_PC8_TM;
      arrTextBox_TxPower_PC_TM[8] = textBox_PC9_TM;
      arrTextBox_TxPower_PC_TM[9] = textBox_PC10_TM;
      arrTextBox_TxPower_PC_TM[10] = textBox_PC11_TM;
      arrTextBox_TxPower_PC_TM[11] = textBox_PC12_TM;
      arrTextBox_TxPower_PC_TM[12] = textBox_PC13_TM;
      arrTextBox_TxPower_PC_TM[13] = textBox_PC14_TM;
      arrTextBox_TxPower_PC_TM[14] = textBox_PC15_TM;
      arrTextBox_TxPower_PC_TM[15] = textBox_PC16_TM;
      arrTextBox_TxPower_PC_TM[16] = textBox_PC17_TM;
      arrTextBox_TxPower_PC_TM[17] = textBox_PC18_TM;
      arrTextBox_TxPower_PC_TM[18] = textBox_PC19_TM;
      arrTextBox_TxPower_PC_TM[19] = textBox_PC20_TM;
      
      arrTextBox_TxPower_PS_TM[0] = textBox_PS1_TM;
      arrTextBox_TxPower_PS_TM[1] = textBox_PS2_TM;
      arrTextBox_TxPower_PS_TM[2] = textBox_PS3_TM;
      arrTextBox_TxPower_PS_TM[3] = textBox_PS4_TM;
      arrTextBox_TxPower_PS_TM[4] = textBox_PS5_TM;
      arrTextBox_TxPower_PS_TM[5] = textBox_PS6_TM;
      arrTextBox_TxPower_PS_TM[6] = textBox_PS7_TM;
      arrTextBox_TxPower_PS_TM[7] = textBox_PS8_TM;
      arrTextBox_TxPower_PS_TM[8] = textBox_PS9_TM;
      arrTextBox_TxPower_PS_TM[9] = textBox_PS10_TM;
      arrTextBox_TxPower_PS_TM[10] = textBox_PS11_TM;
      arrTextBox_TxPower_PS_TM[11] = textBox_PS12_TM;
      arrTextBox_TxPower_PS_TM[12] = textBox_PS13_TM;
      arrTextBox_TxPower_PS_TM[13] = textBox_PS14_TM;
      arrTextBox_TxPower_PS_TM[14] = textBox_PS15_TM;
      arrTextBox_TxPower_PS_TM[15] = textBox_PS16_TM;
      arrTextBox_TxPower_PS_TM[16] = textBox_PS17_TM;
      arrTextBox_TxPower_PS_TM[17] = textBox_PS18_TM;
      arrTextBox_TxPower_PS_TM[18] = textBox_PS19_TM;
      arrTextBox_TxPower_PS_TM[19] = textBox_PS20_TM;
      
      arrTextBox_TxPower_PC_TH[0] = textBox_PC1_TH;
      arrTextBox_TxPower_PC_TH[1] = textBox_PC2_TH;
      arrTextBox_TxPower_PC_TH[2] = textBox_PC3_TH;
      arrTextBox_TxPower_PC_TH[3] = textBox_PC4_TH;
      arrTextBox_TxPower_PC_TH[4] = textBox_PC5_TH;
      arrTextBox_TxPower_PC_TH[5] = textBox_PC6_TH;
      arrTextBox_TxPower_PC_TH[6] = textBox_PC7_TH;
      arrTextBox_TxPower_PC_TH[7] = textBox_PC8_TH;
      arrTextBox_TxPower_PC_TH[8] = textBox_PC9_TH;
      arrTextBox_TxPower_PC_TH[9] = textBox_PC10_TH;
      arrTextBox_TxPower_PC_TH[10] = textBox_PC11_TH;
      arrTextBox_TxPower_PC_TH[11] = textBox_PC12_TH;
      arrTextBox_TxPower_PC_TH[12] = textBox_PC13_TH;
      arrTextBox_TxPower_PC_TH[13] = textBox_PC14_TH;
      arrTextBox_TxPower_PC_TH[14] = textBox_PC15_TH;
      arrTextBox_TxPower_PC_TH[15] = textBox_PC16_TH;
      arrTextBox_TxPower_PC_TH[16] = textBox_PC17_TH;
      arrTextBox_TxPower_PC_TH[17] = textBox_PC18_TH;
      arrTextBox_TxPower_PC_TH[18] = textBox_PC19_TH;
      arrTextBox_TxPower_PC_TH[19] = textBox_PC20_TH;
      
      arrTextBox_TxPower_PS_TH[0] = textBox_PS1_TH;
      arrTextBox_TxPower_PS_TH[1] = textBox_PS2_TH;
      arrTextBox_TxPower_PS_TH[2] = textBox_PS3_TH;
      arrTextBox_TxPower_PS_TH[3] = textBox_PS4_TH;
      arrTextBox_TxPower_PS_TH[4] = textBox_PS5_TH;
      arrTextBox_TxPower_PS_TH[5] = textBox_PS6_TH;
      arrTextBox_TxPower_PS_TH[6] = textBox_PS7_TH;
      arrTextBox_TxPower_PS_TH[7] = textBox_PS8_TH;
      arrTextBox_TxPower_PS_TH[8] = textBox_PS9_TH;
      arrTextBox_TxPower_PS_TH[9] = textBox_PS10_TH;
      arrTextBox_TxPower_PS_TH[10] = textBox_PS11_TH;
      arrTextBox_TxPower_PS_TH[11] = textBox_PS12_TH;
      arrTextBox_TxPower_PS_TH[12] = textBox_PS13_TH;
      arrTextBox_TxPower_PS_TH[13] = textBox_PS14_TH;
      arrTextBox_TxPower_PS_TH[14] = textBox_PS15_TH;
      arrTextBox_TxPower_PS_TH[15] = textBox_PS16_TH;
      arrTextBox_TxPower_PS_TH[16] = textBox_PS17_TH;
      arrTextBox_TxPower_PS_TH[17] = textBox_PS18_TH;
      arrTextBox_TxPower_PS_TH[18] = textBox_PS19_TH;
      arrTextBox_TxPower_PS_TH[19] = textBox_PS20_TH;
      
      // DisplayValues must run before the rules below, because they read textBox_TxMin.Text to
      // decide what to disable.
      DisplayValues();
      
      // ----------------------------------------------------------------
      // Determine which Battery Voltage, LS AFC Offset, TR Switch Attenuation and 700 MHz text fields are enabled
      // ----------------------------------------------------------------
      if ((radioType == 116) ||
          (radioType == 117) ||
          (radioType == 135) ||
          (radioType == 136))  {
        // For 116, 117, 135 and 136, battery voltage and the LS AFC offset are turned off. Every
        // other type loses TR switch attenuation and the 700 MHz field instead. The radio-type
        // block below then refines these choices for 117 and 135.
        textBox_BV1.Enabled = false;
        textBox_BV2.Enabled = false;
        textBox_LS_AFC_Offset.Enabled = false;
      } else  {
        textBox_TR_Switch_Attenuation.Enabled = false;
        textBox_700MHz_TL.Enabled = false;
      }
      
      // Types 116 and 136 always lose tabPage7 and tabPage8. Because the later pages move to lower
      // indexes, ValidateTransmitter looks up pages by reference.
      if ((radioType == 116) || (radioType == 136)) {
        tabControl_OMAPDataTypeB_Transmitter.TabPages.Remove(tabPage7);
        tabControl_OMAPDataTypeB_Transmitter.TabPages.Remove(tabPage8);
      }
      else if (radioType == 117 &&
      uint.Parse(textBox_TxMin.Text.Trim()) < 896000000u) {
        // For 117 with TxMin below 896000000, for example 851000000, both pages are removed and
        // the two fields stay enabled. The first block left them enabled for 117, so this only
        // confirms that state.
        tabControl_OMAPDataTypeB_Transmitter.TabPages.Remove(tabPage7);
        tabControl_OMAPDataTypeB_Transmitter.TabPages.Remove(tabPage8);
        textBox_700MHz_TL.Enabled = true;
        textBox_TR_Switch_Attenuation.Enabled = true;
      }
      else if (radioType == 117 &&
      uint.Parse(textBox_TxMin.Text.Trim()) >= 896000000u) {
        // For 117 with TxMin at or above 896000000, for example 935000000, both pages are kept but
        // the 700 MHz and TR switch fields are turned off.
        textBox_700MHz_TL.Enabled = false;
        textBox_TR_Switch_Attenuation.Enabled = false;
      }
      else if (radioType == 135) {
        // For 135 the pages are kept. The first block had already disabled TR switch attenuation,
        // so this line changes nothing new.
        textBox_TR_Switch_Attenuation.Enabled = false;
      }
      
      if ((radioType == 123) || (radioType == 124)) {
        // For 123 and 124 with TxMin of 764000000 or more, DN rows 13 to 20 and DW rows 1 to 12
        // are disabled. With TxMin at 700000000, all 40 boxes stay enabled.
        if (uint.Parse(textBox_TxMin.Text.Trim()) >= 764000000u) {
          textBox_PC13_DN.Enabled = false;
          textBox_PC14_DN.Enabled = false;
          textBox_PC15_DN.Enabled = false;
          textBox_PC16_DN.Enabled = false;
          textBox_PC17_DN.Enabled = false;
          textBox_PC18_DN.Enabled = false;
          textBox_PC19_DN.Enabled = false;
          textBox_PC20_DN.Enabled = false;
          // A disabled box skips its range check in the ushort GetTextBoxValue, but its text must
          // still parse.
          textBox_PC1_DW.Enabled = false;
          textBox_PC2_DW.Enabled = false;
          textBox_PC3_DW.Enabled = false;
          textBox_PC4_DW.Enabled = false;
          textBox_PC5_DW.Enabled = false;
          textBox_PC6_DW.Enabled = false;
          textBox_PC7_DW.Enabled = false;
          textBox_PC8_DW.Enabled = false;
          textBox_PC9_DW.Enabled = false;
          textBox_PC10_DW.Enabled = false;
          textBox_PC11_DW.Enabled = false;
          textBox_PC12_DW.Enabled = false;
        }
      }
    }

    #endregion
    
    #region Data Validation Routines

    /// <summary>
    /// This overloaded function get and validates TextBox value.
    /// </summary>
    /// <param name="textBox">The TextBox object.</param>
    /// <param name="valueToSet">The value to set.</param>
    /// <returns>True if success and False otherwise.</returns>
    public bool GetTextBoxValue(TextBox textBox, ref byte valueToSet)
    {
      byte tmpValue;
      bool valueIsInRange = true;
      
      // When TryParse fails, tmpValue is 0, so the range tests alone would pass. Only the
      // formatIsGood flag marks the failure.
      bool formatIsGood = byte.TryParse(textBox.Text, out tmpValue);
      
      if (textBox == this.textBox_TR_Switch_Attenuation) {
        // The 0 to 127 rule is enforced only for radio type 116. With 116, "200" shows the message
        // and fails. With 117, "200" is accepted. Unparsable text for a non-116 type shows no
        // message but still fails through formatIsGood.
        if ((tmpValue < 0 || tmpValue > 127 || !formatIsGood) &&
            radioType == 116) {
          MessageBox.Show("TR Switch Attenuation value should be between 0 and 127.");
          valueIsInRange = false;
        }
      } else if (!formatIsGood) {
        // Every other byte box only has to parse, so "256" or "-1" fails here with this message.
        MessageBox.Show("Data value should be between 0 and 255");
      }
      
      // On failure the box is remembered so the tab handlers can focus it. DialogResult is set to
      // None, which keeps a modal form open after a button that would otherwise close it.
      if (!formatIsGood || !valueIsInRange) {
        currentTextBox = textBox;
        this.DialogResult = DialogResult.None;
      } else {
        // The caller's variable is written only on success. On failure it keeps whatever it held
        // before the call.
        valueToSet = tmpValue;
      }
      
      // This is the same as formatIsGood && valueIsInRange.
      return formatIsGood ? valueIsInRange : false;
    }

    /// <summary>
    /// This overloaded function get and validates TextBox value.
    /// </summary>
    /// <param name="textBox">The TextBox object.</param>
    /// <param name="valueToSet">The value to set.</param>
    /// <returns>True if success and False otherwise.</returns>
    public bool GetTextBoxValue(TextBox textBox, ref short valueToSet)
    {
      short tmpValue;
      bool valueIsInRange = true;
      
      // As in the byte overload, a failed parse leaves tmpValue 0, so the formatIsGood flag is
      // what marks bad text.
      bool formatIsGood = short.TryParse(textBox.Text, out tmpValue);
      
      // The three signal-strength boxes accept 0 to 130. For example, "131" fails, "130" passes
      // and "abc" fails with the same message.
      if ((textBox == this.textBox_StrongSS_RSSI) ||
          (textBox == this.textBox_MediumSS_RSSI) ||
          (textBox == this.textBox_WeakSS_RSSI)) {
        if (tmpValue < 0 ||
            tmpValue > 130 ||
            !formatIsGood) {
          MessageBox.Show("RSSI value should be between 0 and 130.");
          valueIsInRange = false;
        }
      } else if (textBox == this.textBox_LS_AFC_Offset) {
        // The -15 to 15 rule is skipped for 116, 117, 135 and 136, the types whose offset box Load
        // disables. With type 123, "-20" fails. With 116 it is stored as -20.
        if ((tmpValue < -15 ||
             tmpValue > 15 ||
             !formatIsGood) && 
            (radioType != 116 &&
             radioType != 117 &&
             radioType != 135 &&
             radioType != 136)) {
          MessageBox.Show("LSM AFC Offset value should be between -15 and 15.");
          valueIsInRange = false;
        }
      } else if (!formatIsGood) {
        // Any other short box only has to parse within the short range.
        MessageBox.Show("Data value should be between -32768 and 32767");
      }
      
      if (!formatIsGood || !valueIsInRange) {
        currentTextBox = textBox;
        this.DialogResult = DialogResult.None;
      } else {
        valueToSet = tmpValue;
      }
      
      return formatIsGood ? valueIsInRange : false;
    }

    /// <summary>
    /// This overloaded function get and validates TextBox value.
    /// </summary>
    /// <param name="textBox">The TextBox object.</param>
    /// <param name="valueToSet">The value to set.</param>
    /// <returns>True if success and False otherwise.</returns>
    public bool GetTextBoxValue(TextBox textBox, ref ushort valueToSet)
    {
      ushort tmpValue;
      bool valueIsInRange = true;
      // valueIsSet marks that a specific rule has already claimed this box, not that a value was
      // stored. It keeps the later groups from checking the same box again.
      bool valueIsSet = false;
      
      // "-1" and "65536" both fail to parse as ushort, so this overload never sees a negative or
      // oversized value.
      bool formatIsGood = ushort.TryParse(textBox.Text, out tmpValue);
      
      // The AFC box is checked whether or not it is enabled, and its range depends only on the
      // radio type.
      if (textBox == this.textBox_AFC) {
        // Range validation for AFC depends on radio type.
        switch (radioType) {
          case 123:
          case 124:
          case 127:
          case 128:
          case 129:
          case 130:
          case 137:
          case 144:
          case 149:
            // For example, "900" with type 123 fails here, whose message gives 0 to 255.
            if (tmpValue < IA330V2Constants.AFC_MIN_DAC_8BITS_OMAP ||
                tmpValue > IA330V2Constants.AFC_MAX_DAC_8BITS_OMAP ||
                !formatIsGood) {
              MessageBox.Show("AFC should be between 0 and 255 for this radio type.");
              valueIsInRange = false;
            }
            break;
          case 116:
          case 117:
          case 136:
            // The 12-bit constants bound types 116, 117 and 136, and the message gives 0 to 4095.
            if (tmpValue < IA330V2Constants.AFC_MIN_DAC_12BITS ||
                tmpValue > IA330V2Constants.AFC_MAX_DAC_12BITS ||
                !formatIsGood) {
              MessageBox.Show("AFC should be between 0 to 4095 for this radio type.");
              valueIsInRange = false;
            }
            break;
          case 114:
          case 115:
          case 118:
          case 119:
          case 132:
          case 133:
          case 135:
            // The 10-bit constants bound the types listed above, and the message gives 0 to 1023.
            // "900" passes for type 135.
            if (tmpValue < IA330V2Constants.AFC_MIN_DAC_10BITS ||
                tmpValue > IA330V2Constants.AFC_MAX_DAC_10BITS ||
                !formatIsGood) {
              MessageBox.Show("AFC should be between 0 and 1023 for this radio type.");
              valueIsInRange = false;
            }
            break;
          default:
            // Any radio type not listed falls back to the 16-bit constants, and the message gives
            // 0 to 65535.
            if (tmpValue < IA330V2Constants.AFC_MIN_DAC_16BITS ||
                tmpValue > IA330V2Constants.AFC_MAX_DAC_16BITS ||
                !formatIsGood) {
              MessageBox.Show("AFC should be between 0 and 65535 for this radio type.");
              valueIsInRange = false;
            }
            break;
        }
        valueIsSet = true;
      }
      
      // Power Control and Power Sense are checked in this round
      if (!valueIsSet) {
        // The box is compared by reference against all six power columns in every row. Each box
        // sits in exactly one slot, so at most one match occurs. The Enabled state is ignored for
        // these boxes.
        for (int i = 0; i < 20; i++) {
          if (textBox == arrTextBox_TxPower_PC_TL[i] ||
              textBox == arrTextBox_TxPower_PC_TM[i] ||
              textBox == arrTextBox_TxPower_PC_TH[i] ||
              textBox == arrTextBox_TxPower_PS_TL[i] ||
              textBox == arrTextBox_TxPower_PS_TM[i] ||
              textBox == arrTextBox_TxPower_PS_TH[i]) {
            // The message says 0 to 4095, so "4096" fails and "4095" passes.
            if (tmpValue < IA330V2Constants.TXPOWER_MIN_12BITS ||
                tmpValue > IA330V2Constants.TXPOWER_MAX_12BITS ||
                !formatIsGood) {
              MessageBox.Show("Power Control or Power Sense value should be between 0 and 4095.");
              valueIsInRange = false;
            }
            valueIsSet = true;
          }
        }
      }
      
      // The remaining groups apply only to enabled boxes. A disabled box with bad text gets no
      // message here, yet the final test still returns false because formatIsGood is false.
      if ((!valueIsSet) && (textBox.Enabled == true)) {
        if (textBox == this.textBox_Strong1_RSSI ||
            textBox == this.textBox_Strong2_RSSI ||
            textBox == this.textBox_Strong3_RSSI ||
            textBox == this.textBox_Strong4_RSSI ||
            textBox == this.textBox_Strong5_RSSI ||
            textBox == this.textBox_Medium1_RSSI ||
            textBox == this.textBox_Medium2_RSSI ||
            textBox == this.textBox_Medium3_RSSI ||
            textBox == this.textBox_Medium4_RSSI ||
            textBox == this.textBox_Medium5_RSSI ||
            textBox == this.textBox_Weak1_RSSI ||
            textBox == this.textBox_Weak2_RSSI ||
            textBox == this.textBox_Weak3_RSSI ||
            textBox == this.textBox_Weak4_RSSI ||
            textBox == this.textBox_Weak5_RSSI) {
          // The fifteen RSSI boxes accept 0 to 4095. For example, "5000" fails.
          if (tmpValue < 0 ||
              tmpValue > 4095 ||
              !formatIsGood) {
            MessageBox.Show("RSSI value should be between 0 and 4095.");
            valueIsInRange = false;
          }
        } else if (textBox == this.textBox_BV1 || textBox == this.textBox_BV2) {
          // Battery voltage uses the same 0 to 4095 range. Load disables these two boxes for 116,
          // 117, 135 and 136, so those types skip this check.
          if (tmpValue < 0 ||
              tmpValue > 4095 ||
              !formatIsGood) {
            MessageBox.Show("Battery Voltage value should be between 0 and 4095.");
            valueIsInRange = false;
          }
        } else if (textBox == this.textBox_Wideband1_SO ||
                   textBox == this.textBox_Wideband2_SO ||
                   textBox == this.textBox_Wideband3_SO ||
                   textBox == this.textBox_Wideband4_SO ||
                   textBox == this.textBox_Wideband5_SO ||
                   textBox == this.textBox_Wideband1_SC ||
                   textBox == this.textBox_Wideband2_SC ||
                   textBox == this.textBox_Wideband3_SC ||
                   textBox == this.textBox_Wideband4_SC ||
                   textBox == this.textBox_Wideband5_SC ||
                   textBox == this.textBox_Narrowband1_SO ||
                   textBox == this.textBox_Narrowband2_SO ||
                   textBox == this.textBox_Narrowband3_SO ||
                   textBox == this.textBox_Narrowband4_SO ||
                   textBox == this.textBox_Narrowband5_SO ||
                   textBox == this.textBox_Narrowband1_SC ||
                   textBox == this.textBox_Narrowband2_SC ||
                   textBox == this.textBox_Narrowband3_SC ||
                   textBox == this.textBox_Narrowband4_SC ||
                   textBox == this.textBox_Narrowband5_SC ||
                   textBox == this.textBox_C4FM1_SO  ||
                   textBox == this.textBox_C4FM2_SO ||
                   textBox == this.textBox_C4FM3_SO ||
                   textBox == this.textBox_C4FM4_SO ||
                   textBox == this.textBox_C4FM5_SO ||
                   textBox == this.textBox_C4FM1_SC  ||
                   textBox == this.textBox_C4FM2_SC ||
                   textBox == this.textBox_C4FM3_SC ||
                   textBox == this.textBox_C4FM4_SC ||
                   textBox == this.textBox_C4FM5_SC ||
                   textBox == this.textBox_XNB1_SO  ||
                   textBox == this.textBox_XNB2_SO ||
                   textBox == this.textBox_XNB3_SO ||
                   textBox == this.textBox_XNB4_SO ||
                   textBox == this.textBox_XNB5_SO ||
                   textBox == this.textBox_XNB1_SC  ||
                   textBox == this.textBox_XNB2_SC ||
                   textBox == this.textBox_XNB3_SC ||
                   textBox == this.textBox_XNB4_SC ||
                   textBox == this.textBox_XNB5_SC) {
          // Squelch boxes reject 0. "0" fails, while "1" and "32767" pass, and "32768" fails.
          if (tmpValue < 1 ||
              tmpValue > 32767 ||
              !formatIsGood) {
            MessageBox.Show("Squelch value should be between 1 and 32767.");
            valueIsInRange = false;
          }
        } else if (textBox == this.textBox_Data_Scalar_DW ||
                   textBox == this.textBox_C4FM_Scalar_DW ||
                   textBox == this.textBox_Scalar_4800_DN ||
                   textBox == this.textBox_Scalar_9600_DN) {
          // Scalars accept 1 to 200. For example, "201" fails and "150" passes.
          if (tmpValue < 1 ||
              tmpValue > 200 ||
              !formatIsGood) {
            MessageBox.Show("Scalar value should be between 1 and 200.");
            valueIsInRange = false;
          }
        } else if (textBox == this.textBox_TCG1_WB ||
                   textBox == this.textBox_TCG2_WB ||
                   textBox == this.textBox_TCG3_WB ||
                   textBox == this.textBox_TCG4_WB ||
                   textBox == this.textBox_TCG5_WB ||
                   textBox == this.textBox_TCG6_WB ||
                   textBox == this.textBox_TCG1_NB ||
                   textBox == this.textBox_TCG2_NB ||
                   textBox == this.textBox_TCG3_NB ||
                   textBox == this.textBox_TCG4_NB ||
                   textBox == this.textBox_TCG5_NB ||
                   textBox == this.textBox_TCG6_NB ||
                   textBox == this.textBox_DCG_Scalar_DW) {
          // Since a ushort cannot exceed 65535, only "0" and unparsable text fail here.
          if (tmpValue < 1 ||
              tmpValue > 65535 ||
              !formatIsGood) {
            MessageBox.Show("Value should be between 1 and 65535.");
            valueIsInRange = false;
          }
        } else if (textBox == this.textBox_PC1_DW ||
                   textBox == this.textBox_PC2_DW ||
                   textBox == this.textBox_PC3_DW ||
                   textBox == this.textBox_PC4_DW ||
                   textBox == this.textBox_PC5_DW ||
                   textBox == this.textBox_PC6_DW ||
                   textBox == this.textBox_PC7_DW ||
                   textBox == this.textBox_PC8_DW ||
                   textBox == this.textBox_PC9_DW ||
                   textBox == this.textBox_PC10_DW ||
                   textBox == this.textBox_PC11_DW ||
                   textBox == this.textBox_PC12_DW ||
                   textBox == this.textBox_PC13_DW ||
                   textBox == this.textBox_PC14_DW ||
                   textBox == this.textBox_PC15_DW ||
                   textBox == this.textBox_PC16_DW ||
                   textBox == this.textBox_PC17_DW ||
                   textBox == this.textBox_PC18_DW ||
                   textBox == this.textBox_PC19_DW ||
                   textBox == this.textBox_PC20_DW ||
                   textBox == this.textBox_PC1_DN ||
                   textBox == this.textBox_PC2_DN ||
                   textBox == this.textBox_PC3_DN ||
                   textBox == this.textBox_PC4_DN ||
                   textBox == this.textBox_PC5_DN ||
                   textBox == this.textBox_PC6_DN ||
                   textBox == this.textBox_PC7_DN ||
                   textBox == this.textBox_PC8_DN ||
                   textBox == this.textBox_PC9_DN ||
                   textBox == this.textBox_PC10_DN ||
                   textBox == this.textBox_PC11_DN ||
                   textBox == this.textBox_PC12_DN ||
                   textBox == this.textBox_PC13_DN ||
                   textBox == this.textBox_PC14_DN ||
                   textBox == this.textBox_PC15_DN ||
                   textBox == this.textBox_PC16_DN ||
                   textBox == this.textBox_PC17_DN ||
                   textBox == this.textBox_PC18_DN ||
                   textBox == this.textBox_PC19_DN ||
                   textBox == this.textBox_PC20_DN) {
          // Deviation boxes also reject only "0" and bad text. The 20 boxes that Load may disable
          // for 123 and 124 skip this check.
          if (tmpValue < 1 ||
              tmpValue > 65535 ||
              !formatIsGood) {
            MessageBox.Show("Analog Deviation value should be between 1 and 65535.");
            valueIsInRange = false;
          }
        } else if (!formatIsGood) {
          // Any other enabled ushort box only has to parse.
          MessageBox.Show("Data value should be between 0 and 65535");
        }
      }
      
      // The failure handling matches the other overloads: the box is remembered, DialogResult
      // becomes None, and the caller's value is left unchanged.
      if (!formatIsGood || !valueIsInRange) {
        currentTextBox = textBox;
        this.DialogResult = DialogResult.None;
      } else {
        valueToSet = tmpValue;
      }
      
      return formatIsGood ? valueIsInRange : false;
    }

    /// <summary>
    /// This overloaded function get and validates TextBox value.
    /// </summary>
    /// <param name="textBox">The TextBox object.</param>
    /// <param name="valueToSet">The value to set.</param>
    /// <returns>True if success and False otherwise.</returns>
    public bool GetTextBoxValue(TextBox textBox, ref uint valueToSet)
    {
      uint tmpValue;
      bool valueIsInRange = true;
      
      // The only check is the parse itself. "-1" or "4294967296" fail, and valueIsInRange stays
      // true throughout.
      bool formatIsGood = uint.TryParse(textBox.Text, out tmpValue);
      
      if (!formatIsGood) {
        MessageBox.Show("Data value should be between 0 to 4,294,967,295");
      }
      
      if (!formatIsGood || !valueIsInRange) {
        currentTextBox = textBox;
        this.DialogResult = DialogResult.None;
      } else {
        valueToSet = tmpValue;
      }
      
      return formatIsGood ? valueIsInRange : false;
    }
    #endregion

    #region button_OK Event

    private void button_OK_Click(object sender, EventArgs e)
    {
      // The click only calls SaveValues. Whether the form then closes depends on DialogResult,
      // which every GetTextBoxValue failure resets to None.
      SaveValues();
    }
    #endregion

    #region tabControl_OMAPDataTypeB_Selecting

    private void tabControl_OMAPDataTypeB_Selecting(object sender, TabControlCancelEventArgs e)
    {
      // The index is read before it is forced back, so it holds the tab the user asked for.
      int newTabIndex = ((TabControl)sender).SelectedIndex;
      if (currentTabIndex != newTabIndex) {
        ((TabControl)sender).SelectedIndex = currentTabIndex;
        // The switch is cancelled first, so the old tab stays shown while its values are checked.
        e.Cancel = true;
        bool valueIsValid = true;
        // Only the tab being left is validated. A tab with an index above 2 counts as valid.
        if (currentTabIndex == 0) {
          valueIsValid = ValidateGeneral();
        }
        else if (currentTabIndex == 1) {
          valueIsValid = ValidateTransmitter();
        } else if (currentTabIndex == 2) {
          valueIsValid = ValidateReceiver();
        }
        // A refused tab cancels the switch (Mono shows the event's page unless it is cancelled).
        e.Cancel = !valueIsValid;
        // For example, from tab 0 a click on tab 2 that passes ValidateGeneral stores 2 and shows
        // tab 2. If it fails, tab 0 stays shown and the failing box gets focus.
        if (valueIsValid) {
          // Stored first, so the Selecting that this set raises again (Mono) finds nothing to do.
          currentTabIndex = newTabIndex;
          ((TabControl)sender).SelectedIndex = newTabIndex;
        } else {
          // newTabIndex is reset so that the closing assignment keeps the old index.
          newTabIndex = currentTabIndex;
          ((TabControl)sender).SelectedIndex = currentTabIndex;
          // currentTextBox is the last box any GetTextBoxValue rejected, so it points to the field
          // that failed this validation.
          if (currentTextBox != null) {
             currentTextBox.Select();
          }
        }
      }
      // The index becomes the new tab if validation passed, or stays the old tab if it failed.
      currentTabIndex = newTabIndex;
    }
    #endregion

    #region tabControl_OMAPDataTypeB_Validating
    
    private void tabControl_OMAPDataTypeB_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
      bool valueIsValid = true;

      // Cancel discards the values; Mono validates the children of a dialog that closes.
      if (DialogResult == DialogResult.Cancel)
        return;
      // The tab checked is the one recorded in currentTabIndex, which the Selecting handler
      // updates only after a switch passes.
      if (currentTabIndex == 0) {
        valueIsValid = ValidateGeneral();
      }
      else if (currentTabIndex == 1) {
        // ValidateTransmitter already focuses its own bad field. Its result only cancels the
        // focus change, so the transmitter tab never triggers the focus step below.
        e.Cancel = !ValidateTransmitter();
        valueIsValid = true;
      }
      else if (currentTabIndex == 2) {
        valueIsValid = ValidateReceiver();
      }

      // The failing box is focused for the general and receiver tabs. The transmitter tab has
      // already done this inside ValidateTransmitter.
      if ((!valueIsValid) && (currentTextBox != null)) {
        currentTextBox.Select();
      }
      // A refused value keeps the focus in the tab control; under Mono a focus change that goes
      // on leaves the bad box as the active control, and every later click validates it again.
      e.Cancel |= !valueIsValid;
    }
    #endregion

    #region tabControl_OMAPDataTypeB_Transmitter_Selecting

    private void tabControl_OMAPDataTypeBTransmitter_Selecting(object sender, TabControlCancelEventArgs e)
    {
      int newTabIndex = ((TabControl)sender).SelectedIndex;
      // This mirrors the main tab's Selecting handler, but every sub-tab change runs
      // ValidateTransmitter. That method picks the check for the page being left.
      if (currentTabIndexTransmitter != newTabIndex) {
        ((TabControl)sender).SelectedIndex = currentTabIndexTransmitter;
        // The change is cancelled before validation so the current sub-page stays shown while it
        // is checked.
        e.Cancel = true;
        bool valueIsValid = ValidateTransmitter();
        e.Cancel = !valueIsValid;
        if (valueIsValid) {
          // The new index is stored before SelectedIndex is set, so a Selecting event raised by
          // that assignment sees no change.
          currentTabIndexTransmitter = newTabIndex;
          ((TabControl)sender).SelectedIndex = newTabIndex;
        } else {
          // Resetting newTabIndex makes the closing assignment keep the sub-tab that failed.
          newTabIndex = currentTabIndexTransmitter;
          ((TabControl)sender).SelectedIndex = currentTabIndexTransmitter;
          if (currentTextBox != null) {
             // ValidateTransmitter has already selected this box, so this selects it again.
             currentTextBox.Select();
          }
        }
      }
      currentTabIndexTransmitter = newTabIndex;
    }
    #endregion

    #region tabControl_OMAPDataTypeB_Transmitter_Validating
    private void tabControl_OMAPDataTypeBTransmitter_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
      // The result is ignored, so this handler never cancels the focus change. It only shows any
      // message and focuses the failing box.
      ValidateTransmitter();
    }
    
    public bool ValidateTransmitter()
    {
      bool valueIsValid = true;
      
      // The sub-tab is matched by page, not by position, because the deviation tabs may have been
      // removed. Any other page is treated as valid.
      TabPage currentPage = tabControl_OMAPDataTypeB_Transmitter.TabPages[currentTabIndexTransmitter];
      // Each transmitter page is paired with its own validator. A page that is not listed counts
      // as valid.
      if (currentPage == tabPage4) {
        valueIsValid = ValidateTHLow();
      } else if (currentPage == tabPage5) {
        valueIsValid = ValidateTHMid();
      } else if (currentPage == tabPage6) {
        valueIsValid = ValidateTHHigh();
      } else if (currentPage == tabPage7) {
        valueIsValid = ValidateDevWB();
      } else if (currentPage == tabPage8) {
        valueIsValid = ValidateDevNB();
      } else if (currentPage == tabPage9) {
        valueIsValid = ValidateIAndQ();
      }

      // On failure the rejected box is focused here, so callers do not need to do it themselves.
      if ((!valueIsValid) && (currentTextBox != null)) {
        currentTextBox.Select();
      }

      // The result is true when the current sub-page passed or has no validator.
      return valueIsValid;
    }
    #endregion
  }
}
