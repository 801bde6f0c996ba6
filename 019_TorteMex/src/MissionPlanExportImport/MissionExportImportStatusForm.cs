/*
 * Shows a status dialog for mission-plan export and import in two modes. Shown non-modally, it
 * displays a progress bar, and a timer adds a cycling one-to-three-dot suffix to the status text.
 * Shown modally, it becomes an error view with an OK button and red text, unless Informational was
 * set just before. Status text is wrapped into up to four list-box lines of about 60 characters.
 * Background callers go through ExportMissionPlansProgressBar, which uses Invoke so the progress
 * animation runs on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using MissionPlanExportImport.Properties;
using System.Drawing;

namespace MissionPlanExportImport
{
	/// <summary>
	/// Form to show the status of our task
	/// </summary>
	public class MissionExportImportStatusForm : Form
	{
	    //--------------------------------------------------------------------------
        //--	Constants, enums, types							                --
        //--------------------------------------------------------------------------
		private const int MAXLINELENGTH = 60; //Max Line Leanth - Localization Challanges When changing language (also in Tableview).
        private const int MAXSTATUSLENGTH = 200;
        /// <summary>
        /// Timer period in milliseconds for the dot animation.
        /// </summary>
        private const int DOTCHANGETIMEOUT = 500;
        /// <summary>
        /// Used both as the inclusive lower bound of the random step count and as the sleep, in
        /// milliseconds, per progress step.
        /// </summary>
        private const int MINRANDNUMBER = 50;
        /// <summary>
        /// Exclusive upper bound for Random.Next, so the step count is 50 to 89.
        /// </summary>
        private const int MAXRANDNUMBER = 90;

        private delegate void UIDelegateExportMissionPlansProgress();

        //--------------------------------------------------------------------------
        //--	Data members                                                    --
        //--------------------------------------------------------------------------
        private UIDelegateExportMissionPlansProgress d_UIExportMissonPlansProgress;
        private string m_status = string.Empty;
        /// <summary>
        /// Consumed once: ToggleErrorView reads it and then sets it back to false.
        /// </summary>
        private bool m_informationalOnly;
        /// <summary>
        /// A thread-pool timer that exists only while the form is visible and non-modal.
        /// </summary>
        private System.Threading.Timer m_dotChangeTimer;

	    //--------------------------------------------------------------------------
        //--    Construction		                                            --
        //--------------------------------------------------------------------------
		/// <summary>
		/// Constructor for the class
		/// </summary>
		public MissionExportImportStatusForm()
		{
			InitializeComponent();

            d_UIExportMissonPlansProgress = new UIDelegateExportMissionPlansProgress(this.UIExportMissionPlansProgressChanged);

        }

		#region Implementation
		/// <summary>
		/// Message So display
		/// </summary>
		public string MessageText
		{
			set
			{
				// Text is cut to its first 100 characters, so a 130-character message loses its
				// last 30.
				m_status = value;

				// truncate to 100
				if (m_status.Length > 100)
				{
					m_status = m_status.Substring(0, 100);
				}

			    // UpdateStatus clears the list again and adds the wrapped lines in place of this
			    // single item.
			    m_listBoxStatus.Items.Clear();
                m_listBoxStatus.Items.Add(m_status);
				UpdateStatus();
            }
		}

		/// <summary>
		/// We are in an informational state
		/// </summary>
		public bool Informational
		{
			set
			{
				m_informationalOnly = value;
			}
		}

    
        /// <summary>
        /// This method is called by the message client by convention
        /// </summary>
        /// <param name="progresstatus">Status text to display.</param>        
        public void ExportMissionPlansProgressBar(string progresstatus)
        {
            m_status = progresstatus;
            // make sure that we are on the UI thread before displaying this
            this.Invoke(d_UIExportMissonPlansProgress);
        }

        /// <summary>
        /// When the the Progress Bar Changed
        /// </summary>
        public void UIExportMissionPlansProgressChanged()
        {
            Random r = new Random();

            int max = r.Next(MINRANDNUMBER, MAXRANDNUMBER);

            // The loop runs on the UI thread and sleeps 50 ms per step, so it blocks the form for
            // about 2.5 to 4.5 seconds.
            for (int i = 0; i < max; i++)
            {
                // Values stay below 90, within the ProgressBar default range of 0 to 100, so the
                // bar never reaches full.
                m_missionplanprogressBar.Value = i;
                System.Threading.Thread.Sleep(MINRANDNUMBER);
                UpdateStatus();
                // The UI thread is sleeping rather than pumping messages, so Update forces a
                // repaint on each step.
                this.Update();
            }
            
        }

        /// <summary>
        /// Space seperated Strings
        /// </summary>
        private static int FindWordsToFit(string[] words)
        {
            // Counts the leading words whose space-joined length is at most 60. For ten-letter
            // words, five give 54 characters and six give 65, so the result is 5.
            List<string> test = new List<string>();
            string ll = string.Empty;
            int i = 0;
            foreach (string s in words)
            {
                test.Add(s);
                ll = string.Join(" ", test.ToArray());
                if (ll.Length > MAXLINELENGTH)
                {
                    break;
                }
                else
                {
                    i++;
                }
            }

            // Returns 0 when the first word alone is longer than 60 characters, which gives an
            // empty first line.
            return i;
        }

        /// <summary>
        /// Allow us wo wrap the lengthly status messages
        /// </summary>
        private void UpdateStatus()
        {
            m_listBoxStatus.Items.Clear();
            // Wraps into at most four lines. Whatever follows the third fitted line goes on a
            // fourth line without further wrapping.
            if (m_status.Length > MAXLINELENGTH)
            {
                string[] words = m_status.Split(' ');
                
                // find max words to put in first line
                // do it again until everything is split up
                int toindex = FindWordsToFit(words);

                // create first line
                m_listBoxStatus.Items.Add(string.Join(" ", words, 0, toindex).Trim());

                if (words.Length > toindex)
                {
                    // get the remainder and start a new line
                    string test = string.Join(" ", words, toindex, words.Length - toindex);
                    if (test.Length > MAXLINELENGTH)
                    {
                        words = test.Split(' ');
                        toindex = FindWordsToFit(words);

                        // create first line
                        m_listBoxStatus.Items.Add(string.Join(" ", words, 0, toindex).Trim());

                        if (words.Length > toindex)
                        {
                            // get the remainder and start a new line
                            test = string.Join(" ", words, toindex, words.Length - toindex);
                            if (test.Length > MAXLINELENGTH)
                            {
                                words = test.Split(' ');
                                toindex = FindWordsToFit(words);

                                // create first line
                                m_listBoxStatus.Items.Add(string.Join(" ", words, 0, toindex).Trim());

                                if (words.Length > toindex)
                                {
                                    m_listBoxStatus.Items.Add(string.Join(" ", words, toindex, words.Length - toindex).Trim());
                                }
                            }
                            else
                            {
                                m_listBoxStatus.Items.Add(test.Trim());                                
                            }
                        }
                    }
                    else
                    {
                        m_listBoxStatus.Items.Add(test.Trim());                      
                    }
                }
            }
            else
            {
                m_listBoxStatus.Items.Add(m_status);
            }
        }
        /// <summary>
        /// Change The Timer and Set Message Accordingly
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnVisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                // Modal is true when the form was shown with ShowDialog, which is taken as the
                // error or result view.
                if (Modal)
                {
                    ToggleErrorView(true);
                }
                else
                {
                    // In progress mode the list is rebuilt, the bar is reset and a timer starts
                    // that fires every 500 ms.
                    UpdateStatus();

                    m_missionplanprogressBar.Value = 0; //Initialize the Progress Bar
                    
                    ToggleErrorView(false);

                    // start up a timer that checks for state change
                    m_dotChangeTimer = new System.Threading.Timer(LocalTimeout, null, DOTCHANGETIMEOUT, DOTCHANGETIMEOUT);
                }
            }
            else
            {
                // Only the non-modal progress view owns a timer, so only that case stops it when
                // the form is hidden.
                if(!Modal)
                {
                    KillTimer();
                }
            }
        }

        /// <summary>
        /// Close up The timer
        /// </summary>
        private void KillTimer()
        {
            if(null != m_dotChangeTimer)
            {
                m_dotChangeTimer.Dispose();
                // Nulling the field makes a second call harmless.
                m_dotChangeTimer = null;
            }
        }

		/// <summary>
		/// when the timer fires
		/// </summary>
		private void LocalTimeout(object state)
		{
			// show activity by having 3 dots cycling
			if (m_status.Length > 3 &&
				m_status.Substring(m_status.Length - 3, 3) == "...")
			{
				// Three trailing dots are removed before one is added, so the suffix cycles ".",
				// "..", "...", then "." again. A message that already ends in "..." loses those
				// dots on the first tick.
				m_status = m_status.Substring(0, m_status.Length - 3);
			}

			// This runs on a thread-pool thread and changes only the string. The new dots appear
			// when UpdateStatus next runs on the UI thread.
			m_status += ".";
		}

		/// <summary>
		/// Becomes the the error background
		/// </summary>
		public void ToggleErrorView(bool enabled)
		{
            // Enabled swaps the progress bar for the OK button and shows the control box. The text
            // turns red unless the informational flag was set.
            m_missionplanprogressBar.Visible = !enabled;
            m_buttonok.Visible = enabled;
            m_listBoxStatus.ForeColor = (enabled && !m_informationalOnly) ? Color.Red : SystemColors.ControlText;
            ControlBox = enabled;
            // Resetting the flag here means the next error view is red again unless Informational
            // is set once more.
            m_informationalOnly = false;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the dot timer is stopped by KillTimer
            // when the form is hidden.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		#region Windows Form Designer generated code
		/// <summary>
		///  the designer code. Modify the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            this.m_missionplanprogressBar = new System.Windows.Forms.ProgressBar();
            this.m_listBoxStatus = new System.Windows.Forms.ListBox();
            this.m_buttonok = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_missionplanprogressBar
            // 
            this.m_missionplanprogressBar.Location = new System.Drawing.Point(40, 72);
            this.m_missionplanprogressBar.Name = "m_missionplanprogressBar";
            this.m_missionplanprogressBar.Size = new System.Drawing.Size(332, 23);
            this.m_missionplanprogressBar.TabIndex = 0;
            // 
            // m_listBoxStatus
            // 
            this.m_listBoxStatus.BackColor = System.Drawing.SystemColors.Control;
            this.m_listBoxStatus.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_listBoxStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.m_listBoxStatus.ItemHeight = 18;
            this.m_listBoxStatus.Location = new System.Drawing.Point(8, 7);
            this.m_listBoxStatus.MultiColumn = true;
            this.m_listBoxStatus.Name = "m_listBoxStatus";
            this.m_listBoxStatus.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.m_listBoxStatus.Size = new System.Drawing.Size(416, 54);
            this.m_listBoxStatus.TabIndex = 3;
            this.m_listBoxStatus.TabStop = false;
            // 
            // m_buttonok
            // 
            this.m_buttonok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_buttonok.Location = new System.Drawing.Point(297, 97);
            this.m_buttonok.Name = "m_buttonok";
            this.m_buttonok.Size = new System.Drawing.Size(75, 23);
            this.m_buttonok.TabIndex = 2;
            this.m_buttonok.Text = "OK";
            this.m_buttonok.UseVisualStyleBackColor = true;
            // 
            // MissionExportImportStatusForm
            // 
            this.AcceptButton = this.m_buttonok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(408, 123);
            this.ControlBox = false;
            this.Controls.Add(this.m_buttonok);
            this.Controls.Add(this.m_listBoxStatus);
            this.Controls.Add(this.m_missionplanprogressBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MissionExportImportStatusForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Mission Plan Export/Import Status";
            this.VisibleChanged += new System.EventHandler(this.OnVisibleChanged);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.ProgressBar m_missionplanprogressBar;
        private System.Windows.Forms.ListBox m_listBoxStatus;
        private System.Windows.Forms.Button m_buttonok;
        private System.ComponentModel.IContainer components = null;

		#endregion
		#endregion
	}
}
