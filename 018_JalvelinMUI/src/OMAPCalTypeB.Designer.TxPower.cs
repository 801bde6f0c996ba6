using System.Windows.Forms;
namespace Jalvelin.MUI
{
    public partial class OMAPCalTypeB : System.Windows.Forms.Form
    {
        private void InitializeComponentPart2()
        {
            this.label_PC3_TL.Text = "3";
            // 
            // label_PC2_TL
            // 
            this.label_PC2_TL.AutoSize = true;
            this.label_PC2_TL.Location = new System.Drawing.Point(118, 21);
            this.label_PC2_TL.Name = "label_PC2_TL";
            this.label_PC2_TL.Size = new System.Drawing.Size(13, 13);
            this.label_PC2_TL.TabIndex = 1;
            this.label_PC2_TL.Text = "2";
            // 
            // label_PC1_TL
            // 
            this.label_PC1_TL.AutoSize = true;
            this.label_PC1_TL.CausesValidation = false;
            this.label_PC1_TL.Location = new System.Drawing.Point(44, 21);
            this.label_PC1_TL.Name = "label_PC1_TL";
            this.label_PC1_TL.Size = new System.Drawing.Size(13, 13);
            this.label_PC1_TL.TabIndex = 0;
            this.label_PC1_TL.Text = "1";
            // 
            // textBox_PC20_TL
            // 
            this.textBox_PC20_TL.Location = new System.Drawing.Point(687, 82);
            this.textBox_PC20_TL.MaxLength = 5;
            this.textBox_PC20_TL.Name = "textBox_PC20_TL";
            this.textBox_PC20_TL.Size = new System.Drawing.Size(72, 20);
            this.textBox_PC20_TL.TabIndex = 39;
            // 
            // textBox_PC19_TL
            // 
            this.textBox_PC19_TL.Location = new System.Drawing.Point(612, 82);
            this.textBox_PC19_TL.MaxLength = 5;
            this.textBox_PC19_TL.Name = "textBox_PC19_TL";
            this.textBox_PC19_TL.Size = new System.Drawing.Size(72, 20);
            this.textBox_PC19_TL.TabIndex = 38;
            // 
            // textBox_PC18_TL
            // 
            this.textBox_PC18_TL.Location = new System.Drawing.Point(537, 82);
            this.textBox_PC18_TL.MaxLength = 5;
            this.textBox_PC18_TL.Name = "textBox_PC18_TL";
            this.textBox_PC18_TL.Size = new System.Drawing.Size(72, 20);
            this.textBox_PC18_TL.TabIndex = 37;
            // 
            // textBox_PC17_TL
            // 
            this.textBox_PC17_TL.Location = new System.Drawing.Point(462, 82);
            this.textBox_PC17_TL.MaxLength = 5;
            this.textBox_PC17_TL.Name = "textBox_PC17_TL";
            this.textBox_PC17_TL.Size = new System.Drawing.Size(72, 20);
            this.textBox_PC17_TL.TabIndex = 36;
            // 
            // textBox_PC16_TL
            // 
            this.textBox_PC16_TL.Location = new System.Drawing.Point(387, 82);
            this.textBox_PC16_TL.MaxLength = 5;
            this.textBox_PC16_TL.Name = "textBox_PC16_TL";
            this.textBox_PC16_TL.Size = new System.Drawing.Size(72, 20);
            this.textBox_PC16_TL.TabIndex = 35;
            // 
            // textBox_PC15_TL
            // 
            this.textBox_PC15_TL.Location = new System.Drawing.Point(312, 82);
            this.textBox_PC15_TL.MaxLength = 5;
            this.textBox_PC15_TL.Name = "textBox_PC15_TL";
            this.textBox_PC15_TL.Size = new System.Drawing.Size(72, 20);
            this.textBox_PC15_TL.TabIndex = 34;
            // 
            // textBox_PC14_TL
            // 
            this.textBox_PC14_TL.Location = new System.Drawing.Point(237, 82);
            this.textBox_PC14_TL.MaxLength = 5;
            this.textBox_PC14_TL.Name = "textBox_PC14_TL";
            this.textBox_PC14_TL.Size = new System.Drawing.Size(72, 20);
            this.textBox_PC14_TL.TabIndex = 33;
            // 
            // textBox_PC13_TL
            // 
            this.textBox_PC13_TL.Location = new System.Drawing.Point(162, 82);
            this.textBox_PC13_TL.MaxLength = 5;
            this.textBox_PC13_TL.Name = "textBox_PC13_TL";
            this.textBox_PC13_TL.Size = new System.Drawing.Size(72, 20);
            this.textBox_PC13_TL.TabIndex = 32;
            // 
            // textBox_PC12_TL
            // 
            this.textBox_PC12_TL.Location = new System.Drawing.Point(87, 82);
            this.textBox_PC12_TL.MaxLength = 5;
            this.textBox_PC12_TL.Name = "textBox_PC12_TL";
            this.textBox_PC12_TL.Size = new System.Drawing.Size(72, 20);
            this.textBox_PC12_TL.TabIndex = 31;
            // 
            // textBox_PC11_TL
            // 
            this.textBox_PC11_TL.Location = new System.Drawing.Point(12, 82);
            this.textBox_PC11_TL.MaxLength = 5;
            this.textBox_PC11_TL.Name = "textBox_PC11_TL";
            this.textBox_PC11_TL.Size = new System.Drawing.Size(72, 20);
            this.textBox_PC11_TL.TabIndex = 30;
            // 
            // textBox_PC10_TL
            // 
            this.textBox_PC10_TL.Location = new System.Drawing.Point(687, 39);
            this.textBox_PC10_TL.MaxLength = 5;
            this.textBox_PC10_TL.Name = "textBox_PC10_TL";
            this.textBox_PC10_TL.Size = new System.Drawing.Size(72, 20);
            this.textBox_PC10_TL.TabIndex = 19;
            // 
            // textBox_PC9_TL
            // 
            this.textBox_PC9_TL.Location = new System.Drawing.Point(612, 39);
            this.textBox_PC9_TL.MaxLength = 5;
            this.textBox_PC9_TL.Name = "textBox_PC9_TL";
            this.textBox_PC9_TL.Size = new System.Drawing.Size(72, 20);
            this.textBox_PC9_TL.TabIndex = 18;
            // 
            // textBox_PC8_TL
            // 
            this.textBox_PC8_TL.Location = new System.Drawing.Point(537, 39);
            this.textBox_PC8_TL.MaxLength = 5;
            this.textBox_PC8_TL.Name = "textBox_PC8_TL";
            this.textBox_PC8_TL.Size = new System.Drawing.Size(72, 20);
            this.textBox_PC8_TL.TabIndex = 17;
            // 
            // textBox_PC7_TL
            // 
            this.textBox_PC7_TL.Location = new System.Drawing.Point(462, 39);
            this.textBox_PC7_TL.MaxLength = 5;
            this.textBox_PC7_TL.Name = "textBox_PC7_TL";
            this.textBox_PC7_TL.Size = new System.Drawing.Size(72, 20);
            this.textBox_PC7_TL.TabIndex = 16;
            // 
            // textBox_PC6_TL
            // 
            this.textBox_PC6_TL.Location = new System.Drawing.Point(387, 39);
            this.textBox_PC6_TL.MaxLength = 5;
            this.textBox_PC6_TL.Name = "textBox_PC6_TL";
            this.textBox_PC6_TL.Size = new System.Drawing.Size(72, 20);
            this.textBox_PC6_TL.TabIndex = 15;
            // 
            // textBox_PC5_TL
            // 
            this.textBox_PC5_TL.Location = new System.Drawing.Point(312, 39);
            this.textBox_PC5_TL.MaxLength = 5;
            this.textBox_PC5_TL.Name = "textBox_PC5_TL";
            this.textBox_PC5_TL.Size = new System.Drawing.Size(72, 20);
            this.textBox_PC5_TL.TabIndex = 14;
            // 
            // textBox_PC4_TL
            // 
            this.textBox_PC4_TL.Location = new System.Drawing.Point(237, 39);
            this.textBox_PC4_TL.MaxLength = 5;
            this.textBox_PC4_TL.Name = "textBox_PC4_TL";
            this.textBox_PC4_TL.Size = new System.Drawing.Size(72, 20);
            this.textBox_PC4_TL.TabIndex = 13;
            // 
            // textBox_PC3_TL
            // 
            this.textBox_PC3_TL.Location = new System.Drawing.Point(162, 39);
            this.textBox_PC3_TL.MaxLength = 5;
            this.textBox_PC3_TL.Name = "textBox_PC3_TL";
            this.textBox_PC3_TL.Size = new System.Drawing.Size(72, 20);
            this.textBox_PC3_TL.TabIndex = 12;
            // 
            // textBox_PC2_TL
            // 
            this.textBox_PC2_TL.Location = new System.Drawing.Point(87, 39);
            this.textBox_PC2_TL.MaxLength = 5;
            this.textBox_PC2_TL.Name = "textBox_PC2_TL";
            this.textBox_PC2_TL.Size = new System.Drawing.Size(72, 20);
            this.textBox_PC2_TL.TabIndex = 11;
            // 
            // textBox_PC1_TL
            // 
            this.textBox_PC1_TL.Location = new System.Drawing.Point(12, 39);
            this.textBox_PC1_TL.MaxLength = 5;
            this.textBox_PC1_TL.Name = "textBox_PC1_TL";
            this.textBox_PC1_TL.Size = new System.Drawing.Size(72, 20);
            this.textBox_PC1_TL.TabIndex = 10;
            // 
            // groupBox_PS_TL
            // 
            this.groupBox_PS_TL.Controls.Add(this.label_PS20_TL);
            this.groupBox_PS_TL.Controls.Add(this.label_PS19_TL);
            this.groupBox_PS_TL.Controls.Add(this.label_PS18_TL);
            this.groupBox_PS_TL.Controls.Add(this.label_PS17_TL);
            this.groupBox_PS_TL.Controls.Add(this.label_PS16_TL);
            this.groupBox_PS_TL.Controls.Add(this.label_PS15_TL);
            this.groupBox_PS_TL.Controls.Add(this.label_PS14_TL);
            this.groupBox_PS_TL.Controls.Add(this.label_PS13_TL);
            this.groupBox_PS_TL.Controls.Add(this.label_PS12_TL);
            this.groupBox_PS_TL.Controls.Add(this.label_PS11_TL);
            this.groupBox_PS_TL.Controls.Add(this.label_PS10_TL);
            this.groupBox_PS_TL.Controls.Add(this.label_PS9_TL);
            this.groupBox_PS_TL.Controls.Add(this.label_PS8_TL);
            this.groupBox_PS_TL.Controls.Add(this.label_PS7_TL);
            this.groupBox_PS_TL.Controls.Add(this.label_PS6_TL);
            this.groupBox_PS_TL.Controls.Add(this.label_PS5_TL);
            this.groupBox_PS_TL.Controls.Add(this.label_PS4_TL);
            this.groupBox_PS_TL.Controls.Add(this.label_PS3_TL);
            this.groupBox_PS_TL.Controls.Add(this.label_PS2_TL);
            this.groupBox_PS_TL.Controls.Add(this.label_PS1_TL);
            this.groupBox_PS_TL.Controls.Add(this.textBox_PS20_TL);
            this.groupBox_PS_TL.Controls.Add(this.textBox_PS19_TL);
            this.groupBox_PS_TL.Controls.Add(this.textBox_PS18_TL);
            this.groupBox_PS_TL.Controls.Add(this.textBox_PS17_TL);
            this.groupBox_PS_TL.Controls.Add(this.textBox_PS16_TL);
            this.groupBox_PS_TL.Controls.Add(this.textBox_PS15_TL);
            this.groupBox_PS_TL.Controls.Add(this.textBox_PS14_TL);
            this.groupBox_PS_TL.Controls.Add(this.textBox_PS13_TL);
            this.groupBox_PS_TL.Controls.Add(this.textBox_PS12_TL);
            this.groupBox_PS_TL.Controls.Add(this.textBox_PS11_TL);
            this.groupBox_PS_TL.Controls.Add(this.textBox_PS10_TL);
            this.groupBox_PS_TL.Controls.Add(this.textBox_PS9_TL);
            this.groupBox_PS_TL.Controls.Add(this.textBox_PS8_TL);
            this.groupBox_PS_TL.Controls.Add(this.textBox_PS7_TL);
            this.groupBox_PS_TL.Controls.Add(this.textBox_PS6_TL);
            this.groupBox_PS_TL.Controls.Add(this.textBox_PS5_TL);
            this.groupBox_PS_TL.Controls.Add(this.textBox_PS4_TL);
            this.groupBox_PS_TL.Controls.Add(this.textBox_PS3_TL);
            this.groupBox_PS_TL.Controls.Add(this.textBox_PS2_TL);
            this.groupBox_PS_TL.Controls.Add(this.textBox_PS1_TL);
            this.groupBox_PS_TL.Location = new System.Drawing.Point(21, 205);
            this.groupBox_PS_TL.Name = "groupBox_PS_TL";
            this.groupBox_PS_TL.Size = new System.Drawing.Size(771, 113);
            this.groupBox_PS_TL.TabIndex = 5;
            this.groupBox_PS_TL.TabStop = false;
            this.groupBox_PS_TL.Text = "Power Sense APC Input";
            // 
            // label_PS20_TL
            // 
            this.label_PS20_TL.AutoSize = true;
            this.label_PS20_TL.Location = new System.Drawing.Point(710, 61);
            this.label_PS20_TL.Name = "label_PS20_TL";
            this.label_PS20_TL.Size = new System.Drawing.Size(19, 13);
            this.label_PS20_TL.TabIndex = 29;
            this.label_PS20_TL.Text = "20";
            // 
            // label_PS19_TL
            // 
            this.label_PS19_TL.AutoSize = true;
            this.label_PS19_TL.Location = new System.Drawing.Point(636, 61);
            this.label_PS19_TL.Name = "label_PS19_TL";
            this.label_PS19_TL.Size = new System.Drawing.Size(19, 13);
            this.label_PS19_TL.TabIndex = 28;
            this.label_PS19_TL.Text = "19";
            // 
            // label_PS18_TL
            // 
            this.label_PS18_TL.AutoSize = true;
            this.label_PS18_TL.Location = new System.Drawing.Point(562, 61);
            this.label_PS18_TL.Name = "label_PS18_TL";
            this.label_PS18_TL.Size = new System.Drawing.Size(19, 13);
            this.label_PS18_TL.TabIndex = 27;
            this.label_PS18_TL.Text = "18";
            // 
            // label_PS17_TL
            // 
            this.label_PS17_TL.AutoSize = true;
            this.label_PS17_TL.Location = new System.Drawing.Point(487, 61);
            this.label_PS17_TL.Name = "label_PS17_TL";
            this.label_PS17_TL.Size = new System.Drawing.Size(19, 13);
            this.label_PS17_TL.TabIndex = 26;
            this.label_PS17_TL.Text = "17";
            // 
            // label_PS16_TL
            // 
            this.label_PS16_TL.AutoSize = true;
            this.label_PS16_TL.Location = new System.Drawing.Point(413, 61);
            this.label_PS16_TL.Name = "label_PS16_TL";
            this.label_PS16_TL.Size = new System.Drawing.Size(19, 13);
            this.label_PS16_TL.TabIndex = 25;
            this.label_PS16_TL.Text = "16";
            // 
            // label_PS15_TL
            // 
            this.label_PS15_TL.AutoSize = true;
            this.label_PS15_TL.Location = new System.Drawing.Point(339, 61);
            this.label_PS15_TL.Name = "label_PS15_TL";
            this.label_PS15_TL.Size = new System.Drawing.Size(19, 13);
            this.label_PS15_TL.TabIndex = 24;
            this.label_PS15_TL.Text = "15";
            // 
            // label_PS14_TL
            // 
            this.label_PS14_TL.AutoSize = true;
            this.label_PS14_TL.Location = new System.Drawing.Point(265, 61);
            this.label_PS14_TL.Name = "label_PS14_TL";
            this.label_PS14_TL.Size = new System.Drawing.Size(19, 13);
            this.label_PS14_TL.TabIndex = 23;
            this.label_PS14_TL.Text = "14";
            // 
            // label_PS13_TL
            // 
            this.label_PS13_TL.AutoSize = true;
            this.label_PS13_TL.Location = new System.Drawing.Point(190, 61);
            this.label_PS13_TL.Name = "label_PS13_TL";
            this.label_PS13_TL.Size = new System.Drawing.Size(19, 13);
            this.label_PS13_TL.TabIndex = 22;
            this.label_PS13_TL.Text = "13";
            // 
            // label_PS12_TL
            // 
            this.label_PS12_TL.AutoSize = true;
            this.label_PS12_TL.Location = new System.Drawing.Point(115, 61);
            this.label_PS12_TL.Name = "label_PS12_TL";
            this.label_PS12_TL.Size = new System.Drawing.Size(19, 13);
            this.label_PS12_TL.TabIndex = 21;
            this.label_PS12_TL.Text = "12";
            // 
            // label_PS11_TL
            // 
            this.label_PS11_TL.AutoSize = true;
            this.label_PS11_TL.Location = new System.Drawing.Point(39, 61);
            this.label_PS11_TL.Name = "label_PS11_TL";
            this.label_PS11_TL.Size = new System.Drawing.Size(19, 13);
            this.label_PS11_TL.TabIndex = 20;
            this.label_PS11_TL.Text = "11";
            // 
            // label_PS10_TL
            // 
            this.label_PS10_TL.AutoSize = true;
            this.label_PS10_TL.Location = new System.Drawing.Point(710, 19);
            this.label_PS10_TL.Name = "label_PS10_TL";
            this.label_PS10_TL.Size = new System.Drawing.Size(19, 13);
            this.label_PS10_TL.TabIndex = 9;
            this.label_PS10_TL.Text = "10";
            // 
            // label_PS9_TL
            // 
            this.label_PS9_TL.AutoSize = true;
            this.label_PS9_TL.Location = new System.Drawing.Point(636, 19);
            this.label_PS9_TL.Name = "label_PS9_TL";
            this.label_PS9_TL.Size = new System.Drawing.Size(13, 13);
            this.label_PS9_TL.TabIndex = 8;
            this.label_PS9_TL.Text = "9";
            // 
            // label_PS8_TL
            // 
            this.label_PS8_TL.AutoSize = true;
            this.label_PS8_TL.Location = new System.Drawing.Point(562, 19);
            this.label_PS8_TL.Name = "label_PS8_TL";
            this.label_PS8_TL.Size = new System.Drawing.Size(13, 13);
            this.label_PS8_TL.TabIndex = 7;
            this.label_PS8_TL.Text = "8";
            // 
            // label_PS7_TL
            // 
            this.label_PS7_TL.AutoSize = true;
            this.label_PS7_TL.Location = new System.Drawing.Point(488, 19);
            this.label_PS7_TL.Name = "label_PS7_TL";
            this.label_PS7_TL.Size = new System.Drawing.Size(13, 13);
            this.label_PS7_TL.TabIndex = 6;
            this.label_PS7_TL.Text = "7";
            // 
            // label_PS6_TL
            // 
            this.label_PS6_TL.AutoSize = true;
            this.label_PS6_TL.Location = new System.Drawing.Point(414, 19);
            this.label_PS6_TL.Name = "label_PS6_TL";
            this.label_PS6_TL.Size = new System.Drawing.Size(13, 13);
            this.label_PS6_TL.TabIndex = 5;
            this.label_PS6_TL.Text = "6";
            // 
            // label_PS5_TL
            // 
            this.label_PS5_TL.AutoSize = true;
            this.label_PS5_TL.Location = new System.Drawing.Point(340, 19);
            this.label_PS5_TL.Name = "label_PS5_TL";
            this.label_PS5_TL.Size = new System.Drawing.Size(13, 13);
            this.label_PS5_TL.TabIndex = 4;
            this.label_PS5_TL.Text = "5";
            // 
            // label_PS4_TL
            // 
            this.label_PS4_TL.AutoSize = true;
            this.label_PS4_TL.Location = new System.Drawing.Point(266, 19);
            this.label_PS4_TL.Name = "label_PS4_TL";
            this.label_PS4_TL.Size = new System.Drawing.Size(13, 13);
            this.label_PS4_TL.TabIndex = 3;
            this.label_PS4_TL.Text = "4";
            // 
            // label_PS3_TL
            // 
            this.label_PS3_TL.AutoSize = true;
            this.label_PS3_TL.Location = new System.Drawing.Point(192, 19);
            this.label_PS3_TL.Name = "label_PS3_TL";
            this.label_PS3_TL.Size = new System.Drawing.Size(13, 13);
            this.label_PS3_TL.TabIndex = 2;
            this.label_PS3_TL.Text = "3";
            // 
            // label_PS2_TL
            // 
            this.label_PS2_TL.AutoSize = true;
            this.label_PS2_TL.Location = new System.Drawing.Point(118, 18);
            this.label_PS2_TL.Name = "label_PS2_TL";
            this.label_PS2_TL.Size = new System.Drawing.Size(13, 13);
            this.label_PS2_TL.TabIndex = 1;
            this.label_PS2_TL.Text = "2";
            // 
            // label_PS1_TL
            // 
            this.label_PS1_TL.AutoSize = true;
            this.label_PS1_TL.Location = new System.Drawing.Point(44, 18);
            this.label_PS1_TL.Name = "label_PS1_TL";
            this.label_PS1_TL.Size = new System.Drawing.Size(13, 13);
            this.label_PS1_TL.TabIndex = 0;
            this.label_PS1_TL.Text = "1";
            // 
            // textBox_PS20_TL
            // 
            this.textBox_PS20_TL.Location = new System.Drawing.Point(687, 79);
            this.textBox_PS20_TL.MaxLength = 5;
            this.textBox_PS20_TL.Name = "textBox_PS20_TL";
            this.textBox_PS20_TL.Size = new System.Drawing.Size(72, 20);
            this.textBox_PS20_TL.TabIndex = 39;
            // 
            // textBox_PS19_TL
            // 
            this.textBox_PS19_TL.Location = new System.Drawing.Point(612, 79);
            this.textBox_PS19_TL.MaxLength = 5;
            this.textBox_PS19_TL.Name = "textBox_PS19_TL";
            this.textBox_PS19_TL.Size = new System.Drawing.Size(72, 20);
            this.textBox_PS19_TL.TabIndex = 38;
            // 
            // textBox_PS18_TL
            // 
            this.textBox_PS18_TL.Location = new System.Drawing.Point(537, 79);
            this.textBox_PS18_TL.MaxLength = 5;
            this.textBox_PS18_TL.Name = "textBox_PS18_TL";
            this.textBox_PS18_TL.Size = new System.Drawing.Size(72, 20);
            this.textBox_PS18_TL.TabIndex = 37;
            // 
            // textBox_PS17_TL
            // 
            this.textBox_PS17_TL.Location = new System.Drawing.Point(462, 79);
            this.textBox_PS17_TL.MaxLength = 5;
            this.textBox_PS17_TL.Name = "textBox_PS17_TL";
            this.textBox_PS17_TL.Size = new System.Drawing.Size(72, 20);
            this.textBox_PS17_TL.TabIndex = 36;
            // 
            // textBox_PS16_TL
            // 
            this.textBox_PS16_TL.Location = new System.Drawing.Point(387, 79);
            this.textBox_PS16_TL.MaxLength = 5;
            this.textBox_PS16_TL.Name = "textBox_PS16_TL";
            this.textBox_PS16_TL.Size = new System.Drawing.Size(72, 20);
            this.textBox_PS16_TL.TabIndex = 35;
            // 
            // textBox_PS15_TL
            // 
            this.textBox_PS15_TL.Location = new System.Drawing.Point(312, 79);
            this.textBox_PS15_TL.MaxLength = 5;
            this.textBox_PS15_TL.Name = "textBox_PS15_TL";
            this.textBox_PS15_TL.Size = new System.Drawing.Size(72, 20);
            this.textBox_PS15_TL.TabIndex = 34;
            // 
            // textBox_PS14_TL
            // 
            this.textBox_PS14_TL.Location = new System.Drawing.Point(237, 79);
            this.textBox_PS14_TL.MaxLength = 5;
            this.textBox_PS14_TL.Name = "textBox_PS14_TL";
            this.textBox_PS14_TL.Size = new System.Drawing.Size(72, 20);
            this.textBox_PS14_TL.TabIndex = 33;
            // 
            // textBox_PS13_TL
            // 
            this.textBox_PS13_TL.Location = new System.Drawing.Point(162, 79);
            this.textBox_PS13_TL.MaxLength = 5;
            this.textBox_PS13_TL.Name = "textBox_PS13_TL";
            this.textBox_PS13_TL.Size = new System.Drawing.Size(72, 20);
            this.textBox_PS13_TL.TabIndex = 32;
            // 
            // textBox_PS12_TL
            // 
            this.textBox_PS12_TL.Location = new System.Drawing.Point(87, 79);
            this.textBox_PS12_TL.MaxLength = 5;
            this.textBox_PS12_TL.Name = "textBox_PS12_TL";
            this.textBox_PS12_TL.Size = new System.Drawing.Size(72, 20);
            this.textBox_PS12_TL.TabIndex = 31;
            // 
            // textBox_PS11_TL
            // 
            this.textBox_PS11_TL.Location = new System.Drawing.Point(12, 79);
            this.textBox_PS11_TL.MaxLength = 5;
            this.textBox_PS11_TL.Name = "textBox_PS11_TL";
            this.textBox_PS11_TL.Size = new System.Drawing.Size(72, 20);
            this.textBox_PS11_TL.TabIndex = 30;
            // 
            // textBox_PS10_TL
            // 
            this.textBox_PS10_TL.Location = new System.Drawing.Point(687, 36);
            this.textBox_PS10_TL.MaxLength = 5;
            this.textBox_PS10_TL.Name = "textBox_PS10_TL";
            this.textBox_PS10_TL.Size = new System.Drawing.Size(72, 20);
            this.textBox_PS10_TL.TabIndex = 19;
            // 
            // textBox_PS9_TL
            // 
            this.textBox_PS9_TL.Location = new System.Drawing.Point(612, 36);
            this.textBox_PS9_TL.MaxLength = 5;
            this.textBox_PS9_TL.Name = "textBox_PS9_TL";
            this.textBox_PS9_TL.Size = new System.Drawing.Size(72, 20);
            this.textBox_PS9_TL.TabIndex = 18;
            // 
            // textBox_PS8_TL
            // 
            this.textBox_PS8_TL.Location = new System.Drawing.Point(537, 36);
            this.textBox_PS8_TL.MaxLength = 5;
            this.textBox_PS8_TL.Name = "textBox_PS8_TL";
            this.textBox_PS8_TL.Size = new System.Drawing.Size(72, 20);
            this.textBox_PS8_TL.TabIndex = 17;
            // 
            // textBox_PS7_TL
            // 
            this.textBox_PS7_TL.Location = new System.Drawing.Point(462, 36);
            this.textBox_PS7_TL.MaxLength = 5;
            this.textBox_PS7_TL.Name = "textBox_PS7_TL";
            this.textBox_PS7_TL.Size = new System.Drawing.Size(72, 20);
            this.textBox_PS7_TL.TabIndex = 16;
            // 
            // textBox_PS6_TL
            // 
            this.textBox_PS6_TL.Location = new System.Drawing.Point(387, 36);
            this.textBox_PS6_TL.MaxLength = 5;
            this.textBox_PS6_TL.Name = "textBox_PS6_TL";
            this.textBox_PS6_TL.Size = new System.Drawing.Size(72, 20);
            this.textBox_PS6_TL.TabIndex = 15;
            // 
            // textBox_PS5_TL
            // 
            this.textBox_PS5_TL.Location = new System.Drawing.Point(312, 36);
            this.textBox_PS5_TL.MaxLength = 5;
            this.textBox_PS5_TL.Name = "textBox_PS5_TL";
            this.textBox_PS5_TL.Size = new System.Drawing.Size(72, 20);
            this.textBox_PS5_TL.TabIndex = 14;
            // 
            // textBox_PS4_TL
            // 
            this.textBox_PS4_TL.Location = new System.Drawing.Point(237, 36);
            this.textBox_PS4_TL.MaxLength = 5;
            this.textBox_PS4_TL.Name = "textBox_PS4_TL";
            this.textBox_PS4_TL.Size = new System.Drawing.Size(72, 20);
            this.textBox_PS4_TL.TabIndex = 13;
            // 
            // textBox_PS3_TL
            // 
            this.textBox_PS3_TL.Location = new System.Drawing.Point(162, 36);
            this.textBox_PS3_TL.MaxLength = 5;
            this.textBox_PS3_TL.Name = "textBox_PS3_TL";
            this.textBox_PS3_TL.Size = new System.Drawing.Size(72, 20);
            this.textBox_PS3_TL.TabIndex = 12;
            // 
            // textBox_PS2_TL
            // 
            this.textBox_PS2_TL.Location = new System.Drawing.Point(87, 36);
            this.textBox_PS2_TL.MaxLength = 5;
            this.textBox_PS2_TL.Name = "textBox_PS2_TL";
            this.textBox_PS2_TL.Size = new System.Drawing.Size(72, 20);
            this.textBox_PS2_TL.TabIndex = 11;
            // 
            // textBox_PS1_TL
            // 
            this.textBox_PS1_TL.Location = new System.Drawing.Point(12, 36);
            this.textBox_PS1_TL.MaxLength = 5;
            this.textBox_PS1_TL.Name = "textBox_PS1_TL";
            this.textBox_PS1_TL.Size = new System.Drawing.Size(72, 20);
            this.textBox_PS1_TL.TabIndex = 10;
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.textBox_TxPower_TM);
            this.tabPage5.Controls.Add(this.label1);
            this.tabPage5.Controls.Add(this.groupBox_PC_TM);
            this.tabPage5.Controls.Add(this.groupBox_PS_TM);
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage5.Size = new System.Drawing.Size(814, 341);
            this.tabPage5.TabIndex = 1;
            this.tabPage5.Text = "Tx Power Mid";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // textBox_TxPower_TM
            // 
            this.textBox_TxPower_TM.Location = new System.Drawing.Point(150, 37);
            this.textBox_TxPower_TM.MaxLength = 5;
            this.textBox_TxPower_TM.Name = "textBox_TxPower_TM";
            this.textBox_TxPower_TM.Size = new System.Drawing.Size(110, 20);
            this.textBox_TxPower_TM.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(92, 40);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(52, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Tx Power";
            // 
            // groupBox_PC_TM
            // 
            this.groupBox_PC_TM.Controls.Add(this.label_PC20_TM);
            this.groupBox_PC_TM.Controls.Add(this.label_PC19_TM);
            this.groupBox_PC_TM.Controls.Add(this.label_PC18_TM);
            this.groupBox_PC_TM.Controls.Add(this.label_PC17_TM);
            this.groupBox_PC_TM.Controls.Add(this.label_PC16_TM);
            this.groupBox_PC_TM.Controls.Add(this.label_PC15_TM);
            this.groupBox_PC_TM.Controls.Add(this.label_PC14_TM);
            this.groupBox_PC_TM.Controls.Add(this.label_PC13_TM);
            this.groupBox_PC_TM.Controls.Add(this.label_PC12_TM);
            this.groupBox_PC_TM.Controls.Add(this.label_PC11_TM);
            this.groupBox_PC_TM.Controls.Add(this.label_PC10_TM);
            this.groupBox_PC_TM.Controls.Add(this.label_PC9_TM);
            this.groupBox_PC_TM.Controls.Add(this.label_PC8_TM);
            this.groupBox_PC_TM.Controls.Add(this.label_PC7_TM);
            this.groupBox_PC_TM.Controls.Add(this.label_PC6_TM);
            this.groupBox_PC_TM.Controls.Add(this.label_PC5_TM);
            this.groupBox_PC_TM.Controls.Add(this.label_PC4_TM);
            this.groupBox_PC_TM.Controls.Add(this.label_PC3_TM);
            this.groupBox_PC_TM.Controls.Add(this.label_PC2_TM);
            this.groupBox_PC_TM.Controls.Add(this.label_PC1_TM);
            this.groupBox_PC_TM.Controls.Add(this.textBox_PC20_TM);
            this.groupBox_PC_TM.Controls.Add(this.textBox_PC19_TM);
            this.groupBox_PC_TM.Controls.Add(this.textBox_PC18_TM);
            this.groupBox_PC_TM.Controls.Add(this.textBox_PC17_TM);
            this.groupBox_PC_TM.Controls.Add(this.textBox_PC16_TM);
            this.groupBox_PC_TM.Controls.Add(this.textBox_PC15_TM);
            this.groupBox_PC_TM.Controls.Add(this.textBox_PC14_TM);
            this.groupBox_PC_TM.Controls.Add(this.textBox_PC13_TM);
            this.groupBox_PC_TM.Controls.Add(this.textBox_PC12_TM);
            this.groupBox_PC_TM.Controls.Add(this.textBox_PC11_TM);
            this.groupBox_PC_TM.Controls.Add(this.textBox_PC10_TM);
            this.groupBox_PC_TM.Controls.Add(this.textBox_PC9_TM);
            this.groupBox_PC_TM.Controls.Add(this.textBox_PC8_TM);
            this.groupBox_PC_TM.Controls.Add(this.textBox_PC7_TM);
            this.groupBox_PC_TM.Controls.Add(this.textBox_PC6_TM);
            this.groupBox_PC_TM.Controls.Add(this.textBox_PC5_TM);
            this.groupBox_PC_TM.Controls.Add(this.textBox_PC4_TM);
            this.groupBox_PC_TM.Controls.Add(this.textBox_PC3_TM);
            this.groupBox_PC_TM.Controls.Add(this.textBox_PC2_TM);
            this.groupBox_PC_TM.Controls.Add(this.textBox_PC1_TM);
            this.groupBox_PC_TM.Location = new System.Drawing.Point(21, 86);
            this.groupBox_PC_TM.Name = "groupBox_PC_TM";
            this.groupBox_PC_TM.Size = new System.Drawing.Size(771, 113);
            this.groupBox_PC_TM.TabIndex = 2;
            this.groupBox_PC_TM.TabStop = false;
            this.groupBox_PC_TM.Text = "Power Control APC Output";
            // 
            // label_PC20_TM
            // 
            this.label_PC20_TM.AutoSize = true;
            this.label_PC20_TM.Location = new System.Drawing.Point(711, 64);
            this.label_PC20_TM.Name = "label_PC20_TM";
            this.label_PC20_TM.Size = new System.Drawing.Size(19, 13);
            this.label_PC20_TM.TabIndex = 29;
            this.label_PC20_TM.Text = "20";
            // 
            // label_PC19_TM
            // 
            this.label_PC19_TM.AutoSize = true;
            this.label_PC19_TM.Location = new System.Drawing.Point(638, 64);
            this.label_PC19_TM.Name = "label_PC19_TM";
            this.label_PC19_TM.Size = new System.Drawing.Size(19, 13);
            this.label_PC19_TM.TabIndex = 28;
            this.label_PC19_TM.Text = "19";
            // 
            // label_PC18_TM
            // 
            this.label_PC18_TM.AutoSize = true;
            this.label_PC18_TM.Location = new System.Drawing.Point(563, 64);
            this.label_PC18_TM.Name = "label_PC18_TM";
            this.label_PC18_TM.Size = new System.Drawing.Size(19, 13);
            this.label_PC18_TM.TabIndex = 27;
            this.label_PC18_TM.Text = "18";
            // 
            // label_PC17_TM
            // 
            this.label_PC17_TM.AutoSize = true;
            this.label_PC17_TM.Location = new System.Drawing.Point(488, 64);
            this.label_PC17_TM.Name = "label_PC17_TM";
            this.label_PC17_TM.Size = new System.Drawing.Size(19, 13);
            this.label_PC17_TM.TabIndex = 26;
            this.label_PC17_TM.Text = "17";
            // 
            // label_PC16_TM
            // 
            this.label_PC16_TM.AutoSize = true;
            this.label_PC16_TM.Location = new System.Drawing.Point(413, 64);
            this.label_PC16_TM.Name = "label_PC16_TM";
            this.label_PC16_TM.Size = new System.Drawing.Size(19, 13);
            this.label_PC16_TM.TabIndex = 25;
            this.label_PC16_TM.Text = "16";
            // 
            // label_PC15_TM
            // 
            this.label_PC15_TM.AutoSize = true;
            this.label_PC15_TM.Location = new System.Drawing.Point(339, 64);
            this.label_PC15_TM.Name = "label_PC15_TM";
            this.label_PC15_TM.Size = new System.Drawing.Size(19, 13);
            this.label_PC15_TM.TabIndex = 24;
            this.label_PC15_TM.Text = "15";
            // 
            // label_PC14_TM
            // 
            this.label_PC14_TM.AutoSize = true;
            this.label_PC14_TM.Location = new System.Drawing.Point(263, 64);
            this.label_PC14_TM.Name = "label_PC14_TM";
            this.label_PC14_TM.Size = new System.Drawing.Size(19, 13);
            this.label_PC14_TM.TabIndex = 23;
            this.label_PC14_TM.Text = "14";
            // 
            // label_PC13_TM
            // 
            this.label_PC13_TM.AutoSize = true;
            this.label_PC13_TM.Location = new System.Drawing.Point(187, 64);
            this.label_PC13_TM.Name = "label_PC13_TM";
            this.label_PC13_TM.Size = new System.Drawing.Size(19, 13);
            this.label_PC13_TM.TabIndex = 22;
            this.label_PC13_TM.Text = "13";
            // 
            // label_PC12_TM
            // 
            this.label_PC12_TM.AutoSize = true;
            this.label_PC12_TM.Location = new System.Drawing.Point(113, 64);
            this.label_PC12_TM.Name = "label_PC12_TM";
            this.label_PC12_TM.Size = new System.Drawing.Size(19, 13);
            this.label_PC12_TM.TabIndex = 21;
            this.label_PC12_TM.Text = "12";
            // 
            // label_PC11_TM
            // 
            this.label_PC11_TM.AutoSize = true;
            this.label_PC11_TM.Location = new System.Drawing.Point(39, 64);
            this.label_PC11_TM.Name = "label_PC11_TM";
            this.label_PC11_TM.Size = new System.Drawing.Size(19, 13);
            this.label_PC11_TM.TabIndex = 20;
            this.label_PC11_TM.Text = "11";
            // 
            // label_PC10_TM
            // 
            this.label_PC10_TM.AutoSize = true;
            this.label_PC10_TM.Location = new System.Drawing.Point(710, 21);
            this.label_PC10_TM.Name = "label_PC10_TM";
            this.label_PC10_TM.Size = new System.Drawing.Size(19, 13);
            this.label_PC10_TM.TabIndex = 9;
            this.label_PC10_TM.Text = "10";
            // 
            // label_PC9_TM
            // 
            this.label_PC9_TM.AutoSize = true;
            this.label_PC9_TM.Location = new System.Drawing.Point(636, 21);
            this.label_PC9_TM.Name = "label_PC9_TM";
            this.label_PC9_TM.Size = new System.Drawing.Size(13, 13);
            this.label_PC9_TM.TabIndex = 8;
            this.label_PC9_TM.Text = "9";
            // 
            // label_PC8_TM
            // 
            this.label_PC8_TM.AutoSize = true;
            this.label_PC8_TM.Location = new System.Drawing.Point(562, 21);
            this.label_PC8_TM.Name = "label_PC8_TM";
            this.label_PC8_TM.Size = new System.Drawing.Size(13, 13);
            this.label_PC8_TM.TabIndex = 7;
            this.label_PC8_TM.Text = "8";
            // 
            // label_PC7_TM
            // 
            this.label_PC7_TM.AutoSize = true;
            this.label_PC7_TM.Location = new System.Drawing.Point(488, 21);
            this.label_PC7_TM.Name = "label_PC7_TM";
            this.label_PC7_TM.Size = new System.Drawing.Size(13, 13);
            this.label_PC7_TM.TabIndex = 6;
            this.label_PC7_TM.Text = "7";
            // 
            // label_PC6_TM
            // 
            this.label_PC6_TM.AutoSize = true;
            this.label_PC6_TM.Location = new System.Drawing.Point(414, 21);
            this.label_PC6_TM.Name = "label_PC6_TM";
            this.label_PC6_TM.Size = new System.Drawing.Size(13, 13);
            this.label_PC6_TM.TabIndex = 5;
            this.label_PC6_TM.Text = "6";
            // 
            // label_PC5_TM
            // 
            this.label_PC5_TM.AutoSize = true;
            this.label_PC5_TM.Location = new System.Drawing.Point(340, 21);
            this.label_PC5_TM.Name = "label_PC5_TM";
            this.label_PC5_TM.Size = new System.Drawing.Size(13, 13);
            this.label_PC5_TM.TabIndex = 4;
            this.label_PC5_TM.Text = "5";
            // 
            // label_PC4_TM
            // 
            this.label_PC4_TM.AutoSize = true;
            this.label_PC4_TM.Location = new System.Drawing.Point(266, 21);
            this.label_PC4_TM.Name = "label_PC4_TM";
            this.label_PC4_TM.Size = new System.Drawing.Size(13, 13);
            this.label_PC4_TM.TabIndex = 3;
            this.label_PC4_TM.Text = "4";
            // 
            // label_PC3_TM
            // 
            this.label_PC3_TM.AutoSize = true;
            this.label_PC3_TM.Location = new System.Drawing.Point(192, 21);
            this.label_PC3_TM.Name = "label_PC3_TM";
            this.label_PC3_TM.Size = new System.Drawing.Size(13, 13);
            this.label_PC3_TM.TabIndex = 2;
            this.label_PC3_TM.Text = "3";
            // 
            // label_PC2_TM
            // 
            this.label_PC2_TM.AutoSize = true;
            this.label_PC2_TM.Location = new System.Drawing.Point(118, 21);
            this.label_PC2_TM.Name = "label_PC2_TM";
            this.label_PC2_TM.Size = new System.Drawing.Size(13, 13);
            this.label_PC2_TM.TabIndex = 1;
            this.label_PC2_TM.Text = "2";
            // 
            // label_PC1_TM
            // 
            this.label_PC1_TM.AutoSize = true;
            this.label_PC1_TM.Location = new System.Drawing.Point(44, 21);
            this.label_PC1_TM.Name = "label_PC1_TM";
            this.label_PC1_TM.Size = new System.Drawing.Size(13, 13);
            this.label_PC1_TM.TabIndex = 0;
            this.label_PC1_TM.Text = "1";
            // 
            // textBox_PC20_TM
            // 
            this.textBox_PC20_TM.Location = new System.Drawing.Point(687, 82);
            this.textBox_PC20_TM.MaxLength = 5;
            this.textBox_PC20_TM.Name = "textBox_PC20_TM";
            this.textBox_PC20_TM.Size = new System.Drawing.Size(72, 20);
            this.textBox_PC20_TM.TabIndex = 39;
            // 
            // textBox_PC19_TM
            // 
            this.textBox_PC19_TM.Location = new System.Drawing.Point(612, 82);
            this.textBox_PC19_TM.MaxLength = 5;
            this.textBox_PC19_TM.Name = "textBox_PC19_TM";
            this.textBox_PC19_TM.Size = new System.Drawing.Size(72, 20);
            this.textBox_PC19_TM.TabIndex = 38;
            // 
            // textBox_PC18_TM
            // 
            this.textBox_PC18_TM.Location = new System.Drawing.Point(537, 82);
            this.textBox_PC18_TM.MaxLength = 5;
            this.textBox_PC18_TM.Name = "textBox_PC18_TM";
            this.textBox_PC18_TM.Size = new System.Drawing.Size(72, 20);
            this.textBox_PC18_TM.TabIndex = 37;
            // 
            // textBox_PC17_TM
            // 
            this.textBox_PC17_TM.Location = new System.Drawing.Point(462, 82);
            this.textBox_PC17_TM.MaxLength = 5;
            this.textBox_PC17_TM.Name = "textBox_PC17_TM";
            this.textBox_PC17_TM.Size = new System.Drawing.Size(72, 20);
            this.textBox_PC17_TM.TabIndex = 36;
            // 
            // textBox_PC16_TM
            // 
            this.textBox_PC16_TM.Location = new System.Drawing.Point(387, 82);
            this.textBox_PC16_TM.MaxLength = 5;
            this.textBox_PC16_TM.Name = "textBox_PC16_TM";
            this.textBox_PC16_TM.Size = new System.Drawing.Size(72, 20);
            this.textBox_PC16_TM.TabIndex = 35;
            // 
            // textBox_PC15_TM
            // 
            this.textBox_PC15_TM.Location = new System.Drawing.Point(312, 82);
            this.textBox_PC15_TM.MaxLength = 5;
            this.textBox_PC15_TM.Name = "textBox_PC15_TM";
            this.textBox_PC15_TM.Size = new System.Drawing.Size(72, 20);
            this.textBox_PC15_TM.TabIndex = 34;
            // 
            // textBox_PC14_TM
            // 
            this.textBox_PC14_TM.Location = new System.Drawing.Point(237, 82);
            this.textBox_PC14_TM.MaxLength = 5;
            this.textBox_PC14_TM.Name = "textBox_PC14_TM";
            this.textBox_PC14_TM.Size = new System.Drawing.Size(72, 20);
            this.textBox_PC14_TM.TabIndex = 33;
            // 
            // textBox_PC13_TM
            // 
            this.textBox_PC13_TM.Location = new System.Drawing.Point(162, 82);
            this.textBox_PC13_TM.MaxLength = 5;
            this.textBox_PC13_TM.Name = "textBox_PC13_TM";
            this.textBox_PC13_TM.Size = new System.Drawing.Size(72, 20);
            this.textBox_PC13_TM.TabIndex = 32;
            // 
            // textBox_PC12_TM
            // 
            this.textBox_PC12_TM.Location = new System.Drawing.Point(87, 82);
            this.textBox_PC12_TM.MaxLength = 5;
            this.textBox_PC12_TM.Name = "textBox_PC12_TM";
            this.textBox_PC12_TM.Size = new System.Drawing.Size(72, 20);
            this.textBox_PC12_TM.TabIndex = 31;
            // 
            // textBox_PC11_TM
            // 
            this.textBox_PC11_TM.Location = new System.Drawing.Point(12, 82);
            this.textBox_PC11_TM.MaxLength = 5;
            this.textBox_PC11_TM.Name = "textBox_PC11_TM";
            this.textBox_PC11_TM.Size = new System.Drawing.Size(72, 20);
            this.textBox_PC11_TM.TabIndex = 30;
            // 
            // textBox_PC10_TM
            // 
            this.textBox_PC10_TM.Location = new System.Drawing.Point(687, 39);
            this.textBox_PC10_TM.MaxLength = 5;
            this.textBox_PC10_TM.Name = "textBox_PC10_TM";
            this.textBox_PC10_TM.Size = new System.Drawing.Size(72, 20);
            this.textBox_PC10_TM.TabIndex = 19;
            // 
            // textBox_PC9_TM
            // 
            this.textBox_PC9_TM.Location = new System.Drawing.Point(612, 39);
            this.textBox_PC9_TM.MaxLength = 5;
            this.textBox_PC9_TM.Name = "textBox_PC9_TM";
            this.textBox_PC9_TM.Size = new System.Drawing.Size(72, 20);
            this.textBox_PC9_TM.TabIndex = 18;
            // 
            // textBox_PC8_TM
            // 
            this.textBox_PC8_TM.Location = new System.Drawing.Point(537, 39);
            this.textBox_PC8_TM.MaxLength = 5;
            this.textBox_PC8_TM.Name = "textBox_PC8_TM";
            this.textBox_PC8_TM.Size = new System.Drawing.Size(72, 20);
            this.textBox_PC8_TM.TabIndex = 17;
            // 
            // textBox_PC7_TM
            // 
            this.textBox_PC7_TM.Location = new System.Drawing.Point(462, 39);
            this.textBox_PC7_TM.MaxLength = 5;
            this.textBox_PC7_TM.Name = "textBox_PC7_TM";
            this.textBox_PC7_TM.Size = new System.Drawing.Size(72, 20);
            this.textBox_PC7_TM.TabIndex = 16;
            // 
            // textBox_PC6_TM
            // 
            this.textBox_PC6_TM.Location = new System.Drawing.Point(387, 39);
            this.textBox_PC6_TM.MaxLength = 5;
            this.textBox_PC6_TM.Name = "textBox_PC6_TM";
            this.textBox_PC6_TM.Size = new System.Drawing.Size(72, 20);
            this.textBox_PC6_TM.TabIndex = 15;
            // 
            // textBox_PC5_TM
            // 
            this.textBox_PC5_TM.Location = new System.Drawing.Point(312, 39);
            this.textBox_PC5_TM.MaxLength = 5;
            this.textBox_PC5_TM.Name = "textBox_PC5_TM";
            this.textBox_PC5_TM.Size = new System.Drawing.Size(72, 20);
            this.textBox_PC5_TM.TabIndex = 14;
            // 
            // textBox_PC4_TM
            // 
            this.textBox_PC4_TM.Location = new System.Drawing.Point(237, 39);
            this.textBox_PC4_TM.MaxLength = 5;
            this.textBox_PC4_TM.Name = "textBox_PC4_TM";
            this.textBox_PC4_TM.Size = new System.Drawing.Size(72, 20);
            this.textBox_PC4_TM.TabIndex = 13;
            // 
            // textBox_PC3_TM
            // 
            this.textBox_PC3_TM.Location = new System.Drawing.Point(162, 39);
            this.textBox_PC3_TM.MaxLength = 5;
            this.textBox_PC3_TM.Name = "textBox_PC3_TM";
            this.textBox_PC3_TM.Size = new System.Drawing.Size(72, 20);
            this.textBox_PC3_TM.TabIndex = 12;
            // 
            // textBox_PC2_TM
            // 
            this.textBox_PC2_TM.Location = new System.Drawing.Point(87, 39);
            this.textBox_PC2_TM.MaxLength = 5;
            this.textBox_PC2_TM.Name = "textBox_PC2_TM";
            this.textBox_PC2_TM.Size = new System.Drawing.Size(72, 20);
            this.textBox_PC2_TM.TabIndex = 11;
            // 
            // textBox_PC1_TM
            // 
            this.textBox_PC1_TM.Location = new System.Drawing.Point(12, 39);
            this.textBox_PC1_TM.MaxLength = 5;
            this.textBox_PC1_TM.Name = "textBox_PC1_TM";
            this.textBox_PC1_TM.Size = new System.Drawing.Size(72, 20);
            this.textBox_PC1_TM.TabIndex = 10;
            // 
            // groupBox_PS_TM
            // 
            this.groupBox_PS_TM.Controls.Add(this.textBox_PS20_TM);
            this.groupBox_PS_TM.Controls.Add(this.label_PS20_TM);
            this.groupBox_PS_TM.Controls.Add(this.textBox_PS19_TM);
            this.groupBox_PS_TM.Controls.Add(this.label_PS19_TM);
            this.groupBox_PS_TM.Controls.Add(this.textBox_PS18_TM);
            this.groupBox_PS_TM.Controls.Add(this.label_PS18_TM);
            this.groupBox_PS_TM.Controls.Add(this.textBox_PS17_TM);
            this.groupBox_PS_TM.Controls.Add(this.label_PS17_TM);
            this.groupBox_PS_TM.Controls.Add(this.textBox_PS16_TM);
            this.groupBox_PS_TM.Controls.Add(this.label_PS16_TM);
            this.groupBox_PS_TM.Controls.Add(this.textBox_PS15_TM);
            this.groupBox_PS_TM.Controls.Add(this.label_PS15_TM);
            this.groupBox_PS_TM.Controls.Add(this.textBox_PS14_TM);
            this.groupBox_PS_TM.Controls.Add(this.label_PS14_TM);
            this.groupBox_PS_TM.Controls.Add(this.textBox_PS13_TM);
            this.groupBox_PS_TM.Controls.Add(this.label_PS13_TM);
            this.groupBox_PS_TM.Controls.Add(this.textBox_PS12_TM);
            this.groupBox_PS_TM.Controls.Add(this.label_PS12_TM);
            this.groupBox_PS_TM.Controls.Add(this.textBox_PS11_TM);
            this.groupBox_PS_TM.Controls.Add(this.label_PS11_TM);
            this.groupBox_PS_TM.Controls.Add(this.textBox_PS10_TM);
            this.groupBox_PS_TM.Controls.Add(this.label_PS10_TM);
            this.groupBox_PS_TM.Controls.Add(this.textBox_PS9_TM);
            this.groupBox_PS_TM.Controls.Add(this.label_PS9_TM);
            this.groupBox_PS_TM.Controls.Add(this.textBox_PS8_TM);
            this.groupBox_PS_TM.Controls.Add(this.label_PS8_TM);
            this.groupBox_PS_TM.Controls.Add(this.textBox_PS7_TM);
            this.groupBox_PS_TM.Controls.Add(this.label_PS7_TM);
            this.groupBox_PS_TM.Controls.Add(this.textBox_PS6_TM);
            this.groupBox_PS_TM.Controls.Add(this.label_PS6_TM);
            this.groupBox_PS_TM.Controls.Add(this.textBox_PS5_TM);
            this.groupBox_PS_TM.Controls.Add(this.label_PS5_TM);
            this.groupBox_PS_TM.Controls.Add(this.textBox_PS4_TM);
            this.groupBox_PS_TM.Controls.Add(this.label_PS4_TM);
            this.groupBox_PS_TM.Controls.Add(this.textBox_PS3_TM);
            this.groupBox_PS_TM.Controls.Add(this.label_PS3_TM);
            this.groupBox_PS_TM.Controls.Add(this.textBox_PS2_TM);
            this.groupBox_PS_TM.Controls.Add(this.label_PS2_TM);
            this.groupBox_PS_TM.Controls.Add(this.label_PS1_TM);
            this.groupBox_PS_TM.Controls.Add(this.textBox_PS1_TM);
            this.groupBox_PS_TM.Location = new System.Drawing.Point(21, 205);
            this.groupBox_PS_TM.Name = "groupBox_PS_TM";
            this.groupBox_PS_TM.Size = new System.Drawing.Size(771, 113);
            this.groupBox_PS_TM.TabIndex = 3;
            this.groupBox_PS_TM.TabStop = false;
            this.groupBox_PS_TM.Text = "Power Sense APC Input";
            // 
            // textBox_PS20_TM
            // 
            this.textBox_PS20_TM.Location = new System.Drawing.Point(687, 80);
            this.textBox_PS20_TM.MaxLength = 5;
            this.textBox_PS20_TM.Name = "textBox_PS20_TM";
            this.textBox_PS20_TM.Size = new System.Drawing.Size(72, 20);
            this.textBox_PS20_TM.TabIndex = 39;
            // 
            // label_PS20_TM
            // 
            this.label_PS20_TM.AutoSize = true;
            this.label_PS20_TM.Location = new System.Drawing.Point(710, 62);
            this.label_PS20_TM.Name = "label_PS20_TM";
            this.label_PS20_TM.Size = new System.Drawing.Size(19, 13);
            this.label_PS20_TM.TabIndex = 29;
            this.label_PS20_TM.Text = "20";
            // 
            // textBox_PS19_TM
            // 
            this.textBox_PS19_TM.Location = new System.Drawing.Point(612, 80);
            this.textBox_PS19_TM.MaxLength = 5;
            this.textBox_PS19_TM.Name = "textBox_PS19_TM";
            this.textBox_PS19_TM.Size = new System.Drawing.Size(72, 20);
            this.textBox_PS19_TM.TabIndex = 38;
            // 
            // label_PS19_TM
            // 
            this.label_PS19_TM.AutoSize = true;
            this.label_PS19_TM.Location = new System.Drawing.Point(636, 62);
            this.label_PS19_TM.Name = "label_PS19_TM";
            this.label_PS19_TM.Size = new System.Drawing.Size(19, 13);
            this.label_PS19_TM.TabIndex = 28;
            this.label_PS19_TM.Text = "19";
            // 
            // textBox_PS18_TM
            // 
            this.textBox_PS18_TM.Location = new System.Drawing.Point(537, 80);
            this.textBox_PS18_TM.MaxLength = 5;
            this.textBox_PS18_TM.Name = "textBox_PS18_TM";
            this.textBox_PS18_TM.Size = new System.Drawing.Size(72, 20);
            this.textBox_PS18_TM.TabIndex = 37;
            // 
            // label_PS18_TM
            // 
            this.label_PS18_TM.AutoSize = true;
            this.label_PS18_TM.Location = new System.Drawing.Point(562, 62);
            this.label_PS18_TM.Name = "label_PS18_TM";
            this.label_PS18_TM.Size = new System.Drawing.Size(19, 13);
            this.label_PS18_TM.TabIndex = 27;
            this.label_PS18_TM.Text = "18";
            // 
            // textBox_PS17_TM
            // 
            this.textBox_PS17_TM.Location = new System.Drawing.Point(462, 80);
            this.textBox_PS17_TM.MaxLength = 5;
            this.textBox_PS17_TM.Name = "textBox_PS17_TM";
            this.textBox_PS17_TM.Size = new System.Drawing.Size(72, 20);
            this.textBox_PS17_TM.TabIndex = 36;
            // 
            // label_PS17_TM
            // 
            this.label_PS17_TM.AutoSize = true;
            this.label_PS17_TM.Location = new System.Drawing.Point(487, 62);
            this.label_PS17_TM.Name = "label_PS17_TM";
            this.label_PS17_TM.Size = new System.Drawing.Size(19, 13);
            this.label_PS17_TM.TabIndex = 26;
            this.label_PS17_TM.Text = "17";
            // 
            // textBox_PS16_TM
            // 
            this.textBox_PS16_TM.Location = new System.Drawing.Point(387, 80);
            this.textBox_PS16_TM.MaxLength = 5;
            this.textBox_PS16_TM.Name = "textBox_PS16_TM";
            this.textBox_PS16_TM.Size = new System.Drawing.Size(72, 20);
            this.textBox_PS16_TM.TabIndex = 35;
            // 
            // label_PS16_TM
            // 
            this.label_PS16_TM.AutoSize = true;
            this.label_PS16_TM.Location = new System.Drawing.Point(413, 62);
            this.label_PS16_TM.Name = "label_PS16_TM";
            this.label_PS16_TM.Size = new System.Drawing.Size(19, 13);
            this.label_PS16_TM.TabIndex = 25;
            this.label_PS16_TM.Text = "16";
            // 
            // textBox_PS15_TM
            // 
            this.textBox_PS15_TM.Location = new System.Drawing.Point(312, 80);
            this.textBox_PS15_TM.MaxLength = 5;
            this.textBox_PS15_TM.Name = "textBox_PS15_TM";
            this.textBox_PS15_TM.Size = new System.Drawing.Size(72, 20);
            this.textBox_PS15_TM.TabIndex = 34;
            // 
            // label_PS15_TM
            // 
            this.label_PS15_TM.AutoSize = true;
            this.label_PS15_TM.Location = new System.Drawing.Point(339, 62);
            this.label_PS15_TM.Name = "label_PS15_TM";
            this.label_PS15_TM.Size = new System.Drawing.Size(19, 13);
            this.label_PS15_TM.TabIndex = 24;
            this.label_PS15_TM.Text = "15";
            // 
            // textBox_PS14_TM
            // 
            this.textBox_PS14_TM.Location = new System.Drawing.Point(237, 80);
            this.textBox_PS14_TM.MaxLength = 5;
            this.textBox_PS14_TM.Name = "textBox_PS14_TM";
            this.textBox_PS14_TM.Size = new System.Drawing.Size(72, 20);
            this.textBox_PS14_TM.TabIndex = 33;
            // 
            // label_PS14_TM
            // 
            this.label_PS14_TM.AutoSize = true;
            this.label_PS14_TM.Location = new System.Drawing.Point(265, 62);
            this.label_PS14_TM.Name = "label_PS14_TM";
            this.label_PS14_TM.Size = new System.Drawing.Size(19, 13);
            this.label_PS14_TM.TabIndex = 23;
            this.label_PS14_TM.Text = "14";
            // 
            // textBox_PS13_TM
            // 
            this.textBox_PS13_TM.Location = new System.Drawing.Point(162, 80);
            this.textBox_PS13_TM.MaxLength = 5;
            this.textBox_PS13_TM.Name = "textBox_PS13_TM";
            this.textBox_PS13_TM.Size = new System.Drawing.Size(72, 20);
            this.textBox_PS13_TM.TabIndex = 32;
            // 
            // label_PS13_TM
            // 
            this.label_PS13_TM.AutoSize = true;
            this.label_PS13_TM.Location = new System.Drawing.Point(190, 62);
            this.label_PS13_TM.Name = "label_PS13_TM";
            this.label_PS13_TM.Size = new System.Drawing.Size(19, 13);
            this.label_PS13_TM.TabIndex = 22;
            this.label_PS13_TM.Text = "13";
            // 
            // textBox_PS12_TM
            // 
            this.textBox_PS12_TM.Location = new System.Drawing.Point(87, 80);
            this.textBox_PS12_TM.MaxLength = 5;
            this.textBox_PS12_TM.Name = "textBox_PS12_TM";
            this.textBox_PS12_TM.Size = new System.Drawing.Size(72, 20);
            this.textBox_PS12_TM.TabIndex = 31;
            // 
            // label_PS12_TM
            // 
            this.label_PS12_TM.AutoSize = true;
            this.label_PS12_TM.Location = new System.Drawing.Point(115, 62);
            this.label_PS12_TM.Name = "label_PS12_TM";
            this.label_PS12_TM.Size = new System.Drawing.Size(19, 13);
            this.label_PS12_TM.TabIndex = 21;
            this.label_PS12_TM.Text = "12";
            // 
            // textBox_PS11_TM
            // 
            this.textBox_PS11_TM.Location = new System.Drawing.Point(12, 80);
            this.textBox_PS11_TM.MaxLength = 5;
            this.textBox_PS11_TM.Name = "textBox_PS11_TM";
            this.textBox_PS11_TM.Size = new System.Drawing.Size(72, 20);
            this.textBox_PS11_TM.TabIndex = 30;
            // 
            // label_PS11_TM
            // 
            this.label_PS11_TM.AutoSize = true;
            this.label_PS11_TM.Location = new System.Drawing.Point(39, 62);
            this.label_PS11_TM.Name = "label_PS11_TM";
            this.label_PS11_TM.Size = new System.Drawing.Size(19, 13);
            this.label_PS11_TM.TabIndex = 20;
            this.label_PS11_TM.Text = "11";
            // 
            // textBox_PS10_TM
            // 
            this.textBox_PS10_TM.Location = new System.Drawing.Point(687, 37);
            this.textBox_PS10_TM.MaxLength = 5;
            this.textBox_PS10_TM.Name = "textBox_PS10_TM";
            this.textBox_PS10_TM.Size = new System.Drawing.Size(72, 20);
            this.textBox_PS10_TM.TabIndex = 19;
            // 
            // label_PS10_TM
            // 
            this.label_PS10_TM.AutoSize = true;
            this.label_PS10_TM.Location = new System.Drawing.Point(710, 20);
            this.label_PS10_TM.Name = "label_PS10_TM";
            this.label_PS10_TM.Size = new System.Drawing.Size(19, 13);
            this.label_PS10_TM.TabIndex = 9;
            this.label_PS10_TM.Text = "10";
            // 
            // textBox_PS9_TM
            // 
            this.textBox_PS9_TM.Location = new System.Drawing.Point(612, 37);
            this.textBox_PS9_TM.MaxLength = 5;
            this.textBox_PS9_TM.Name = "textBox_PS9_TM";
            this.textBox_PS9_TM.Size = new System.Drawing.Size(72, 20);
            this.textBox_PS9_TM.TabIndex = 18;
            // 
            // label_PS9_TM
            // 
            this.label_PS9_TM.AutoSize = true;
            this.label_PS9_TM.Location = new System.Drawing.Point(636, 20);
            this.label_PS9_TM.Name = "label_PS9_TM";
            this.label_PS9_TM.Size = new System.Drawing.Size(13, 13);
            this.label_PS9_TM.TabIndex = 8;
            this.label_PS9_TM.Text = "9";
            // 
            // textBox_PS8_TM
            // 
            this.textBox_PS8_TM.Location = new System.Drawing.Point(537, 37);
            this.textBox_PS8_TM.MaxLength = 5;
            this.textBox_PS8_TM.Name = "textBox_PS8_TM";
            this.textBox_PS8_TM.Size = new System.Drawing.Size(72, 20);
            this.textBox_PS8_TM.TabIndex = 17;
            // 
            // label_PS8_TM
            // 
            this.label_PS8_TM.AutoSize = true;
            this.label_PS8_TM.Location = new System.Drawing.Point(562, 20);
            this.label_PS8_TM.Name = "label_PS8_TM";
            this.label_PS8_TM.Size = new System.Drawing.Size(13, 13);
            this.label_PS8_TM.TabIndex = 7;
            this.label_PS8_TM.Text = "8";
            // 
            // textBox_PS7_TM
            // 
            this.textBox_PS7_TM.Location = new System.Drawing.Point(462, 37);
            this.textBox_PS7_TM.MaxLength = 5;
            this.textBox_PS7_TM.Name = "textBox_PS7_TM";
            this.textBox_PS7_TM.Size = new System.Drawing.Size(72, 20);
            this.textBox_PS7_TM.TabIndex = 16;
            // 
            // label_PS7_TM
            // 
            this.label_PS7_TM.AutoSize = true;
            this.label_PS7_TM.Location = new System.Drawing.Point(488, 20);
            this.label_PS7_TM.Name = "label_PS7_TM";
            this.label_PS7_TM.Size = new System.Drawing.Size(13, 13);
            this.label_PS7_TM.TabIndex = 6;
            this.label_PS7_TM.Text = "7";
            // 
            // textBox_PS6_TM
            // 
            this.textBox_PS6_TM.Location = new System.Drawing.Point(387, 37);
            this.textBox_PS6_TM.MaxLength = 5;
            this.textBox_PS6_TM.Name = "textBox_PS6_TM";
            this.textBox_PS6_TM.Size = new System.Drawing.Size(72, 20);
            this.textBox_PS6_TM.TabIndex = 15;
            // 
            // label_PS6_TM
            // 
            this.label_PS6_TM.AutoSize = true;
            this.label_PS6_TM.Location = new System.Drawing.Point(414, 20);
            this.label_PS6_TM.Name = "label_PS6_TM";
            this.label_PS6_TM.Size = new System.Drawing.Size(13, 13);
            this.label_PS6_TM.TabIndex = 5;
            this.label_PS6_TM.Text = "6";
            // 
            // textBox_PS5_TM
            // 
            this.textBox_PS5_TM.Location = new System.Drawing.Point(312, 37);
            this.textBox_PS5_TM.MaxLength = 5;
            this.textBox_PS5_TM.Name = "textBox_PS5_TM";
            this.textBox_PS5_TM.Size = new System.Drawing.Size(72, 20);
            this.textBox_PS5_TM.TabIndex = 14;
            // 
            // label_PS5_TM
            // 
            this.label_PS5_TM.AutoSize = true;
            this.label_PS5_TM.Location = new System.Drawing.Point(340, 20);
            this.label_PS5_TM.Name = "label_PS5_TM";
            this.label_PS5_TM.Size = new System.Drawing.Size(13, 13);
            this.label_PS5_TM.TabIndex = 4;
            this.label_PS5_TM.Text = "5";
            // 
            // textBox_PS4_TM
            // 
            this.textBox_PS4_TM.Location = new System.Drawing.Point(237, 37);
            this.textBox_PS4_TM.MaxLength = 5;
            this.textBox_PS4_TM.Name = "textBox_PS4_TM";
            this.textBox_PS4_TM.Size = new System.Drawing.Size(72, 20);
            this.textBox_PS4_TM.TabIndex = 13;
            // 
            // label_PS4_TM
            // 
            this.label_PS4_TM.AutoSize = true;
            this.label_PS4_TM.Location = new System.Drawing.Point(266, 20);
            this.label_PS4_TM.Name = "label_PS4_TM";
            this.label_PS4_TM.Size = new System.Drawing.Size(13, 13);
            this.label_PS4_TM.TabIndex = 3;
            this.label_PS4_TM.Text = "4";
            // 
            // textBox_PS3_TM
            // 
            this.textBox_PS3_TM.Location = new System.Drawing.Point(162, 37);
            this.textBox_PS3_TM.MaxLength = 5;
            this.textBox_PS3_TM.Name = "textBox_PS3_TM";
            this.textBox_PS3_TM.Size = new System.Drawing.Size(72, 20);
            this.textBox_PS3_TM.TabIndex = 12;
            // 
            // label_PS3_TM
            // 
            this.label_PS3_TM.AutoSize = true;
            this.label_PS3_TM.Location = new System.Drawing.Point(192, 20);
            this.label_PS3_TM.Name = "label_PS3_TM";
            this.label_PS3_TM.Size = new System.Drawing.Size(13, 13);
            this.label_PS3_TM.TabIndex = 2;
            this.label_PS3_TM.Text = "3";
            // 
            // textBox_PS2_TM
            // 
            this.textBox_PS2_TM.Location = new System.Drawing.Point(87, 37);
            this.textBox_PS2_TM.MaxLength = 5;
            this.textBox_PS2_TM.Name = "textBox_PS2_TM";
            this.textBox_PS2_TM.Size = new System.Drawing.Size(72, 20);
            this.textBox_PS2_TM.TabIndex = 11;
            // 
            // label_PS2_TM
            // 
            this.label_PS2_TM.AutoSize = true;
            this.label_PS2_TM.Location = new System.Drawing.Point(118, 19);
            this.label_PS2_TM.Name = "label_PS2_TM";
            this.label_PS2_TM.Size = new System.Drawing.Size(13, 13);
            this.label_PS2_TM.TabIndex = 1;
            this.label_PS2_TM.Text = "2";
            // 
            // label_PS1_TM
            // 
            this.label_PS1_TM.AutoSize = true;
            this.label_PS1_TM.Location = new System.Drawing.Point(44, 19);
            this.label_PS1_TM.Name = "label_PS1_TM";
            this.label_PS1_TM.Size = new System.Drawing.Size(13, 13);
            this.label_PS1_TM.TabIndex = 0;
            this.label_PS1_TM.Text = "1";
            // 
            // textBox_PS1_TM
            // 
            this.textBox_PS1_TM.Location = new System.Drawing.Point(12, 37);
            this.textBox_PS1_TM.MaxLength = 5;
            this.textBox_PS1_TM.Name = "textBox_PS1_TM";
            this.textBox_PS1_TM.Size = new System.Drawing.Size(72, 20);
            this.textBox_PS1_TM.TabIndex = 10;
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.textBox_TxPower_TH);
            this.tabPage6.Controls.Add(this.label_TxPower_TH);
            this.tabPage6.Controls.Add(this.groupBox_PC_TH);
            this.tabPage6.Controls.Add(this.groupBox_PS_TH);
            this.tabPage6.Location = new System.Drawing.Point(4, 22);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Size = new System.Drawing.Size(814, 341);
            this.tabPage6.TabIndex = 2;
            this.tabPage6.Text = "Tx Power High";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // textBox_TxPower_TH
            // 
            this.textBox_TxPower_TH.Location = new System.Drawing.Point(150, 37);
            this.textBox_TxPower_TH.MaxLength = 5;
            this.textBox_TxPower_TH.Name = "textBox_TxPower_TH";
            this.textBox_TxPower_TH.Size = new System.Drawing.Size(110, 20);
            this.textBox_TxPower_TH.TabIndex = 1;
            // 
            // label_TxPower_TH
            // 
            this.label_TxPower_TH.AutoSize = true;
            this.label_TxPower_TH.Location = new System.Drawing.Point(92, 40);
            this.label_TxPower_TH.Name = "label_TxPower_TH";
            this.label_TxPower_TH.Size = new System.Drawing.Size(52, 13);
            this.label_TxPower_TH.TabIndex = 0;
            this.label_TxPower_TH.Text = "Tx Power";
            // 
            // groupBox_PC_TH
            // 
            this.groupBox_PC_TH.Controls.Add(this.label_PC20_TH);
            this.groupBox_PC_TH.Controls.Add(this.label_PC19_TH);
            this.groupBox_PC_TH.Controls.Add(this.label_PC18_TH);
            this.groupBox_PC_TH.Controls.Add(this.label_PC17_TH);
            this.groupBox_PC_TH.Controls.Add(this.label_PC16_TH);
            this.groupBox_PC_TH.Controls.Add(this.label_PC15_TH);
            this.groupBox_PC_TH.Controls.Add(this.label_PC14_TH);
            this.groupBox_PC_TH.Controls.Add(this.label_PC13_TH);
            this.groupBox_PC_TH.Controls.Add(this.label_PC12_TH);
            this.groupBox_PC_TH.Controls.Add(this.label_PC11_TH);
            this.groupBox_PC_TH.Controls.Add(this.label_PC10_TH);
            this.groupBox_PC_TH.Controls.Add(this.label_PC9_TH);
            this.groupBox_PC_TH.Controls.Add(this.label_PC8_TH);
            this.groupBox_PC_TH.Controls.Add(this.label_PC7_TH);
            this.groupBox_PC_TH.Controls.Add(this.label_PC6_TH);
            this.groupBox_PC_TH.Controls.Add(this.label_PC5_TH);
            this.groupBox_PC_TH.Controls.Add(this.label_PC4_TH);
            this.groupBox_PC_TH.Controls.Add(this.label_PC3_TH);
            this.groupBox_PC_TH.Controls.Add(this.label_PC2_TH);
            this.groupBox_PC_TH.Controls.Add(this.label_PC1_TH);
            this.groupBox_PC_TH.Controls.Add(this.textBox_PC20_TH);
            this.groupBox_PC_TH.Controls.Add(this.textBox_PC19_TH);
            this.groupBox_PC_TH.Controls.Add(this.textBox_PC18_TH);
            this.groupBox_PC_TH.Controls.Add(this.textBox_PC17_TH);
            this.groupBox_PC_TH.Controls.Add(this.textBox_PC16_TH);
            this.groupBox_PC_TH.Controls.Add(this.textBox_PC15_TH);
            this.groupBox_PC_TH.Controls.Add(this.textBox_PC14_TH);
            this.groupBox_PC_TH.Controls.Add(this.textBox_PC13_TH);
            this.groupBox_PC_TH.Controls.Add(this.textBox_PC12_TH);
            this.groupBox_PC_TH.Controls.Add(this.textBox_PC11_TH);
            this.groupBox_PC_TH.Controls.Add(this.textBox_PC10_TH);
            this.groupBox_PC_TH.Controls.Add(this.textBox_PC9_TH);
            this.groupBox_PC_TH.Controls.Add(this.textBox_PC8_TH);
            this.groupBox_PC_TH.Controls.Add(this.textBox_PC7_TH);
            this.groupBox_PC_TH.Controls.Add(this.textBox_PC6_TH);
            this.groupBox_PC_TH.Controls.Add(this.textBox_PC5_TH);
            this.groupBox_PC_TH.Controls.Add(this.textBox_PC4_TH);
            this.groupBox_PC_TH.Controls.Add(this.textBox_PC3_TH);
            this.groupBox_PC_TH.Controls.Add(this.textBox_PC2_TH);
            this.groupBox_PC_TH.Controls.Add(this.textBox_PC1_TH);
            this.groupBox_PC_TH.Location = new System.Drawing.Point(21, 86);
            this.groupBox_PC_TH.Name = "groupBox_PC_TH";
            this.groupBox_PC_TH.Size = new System.Drawing.Size(771, 113);
            this.groupBox_PC_TH.TabIndex = 2;
            this.groupBox_PC_TH.TabStop = false;
            this.groupBox_PC_TH.Text = "Power Control APC Output";
            // 
            // label_PC20_TH
            // 
            this.label_PC20_TH.AutoSize = true;
            this.label_PC20_TH.Location = new System.Drawing.Point(711, 64);
            this.label_PC20_TH.Name = "label_PC20_TH";
            this.label_PC20_TH.Size = new System.Drawing.Size(19, 13);
            this.label_PC20_TH.TabIndex = 39;
            this.label_PC20_TH.Text = "20";
            // 
            // label_PC19_TH
            // 
            this.label_PC19_TH.AutoSize = true;
            this.label_PC19_TH.Location = new System.Drawing.Point(638, 64);
            this.label_PC19_TH.Name = "label_PC19_TH";
            this.label_PC19_TH.Size = new System.Drawing.Size(19, 13);
            this.label_PC19_TH.TabIndex = 38;
        }
    }
}
