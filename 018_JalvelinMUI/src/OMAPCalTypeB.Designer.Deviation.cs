namespace Jalvelin.MUI
{
    partial class OMAPCalTypeB
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponentPart3()
        {
            this.label_PC19_TH.Text = "19";

            this.label_PC18_TH.AutoSize = true;
            this.label_PC18_TH.Location = new System.Drawing.Point(563, 64);
            this.label_PC18_TH.Name = "label_PC18_TH";
            this.label_PC18_TH.Size = new System.Drawing.Size(19, 13);
            this.label_PC18_TH.TabIndex = 37;
            this.label_PC18_TH.Text = "18";

            // 
            // label_PC17_TH
            // 
            this.label_PC17_TH.AutoSize = true;
            this.label_PC17_TH.Location = new System.Drawing.Point(488, 64);
            this.label_PC17_TH.Name = "label_PC17_TH";
            this.label_PC17_TH.Size = new System.Drawing.Size(19, 13);
            this.label_PC17_TH.TabIndex = 36;
            this.label_PC17_TH.Text = "17";
            // 
            // label_PC16_TH
            // 
            this.label_PC16_TH.AutoSize = true;
            this.label_PC16_TH.Location = new System.Drawing.Point(413, 64);
            this.label_PC16_TH.Name = "label_PC16_TH";
            this.label_PC16_TH.Size = new System.Drawing.Size(19, 13);
            this.label_PC16_TH.TabIndex = 35;
            this.label_PC16_TH.Text = "16";
            // 
            // label_PC15_TH
            // 
            this.label_PC15_TH.AutoSize = true;
            this.label_PC15_TH.Location = new System.Drawing.Point(339, 64);
            this.label_PC15_TH.Name = "label_PC15_TH";
            this.label_PC15_TH.Size = new System.Drawing.Size(19, 13);
            this.label_PC15_TH.TabIndex = 34;
            this.label_PC15_TH.Text = "15";
            // 
            // label_PC14_TH
            // 
            this.label_PC14_TH.AutoSize = true;
            this.label_PC14_TH.Location = new System.Drawing.Point(263, 64);
            this.label_PC14_TH.Name = "label_PC14_TH";
            this.label_PC14_TH.Size = new System.Drawing.Size(19, 13);
            this.label_PC14_TH.TabIndex = 33;
            this.label_PC14_TH.Text = "14";
            // 
            // label_PC13_TH
            // 
            this.label_PC13_TH.AutoSize = true;
            this.label_PC13_TH.Location = new System.Drawing.Point(187, 64);
            this.label_PC13_TH.Name = "label_PC13_TH";
            this.label_PC13_TH.Size = new System.Drawing.Size(19, 13);
            this.label_PC13_TH.TabIndex = 32;
            this.label_PC13_TH.Text = "13";
            // 
            // label_PC12_TH
            // 
            this.label_PC12_TH.AutoSize = true;
            this.label_PC12_TH.Location = new System.Drawing.Point(113, 64);
            this.label_PC12_TH.Name = "label_PC12_TH";
            this.label_PC12_TH.Size = new System.Drawing.Size(19, 13);
            this.label_PC12_TH.TabIndex = 31;
            this.label_PC12_TH.Text = "12";
            // 
            // label_PC11_TH
            // 
            this.label_PC11_TH.AutoSize = true;
            this.label_PC11_TH.Location = new System.Drawing.Point(39, 64);
            this.label_PC11_TH.Name = "label_PC11_TH";
            this.label_PC11_TH.Size = new System.Drawing.Size(19, 13);
            this.label_PC11_TH.TabIndex = 30;
            this.label_PC11_TH.Text = "11";
            // 
            // label_PC10_TH
            // 
            this.label_PC10_TH.AutoSize = true;
            this.label_PC10_TH.Location = new System.Drawing.Point(710, 21);
            this.label_PC10_TH.Name = "label_PC10_TH";
            this.label_PC10_TH.Size = new System.Drawing.Size(19, 13);
            this.label_PC10_TH.TabIndex = 29;
            this.label_PC10_TH.Text = "10";
            // 
            // label_PC9_TH
            // 
            this.label_PC9_TH.AutoSize = true;
            this.label_PC9_TH.Location = new System.Drawing.Point(636, 21);
            this.label_PC9_TH.Name = "label_PC9_TH";
            this.label_PC9_TH.Size = new System.Drawing.Size(13, 13);
            this.label_PC9_TH.TabIndex = 28;
            this.label_PC9_TH.Text = "9";
            // 
            // label_PC8_TH
            // 
            this.label_PC8_TH.AutoSize = true;
            this.label_PC8_TH.Location = new System.Drawing.Point(562, 21);
            this.label_PC8_TH.Name = "label_PC8_TH";
            this.label_PC8_TH.Size = new System.Drawing.Size(13, 13);
            this.label_PC8_TH.TabIndex = 27;
            this.label_PC8_TH.Text = "8";
            // 
            // label_PC7_TH
            // 
            this.label_PC7_TH.AutoSize = true;
            this.label_PC7_TH.Location = new System.Drawing.Point(488, 21);
            this.label_PC7_TH.Name = "label_PC7_TH";
            this.label_PC7_TH.Size = new System.Drawing.Size(13, 13);
            this.label_PC7_TH.TabIndex = 26;
            this.label_PC7_TH.Text = "7";
            // 
            // label_PC6_TH
            // 
            this.label_PC6_TH.AutoSize = true;
            this.label_PC6_TH.Location = new System.Drawing.Point(414, 21);
            this.label_PC6_TH.Name = "label_PC6_TH";
            this.label_PC6_TH.Size = new System.Drawing.Size(13, 13);
            this.label_PC6_TH.TabIndex = 25;
            this.label_PC6_TH.Text = "6";
            // 
            // label_PC5_TH
            // 
            this.label_PC5_TH.AutoSize = true;
            this.label_PC5_TH.Location = new System.Drawing.Point(340, 21);
            this.label_PC5_TH.Name = "label_PC5_TH";
            this.label_PC5_TH.Size = new System.Drawing.Size(13, 13);
            this.label_PC5_TH.TabIndex = 24;
            this.label_PC5_TH.Text = "5";
            // 
            // label_PC4_TH
            // 
            this.label_PC4_TH.AutoSize = true;
            this.label_PC4_TH.Location = new System.Drawing.Point(266, 21);
            this.label_PC4_TH.Name = "label_PC4_TH";
            this.label_PC4_TH.Size = new System.Drawing.Size(13, 13);
            this.label_PC4_TH.TabIndex = 23;
            this.label_PC4_TH.Text = "4";
            // 
            // label_PC3_TH
            // 
            this.label_PC3_TH.AutoSize = true;
            this.label_PC3_TH.Location = new System.Drawing.Point(192, 21);
            this.label_PC3_TH.Name = "label_PC3_TH";
            this.label_PC3_TH.Size = new System.Drawing.Size(13, 13);
            this.label_PC3_TH.TabIndex = 22;
            this.label_PC3_TH.Text = "3";
            // 
            // label_PC2_TH
            // 
            this.label_PC2_TH.AutoSize = true;
            this.label_PC2_TH.Location = new System.Drawing.Point(118, 21);
            this.label_PC2_TH.Name = "label_PC2_TH";
            this.label_PC2_TH.Size = new System.Drawing.Size(13, 13);
            this.label_PC2_TH.TabIndex = 21;
            this.label_PC2_TH.Text = "2";
            // 
            // label_PC1_TH
            // 
            this.label_PC1_TH.AutoSize = true;
            this.label_PC1_TH.Location = new System.Drawing.Point(44, 21);
            this.label_PC1_TH.Name = "label_PC1_TH";
            this.label_PC1_TH.Size = new System.Drawing.Size(13, 13);
            this.label_PC1_TH.TabIndex = 20;
            this.label_PC1_TH.Text = "1";
            // 
            // textBox_PC20_TH
            // 
            this.textBox_PC20_TH.Location = new System.Drawing.Point(687, 82);
            this.textBox_PC20_TH.MaxLength = 5;
            this.textBox_PC20_TH.Name = "textBox_PC20_TH";
            this.textBox_PC20_TH.Size = new System.Drawing.Size(72, 20);
            this.textBox_PC20_TH.TabIndex = 19;
            // 
            // textBox_PC19_TH
            // 
            this.textBox_PC19_TH.Location = new System.Drawing.Point(612, 82);
            this.textBox_PC19_TH.MaxLength = 5;
            this.textBox_PC19_TH.Name = "textBox_PC19_TH";
            this.textBox_PC19_TH.Size = new System.Drawing.Size(72, 20);
            this.textBox_PC19_TH.TabIndex = 18;
            // 
            // textBox_PC18_TH
            // 
            this.textBox_PC18_TH.Location = new System.Drawing.Point(537, 82);
            this.textBox_PC18_TH.MaxLength = 5;
            this.textBox_PC18_TH.Name = "textBox_PC18_TH";
            this.textBox_PC18_TH.Size = new System.Drawing.Size(72, 20);
            this.textBox_PC18_TH.TabIndex = 17;
            // 
            // textBox_PC17_TH
            // 
            this.textBox_PC17_TH.Location = new System.Drawing.Point(462, 82);
            this.textBox_PC17_TH.MaxLength = 5;
            this.textBox_PC17_TH.Name = "textBox_PC17_TH";
            this.textBox_PC17_TH.Size = new System.Drawing.Size(72, 20);
            this.textBox_PC17_TH.TabIndex = 16;
            // 
            // textBox_PC16_TH
            // 
            this.textBox_PC16_TH.Location = new System.Drawing.Point(387, 82);
            this.textBox_PC16_TH.MaxLength = 5;
            this.textBox_PC16_TH.Name = "textBox_PC16_TH";
            this.textBox_PC16_TH.Size = new System.Drawing.Size(72, 20);
            this.textBox_PC16_TH.TabIndex = 15;
            // 
            // textBox_PC15_TH
            // 
            this.textBox_PC15_TH.Location = new System.Drawing.Point(312, 82);
            this.textBox_PC15_TH.MaxLength = 5;
            this.textBox_PC15_TH.Name = "textBox_PC15_TH";
            this.textBox_PC15_TH.Size = new System.Drawing.Size(72, 20);
            this.textBox_PC15_TH.TabIndex = 14;
            // 
            // textBox_PC14_TH
            // 
            this.textBox_PC14_TH.Location = new System.Drawing.Point(237, 82);
            this.textBox_PC14_TH.MaxLength = 5;
            this.textBox_PC14_TH.Name = "textBox_PC14_TH";
            this.textBox_PC14_TH.Size = new System.Drawing.Size(72, 20);
            this.textBox_PC14_TH.TabIndex = 13;
            // 
            // textBox_PC13_TH
            // 
            this.textBox_PC13_TH.Location = new System.Drawing.Point(162, 82);
            this.textBox_PC13_TH.MaxLength = 5;
            this.textBox_PC13_TH.Name = "textBox_PC13_TH";
            this.textBox_PC13_TH.Size = new System.Drawing.Size(72, 20);
            this.textBox_PC13_TH.TabIndex = 12;
            // 
            // textBox_PC12_TH
            // 
            this.textBox_PC12_TH.Location = new System.Drawing.Point(87, 82);
            this.textBox_PC12_TH.MaxLength = 5;
            this.textBox_PC12_TH.Name = "textBox_PC12_TH";
            this.textBox_PC12_TH.Size = new System.Drawing.Size(72, 20);
            this.textBox_PC12_TH.TabIndex = 11;
            // 
            // textBox_PC11_TH
            // 
            this.textBox_PC11_TH.Location = new System.Drawing.Point(12, 82);
            this.textBox_PC11_TH.MaxLength = 5;
            this.textBox_PC11_TH.Name = "textBox_PC11_TH";
            this.textBox_PC11_TH.Size = new System.Drawing.Size(72, 20);
            this.textBox_PC11_TH.TabIndex = 10;
            // 
            // textBox_PC10_TH
            // 
            this.textBox_PC10_TH.Location = new System.Drawing.Point(687, 39);
            this.textBox_PC10_TH.MaxLength = 5;
            this.textBox_PC10_TH.Name = "textBox_PC10_TH";
            this.textBox_PC10_TH.Size = new System.Drawing.Size(72, 20);
            this.textBox_PC10_TH.TabIndex = 9;
            // 
            // textBox_PC9_TH
            // 
            this.textBox_PC9_TH.Location = new System.Drawing.Point(612, 39);
            this.textBox_PC9_TH.MaxLength = 5;
            this.textBox_PC9_TH.Name = "textBox_PC9_TH";
            this.textBox_PC9_TH.Size = new System.Drawing.Size(72, 20);
            this.textBox_PC9_TH.TabIndex = 8;
            // 
            // textBox_PC8_TH
            // 
            this.textBox_PC8_TH.Location = new System.Drawing.Point(537, 39);
            this.textBox_PC8_TH.MaxLength = 5;
            this.textBox_PC8_TH.Name = "textBox_PC8_TH";
            this.textBox_PC8_TH.Size = new System.Drawing.Size(72, 20);
            this.textBox_PC8_TH.TabIndex = 7;
            // 
            // textBox_PC7_TH
            // 
            this.textBox_PC7_TH.Location = new System.Drawing.Point(462, 39);
            this.textBox_PC7_TH.MaxLength = 5;
            this.textBox_PC7_TH.Name = "textBox_PC7_TH";
            this.textBox_PC7_TH.Size = new System.Drawing.Size(72, 20);
            this.textBox_PC7_TH.TabIndex = 6;
            // 
            // textBox_PC6_TH
            // 
            this.textBox_PC6_TH.Location = new System.Drawing.Point(387, 39);
            this.textBox_PC6_TH.MaxLength = 5;
            this.textBox_PC6_TH.Name = "textBox_PC6_TH";
            this.textBox_PC6_TH.Size = new System.Drawing.Size(72, 20);
            this.textBox_PC6_TH.TabIndex = 5;
            // 
            // textBox_PC5_TH
            // 
            this.textBox_PC5_TH.Location = new System.Drawing.Point(312, 39);
            this.textBox_PC5_TH.MaxLength = 5;
            this.textBox_PC5_TH.Name = "textBox_PC5_TH";
            this.textBox_PC5_TH.Size = new System.Drawing.Size(72, 20);
            this.textBox_PC5_TH.TabIndex = 4;
            // 
            // textBox_PC4_TH
            // 
            this.textBox_PC4_TH.Location = new System.Drawing.Point(237, 39);
            this.textBox_PC4_TH.MaxLength = 5;
            this.textBox_PC4_TH.Name = "textBox_PC4_TH";
            this.textBox_PC4_TH.Size = new System.Drawing.Size(72, 20);
            this.textBox_PC4_TH.TabIndex = 3;
            // 
            // textBox_PC3_TH
            // 
            this.textBox_PC3_TH.Location = new System.Drawing.Point(162, 39);
            this.textBox_PC3_TH.MaxLength = 5;
            this.textBox_PC3_TH.Name = "textBox_PC3_TH";
            this.textBox_PC3_TH.Size = new System.Drawing.Size(72, 20);
            this.textBox_PC3_TH.TabIndex = 2;
            // 
            // textBox_PC2_TH
            // 
            this.textBox_PC2_TH.Location = new System.Drawing.Point(87, 39);
            this.textBox_PC2_TH.MaxLength = 5;
            this.textBox_PC2_TH.Name = "textBox_PC2_TH";
            this.textBox_PC2_TH.Size = new System.Drawing.Size(72, 20);
            this.textBox_PC2_TH.TabIndex = 1;
            // 
            // textBox_PC1_TH
            // 
            this.textBox_PC1_TH.Location = new System.Drawing.Point(12, 39);
            this.textBox_PC1_TH.MaxLength = 5;
            this.textBox_PC1_TH.Name = "textBox_PC1_TH";
            this.textBox_PC1_TH.Size = new System.Drawing.Size(72, 20);
            this.textBox_PC1_TH.TabIndex = 0;
            // 
            // groupBox_PS_TH
            // 
            this.groupBox_PS_TH.Controls.Add(this.label_PS20_TH);
            this.groupBox_PS_TH.Controls.Add(this.label_PS19_TH);
            this.groupBox_PS_TH.Controls.Add(this.label_PS18_TH);
            this.groupBox_PS_TH.Controls.Add(this.label_PS17_TH);
            this.groupBox_PS_TH.Controls.Add(this.label_PS16_TH);
            this.groupBox_PS_TH.Controls.Add(this.label_PS15_TH);
            this.groupBox_PS_TH.Controls.Add(this.label_PS14_TH);
            this.groupBox_PS_TH.Controls.Add(this.label_PS13_TH);
            this.groupBox_PS_TH.Controls.Add(this.label_PS12_TH);
            this.groupBox_PS_TH.Controls.Add(this.label_PS11_TH);
            this.groupBox_PS_TH.Controls.Add(this.label_PS10_TH);
            this.groupBox_PS_TH.Controls.Add(this.label_PS9_TH);
            this.groupBox_PS_TH.Controls.Add(this.label_PS8_TH);
            this.groupBox_PS_TH.Controls.Add(this.label_PS7_TH);
            this.groupBox_PS_TH.Controls.Add(this.label_PS6_TH);
            this.groupBox_PS_TH.Controls.Add(this.label_PS5_TH);
            this.groupBox_PS_TH.Controls.Add(this.label_PS4_TH);
            this.groupBox_PS_TH.Controls.Add(this.label_PS3_TH);
            this.groupBox_PS_TH.Controls.Add(this.label_PS2_TH);
            this.groupBox_PS_TH.Controls.Add(this.label_PS1_TH);
            this.groupBox_PS_TH.Controls.Add(this.textBox_PS20_TH);
            this.groupBox_PS_TH.Controls.Add(this.textBox_PS19_TH);
            this.groupBox_PS_TH.Controls.Add(this.textBox_PS18_TH);
            this.groupBox_PS_TH.Controls.Add(this.textBox_PS17_TH);
            this.groupBox_PS_TH.Controls.Add(this.textBox_PS16_TH);
            this.groupBox_PS_TH.Controls.Add(this.textBox_PS15_TH);
            this.groupBox_PS_TH.Controls.Add(this.textBox_PS14_TH);
            this.groupBox_PS_TH.Controls.Add(this.textBox_PS13_TH);
            this.groupBox_PS_TH.Controls.Add(this.textBox_PS12_TH);
            this.groupBox_PS_TH.Controls.Add(this.textBox_PS11_TH);
            this.groupBox_PS_TH.Controls.Add(this.textBox_PS10_TH);
            this.groupBox_PS_TH.Controls.Add(this.textBox_PS9_TH);
            this.groupBox_PS_TH.Controls.Add(this.textBox_PS8_TH);
            this.groupBox_PS_TH.Controls.Add(this.textBox_PS7_TH);
            this.groupBox_PS_TH.Controls.Add(this.textBox_PS6_TH);
            this.groupBox_PS_TH.Controls.Add(this.textBox_PS5_TH);
            this.groupBox_PS_TH.Controls.Add(this.textBox_PS4_TH);
            this.groupBox_PS_TH.Controls.Add(this.textBox_PS3_TH);
            this.groupBox_PS_TH.Controls.Add(this.textBox_PS2_TH);
            this.groupBox_PS_TH.Controls.Add(this.textBox_PS1_TH);
            this.groupBox_PS_TH.Location = new System.Drawing.Point(21, 205);
            this.groupBox_PS_TH.Name = "groupBox_PS_TH";
            this.groupBox_PS_TH.Size = new System.Drawing.Size(771, 113);
            this.groupBox_PS_TH.TabIndex = 3;
            this.groupBox_PS_TH.TabStop = false;
            this.groupBox_PS_TH.Text = "Power Sense APC Input";
            // 
            // label_PS20_TH
            // 
            this.label_PS20_TH.AutoSize = true;
            this.label_PS20_TH.Location = new System.Drawing.Point(710, 61);
            this.label_PS20_TH.Name = "label_PS20_TH";
            this.label_PS20_TH.Size = new System.Drawing.Size(19, 13);
            this.label_PS20_TH.TabIndex = 39;
            this.label_PS20_TH.Text = "20";
            // 
            // label_PS19_TH
            // 
            this.label_PS19_TH.AutoSize = true;
            this.label_PS19_TH.Location = new System.Drawing.Point(636, 61);
            this.label_PS19_TH.Name = "label_PS19_TH";
            this.label_PS19_TH.Size = new System.Drawing.Size(19, 13);
            this.label_PS19_TH.TabIndex = 38;
            this.label_PS19_TH.Text = "19";
            // 
            // label_PS18_TH
            // 
            this.label_PS18_TH.AutoSize = true;
            this.label_PS18_TH.Location = new System.Drawing.Point(562, 61);
            this.label_PS18_TH.Name = "label_PS18_TH";
            this.label_PS18_TH.Size = new System.Drawing.Size(19, 13);
            this.label_PS18_TH.TabIndex = 37;
            this.label_PS18_TH.Text = "18";
            // 
            // label_PS17_TH
            // 
            this.label_PS17_TH.AutoSize = true;
            this.label_PS17_TH.Location = new System.Drawing.Point(487, 61);
            this.label_PS17_TH.Name = "label_PS17_TH";
            this.label_PS17_TH.Size = new System.Drawing.Size(19, 13);
            this.label_PS17_TH.TabIndex = 36;
            this.label_PS17_TH.Text = "17";
            // 
            // label_PS16_TH
            // 
            this.label_PS16_TH.AutoSize = true;
            this.label_PS16_TH.Location = new System.Drawing.Point(413, 61);
            this.label_PS16_TH.Name = "label_PS16_TH";
            this.label_PS16_TH.Size = new System.Drawing.Size(19, 13);
            this.label_PS16_TH.TabIndex = 35;
            this.label_PS16_TH.Text = "16";
            // 
            // label_PS15_TH
            // 
            this.label_PS15_TH.AutoSize = true;
            this.label_PS15_TH.Location = new System.Drawing.Point(339, 61);
            this.label_PS15_TH.Name = "label_PS15_TH";
            this.label_PS15_TH.Size = new System.Drawing.Size(19, 13);
            this.label_PS15_TH.TabIndex = 34;
            this.label_PS15_TH.Text = "15";
            // 
            // label_PS14_TH
            // 
            this.label_PS14_TH.AutoSize = true;
            this.label_PS14_TH.Location = new System.Drawing.Point(265, 61);
            this.label_PS14_TH.Name = "label_PS14_TH";
            this.label_PS14_TH.Size = new System.Drawing.Size(19, 13);
            this.label_PS14_TH.TabIndex = 33;
            this.label_PS14_TH.Text = "14";
            // 
            // label_PS13_TH
            // 
            this.label_PS13_TH.AutoSize = true;
            this.label_PS13_TH.Location = new System.Drawing.Point(190, 61);
            this.label_PS13_TH.Name = "label_PS13_TH";
            this.label_PS13_TH.Size = new System.Drawing.Size(19, 13);
            this.label_PS13_TH.TabIndex = 32;
            this.label_PS13_TH.Text = "13";
            // 
            // label_PS12_TH
            // 
            this.label_PS12_TH.AutoSize = true;
            this.label_PS12_TH.Location = new System.Drawing.Point(115, 61);
            this.label_PS12_TH.Name = "label_PS12_TH";
            this.label_PS12_TH.Size = new System.Drawing.Size(19, 13);
            this.label_PS12_TH.TabIndex = 31;
            this.label_PS12_TH.Text = "12";
            // 
            // label_PS11_TH
            // 
            this.label_PS11_TH.AutoSize = true;
            this.label_PS11_TH.Location = new System.Drawing.Point(39, 61);
            this.label_PS11_TH.Name = "label_PS11_TH";
            this.label_PS11_TH.Size = new System.Drawing.Size(19, 13);
            this.label_PS11_TH.TabIndex = 30;
            this.label_PS11_TH.Text = "11";
            // 
            // label_PS10_TH
            // 
            this.label_PS10_TH.AutoSize = true;
            this.label_PS10_TH.Location = new System.Drawing.Point(710, 19);
            this.label_PS10_TH.Name = "label_PS10_TH";
            this.label_PS10_TH.Size = new System.Drawing.Size(19, 13);
            this.label_PS10_TH.TabIndex = 29;
            this.label_PS10_TH.Text = "10";
            // 
            // label_PS9_TH
            // 
            this.label_PS9_TH.AutoSize = true;
            this.label_PS9_TH.Location = new System.Drawing.Point(636, 19);
            this.label_PS9_TH.Name = "label_PS9_TH";
            this.label_PS9_TH.Size = new System.Drawing.Size(13, 13);
            this.label_PS9_TH.TabIndex = 28;
            this.label_PS9_TH.Text = "9";
            // 
            // label_PS8_TH
            // 
            this.label_PS8_TH.AutoSize = true;
            this.label_PS8_TH.Location = new System.Drawing.Point(562, 19);
            this.label_PS8_TH.Name = "label_PS8_TH";
            this.label_PS8_TH.Size = new System.Drawing.Size(13, 13);
            this.label_PS8_TH.TabIndex = 27;
            this.label_PS8_TH.Text = "8";
            // 
            // label_PS7_TH
            // 
            this.label_PS7_TH.AutoSize = true;
            this.label_PS7_TH.Location = new System.Drawing.Point(488, 19);
            this.label_PS7_TH.Name = "label_PS7_TH";
            this.label_PS7_TH.Size = new System.Drawing.Size(13, 13);
            this.label_PS7_TH.TabIndex = 26;
            this.label_PS7_TH.Text = "7";
            // 
            // label_PS6_TH
            // 
            this.label_PS6_TH.AutoSize = true;
            this.label_PS6_TH.Location = new System.Drawing.Point(414, 19);
            this.label_PS6_TH.Name = "label_PS6_TH";
            this.label_PS6_TH.Size = new System.Drawing.Size(13, 13);
            this.label_PS6_TH.TabIndex = 25;
            this.label_PS6_TH.Text = "6";
            // 
            // label_PS5_TH
            // 
            this.label_PS5_TH.AutoSize = true;
            this.label_PS5_TH.Location = new System.Drawing.Point(340, 19);
            this.label_PS5_TH.Name = "label_PS5_TH";
            this.label_PS5_TH.Size = new System.Drawing.Size(13, 13);
            this.label_PS5_TH.TabIndex = 24;
            this.label_PS5_TH.Text = "5";
            // 
            // label_PS4_TH
            // 
            this.label_PS4_TH.AutoSize = true;
            this.label_PS4_TH.Location = new System.Drawing.Point(266, 19);
            this.label_PS4_TH.Name = "label_PS4_TH";
            this.label_PS4_TH.Size = new System.Drawing.Size(13, 13);
            this.label_PS4_TH.TabIndex = 23;
            this.label_PS4_TH.Text = "4";
            // 
            // label_PS3_TH
            // 
            this.label_PS3_TH.AutoSize = true;
            this.label_PS3_TH.Location = new System.Drawing.Point(192, 19);
            this.label_PS3_TH.Name = "label_PS3_TH";
            this.label_PS3_TH.Size = new System.Drawing.Size(13, 13);
            this.label_PS3_TH.TabIndex = 22;
            this.label_PS3_TH.Text = "3";
            // 
            // label_PS2_TH
            // 
            this.label_PS2_TH.AutoSize = true;
            this.label_PS2_TH.Location = new System.Drawing.Point(118, 18);
            this.label_PS2_TH.Name = "label_PS2_TH";
            this.label_PS2_TH.Size = new System.Drawing.Size(13, 13);
            this.label_PS2_TH.TabIndex = 21;
            this.label_PS2_TH.Text = "2";
            // 
            // label_PS1_TH
            // 
            this.label_PS1_TH.AutoSize = true;
            this.label_PS1_TH.Location = new System.Drawing.Point(44, 18);
            this.label_PS1_TH.Name = "label_PS1_TH";
            this.label_PS1_TH.Size = new System.Drawing.Size(13, 13);
            this.label_PS1_TH.TabIndex = 20;
            this.label_PS1_TH.Text = "1";
            // 
            // textBox_PS20_TH
            // 
            this.textBox_PS20_TH.Location = new System.Drawing.Point(687, 79);
            this.textBox_PS20_TH.MaxLength = 5;
            this.textBox_PS20_TH.Name = "textBox_PS20_TH";
            this.textBox_PS20_TH.Size = new System.Drawing.Size(72, 20);
            this.textBox_PS20_TH.TabIndex = 19;
            // 
            // textBox_PS19_TH
            // 
            this.textBox_PS19_TH.Location = new System.Drawing.Point(612, 79);
            this.textBox_PS19_TH.MaxLength = 5;
            this.textBox_PS19_TH.Name = "textBox_PS19_TH";
            this.textBox_PS19_TH.Size = new System.Drawing.Size(72, 20);
            this.textBox_PS19_TH.TabIndex = 18;
            // 
            // textBox_PS18_TH
            // 
            this.textBox_PS18_TH.Location = new System.Drawing.Point(537, 79);
            this.textBox_PS18_TH.MaxLength = 5;
            this.textBox_PS18_TH.Name = "textBox_PS18_TH";
            this.textBox_PS18_TH.Size = new System.Drawing.Size(72, 20);
            this.textBox_PS18_TH.TabIndex = 17;
            // 
            // textBox_PS17_TH
            // 
            this.textBox_PS17_TH.Location = new System.Drawing.Point(462, 79);
            this.textBox_PS17_TH.MaxLength = 5;
            this.textBox_PS17_TH.Name = "textBox_PS17_TH";
            this.textBox_PS17_TH.Size = new System.Drawing.Size(72, 20);
            this.textBox_PS17_TH.TabIndex = 16;
            // 
            // textBox_PS16_TH
            // 
            this.textBox_PS16_TH.Location = new System.Drawing.Point(387, 79);
            this.textBox_PS16_TH.MaxLength = 5;
            this.textBox_PS16_TH.Name = "textBox_PS16_TH";
            this.textBox_PS16_TH.Size = new System.Drawing.Size(72, 20);
            this.textBox_PS16_TH.TabIndex = 15;
            // 
            // textBox_PS15_TH
            // 
            this.textBox_PS15_TH.Location = new System.Drawing.Point(312, 79);
            this.textBox_PS15_TH.MaxLength = 5;
            this.textBox_PS15_TH.Name = "textBox_PS15_TH";
            this.textBox_PS15_TH.Size = new System.Drawing.Size(72, 20);
            this.textBox_PS15_TH.TabIndex = 14;
            // 
            // textBox_PS14_TH
            // 
            this.textBox_PS14_TH.Location = new System.Drawing.Point(237, 79);
            this.textBox_PS14_TH.MaxLength = 5;
            this.textBox_PS14_TH.Name = "textBox_PS14_TH";
            this.textBox_PS14_TH.Size = new System.Drawing.Size(72, 20);
            this.textBox_PS14_TH.TabIndex = 13;
            // 
            // textBox_PS13_TH
            // 
            this.textBox_PS13_TH.Location = new System.Drawing.Point(162, 79);
            this.textBox_PS13_TH.MaxLength = 5;
            this.textBox_PS13_TH.Name = "textBox_PS13_TH";
            this.textBox_PS13_TH.Size = new System.Drawing.Size(72, 20);
            this.textBox_PS13_TH.TabIndex = 12;
            // 
            // textBox_PS12_TH
            // 
            this.textBox_PS12_TH.Location = new System.Drawing.Point(87, 79);
            this.textBox_PS12_TH.MaxLength = 5;
            this.textBox_PS12_TH.Name = "textBox_PS12_TH";
            this.textBox_PS12_TH.Size = new System.Drawing.Size(72, 20);
            this.textBox_PS12_TH.TabIndex = 11;
            // 
            // textBox_PS11_TH
            // 
            this.textBox_PS11_TH.Location = new System.Drawing.Point(12, 79);
            this.textBox_PS11_TH.MaxLength = 5;
            this.textBox_PS11_TH.Name = "textBox_PS11_TH";
            this.textBox_PS11_TH.Size = new System.Drawing.Size(72, 20);
            this.textBox_PS11_TH.TabIndex = 10;
            // 
            // textBox_PS10_TH
            // 
            this.textBox_PS10_TH.Location = new System.Drawing.Point(687, 36);
            this.textBox_PS10_TH.MaxLength = 5;
            this.textBox_PS10_TH.Name = "textBox_PS10_TH";
            this.textBox_PS10_TH.Size = new System.Drawing.Size(72, 20);
            this.textBox_PS10_TH.TabIndex = 9;
            // 
            // textBox_PS9_TH
            // 
            this.textBox_PS9_TH.Location = new System.Drawing.Point(612, 36);
            this.textBox_PS9_TH.MaxLength = 5;
            this.textBox_PS9_TH.Name = "textBox_PS9_TH";
            this.textBox_PS9_TH.Size = new System.Drawing.Size(72, 20);
            this.textBox_PS9_TH.TabIndex = 8;
            // 
            // textBox_PS8_TH
            // 
            this.textBox_PS8_TH.Location = new System.Drawing.Point(537, 36);
            this.textBox_PS8_TH.MaxLength = 5;
            this.textBox_PS8_TH.Name = "textBox_PS8_TH";
            this.textBox_PS8_TH.Size = new System.Drawing.Size(72, 20);
            this.textBox_PS8_TH.TabIndex = 7;
            // 
            // textBox_PS7_TH
            // 
            this.textBox_PS7_TH.Location = new System.Drawing.Point(462, 36);
            this.textBox_PS7_TH.MaxLength = 5;
            this.textBox_PS7_TH.Name = "textBox_PS7_TH";
            this.textBox_PS7_TH.Size = new System.Drawing.Size(72, 20);
            this.textBox_PS7_TH.TabIndex = 6;
            // 
            // textBox_PS6_TH
            // 
            this.textBox_PS6_TH.Location = new System.Drawing.Point(387, 36);
            this.textBox_PS6_TH.MaxLength = 5;
            this.textBox_PS6_TH.Name = "textBox_PS6_TH";
            this.textBox_PS6_TH.Size = new System.Drawing.Size(72, 20);
            this.textBox_PS6_TH.TabIndex = 5;
            // 
            // textBox_PS5_TH
            // 
            this.textBox_PS5_TH.Location = new System.Drawing.Point(312, 36);
            this.textBox_PS5_TH.MaxLength = 5;
            this.textBox_PS5_TH.Name = "textBox_PS5_TH";
            this.textBox_PS5_TH.Size = new System.Drawing.Size(72, 20);
            this.textBox_PS5_TH.TabIndex = 4;
            // 
            // textBox_PS4_TH
            // 
            this.textBox_PS4_TH.Location = new System.Drawing.Point(237, 36);
            this.textBox_PS4_TH.MaxLength = 5;
            this.textBox_PS4_TH.Name = "textBox_PS4_TH";
            this.textBox_PS4_TH.Size = new System.Drawing.Size(72, 20);
            this.textBox_PS4_TH.TabIndex = 3;
            // 
            // textBox_PS3_TH
            // 
            this.textBox_PS3_TH.Location = new System.Drawing.Point(162, 36);
            this.textBox_PS3_TH.MaxLength = 5;
            this.textBox_PS3_TH.Name = "textBox_PS3_TH";
            this.textBox_PS3_TH.Size = new System.Drawing.Size(72, 20);
            this.textBox_PS3_TH.TabIndex = 2;
            // 
            // textBox_PS2_TH
            // 
            this.textBox_PS2_TH.Location = new System.Drawing.Point(87, 36);
            this.textBox_PS2_TH.MaxLength = 5;
            this.textBox_PS2_TH.Name = "textBox_PS2_TH";
            this.textBox_PS2_TH.Size = new System.Drawing.Size(72, 20);
            this.textBox_PS2_TH.TabIndex = 1;
            // 
            // textBox_PS1_TH
            // 
            this.textBox_PS1_TH.Location = new System.Drawing.Point(12, 36);
            this.textBox_PS1_TH.MaxLength = 5;
            this.textBox_PS1_TH.Name = "textBox_PS1_TH";
            this.textBox_PS1_TH.Size = new System.Drawing.Size(72, 20);
            this.textBox_PS1_TH.TabIndex = 0;
            // 
            // tabPage7
            // 
            this.tabPage7.Controls.Add(this.groupBox_TCG_DW);
            this.tabPage7.Controls.Add(this.textBox_C4FM_Scalar_DW);
            this.tabPage7.Controls.Add(this.label_C4FM_Scalar_DW);
            this.tabPage7.Controls.Add(this.textBox_DCG_Scalar_DW);
            this.tabPage7.Controls.Add(this.label_DCG_Scalar_DW);
            this.tabPage7.Controls.Add(this.textBox_Data_Scalar_DW);
            this.tabPage7.Controls.Add(this.label_Data_Scalar_DW);
            this.tabPage7.Controls.Add(this.groupBox_WAD);
            this.tabPage7.Location = new System.Drawing.Point(4, 22);
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.Size = new System.Drawing.Size(814, 341);
            this.tabPage7.TabIndex = 3;
            this.tabPage7.Text = "Deviation Wideband";
            this.tabPage7.UseVisualStyleBackColor = true;
            // 
            // groupBox_TCG_DW
            // 
            this.groupBox_TCG_DW.Controls.Add(this.label_TCGDevWB6);
            this.groupBox_TCG_DW.Controls.Add(this.label_TCGDevWB5);
            this.groupBox_TCG_DW.Controls.Add(this.label_TCGDevWB4);
            this.groupBox_TCG_DW.Controls.Add(this.label_TCGDevWB3);
            this.groupBox_TCG_DW.Controls.Add(this.label_TCGDevWB2);
            this.groupBox_TCG_DW.Controls.Add(this.label_TCGDevWB1);
            this.groupBox_TCG_DW.Controls.Add(this.textBox_TCG6_WB);
            this.groupBox_TCG_DW.Controls.Add(this.textBox_TCG5_WB);
            this.groupBox_TCG_DW.Controls.Add(this.textBox_TCG4_WB);
            this.groupBox_TCG_DW.Controls.Add(this.textBox_TCG3_WB);
            this.groupBox_TCG_DW.Controls.Add(this.textBox_TCG2_WB);
            this.groupBox_TCG_DW.Controls.Add(this.textBox_TCG1_WB);
            this.groupBox_TCG_DW.Location = new System.Drawing.Point(34, 107);
            this.groupBox_TCG_DW.Name = "groupBox_TCG_DW";
            this.groupBox_TCG_DW.Size = new System.Drawing.Size(527, 73);
            this.groupBox_TCG_DW.TabIndex = 8;
            this.groupBox_TCG_DW.TabStop = false;
            this.groupBox_TCG_DW.Text = "TCG Deviation";
            // 
            // label_TCGDevWB6
            // 
            this.label_TCGDevWB6.AutoSize = true;
            this.label_TCGDevWB6.Location = new System.Drawing.Point(452, 22);
            this.label_TCGDevWB6.Name = "label_TCGDevWB6";
            this.label_TCGDevWB6.Size = new System.Drawing.Size(13, 13);
            this.label_TCGDevWB6.TabIndex = 11;
            this.label_TCGDevWB6.Text = "6";
            // 
            // label_TCGDevWB5
            // 
            this.label_TCGDevWB5.AutoSize = true;
            this.label_TCGDevWB5.Location = new System.Drawing.Point(376, 22);
            this.label_TCGDevWB5.Name = "label_TCGDevWB5";
            this.label_TCGDevWB5.Size = new System.Drawing.Size(13, 13);
            this.label_TCGDevWB5.TabIndex = 10;
            this.label_TCGDevWB5.Text = "5";
            // 
            // label_TCGDevWB4
            // 
            this.label_TCGDevWB4.AutoSize = true;
            this.label_TCGDevWB4.Location = new System.Drawing.Point(298, 22);
            this.label_TCGDevWB4.Name = "label_TCGDevWB4";
            this.label_TCGDevWB4.Size = new System.Drawing.Size(13, 13);
            this.label_TCGDevWB4.TabIndex = 9;
            this.label_TCGDevWB4.Text = "4";
            // 
            // label_TCGDevWB3
            // 
            this.label_TCGDevWB3.AutoSize = true;
            this.label_TCGDevWB3.Location = new System.Drawing.Point(220, 22);
            this.label_TCGDevWB3.Name = "label_TCGDevWB3";
            this.label_TCGDevWB3.Size = new System.Drawing.Size(13, 13);
            this.label_TCGDevWB3.TabIndex = 8;
            this.label_TCGDevWB3.Text = "3";
            // 
            // label_TCGDevWB2
            // 
            this.label_TCGDevWB2.AutoSize = true;
            this.label_TCGDevWB2.Location = new System.Drawing.Point(143, 22);
            this.label_TCGDevWB2.Name = "label_TCGDevWB2";
            this.label_TCGDevWB2.Size = new System.Drawing.Size(13, 13);
            this.label_TCGDevWB2.TabIndex = 7;
            this.label_TCGDevWB2.Text = "2";
            // 
            // label_TCGDevWB1
            // 
            this.label_TCGDevWB1.AutoSize = true;
            this.label_TCGDevWB1.Location = new System.Drawing.Point(63, 22);
            this.label_TCGDevWB1.Name = "label_TCGDevWB1";
            this.label_TCGDevWB1.Size = new System.Drawing.Size(13, 13);
            this.label_TCGDevWB1.TabIndex = 6;
            this.label_TCGDevWB1.Text = "1";
            // 
            // textBox_TCG6_WB
            // 
            this.textBox_TCG6_WB.Location = new System.Drawing.Point(423, 39);
            this.textBox_TCG6_WB.MaxLength = 5;
            this.textBox_TCG6_WB.Name = "textBox_TCG6_WB";
            this.textBox_TCG6_WB.Size = new System.Drawing.Size(72, 20);
            this.textBox_TCG6_WB.TabIndex = 5;
            // 
            // textBox_TCG5_WB
            // 
            this.textBox_TCG5_WB.Location = new System.Drawing.Point(345, 39);
            this.textBox_TCG5_WB.MaxLength = 5;
            this.textBox_TCG5_WB.Name = "textBox_TCG5_WB";
            this.textBox_TCG5_WB.Size = new System.Drawing.Size(72, 20);
            this.textBox_TCG5_WB.TabIndex = 4;
            // 
            // textBox_TCG4_WB
            // 
            this.textBox_TCG4_WB.Location = new System.Drawing.Point(267, 39);
            this.textBox_TCG4_WB.MaxLength = 5;
            this.textBox_TCG4_WB.Name = "textBox_TCG4_WB";
            this.textBox_TCG4_WB.Size = new System.Drawing.Size(72, 20);
            this.textBox_TCG4_WB.TabIndex = 3;
            // 
            // textBox_TCG3_WB
            // 
            this.textBox_TCG3_WB.Location = new System.Drawing.Point(189, 39);
            this.textBox_TCG3_WB.MaxLength = 5;
            this.textBox_TCG3_WB.Name = "textBox_TCG3_WB";
            this.textBox_TCG3_WB.Size = new System.Drawing.Size(72, 20);
            this.textBox_TCG3_WB.TabIndex = 2;
            // 
            // textBox_TCG2_WB
            // 
            this.textBox_TCG2_WB.Location = new System.Drawing.Point(111, 39);
            this.textBox_TCG2_WB.MaxLength = 5;
            this.textBox_TCG2_WB.Name = "textBox_TCG2_WB";
            this.textBox_TCG2_WB.Size = new System.Drawing.Size(72, 20);
            this.textBox_TCG2_WB.TabIndex = 1;
            // 
            // textBox_TCG1_WB
            // 
            this.textBox_TCG1_WB.Location = new System.Drawing.Point(33, 39);
            this.textBox_TCG1_WB.MaxLength = 5;
            this.textBox_TCG1_WB.Name = "textBox_TCG1_WB";
            this.textBox_TCG1_WB.Size = new System.Drawing.Size(72, 20);
            this.textBox_TCG1_WB.TabIndex = 0;
            // 
            // textBox_C4FM_Scalar_DW
            // 
            this.textBox_C4FM_Scalar_DW.Location = new System.Drawing.Point(174, 67);
            this.textBox_C4FM_Scalar_DW.MaxLength = 5;
            this.textBox_C4FM_Scalar_DW.Name = "textBox_C4FM_Scalar_DW";
            this.textBox_C4FM_Scalar_DW.Size = new System.Drawing.Size(110, 20);
            this.textBox_C4FM_Scalar_DW.TabIndex = 5;
            // 
            // label_C4FM_Scalar_DW
            // 
            this.label_C4FM_Scalar_DW.AutoSize = true;
            this.label_C4FM_Scalar_DW.Location = new System.Drawing.Point(26, 70);
            this.label_C4FM_Scalar_DW.Name = "label_C4FM_Scalar_DW";
            this.label_C4FM_Scalar_DW.Size = new System.Drawing.Size(142, 13);
            this.label_C4FM_Scalar_DW.TabIndex = 4;
            this.label_C4FM_Scalar_DW.Text = "C4FM Data Deviation Scalar";
            // 
            // textBox_DCG_Scalar_DW
            // 
            this.textBox_DCG_Scalar_DW.Location = new System.Drawing.Point(469, 34);
            this.textBox_DCG_Scalar_DW.MaxLength = 5;
            this.textBox_DCG_Scalar_DW.Name = "textBox_DCG_Scalar_DW";
            this.textBox_DCG_Scalar_DW.Size = new System.Drawing.Size(110, 20);
            this.textBox_DCG_Scalar_DW.TabIndex = 3;
            // 
            // label_DCG_Scalar_DW
            // 
            this.label_DCG_Scalar_DW.AutoSize = true;
            this.label_DCG_Scalar_DW.Location = new System.Drawing.Point(352, 37);
            this.label_DCG_Scalar_DW.Name = "label_DCG_Scalar_DW";
            this.label_DCG_Scalar_DW.Size = new System.Drawing.Size(111, 13);
            this.label_DCG_Scalar_DW.TabIndex = 2;
            this.label_DCG_Scalar_DW.Text = "DCG Deviation Scalar";
            // 
            // textBox_Data_Scalar_DW
            // 
            this.textBox_Data_Scalar_DW.Location = new System.Drawing.Point(174, 34);
            this.textBox_Data_Scalar_DW.MaxLength = 5;
            this.textBox_Data_Scalar_DW.Name = "textBox_Data_Scalar_DW";
            this.textBox_Data_Scalar_DW.Size = new System.Drawing.Size(110, 20);
            this.textBox_Data_Scalar_DW.TabIndex = 1;
            // 
            // label_Data_Scalar_DW
            // 
            this.label_Data_Scalar_DW.AutoSize = true;
            this.label_Data_Scalar_DW.Location = new System.Drawing.Point(57, 37);
            this.label_Data_Scalar_DW.Name = "label_Data_Scalar_DW";
            this.label_Data_Scalar_DW.Size = new System.Drawing.Size(111, 13);
            this.label_Data_Scalar_DW.TabIndex = 0;
            this.label_Data_Scalar_DW.Text = "Data Deviation Scalar";
            // 
            // groupBox_WAD
            // 
            this.groupBox_WAD.Controls.Add(this.label_PC20_DW);
            this.groupBox_WAD.Controls.Add(this.label_PC19_DW);
            this.groupBox_WAD.Controls.Add(this.label_PC18_DW);
            this.groupBox_WAD.Controls.Add(this.label_PC17_DW);
            this.groupBox_WAD.Controls.Add(this.label_PC16_DW);
            this.groupBox_WAD.Controls.Add(this.label_PC15_DW);
            this.groupBox_WAD.Controls.Add(this.label_PC14_DW);
            this.groupBox_WAD.Controls.Add(this.label_PC13_DW);
            this.groupBox_WAD.Controls.Add(this.label_PC12_DW);
            this.groupBox_WAD.Controls.Add(this.label_PC11_DW);
            this.groupBox_WAD.Controls.Add(this.label_PC10_DW);
            this.groupBox_WAD.Controls.Add(this.label_PC9_DW);
            this.groupBox_WAD.Controls.Add(this.label_PC8_DW);
            this.groupBox_WAD.Controls.Add(this.label_PC7_DW);
            this.groupBox_WAD.Controls.Add(this.label_PC6_DW);
            this.groupBox_WAD.Controls.Add(this.label_PC5_DW);
            this.groupBox_WAD.Controls.Add(this.label_PC4_DW);
            this.groupBox_WAD.Controls.Add(this.label_PC3_DW);
            this.groupBox_WAD.Controls.Add(this.label_PC2_DW);
            this.groupBox_WAD.Controls.Add(this.label_PC1_DW);
            this.groupBox_WAD.Controls.Add(this.textBox_PC20_DW);
            this.groupBox_WAD.Controls.Add(this.textBox_PC19_DW);
            this.groupBox_WAD.Controls.Add(this.textBox_PC18_DW);
            this.groupBox_WAD.Controls.Add(this.textBox_PC17_DW);
            this.groupBox_WAD.Controls.Add(this.textBox_PC16_DW);
            this.groupBox_WAD.Controls.Add(this.textBox_PC15_DW);
            this.groupBox_WAD.Controls.Add(this.textBox_PC14_DW);
            this.groupBox_WAD.Controls.Add(this.textBox_PC13_DW);
            this.groupBox_WAD.Controls.Add(this.textBox_PC12_DW);
            this.groupBox_WAD.Controls.Add(this.textBox_PC11_DW);
            this.groupBox_WAD.Controls.Add(this.textBox_PC10_DW);
            this.groupBox_WAD.Controls.Add(this.textBox_PC9_DW);
            this.groupBox_WAD.Controls.Add(this.textBox_PC8_DW);
            this.groupBox_WAD.Controls.Add(this.textBox_PC7_DW);
            this.groupBox_WAD.Controls.Add(this.textBox_PC6_DW);
            this.groupBox_WAD.Controls.Add(this.textBox_PC5_DW);
            this.groupBox_WAD.Controls.Add(this.textBox_PC4_DW);
            this.groupBox_WAD.Controls.Add(this.textBox_PC3_DW);
            this.groupBox_WAD.Controls.Add(this.textBox_PC2_DW);
            this.groupBox_WAD.Controls.Add(this.textBox_PC1_DW);
            this.groupBox_WAD.Location = new System.Drawing.Point(22, 205);
            this.groupBox_WAD.Name = "groupBox_WAD";
            this.groupBox_WAD.Size = new System.Drawing.Size(771, 113);
            this.groupBox_WAD.TabIndex = 9;
            this.groupBox_WAD.TabStop = false;
            this.groupBox_WAD.Text = "Wideband Analog Deviation";
            // 
            // label_PC20_DW
            // 
            this.label_PC20_DW.AutoSize = true;
            this.label_PC20_DW.Location = new System.Drawing.Point(711, 64);
            this.label_PC20_DW.Name = "label_PC20_DW";
            this.label_PC20_DW.Size = new System.Drawing.Size(19, 13);
            this.label_PC20_DW.TabIndex = 29;
            this.label_PC20_DW.Text = "20";
            // 
            // label_PC19_DW
            // 
            this.label_PC19_DW.AutoSize = true;
            this.label_PC19_DW.Location = new System.Drawing.Point(638, 64);
            this.label_PC19_DW.Name = "label_PC19_DW";
            this.label_PC19_DW.Size = new System.Drawing.Size(19, 13);
            this.label_PC19_DW.TabIndex = 28;
            this.label_PC19_DW.Text = "19";
            // 
            // label_PC18_DW
            // 
            this.label_PC18_DW.AutoSize = true;
            this.label_PC18_DW.Location = new System.Drawing.Point(563, 64);
            this.label_PC18_DW.Name = "label_PC18_DW";
            this.label_PC18_DW.Size = new System.Drawing.Size(19, 13);
            this.label_PC18_DW.TabIndex = 27;
            this.label_PC18_DW.Text = "18";
            // 
            // label_PC17_DW
            // 
            this.label_PC17_DW.AutoSize = true;
            this.label_PC17_DW.Location = new System.Drawing.Point(488, 64);
            this.label_PC17_DW.Name = "label_PC17_DW";
            this.label_PC17_DW.Size = new System.Drawing.Size(19, 13);
            this.label_PC17_DW.TabIndex = 26;
            this.label_PC17_DW.Text = "17";
            // 
            // label_PC16_DW
            // 
            this.label_PC16_DW.AutoSize = true;
            this.label_PC16_DW.Location = new System.Drawing.Point(413, 64);
            this.label_PC16_DW.Name = "label_PC16_DW";
            this.label_PC16_DW.Size = new System.Drawing.Size(19, 13);
            this.label_PC16_DW.TabIndex = 25;
            this.label_PC16_DW.Text = "16";
            // 
            // label_PC15_DW
            // 
            this.label_PC15_DW.AutoSize = true;
            this.label_PC15_DW.Location = new System.Drawing.Point(339, 64);
            this.label_PC15_DW.Name = "label_PC15_DW";
            this.label_PC15_DW.Size = new System.Drawing.Size(19, 13);
            this.label_PC15_DW.TabIndex = 24;
            this.label_PC15_DW.Text = "15";
            // 
            // label_PC14_DW
            // 
            this.label_PC14_DW.AutoSize = true;
            this.label_PC14_DW.Location = new System.Drawing.Point(263, 64);
            this.label_PC14_DW.Name = "label_PC14_DW";
            this.label_PC14_DW.Size = new System.Drawing.Size(19, 13);
            this.label_PC14_DW.TabIndex = 23;
            this.label_PC14_DW.Text = "14";
            // 
            // label_PC13_DW
            // 
            this.label_PC13_DW.AutoSize = true;
            this.label_PC13_DW.Location = new System.Drawing.Point(187, 64);
            this.label_PC13_DW.Name = "label_PC13_DW";
            this.label_PC13_DW.Size = new System.Drawing.Size(19, 13);
            this.label_PC13_DW.TabIndex = 22;
            this.label_PC13_DW.Text = "13";
            // 
            // label_PC12_DW
            // 
            this.label_PC12_DW.AutoSize = true;
            this.label_PC12_DW.Location = new System.Drawing.Point(113, 64);
            this.label_PC12_DW.Name = "label_PC12_DW";
            this.label_PC12_DW.Size = new System.Drawing.Size(19, 13);
            this.label_PC12_DW.TabIndex = 21;
            this.label_PC12_DW.Text = "12";
            // 
            // label_PC11_DW
            // 
            this.label_PC11_DW.AutoSize = true;
            this.label_PC11_DW.Location = new System.Drawing.Point(39, 64);
            this.label_PC11_DW.Name = "label_PC11_DW";
            this.label_PC11_DW.Size = new System.Drawing.Size(19, 13);
            this.label_PC11_DW.TabIndex = 20;
            this.label_PC11_DW.Text = "11";
            // 
            // label_PC10_DW
            // 
            this.label_PC10_DW.AutoSize = true;
            this.label_PC10_DW.Location = new System.Drawing.Point(710, 21);
            this.label_PC10_DW.Name = "label_PC10_DW";
            this.label_PC10_DW.Size = new System.Drawing.Size(19, 13);
            this.label_PC10_DW.TabIndex = 9;
            this.label_PC10_DW.Text = "10";
            // 
            // label_PC9_DW
            // 
            this.label_PC9_DW.AutoSize = true;
            this.label_PC9_DW.Location = new System.Drawing.Point(636, 21);
            this.label_PC9_DW.Name = "label_PC9_DW";
            this.label_PC9_DW.Size = new System.Drawing.Size(13, 13);
            this.label_PC9_DW.TabIndex = 8;
            this.label_PC9_DW.Text = "9";
            // 
            // label_PC8_DW
            // 
            this.label_PC8_DW.AutoSize = true;
            this.label_PC8_DW.Location = new System.Drawing.Point(562, 21);
            this.label_PC8_DW.Name = "label_PC8_DW";
            this.label_PC8_DW.Size = new System.Drawing.Size(13, 13);
            this.label_PC8_DW.TabIndex = 7;
            this.label_PC8_DW.Text = "8";
            // 
            // label_PC7_DW
            // 
            this.label_PC7_DW.AutoSize = true;
            this.label_PC7_DW.Location = new System.Drawing.Point(488, 21);
            this.label_PC7_DW.Name = "label_PC7_DW";
            this.label_PC7_DW.Size = new System.Drawing.Size(13, 13);
            this.label_PC7_DW.TabIndex = 6;
            this.label_PC7_DW.Text = "7";
            // 
            // label_PC6_DW
            // 
            this.label_PC6_DW.AutoSize = true;
            this.label_PC6_DW.Location = new System.Drawing.Point(414, 21);
            this.label_PC6_DW.Name = "label_PC6_DW";
            this.label_PC6_DW.Size = new System.Drawing.Size(13, 13);
            this.label_PC6_DW.TabIndex = 5;
            this.label_PC6_DW.Text = "6";
            // 
            // label_PC5_DW
            // 
            this.label_PC5_DW.AutoSize = true;
            this.label_PC5_DW.Location = new System.Drawing.Point(340, 21);
            this.label_PC5_DW.Name = "label_PC5_DW";
            this.label_PC5_DW.Size = new System.Drawing.Size(13, 13);
            this.label_PC5_DW.TabIndex = 4;
            this.label_PC5_DW.Text = "5";
            // 
            // label_PC4_DW
            // 
            this.label_PC4_DW.AutoSize = true;
            this.label_PC4_DW.Location = new System.Drawing.Point(266, 21);
            this.label_PC4_DW.Name = "label_PC4_DW";
            this.label_PC4_DW.Size = new System.Drawing.Size(13, 13);
            this.label_PC4_DW.TabIndex = 3;
            this.label_PC4_DW.Text = "4";
            // 
            // label_PC3_DW
            // 
            this.label_PC3_DW.AutoSize = true;
            this.label_PC3_DW.Location = new System.Drawing.Point(192, 21);
            this.label_PC3_DW.Name = "label_PC3_DW";
            this.label_PC3_DW.Size = new System.Drawing.Size(13, 13);
            this.label_PC3_DW.TabIndex = 2;
            this.label_PC3_DW.Text = "3";
            // 
            // label_PC2_DW
            // 
            this.label_PC2_DW.AutoSize = true;
            this.label_PC2_DW.Location = new System.Drawing.Point(118, 21);
            this.label_PC2_DW.Name = "label_PC2_DW";
            this.label_PC2_DW.Size = new System.Drawing.Size(13, 13);
            this.label_PC2_DW.TabIndex = 1;
            this.label_PC2_DW.Text = "2";
            // 
            // label_PC1_DW
            // 
            this.label_PC1_DW.AutoSize = true;
            this.label_PC1_DW.Location = new System.Drawing.Point(44, 21);
            this.label_PC1_DW.Name = "label_PC1_DW";
            this.label_PC1_DW.Size = new System.Drawing.Size(13, 13);
            this.label_PC1_DW.TabIndex = 0;
            this.label_PC1_DW.Text = "1";
            // 
            // textBox_PC20_DW
            // 
            this.textBox_PC20_DW.Location = new System.Drawing.Point(687, 82);
            this.textBox_PC20_DW.MaxLength = 5;
            this.textBox_PC20_DW.Name = "textBox_PC20_DW";
            this.textBox_PC20_DW.Size = new System.Drawing.Size(72, 20);
            this.textBox_PC20_DW.TabIndex = 39;
            // 
            // textBox_PC19_DW
            // 
            this.textBox_PC19_DW.Location = new System.Drawing.Point(612, 82);
            this.textBox_PC19_DW.MaxLength = 5;
            this.textBox_PC19_DW.Name = "textBox_PC19_DW";
            this.textBox_PC19_DW.Size = new System.Drawing.Size(72, 20);
            this.textBox_PC19_DW.TabIndex = 38;
            // 
            // textBox_PC18_DW
            // 
            this.textBox_PC18_DW.Location = new System.Drawing.Point(537, 82);
            this.textBox_PC18_DW.MaxLength = 5;
            this.textBox_PC18_DW.Name = "textBox_PC18_DW";
            this.textBox_PC18_DW.Size = new System.Drawing.Size(72, 20);
            this.textBox_PC18_DW.TabIndex = 37;
            // 
            // textBox_PC17_DW
            // 
            this.textBox_PC17_DW.Location = new System.Drawing.Point(462, 82);
            this.textBox_PC17_DW.MaxLength = 5;
            this.textBox_PC17_DW.Name = "textBox_PC17_DW";
            this.textBox_PC17_DW.Size = new System.Drawing.Size(72, 20);
            this.textBox_PC17_DW.TabIndex = 36;
            // 
            // textBox_PC16_DW
            // 
            this.textBox_PC16_DW.Location = new System.Drawing.Point(387, 82);
            this.textBox_PC16_DW.MaxLength = 5;
            this.textBox_PC16_DW.Name = "textBox_PC16_DW";
            this.textBox_PC16_DW.Size = new System.Drawing.Size(72, 20);
            this.textBox_PC16_DW.TabIndex = 35;
            // 
            // textBox_PC15_DW
            // 
            this.textBox_PC15_DW.Location = new System.Drawing.Point(312, 82);
            this.textBox_PC15_DW.MaxLength = 5;
            this.textBox_PC15_DW.Name = "textBox_PC15_DW";
            this.textBox_PC15_DW.Size = new System.Drawing.Size(72, 20);
            this.textBox_PC15_DW.TabIndex = 34;
            // 
            // textBox_PC14_DW
            // 
            this.textBox_PC14_DW.Location = new System.Drawing.Point(237, 82);
            this.textBox_PC14_DW.MaxLength = 5;
            this.textBox_PC14_DW.Name = "textBox_PC14_DW";
            this.textBox_PC14_DW.Size = new System.Drawing.Size(72, 20);
            this.textBox_PC14_DW.TabIndex = 33;
            // 
            // textBox_PC13_DW
            // 
            this.textBox_PC13_DW.Location = new System.Drawing.Point(162, 82);
            this.textBox_PC13_DW.MaxLength = 5;
            this.textBox_PC13_DW.Name = "textBox_PC13_DW";
            this.textBox_PC13_DW.Size = new System.Drawing.Size(72, 20);
            this.textBox_PC13_DW.TabIndex = 32;
            // 
            // textBox_PC12_DW
            // 
            this.textBox_PC12_DW.Location = new System.Drawing.Point(87, 82);
            this.textBox_PC12_DW.MaxLength = 5;
            this.textBox_PC12_DW.Name = "textBox_PC12_DW";
            this.textBox_PC12_DW.Size = new System.Drawing.Size(72, 20);
            this.textBox_PC12_DW.TabIndex = 31;
            // 
            // textBox_PC11_DW
            // 
            this.textBox_PC11_DW.Location = new System.Drawing.Point(12, 82);
            this.textBox_PC11_DW.MaxLength = 5;
            this.textBox_PC11_DW.Name = "textBox_PC11_DW";
            this.textBox_PC11_DW.Size = new System.Drawing.Size(72, 20);
            this.textBox_PC11_DW.TabIndex = 30;
            // 
            // textBox_PC10_DW
            // 
            this.textBox_PC10_DW.Location = new System.Drawing.Point(687, 39);
            this.textBox_PC10_DW.MaxLength = 5;
            this.textBox_PC10_DW.Name = "textBox_PC10_DW";
            this.textBox_PC10_DW.Size = new System.Drawing.Size(72, 20);
            this.textBox_PC10_DW.TabIndex = 19;
            // 
            // textBox_PC9_DW
            // 
            this.textBox_PC9_DW.Location = new System.Drawing.Point(612, 39);
            this.textBox_PC9_DW.MaxLength = 5;
            this.textBox_PC9_DW.Name = "textBox_PC9_DW";
            this.textBox_PC9_DW.Size = new System.Drawing.Size(72, 20);
            this.textBox_PC9_DW.TabIndex = 18;
            // 
            // textBox_PC8_DW
            // 
            this.textBox_PC8_DW.Location = new System.Drawing.Point(537, 39);
            this.textBox_PC8_DW.MaxLength = 5;
            this.textBox_PC8_DW.Name = "textBox_PC8_DW";
            this.textBox_PC8_DW.Size = new System.Drawing.Size(72, 20);
            this.textBox_PC8_DW.TabIndex = 17;
            // 
            // textBox_PC7_DW
            // 
            this.textBox_PC7_DW.Location = new System.Drawing.Point(462, 39);
            this.textBox_PC7_DW.MaxLength = 5;
            this.textBox_PC7_DW.Name = "textBox_PC7_DW";
            this.textBox_PC7_DW.Size = new System.Drawing.Size(72, 20);
            this.textBox_PC7_DW.TabIndex = 16;
            // 
            // textBox_PC6_DW
            // 
            this.textBox_PC6_DW.Location = new System.Drawing.Point(387, 39);
            this.textBox_PC6_DW.MaxLength = 5;
            this.textBox_PC6_DW.Name = "textBox_PC6_DW";
            this.textBox_PC6_DW.Size = new System.Drawing.Size(72, 20);
            this.textBox_PC6_DW.TabIndex = 15;
            // 
            // textBox_PC5_DW
            // 
            this.textBox_PC5_DW.Location = new System.Drawing.Point(312, 39);
            this.textBox_PC5_DW.MaxLength = 5;
            this.textBox_PC5_DW.Name = "textBox_PC5_DW";
            this.textBox_PC5_DW.Size = new System.Drawing.Size(72, 20);
            this.textBox_PC5_DW.TabIndex = 14;
            // 
            // textBox_PC4_DW
            // 
            this.textBox_PC4_DW.Location = new System.Drawing.Point(237, 39);
            this.textBox_PC4_DW.MaxLength = 5;
            this.textBox_PC4_DW.Name = "textBox_PC4_DW";
            this.textBox_PC4_DW.Size = new System.Drawing.Size(72, 20);
            this.textBox_PC4_DW.TabIndex = 13;
            // 
            // textBox_PC3_DW
            // 
            this.textBox_PC3_DW.Location = new System.Drawing.Point(162, 39);
            this.textBox_PC3_DW.MaxLength = 5;
            this.textBox_PC3_DW.Name = "textBox_PC3_DW";
            this.textBox_PC3_DW.Size = new System.Drawing.Size(72, 20);
            this.textBox_PC3_DW.TabIndex = 12;
            // 
            // textBox_PC2_DW
            // 
            this.textBox_PC2_DW.Location = new System.Drawing.Point(87, 39);
            this.textBox_PC2_DW.MaxLength = 5;
            this.textBox_PC2_DW.Name = "textBox_PC2_DW";
            this.textBox_PC2_DW.Size = new System.Drawing.Size(72, 20);
            this.textBox_PC2_DW.TabIndex = 11;
            // 
            // textBox_PC1_DW
            // 
            this.textBox_PC1_DW.Location = new System.Drawing.Point(12, 39);
            this.textBox_PC1_DW.MaxLength = 5;
            this.textBox_PC1_DW.Name = "textBox_PC1_DW";
            this.textBox_PC1_DW.Size = new System.Drawing.Size(72, 20);
            this.textBox_PC1_DW.TabIndex = 10;
            // 
            // tabPage8
            // 
            this.tabPage8.Controls.Add(this.groupBox_TCG_DN);
            this.tabPage8.Controls.Add(this.textBox_Scalar_9600_DN);
            this.tabPage8.Controls.Add(this.label_Scalar_9600_DN);
            this.tabPage8.Controls.Add(this.textBox_Scalar_4800_DN);
            this.tabPage8.Controls.Add(this.label_Scalar_4800_DN);
            this.tabPage8.Controls.Add(this.groupBox_NAD);
            this.tabPage8.Location = new System.Drawing.Point(4, 22);
            this.tabPage8.Name = "tabPage8";
            this.tabPage8.Size = new System.Drawing.Size(814, 341);
            this.tabPage8.TabIndex = 4;
            this.tabPage8.Text = "Deviation Narrowband";
            this.tabPage8.UseVisualStyleBackColor = true;
            // 
            // groupBox_TCG_DN
            // 
            this.groupBox_TCG_DN.Controls.Add(this.label_TCGDevNB6);
            this.groupBox_TCG_DN.Controls.Add(this.label_TCGDevNB5);
            this.groupBox_TCG_DN.Controls.Add(this.label_TCGDevNB4);
            this.groupBox_TCG_DN.Controls.Add(this.label_TCGDevNB3);
            this.groupBox_TCG_DN.Controls.Add(this.label_TCGDevNB2);
            this.groupBox_TCG_DN.Controls.Add(this.label_TCGDevNB1);
            this.groupBox_TCG_DN.Controls.Add(this.textBox_TCG6_NB);
            this.groupBox_TCG_DN.Controls.Add(this.textBox_TCG5_NB);
            this.groupBox_TCG_DN.Controls.Add(this.textBox_TCG4_NB);
            this.groupBox_TCG_DN.Controls.Add(this.textBox_TCG3_NB);
            this.groupBox_TCG_DN.Controls.Add(this.textBox_TCG2_NB);
            this.groupBox_TCG_DN.Controls.Add(this.textBox_TCG1_NB);
            this.groupBox_TCG_DN.Location = new System.Drawing.Point(34, 107);
            this.groupBox_TCG_DN.Name = "groupBox_TCG_DN";
            this.groupBox_TCG_DN.Size = new System.Drawing.Size(527, 73);
            this.groupBox_TCG_DN.TabIndex = 4;
            this.groupBox_TCG_DN.TabStop = false;
            this.groupBox_TCG_DN.Text = "TCG Deviation";
            // 
            // label_TCGDevNB6
            // 
            this.label_TCGDevNB6.AutoSize = true;
            this.label_TCGDevNB6.Location = new System.Drawing.Point(452, 23);
            this.label_TCGDevNB6.Name = "label_TCGDevNB6";
            this.label_TCGDevNB6.Size = new System.Drawing.Size(13, 13);
            this.label_TCGDevNB6.TabIndex = 11;
            this.label_TCGDevNB6.Text = "6";
            // 
            // label_TCGDevNB5
            // 
            this.label_TCGDevNB5.AutoSize = true;
            this.label_TCGDevNB5.Location = new System.Drawing.Point(374, 23);
            this.label_TCGDevNB5.Name = "label_TCGDevNB5";
            this.label_TCGDevNB5.Size = new System.Drawing.Size(13, 13);
            this.label_TCGDevNB5.TabIndex = 10;
            this.label_TCGDevNB5.Text = "5";
            // 
            // label_TCGDevNB4
            // 
            this.label_TCGDevNB4.AutoSize = true;
            this.label_TCGDevNB4.Location = new System.Drawing.Point(297, 23);
            this.label_TCGDevNB4.Name = "label_TCGDevNB4";
            this.label_TCGDevNB4.Size = new System.Drawing.Size(13, 13);
            this.label_TCGDevNB4.TabIndex = 9;
            this.label_TCGDevNB4.Text = "4";
            // 
            // label_TCGDevNB3
            // 
            this.label_TCGDevNB3.AutoSize = true;
            this.label_TCGDevNB3.Location = new System.Drawing.Point(218, 23);
            this.label_TCGDevNB3.Name = "label_TCGDevNB3";
            this.label_TCGDevNB3.Size = new System.Drawing.Size(13, 13);
            this.label_TCGDevNB3.TabIndex = 8;
            this.label_TCGDevNB3.Text = "3";
            // 
            // label_TCGDevNB2
            // 
            this.label_TCGDevNB2.AutoSize = true;
            this.label_TCGDevNB2.Location = new System.Drawing.Point(141, 23);
            this.label_TCGDevNB2.Name = "label_TCGDevNB2";
            this.label_TCGDevNB2.Size = new System.Drawing.Size(13, 13);
            this.label_TCGDevNB2.TabIndex = 7;
            this.label_TCGDevNB2.Text = "2";
            // 
            // label_TCGDevNB1
            // 
            this.label_TCGDevNB1.AutoSize = true;
            this.label_TCGDevNB1.Location = new System.Drawing.Point(63, 23);
            this.label_TCGDevNB1.Name = "label_TCGDevNB1";
            this.label_TCGDevNB1.Size = new System.Drawing.Size(13, 13);
            this.label_TCGDevNB1.TabIndex = 6;
            this.label_TCGDevNB1.Text = "1";
            // 
            // textBox_TCG6_NB
            // 
            this.textBox_TCG6_NB.Location = new System.Drawing.Point(423, 40);
            this.textBox_TCG6_NB.MaxLength = 5;
            this.textBox_TCG6_NB.Name = "textBox_TCG6_NB";
            this.textBox_TCG6_NB.Size = new System.Drawing.Size(72, 20);
            this.textBox_TCG6_NB.TabIndex = 5;
            // 
            // textBox_TCG5_NB
            // 
            this.textBox_TCG5_NB.Location = new System.Drawing.Point(345, 40);
            this.textBox_TCG5_NB.MaxLength = 5;
            this.textBox_TCG5_NB.Name = "textBox_TCG5_NB";
            this.textBox_TCG5_NB.Size = new System.Drawing.Size(72, 20);
            this.textBox_TCG5_NB.TabIndex = 4;
            // 
            // textBox_TCG4_NB
            // 
            this.textBox_TCG4_NB.Location = new System.Drawing.Point(267, 40);
            this.textBox_TCG4_NB.MaxLength = 5;
            this.textBox_TCG4_NB.Name = "textBox_TCG4_NB";
            this.textBox_TCG4_NB.Size = new System.Drawing.Size(72, 20);
            this.textBox_TCG4_NB.TabIndex = 3;
            // 
            // textBox_TCG3_NB
            // 
            this.textBox_TCG3_NB.Location = new System.Drawing.Point(189, 40);
            this.textBox_TCG3_NB.MaxLength = 5;
            this.textBox_TCG3_NB.Name = "textBox_TCG3_NB";
            this.textBox_TCG3_NB.Size = new System.Drawing.Size(72, 20);
            this.textBox_TCG3_NB.TabIndex = 2;
            // 
            // textBox_TCG2_NB
            // 
            this.textBox_TCG2_NB.Location = new System.Drawing.Point(111, 40);
            this.textBox_TCG2_NB.MaxLength = 5;
            this.textBox_TCG2_NB.Name = "textBox_TCG2_NB";
            this.textBox_TCG2_NB.Size = new System.Drawing.Size(72, 20);
            this.textBox_TCG2_NB.TabIndex = 1;
            // 
            // textBox_TCG1_NB
            // 
            this.textBox_TCG1_NB.Location = new System.Drawing.Point(33, 40);
            this.textBox_TCG1_NB.MaxLength = 5;
            this.textBox_TCG1_NB.Name = "textBox_TCG1_NB";
            this.textBox_TCG1_NB.Size = new System.Drawing.Size(72, 20);
            this.textBox_TCG1_NB.TabIndex = 0;
            // 
            // textBox_Scalar_9600_DN
            // 
            this.textBox_Scalar_9600_DN.Location = new System.Drawing.Point(240, 67);
            this.textBox_Scalar_9600_DN.MaxLength = 5;
            this.textBox_Scalar_9600_DN.Name = "textBox_Scalar_9600_DN";
            this.textBox_Scalar_9600_DN.Size = new System.Drawing.Size(110, 20);
            this.textBox_Scalar_9600_DN.TabIndex = 3;
            // 
            // label_Scalar_9600_DN
            // 
            this.label_Scalar_9600_DN.AutoSize = true;
            this.label_Scalar_9600_DN.Location = new System.Drawing.Point(56, 70);
            this.label_Scalar_9600_DN.Name = "label_Scalar_9600_DN";
            this.label_Scalar_9600_DN.Size = new System.Drawing.Size(172, 13);
            this.label_Scalar_9600_DN.TabIndex = 2;
            this.label_Scalar_9600_DN.Text = "Data Deviation Scalar (9600 Baud)";
            // 
            // textBox_Scalar_4800_DN
            // 
            this.textBox_Scalar_4800_DN.Location = new System.Drawing.Point(240, 34);
            this.textBox_Scalar_4800_DN.MaxLength = 5;
            this.textBox_Scalar_4800_DN.Name = "textBox_Scalar_4800_DN";
            this.textBox_Scalar_4800_DN.Size = new System.Drawing.Size(110, 20);
            this.textBox_Scalar_4800_DN.TabIndex = 1;
            // 
            // label_Scalar_4800_DN
            // 
            this.label_Scalar_4800_DN.AutoSize = true;
            this.label_Scalar_4800_DN.Location = new System.Drawing.Point(56, 37);
            this.label_Scalar_4800_DN.Name = "label_Scalar_4800_DN";
            this.label_Scalar_4800_DN.Size = new System.Drawing.Size(172, 13);
            this.label_Scalar_4800_DN.TabIndex = 0;
            this.label_Scalar_4800_DN.Text = "Data Deviation Scalar (4800 Baud)";
            // 
            // groupBox_NAD
            // 
            this.groupBox_NAD.Controls.Add(this.label_PC20_DN);
            this.groupBox_NAD.Controls.Add(this.label_PC19_DN);
            this.groupBox_NAD.Controls.Add(this.label_PC18_DN);
            this.groupBox_NAD.Controls.Add(this.label_PC17_DN);
            this.groupBox_NAD.Controls.Add(this.label_PC16_DN);
            this.groupBox_NAD.Controls.Add(this.label_PC15_DN);
            this.groupBox_NAD.Controls.Add(this.label_PC14_DN);
            this.groupBox_NAD.Controls.Add(this.label_PC13_DN);
            this.groupBox_NAD.Controls.Add(this.label_PC12_DN);
            this.groupBox_NAD.Controls.Add(this.label_PC11_DN);
            this.groupBox_NAD.Controls.Add(this.label_PC10_DN);
            this.groupBox_NAD.Controls.Add(this.label_PC9_DN);
            this.groupBox_NAD.Controls.Add(this.label_PC8_DN);
            this.groupBox_NAD.Controls.Add(this.label_PC7_DN);
            this.groupBox_NAD.Controls.Add(this.label_PC6_DN);
            this.groupBox_NAD.Controls.Add(this.label_PC5_DN);
            this.groupBox_NAD.Controls.Add(this.label_PC4_DN);
            this.groupBox_NAD.Controls.Add(this.label_PC3_DN);
            this.groupBox_NAD.Controls.Add(this.label_PC2_DN);
            this.groupBox_NAD.Controls.Add(this.label_PC1_DN);
            this.groupBox_NAD.Controls.Add(this.textBox_PC20_DN);
            this.groupBox_NAD.Controls.Add(this.textBox_PC19_DN);
            this.groupBox_NAD.Controls.Add(this.textBox_PC18_DN);
            this.groupBox_NAD.Controls.Add(this.textBox_PC17_DN);
            this.groupBox_NAD.Controls.Add(this.textBox_PC16_DN);
            this.groupBox_NAD.Controls.Add(this.textBox_PC15_DN);
        }

        #endregion
    }
}
