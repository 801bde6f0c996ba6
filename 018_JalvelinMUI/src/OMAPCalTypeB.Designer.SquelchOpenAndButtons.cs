/*
 * Finishes the form layout: a four-by-five grid of squelch-open text boxes, OK/Cancel buttons, a
 * fixed window size, then resumed layout.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace Jalvelin.MUI
{
    /// <summary>
    /// Class for OMAP Cal Type B users to set the OMAP Cal Type B parameters.
    /// </summary>
    public partial class OMAPCalTypeB : Form
    {
	/// <summary>
	/// Cancel skips validation, so the dialog can close even when a field holds invalid text.
	/// </summary>
	private void InitializeComponentPart5() {
        this.groupBox_SO.Controls.Add(this.label_1_SO);
        this.groupBox_SO.Controls.Add(this.textBox_XNB5_SO);
        this.groupBox_SO.Controls.Add(this.textBox_XNB4_SO);
        this.groupBox_SO.Controls.Add(this.textBox_XNB3_SO);
        this.groupBox_SO.Controls.Add(this.textBox_XNB2_SO);
        this.groupBox_SO.Controls.Add(this.textBox_XNB1_SO);
        this.groupBox_SO.Controls.Add(this.textBox_C4FM5_SO);
        this.groupBox_SO.Controls.Add(this.textBox_C4FM4_SO);
        this.groupBox_SO.Controls.Add(this.textBox_C4FM3_SO);
        this.groupBox_SO.Controls.Add(this.textBox_C4FM2_SO);
        this.groupBox_SO.Controls.Add(this.textBox_C4FM1_SO);
        this.groupBox_SO.Controls.Add(this.textBox_Narrowband5_SO);
        this.groupBox_SO.Controls.Add(this.textBox_Narrowband4_SO);
        this.groupBox_SO.Controls.Add(this.textBox_Narrowband3_SO);
        this.groupBox_SO.Controls.Add(this.textBox_Narrowband2_SO);
        this.groupBox_SO.Controls.Add(this.textBox_Narrowband1_SO);
        this.groupBox_SO.Controls.Add(this.textBox_Wideband5_SO);
        this.groupBox_SO.Controls.Add(this.textBox_Wideband4_SO);
        this.groupBox_SO.Controls.Add(this.textBox_Wideband3_SO);
        this.groupBox_SO.Controls.Add(this.textBox_Wideband2_SO);
        this.groupBox_SO.Controls.Add(this.textBox_Wideband1_SO);
        this.groupBox_SO.Location = new System.Drawing.Point(10, 24);
        this.groupBox_SO.Name = "groupBox_SO";
        this.groupBox_SO.Size = new System.Drawing.Size(428, 159);
        this.groupBox_SO.TabIndex = 0;
        this.groupBox_SO.TabStop = false;
        this.groupBox_SO.Text = "Squelch Open Levels";

        this.label_XNB_SO.AutoSize = true;
        this.label_XNB_SO.Location = new System.Drawing.Point(35, 128);
        this.label_XNB_SO.Name = "label_XNB_SO";
        this.label_XNB_SO.Size = new System.Drawing.Size(29, 13);
        this.label_XNB_SO.TabIndex = 23;
        this.label_XNB_SO.Text = "XNB";

        this.label_C4FM_SO.AutoSize = true;
        this.label_C4FM_SO.Location = new System.Drawing.Point(29, 101);
        this.label_C4FM_SO.Name = "label_C4FM_SO";
        this.label_C4FM_SO.Size = new System.Drawing.Size(35, 13);
        this.label_C4FM_SO.TabIndex = 17;
        this.label_C4FM_SO.Text = "C4FM";

        this.label_Narrowband_SO.AutoSize = true;
        this.label_Narrowband_SO.Location = new System.Drawing.Point(1, 75);
        this.label_Narrowband_SO.Name = "label_Narrowband_SO";
        this.label_Narrowband_SO.Size = new System.Drawing.Size(65, 13);
        this.label_Narrowband_SO.TabIndex = 11;
        this.label_Narrowband_SO.Text = "Narrowband";

        this.label_Wideband_SO.AutoSize = true;
        this.label_Wideband_SO.Location = new System.Drawing.Point(10, 49);
        this.label_Wideband_SO.Name = "label_Wideband_SO";
        this.label_Wideband_SO.Size = new System.Drawing.Size(56, 13);
        this.label_Wideband_SO.TabIndex = 5;
        this.label_Wideband_SO.Text = "Wideband";

        this.label_5_SO.AutoSize = true;
        this.label_5_SO.Location = new System.Drawing.Point(367, 29);
        this.label_5_SO.Name = "label_5_SO";
        this.label_5_SO.Size = new System.Drawing.Size(13, 13);
        this.label_5_SO.TabIndex = 4;
        this.label_5_SO.Text = "5";

        this.label_4_SO.AutoSize = true;
        this.label_4_SO.Location = new System.Drawing.Point(295, 29);
        this.label_4_SO.Name = "label_4_SO";
        this.label_4_SO.Size = new System.Drawing.Size(13, 13);
        this.label_4_SO.TabIndex = 3;
        this.label_4_SO.Text = "4";

        this.label_3_SO.AutoSize = true;
        this.label_3_SO.Location = new System.Drawing.Point(226, 29);
        this.label_3_SO.Name = "label_3_SO";
        this.label_3_SO.Size = new System.Drawing.Size(13, 13);
        this.label_3_SO.TabIndex = 2;
        this.label_3_SO.Text = "3";

        this.label_2_SO.AutoSize = true;
        this.label_2_SO.Location = new System.Drawing.Point(160, 29);
        this.label_2_SO.Name = "label_2_SO";
        this.label_2_SO.Size = new System.Drawing.Size(13, 13);
        this.label_2_SO.TabIndex = 1;
        this.label_2_SO.Text = "2";

        this.label_1_SO.AutoSize = true;
        this.label_1_SO.Location = new System.Drawing.Point(93, 29);
        this.label_1_SO.Name = "label_1_SO";
        this.label_1_SO.Size = new System.Drawing.Size(13, 13);
        this.label_1_SO.TabIndex = 0;
        this.label_1_SO.Text = "1";

        this.textBox_XNB5_SO.Location = new System.Drawing.Point(342, 124);
        this.textBox_XNB5_SO.MaxLength = 5;
        this.textBox_XNB5_SO.Name = "textBox_XNB5_SO";
        this.textBox_XNB5_SO.Size = new System.Drawing.Size(67, 20);
        this.textBox_XNB5_SO.TabIndex = 28;

        this.textBox_XNB4_SO.Location = new System.Drawing.Point(271, 124);
        this.textBox_XNB4_SO.MaxLength = 5;
        this.textBox_XNB4_SO.Name = "textBox_XNB4_SO";
        this.textBox_XNB4_SO.Size = new System.Drawing.Size(65, 20);
        this.textBox_XNB4_SO.TabIndex = 27;

        this.textBox_XNB3_SO.Location = new System.Drawing.Point(202, 124);
        this.textBox_XNB3_SO.MaxLength = 5;
        this.textBox_XNB3_SO.Name = "textBox_XNB3_SO";
        this.textBox_XNB3_SO.Size = new System.Drawing.Size(63, 20);
        this.textBox_XNB3_SO.TabIndex = 26;

        this.textBox_XNB2_SO.Location = new System.Drawing.Point(139, 124);
        this.textBox_XNB2_SO.MaxLength = 5;
        this.textBox_XNB2_SO.Name = "textBox_XNB2_SO";
        this.textBox_XNB2_SO.Size = new System.Drawing.Size(57, 20);
        this.textBox_XNB2_SO.TabIndex = 25;

        this.textBox_XNB1_SO.Location = new System.Drawing.Point(70, 124);
        this.textBox_XNB1_SO.MaxLength = 5;
        this.textBox_XNB1_SO.Name = "textBox_XNB1_SO";
        this.textBox_XNB1_SO.Size = new System.Drawing.Size(63, 20);
        this.textBox_XNB1_SO.TabIndex = 24;

        this.textBox_C4FM5_SO.Location = new System.Drawing.Point(342, 98);
        this.textBox_C4FM5_SO.MaxLength = 5;
        this.textBox_C4FM5_SO.Name = "textBox_C4FM5_SO";
        this.textBox_C4FM5_SO.Size = new System.Drawing.Size(67, 20);
        this.textBox_C4FM5_SO.TabIndex = 22;

        this.textBox_C4FM4_SO.Location = new System.Drawing.Point(271, 98);
        this.textBox_C4FM4_SO.MaxLength = 5;
        this.textBox_C4FM4_SO.Name = "textBox_C4FM4_SO";
        this.textBox_C4FM4_SO.Size = new System.Drawing.Size(65, 20);
        this.textBox_C4FM4_SO.TabIndex = 21;

        this.textBox_C4FM3_SO.Location = new System.Drawing.Point(202, 98);
        this.textBox_C4FM3_SO.MaxLength = 5;
        this.textBox_C4FM3_SO.Name = "textBox_C4FM3_SO";
        this.textBox_C4FM3_SO.Size = new System.Drawing.Size(63, 20);
        this.textBox_C4FM3_SO.TabIndex = 20;

        this.textBox_C4FM2_SO.Location = new System.Drawing.Point(139, 98);
        this.textBox_C4FM2_SO.MaxLength = 5;
        this.textBox_C4FM2_SO.Name = "textBox_C4FM2_SO";
        this.textBox_C4FM2_SO.Size = new System.Drawing.Size(57, 20);
        this.textBox_C4FM2_SO.TabIndex = 19;

        this.textBox_C4FM1_SO.Location = new System.Drawing.Point(70, 98);
        this.textBox_C4FM1_SO.MaxLength = 5;
        this.textBox_C4FM1_SO.Name = "textBox_C4FM1_SO";
        this.textBox_C4FM1_SO.Size = new System.Drawing.Size(63, 20);
        this.textBox_C4FM1_SO.TabIndex = 18;

        this.textBox_Narrowband5_SO.Location = new System.Drawing.Point(342, 72);
        this.textBox_Narrowband5_SO.MaxLength = 5;
        this.textBox_Narrowband5_SO.Name = "textBox_Narrowband5_SO";
        this.textBox_Narrowband5_SO.Size = new System.Drawing.Size(67, 20);
        this.textBox_Narrowband5_SO.TabIndex = 16;

        this.textBox_Narrowband4_SO.Location = new System.Drawing.Point(271, 72);
        this.textBox_Narrowband4_SO.MaxLength = 5;
        this.textBox_Narrowband4_SO.Name = "textBox_Narrowband4_SO";
        this.textBox_Narrowband4_SO.Size = new System.Drawing.Size(65, 20);
        this.textBox_Narrowband4_SO.TabIndex = 15;
 
        this.textBox_Narrowband3_SO.Location = new System.Drawing.Point(202, 72);
        this.textBox_Narrowband3_SO.MaxLength = 5;
        this.textBox_Narrowband3_SO.Name = "textBox_Narrowband3_SO";
        this.textBox_Narrowband3_SO.Size = new System.Drawing.Size(63, 20);
        this.textBox_Narrowband3_SO.TabIndex = 14;
 
        this.textBox_Narrowband2_SO.Location = new System.Drawing.Point(139, 72);
        this.textBox_Narrowband2_SO.MaxLength = 5;
        this.textBox_Narrowband2_SO.Name = "textBox_Narrowband2_SO";
        this.textBox_Narrowband2_SO.Size = new System.Drawing.Size(57, 20);
        this.textBox_Narrowband2_SO.TabIndex = 13;
 
        this.textBox_Narrowband1_SO.Location = new System.Drawing.Point(70, 72);
        this.textBox_Narrowband1_SO.MaxLength = 5;
        this.textBox_Narrowband1_SO.Name = "textBox_Narrowband1_SO";
        this.textBox_Narrowband1_SO.Size = new System.Drawing.Size(63, 20);
        this.textBox_Narrowband1_SO.TabIndex = 12;

        this.textBox_Wideband5_SO.Location = new System.Drawing.Point(342, 46);
        this.textBox_Wideband5_SO.MaxLength = 5;
        this.textBox_Wideband5_SO.Name = "textBox_Wideband5_SO";
        this.textBox_Wideband5_SO.Size = new System.Drawing.Size(67, 20);
        this.textBox_Wideband5_SO.TabIndex = 10;
 
        this.textBox_Wideband4_SO.Location = new System.Drawing.Point(271, 46);
        this.textBox_Wideband4_SO.MaxLength = 5;
        this.textBox_Wideband4_SO.Name = "textBox_Wideband4_SO";
        this.textBox_Wideband4_SO.Size = new System.Drawing.Size(65, 20);
        this.textBox_Wideband4_SO.TabIndex = 9;
 
        this.textBox_Wideband3_SO.Location = new System.Drawing.Point(202, 46);
        this.textBox_Wideband3_SO.MaxLength = 5;
        this.textBox_Wideband3_SO.Name = "textBox_Wideband3_SO";
        this.textBox_Wideband3_SO.Size = new System.Drawing.Size(63, 20);
        this.textBox_Wideband3_SO.TabIndex = 8;
 
        this.textBox_Wideband2_SO.Location = new System.Drawing.Point(139, 46);
        this.textBox_Wideband2_SO.MaxLength = 5;
        this.textBox_Wideband2_SO.Name = "textBox_Wideband2_SO";
        this.textBox_Wideband2_SO.Size = new System.Drawing.Size(57, 20);
        this.textBox_Wideband2_SO.TabIndex = 7;
 
        this.textBox_Wideband1_SO.Location = new System.Drawing.Point(70, 46);
        this.textBox_Wideband1_SO.MaxLength = 5;
        this.textBox_Wideband1_SO.Name = "textBox_Wideband1_SO";
        this.textBox_Wideband1_SO.Size = new System.Drawing.Size(63, 20);
        this.textBox_Wideband1_SO.TabIndex = 6;
//
// button_OK
//
        this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.button_OK.Location = new System.Drawing.Point(352, 472);
        this.button_OK.Name = "button_OK";
        this.button_OK.Size = new System.Drawing.Size(75, 23);
        this.button_OK.TabIndex = 6;
        this.button_OK.Text = "OK";
        this.button_OK.UseVisualStyleBackColor = true;
        this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
//
// button_Cancel
//
        this.button_Cancel.CausesValidation = false;
        this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.button_Cancel.Location = new System.Drawing.Point(502, 472);
        this.button_Cancel.Name = "button_Cancel";
        this.button_Cancel.Size = new System.Drawing.Size(75, 23);
        this.button_Cancel.TabIndex = 7;
        this.button_Cancel.Text = "Cancel";
        this.button_Cancel.UseVisualStyleBackColor = true;
        this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
//
// OMAPCalTypeB
//
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(935, 512);
        this.Controls.Add(this.button_Cancel);
        this.Controls.Add(this.button_OK);
        this.Controls.Add(this.tabControl_OMAPDataTypeB);
        this.MaximumSize = new System.Drawing.Size(951, 550);
        this.MinimumSize = new System.Drawing.Size(951, 550);
        this.Name = "OMAPCalTypeB";
        this.Text = "OMAPCalTypeB";
        this.Load += new System.EventHandler(this.OMAPCalTypeB_Load);
        this.tabControl_OMAPDataTypeB.ResumeLayout(false);
        this.tabPage1.ResumeLayout(false);
        this.tabPage1.PerformLayout();
        this.groupBox_Regulatory.ResumeLayout(false);
        this.groupBox_Regulatory.PerformLayout();
        this.groupBox_BatteryVoltage.ResumeLayout(false);
        this.groupBox_BatteryVoltage.PerformLayout();
        this.groupBox_Frequency.ResumeLayout(false);
        this.groupBox_Frequency.PerformLayout();
        this.tabPage2.ResumeLayout(false);
        this.tabControl_OMAPDataTypeB_Transmitter.ResumeLayout(false);
        this.tabPage4.ResumeLayout(false);
        this.tabPage4.PerformLayout();
        this.groupBox_PC_TL.ResumeLayout(false);
        this.groupBox_PC_TL.PerformLayout();
        this.groupBox_PS_TL.ResumeLayout(false);
        this.groupBox_PS_TL.PerformLayout();
        this.tabPage5.ResumeLayout(false);
        this.tabPage5.PerformLayout();
        this.groupBox_PC_TM.ResumeLayout(false);
        this.groupBox_PC_TM.PerformLayout();
        this.groupBox_PS_TM.ResumeLayout(false);
        this.groupBox_PS_TM.PerformLayout();
        this.tabPage6.ResumeLayout(false);
        this.tabPage6.PerformLayout();
        this.groupBox_PC_TH.ResumeLayout(false);
        this.groupBox_PC_TH.PerformLayout();
        this.groupBox_PS_TH.ResumeLayout(false);
        this.groupBox_PS_TH.PerformLayout();
        this.tabPage7.ResumeLayout(false);
        this.tabPage7.PerformLayout();
        this.groupBox_TCG_DW.ResumeLayout(false);
        this.groupBox_TCG_DW.PerformLayout();
        this.groupBox_WAD.ResumeLayout(false);
        this.groupBox_WAD.PerformLayout();
        this.tabPage8.ResumeLayout(false);
        this.tabPage8.PerformLayout();
        this.groupBox_TCG_DN.ResumeLayout(false);
        this.groupBox_TCG_DN.PerformLayout();
        this.groupBox_NAD.ResumeLayout(false);
        this.groupBox_NAD.PerformLayout();
        this.tabPage9.ResumeLayout(false);
        this.groupBox_IQ.ResumeLayout(false);
        this.groupBox_IQ.PerformLayout();
        this.tabPage3.ResumeLayout(false);
        this.groupBox_RSSI.ResumeLayout(false);
        this.groupBox_RSSI.PerformLayout();
        this.groupBox_SC.ResumeLayout(false);
        this.groupBox_SC.PerformLayout();
        this.groupBox_SO.ResumeLayout(false);
        this.groupBox_SO.PerformLayout();
        this.ResumeLayout(false);
		}
    }
}
