/*
 * Wait dialog that shows a message and a progress bar, then closes itself when a countdown
 * elapses. The constructor clamps the wait time and sizes the bar's step so the bar fills in about
 * that time. Load starts both timers, and WrapUp stops them and closes the form.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.ComponentModel;

namespace TorteMex.TALMENEX.SYRELIN.XG100P.RadioComms
{
	public class WaitForm : Form
	{
		private delegate void WrapUpDelegate();
		private System.Timers.Timer closeTimer = null;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TextBox txtMessage;
		private System.Windows.Forms.ProgressBar marquee;
		private System.Windows.Forms.Timer updateTimer;

		//CATS 4223
		private const int MAX_WAIT_TIME = 30000;

		protected WaitForm()
		{
			InitializeComponent();
		}

		public WaitForm(string text, int waitTime)
            :this()
		{
            this.txtMessage.Text = text;

            // Zero, negative or over-limit values fall back to MAX_WAIT_TIME, e.g. 0 or 45000 both
            // become 30000.
            int waitTimeInMS = (waitTime > MAX_WAIT_TIME || waitTime <= 0) ? MAX_WAIT_TIME : waitTime;

            //CATS 603 Add Close wait form timer
            closeTimer = new System.Timers.Timer(waitTimeInMS);
            closeTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.OnTimeOutEvent);

            // With the Windows Forms timer's default 100 ms interval and the bar's default maximum
            // of 100, a 5000 ms wait gives 50 updates and a step of 2; Math.Max keeps both at
            // least 1 for short waits.
            int numUpdates = Math.Max(1, waitTimeInMS / updateTimer.Interval);
            this.marquee.Step = Math.Max(1, (int)Math.Round((double)this.marquee.Maximum / numUpdates));
		}

		#region Methods

		/// <summary>
		/// System.Timers.Timer raises Elapsed on a pool thread, so the close is marshalled onto the
		/// UI thread before any control is touched.
		/// </summary>
		private void OnTimeOutEvent(Object source, System.Timers.ElapsedEventArgs e)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new WrapUpDelegate(this.WrapUp));
				return;
			}
			WrapUp();
		}

		private void WaitForm_Load(object sender, System.EventArgs e)
		{
			// Only the parameterless constructor leaves closeTimer null, and a form built that way
			// closes as soon as it loads.
			if (closeTimer == null)
			{
				Close();
				return;
			}

			System.Threading.Thread closeTimerThread = new System.Threading.Thread(new ThreadStart(closeTimer.Start));
			closeTimerThread.Start();
			updateTimer.Start();
		}

		private void WrapUp()
		{
			updateTimer.Stop();
			closeTimer.Stop();
			closeTimer.Close();
			Close();
		}

		private void updateTimer_Tick(object sender, EventArgs e)
		{
			marquee.PerformStep();
		}

		private void WaitForm_Shown(object sender, EventArgs e)
		{
			this.marquee.Focus();
		}
		#endregion

		#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// components owns updateTimer, while closeTimer is released in WrapUp.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.txtMessage = new System.Windows.Forms.TextBox();
			this.marquee = new System.Windows.Forms.ProgressBar();
			this.updateTimer = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// txtMessage
			// 
			this.txtMessage.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.txtMessage.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtMessage.Cursor = System.Windows.Forms.Cursors.Default;
			this.txtMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtMessage.Location = new System.Drawing.Point(13, 15);
			this.txtMessage.MaxLength = 512;
			this.txtMessage.Multiline = true;
			this.txtMessage.Name = "txtMessage";
			this.txtMessage.ReadOnly = true;
			this.txtMessage.Size = new System.Drawing.Size(266, 36);
			this.txtMessage.TabIndex = 0;
			this.txtMessage.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// marquee
			// 
			this.marquee.Location = new System.Drawing.Point(13, 65);
			this.marquee.Name = "marquee";
			this.marquee.Size = new System.Drawing.Size(266, 11);
			this.marquee.TabIndex = 1;
			// 
			// updateTimer
			// 
			this.updateTimer.Tick += new System.EventHandler(this.updateTimer_Tick);
			// 
			// WaitForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(292, 89);
			this.ControlBox = false;
			this.Controls.Add(this.marquee);
			this.Controls.Add(this.txtMessage);
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "WaitForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Please Wait...";
			this.Load += new System.EventHandler(this.WaitForm_Load);
			this.Shown += new System.EventHandler(this.WaitForm_Shown);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
