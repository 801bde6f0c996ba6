using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;


namespace VoiceAnnunciation
{
    public class StatusForm : Form
    {
        private const int MAXLINELENGTH = 60;
        private const int MAXSTATUSLENGTH = 200;

        private const int DOTCHANGETIMEOUT = 500;
        private const int MINRANDNUMBER_OMAP = 50;
        private const int MAXRANDNUMBER_OMAP = 90;

        private delegate void UIDelegateNoParams();
        private delegate void UIDelegateProgressChanged(object sender, string status, long value, long max);
        private delegate void UIDelegateProgressChangedOMAP();

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ProgressBar m_progressBar;
        private System.Windows.Forms.Button m_buttonOkay;
        private System.Windows.Forms.ListBox m_listBoxStatus;

        private VAProgrammingEngine m_engine;
        private UIDelegateProgressChanged d_UIProgressChanged;
        private UIDelegateProgressChangedOMAP d_UIProgressChangedOMAP;
        private UIDelegateNoParams d_UIUpdateStatus;

        private string m_status = string.Empty;
        private System.Threading.Timer m_dotChangeTimer;

        private bool m_informationalOnly;

        public StatusForm(VAProgrammingEngine engine)
        {
            m_engine = engine;
            InitializeComponent();
            d_UIProgressChanged = new UIDelegateProgressChanged(UIProgressChanged);
            d_UIUpdateStatus = new UIDelegateNoParams(UIUpdateStatus);
        }
        public StatusForm()
        {
            m_engine = null;
            InitializeComponent();
            d_UIProgressChangedOMAP = new UIDelegateProgressChangedOMAP(UIProgressChangedOMAP);
        }


        // Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            if (!this.IsDisposed)
            {
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                        components = null;
                    }
                    // The form owns the engine passed to it and disposes it along with itself.
                    if (m_engine != null)
                    {
                        m_engine.Dispose();
                        m_engine = null;
                    }
                    if (m_dotChangeTimer != null)
                    {
                        m_dotChangeTimer.Dispose();
                        m_dotChangeTimer = null;
                    }
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_progressBar = new System.Windows.Forms.ProgressBar();
            this.m_buttonOkay = new System.Windows.Forms.Button();
            this.m_listBoxStatus = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // m_progressBar
            // 
            this.m_progressBar.Location = new System.Drawing.Point(40, 86);
            this.m_progressBar.Name = "m_progressBar";
            this.m_progressBar.Size = new System.Drawing.Size(332, 23);
            this.m_progressBar.TabIndex = 0;
            this.m_progressBar.Visible = false;
            // 
            // m_buttonOkay
            // 
            this.m_buttonOkay.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_buttonOkay.Location = new System.Drawing.Point(297, 113);
            this.m_buttonOkay.Name = "m_buttonOkay";
            this.m_buttonOkay.Size = new System.Drawing.Size(75, 23);
            this.m_buttonOkay.TabIndex = 2;
            this.m_buttonOkay.Text = "OK";
            this.m_buttonOkay.UseVisualStyleBackColor = true;
            // 
            // m_listBoxStatus
            // 
            this.m_listBoxStatus.BackColor = System.Drawing.SystemColors.Control;
            this.m_listBoxStatus.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_listBoxStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_listBoxStatus.ItemHeight = 18;
            this.m_listBoxStatus.Location = new System.Drawing.Point(8, 7);
            this.m_listBoxStatus.MultiColumn = true;
            this.m_listBoxStatus.Name = "m_listBoxStatus";
            this.m_listBoxStatus.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.m_listBoxStatus.Size = new System.Drawing.Size(416, 72);
            this.m_listBoxStatus.TabIndex = 3;
            this.m_listBoxStatus.TabStop = false;
            // 
            // StatusForm
            // 
            this.AcceptButton = this.m_buttonOkay;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.m_buttonOkay);
            this.Controls.Add(this.m_progressBar);
            this.Controls.Add(this.m_listBoxStatus);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StatusForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Radio Communication Status";
            // Set after the caption text: Mono turns it into a window size with the frame of the
            // moment (no caption while the text is empty and the control box off) and keeps that
            // size when the caption shows, which cut the OK button to a sliver.
            this.ClientSize = new System.Drawing.Size(424, 139);
            this.VisibleChanged += new System.EventHandler(this.OnVisibleChanged);
            this.ResumeLayout(false);
        }

        #endregion

        #region Public Properties

        public string MessageText
        {
            set
            {
                m_status = value;
                // Messages are capped at 200 characters before wrapping. A null value throws here.
                if (m_status.Length > MAXSTATUSLENGTH)
                {
                    m_status = m_status.Substring(0, MAXSTATUSLENGTH);
                }
                UpdateStatus();
            }
        }

        public bool Informational
        {
            set
            {
                m_informationalOnly = value;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Progress changed event handler, this will update the display status
        /// and progress bar position.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="status"></param>
        /// <param name="value"></param>
        /// <param name="max"></param>
        private void UIProgressChanged(object sender, string status, long value, long max)
        {
            m_status = status;
            UpdateStatus();

            // The bar's Maximum is raised to the value so that setting Value never falls outside
            // the range. Values above int.MaxValue wrap when cast.
            if (value > max)
            {
                m_progressBar.Maximum = (int)value;
            }
            else
            {
                m_progressBar.Maximum = (int)max;
            }
            m_progressBar.Value = (int)value;
        }

        public void UIProgressChangedOMAP()
        {
            // Animates a bar for a random 50 to 89 steps, sleeping 50 ms per step on the calling
            // thread, which is the UI thread when reached through Invoke. Update() forces a
            // repaint because the message loop is blocked. The bar's Maximum of 100 is never
            // changed here, so every step stays in range.
            System.Random randomNo = new Random();
            int MAXNumber = randomNo.Next(MINRANDNUMBER_OMAP, MAXRANDNUMBER_OMAP);
            for (int l = 0; l < MAXNumber; l++)
            {
                m_progressBar.Value = l;
                System.Threading.Thread.Sleep(MINRANDNUMBER_OMAP);
                UpdateStatus();
                this.Update();
            }
        }
        public void ProgressBarForOMAP(string filename)
        {
            m_status = filename;
            // Requires the parameterless constructor, since only that one creates
            // d_UIProgressChangedOMAP. The status text is written from the caller's thread before
            // the call is marshalled.
            this.Invoke(d_UIProgressChangedOMAP);
        }
        /// <summary>
        /// Engine progress changed update handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="status"></param>
        /// <param name="value"></param>
        /// <param name="max"></param>
        private void m_engine_ProgressChanged(object sender, string status, long value, long max)
        {
            try
            {
                // Updates stop once the owning form's DialogResult is Cancel. A missing owner, or
                // an Invoke on a disposed form, throws and is swallowed below.
                if (Owner.DialogResult != DialogResult.Cancel)
                {
                    Invoke(d_UIProgressChanged, new object[] { sender, status, value, max });
                }
            }
            catch (Exception)
            {
                // Do nothing - we're just updating a display
            }
        }

        /// <summary>
        /// Handles visibility changes to either start or cancel the status updates
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnVisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                // Mono gives a multi-column list 120-pixel columns, which cut the lines short.
                m_listBoxStatus.ColumnWidth = m_listBoxStatus.Width;
                // Showing the form modally means the operation has ended. The engine handler is
                // detached before the OK view appears, so late progress cannot overwrite the final
                // message.
                if (Modal)
                {
                    // Mono's ShowDialog disables every form still listed as open, and a status form
                    // shown modelessly before (then only hidden) is listed, so it disabled itself.
                    // Its window, made then, also stayed under windows made since, such as the
                    // progress form's: Mono leaves raising to a window manager, and a window can
                    // be raised only once it is mapped, after this handler.
                    Enabled = true;
                    BeginInvoke(new MethodInvoker(BringToFront));
                    if (m_engine != null)
                    {
                        m_engine.ProgressChanged -= new VAProgrammingEngine.ProgressChangedHandler(m_engine_ProgressChanged);
                    }
                    ToggleErrorView(true);
                }
                else
                {
                    if (m_engine != null)
                    {
                        m_engine.ProgressChanged += new VAProgrammingEngine.ProgressChangedHandler(m_engine_ProgressChanged);
                    }
                    m_status = "Initializing...";
                    UpdateStatus();
                    m_progressBar.Value = 0;
                    ToggleErrorView(false);

                    // The timer is created fresh each time the form is shown modelessly and is
                    // disposed when it is hidden, so hiding the form between shows stops the dots.
                    m_dotChangeTimer = new System.Threading.Timer(new System.Threading.TimerCallback(LocalTimeout), null, DOTCHANGETIMEOUT, DOTCHANGETIMEOUT);
                }
            }
            else
            {
                if (!Modal)
                {
                    KillTimer();
                }
            }
        }

        /// <summary>
        /// Toggles the view for the progress or error
        /// </summary>
        /// <param name="enabled"></param>
        private void ToggleErrorView(bool enabled)
        {
            m_progressBar.Visible = !enabled;
            m_buttonOkay.Visible = enabled;
            // Red marks an error. m_informationalOnly is reset right after use, so Informational
            // must be set again before every modal show.
            m_listBoxStatus.ForeColor = ((enabled && !m_informationalOnly) ? System.Drawing.Color.Red : System.Drawing.SystemColors.ControlText);
            ControlBox = enabled;
            m_informationalOnly = false;
        }

        /// <summary>
        /// Delegated status updater.
        /// </summary>
        private void UIUpdateStatus()
        {
            UpdateStatus();
        }

        /// <summary>
        /// Updates the text status.based on the m_status content
        /// </summary>
        private void UpdateStatus()
        {
            m_listBoxStatus.Items.Clear();
            // Wraps the text into at most four lines of up to 60 characters, breaking at spaces.
            // Any text left after the fourth line is dropped. With the 200-character cap, four
            // lines are enough unless words are long.
            if (m_status.Length > MAXLINELENGTH)
            {
                string[] words = m_status.Split(' ');
                int numToTake = FindWordsToFit(words);
                m_listBoxStatus.Items.Add(string.Join(" ", words, 0, numToTake).Trim());
                // A single word longer than 60 characters fits nothing, so numToTake is 0. The
                // first item is then empty and the whole text goes to the next line.
                if (words.Length > numToTake)
                {
                    string leftOvers = string.Join(" ", words, numToTake, words.Length - numToTake);
                    if (leftOvers.Length > MAXLINELENGTH)
                    {
                        words = leftOvers.Split(' ');
                        numToTake = FindWordsToFit(words);
                        m_listBoxStatus.Items.Add(string.Join(" ", words, 0, numToTake).Trim());
                        if (words.Length > numToTake)
                        {
                            leftOvers = string.Join(" ", words, numToTake, words.Length - numToTake);
                            if (leftOvers.Length > MAXLINELENGTH)
                            {
                                words = leftOvers.Split(' ');
                                numToTake = FindWordsToFit(words);

                                m_listBoxStatus.Items.Add(string.Join(" ", words, 0, numToTake).Trim());
                                if (words.Length > numToTake)
                                {
                                    m_listBoxStatus.Items.Add(string.Join(" ", words, numToTake, words.Length - numToTake).Trim());
                                }
                            }
                            else
                            {
                                m_listBoxStatus.Items.Add(leftOvers.Trim());
                            }
                        }
                    }
                    else
                    {
                        m_listBoxStatus.Items.Add(leftOvers.Trim());
                    }
                }
            }
            else
            {
                m_listBoxStatus.Items.Add(m_status);
            }
        }

        /// <summary>
        /// Finds the number of words up to the max character length of a line
        /// </summary>
        /// <param name="words"></param>
        /// <returns></returns>
        private static int FindWordsToFit(string[] words)
        {
            List<string> tempWords = new List<string>();
            string line = string.Empty;
            int wordsTaken = 0;
            // Counts how many leading words, joined by single spaces, stay within 60 characters.
            // For example, words of length 30, 29 and 5 give 30 + 1 + 29 = 60, which fits, while
            // adding the third gives 66, so the result is 2. An empty array returns 0.
            foreach (string s in words)
            {
                tempWords.Add(s);
                line = string.Join(" ", tempWords.ToArray());
                if (line.Length > MAXLINELENGTH)
                {
                    break;
                }
                wordsTaken++;
            }
            return wordsTaken;
        }

        /// <summary>
        /// Performs a timeout action modifying the current message for "doing something"
        /// </summary>
        /// <param name="state"></param>
        private void LocalTimeout(object state)
        {
            // Timer callback, so this runs on a thread-pool thread. Each tick grows the trailing
            // dots, and three dots wrap back to one: "Loading..." becomes "Loading.", then
            // "Loading..", then "Loading...". A message of exactly "..." is not trimmed, so it
            // grows to "....".
            if ((m_status.Length > 3) && (m_status.Substring(m_status.Length - 3, 3) == "..."))
            {
                // first - check the message - if it has 3 periods at the end, make it contain none
                m_status = m_status.Substring(0, m_status.Length - 3);
            }
            m_status += ".";	// then - add another period		
            // The form built without an engine never marshals the new text here, so the dots only
            // change when something else calls UpdateStatus.
            if (m_engine != null)
            {
                try
                {
                    Invoke(d_UIUpdateStatus);
                }
                catch (ObjectDisposedException)
                {
                    // The form was closed during this tick - nothing left to update
                }
                catch (InvalidOperationException)
                {
                    // The form's handle is gone - nothing left to update
                }
            }
        }

        /// <summary>
        /// Kills the timeout
        /// </summary>
        private void KillTimer()
        {
            if (m_dotChangeTimer != null)
            {
                m_dotChangeTimer.Dispose();
                m_dotChangeTimer = null;
            }
        }
        #endregion
    }
}
