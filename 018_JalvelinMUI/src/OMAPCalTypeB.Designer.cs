 namespace Jalvelin.MUI
 {
     partial class OMAPCalTypeB
     {
         private void InitializeComponent()
         {
             this.tabControl_OMAPDataTypeB = new System.Windows.Forms.TabControl();
             this.tabPage1 = new System.Windows.Forms.TabPage();
             this.textBox_TR_Switch_Attenuation = new System.Windows.Forms.TextBox();
             this.label_TR_Switch_Attenuation = new System.Windows.Forms.Label();
             this.textBox_LS_AFC_Offset = new System.Windows.Forms.TextBox();
             this.label_LS_AFC_Offset = new System.Windows.Forms.Label();
             this.label_AFC = new System.Windows.Forms.Label();
             this.textBox_AFC = new System.Windows.Forms.TextBox();
             this.groupBox_Regulatory = new System.Windows.Forms.GroupBox();
             this.radioButton_ETSI = new System.Windows.Forms.RadioButton();
             this.radioButton_FCC = new System.Windows.Forms.RadioButton();
             this.groupBox_BatteryVoltage = new System.Windows.Forms.GroupBox();
             this.label_BV2 = new System.Windows.Forms.Label();
             this.label_BV1 = new System.Windows.Forms.Label();
             this.textBox_BV2 = new System.Windows.Forms.TextBox();
             this.textBox_BV1 = new System.Windows.Forms.TextBox();
             this.groupBox_Frequency = new System.Windows.Forms.GroupBox();
             this.label_Frequency4 = new System.Windows.Forms.Label();
             this.label_Frequency3 = new System.Windows.Forms.Label();
             this.label_Frequency2 = new System.Windows.Forms.Label();
             this.label_Frequency1 = new System.Windows.Forms.Label();
             this.textBox_RxMax = new System.Windows.Forms.TextBox();
             this.textBox_RxMin = new System.Windows.Forms.TextBox();
             this.textBox_TxMax = new System.Windows.Forms.TextBox();
             this.textBox_TxMin = new System.Windows.Forms.TextBox();
             this.tabPage2 = new System.Windows.Forms.TabPage();
             this.tabControl_OMAPDataTypeB_Transmitter = new System.Windows.Forms.TabControl();
             this.tabPage4 = new System.Windows.Forms.TabPage();
             this.textBox_700MHz_TL = new System.Windows.Forms.TextBox();
             this.textBox_TxPower_TL = new System.Windows.Forms.TextBox();
             this.label9_700MHz_TL = new System.Windows.Forms.Label();
             this.label_TxPower_TL = new System.Windows.Forms.Label();
             this.groupBox_PC_TL = new System.Windows.Forms.GroupBox();
             this.label_PC20_TL = new System.Windows.Forms.Label();
             this.label_PC19_TL = new System.Windows.Forms.Label();
             this.label_PC18_TL = new System.Windows.Forms.Label();
             this.label_PC17_TL = new System.Windows.Forms.Label();
             this.label_PC16_TL = new System.Windows.Forms.Label();
             this.label_PC15_TL = new System.Windows.Forms.Label();
             this.label_PC14_TL = new System.Windows.Forms.Label();
             this.label_PC13_TL = new System.Windows.Forms.Label();
             this.label_PC12_TL = new System.Windows.Forms.Label();
             this.label_PC11_TL = new System.Windows.Forms.Label();
             this.label_PC10_TL = new System.Windows.Forms.Label();
             this.label_PC9_TL = new System.Windows.Forms.Label();
             this.label_PC8_TL = new System.Windows.Forms.Label();
             this.label_PC7_TL = new System.Windows.Forms.Label();
             this.label_PC6_TL = new System.Windows.Forms.Label();
             this.label_PC5_TL = new System.Windows.Forms.Label();
             this.label_PC4_TL = new System.Windows.Forms.Label();
             this.label_PC3_TL = new System.Windows.Forms.Label();
             this.label_PC2_TL = new System.Windows.Forms.Label();
             this.label_PC1_TL = new System.Windows.Forms.Label();
             this.textBox_PC20_TL = new System.Windows.Forms.TextBox();
             this.textBox_PC19_TL = new System.Windows.Forms.TextBox();
             this.textBox_PC18_TL = new System.Windows.Forms.TextBox();
             this.textBox_PC17_TL = new System.Windows.Forms.TextBox();
             this.textBox_PC16_TL = new System.Windows.Forms.TextBox();
             this.textBox_PC15_TL = new System.Windows.Forms.TextBox();
             this.textBox_PC14_TL = new System.Windows.Forms.TextBox();
             this.textBox_PC13_TL = new System.Windows.Forms.TextBox();
             this.textBox_PC12_TL = new System.Windows.Forms.TextBox();
             this.textBox_PC11_TL = new System.Windows.Forms.TextBox();
             this.textBox_PC10_TL = new System.Windows.Forms.TextBox();
             this.textBox_PC9_TL = new System.Windows.Forms.TextBox();
             this.textBox_PC8_TL = new System.Windows.Forms.TextBox();
             this.textBox_PC7_TL = new System.Windows.Forms.TextBox();
             this.textBox_PC6_TL = new System.Windows.Forms.TextBox();
             this.textBox_PC5_TL = new System.Windows.Forms.TextBox();
             this.textBox_PC4_TL = new System.Windows.Forms.TextBox();
             this.textBox_PC3_TL = new System.Windows.Forms.TextBox();
             this.textBox_PC2_TL = new System.Windows.Forms.TextBox();
             this.textBox_PC1_TL = new System.Windows.Forms.TextBox();
             this.groupBox_PS_TL = new System.Windows.Forms.GroupBox();
             this.label_PS20_TL = new System.Windows.Forms.Label();
             this.label_PS19_TL = new System.Windows.Forms.Label();
             this.label_PS18_TL = new System.Windows.Forms.Label();
             this.label_PS17_TL = new System.Windows.Forms.Label();
             this.label_PS16_TL = new System.Windows.Forms.Label();
             this.label_PS15_TL = new System.Windows.Forms.Label();
             this.label_PS14_TL = new System.Windows.Forms.Label();
             this.label_PS13_TL = new System.Windows.Forms.Label();
             this.label_PS12_TL = new System.Windows.Forms.Label();
             this.label_PS11_TL = new System.Windows.Forms.Label();
             this.label_PS10_TL = new System.Windows.Forms.Label();
             this.label_PS9_TL = new System.Windows.Forms.Label();
             this.label_PS8_TL = new System.Windows.Forms.Label();
             this.label_PS7_TL = new System.Windows.Forms.Label();
             this.label_PS6_TL = new System.Windows.Forms.Label();
             this.label_PS5_TL = new System.Windows.Forms.Label();
             this.label_PS4_TL = new System.Windows.Forms.Label();
             this.label_PS3_TL = new System.Windows.Forms.Label();
             this.label_PS2_TL = new System.Windows.Forms.Label();
             this.label_PS1_TL = new System.Windows.Forms.Label();
             this.textBox_PS20_TL = new System.Windows.Forms.TextBox();
             this.textBox_PS19_TL = new System.Windows.Forms.TextBox();
             this.textBox_PS18_TL = new System.Windows.Forms.TextBox();
             this.textBox_PS17_TL = new System.Windows.Forms.TextBox();
             this.textBox_PS16_TL = new System.Windows.Forms.TextBox();
             this.textBox_PS15_TL = new System.Windows.Forms.TextBox();
             this.textBox_PS14_TL = new System.Windows.Forms.TextBox();
             this.textBox_PS13_TL = new System.Windows.Forms.TextBox();
             this.textBox_PS12_TL = new System.Windows.Forms.TextBox();
             this.textBox_PS11_TL = new System.Windows.Forms.TextBox();
             this.textBox_PS10_TL = new System.Windows.Forms.TextBox();
             this.textBox_PS9_TL = new System.Windows.Forms.TextBox();
             this.textBox_PS8_TL = new System.Windows.Forms.TextBox();
             this.textBox_PS7_TL = new System.Windows.Forms.TextBox();
             this.textBox_PS6_TL = new System.Windows.Forms.TextBox();
             this.textBox_PS5_TL = new System.Windows.Forms.TextBox();
             this.textBox_PS4_TL = new System.Windows.Forms.TextBox();
             this.textBox_PS3_TL = new System.Windows.Forms.TextBox();
             this.textBox_PS2_TL = new System.Windows.Forms.TextBox();
             this.textBox_PS1_TL = new System.Windows.Forms.TextBox();
             this.tabPage5 = new System.Windows.Forms.TabPage();
             this.textBox_TxPower_TM = new System.Windows.Forms.TextBox();
             this.label1 = new System.Windows.Forms.Label();
             this.groupBox_PC_TM = new System.Windows.Forms.GroupBox();
             this.label_PC20_TM = new System.Windows.Forms.Label();
             this.label_PC19_TM = new System.Windows.Forms.Label();
             this.label_PC18_TM = new System.Windows.Forms.Label();
             this.label_PC17_TM = new System.Windows.Forms.Label();
             this.label_PC16_TM = new System.Windows.Forms.Label();
             this.label_PC15_TM = new System.Windows.Forms.Label();
             this.label_PC14_TM = new System.Windows.Forms.Label();
             this.label_PC13_TM = new System.Windows.Forms.Label();
             this.label_PC12_TM = new System.Windows.Forms.Label();
             this.label_PC11_TM = new System.Windows.Forms.Label();
             this.label_PC10_TM = new System.Windows.Forms.Label();
             this.label_PC9_TM = new System.Windows.Forms.Label();
             this.label_PC8_TM = new System.Windows.Forms.Label();
             this.label_PC7_TM = new System.Windows.Forms.Label();
             this.label_PC6_TM = new System.Windows.Forms.Label();
             this.label_PC5_TM = new System.Windows.Forms.Label();
             this.label_PC4_TM = new System.Windows.Forms.Label();
             this.label_PC3_TM = new System.Windows.Forms.Label();
             this.label_PC2_TM = new System.Windows.Forms.Label();
             this.label_PC1_TM = new System.Windows.Forms.Label();
             this.textBox_PC20_TM = new System.Windows.Forms.TextBox();
             this.textBox_PC19_TM = new System.Windows.Forms.TextBox();
             this.textBox_PC18_TM = new System.Windows.Forms.TextBox();
             this.textBox_PC17_TM = new System.Windows.Forms.TextBox();
             this.textBox_PC16_TM = new System.Windows.Forms.TextBox();
             this.textBox_PC15_TM = new System.Windows.Forms.TextBox();
             this.textBox_PC14_TM = new System.Windows.Forms.TextBox();
             this.textBox_PC13_TM = new System.Windows.Forms.TextBox();
             this.textBox_PC12_TM = new System.Windows.Forms.TextBox();
             this.textBox_PC11_TM = new System.Windows.Forms.TextBox();
             this.textBox_PC10_TM = new System.Windows.Forms.TextBox();
             this.textBox_PC9_TM = new System.Windows.Forms.TextBox();
             this.textBox_PC8_TM = new System.Windows.Forms.TextBox();
             this.textBox_PC7_TM = new System.Windows.Forms.TextBox();
             this.textBox_PC6_TM = new System.Windows.Forms.TextBox();
             this.textBox_PC5_TM = new System.Windows.Forms.TextBox();
             this.textBox_PC4_TM = new System.Windows.Forms.TextBox();
             this.textBox_PC3_TM = new System.Windows.Forms.TextBox();
             this.textBox_PC2_TM = new System.Windows.Forms.TextBox();
             this.textBox_PC1_TM = new System.Windows.Forms.TextBox();
             this.groupBox_PS_TM = new System.Windows.Forms.GroupBox();
             this.textBox_PS20_TM = new System.Windows.Forms.TextBox();
             this.label_PS20_TM = new System.Windows.Forms.Label();
             this.textBox_PS19_TM = new System.Windows.Forms.TextBox();
             this.label_PS19_TM = new System.Windows.Forms.Label();
             this.textBox_PS18_TM = new System.Windows.Forms.TextBox();
             this.label_PS18_TM = new System.Windows.Forms.Label();
             this.textBox_PS17_TM = new System.Windows.Forms.TextBox();
             this.label_PS17_TM = new System.Windows.Forms.Label();
             this.textBox_PS16_TM = new System.Windows.Forms.TextBox();
             this.label_PS16_TM = new System.Windows.Forms.Label();
             this.textBox_PS15_TM = new System.Windows.Forms.TextBox();
             this.label_PS15_TM = new System.Windows.Forms.Label();
             this.textBox_PS14_TM = new System.Windows.Forms.TextBox();
             this.label_PS14_TM = new System.Windows.Forms.Label();
             this.textBox_PS13_TM = new System.Windows.Forms.TextBox();
             this.label_PS13_TM = new System.Windows.Forms.Label();
             this.textBox_PS12_TM = new System.Windows.Forms.TextBox();
             this.label_PS12_TM = new System.Windows.Forms.Label();
             this.textBox_PS11_TM = new System.Windows.Forms.TextBox();
             this.label_PS11_TM = new System.Windows.Forms.Label();
             this.textBox_PS10_TM = new System.Windows.Forms.TextBox();
             this.label_PS10_TM = new System.Windows.Forms.Label();
             this.textBox_PS9_TM = new System.Windows.Forms.TextBox();
             this.label_PS9_TM = new System.Windows.Forms.Label();
             this.textBox_PS8_TM = new System.Windows.Forms.TextBox();
             this.label_PS8_TM = new System.Windows.Forms.Label();
             this.textBox_PS7_TM = new System.Windows.Forms.TextBox();
             this.label_PS7_TM = new System.Windows.Forms.Label();
             this.textBox_PS6_TM = new System.Windows.Forms.TextBox();
             this.label_PS6_TM = new System.Windows.Forms.Label();
             this.textBox_PS5_TM = new System.Windows.Forms.TextBox();
             this.label_PS5_TM = new System.Windows.Forms.Label();
             this.textBox_PS4_TM = new System.Windows.Forms.TextBox();
             this.label_PS4_TM = new System.Windows.Forms.Label();
             this.textBox_PS3_TM = new System.Windows.Forms.TextBox();
             this.label_PS3_TM = new System.Windows.Forms.Label();
             this.textBox_PS2_TM = new System.Windows.Forms.TextBox();
             this.label_PS2_TM = new System.Windows.Forms.Label();
             this.label_PS1_TM = new System.Windows.Forms.Label();
             this.textBox_PS1_TM = new System.Windows.Forms.TextBox();
             this.tabPage6 = new System.Windows.Forms.TabPage();
             this.textBox_TxPower_TH = new System.Windows.Forms.TextBox();
             this.label_TxPower_TH = new System.Windows.Forms.Label();
             this.groupBox_PC_TH = new System.Windows.Forms.GroupBox();
             this.label_PC20_TH = new System.Windows.Forms.Label();
             this.label_PC19_TH = new System.Windows.Forms.Label();
             this.label_PC18_TH = new System.Windows.Forms.Label();
             this.label_PC17_TH = new System.Windows.Forms.Label();
             this.label_PC16_TH = new System.Windows.Forms.Label();
             this.label_PC15_TH = new System.Windows.Forms.Label();
             this.label_PC14_TH = new System.Windows.Forms.Label();
             this.label_PC13_TH = new System.Windows.Forms.Label();
             this.label_PC12_TH = new System.Windows.Forms.Label();
             this.label_PC11_TH = new System.Windows.Forms.Label();
             this.label_PC10_TH = new System.Windows.Forms.Label();
             this.label_PC9_TH = new System.Windows.Forms.Label();
             this.label_PC8_TH = new System.Windows.Forms.Label();
             this.label_PC7_TH = new System.Windows.Forms.Label();
             this.label_PC6_TH = new System.Windows.Forms.Label();
             this.label_PC5_TH = new System.Windows.Forms.Label();
             this.label_PC4_TH = new System.Windows.Forms.Label();
             this.label_PC3_TH = new System.Windows.Forms.Label();
             this.label_PC2_TH = new System.Windows.Forms.Label();
             this.label_PC1_TH = new System.Windows.Forms.Label();
             this.textBox_PC20_TH = new System.Windows.Forms.TextBox();
             this.textBox_PC19_TH = new System.Windows.Forms.TextBox();
             this.textBox_PC18_TH = new System.Windows.Forms.TextBox();
             this.textBox_PC17_TH = new System.Windows.Forms.TextBox();
             this.textBox_PC16_TH = new System.Windows.Forms.TextBox();
             this.textBox_PC15_TH = new System.Windows.Forms.TextBox();
             this.textBox_PC14_TH = new System.Windows.Forms.TextBox();
             this.textBox_PC13_TH = new System.Windows.Forms.TextBox();
             this.textBox_PC12_TH = new System.Windows.Forms.TextBox();
             this.textBox_PC11_TH = new System.Windows.Forms.TextBox();
             this.textBox_PC10_TH = new System.Windows.Forms.TextBox();
             this.textBox_PC9_TH = new System.Windows.Forms.TextBox();
             this.textBox_PC8_TH = new System.Windows.Forms.TextBox();
             this.textBox_PC7_TH = new System.Windows.Forms.TextBox();
             this.textBox_PC6_TH = new System.Windows.Forms.TextBox();
             this.textBox_PC5_TH = new System.Windows.Forms.TextBox();
             this.textBox_PC4_TH = new System.Windows.Forms.TextBox();
             this.textBox_PC3_TH = new System.Windows.Forms.TextBox();
             this.textBox_PC2_TH = new System.Windows.Forms.TextBox();
             this.textBox_PC1_TH = new System.Windows.Forms.TextBox();
             this.groupBox_PS_TH = new System.Windows.Forms.GroupBox();
             this.label_PS20_TH = new System.Windows.Forms.Label();
             this.label_PS19_TH = new System.Windows.Forms.Label();
             this.label_PS18_TH = new System.Windows.Forms.Label();
             this.label_PS17_TH = new System.Windows.Forms.Label();
             this.label_PS16_TH = new System.Windows.Forms.Label();
             this.label_PS15_TH = new System.Windows.Forms.Label();
             this.label_PS14_TH = new System.Windows.Forms.Label();
             this.label_PS13_TH = new System.Windows.Forms.Label();
             this.label_PS12_TH = new System.Windows.Forms.Label();
             this.label_PS11_TH = new System.Windows.Forms.Label();
             this.label_PS10_TH = new System.Windows.Forms.Label();
             this.label_PS9_TH = new System.Windows.Forms.Label();
             this.label_PS8_TH = new System.Windows.Forms.Label();
             this.label_PS7_TH = new System.Windows.Forms.Label();
             this.label_PS6_TH = new System.Windows.Forms.Label();
             this.label_PS5_TH = new System.Windows.Forms.Label();
             this.label_PS4_TH = new System.Windows.Forms.Label();
             this.label_PS3_TH = new System.Windows.Forms.Label();
             this.label_PS2_TH = new System.Windows.Forms.Label();
             this.label_PS1_TH = new System.Windows.Forms.Label();
             this.textBox_PS20_TH = new System.Windows.Forms.TextBox();
             this.textBox_PS19_TH = new System.Windows.Forms.TextBox();
             this.textBox_PS18_TH = new System.Windows.Forms.TextBox();
             this.textBox_PS17_TH = new System.Windows.Forms.TextBox();
             this.textBox_PS16_TH = new System.Windows.Forms.TextBox();
             this.textBox_PS15_TH = new System.Windows.Forms.TextBox();
             this.textBox_PS14_TH = new System.Windows.Forms.TextBox();
             this.textBox_PS13_TH = new System.Windows.Forms.TextBox();
             this.textBox_PS12_TH = new System.Windows.Forms.TextBox();
             this.textBox_PS11_TH = new System.Windows.Forms.TextBox();
             this.textBox_PS10_TH = new System.Windows.Forms.TextBox();
             this.textBox_PS9_TH = new System.Windows.Forms.TextBox();
             this.textBox_PS8_TH = new System.Windows.Forms.TextBox();
             this.textBox_PS7_TH = new System.Windows.Forms.TextBox();
             this.textBox_PS6_TH = new System.Windows.Forms.TextBox();
             this.textBox_PS5_TH = new System.Windows.Forms.TextBox();
             this.textBox_PS4_TH = new System.Windows.Forms.TextBox();
             this.textBox_PS3_TH = new System.Windows.Forms.TextBox();
             this.textBox_PS2_TH = new System.Windows.Forms.TextBox();
             this.textBox_PS1_TH = new System.Windows.Forms.TextBox();
             this.tabPage7 = new System.Windows.Forms.TabPage();
             this.groupBox_TCG_DW = new System.Windows.Forms.GroupBox();
             this.label_TCGDevWB6 = new System.Windows.Forms.Label();
             this.label_TCGDevWB5 = new System.Windows.Forms.Label();
             this.label_TCGDevWB4 = new System.Windows.Forms.Label();
             this.label_TCGDevWB3 = new System.Windows.Forms.Label();
             this.label_TCGDevWB2 = new System.Windows.Forms.Label();
             this.label_TCGDevWB1 = new System.Windows.Forms.Label();
             this.textBox_TCG6_WB = new System.Windows.Forms.TextBox();
             this.textBox_TCG5_WB = new System.Windows.Forms.TextBox();
             this.textBox_TCG4_WB = new System.Windows.Forms.TextBox();
             this.textBox_TCG3_WB = new System.Windows.Forms.TextBox();
             this.textBox_TCG2_WB = new System.Windows.Forms.TextBox();
             this.textBox_TCG1_WB = new System.Windows.Forms.TextBox();
             this.textBox_C4FM_Scalar_DW = new System.Windows.Forms.TextBox();
             this.label_C4FM_Scalar_DW = new System.Windows.Forms.Label();
             this.textBox_DCG_Scalar_DW = new System.Windows.Forms.TextBox();
             this.label_DCG_Scalar_DW = new System.Windows.Forms.Label();
             this.textBox_Data_Scalar_DW = new System.Windows.Forms.TextBox();
             this.label_Data_Scalar_DW = new System.Windows.Forms.Label();
             this.groupBox_WAD = new System.Windows.Forms.GroupBox();
             this.label_PC20_DW = new System.Windows.Forms.Label();
             this.label_PC19_DW = new System.Windows.Forms.Label();
             this.label_PC18_DW = new System.Windows.Forms.Label();
             this.label_PC17_DW = new System.Windows.Forms.Label();
             this.label_PC16_DW = new System.Windows.Forms.Label();
             this.label_PC15_DW = new System.Windows.Forms.Label();
             this.label_PC14_DW = new System.Windows.Forms.Label();
             this.label_PC13_DW = new System.Windows.Forms.Label();
             this.label_PC12_DW = new System.Windows.Forms.Label();
             this.label_PC11_DW = new System.Windows.Forms.Label();
             this.label_PC10_DW = new System.Windows.Forms.Label();
             this.label_PC9_DW = new System.Windows.Forms.Label();
             this.label_PC8_DW = new System.Windows.Forms.Label();
             this.label_PC7_DW = new System.Windows.Forms.Label();
             this.label_PC6_DW = new System.Windows.Forms.Label();
             this.label_PC5_DW = new System.Windows.Forms.Label();
             this.label_PC4_DW = new System.Windows.Forms.Label();
             this.label_PC3_DW = new System.Windows.Forms.Label();
             this.label_PC2_DW = new System.Windows.Forms.Label();
             this.label_PC1_DW = new System.Windows.Forms.Label();
             this.textBox_PC20_DW = new System.Windows.Forms.TextBox();
             this.textBox_PC19_DW = new System.Windows.Forms.TextBox();
             this.textBox_PC18_DW = new System.Windows.Forms.TextBox();
             this.textBox_PC17_DW = new System.Windows.Forms.TextBox();
             this.textBox_PC16_DW = new System.Windows.Forms.TextBox();
             this.textBox_PC15_DW = new System.Windows.Forms.TextBox();
             this.textBox_PC14_DW = new System.Windows.Forms.TextBox();
             this.textBox_PC13_DW = new System.Windows.Forms.TextBox();
             this.textBox_PC12_DW = new System.Windows.Forms.TextBox();
             this.textBox_PC11_DW = new System.Windows.Forms.TextBox();
             this.textBox_PC10_DW = new System.Windows.Forms.TextBox();
             this.textBox_PC9_DW = new System.Windows.Forms.TextBox();
             this.textBox_PC8_DW = new System.Windows.Forms.TextBox();
             this.textBox_PC7_DW = new System.Windows.Forms.TextBox();
             this.textBox_PC6_DW = new System.Windows.Forms.TextBox();
             this.textBox_PC5_DW = new System.Windows.Forms.TextBox();
             this.textBox_PC4_DW = new System.Windows.Forms.TextBox();
             this.textBox_PC3_DW = new System.Windows.Forms.TextBox();
             this.textBox_PC2_DW = new System.Windows.Forms.TextBox();
             this.textBox_PC1_DW = new System.Windows.Forms.TextBox();
             this.tabPage8 = new System.Windows.Forms.TabPage();
             this.groupBox_TCG_DN = new System.Windows.Forms.GroupBox();
             this.label_TCGDevNB6 = new System.Windows.Forms.Label();
             this.label_TCGDevNB5 = new System.Windows.Forms.Label();
             this.label_TCGDevNB4 = new System.Windows.Forms.Label();
             this.label_TCGDevNB3 = new System.Windows.Forms.Label();
             this.label_TCGDevNB2 = new System.Windows.Forms.Label();
             this.label_TCGDevNB1 = new System.Windows.Forms.Label();
             this.textBox_TCG6_NB = new System.Windows.Forms.TextBox();
             this.textBox_TCG5_NB = new System.Windows.Forms.TextBox();
             this.textBox_TCG4_NB = new System.Windows.Forms.TextBox();
             this.textBox_TCG3_NB = new System.Windows.Forms.TextBox();
             this.textBox_TCG2_NB = new System.Windows.Forms.TextBox();
             this.textBox_TCG1_NB = new System.Windows.Forms.TextBox();
             this.textBox_Scalar_9600_DN = new System.Windows.Forms.TextBox();
             this.label_Scalar_9600_DN = new System.Windows.Forms.Label();
             this.textBox_Scalar_4800_DN = new System.Windows.Forms.TextBox();
             this.label_Scalar_4800_DN = new System.Windows.Forms.Label();
             this.groupBox_NAD = new System.Windows.Forms.GroupBox();
             this.label_PC20_DN = new System.Windows.Forms.Label();
             this.label_PC19_DN = new System.Windows.Forms.Label();
             this.label_PC18_DN = new System.Windows.Forms.Label();
             this.label_PC17_DN = new System.Windows.Forms.Label();
             this.label_PC16_DN = new System.Windows.Forms.Label();
             this.label_PC15_DN = new System.Windows.Forms.Label();
             this.label_PC14_DN = new System.Windows.Forms.Label();
             this.label_PC13_DN = new System.Windows.Forms.Label();
             this.label_PC12_DN = new System.Windows.Forms.Label();
             this.label_PC11_DN = new System.Windows.Forms.Label();
             this.label_PC10_DN = new System.Windows.Forms.Label();
             this.label_PC9_DN = new System.Windows.Forms.Label();
             this.label_PC8_DN = new System.Windows.Forms.Label();
             this.label_PC7_DN = new System.Windows.Forms.Label();
             this.label_PC6_DN = new System.Windows.Forms.Label();
             this.label_PC5_DN = new System.Windows.Forms.Label();
             this.label_PC4_DN = new System.Windows.Forms.Label();
             this.label_PC3_DN = new System.Windows.Forms.Label();
             this.label_PC2_DN = new System.Windows.Forms.Label();
             this.label_PC1_DN = new System.Windows.Forms.Label();
             this.textBox_PC20_DN = new System.Windows.Forms.TextBox();
             this.textBox_PC19_DN = new System.Windows.Forms.TextBox();
             this.textBox_PC18_DN = new System.Windows.Forms.TextBox();
             this.textBox_PC17_DN = new System.Windows.Forms.TextBox();
             this.textBox_PC16_DN = new System.Windows.Forms.TextBox();
             this.textBox_PC15_DN = new System.Windows.Forms.TextBox();
             this.textBox_PC14_DN = new System.Windows.Forms.TextBox();
             this.textBox_PC13_DN = new System.Windows.Forms.TextBox();
             this.textBox_PC12_DN = new System.Windows.Forms.TextBox();
             this.textBox_PC11_DN = new System.Windows.Forms.TextBox();
             this.textBox_PC10_DN = new System.Windows.Forms.TextBox();
             this.textBox_PC9_DN = new System.Windows.Forms.TextBox();
             this.textBox_PC8_DN = new System.Windows.Forms.TextBox();
             this.textBox_PC7_DN = new System.Windows.Forms.TextBox();
             this.textBox_PC6_DN = new System.Windows.Forms.TextBox();
             this.textBox_PC5_DN = new System.Windows.Forms.TextBox();
             this.textBox_PC4_DN = new System.Windows.Forms.TextBox();
             this.textBox_PC3_DN = new System.Windows.Forms.TextBox();
             this.textBox_PC2_DN = new System.Windows.Forms.TextBox();
             this.textBox_PC1_DN = new System.Windows.Forms.TextBox();
             this.tabPage9 = new System.Windows.Forms.TabPage();
             this.groupBox_IQ = new System.Windows.Forms.GroupBox();
             this.label_4_IQ = new System.Windows.Forms.Label();
             this.label_3_IQ = new System.Windows.Forms.Label();
             this.label_2_IQ = new System.Windows.Forms.Label();
             this.label_1_IQ = new System.Windows.Forms.Label();
             this.label_Vector_Q = new System.Windows.Forms.Label();
             this.label_Vector_I = new System.Windows.Forms.Label();
             this.label_Amplitude_Q = new System.Windows.Forms.Label();
             this.label_Amplitude_I = new System.Windows.Forms.Label();
             this.label_DCOffset_Q = new System.Windows.Forms.Label();
             this.label_DCOffset_I = new System.Windows.Forms.Label();
             this.textBox_Vector_Q4 = new System.Windows.Forms.TextBox();
             this.textBox_Vector_I4 = new System.Windows.Forms.TextBox();
             this.textBox_Amplitude_Q4 = new System.Windows.Forms.TextBox();
             this.textBox_Amplitude_I4 = new System.Windows.Forms.TextBox();
             this.textBox_DCOffset_Q4 = new System.Windows.Forms.TextBox();
             this.textBox_DCOffset_I4 = new System.Windows.Forms.TextBox();
             this.textBox_Vector_Q3 = new System.Windows.Forms.TextBox();
             this.textBox_Vector_I3 = new System.Windows.Forms.TextBox();
             this.textBox_Amplitude_Q3 = new System.Windows.Forms.TextBox();
             this.textBox_Amplitude_I3 = new System.Windows.Forms.TextBox();
             this.textBox_DCOffset_Q3 = new System.Windows.Forms.TextBox();
             this.textBox_DCOffset_I3 = new System.Windows.Forms.TextBox();
             this.textBox_Vector_Q2 = new System.Windows.Forms.TextBox();
             this.textBox_Vector_I2 = new System.Windows.Forms.TextBox();
             this.textBox_Amplitude_Q2 = new System.Windows.Forms.TextBox();
             this.textBox_Amplitude_I2 = new System.Windows.Forms.TextBox();
             this.textBox_DCOffset_Q2 = new System.Windows.Forms.TextBox();
             this.textBox_DCOffset_I2 = new System.Windows.Forms.TextBox();
             this.textBox_Vector_Q1 = new System.Windows.Forms.TextBox();
             this.textBox_Vector_I1 = new System.Windows.Forms.TextBox();
             this.textBox_Amplitude_Q1 = new System.Windows.Forms.TextBox();
             this.textBox_Amplitude_I1 = new System.Windows.Forms.TextBox();
             this.textBox_DCOffset_Q1 = new System.Windows.Forms.TextBox();
             this.textBox_DCOffset_I1 = new System.Windows.Forms.TextBox();
             this.tabPage3 = new System.Windows.Forms.TabPage();
             this.groupBox_RSSI = new System.Windows.Forms.GroupBox();
             this.textBox_WeakSS_RSSI = new System.Windows.Forms.TextBox();
             this.textBox_MediumSS_RSSI = new System.Windows.Forms.TextBox();
             this.textBox_StrongSS_RSSI = new System.Windows.Forms.TextBox();
             this.label_SignalStrength_RSSI = new System.Windows.Forms.Label();
             this.label_Weak_RSSI = new System.Windows.Forms.Label();
             this.label_Medium_RSSI = new System.Windows.Forms.Label();
             this.label_Strong_RSSI = new System.Windows.Forms.Label();
             this.label_5_RSSI = new System.Windows.Forms.Label();
             this.label_4_RSSI = new System.Windows.Forms.Label();
             this.label_3_RSSI = new System.Windows.Forms.Label();
             this.label_2_RSSI = new System.Windows.Forms.Label();
             this.label_1_RSSI = new System.Windows.Forms.Label();
             this.textBox_Weak5_RSSI = new System.Windows.Forms.TextBox();
             this.textBox_Weak4_RSSI = new System.Windows.Forms.TextBox();
             this.textBox_Weak3_RSSI = new System.Windows.Forms.TextBox();
             this.textBox_Weak2_RSSI = new System.Windows.Forms.TextBox();
             this.textBox_Weak1_RSSI = new System.Windows.Forms.TextBox();
             this.textBox_Medium5_RSSI = new System.Windows.Forms.TextBox();
             this.textBox_Medium4_RSSI = new System.Windows.Forms.TextBox();
             this.textBox_Medium3_RSSI = new System.Windows.Forms.TextBox();
             this.textBox_Medium2_RSSI = new System.Windows.Forms.TextBox();
             this.textBox_Medium1_RSSI = new System.Windows.Forms.TextBox();
             this.textBox_Strong5_RSSI = new System.Windows.Forms.TextBox();
             this.textBox_Strong4_RSSI = new System.Windows.Forms.TextBox();
             this.textBox_Strong3_RSSI = new System.Windows.Forms.TextBox();
             this.textBox_Strong2_RSSI = new System.Windows.Forms.TextBox();
             this.textBox_Strong1_RSSI = new System.Windows.Forms.TextBox();
             this.groupBox_SC = new System.Windows.Forms.GroupBox();
             this.label_XNB_SC = new System.Windows.Forms.Label();
             this.label_Narrowband_C4FM = new System.Windows.Forms.Label();
             this.label_Narrowband_SC = new System.Windows.Forms.Label();
             this.label_Wideband_SC = new System.Windows.Forms.Label();
             this.label_5_SC = new System.Windows.Forms.Label();
             this.label_4_SC = new System.Windows.Forms.Label();
             this.label_3_SC = new System.Windows.Forms.Label();
             this.label_2_SC = new System.Windows.Forms.Label();
             this.label_1_SC = new System.Windows.Forms.Label();
             this.textBox_XNB5_SC = new System.Windows.Forms.TextBox();
             this.textBox_XNB4_SC = new System.Windows.Forms.TextBox();
             this.textBox_XNB3_SC = new System.Windows.Forms.TextBox();
             this.textBox_XNB2_SC = new System.Windows.Forms.TextBox();
             this.textBox_XNB1_SC = new System.Windows.Forms.TextBox();
             this.textBox_C4FM5_SC = new System.Windows.Forms.TextBox();
             this.textBox_C4FM4_SC = new System.Windows.Forms.TextBox();
             this.textBox_C4FM3_SC = new System.Windows.Forms.TextBox();
             this.textBox_C4FM2_SC = new System.Windows.Forms.TextBox();
             this.textBox_C4FM1_SC = new System.Windows.Forms.TextBox();
             this.textBox_Narrowband5_SC = new System.Windows.Forms.TextBox();
             this.textBox_Narrowband4_SC = new System.Windows.Forms.TextBox();
             this.textBox_Narrowband3_SC = new System.Windows.Forms.TextBox();
             this.textBox_Narrowband2_SC = new System.Windows.Forms.TextBox();
             this.textBox_Narrowband1_SC = new System.Windows.Forms.TextBox();
             this.textBox_Wideband5_SC = new System.Windows.Forms.TextBox();
             this.textBox_Wideband4_SC = new System.Windows.Forms.TextBox();
             this.textBox_Wideband3_SC = new System.Windows.Forms.TextBox();
             this.textBox_Wideband2_SC = new System.Windows.Forms.TextBox();
             this.textBox_Wideband1_SC = new System.Windows.Forms.TextBox();
             this.groupBox_SO = new System.Windows.Forms.GroupBox();
             this.label_XNB_SO = new System.Windows.Forms.Label();
             this.label_C4FM_SO = new System.Windows.Forms.Label();
             this.label_Narrowband_SO = new System.Windows.Forms.Label();
             this.label_Wideband_SO = new System.Windows.Forms.Label();
             this.label_5_SO = new System.Windows.Forms.Label();
             this.label_4_SO = new System.Windows.Forms.Label();
             this.label_3_SO = new System.Windows.Forms.Label();
             this.label_2_SO = new System.Windows.Forms.Label();
             this.label_1_SO = new System.Windows.Forms.Label();
             this.textBox_XNB5_SO = new System.Windows.Forms.TextBox();
             this.textBox_XNB4_SO = new System.Windows.Forms.TextBox();
             this.textBox_XNB3_SO = new System.Windows.Forms.TextBox();
             this.textBox_XNB2_SO = new System.Windows.Forms.TextBox();
             this.textBox_XNB1_SO = new System.Windows.Forms.TextBox();
             this.textBox_C4FM5_SO = new System.Windows.Forms.TextBox();
             this.textBox_C4FM4_SO = new System.Windows.Forms.TextBox();
             this.textBox_C4FM3_SO = new System.Windows.Forms.TextBox();
             this.textBox_C4FM2_SO = new System.Windows.Forms.TextBox();
             this.textBox_C4FM1_SO = new System.Windows.Forms.TextBox();
             this.textBox_Narrowband5_SO = new System.Windows.Forms.TextBox();
             this.textBox_Narrowband4_SO = new System.Windows.Forms.TextBox();
             this.textBox_Narrowband3_SO = new System.Windows.Forms.TextBox();
             this.textBox_Narrowband2_SO = new System.Windows.Forms.TextBox();
             this.textBox_Narrowband1_SO = new System.Windows.Forms.TextBox();
             this.textBox_Wideband5_SO = new System.Windows.Forms.TextBox();
             this.textBox_Wideband4_SO = new System.Windows.Forms.TextBox();
             this.textBox_Wideband3_SO = new System.Windows.Forms.TextBox();
             this.textBox_Wideband2_SO = new System.Windows.Forms.TextBox();
             this.textBox_Wideband1_SO = new System.Windows.Forms.TextBox();
             this.button_OK = new System.Windows.Forms.Button();
             this.button_Cancel = new System.Windows.Forms.Button();
             this.tabControl_OMAPDataTypeB.SuspendLayout();
             this.tabPage1.SuspendLayout();
             this.groupBox_Regulatory.SuspendLayout();
             this.groupBox_BatteryVoltage.SuspendLayout();
             this.groupBox_Frequency.SuspendLayout();
             this.tabPage2.SuspendLayout();
             this.tabControl_OMAPDataTypeB_Transmitter.SuspendLayout();
             this.tabPage4.SuspendLayout();
             this.groupBox_PC_TL.SuspendLayout();
             this.groupBox_PS_TL.SuspendLayout();
             this.tabPage5.SuspendLayout();
             this.groupBox_PC_TM.SuspendLayout();
             this.groupBox_PS_TM.SuspendLayout();
             this.tabPage6.SuspendLayout();
             this.groupBox_PC_TH.SuspendLayout();
             this.groupBox_PS_TH.SuspendLayout();
             this.tabPage7.SuspendLayout();
             this.groupBox_TCG_DW.SuspendLayout();
             this.groupBox_WAD.SuspendLayout();
             this.tabPage8.SuspendLayout();
             this.groupBox_TCG_DN.SuspendLayout();
             this.groupBox_NAD.SuspendLayout();
             this.tabPage9.SuspendLayout();
             this.groupBox_IQ.SuspendLayout();
             this.tabPage3.SuspendLayout();
             this.groupBox_RSSI.SuspendLayout();
             this.groupBox_SC.SuspendLayout();
             this.groupBox_SO.SuspendLayout();
             this.SuspendLayout();
             // 
             // tabControl_OMAPDataTypeB
             // 
             this.tabControl_OMAPDataTypeB.Controls.Add(this.tabPage1);
             this.tabControl_OMAPDataTypeB.Controls.Add(this.tabPage2);
             this.tabControl_OMAPDataTypeB.Controls.Add(this.tabPage3);
             this.tabControl_OMAPDataTypeB.Location = new System.Drawing.Point(25, 24);
             this.tabControl_OMAPDataTypeB.Name = "tabControl_OMAPDataTypeB";
             this.tabControl_OMAPDataTypeB.SelectedIndex = 0;
             this.tabControl_OMAPDataTypeB.Size = new System.Drawing.Size(886, 433);
             this.tabControl_OMAPDataTypeB.TabIndex = 0;
             this.tabControl_OMAPDataTypeB.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControl_OMAPDataTypeB_Selecting);
             this.tabControl_OMAPDataTypeB.Validating += new System.ComponentModel.CancelEventHandler(this.tabControl_OMAPDataTypeB_Validating);
             // 
             // tabPage1
             // 
             this.tabPage1.Controls.Add(this.textBox_TR_Switch_Attenuation);
             this.tabPage1.Controls.Add(this.label_TR_Switch_Attenuation);
             this.tabPage1.Controls.Add(this.textBox_LS_AFC_Offset);
             this.tabPage1.Controls.Add(this.label_LS_AFC_Offset);
             this.tabPage1.Controls.Add(this.label_AFC);
             this.tabPage1.Controls.Add(this.textBox_AFC);
             this.tabPage1.Controls.Add(this.groupBox_Regulatory);
             this.tabPage1.Controls.Add(this.groupBox_BatteryVoltage);
             this.tabPage1.Controls.Add(this.groupBox_Frequency);
             this.tabPage1.Location = new System.Drawing.Point(4, 22);
             this.tabPage1.Name = "tabPage1";
             this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
             this.tabPage1.Size = new System.Drawing.Size(878, 407);
             this.tabPage1.TabIndex = 0;
             this.tabPage1.Text = "General";
             this.tabPage1.UseVisualStyleBackColor = true;
             // 
             // textBox_TR_Switch_Attenuation
             // 
             this.textBox_TR_Switch_Attenuation.Location = new System.Drawing.Point(578, 140);
             this.textBox_TR_Switch_Attenuation.MaxLength = 3;
             this.textBox_TR_Switch_Attenuation.Name = "textBox_TR_Switch_Attenuation";
             this.textBox_TR_Switch_Attenuation.Size = new System.Drawing.Size(100, 20);
             this.textBox_TR_Switch_Attenuation.TabIndex = 7;
             // 
             // label_TR_Switch_Attenuation
             // 
             this.label_TR_Switch_Attenuation.AutoSize = true;
             this.label_TR_Switch_Attenuation.Location = new System.Drawing.Point(443, 143);
             this.label_TR_Switch_Attenuation.Name = "label_TR_Switch_Attenuation";
             this.label_TR_Switch_Attenuation.Size = new System.Drawing.Size(119, 13);
             this.label_TR_Switch_Attenuation.TabIndex = 6;
             this.label_TR_Switch_Attenuation.Text = "T/R Switch Attenuation";
             // 
             // textBox_LS_AFC_Offset
             // 
             this.textBox_LS_AFC_Offset.Location = new System.Drawing.Point(578, 90);
             this.textBox_LS_AFC_Offset.MaxLength = 5;
             this.textBox_LS_AFC_Offset.Name = "textBox_LS_AFC_Offset";
             this.textBox_LS_AFC_Offset.Size = new System.Drawing.Size(100, 20);
             this.textBox_LS_AFC_Offset.TabIndex = 5;
             // 
             // label_LS_AFC_Offset
             // 
             this.label_LS_AFC_Offset.AutoSize = true;
             this.label_LS_AFC_Offset.Location = new System.Drawing.Point(424, 93);
             this.label_LS_AFC_Offset.Name = "label_LS_AFC_Offset";
             this.label_LS_AFC_Offset.Size = new System.Drawing.Size(138, 13);
             this.label_LS_AFC_Offset.TabIndex = 4;
             this.label_LS_AFC_Offset.Text = "Linear Simulcast AFC Offset";
             // 
             // label_AFC
             // 
             this.label_AFC.AutoSize = true;
             this.label_AFC.Location = new System.Drawing.Point(535, 43);
             this.label_AFC.Name = "label_AFC";
             this.label_AFC.Size = new System.Drawing.Size(27, 13);
             this.label_AFC.TabIndex = 2;
             this.label_AFC.Text = "AFC";
             // 
             // textBox_AFC
             // 
             this.textBox_AFC.Location = new System.Drawing.Point(578, 40);
             this.textBox_AFC.MaxLength = 5;
             this.textBox_AFC.Name = "textBox_AFC";
             this.textBox_AFC.Size = new System.Drawing.Size(100, 20);
             this.textBox_AFC.TabIndex = 3;
             // 
             // groupBox_Regulatory
             // 
             this.groupBox_Regulatory.Controls.Add(this.radioButton_ETSI);
             this.groupBox_Regulatory.Controls.Add(this.radioButton_FCC);
             this.groupBox_Regulatory.Location = new System.Drawing.Point(446, 210);
             this.groupBox_Regulatory.Name = "groupBox_Regulatory";
             this.groupBox_Regulatory.Size = new System.Drawing.Size(236, 67);
             this.groupBox_Regulatory.TabIndex = 8;
             this.groupBox_Regulatory.TabStop = false;
             this.groupBox_Regulatory.Text = "Regulatory";
             // 
             // radioButton_ETSI
             // 
             this.radioButton_ETSI.AutoSize = true;
             this.radioButton_ETSI.Location = new System.Drawing.Point(138, 31);
             this.radioButton_ETSI.Name = "radioButton_ETSI";
             this.radioButton_ETSI.Size = new System.Drawing.Size(49, 17);
             this.radioButton_ETSI.TabIndex = 1;
             this.radioButton_ETSI.TabStop = true;
             this.radioButton_ETSI.Text = "ETSI";
             this.radioButton_ETSI.UseVisualStyleBackColor = true;
             // 
             // radioButton_FCC
             // 
             this.radioButton_FCC.AutoSize = true;
             this.radioButton_FCC.Location = new System.Drawing.Point(36, 31);
             this.radioButton_FCC.Name = "radioButton_FCC";
             this.radioButton_FCC.Size = new System.Drawing.Size(45, 17);
             this.radioButton_FCC.TabIndex = 0;
             this.radioButton_FCC.TabStop = true;
             this.radioButton_FCC.Text = "FCC";
             this.radioButton_FCC.UseVisualStyleBackColor = true;
             // 
             // groupBox_BatteryVoltage
             // 
             this.groupBox_BatteryVoltage.Controls.Add(this.label_BV2);
             this.groupBox_BatteryVoltage.Controls.Add(this.label_BV1);
             this.groupBox_BatteryVoltage.Controls.Add(this.textBox_BV2);
             this.groupBox_BatteryVoltage.Controls.Add(this.textBox_BV1);
             this.groupBox_BatteryVoltage.Location = new System.Drawing.Point(21, 186);
             this.groupBox_BatteryVoltage.Name = "groupBox_BatteryVoltage";
             this.groupBox_BatteryVoltage.Size = new System.Drawing.Size(248, 113);
             this.groupBox_BatteryVoltage.TabIndex = 1;
             this.groupBox_BatteryVoltage.TabStop = false;
             this.groupBox_BatteryVoltage.Text = "Battery Voltage";
             // 
             // label_BV2
             // 
             this.label_BV2.AutoSize = true;
             this.label_BV2.Location = new System.Drawing.Point(42, 78);
             this.label_BV2.Name = "label_BV2";
             this.label_BV2.Size = new System.Drawing.Size(32, 13);
             this.label_BV2.TabIndex = 2;
             this.label_BV2.Text = "7.5 V";
             // 
             // label_BV1
             // 
             this.label_BV1.AutoSize = true;
             this.label_BV1.Location = new System.Drawing.Point(42, 36);
             this.label_BV1.Name = "label_BV1";
             this.label_BV1.Size = new System.Drawing.Size(32, 13);
             this.label_BV1.TabIndex = 0;
             this.label_BV1.Text = "6.0 V";
             // 
             // textBox_BV2
             // 
             this.textBox_BV2.Location = new System.Drawing.Point(88, 74);
             this.textBox_BV2.MaxLength = 5;
             this.textBox_BV2.Name = "textBox_BV2";
             this.textBox_BV2.Size = new System.Drawing.Size(119, 20);
             this.textBox_BV2.TabIndex = 3;
             // 
             // textBox_BV1
             // 
             this.textBox_BV1.Location = new System.Drawing.Point(88, 32);
             this.textBox_BV1.MaxLength = 5;
             this.textBox_BV1.Name = "textBox_BV1";
             this.textBox_BV1.Size = new System.Drawing.Size(119, 20);
             this.textBox_BV1.TabIndex = 1;
             // 
             // groupBox_Frequency
             // 
             this.groupBox_Frequency.Controls.Add(this.label_Frequency4);
             this.groupBox_Frequency.Controls.Add(this.label_Frequency3);
             this.groupBox_Frequency.Controls.Add(this.label_Frequency2);
             this.groupBox_Frequency.Controls.Add(this.label_Frequency1);
             this.groupBox_Frequency.Controls.Add(this.textBox_RxMax);
             this.groupBox_Frequency.Controls.Add(this.textBox_RxMin);
             this.groupBox_Frequency.Controls.Add(this.textBox_TxMax);
             this.groupBox_Frequency.Controls.Add(this.textBox_TxMin);
             this.groupBox_Frequency.Location = new System.Drawing.Point(21, 27);
             this.groupBox_Frequency.Name = "groupBox_Frequency";
             this.groupBox_Frequency.Size = new System.Drawing.Size(369, 132);
             this.groupBox_Frequency.TabIndex = 0;
             this.groupBox_Frequency.TabStop = false;
             this.groupBox_Frequency.Text = "Frequency";
             // 
             // label_Frequency4
             // 
             this.label_Frequency4.AutoSize = true;
             this.label_Frequency4.Location = new System.Drawing.Point(36, 90);
             this.label_Frequency4.Name = "label_Frequency4";
             this.label_Frequency4.Size = new System.Drawing.Size(20, 13);
             this.label_Frequency4.TabIndex = 5;
             this.label_Frequency4.Text = "Rx";
             // 
             // label_Frequency3
             // 
             this.label_Frequency3.AutoSize = true;
             this.label_Frequency3.Location = new System.Drawing.Point(36, 47);
             this.label_Frequency3.Name = "label_Frequency3";
             this.label_Frequency3.Size = new System.Drawing.Size(19, 13);
             this.label_Frequency3.TabIndex = 2;
             this.label_Frequency3.Text = "Tx";
             // 
             // label_Frequency2
             // 
             this.label_Frequency2.AutoSize = true;
             this.label_Frequency2.Location = new System.Drawing.Point(275, 25);
             this.label_Frequency2.Name = "label_Frequency2";
             this.label_Frequency2.Size = new System.Drawing.Size(27, 13);
             this.label_Frequency2.TabIndex = 1;
             this.label_Frequency2.Text = "Max";
             // 
             // label_Frequency1
             // 
             this.label_Frequency1.AutoSize = true;
             this.label_Frequency1.Location = new System.Drawing.Point(114, 25);
             this.label_Frequency1.Name = "label_Frequency1";
             this.label_Frequency1.Size = new System.Drawing.Size(24, 13);
             this.label_Frequency1.TabIndex = 0;
             this.label_Frequency1.Text = "Min";
             // 
             // textBox_RxMax
             // 
             this.textBox_RxMax.Enabled = false;
             this.textBox_RxMax.Location = new System.Drawing.Point(234, 87);
             this.textBox_RxMax.MaxLength = 10;
             this.textBox_RxMax.Name = "textBox_RxMax";
             this.textBox_RxMax.Size = new System.Drawing.Size(110, 20);
             this.textBox_RxMax.TabIndex = 7;
             // 
             // textBox_RxMin
             // 
             this.textBox_RxMin.Enabled = false;
             this.textBox_RxMin.Location = new System.Drawing.Point(75, 87);
             this.textBox_RxMin.MaxLength = 10;
             this.textBox_RxMin.Name = "textBox_RxMin";
             this.textBox_RxMin.Size = new System.Drawing.Size(110, 20);
             this.textBox_RxMin.TabIndex = 6;
             // 
             // textBox_TxMax
             // 
             this.textBox_TxMax.Enabled = false;
             this.textBox_TxMax.Location = new System.Drawing.Point(234, 42);
             this.textBox_TxMax.MaxLength = 10;
             this.textBox_TxMax.Name = "textBox_TxMax";
             this.textBox_TxMax.Size = new System.Drawing.Size(110, 20);
             this.textBox_TxMax.TabIndex = 4;
             // 
             // textBox_TxMin
             // 
             this.textBox_TxMin.Enabled = false;
             this.textBox_TxMin.Location = new System.Drawing.Point(75, 44);
             this.textBox_TxMin.MaxLength = 10;
             this.textBox_TxMin.Name = "textBox_TxMin";
             this.textBox_TxMin.Size = new System.Drawing.Size(110, 20);
             this.textBox_TxMin.TabIndex = 3;
             // 
             // tabPage2
             // 
             this.tabPage2.Controls.Add(this.tabControl_OMAPDataTypeB_Transmitter);
             this.tabPage2.Location = new System.Drawing.Point(4, 22);
             this.tabPage2.Name = "tabPage2";
             this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
             this.tabPage2.Size = new System.Drawing.Size(878, 407);
             this.tabPage2.TabIndex = 1;
             this.tabPage2.Text = "Transmitter";
             this.tabPage2.UseVisualStyleBackColor = true;
             // 
             // tabControl_OMAPDataTypeB_Transmitter
             // 
             this.tabControl_OMAPDataTypeB_Transmitter.Controls.Add(this.tabPage4);
             this.tabControl_OMAPDataTypeB_Transmitter.Controls.Add(this.tabPage5);
             this.tabControl_OMAPDataTypeB_Transmitter.Controls.Add(this.tabPage6);
             this.tabControl_OMAPDataTypeB_Transmitter.Controls.Add(this.tabPage7);
             this.tabControl_OMAPDataTypeB_Transmitter.Controls.Add(this.tabPage8);
             this.tabControl_OMAPDataTypeB_Transmitter.Controls.Add(this.tabPage9);
             this.tabControl_OMAPDataTypeB_Transmitter.Location = new System.Drawing.Point(30, 19);
             this.tabControl_OMAPDataTypeB_Transmitter.Name = "tabControl_OMAPDataTypeB_Transmitter";
             this.tabControl_OMAPDataTypeB_Transmitter.SelectedIndex = 0;
             this.tabControl_OMAPDataTypeB_Transmitter.Size = new System.Drawing.Size(822, 367);
             this.tabControl_OMAPDataTypeB_Transmitter.TabIndex = 0;
             this.tabControl_OMAPDataTypeB_Transmitter.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControl_OMAPDataTypeBTransmitter_Selecting);
             // 
             // tabPage4
             // 
             this.tabPage4.Controls.Add(this.textBox_700MHz_TL);
             this.tabPage4.Controls.Add(this.textBox_TxPower_TL);
             this.tabPage4.Controls.Add(this.label9_700MHz_TL);
             this.tabPage4.Controls.Add(this.label_TxPower_TL);
             this.tabPage4.Controls.Add(this.groupBox_PC_TL);
             this.tabPage4.Controls.Add(this.groupBox_PS_TL);
             this.tabPage4.Location = new System.Drawing.Point(4, 22);
             this.tabPage4.Name = "tabPage4";
             this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
             this.tabPage4.Size = new System.Drawing.Size(814, 341);
             this.tabPage4.TabIndex = 0;
             this.tabPage4.Text = "Tx Power Low";
             this.tabPage4.UseVisualStyleBackColor = true;
             // 
             // textBox_700MHz_TL
             // 
             this.textBox_700MHz_TL.Location = new System.Drawing.Point(505, 37);
             this.textBox_700MHz_TL.MaxLength = 5;
             this.textBox_700MHz_TL.Name = "textBox_700MHz_TL";
             this.textBox_700MHz_TL.Size = new System.Drawing.Size(110, 20);
             this.textBox_700MHz_TL.TabIndex = 3;
             // 
             // textBox_TxPower_TL
             // 
             this.textBox_TxPower_TL.Location = new System.Drawing.Point(150, 37);
             this.textBox_TxPower_TL.MaxLength = 5;
             this.textBox_TxPower_TL.Name = "textBox_TxPower_TL";
             this.textBox_TxPower_TL.Size = new System.Drawing.Size(110, 20);
             this.textBox_TxPower_TL.TabIndex = 1;
             // 
             // label9_700MHz_TL
             // 
             this.label9_700MHz_TL.AutoSize = true;
             this.label9_700MHz_TL.Location = new System.Drawing.Point(449, 40);
             this.label9_700MHz_TL.Name = "label9_700MHz_TL";
             this.label9_700MHz_TL.Size = new System.Drawing.Size(50, 13);
             this.label9_700MHz_TL.TabIndex = 2;
             this.label9_700MHz_TL.Text = "700 MHz";
             // 
             // label_TxPower_TL
             // 
             this.label_TxPower_TL.AutoSize = true;
             this.label_TxPower_TL.Location = new System.Drawing.Point(92, 40);
             this.label_TxPower_TL.Name = "label_TxPower_TL";
             this.label_TxPower_TL.Size = new System.Drawing.Size(52, 13);
             this.label_TxPower_TL.TabIndex = 0;
             this.label_TxPower_TL.Text = "Tx Power";
             // 
             // groupBox_PC_TL
             // 
             this.groupBox_PC_TL.Controls.Add(this.label_PC20_TL);
             this.groupBox_PC_TL.Controls.Add(this.label_PC19_TL);
             this.groupBox_PC_TL.Controls.Add(this.label_PC18_TL);
             this.groupBox_PC_TL.Controls.Add(this.label_PC17_TL);
             this.groupBox_PC_TL.Controls.Add(this.label_PC16_TL);
             this.groupBox_PC_TL.Controls.Add(this.label_PC15_TL);
             this.groupBox_PC_TL.Controls.Add(this.label_PC14_TL);
             this.groupBox_PC_TL.Controls.Add(this.label_PC13_TL);
             this.groupBox_PC_TL.Controls.Add(this.label_PC12_TL);
             this.groupBox_PC_TL.Controls.Add(this.label_PC11_TL);
             this.groupBox_PC_TL.Controls.Add(this.label_PC10_TL);
             this.groupBox_PC_TL.Controls.Add(this.label_PC9_TL);
             this.groupBox_PC_TL.Controls.Add(this.label_PC8_TL);
             this.groupBox_PC_TL.Controls.Add(this.label_PC7_TL);
             this.groupBox_PC_TL.Controls.Add(this.label_PC6_TL);
             this.groupBox_PC_TL.Controls.Add(this.label_PC5_TL);
             this.groupBox_PC_TL.Controls.Add(this.label_PC4_TL);
             this.groupBox_PC_TL.Controls.Add(this.label_PC3_TL);
             this.groupBox_PC_TL.Controls.Add(this.label_PC2_TL);
             this.groupBox_PC_TL.Controls.Add(this.label_PC1_TL);
             this.groupBox_PC_TL.Controls.Add(this.textBox_PC20_TL);
             this.groupBox_PC_TL.Controls.Add(this.textBox_PC19_TL);
             this.groupBox_PC_TL.Controls.Add(this.textBox_PC18_TL);
             this.groupBox_PC_TL.Controls.Add(this.textBox_PC17_TL);
             this.groupBox_PC_TL.Controls.Add(this.textBox_PC16_TL);
             this.groupBox_PC_TL.Controls.Add(this.textBox_PC15_TL);
             this.groupBox_PC_TL.Controls.Add(this.textBox_PC14_TL);
             this.groupBox_PC_TL.Controls.Add(this.textBox_PC13_TL);
             this.groupBox_PC_TL.Controls.Add(this.textBox_PC12_TL);
             this.groupBox_PC_TL.Controls.Add(this.textBox_PC11_TL);
             this.groupBox_PC_TL.Controls.Add(this.textBox_PC10_TL);
             this.groupBox_PC_TL.Controls.Add(this.textBox_PC9_TL);
             this.groupBox_PC_TL.Controls.Add(this.textBox_PC8_TL);
             this.groupBox_PC_TL.Controls.Add(this.textBox_PC7_TL);
             this.groupBox_PC_TL.Controls.Add(this.textBox_PC6_TL);
             this.groupBox_PC_TL.Controls.Add(this.textBox_PC5_TL);
             this.groupBox_PC_TL.Controls.Add(this.textBox_PC4_TL);
             this.groupBox_PC_TL.Controls.Add(this.textBox_PC3_TL);
             this.groupBox_PC_TL.Controls.Add(this.textBox_PC2_TL);
             this.groupBox_PC_TL.Controls.Add(this.textBox_PC1_TL);
             this.groupBox_PC_TL.Location = new System.Drawing.Point(21, 86);
             this.groupBox_PC_TL.Name = "groupBox_PC_TL";
             this.groupBox_PC_TL.Size = new System.Drawing.Size(771, 113);
             this.groupBox_PC_TL.TabIndex = 4;
             this.groupBox_PC_TL.TabStop = false;
             this.groupBox_PC_TL.Text = "Power Control APC Output";
             // 
             // label_PC20_TL
             // 
             this.label_PC20_TL.AutoSize = true;
             this.label_PC20_TL.Location = new System.Drawing.Point(711, 64);
             this.label_PC20_TL.Name = "label_PC20_TL";
             this.label_PC20_TL.Size = new System.Drawing.Size(19, 13);
             this.label_PC20_TL.TabIndex = 29;
             this.label_PC20_TL.Text = "20";
             // 
             // label_PC19_TL
             // 
             this.label_PC19_TL.AutoSize = true;
             this.label_PC19_TL.Location = new System.Drawing.Point(638, 64);
             this.label_PC19_TL.Name = "label_PC19_TL";
             this.label_PC19_TL.Size = new System.Drawing.Size(19, 13);
             this.label_PC19_TL.TabIndex = 28;
             this.label_PC19_TL.Text = "19";
             // 
             // label_PC18_TL
             // 
             this.label_PC18_TL.AutoSize = true;
             this.label_PC18_TL.Location = new System.Drawing.Point(563, 64);
             this.label_PC18_TL.Name = "label_PC18_TL";
             this.label_PC18_TL.Size = new System.Drawing.Size(19, 13);
             this.label_PC18_TL.TabIndex = 27;
             this.label_PC18_TL.Text = "18";
             // 
             // label_PC17_TL
             // 
             this.label_PC17_TL.AutoSize = true;
             this.label_PC17_TL.Location = new System.Drawing.Point(488, 64);
             this.label_PC17_TL.Name = "label_PC17_TL";
             this.label_PC17_TL.Size = new System.Drawing.Size(19, 13);
             this.label_PC17_TL.TabIndex = 26;
             this.label_PC17_TL.Text = "17";
             // 
             // label_PC16_TL
             // 
             this.label_PC16_TL.AutoSize = true;
             this.label_PC16_TL.Location = new System.Drawing.Point(413, 64);
             this.label_PC16_TL.Name = "label_PC16_TL";
             this.label_PC16_TL.Size = new System.Drawing.Size(19, 13);
             this.label_PC16_TL.TabIndex = 25;
             this.label_PC16_TL.Text = "16";
             // 
             // label_PC15_TL
             // 
             this.label_PC15_TL.AutoSize = true;
             this.label_PC15_TL.Location = new System.Drawing.Point(339, 64);
             this.label_PC15_TL.Name = "label_PC15_TL";
             this.label_PC15_TL.Size = new System.Drawing.Size(19, 13);
             this.label_PC15_TL.TabIndex = 24;
             this.label_PC15_TL.Text = "15";
             // 
             // label_PC14_TL
             // 
             this.label_PC14_TL.AutoSize = true;
             this.label_PC14_TL.Location = new System.Drawing.Point(263, 64);
             this.label_PC14_TL.Name = "label_PC14_TL";
             this.label_PC14_TL.Size = new System.Drawing.Size(19, 13);
             this.label_PC14_TL.TabIndex = 23;
             this.label_PC14_TL.Text = "14";
             // 
             // label_PC13_TL
             // 
             this.label_PC13_TL.AutoSize = true;
             this.label_PC13_TL.Location = new System.Drawing.Point(187, 64);
             this.label_PC13_TL.Name = "label_PC13_TL";
             this.label_PC13_TL.Size = new System.Drawing.Size(19, 13);
             this.label_PC13_TL.TabIndex = 22;
             this.label_PC13_TL.Text = "13";
             // 
             // label_PC12_TL
             // 
             this.label_PC12_TL.AutoSize = true;
             this.label_PC12_TL.Location = new System.Drawing.Point(113, 64);
             this.label_PC12_TL.Name = "label_PC12_TL";
             this.label_PC12_TL.Size = new System.Drawing.Size(19, 13);
             this.label_PC12_TL.TabIndex = 21;
             this.label_PC12_TL.Text = "12";
             // 
             // label_PC11_TL
             // 
             this.label_PC11_TL.AutoSize = true;
             this.label_PC11_TL.Location = new System.Drawing.Point(39, 64);
             this.label_PC11_TL.Name = "label_PC11_TL";
             this.label_PC11_TL.Size = new System.Drawing.Size(19, 13);
             this.label_PC11_TL.TabIndex = 20;
             this.label_PC11_TL.Text = "11";
             // 
             // label_PC10_TL
             // 
             this.label_PC10_TL.AutoSize = true;
             this.label_PC10_TL.Location = new System.Drawing.Point(710, 21);
             this.label_PC10_TL.Name = "label_PC10_TL";
             this.label_PC10_TL.Size = new System.Drawing.Size(19, 13);
             this.label_PC10_TL.TabIndex = 9;
             this.label_PC10_TL.Text = "10";
             // 
             // label_PC9_TL
             // 
             this.label_PC9_TL.AutoSize = true;
             this.label_PC9_TL.Location = new System.Drawing.Point(636, 21);
             this.label_PC9_TL.Name = "label_PC9_TL";
             this.label_PC9_TL.Size = new System.Drawing.Size(13, 13);
             this.label_PC9_TL.TabIndex = 8;
             this.label_PC9_TL.Text = "9";
             // 
             // label_PC8_TL
             // 
             this.label_PC8_TL.AutoSize = true;
             this.label_PC8_TL.Location = new System.Drawing.Point(562, 21);
             this.label_PC8_TL.Name = "label_PC8_TL";
             this.label_PC8_TL.Size = new System.Drawing.Size(13, 13);
             this.label_PC8_TL.TabIndex = 7;
             this.label_PC8_TL.Text = "8";
             // 
             // label_PC7_TL
             // 
             this.label_PC7_TL.AutoSize = true;
             this.label_PC7_TL.Location = new System.Drawing.Point(488, 21);
             this.label_PC7_TL.Name = "label_PC7_TL";
             this.label_PC7_TL.Size = new System.Drawing.Size(13, 13);
             this.label_PC7_TL.TabIndex = 6;
             this.label_PC7_TL.Text = "7";
             // 
             // label_PC6_TL
             // 
             this.label_PC6_TL.AutoSize = true;
             this.label_PC6_TL.Location = new System.Drawing.Point(414, 21);
             this.label_PC6_TL.Name = "label_PC6_TL";
             this.label_PC6_TL.Size = new System.Drawing.Size(13, 13);
             this.label_PC6_TL.TabIndex = 5;
             this.label_PC6_TL.Text = "6";
             // 
             // label_PC5_TL
             // 
             this.label_PC5_TL.AutoSize = true;
             this.label_PC5_TL.Location = new System.Drawing.Point(340, 21);
             this.label_PC5_TL.Name = "label_PC5_TL";
             this.label_PC5_TL.Size = new System.Drawing.Size(13, 13);
             this.label_PC5_TL.TabIndex = 4;
             this.label_PC5_TL.Text = "5";
             // 
             // label_PC4_TL
             // 
             this.label_PC4_TL.AutoSize = true;
             this.label_PC4_TL.Location = new System.Drawing.Point(266, 21);
             this.label_PC4_TL.Name = "label_PC4_TL";
             this.label_PC4_TL.Size = new System.Drawing.Size(13, 13);
             this.label_PC4_TL.TabIndex = 3;
             this.label_PC4_TL.Text = "4";
             // 
             // label_PC3_TL
             // 
             this.label_PC3_TL.AutoSize = true;
             this.label_PC3_TL.Location = new System.Drawing.Point(192, 21);
             this.label_PC3_TL.Name = "label_PC3_TL";
             this.label_PC3_TL.Size = new System.Drawing.Size(13, 13);
             this.label_PC3_TL.TabIndex = 2;
             this.InitializeComponentPart2();
             this.InitializeComponentPart3();
             this.InitializeComponentPart4();
             this.InitializeComponentPart5();
         }
     }
 }
