#pragma warning disable 1591

namespace Jalvelin.MUI
{
	public partial class OMAPCalTypeB : System.Windows.Forms.Form
	{
		/// <summary>
		/// Part of the method InitializeComponent
		/// </summary>
		private void InitializeComponentPart4()
		{
			this.groupBox_NAD.Controls.Add(this.textBox_PC14_DN);
			this.groupBox_NAD.Controls.Add(this.textBox_PC13_DN);
			this.groupBox_NAD.Controls.Add(this.textBox_PC12_DN);
			this.groupBox_NAD.Controls.Add(this.textBox_PC11_DN);
			this.groupBox_NAD.Controls.Add(this.textBox_PC10_DN);
			this.groupBox_NAD.Controls.Add(this.textBox_PC9_DN);
			this.groupBox_NAD.Controls.Add(this.textBox_PC8_DN);
			this.groupBox_NAD.Controls.Add(this.textBox_PC7_DN);
			this.groupBox_NAD.Controls.Add(this.textBox_PC6_DN);
			this.groupBox_NAD.Controls.Add(this.textBox_PC5_DN);
			this.groupBox_NAD.Controls.Add(this.textBox_PC4_DN);
			this.groupBox_NAD.Controls.Add(this.textBox_PC3_DN);
			this.groupBox_NAD.Controls.Add(this.textBox_PC2_DN);
			this.groupBox_NAD.Controls.Add(this.textBox_PC1_DN);
			this.groupBox_NAD.Location = new System.Drawing.Point(22, 205);
			this.groupBox_NAD.Name = "groupBox_NAD";
			this.groupBox_NAD.Size = new System.Drawing.Size(771, 113);
			this.groupBox_NAD.TabIndex = 5;
			this.groupBox_NAD.TabStop = false;
			this.groupBox_NAD.Text = "Narrowband Analog Deviation";
			// 
			// label_PC20_DN
			// 
			this.label_PC20_DN.AutoSize = true;
			this.label_PC20_DN.Location = new System.Drawing.Point(711, 64);
			this.label_PC20_DN.Name = "label_PC20_DN";
			this.label_PC20_DN.Size = new System.Drawing.Size(19, 13);
			this.label_PC20_DN.TabIndex = 29;
			this.label_PC20_DN.Text = "20";
			// 
			// label_PC19_DN
			// 
			this.label_PC19_DN.AutoSize = true;
			this.label_PC19_DN.Location = new System.Drawing.Point(638, 64);
			this.label_PC19_DN.Name = "label_PC19_DN";
			this.label_PC19_DN.Size = new System.Drawing.Size(19, 13);
			this.label_PC19_DN.TabIndex = 28;
			this.label_PC19_DN.Text = "19";
			// 
			// label_PC18_DN
			// 
			this.label_PC18_DN.AutoSize = true;
			this.label_PC18_DN.Location = new System.Drawing.Point(563, 64);
			this.label_PC18_DN.Name = "label_PC18_DN";
			this.label_PC18_DN.Size = new System.Drawing.Size(19, 13);
			this.label_PC18_DN.TabIndex = 27;
			this.label_PC18_DN.Text = "18";
			// 
			// label_PC17_DN
			// 
			this.label_PC17_DN.AutoSize = true;
			this.label_PC17_DN.Location = new System.Drawing.Point(488, 64);
			this.label_PC17_DN.Name = "label_PC17_DN";
			this.label_PC17_DN.Size = new System.Drawing.Size(19, 13);
			this.label_PC17_DN.TabIndex = 26;
			this.label_PC17_DN.Text = "17";
			// 
			// label_PC16_DN
			// 
			this.label_PC16_DN.AutoSize = true;
			this.label_PC16_DN.Location = new System.Drawing.Point(413, 64);
			this.label_PC16_DN.Name = "label_PC16_DN";
			this.label_PC16_DN.Size = new System.Drawing.Size(19, 13);
			this.label_PC16_DN.TabIndex = 25;
			this.label_PC16_DN.Text = "16";
			// 
			// label_PC15_DN
			// 
			this.label_PC15_DN.AutoSize = true;
			this.label_PC15_DN.Location = new System.Drawing.Point(339, 64);
			this.label_PC15_DN.Name = "label_PC15_DN";
			this.label_PC15_DN.Size = new System.Drawing.Size(19, 13);
			this.label_PC15_DN.TabIndex = 24;
			this.label_PC15_DN.Text = "15";
			// 
			// label_PC14_DN
			// 
			this.label_PC14_DN.AutoSize = true;
			this.label_PC14_DN.Location = new System.Drawing.Point(263, 64);
			this.label_PC14_DN.Name = "label_PC14_DN";
			this.label_PC14_DN.Size = new System.Drawing.Size(19, 13);
			this.label_PC14_DN.TabIndex = 23;
			this.label_PC14_DN.Text = "14";
			// 
			// label_PC13_DN
			// 
			this.label_PC13_DN.AutoSize = true;
			this.label_PC13_DN.Location = new System.Drawing.Point(187, 64);
			this.label_PC13_DN.Name = "label_PC13_DN";
			this.label_PC13_DN.Size = new System.Drawing.Size(19, 13);
			this.label_PC13_DN.TabIndex = 22;
			this.label_PC13_DN.Text = "13";
			// 
			// label_PC12_DN
			// 
			this.label_PC12_DN.AutoSize = true;
			this.label_PC12_DN.Location = new System.Drawing.Point(113, 64);
			this.label_PC12_DN.Name = "label_PC12_DN";
			this.label_PC12_DN.Size = new System.Drawing.Size(19, 13);
			this.label_PC12_DN.TabIndex = 21;
			this.label_PC12_DN.Text = "12";
			// 
			// label_PC11_DN
			// 
			this.label_PC11_DN.AutoSize = true;
			this.label_PC11_DN.Location = new System.Drawing.Point(39, 64);
			this.label_PC11_DN.Name = "label_PC11_DN";
			this.label_PC11_DN.Size = new System.Drawing.Size(19, 13);
			this.label_PC11_DN.TabIndex = 20;
			this.label_PC11_DN.Text = "11";
			// 
			// label_PC10_DN
			// 
			this.label_PC10_DN.AutoSize = true;
			this.label_PC10_DN.Location = new System.Drawing.Point(710, 21);
			this.label_PC10_DN.Name = "label_PC10_DN";
			this.label_PC10_DN.Size = new System.Drawing.Size(19, 13);
			this.label_PC10_DN.TabIndex = 9;
			this.label_PC10_DN.Text = "10";
			// 
			// label_PC9_DN
			// 
			this.label_PC9_DN.AutoSize = true;
			this.label_PC9_DN.Location = new System.Drawing.Point(636, 21);
			this.label_PC9_DN.Name = "label_PC9_DN";
			this.label_PC9_DN.Size = new System.Drawing.Size(13, 13);
			this.label_PC9_DN.TabIndex = 8;
			this.label_PC9_DN.Text = "9";
			// 
			// label_PC8_DN
			// 
			this.label_PC8_DN.AutoSize = true;
			this.label_PC8_DN.Location = new System.Drawing.Point(562, 21);
			this.label_PC8_DN.Name = "label_PC8_DN";
			this.label_PC8_DN.Size = new System.Drawing.Size(13, 13);
			this.label_PC8_DN.TabIndex = 7;
			this.label_PC8_DN.Text = "8";
			// 
			// label_PC7_DN
			// 
			this.label_PC7_DN.AutoSize = true;
			this.label_PC7_DN.Location = new System.Drawing.Point(488, 21);
			this.label_PC7_DN.Name = "label_PC7_DN";
			this.label_PC7_DN.Size = new System.Drawing.Size(13, 13);
			this.label_PC7_DN.TabIndex = 6;
			this.label_PC7_DN.Text = "7";
			// 
			// label_PC6_DN
			// 
			this.label_PC6_DN.AutoSize = true;
			this.label_PC6_DN.Location = new System.Drawing.Point(414, 21);
			this.label_PC6_DN.Name = "label_PC6_DN";
			this.label_PC6_DN.Size = new System.Drawing.Size(13, 13);
			this.label_PC6_DN.TabIndex = 5;
			this.label_PC6_DN.Text = "6";
			// 
			// label_PC5_DN
			// 
			this.label_PC5_DN.AutoSize = true;
			this.label_PC5_DN.Location = new System.Drawing.Point(340, 21);
			this.label_PC5_DN.Name = "label_PC5_DN";
			this.label_PC5_DN.Size = new System.Drawing.Size(13, 13);
			this.label_PC5_DN.TabIndex = 4;
			this.label_PC5_DN.Text = "5";
			// 
			// label_PC4_DN
			// 
			this.label_PC4_DN.AutoSize = true;
			this.label_PC4_DN.Location = new System.Drawing.Point(266, 21);
			this.label_PC4_DN.Name = "label_PC4_DN";
			this.label_PC4_DN.Size = new System.Drawing.Size(13, 13);
			this.label_PC4_DN.TabIndex = 3;
			this.label_PC4_DN.Text = "4";
			// 
			// label_PC3_DN
			// 
			this.label_PC3_DN.AutoSize = true;
			this.label_PC3_DN.Location = new System.Drawing.Point(192, 21);
			this.label_PC3_DN.Name = "label_PC3_DN";
			this.label_PC3_DN.Size = new System.Drawing.Size(13, 13);
			this.label_PC3_DN.TabIndex = 2;
			this.label_PC3_DN.Text = "3";
			// 
			// label_PC2_DN
			// 
			this.label_PC2_DN.AutoSize = true;
			this.label_PC2_DN.Location = new System.Drawing.Point(118, 21);
			this.label_PC2_DN.Name = "label_PC2_DN";
			this.label_PC2_DN.Size = new System.Drawing.Size(13, 13);
			this.label_PC2_DN.TabIndex = 1;
			this.label_PC2_DN.Text = "2";
			// 
			// label_PC1_DN
			// 
			this.label_PC1_DN.AutoSize = true;
			this.label_PC1_DN.Location = new System.Drawing.Point(44, 21);
			this.label_PC1_DN.Name = "label_PC1_DN";
			this.label_PC1_DN.Size = new System.Drawing.Size(13, 13);
			this.label_PC1_DN.TabIndex = 0;
			this.label_PC1_DN.Text = "1";
			// 
			// textBox_PC20_DN
			// 
			this.textBox_PC20_DN.Location = new System.Drawing.Point(687, 82);
			this.textBox_PC20_DN.MaxLength = 5;
			this.textBox_PC20_DN.Name = "textBox_PC20_DN";
			this.textBox_PC20_DN.Size = new System.Drawing.Size(72, 20);
			this.textBox_PC20_DN.TabIndex = 39;
			// 
			// textBox_PC19_DN
			// 
			this.textBox_PC19_DN.Location = new System.Drawing.Point(612, 82);
			this.textBox_PC19_DN.MaxLength = 5;
			this.textBox_PC19_DN.Name = "textBox_PC19_DN";
			this.textBox_PC19_DN.Size = new System.Drawing.Size(72, 20);
			this.textBox_PC19_DN.TabIndex = 38;
			// 
			// textBox_PC18_DN
			// 
			this.textBox_PC18_DN.Location = new System.Drawing.Point(537, 82);
			this.textBox_PC18_DN.MaxLength = 5;
			this.textBox_PC18_DN.Name = "textBox_PC18_DN";
			this.textBox_PC18_DN.Size = new System.Drawing.Size(72, 20);
			this.textBox_PC18_DN.TabIndex = 37;
			// 
			// textBox_PC17_DN
			// 
			this.textBox_PC17_DN.Location = new System.Drawing.Point(462, 82);
			this.textBox_PC17_DN.MaxLength = 5;
			this.textBox_PC17_DN.Name = "textBox_PC17_DN";
			this.textBox_PC17_DN.Size = new System.Drawing.Size(72, 20);
			this.textBox_PC17_DN.TabIndex = 36;
			// 
			// textBox_PC16_DN
			// 
			this.textBox_PC16_DN.Location = new System.Drawing.Point(387, 82);
			this.textBox_PC16_DN.MaxLength = 5;
			this.textBox_PC16_DN.Name = "textBox_PC16_DN";
			this.textBox_PC16_DN.Size = new System.Drawing.Size(72, 20);
			this.textBox_PC16_DN.TabIndex = 35;
			// 
			// textBox_PC15_DN
			// 
			this.textBox_PC15_DN.Location = new System.Drawing.Point(312, 82);
			this.textBox_PC15_DN.MaxLength = 5;
			this.textBox_PC15_DN.Name = "textBox_PC15_DN";
			this.textBox_PC15_DN.Size = new System.Drawing.Size(72, 20);
			this.textBox_PC15_DN.TabIndex = 34;
			// 
			// textBox_PC14_DN
			// 
			this.textBox_PC14_DN.Location = new System.Drawing.Point(237, 82);
			this.textBox_PC14_DN.MaxLength = 5;
			this.textBox_PC14_DN.Name = "textBox_PC14_DN";
			this.textBox_PC14_DN.Size = new System.Drawing.Size(72, 20);
			this.textBox_PC14_DN.TabIndex = 33;
			// 
			// textBox_PC13_DN
			// 
			this.textBox_PC13_DN.Location = new System.Drawing.Point(162, 82);
			this.textBox_PC13_DN.MaxLength = 5;
			this.textBox_PC13_DN.Name = "textBox_PC13_DN";
			this.textBox_PC13_DN.Size = new System.Drawing.Size(72, 20);
			this.textBox_PC13_DN.TabIndex = 32;
			// 
			// textBox_PC12_DN
			// 
			this.textBox_PC12_DN.Location = new System.Drawing.Point(87, 82);
			this.textBox_PC12_DN.MaxLength = 5;
			this.textBox_PC12_DN.Name = "textBox_PC12_DN";
			this.textBox_PC12_DN.Size = new System.Drawing.Size(72, 20);
			this.textBox_PC12_DN.TabIndex = 31;
			// 
			// textBox_PC11_DN
			// 
			this.textBox_PC11_DN.Location = new System.Drawing.Point(12, 82);
			this.textBox_PC11_DN.MaxLength = 5;
			this.textBox_PC11_DN.Name = "textBox_PC11_DN";
			this.textBox_PC11_DN.Size = new System.Drawing.Size(72, 20);
			this.textBox_PC11_DN.TabIndex = 30;
			// 
			// textBox_PC10_DN
			// 
			this.textBox_PC10_DN.Location = new System.Drawing.Point(687, 39);
			this.textBox_PC10_DN.MaxLength = 5;
			this.textBox_PC10_DN.Name = "textBox_PC10_DN";
			this.textBox_PC10_DN.Size = new System.Drawing.Size(72, 20);
			this.textBox_PC10_DN.TabIndex = 19;
			// 
			// textBox_PC9_DN
			// 
			this.textBox_PC9_DN.Location = new System.Drawing.Point(612, 39);
			this.textBox_PC9_DN.MaxLength = 5;
			this.textBox_PC9_DN.Name = "textBox_PC9_DN";
			this.textBox_PC9_DN.Size = new System.Drawing.Size(72, 20);
			this.textBox_PC9_DN.TabIndex = 18;
			// 
			// textBox_PC8_DN
			// 
			this.textBox_PC8_DN.Location = new System.Drawing.Point(537, 39);
			this.textBox_PC8_DN.MaxLength = 5;
			this.textBox_PC8_DN.Name = "textBox_PC8_DN";
			this.textBox_PC8_DN.Size = new System.Drawing.Size(72, 20);
			this.textBox_PC8_DN.TabIndex = 17;
			// 
			// textBox_PC7_DN
			// 
			this.textBox_PC7_DN.Location = new System.Drawing.Point(462, 39);
			this.textBox_PC7_DN.MaxLength = 5;
			this.textBox_PC7_DN.Name = "textBox_PC7_DN";
			this.textBox_PC7_DN.Size = new System.Drawing.Size(72, 20);
			this.textBox_PC7_DN.TabIndex = 16;
			// 
			// textBox_PC6_DN
			// 
			this.textBox_PC6_DN.Location = new System.Drawing.Point(387, 39);
			this.textBox_PC6_DN.MaxLength = 5;
			this.textBox_PC6_DN.Name = "textBox_PC6_DN";
			this.textBox_PC6_DN.Size = new System.Drawing.Size(72, 20);
			this.textBox_PC6_DN.TabIndex = 15;
			// 
			// textBox_PC5_DN
			// 
			this.textBox_PC5_DN.Location = new System.Drawing.Point(312, 39);
			this.textBox_PC5_DN.MaxLength = 5;
			this.textBox_PC5_DN.Name = "textBox_PC5_DN";
			this.textBox_PC5_DN.Size = new System.Drawing.Size(72, 20);
			this.textBox_PC5_DN.TabIndex = 14;
			// 
			// textBox_PC4_DN
			// 
			this.textBox_PC4_DN.Location = new System.Drawing.Point(237, 39);
			this.textBox_PC4_DN.MaxLength = 5;
			this.textBox_PC4_DN.Name = "textBox_PC4_DN";
			this.textBox_PC4_DN.Size = new System.Drawing.Size(72, 20);
			this.textBox_PC4_DN.TabIndex = 13;
			// 
			// textBox_PC3_DN
			// 
			this.textBox_PC3_DN.Location = new System.Drawing.Point(162, 39);
			this.textBox_PC3_DN.MaxLength = 5;
			this.textBox_PC3_DN.Name = "textBox_PC3_DN";
			this.textBox_PC3_DN.Size = new System.Drawing.Size(72, 20);
			this.textBox_PC3_DN.TabIndex = 12;
			// 
			// textBox_PC2_DN
			// 
			this.textBox_PC2_DN.Location = new System.Drawing.Point(87, 39);
			this.textBox_PC2_DN.MaxLength = 5;
			this.textBox_PC2_DN.Name = "textBox_PC2_DN";
			this.textBox_PC2_DN.Size = new System.Drawing.Size(72, 20);
			this.textBox_PC2_DN.TabIndex = 11;
			// 
			// textBox_PC1_DN
			// 
			this.textBox_PC1_DN.Location = new System.Drawing.Point(12, 39);
			this.textBox_PC1_DN.MaxLength = 5;
			this.textBox_PC1_DN.Name = "textBox_PC1_DN";
			this.textBox_PC1_DN.Size = new System.Drawing.Size(72, 20);
			this.textBox_PC1_DN.TabIndex = 10;
			// 
			// tabPage9
			// 
			this.tabPage9.Controls.Add(this.groupBox_IQ);
			this.tabPage9.Location = new System.Drawing.Point(4, 22);
			this.tabPage9.Name = "tabPage9";
			this.tabPage9.Size = new System.Drawing.Size(814, 341);
			this.tabPage9.TabIndex = 5;
			this.tabPage9.Text = "I/Q Data";
			this.tabPage9.UseVisualStyleBackColor = true;
			// 
			// groupBox_IQ
			// 
			this.groupBox_IQ.Controls.Add(this.label_4_IQ);
			this.groupBox_IQ.Controls.Add(this.label_3_IQ);
			this.groupBox_IQ.Controls.Add(this.label_2_IQ);
			this.groupBox_IQ.Controls.Add(this.label_1_IQ);
			this.groupBox_IQ.Controls.Add(this.label_Vector_Q);
			this.groupBox_IQ.Controls.Add(this.label_Vector_I);
			this.groupBox_IQ.Controls.Add(this.label_Amplitude_Q);
			this.groupBox_IQ.Controls.Add(this.label_Amplitude_I);
			this.groupBox_IQ.Controls.Add(this.label_DCOffset_Q);
			this.groupBox_IQ.Controls.Add(this.label_DCOffset_I);
			this.groupBox_IQ.Controls.Add(this.textBox_Vector_Q4);
			this.groupBox_IQ.Controls.Add(this.textBox_Vector_I4);
			this.groupBox_IQ.Controls.Add(this.textBox_Amplitude_Q4);
			this.groupBox_IQ.Controls.Add(this.textBox_Amplitude_I4);
			this.groupBox_IQ.Controls.Add(this.textBox_DCOffset_Q4);
			this.groupBox_IQ.Controls.Add(this.textBox_DCOffset_I4);
			this.groupBox_IQ.Controls.Add(this.textBox_Vector_Q3);
			this.groupBox_IQ.Controls.Add(this.textBox_Vector_I3);
			this.groupBox_IQ.Controls.Add(this.textBox_Amplitude_Q3);
			this.groupBox_IQ.Controls.Add(this.textBox_Amplitude_I3);
			this.groupBox_IQ.Controls.Add(this.textBox_DCOffset_Q3);
			this.groupBox_IQ.Controls.Add(this.textBox_DCOffset_I3);
			this.groupBox_IQ.Controls.Add(this.textBox_Vector_Q2);
			this.groupBox_IQ.Controls.Add(this.textBox_Vector_I2);
			this.groupBox_IQ.Controls.Add(this.textBox_Amplitude_Q2);
			this.groupBox_IQ.Controls.Add(this.textBox_Amplitude_I2);
			this.groupBox_IQ.Controls.Add(this.textBox_DCOffset_Q2);
			this.groupBox_IQ.Controls.Add(this.textBox_DCOffset_I2);
			this.groupBox_IQ.Controls.Add(this.textBox_Vector_Q1);
			this.groupBox_IQ.Controls.Add(this.textBox_Vector_I1);
			this.groupBox_IQ.Controls.Add(this.textBox_Amplitude_Q1);
			this.groupBox_IQ.Controls.Add(this.textBox_Amplitude_I1);
			this.groupBox_IQ.Controls.Add(this.textBox_DCOffset_Q1);
			this.groupBox_IQ.Controls.Add(this.textBox_DCOffset_I1);
			this.groupBox_IQ.Location = new System.Drawing.Point(52, 37);
			this.groupBox_IQ.Name = "groupBox_IQ";
			this.groupBox_IQ.Size = new System.Drawing.Size(720, 167);
			this.groupBox_IQ.TabIndex = 0;
			this.groupBox_IQ.TabStop = false;
			// 
			// label_4_IQ
			// 
			this.label_4_IQ.AutoSize = true;
			this.label_4_IQ.Location = new System.Drawing.Point(23, 122);
			this.label_4_IQ.Name = "label_4_IQ";
			this.label_4_IQ.Size = new System.Drawing.Size(13, 13);
			this.label_4_IQ.TabIndex = 27;
			this.label_4_IQ.Text = "4";
			// 
			// label_3_IQ
			// 
			this.label_3_IQ.AutoSize = true;
			this.label_3_IQ.Location = new System.Drawing.Point(23, 96);
			this.label_3_IQ.Name = "label_3_IQ";
			this.label_3_IQ.Size = new System.Drawing.Size(13, 13);
			this.label_3_IQ.TabIndex = 20;
			this.label_3_IQ.Text = "3";
			// 
			// label_2_IQ
			// 
			this.label_2_IQ.AutoSize = true;
			this.label_2_IQ.Location = new System.Drawing.Point(23, 70);
			this.label_2_IQ.Name = "label_2_IQ";
			this.label_2_IQ.Size = new System.Drawing.Size(13, 13);
			this.label_2_IQ.TabIndex = 13;
			this.label_2_IQ.Text = "2";
			// 
			// label_1_IQ
			// 
			this.label_1_IQ.AutoSize = true;
			this.label_1_IQ.Location = new System.Drawing.Point(23, 44);
			this.label_1_IQ.Name = "label_1_IQ";
			this.label_1_IQ.Size = new System.Drawing.Size(13, 13);
			this.label_1_IQ.TabIndex = 6;
			this.label_1_IQ.Text = "1";
			// 
			// label_Vector_Q
			// 
			this.label_Vector_Q.AutoSize = true;
			this.label_Vector_Q.Location = new System.Drawing.Point(612, 24);
			this.label_Vector_Q.Name = "label_Vector_Q";
			this.label_Vector_Q.Size = new System.Drawing.Size(55, 13);
			this.label_Vector_Q.TabIndex = 5;
			this.label_Vector_Q.Text = "Vector - Q";
			// 
			// label_Vector_I
			// 
			this.label_Vector_I.AutoSize = true;
			this.label_Vector_I.Location = new System.Drawing.Point(507, 24);
			this.label_Vector_I.Name = "label_Vector_I";
			this.label_Vector_I.Size = new System.Drawing.Size(50, 13);
			this.label_Vector_I.TabIndex = 4;
			this.label_Vector_I.Text = "Vector - I";
			// 
			// label_Amplitude_Q
			// 
			this.label_Amplitude_Q.AutoSize = true;
			this.label_Amplitude_Q.Location = new System.Drawing.Point(387, 24);
			this.label_Amplitude_Q.Name = "label_Amplitude_Q";
			this.label_Amplitude_Q.Size = new System.Drawing.Size(70, 13);
			this.label_Amplitude_Q.TabIndex = 3;
			this.label_Amplitude_Q.Text = "Amplitude - Q";
			// 
			// label_Amplitude_I
			// 
			this.label_Amplitude_I.AutoSize = true;
			this.label_Amplitude_I.Location = new System.Drawing.Point(277, 24);
			this.label_Amplitude_I.Name = "label_Amplitude_I";
			this.label_Amplitude_I.Size = new System.Drawing.Size(65, 13);
			this.label_Amplitude_I.TabIndex = 2;
			this.label_Amplitude_I.Text = "Amplitude - I";
			// 
			// label_DCOffset_Q
			// 
			this.label_DCOffset_Q.AutoSize = true;
			this.label_DCOffset_Q.Location = new System.Drawing.Point(172, 24);
			this.label_DCOffset_Q.Name = "label_DCOffset_Q";
			this.label_DCOffset_Q.Size = new System.Drawing.Size(67, 13);
			this.label_DCOffset_Q.TabIndex = 1;
			this.label_DCOffset_Q.Text = "DCOffset - Q";
			// 
			// label_DCOffset_I
			// 
			this.label_DCOffset_I.AutoSize = true;
			this.label_DCOffset_I.Location = new System.Drawing.Point(59, 24);
			this.label_DCOffset_I.Name = "label_DCOffset_I";
			this.label_DCOffset_I.Size = new System.Drawing.Size(62, 13);
			this.label_DCOffset_I.TabIndex = 0;
			this.label_DCOffset_I.Text = "DCOffset - I";
			// 
			// textBox_Vector_Q4
			// 
			this.textBox_Vector_Q4.Location = new System.Drawing.Point(593, 119);
			this.textBox_Vector_Q4.MaxLength = 6;
			this.textBox_Vector_Q4.Name = "textBox_Vector_Q4";
			this.textBox_Vector_Q4.Size = new System.Drawing.Size(97, 20);
			this.textBox_Vector_Q4.TabIndex = 33;
			// 
			// textBox_Vector_I4
			// 
			this.textBox_Vector_I4.Location = new System.Drawing.Point(483, 119);
			this.textBox_Vector_I4.MaxLength = 6;
			this.textBox_Vector_I4.Name = "textBox_Vector_I4";
			this.textBox_Vector_I4.Size = new System.Drawing.Size(97, 20);
			this.textBox_Vector_I4.TabIndex = 32;
			// 
			// textBox_Amplitude_Q4
			// 
			this.textBox_Amplitude_Q4.Location = new System.Drawing.Point(373, 119);
			this.textBox_Amplitude_Q4.MaxLength = 6;
			this.textBox_Amplitude_Q4.Name = "textBox_Amplitude_Q4";
			this.textBox_Amplitude_Q4.Size = new System.Drawing.Size(97, 20);
			this.textBox_Amplitude_Q4.TabIndex = 31;
			// 
			// textBox_Amplitude_I4
			// 
			this.textBox_Amplitude_I4.Location = new System.Drawing.Point(263, 119);
			this.textBox_Amplitude_I4.MaxLength = 6;
			this.textBox_Amplitude_I4.Name = "textBox_Amplitude_I4";
			this.textBox_Amplitude_I4.Size = new System.Drawing.Size(97, 20);
			this.textBox_Amplitude_I4.TabIndex = 30;
			// 
			// textBox_DCOffset_Q4
			// 
			this.textBox_DCOffset_Q4.Location = new System.Drawing.Point(154, 119);
			this.textBox_DCOffset_Q4.MaxLength = 6;
			this.textBox_DCOffset_Q4.Name = "textBox_DCOffset_Q4";
			this.textBox_DCOffset_Q4.Size = new System.Drawing.Size(97, 20);
			this.textBox_DCOffset_Q4.TabIndex = 29;
			// 
			// textBox_DCOffset_I4
			// 
			this.textBox_DCOffset_I4.Location = new System.Drawing.Point(44, 119);
			this.textBox_DCOffset_I4.MaxLength = 6;
			this.textBox_DCOffset_I4.Name = "textBox_DCOffset_I4";
			this.textBox_DCOffset_I4.Size = new System.Drawing.Size(97, 20);
			this.textBox_DCOffset_I4.TabIndex = 28;
			// 
			// textBox_Vector_Q3
			// 
			this.textBox_Vector_Q3.Location = new System.Drawing.Point(593, 93);
			this.textBox_Vector_Q3.MaxLength = 6;
			this.textBox_Vector_Q3.Name = "textBox_Vector_Q3";
			this.textBox_Vector_Q3.Size = new System.Drawing.Size(97, 20);
			this.textBox_Vector_Q3.TabIndex = 26;
			// 
			// textBox_Vector_I3
			// 
			this.textBox_Vector_I3.Location = new System.Drawing.Point(483, 93);
			this.textBox_Vector_I3.MaxLength = 6;
			this.textBox_Vector_I3.Name = "textBox_Vector_I3";
			this.textBox_Vector_I3.Size = new System.Drawing.Size(97, 20);
			this.textBox_Vector_I3.TabIndex = 25;
			// 
			// textBox_Amplitude_Q3
			// 
			this.textBox_Amplitude_Q3.Location = new System.Drawing.Point(373, 93);
			this.textBox_Amplitude_Q3.MaxLength = 6;
			this.textBox_Amplitude_Q3.Name = "textBox_Amplitude_Q3";
			this.textBox_Amplitude_Q3.Size = new System.Drawing.Size(97, 20);
			this.textBox_Amplitude_Q3.TabIndex = 24;
			// 
			// textBox_Amplitude_I3
			// 
			this.textBox_Amplitude_I3.Location = new System.Drawing.Point(263, 93);
			this.textBox_Amplitude_I3.MaxLength = 6;
			this.textBox_Amplitude_I3.Name = "textBox_Amplitude_I3";
			this.textBox_Amplitude_I3.Size = new System.Drawing.Size(97, 20);
			this.textBox_Amplitude_I3.TabIndex = 23;
			// 
			// textBox_DCOffset_Q3
			// 
			this.textBox_DCOffset_Q3.Location = new System.Drawing.Point(154, 93);
			this.textBox_DCOffset_Q3.MaxLength = 6;
			this.textBox_DCOffset_Q3.Name = "textBox_DCOffset_Q3";
			this.textBox_DCOffset_Q3.Size = new System.Drawing.Size(97, 20);
			this.textBox_DCOffset_Q3.TabIndex = 22;
			// 
			// textBox_DCOffset_I3
			// 
			this.textBox_DCOffset_I3.Location = new System.Drawing.Point(44, 93);
			this.textBox_DCOffset_I3.MaxLength = 6;
			this.textBox_DCOffset_I3.Name = "textBox_DCOffset_I3";
			this.textBox_DCOffset_I3.Size = new System.Drawing.Size(97, 20);
			this.textBox_DCOffset_I3.TabIndex = 21;
			// 
			// textBox_Vector_Q2
			// 
			this.textBox_Vector_Q2.Location = new System.Drawing.Point(593, 67);
			this.textBox_Vector_Q2.MaxLength = 6;
			this.textBox_Vector_Q2.Name = "textBox_Vector_Q2";
			this.textBox_Vector_Q2.Size = new System.Drawing.Size(97, 20);
			this.textBox_Vector_Q2.TabIndex = 19;
			// 
			// textBox_Vector_I2
			// 
			this.textBox_Vector_I2.Location = new System.Drawing.Point(483, 67);
			this.textBox_Vector_I2.MaxLength = 6;
			this.textBox_Vector_I2.Name = "textBox_Vector_I2";
			this.textBox_Vector_I2.Size = new System.Drawing.Size(97, 20);
			this.textBox_Vector_I2.TabIndex = 18;
			// 
			// textBox_Amplitude_Q2
			// 
			this.textBox_Amplitude_Q2.Location = new System.Drawing.Point(373, 67);
			this.textBox_Amplitude_Q2.MaxLength = 6;
			this.textBox_Amplitude_Q2.Name = "textBox_Amplitude_Q2";
			this.textBox_Amplitude_Q2.Size = new System.Drawing.Size(97, 20);
			this.textBox_Amplitude_Q2.TabIndex = 17;
			// 
			// textBox_Amplitude_I2
			// 
			this.textBox_Amplitude_I2.Location = new System.Drawing.Point(263, 67);
			this.textBox_Amplitude_I2.MaxLength = 6;
			this.textBox_Amplitude_I2.Name = "textBox_Amplitude_I2";
			this.textBox_Amplitude_I2.Size = new System.Drawing.Size(97, 20);
			this.textBox_Amplitude_I2.TabIndex = 16;
			// 
			// textBox_DCOffset_Q2
			// 
			this.textBox_DCOffset_Q2.Location = new System.Drawing.Point(154, 67);
			this.textBox_DCOffset_Q2.MaxLength = 6;
			this.textBox_DCOffset_Q2.Name = "textBox_DCOffset_Q2";
			this.textBox_DCOffset_Q2.Size = new System.Drawing.Size(97, 20);
			this.textBox_DCOffset_Q2.TabIndex = 15;
			// 
			// textBox_DCOffset_I2
			// 
			this.textBox_DCOffset_I2.Location = new System.Drawing.Point(44, 67);
			this.textBox_DCOffset_I2.MaxLength = 6;
			this.textBox_DCOffset_I2.Name = "textBox_DCOffset_I2";
			this.textBox_DCOffset_I2.Size = new System.Drawing.Size(97, 20);
			this.textBox_DCOffset_I2.TabIndex = 14;
			// 
			// textBox_Vector_Q1
			// 
			this.textBox_Vector_Q1.Location = new System.Drawing.Point(593, 41);
			this.textBox_Vector_Q1.MaxLength = 6;
			this.textBox_Vector_Q1.Name = "textBox_Vector_Q1";
			this.textBox_Vector_Q1.Size = new System.Drawing.Size(97, 20);
			this.textBox_Vector_Q1.TabIndex = 12;
			// 
			// textBox_Vector_I1
			// 
			this.textBox_Vector_I1.Location = new System.Drawing.Point(483, 41);
			this.textBox_Vector_I1.MaxLength = 6;
			this.textBox_Vector_I1.Name = "textBox_Vector_I1";
			this.textBox_Vector_I1.Size = new System.Drawing.Size(97, 20);
			this.textBox_Vector_I1.TabIndex = 11;
			// 
			// textBox_Amplitude_Q1
			// 
			this.textBox_Amplitude_Q1.Location = new System.Drawing.Point(373, 41);
			this.textBox_Amplitude_Q1.MaxLength = 6;
			this.textBox_Amplitude_Q1.Name = "textBox_Amplitude_Q1";
			this.textBox_Amplitude_Q1.Size = new System.Drawing.Size(97, 20);
			this.textBox_Amplitude_Q1.TabIndex = 10;
			// 
			// textBox_Amplitude_I1
			// 
			this.textBox_Amplitude_I1.Location = new System.Drawing.Point(263, 41);
			this.textBox_Amplitude_I1.MaxLength = 6;
			this.textBox_Amplitude_I1.Name = "textBox_Amplitude_I1";
			this.textBox_Amplitude_I1.Size = new System.Drawing.Size(97, 20);
			this.textBox_Amplitude_I1.TabIndex = 9;
			// 
			// textBox_DCOffset_Q1
			// 
			this.textBox_DCOffset_Q1.Location = new System.Drawing.Point(154, 41);
			this.textBox_DCOffset_Q1.MaxLength = 6;
			this.textBox_DCOffset_Q1.Name = "textBox_DCOffset_Q1";
			this.textBox_DCOffset_Q1.Size = new System.Drawing.Size(97, 20);
			this.textBox_DCOffset_Q1.TabIndex = 8;
			// 
			// textBox_DCOffset_I1
			// 
			this.textBox_DCOffset_I1.Location = new System.Drawing.Point(44, 41);
			this.textBox_DCOffset_I1.MaxLength = 6;
			this.textBox_DCOffset_I1.Name = "textBox_DCOffset_I1";
			this.textBox_DCOffset_I1.Size = new System.Drawing.Size(97, 20);
			this.textBox_DCOffset_I1.TabIndex = 7;
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.groupBox_RSSI);
			this.tabPage3.Controls.Add(this.groupBox_SC);
			this.tabPage3.Controls.Add(this.groupBox_SO);
			this.tabPage3.Location = new System.Drawing.Point(4, 22);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Size = new System.Drawing.Size(878, 407);
			this.tabPage3.TabIndex = 2;
			this.tabPage3.Text = "Receiver";
			this.tabPage3.UseVisualStyleBackColor = true;
			// 
			// groupBox_RSSI
			// 
			this.groupBox_RSSI.Controls.Add(this.textBox_WeakSS_RSSI);
			this.groupBox_RSSI.Controls.Add(this.textBox_MediumSS_RSSI);
			this.groupBox_RSSI.Controls.Add(this.textBox_StrongSS_RSSI);
			this.groupBox_RSSI.Controls.Add(this.label_SignalStrength_RSSI);
			this.groupBox_RSSI.Controls.Add(this.label_Weak_RSSI);
			this.groupBox_RSSI.Controls.Add(this.label_Medium_RSSI);
			this.groupBox_RSSI.Controls.Add(this.label_Strong_RSSI);
			this.groupBox_RSSI.Controls.Add(this.label_5_RSSI);
			this.groupBox_RSSI.Controls.Add(this.label_4_RSSI);
			this.groupBox_RSSI.Controls.Add(this.label_3_RSSI);
			this.groupBox_RSSI.Controls.Add(this.label_2_RSSI);
			this.groupBox_RSSI.Controls.Add(this.label_1_RSSI);
			this.groupBox_RSSI.Controls.Add(this.textBox_Weak5_RSSI);
			this.groupBox_RSSI.Controls.Add(this.textBox_Weak4_RSSI);
			this.groupBox_RSSI.Controls.Add(this.textBox_Weak3_RSSI);
			this.groupBox_RSSI.Controls.Add(this.textBox_Weak2_RSSI);
			this.groupBox_RSSI.Controls.Add(this.textBox_Weak1_RSSI);
			this.groupBox_RSSI.Controls.Add(this.textBox_Medium5_RSSI);
			this.groupBox_RSSI.Controls.Add(this.textBox_Medium4_RSSI);
			this.groupBox_RSSI.Controls.Add(this.textBox_Medium3_RSSI);
			this.groupBox_RSSI.Controls.Add(this.textBox_Medium2_RSSI);
			this.groupBox_RSSI.Controls.Add(this.textBox_Medium1_RSSI);
			this.groupBox_RSSI.Controls.Add(this.textBox_Strong5_RSSI);
			this.groupBox_RSSI.Controls.Add(this.textBox_Strong4_RSSI);
			this.groupBox_RSSI.Controls.Add(this.textBox_Strong3_RSSI);
			this.groupBox_RSSI.Controls.Add(this.textBox_Strong2_RSSI);
			this.groupBox_RSSI.Controls.Add(this.textBox_Strong1_RSSI);
			this.groupBox_RSSI.Location = new System.Drawing.Point(192, 222);
			this.groupBox_RSSI.Name = "groupBox_RSSI";
			this.groupBox_RSSI.Size = new System.Drawing.Size(500, 136);
			this.groupBox_RSSI.TabIndex = 2;
			this.groupBox_RSSI.TabStop = false;
			this.groupBox_RSSI.Text = "RSSI";
			// 
			// textBox_WeakSS_RSSI
			// 
			this.textBox_WeakSS_RSSI.Location = new System.Drawing.Point(64, 98);
			this.textBox_WeakSS_RSSI.MaxLength = 6;
			this.textBox_WeakSS_RSSI.Name = "textBox_WeakSS_RSSI";
			this.textBox_WeakSS_RSSI.Size = new System.Drawing.Size(64, 20);
			this.textBox_WeakSS_RSSI.TabIndex = 21;
			// 
			// textBox_MediumSS_RSSI
			// 
			this.textBox_MediumSS_RSSI.Location = new System.Drawing.Point(64, 72);
			this.textBox_MediumSS_RSSI.MaxLength = 6;
			this.textBox_MediumSS_RSSI.Name = "textBox_MediumSS_RSSI";
			this.textBox_MediumSS_RSSI.Size = new System.Drawing.Size(64, 20);
			this.textBox_MediumSS_RSSI.TabIndex = 14;
			// 
			// textBox_StrongSS_RSSI
			// 
			this.textBox_StrongSS_RSSI.Location = new System.Drawing.Point(64, 46);
			this.textBox_StrongSS_RSSI.MaxLength = 6;
			this.textBox_StrongSS_RSSI.Name = "textBox_StrongSS_RSSI";
			this.textBox_StrongSS_RSSI.Size = new System.Drawing.Size(64, 20);
			this.textBox_StrongSS_RSSI.TabIndex = 7;
			// 
			// label_SignalStrength_RSSI
			// 
			this.label_SignalStrength_RSSI.AutoSize = true;
			this.label_SignalStrength_RSSI.Location = new System.Drawing.Point(58, 29);
			this.label_SignalStrength_RSSI.Name = "label_SignalStrength_RSSI";
			this.label_SignalStrength_RSSI.Size = new System.Drawing.Size(79, 13);
			this.label_SignalStrength_RSSI.TabIndex = 0;
			this.label_SignalStrength_RSSI.Text = "Signal Strength";
			// 
			// label_Weak_RSSI
			// 
			this.label_Weak_RSSI.AutoSize = true;
			this.label_Weak_RSSI.Location = new System.Drawing.Point(14, 101);
			this.label_Weak_RSSI.Name = "label_Weak_RSSI";
			this.label_Weak_RSSI.Size = new System.Drawing.Size(36, 13);
			this.label_Weak_RSSI.TabIndex = 20;
			this.label_Weak_RSSI.Text = "Weak";
			// 
			// label_Medium_RSSI
			// 
			this.label_Medium_RSSI.AutoSize = true;
			this.label_Medium_RSSI.Location = new System.Drawing.Point(6, 75);
			this.label_Medium_RSSI.Name = "label_Medium_RSSI";
			this.label_Medium_RSSI.Size = new System.Drawing.Size(44, 13);
			this.label_Medium_RSSI.TabIndex = 13;
			this.label_Medium_RSSI.Text = "Medium";
			// 
			// label_Strong_RSSI
			// 
			this.label_Strong_RSSI.AutoSize = true;
			this.label_Strong_RSSI.Location = new System.Drawing.Point(12, 49);
			this.label_Strong_RSSI.Name = "label_Strong_RSSI";
			this.label_Strong_RSSI.Size = new System.Drawing.Size(38, 13);
			this.label_Strong_RSSI.TabIndex = 6;
			this.label_Strong_RSSI.Text = "Strong";
			// 
			// label_5_RSSI
			// 
			this.label_5_RSSI.AutoSize = true;
			this.label_5_RSSI.Location = new System.Drawing.Point(442, 29);
			this.label_5_RSSI.Name = "label_5_RSSI";
			this.label_5_RSSI.Size = new System.Drawing.Size(13, 13);
			this.label_5_RSSI.TabIndex = 5;
			this.label_5_RSSI.Text = "5";
			// 
			// label_4_RSSI
			// 
			this.label_4_RSSI.AutoSize = true;
			this.label_4_RSSI.Location = new System.Drawing.Point(370, 29);
			this.label_4_RSSI.Name = "label_4_RSSI";
			this.label_4_RSSI.Size = new System.Drawing.Size(13, 13);
			this.label_4_RSSI.TabIndex = 4;
			this.label_4_RSSI.Text = "4";
			// 
			// label_3_RSSI
			// 
			this.label_3_RSSI.AutoSize = true;
			this.label_3_RSSI.Location = new System.Drawing.Point(301, 29);
			this.label_3_RSSI.Name = "label_3_RSSI";
			this.label_3_RSSI.Size = new System.Drawing.Size(13, 13);
			this.label_3_RSSI.TabIndex = 3;
			this.label_3_RSSI.Text = "3";
			// 
			// label_2_RSSI
			// 
			this.label_2_RSSI.AutoSize = true;
			this.label_2_RSSI.Location = new System.Drawing.Point(235, 29);
			this.label_2_RSSI.Name = "label_2_RSSI";
			this.label_2_RSSI.Size = new System.Drawing.Size(13, 13);
			this.label_2_RSSI.TabIndex = 2;
			this.label_2_RSSI.Text = "2";
			// 
			// label_1_RSSI
			// 
			this.label_1_RSSI.AutoSize = true;
			this.label_1_RSSI.Location = new System.Drawing.Point(168, 29);
			this.label_1_RSSI.Name = "label_1_RSSI";
			this.label_1_RSSI.Size = new System.Drawing.Size(13, 13);
			this.label_1_RSSI.TabIndex = 1;
			this.label_1_RSSI.Text = "1";
			// 
			// textBox_Weak5_RSSI
			// 
			this.textBox_Weak5_RSSI.Location = new System.Drawing.Point(417, 98);
			this.textBox_Weak5_RSSI.MaxLength = 5;
			this.textBox_Weak5_RSSI.Name = "textBox_Weak5_RSSI";
			this.textBox_Weak5_RSSI.Size = new System.Drawing.Size(67, 20);
			this.textBox_Weak5_RSSI.TabIndex = 26;
			// 
			// textBox_Weak4_RSSI
			// 
			this.textBox_Weak4_RSSI.Location = new System.Drawing.Point(346, 98);
			this.textBox_Weak4_RSSI.MaxLength = 5;
			this.textBox_Weak4_RSSI.Name = "textBox_Weak4_RSSI";
			this.textBox_Weak4_RSSI.Size = new System.Drawing.Size(65, 20);
			this.textBox_Weak4_RSSI.TabIndex = 25;
			// 
			// textBox_Weak3_RSSI
			// 
			this.textBox_Weak3_RSSI.Location = new System.Drawing.Point(277, 98);
			this.textBox_Weak3_RSSI.MaxLength = 5;
			this.textBox_Weak3_RSSI.Name = "textBox_Weak3_RSSI";
			this.textBox_Weak3_RSSI.Size = new System.Drawing.Size(63, 20);
			this.textBox_Weak3_RSSI.TabIndex = 24;
			// 
			// textBox_Weak2_RSSI
			// 
			this.textBox_Weak2_RSSI.Location = new System.Drawing.Point(214, 98);
			this.textBox_Weak2_RSSI.MaxLength = 5;
			this.textBox_Weak2_RSSI.Name = "textBox_Weak2_RSSI";
			this.textBox_Weak2_RSSI.Size = new System.Drawing.Size(57, 20);
			this.textBox_Weak2_RSSI.TabIndex = 23;
			// 
			// textBox_Weak1_RSSI
			// 
			this.textBox_Weak1_RSSI.Location = new System.Drawing.Point(145, 98);
			this.textBox_Weak1_RSSI.MaxLength = 5;
			this.textBox_Weak1_RSSI.Name = "textBox_Weak1_RSSI";
			this.textBox_Weak1_RSSI.Size = new System.Drawing.Size(63, 20);
			this.textBox_Weak1_RSSI.TabIndex = 22;
			// 
			// textBox_Medium5_RSSI
			// 
			this.textBox_Medium5_RSSI.Location = new System.Drawing.Point(417, 72);
			this.textBox_Medium5_RSSI.MaxLength = 5;
			this.textBox_Medium5_RSSI.Name = "textBox_Medium5_RSSI";
			this.textBox_Medium5_RSSI.Size = new System.Drawing.Size(67, 20);
			this.textBox_Medium5_RSSI.TabIndex = 19;
			// 
			// textBox_Medium4_RSSI
			// 
			this.textBox_Medium4_RSSI.Location = new System.Drawing.Point(346, 72);
			this.textBox_Medium4_RSSI.MaxLength = 5;
			this.textBox_Medium4_RSSI.Name = "textBox_Medium4_RSSI";
			this.textBox_Medium4_RSSI.Size = new System.Drawing.Size(65, 20);
			this.textBox_Medium4_RSSI.TabIndex = 18;
			// 
			// textBox_Medium3_RSSI
			// 
			this.textBox_Medium3_RSSI.Location = new System.Drawing.Point(277, 72);
			this.textBox_Medium3_RSSI.MaxLength = 5;
			this.textBox_Medium3_RSSI.Name = "textBox_Medium3_RSSI";
			this.textBox_Medium3_RSSI.Size = new System.Drawing.Size(63, 20);
			this.textBox_Medium3_RSSI.TabIndex = 17;
			// 
			// textBox_Medium2_RSSI
			// 
			this.textBox_Medium2_RSSI.Location = new System.Drawing.Point(214, 72);
			this.textBox_Medium2_RSSI.MaxLength = 5;
			this.textBox_Medium2_RSSI.Name = "textBox_Medium2_RSSI";
			this.textBox_Medium2_RSSI.Size = new System.Drawing.Size(57, 20);
			this.textBox_Medium2_RSSI.TabIndex = 16;
			// 
			// textBox_Medium1_RSSI
			// 
			this.textBox_Medium1_RSSI.Location = new System.Drawing.Point(145, 72);
			this.textBox_Medium1_RSSI.MaxLength = 5;
			this.textBox_Medium1_RSSI.Name = "textBox_Medium1_RSSI";
			this.textBox_Medium1_RSSI.Size = new System.Drawing.Size(63, 20);
			this.textBox_Medium1_RSSI.TabIndex = 15;
			// 
			// textBox_Strong5_RSSI
			// 
			this.textBox_Strong5_RSSI.Location = new System.Drawing.Point(417, 46);
			this.textBox_Strong5_RSSI.MaxLength = 5;
			this.textBox_Strong5_RSSI.Name = "textBox_Strong5_RSSI";
			this.textBox_Strong5_RSSI.Size = new System.Drawing.Size(67, 20);
			this.textBox_Strong5_RSSI.TabIndex = 12;
			// 
			// textBox_Strong4_RSSI
			// 
			this.textBox_Strong4_RSSI.Location = new System.Drawing.Point(346, 46);
			this.textBox_Strong4_RSSI.MaxLength = 5;
			this.textBox_Strong4_RSSI.Name = "textBox_Strong4_RSSI";
			this.textBox_Strong4_RSSI.Size = new System.Drawing.Size(65, 20);
			this.textBox_Strong4_RSSI.TabIndex = 11;
			// 
			// textBox_Strong3_RSSI
			// 
			this.textBox_Strong3_RSSI.Location = new System.Drawing.Point(277, 46);
			this.textBox_Strong3_RSSI.MaxLength = 5;
			this.textBox_Strong3_RSSI.Name = "textBox_Strong3_RSSI";
			this.textBox_Strong3_RSSI.Size = new System.Drawing.Size(63, 20);
			this.textBox_Strong3_RSSI.TabIndex = 10;
			// 
			// textBox_Strong2_RSSI
			// 
			this.textBox_Strong2_RSSI.Location = new System.Drawing.Point(214, 46);
			this.textBox_Strong2_RSSI.MaxLength = 5;
			this.textBox_Strong2_RSSI.Name = "textBox_Strong2_RSSI";
			this.textBox_Strong2_RSSI.Size = new System.Drawing.Size(57, 20);
			this.textBox_Strong2_RSSI.TabIndex = 9;
			// 
			// textBox_Strong1_RSSI
			// 
			this.textBox_Strong1_RSSI.Location = new System.Drawing.Point(145, 46);
			this.textBox_Strong1_RSSI.MaxLength = 5;
			this.textBox_Strong1_RSSI.Name = "textBox_Strong1_RSSI";
			this.textBox_Strong1_RSSI.Size = new System.Drawing.Size(63, 20);
			this.textBox_Strong1_RSSI.TabIndex = 8;
			// 
			// groupBox_SC
			// 
			this.groupBox_SC.Controls.Add(this.label_XNB_SC);
			this.groupBox_SC.Controls.Add(this.label_Narrowband_C4FM);
			this.groupBox_SC.Controls.Add(this.label_Narrowband_SC);
			this.groupBox_SC.Controls.Add(this.label_Wideband_SC);
			this.groupBox_SC.Controls.Add(this.label_5_SC);
			this.groupBox_SC.Controls.Add(this.label_4_SC);
			this.groupBox_SC.Controls.Add(this.label_3_SC);
			this.groupBox_SC.Controls.Add(this.label_2_SC);
			this.groupBox_SC.Controls.Add(this.label_1_SC);
			this.groupBox_SC.Controls.Add(this.textBox_XNB5_SC);
			this.groupBox_SC.Controls.Add(this.textBox_XNB4_SC);
			this.groupBox_SC.Controls.Add(this.textBox_XNB3_SC);
			this.groupBox_SC.Controls.Add(this.textBox_XNB2_SC);
			this.groupBox_SC.Controls.Add(this.textBox_XNB1_SC);
			this.groupBox_SC.Controls.Add(this.textBox_C4FM5_SC);
			this.groupBox_SC.Controls.Add(this.textBox_C4FM4_SC);
			this.groupBox_SC.Controls.Add(this.textBox_C4FM3_SC);
			this.groupBox_SC.Controls.Add(this.textBox_C4FM2_SC);
			this.groupBox_SC.Controls.Add(this.textBox_C4FM1_SC);
			this.groupBox_SC.Controls.Add(this.textBox_Narrowband5_SC);
			this.groupBox_SC.Controls.Add(this.textBox_Narrowband4_SC);
			this.groupBox_SC.Controls.Add(this.textBox_Narrowband3_SC);
			this.groupBox_SC.Controls.Add(this.textBox_Narrowband2_SC);
			this.groupBox_SC.Controls.Add(this.textBox_Narrowband1_SC);
			this.groupBox_SC.Controls.Add(this.textBox_Wideband5_SC);
			this.groupBox_SC.Controls.Add(this.textBox_Wideband4_SC);
			this.groupBox_SC.Controls.Add(this.textBox_Wideband3_SC);
			this.groupBox_SC.Controls.Add(this.textBox_Wideband2_SC);
			this.groupBox_SC.Controls.Add(this.textBox_Wideband1_SC);
			this.groupBox_SC.Location = new System.Drawing.Point(444, 24);
			this.groupBox_SC.Name = "groupBox_SC";
			this.groupBox_SC.Size = new System.Drawing.Size(428, 159);
			this.groupBox_SC.TabIndex = 1;
			this.groupBox_SC.TabStop = false;
			this.groupBox_SC.Text = "Squelch Close Levels";
			// 
			// label_XNB_SC
			// 
			this.label_XNB_SC.AutoSize = true;
			this.label_XNB_SC.Location = new System.Drawing.Point(35, 128);
			this.label_XNB_SC.Name = "label_XNB_SC";
			this.label_XNB_SC.Size = new System.Drawing.Size(29, 13);
			this.label_XNB_SC.TabIndex = 23;
			this.label_XNB_SC.Text = "XNB";
			// 
			// label_Narrowband_C4FM
			// 
			this.label_Narrowband_C4FM.AutoSize = true;
			this.label_Narrowband_C4FM.Location = new System.Drawing.Point(29, 101);
			this.label_Narrowband_C4FM.Name = "label_Narrowband_C4FM";
			this.label_Narrowband_C4FM.Size = new System.Drawing.Size(35, 13);
			this.label_Narrowband_C4FM.TabIndex = 17;
			this.label_Narrowband_C4FM.Text = "C4FM";
			// 
			// label_Narrowband_SC
			// 
			this.label_Narrowband_SC.AutoSize = true;
			this.label_Narrowband_SC.Location = new System.Drawing.Point(1, 75);
			this.label_Narrowband_SC.Name = "label_Narrowband_SC";
			this.label_Narrowband_SC.Size = new System.Drawing.Size(65, 13);
			this.label_Narrowband_SC.TabIndex = 11;
			this.label_Narrowband_SC.Text = "Narrowband";
			// 
			// label_Wideband_SC
			// 
			this.label_Wideband_SC.AutoSize = true;
			this.label_Wideband_SC.Location = new System.Drawing.Point(10, 49);
			this.label_Wideband_SC.Name = "label_Wideband_SC";
			this.label_Wideband_SC.Size = new System.Drawing.Size(56, 13);
			this.label_Wideband_SC.TabIndex = 5;
			this.label_Wideband_SC.Text = "Wideband";
			// 
			// label_5_SC
			// 
			this.label_5_SC.AutoSize = true;
			this.label_5_SC.Location = new System.Drawing.Point(367, 29);
			this.label_5_SC.Name = "label_5_SC";
			this.label_5_SC.Size = new System.Drawing.Size(13, 13);
			this.label_5_SC.TabIndex = 4;
			this.label_5_SC.Text = "5";
			// 
			// label_4_SC
			// 
			this.label_4_SC.AutoSize = true;
			this.label_4_SC.Location = new System.Drawing.Point(295, 29);
			this.label_4_SC.Name = "label_4_SC";
			this.label_4_SC.Size = new System.Drawing.Size(13, 13);
			this.label_4_SC.TabIndex = 3;
			this.label_4_SC.Text = "4";
			// 
			// label_3_SC
			// 
			this.label_3_SC.AutoSize = true;
			this.label_3_SC.Location = new System.Drawing.Point(226, 29);
			this.label_3_SC.Name = "label_3_SC";
			this.label_3_SC.Size = new System.Drawing.Size(13, 13);
			this.label_3_SC.TabIndex = 2;
			this.label_3_SC.Text = "3";
			// 
			// label_2_SC
			// 
			this.label_2_SC.AutoSize = true;
			this.label_2_SC.Location = new System.Drawing.Point(160, 29);
			this.label_2_SC.Name = "label_2_SC";
			this.label_2_SC.Size = new System.Drawing.Size(13, 13);
			this.label_2_SC.TabIndex = 1;
			this.label_2_SC.Text = "2";
			// 
			// label_1_SC
			// 
			this.label_1_SC.AutoSize = true;
			this.label_1_SC.Location = new System.Drawing.Point(93, 29);
			this.label_1_SC.Name = "label_1_SC";
			this.label_1_SC.Size = new System.Drawing.Size(13, 13);
			this.label_1_SC.TabIndex = 0;
			this.label_1_SC.Text = "1";
			// 
			// textBox_XNB5_SC
			// 
			this.textBox_XNB5_SC.Location = new System.Drawing.Point(342, 124);
			this.textBox_XNB5_SC.MaxLength = 5;
			this.textBox_XNB5_SC.Name = "textBox_XNB5_SC";
			this.textBox_XNB5_SC.Size = new System.Drawing.Size(67, 20);
			this.textBox_XNB5_SC.TabIndex = 28;
			// 
			// textBox_XNB4_SC
			// 
			this.textBox_XNB4_SC.Location = new System.Drawing.Point(271, 124);
			this.textBox_XNB4_SC.MaxLength = 5;
			this.textBox_XNB4_SC.Name = "textBox_XNB4_SC";
			this.textBox_XNB4_SC.Size = new System.Drawing.Size(65, 20);
			this.textBox_XNB4_SC.TabIndex = 27;
			// 
			// textBox_XNB3_SC
			// 
			this.textBox_XNB3_SC.Location = new System.Drawing.Point(202, 124);
			this.textBox_XNB3_SC.MaxLength = 5;
			this.textBox_XNB3_SC.Name = "textBox_XNB3_SC";
			this.textBox_XNB3_SC.Size = new System.Drawing.Size(63, 20);
			this.textBox_XNB3_SC.TabIndex = 26;
			// 
			// textBox_XNB2_SC
			// 
			this.textBox_XNB2_SC.Location = new System.Drawing.Point(139, 124);
			this.textBox_XNB2_SC.MaxLength = 5;
			this.textBox_XNB2_SC.Name = "textBox_XNB2_SC";
			this.textBox_XNB2_SC.Size = new System.Drawing.Size(57, 20);
			this.textBox_XNB2_SC.TabIndex = 25;
			// 
			// textBox_XNB1_SC
			// 
			this.textBox_XNB1_SC.Location = new System.Drawing.Point(70, 124);
			this.textBox_XNB1_SC.MaxLength = 5;
			this.textBox_XNB1_SC.Name = "textBox_XNB1_SC";
			this.textBox_XNB1_SC.Size = new System.Drawing.Size(63, 20);
			this.textBox_XNB1_SC.TabIndex = 24;
			// 
			// textBox_C4FM5_SC
			// 
			this.textBox_C4FM5_SC.Location = new System.Drawing.Point(342, 98);
			this.textBox_C4FM5_SC.MaxLength = 5;
			this.textBox_C4FM5_SC.Name = "textBox_C4FM5_SC";
			this.textBox_C4FM5_SC.Size = new System.Drawing.Size(67, 20);
			this.textBox_C4FM5_SC.TabIndex = 22;
			// 
			// textBox_C4FM4_SC
			// 
			this.textBox_C4FM4_SC.Location = new System.Drawing.Point(271, 98);
			this.textBox_C4FM4_SC.MaxLength = 5;
			this.textBox_C4FM4_SC.Name = "textBox_C4FM4_SC";
			this.textBox_C4FM4_SC.Size = new System.Drawing.Size(65, 20);
			this.textBox_C4FM4_SC.TabIndex = 21;
			// 
			// textBox_C4FM3_SC
			// 
			this.textBox_C4FM3_SC.Location = new System.Drawing.Point(202, 98);
			this.textBox_C4FM3_SC.MaxLength = 5;
			this.textBox_C4FM3_SC.Name = "textBox_C4FM3_SC";
			this.textBox_C4FM3_SC.Size = new System.Drawing.Size(63, 20);
			this.textBox_C4FM3_SC.TabIndex = 20;
			// 
			// textBox_C4FM2_SC
			// 
			this.textBox_C4FM2_SC.Location = new System.Drawing.Point(139, 98);
			this.textBox_C4FM2_SC.MaxLength = 5;
			this.textBox_C4FM2_SC.Name = "textBox_C4FM2_SC";
			this.textBox_C4FM2_SC.Size = new System.Drawing.Size(57, 20);
			this.textBox_C4FM2_SC.TabIndex = 19;
			// 
			// textBox_C4FM1_SC
			// 
			this.textBox_C4FM1_SC.Location = new System.Drawing.Point(70, 98);
			this.textBox_C4FM1_SC.MaxLength = 5;
			this.textBox_C4FM1_SC.Name = "textBox_C4FM1_SC";
			this.textBox_C4FM1_SC.Size = new System.Drawing.Size(63, 20);
			this.textBox_C4FM1_SC.TabIndex = 18;
			// 
			// textBox_Narrowband5_SC
			// 
			this.textBox_Narrowband5_SC.Location = new System.Drawing.Point(342, 72);
			this.textBox_Narrowband5_SC.MaxLength = 5;
			this.textBox_Narrowband5_SC.Name = "textBox_Narrowband5_SC";
			this.textBox_Narrowband5_SC.Size = new System.Drawing.Size(67, 20);
			this.textBox_Narrowband5_SC.TabIndex = 16;
			// 
			// textBox_Narrowband4_SC
			// 
			this.textBox_Narrowband4_SC.Location = new System.Drawing.Point(271, 72);
			this.textBox_Narrowband4_SC.MaxLength = 5;
			this.textBox_Narrowband4_SC.Name = "textBox_Narrowband4_SC";
			this.textBox_Narrowband4_SC.Size = new System.Drawing.Size(65, 20);
			this.textBox_Narrowband4_SC.TabIndex = 15;
			// 
			// textBox_Narrowband3_SC
			// 
			this.textBox_Narrowband3_SC.Location = new System.Drawing.Point(202, 72);
			this.textBox_Narrowband3_SC.MaxLength = 5;
			this.textBox_Narrowband3_SC.Name = "textBox_Narrowband3_SC";
			this.textBox_Narrowband3_SC.Size = new System.Drawing.Size(63, 20);
			this.textBox_Narrowband3_SC.TabIndex = 14;
			// 
			// textBox_Narrowband2_SC
			// 
			this.textBox_Narrowband2_SC.Location = new System.Drawing.Point(139, 72);
			this.textBox_Narrowband2_SC.MaxLength = 5;
			this.textBox_Narrowband2_SC.Name = "textBox_Narrowband2_SC";
			this.textBox_Narrowband2_SC.Size = new System.Drawing.Size(57, 20);
			this.textBox_Narrowband2_SC.TabIndex = 13;
			// 
			// textBox_Narrowband1_SC
			// 
			this.textBox_Narrowband1_SC.Location = new System.Drawing.Point(70, 72);
			this.textBox_Narrowband1_SC.MaxLength = 5;
			this.textBox_Narrowband1_SC.Name = "textBox_Narrowband1_SC";
			this.textBox_Narrowband1_SC.Size = new System.Drawing.Size(63, 20);
			this.textBox_Narrowband1_SC.TabIndex = 12;
			// 
			// textBox_Wideband5_SC
			// 
			this.textBox_Wideband5_SC.Location = new System.Drawing.Point(342, 46);
			this.textBox_Wideband5_SC.MaxLength = 5;
			this.textBox_Wideband5_SC.Name = "textBox_Wideband5_SC";
			this.textBox_Wideband5_SC.Size = new System.Drawing.Size(67, 20);
			this.textBox_Wideband5_SC.TabIndex = 10;
			// 
			// textBox_Wideband4_SC
			// 
			this.textBox_Wideband4_SC.Location = new System.Drawing.Point(271, 46);
			this.textBox_Wideband4_SC.MaxLength = 5;
			this.textBox_Wideband4_SC.Name = "textBox_Wideband4_SC";
			this.textBox_Wideband4_SC.Size = new System.Drawing.Size(65, 20);
			this.textBox_Wideband4_SC.TabIndex = 9;
			// 
			// textBox_Wideband3_SC
			// 
			this.textBox_Wideband3_SC.Location = new System.Drawing.Point(202, 46);
			this.textBox_Wideband3_SC.MaxLength = 5;
			this.textBox_Wideband3_SC.Name = "textBox_Wideband3_SC";
			this.textBox_Wideband3_SC.Size = new System.Drawing.Size(63, 20);
			this.textBox_Wideband3_SC.TabIndex = 8;
			// 
			// textBox_Wideband2_SC
			// 
			this.textBox_Wideband2_SC.Location = new System.Drawing.Point(139, 46);
			this.textBox_Wideband2_SC.MaxLength = 5;
			this.textBox_Wideband2_SC.Name = "textBox_Wideband2_SC";
			this.textBox_Wideband2_SC.Size = new System.Drawing.Size(57, 20);
			this.textBox_Wideband2_SC.TabIndex = 7;
			// 
			// textBox_Wideband1_SC
			// 
			this.textBox_Wideband1_SC.Location = new System.Drawing.Point(70, 46);
			this.textBox_Wideband1_SC.MaxLength = 5;
			this.textBox_Wideband1_SC.Name = "textBox_Wideband1_SC";
			this.textBox_Wideband1_SC.Size = new System.Drawing.Size(63, 20);
			this.textBox_Wideband1_SC.TabIndex = 6;
			// 
			// groupBox_SO
			// 
			this.groupBox_SO.Controls.Add(this.label_XNB_SO);
			this.groupBox_SO.Controls.Add(this.label_C4FM_SO);
			this.groupBox_SO.Controls.Add(this.label_Narrowband_SO);
			this.groupBox_SO.Controls.Add(this.label_Wideband_SO);
			this.groupBox_SO.Controls.Add(this.label_5_SO);
			this.groupBox_SO.Controls.Add(this.label_4_SO);
			this.groupBox_SO.Controls.Add(this.label_3_SO);
			this.groupBox_SO.Controls.Add(this.label_2_SO);
		}
	}
}

#pragma warning restore 1591
