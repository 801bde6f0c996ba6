using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

namespace TorteMex.TALMENEX.SYRELIN.XG100P.RadioComms
{
    /// <summary>
    /// Encapsulates status updates for any device communications interactions.
    /// </summary>
    public partial class StatusForm : Form
    {
        #region Fields

        // Display timeout increments in 500 millisecond increments.
        private const Int32 DOTCHANGETIMEOUT = 500;
        private const Int32 MAXLINELENGTH = 60;
        /// <summary>
        /// Caps stored status text, which UpdateStatus wraps into at most four list box lines of up
        /// to 60 characters each.
        /// </summary>
        private const Int32 MAXSTATUSLENGTH = 175;
        private XGProgrammingEngine m_engine;
        private UIDelegateProgressChanged d_UIProgressChanged;
        private UIDelegateNoParams d_UIUpdateStatus;
        private System.Threading.Timer m_dotChangeTimer;
        private bool m_informationalOnly = false;
        private String m_status = String.Empty;

        #endregion

        #region Private Interface

        private delegate void UIDelegateProgressChanged(object sender, String status, Int64 value, Int64 max);
        private delegate void UIDelegateNoParams();

        #endregion

        #region Constructors

        public StatusForm(XGProgrammingEngine engine)
        {
            m_engine = engine;
            InitializeComponent();

            // Setup our delegates
            this.d_UIProgressChanged = new UIDelegateProgressChanged(UIProgressChanged);
            this.d_UIUpdateStatus = new UIDelegateNoParams(UIUpdateStatus);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Receives the status text to display for responding communications interactions.
        /// </summary>
        public String MessageText { set { m_status = value; if (m_status.Length > MAXSTATUSLENGTH) { m_status = m_status.Substring(0, MAXSTATUSLENGTH); } UpdateStatus(); } }

        /// <summary>
        /// Allows the caller to use informational text for the status form.  The color
        /// of the status area will be blue instead of the default red.
        /// </summary>
        public bool Informational { set { m_informationalOnly = value; } }

        #endregion

        #region Private Interface

        /// <summary>
        /// Runs on the UI thread through Invoke. Maximum is raised to the value when the value
        /// passes it, so the Value assignment below never exceeds Maximum, which ProgressBar
        /// rejects with an exception. Both Int64 arguments are cast to Int32.
        /// </summary>
        private void UIProgressChanged(Object sender, String status, Int64 value, Int64 max)
        {
            m_status = status;
            UpdateStatus();

            // The max could be reset during the operation.  In that case, just keep the
            // progress maximum equal to the progress value so that the form does not continue
            // to indicate an invalid state.
            if (value > max)
                m_progressBar.Maximum = (Int32)value;
            else
                m_progressBar.Maximum = (Int32)max;
            // Must stay after the Maximum assignment; setting Value first could exceed the old
            // Maximum and throw.
            m_progressBar.Value = (Int32)value;                    
        }

        // Handle any updates to our progress handling.
        private void m_engine_ProgressChanged(object sender, String status, Int64 value, Int64 max)
        {               
            // The engine raises this event off the UI thread, so the update is marshalled with
            // Invoke. Any exception, such as a missing Owner or a disposed form, is swallowed and
            // that update is dropped. Updates are also skipped once the owner's DialogResult is
            // Cancel.
            try
            {
                // We are in the form, use the UI thread to update the UI elements.
                if (this.Owner.DialogResult != DialogResult.Cancel)
                    this.Invoke(this.d_UIProgressChanged, new Object[] { sender, status, value, max });
            }
            catch (Exception) { }
        }

        #endregion

        #region Protected/Private Interface

        // Handle the display of the form itself.
        private void OnVisibleChanged(Object sender, EventArgs e)
        {
            if (this.Visible == true)
            {
                // The modal form is the red error or blue information notice, so it stops
                // listening to the engine to keep progress messages from overwriting the notice.
                if (this.Modal == true)
                {
                    // Don't subscribe to events on the engine for the modal version, and just level
                    // the progress bar.
                    m_engine.ProgressChanged -= new XGProgrammingEngine.ProgressChangedHandler(m_engine_ProgressChanged);
                    ToggleErrorView(true);
                }
                else
                {
                    m_engine.ProgressChanged += new XGProgrammingEngine.ProgressChangedHandler(m_engine_ProgressChanged);
                    m_status = "Initializing";
                    UpdateStatus();

                    m_progressBar.Value = 0;

                    // Non-modal mode shows the progress bar, hides OK and the control box, and
                    // uses the default text colour.
                    ToggleErrorView(false);

                    // Show that the last communication is still in progress.
                    m_dotChangeTimer = new System.Threading.Timer(LocalTimeout, null, DOTCHANGETIMEOUT, DOTCHANGETIMEOUT);
                }
            }
            else
            {
                // Kill any timers in progress
                if (this.Modal == false)
                    KillTimer();
            }            
        }

        /// <summary>
        /// True shows the OK notice layout and false shows the progress layout. Red is used only
        /// when enabled and Informational was not set.
        /// </summary>
        private void ToggleErrorView(bool enabled)
        {
            m_progressBar.Visible = !enabled;
            m_buttonOkay.Visible = enabled;
            m_listBoxStatus.ForeColor = enabled == true && (m_informationalOnly == false) ? System.Drawing.Color.Red : System.Drawing.SystemColors.ControlText;

            ControlBox = enabled;
            // The informational flag is cleared after every use, so Informational must be set
            // again before each blue notice.
            m_informationalOnly = false;
        }

        private void UIUpdateStatus()
        {
            UpdateStatus();
        }

        /// <summary>
        /// Must run on the UI thread. Text is wrapped at spaces into at most four lines. The fourth
        /// line takes whatever remains, with no length limit.
        /// </summary>
        private void UpdateStatus()
        {
            this.m_listBoxStatus.Items.Clear();

            // The status update displayed in the list box can only hold 60 characters per line.
            // If the status is longer than 60 characters, then split the status across
            // multiple lines.
            if (m_status.Length > MAXLINELENGTH)
            {
                // Splitting on single spaces keeps empty entries for repeated spaces. If the first
                // word alone is longer than 60 characters, the first line added is empty and the
                // text carries over.
                String[] words = this.m_status.Split(' ');
                Int32 startWordLength = FindWordsToFit(words);

                this.m_listBoxStatus.Items.Add(String.Join(" ", words, 0, startWordLength).Trim());
                if (words.Length > startWordLength)
                {
                    String leftOverWords = String.Join(" ", words, startWordLength, words.Length - startWordLength);
                    if (leftOverWords.Length > MAXLINELENGTH)
                    {
                        words = leftOverWords.Split(' ');
                        startWordLength = FindWordsToFit(words);
                        this.m_listBoxStatus.Items.Add(String.Join(" ", words, 0, startWordLength).Trim());

                        if (words.Length > startWordLength)
                        {
                            leftOverWords = String.Join(" ", words, startWordLength, words.Length - startWordLength);
                            if (leftOverWords.Length > MAXLINELENGTH)
                            {
                                words = leftOverWords.Split(' ');
                                startWordLength = FindWordsToFit(words);
                                this.m_listBoxStatus.Items.Add(String.Join(" ", words, 0, startWordLength).Trim());

                                if (words.Length > startWordLength)
                                    this.m_listBoxStatus.Items.Add(String.Join(" ", words, startWordLength, words.Length - startWordLength).Trim());
                            }
                            else
                                this.m_listBoxStatus.Items.Add(leftOverWords.Trim());
                        }
                    }
                    else
                        this.m_listBoxStatus.Items.Add(leftOverWords.Trim());
                }
            }
            else
                this.m_listBoxStatus.Items.Add(m_status);
        }

        /// <summary>
        /// Returns how many leading words, joined with single spaces, fit within 60 characters. For
        /// example, with twelve 5-letter words, ten join to 59 characters and eleven to 65, so it
        /// returns 10. Returns 0 when the first word is already too long.
        /// </summary>
        private static Int32 FindWordsToFit(String[] words)
        {
            List<String> tempWords = new List<String>();
            String tempLine = String.Empty;
            Int32 count = 0;
            foreach (String word in words)
            {
                // Take a word and add it to the temp list.
                tempWords.Add(word);
                tempLine = String.Join(" ", tempWords.ToArray());

                if (tempLine.Length > MAXLINELENGTH)
                    break;
                count++;
            }

            return count;
        }

        // Create an artificial timeout mechanism so that the form updates dots and looks like it is
        // progressing.  This is useful where display the form in non modal ways and communications
        // have no indications through events.
        private void LocalTimeout(Object state)
        {
            // If there are already dots, strip those off and try again
            if (m_status.Length > 3 && m_status.Substring(m_status.Length - 3, 3) == "...")
                m_status = m_status.Substring(0, m_status.Length - 3);
            // Cycles the trailing dots every 500 ms: "Initializing." becomes "..", then "...",
            // then back to one dot. The timer fires on a thread-pool thread, so the list box is
            // updated through Invoke.
            m_status = m_status + '.';
            try
            {
                this.Invoke(this.d_UIUpdateStatus);
            }
            catch (ObjectDisposedException) { }
            catch (InvalidOperationException) { }
        }

        private void KillTimer()
        {
            // Null check makes repeated hides harmless.
            if (m_dotChangeTimer != null)
            {
                m_dotChangeTimer.Dispose();
                m_dotChangeTimer = null;
            }
        }

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.Form" /> and its child controls and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // The form disposes the engine it was given, so the engine is unusable after this form
            // is disposed.
            if (!this.IsDisposed)
            {
                if (disposing)
                {
                    if (components != null)
                    {
                        this.components.Dispose();
                        this.components = null;
                    }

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
        #endregion
    }
}
