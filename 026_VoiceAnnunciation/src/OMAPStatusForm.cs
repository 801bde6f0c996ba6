namespace VoiceAnnunciation
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// Form for displaying the status of downloading files to the radio.
    /// </summary>
    public class OMAPStatusForm : Form
    {
        #region Fields
        /// <summary>
        /// delegate for showing the dialog box only after all modal operations are ended.
        /// </summary>
        private delegate void UIDelegateProgressChangedOMAP();

        /// <summary>
        /// maximum length for the previous steps of download.
        /// </summary>
        private const int MAXLINELENGTH = 60;

        /// <summary>
        /// maximum length of status that can appear in this form.
        /// </summary>
        private const int MAXSTATUSLENGTH = 200;

        /// <summary>
        /// timeout for changing the "..." below the progress bar.
        /// </summary>
        private const int DOTCHANGETIMEOUT = 500;

        /// <summary>
        /// mim value of random generator to match image payload script behavior
        /// </summary>
        private const int MINRANDNUMBER_OMAP = 50;
            

        /// <summary>
        /// Max value of random generator to match image payload script behavior
        /// </summary>
        private const int MAXRANDNUMBER_OMAP = 90;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// list box that holds the previous steps of programming.
        /// </summary>
        private ListBox m_listBoxStatus;

        /// <summary>
        /// button that is visible when the download completes or errors occur.
        /// </summary>
        private Button m_buttonOkay;

        /// <summary>
        /// progress bar showing the status of the download model
        /// </summary>
        private ProgressBar m_progressBar;

        /// <summary>
        /// Timer to update the label below the progress bar
        /// </summary>
        private System.Threading.Timer m_dotChangeTimer;

        /// <summary>
        /// status bar to show information
        /// </summary>
        private bool m_informationalOnly;

        /// <summary>
        /// status to show is this success or failed updation
        /// </summary>
        private bool m_SuceessOnly;

        /// <summary>
        /// status of the model
        /// </summary>
        private string m_status = string.Empty;

        /// <summary>
        /// UI delegate progress changed for OMAP
        /// </summary>
        private OMAPStatusForm.UIDelegateProgressChangedOMAP d_UIProgressChangedOMAP;
        #endregion
        #region Methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Initialize OMAP Status Form components
        /// </summary>
        private void InitializeComponent()
        {
            this.m_listBoxStatus = new System.Windows.Forms.ListBox();
            this.m_buttonOkay = new System.Windows.Forms.Button();
            this.m_progressBar = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // m_listBoxStatus
            // 
            this.m_listBoxStatus.BackColor = System.Drawing.SystemColors.Control;
            this.m_listBoxStatus.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_listBoxStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_listBoxStatus.FormattingEnabled = true;
            this.m_listBoxStatus.ItemHeight = 18;
            this.m_listBoxStatus.Location = new System.Drawing.Point(8, 7);
            this.m_listBoxStatus.MultiColumn = true;
            this.m_listBoxStatus.Name = "m_listBoxStatus";
            this.m_listBoxStatus.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.m_listBoxStatus.Size = new System.Drawing.Size(416, 72);
            this.m_listBoxStatus.TabIndex = 3;
            this.m_listBoxStatus.TabStop = false;
            // 
            // m_buttonOkay
            // 
            this.m_buttonOkay.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_buttonOkay.Location = new System.Drawing.Point(297, 113);
            this.m_buttonOkay.Name = "m_buttonOkay";
            this.m_buttonOkay.Size = new System.Drawing.Size(75, 23);
            this.m_buttonOkay.TabIndex = 1;
            this.m_buttonOkay.Text = "OK";
            this.m_buttonOkay.UseVisualStyleBackColor = true;

            // 
            // m_progressBar
            // 
            this.m_progressBar.Location = new System.Drawing.Point(40, 86);
            this.m_progressBar.Name = "m_progressBar";
            this.m_progressBar.Size = new System.Drawing.Size(332, 23);
            this.m_progressBar.TabIndex = 2;
            // 
            // OMAPStatusForm
            // 
            this.AcceptButton = this.m_buttonOkay;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(412, 140);
            this.ControlBox = false;
            this.Controls.Add(this.m_progressBar);
            this.Controls.Add(this.m_buttonOkay);
            this.Controls.Add(this.m_listBoxStatus);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OMAPStatusForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Radio Communication Status";
            this.VisibleChanged += new System.EventHandler(this.OMAPStatusForm_VisibleChanged);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Initializes an instance of the OMAPStatusForm class. 
        /// </summary>
        public OMAPStatusForm()
        {
            InitializeComponent();
            d_UIProgressChangedOMAP = new OMAPStatusForm.UIDelegateProgressChangedOMAP(UIProgressChangedOMAP);
        }
        #endregion
        #region Properties

        /// <summary>
        /// Gets or sets the message text to display
        /// </summary>
        public string MessageText
        {
            set
            {
                // A null value throws at the length check below.
                m_status = value;

                // don't allow for more than the max, because it will overflow,
                // also, if it does it is probably an error and an error
                // should be easily identified.
                if (m_status.Length > MAXSTATUSLENGTH)
                {
                    // After truncation the status is at most 200 characters, spread by
                    // UpdateStatus over up to four 60-character lines.
                    m_status = m_status.Substring(0, MAXSTATUSLENGTH);
                }

                // This touches the list box directly, so the setter must be called on the UI
                // thread.
                UpdateStatus();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the message is only informational
        /// </summary>
        public bool Informational
        {
            set
            {
                m_informationalOnly = value;
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether the message is only informational
        /// </summary>
        public bool SuccessInformation
        {
            set
            {
                m_SuceessOnly = value;
            }
        }

        /// <summary>
        /// Gets or sets the progress bar value 
        /// </summary>
        public int ProgressValue
        {
            get
            {
                return this.m_progressBar.Value;
            }
            set
            {
                // ProgressBar throws ArgumentOutOfRangeException for values outside 0 to 100.
                this.m_progressBar.Value = value;
            }
        }
        #endregion
        #region Methods

        /// <summary>
        /// Updates the progress status for a OMAP
        /// </summary>
        /// <param name="filename">filename of the OMAP being programmed</param>
        public void TextProgressBarForOMAP(string filename)
        {
            // Unlike MessageText, this path does not cut the status to 200 characters.
            this.m_status = filename;
            if (this.Visible)
            {
                // Invoke blocks the caller until UIProgressChangedOMAP returns. When the form is
                // hidden, only m_status changes, and it is shown at the next UpdateStatus.
                this.Invoke(d_UIProgressChangedOMAP);
            }
        }

        /// <summary>
        /// Updates the progress status for a OMAP
        /// </summary>
        public void UIProgressChangedOMAP()
        {

            // A new Random is seeded from the clock on every call.
            Random rnd = new Random();
            // The upper bound of Next is exclusive, so value is 50 to 89. The bar therefore stops
            // between 49 and 88 and never reaches its maximum of 100.
            int value = rnd.Next(MINRANDNUMBER_OMAP, MAXRANDNUMBER_OMAP);
            this.UpdateStatus();
            if (this.m_informationalOnly)
            {
                Thread.Sleep(50);
                this.ToggleErrorView(true);
                return;
            }

            // Runs on the UI thread through Invoke, so each 50 ms sleep blocks the form. Update()
            // repaints by hand because the message loop is not running. Fifty steps take about 2.5
            // s.
            for (int i = 0; i < value; i++)
            {
                this.m_progressBar.Value = i;
                Thread.Sleep(50);
                this.UpdateStatus();
                this.Update();
            }
        }

        /// <summary>
        /// Updates status information of the download process on the specified form
        /// </summary>
        private void UpdateStatus()
        {
            this.m_listBoxStatus.Items.Clear();

            if (m_status.Length > MAXLINELENGTH)
            {
                string[] words = m_status.Split(' ');
                int numWordsOnFirstLine = FindWordsToFit(words);

                // Trim drops the spaces left by empty entries, which Split produces from runs of
                // spaces.
                this.m_listBoxStatus.Items.Add(string.Join(" ", words, 0, numWordsOnFirstLine).Trim());

                if (words.Length > numWordsOnFirstLine)
                {
                    string secondLine = string.Join(" ", words, numWordsOnFirstLine, words.Length - numWordsOnFirstLine);

                    if (secondLine.Length > MAXLINELENGTH)
                    {
                        words = secondLine.Split(' ');
                        numWordsOnFirstLine = FindWordsToFit(words);

                        this.m_listBoxStatus.Items.Add(string.Join(" ", words, 0, numWordsOnFirstLine).Trim());

                        if (words.Length > numWordsOnFirstLine)
                        {
                            secondLine = string.Join(" ", words, numWordsOnFirstLine, words.Length - numWordsOnFirstLine);

                            // this shouldn't happen, but if it does, we have to bail somewhere
                            // second line should never be greater than 2 * MAXLINELENGTH, 
                            // anything larger indicates an error
                            if (secondLine.Length > MAXLINELENGTH)
                            {
                                words = secondLine.Split(' ');
                                numWordsOnFirstLine = FindWordsToFit(words);

                                this.m_listBoxStatus.Items.Add(string.Join(" ", words, 0, numWordsOnFirstLine).Trim());

                                if (words.Length > numWordsOnFirstLine)
                                {
                                    // The fourth line takes all remaining words with no length
                                    // limit.
                                    this.m_listBoxStatus.Items.Add(string.Join(" ", words, numWordsOnFirstLine, words.Length - numWordsOnFirstLine).Trim());
                                }
                            }
                            else
                            {
                                this.m_listBoxStatus.Items.Add(secondLine.Trim());
                            }
                        }
                    }
                    else
                    {
                        this.m_listBoxStatus.Items.Add(secondLine.Trim());
                    }
                }
            }
            else
            {
                // A status of 60 characters or fewer is shown as one line, untrimmed.
                this.m_listBoxStatus.Items.Add(this.m_status);
            }
        }

        /// <summary>
        /// Add's words to a list until the string will fit on one line of the status listview.
        /// </summary>
        /// <param name="words">array of strings that represent the words of the status</param>
        /// <returns>number of words that fit on one line</returns>
        private static int FindWordsToFit(string[] words)
        {
            List<string> lastStatusLine = new List<string>();
            string lineLength = string.Empty;
            int numWordsOnFirstLine = 0;

            foreach (string word in words)
            {
                lastStatusLine.Add(word);
                // Only the single spaces between words are counted. Three-letter words take 4n-1
                // characters: 15 words make 59 and fit, while the 16th makes 63 and stops the
                // loop.
                lineLength = string.Join(" ", lastStatusLine.ToArray());

                if (lineLength.Length > MAXLINELENGTH)
                {
                    break;
                }

                // If the first word alone is longer than 60 characters the result is 0. An empty
                // line is then added and the whole text moves on to the next pass.
                numWordsOnFirstLine++;
            }

            return numWordsOnFirstLine;
        }

        /// <summary>
        /// Toggle the text colors and buttons to indicate an error has occurred
        /// </summary>
        /// <param name="enabled">true if set to indicate an error has occurred; false otherwise</param>
        private void ToggleErrorView(bool enabled)
        {
            this.m_progressBar.Visible = !enabled;
            this.m_buttonOkay.Visible = enabled;
            this.m_listBoxStatus.ForeColor = (enabled && this.m_informationalOnly) ?
                System.Drawing.Color.Red :
                System.Drawing.SystemColors.ControlText;

            if (m_SuceessOnly)
            {
                // While m_SuceessOnly is true this always gives ControlText, so success overrides
                // the red error colour.
                this.m_listBoxStatus.ForeColor = (enabled && !m_SuceessOnly) ?
                System.Drawing.Color.Red :
                System.Drawing.SystemColors.ControlText;
            }
            // The close box appears only together with the OK button.
            this.ControlBox = enabled;
            // The informational flag lasts for one toggle only, so each informational message must
            // set Informational again. m_SuceessOnly is not reset here.
            this.m_informationalOnly = false;
        }

        /// <summary>
        /// Occurs when this form's visibility has changed 
        /// </summary>
        /// <param name="sender">sender of the event</param>
        /// <param name="e">event args</param>
        private void OMAPStatusForm_VisibleChanged(object sender, EventArgs e)
        {
            this.UpdateStatus();
            // VisibleChanged fires on hiding as well as showing, and each time returns the form to
            // the progress view.
            this.ToggleErrorView(false);
            // initialize the timer to go kind of fast
            this.m_dotChangeTimer = new System.Threading.Timer(LocalTimeout, null, DOTCHANGETIMEOUT, DOTCHANGETIMEOUT);

            // but lets try to kill it anyway if we're modal
            // because the mixture of threads hoses it up; 
            // it will just start growing too much when it gets to the form.
            if (this.Modal)
            {
                // Modal is true under ShowDialog, so the dot animation only keeps running when the
                // form is opened with Show.
                this.KillTimer();
            }
        }

        /// <summary>
        /// local timeout handler.
        /// </summary>
        /// <param name="state">state of the model</param>
        private void LocalTimeout(Object state)
        {
            // Runs on a thread-pool thread and only changes m_status; the new text appears at the
            // next UpdateStatus. The dots cycle: "Loading" gives "Loading.", "Loading..",
            // "Loading...", then the three dots are cut and one added, giving "Loading." again.
            if (m_status.Length > 3
                && m_status.Substring(m_status.Length - 3, 3) == "...")
            {
                this.m_status = this.m_status.Substring(0, this.m_status.Length - 3);
            }

            this.m_status += ".";
        }

        /// <summary>
        /// mens to end the timer
        /// </summary>
        private void KillTimer()
        {
            if (this.m_dotChangeTimer != null)
            {
                this.m_dotChangeTimer.Dispose();
                // Clearing the field makes a second KillTimer call do nothing.
                this.m_dotChangeTimer = null;
            }
        }

        #endregion
    }
}
