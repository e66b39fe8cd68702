/*
 * Adds a progress bar to the inherited busy dialog and exposes methods a worker thread can call.
 * Each forwards range or position changes through Invoke, which runs them on the form's thread and
 * waits for them to finish. Init records the calling worker thread and, like SetRange, first
 * blocks until the inherited _initEvent is signalled.
 */
using System;
using System.Threading;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace torvavan
{
	public class ProgressDialog : torvavan.BusyDialog
	{
		public delegate void DelegateInit(int minimum, int maximum);
		public delegate void DelegateIncrement(int val);
		public delegate void DelegateStepTo(int val);

		private System.Windows.Forms.ProgressBar progressBar;

		private System.ComponentModel.Container components = null;

		public ProgressDialog()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
				if (components != null) 
					components.Dispose();
			base.Dispose( disposing );
		}

		public void Init(int minimum, int maximum)
		{
			lock (this)
			{
				_workerThread = Thread.CurrentThread;
			}

			// Blocks the worker until _initEvent is signalled, before any Invoke is attempted.
			_initEvent.WaitOne();
			
			DelegateInit d = new DelegateInit(DoInit);
			Object[] arguments = new Object[2];
			arguments[0] = minimum;
			arguments[1] = maximum;
			this.Invoke(d, arguments);
		}

		public void SetRange(int minimum, int maximum)
		{
			_initEvent.WaitOne();
			DelegateInit d = new DelegateInit(DoInit);
			Object[] arguments = new Object[2];
			arguments[0] = minimum;
			arguments[1] = maximum;
			this.Invoke(d, arguments);
		}

		public void Increment(int val)
		{
			DelegateIncrement d = new DelegateIncrement(DoIncrement);
			Object[] arguments = new Object[1];
			arguments[0] = val;
			this.Invoke(d, arguments);
		}

		public void StepTo(int val)
		{
			DelegateStepTo d = new DelegateStepTo(DoStepTo);
			Object[] arguments = new Object[1];
			arguments[0] = val;
			this.Invoke(d, arguments);
		}
		
		private void InitializeComponent() 
		{
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(151,96);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Text = "Cancel";
			// 
			// progressText
			// 
			this.progressText.Location = new System.Drawing.Point(20,16);
			this.progressText.Name = "progressText";
			this.progressText.Size = new System.Drawing.Size(336,32);
			// 
			// progressBar
			// 
			this.progressBar.Location = new System.Drawing.Point(20,64);
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(336,23);
			this.progressBar.TabIndex = 0;
			// 
			// ProgressDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5,13);
			this.ClientSize = new System.Drawing.Size(376,125);
			this.ControlBox = false;
			this.Controls.Add(this.progressBar);
			this.Location = new System.Drawing.Point(0,0);
			this.Name = "ProgressDialog";
			this.Controls.SetChildIndex(progressBar, 0);
			this.Controls.SetChildIndex(btnCancel, 0);
			this.Controls.SetChildIndex(progressText, 0);
			this.ResumeLayout(false);
		}

		private void DoIncrement(int val)
		{
			// Adds val to the current value; the ProgressBar clamps the result to
			// Minimum..Maximum.
			progressBar.Increment(val);
		}

		private void DoStepTo(int val)
		{
			// Unlike Increment, a value outside Minimum..Maximum makes this setter throw, and
			// Invoke passes that exception back to the caller.
			progressBar.Value = val;
		}

		private void DoInit(int minimum, int maximum)
		{
			progressBar.Minimum = minimum;
			progressBar.Maximum = maximum;
			// Step equals the full range; for example, Init(0, 50) leaves Step at 50 and Value at
			// 0.
			progressBar.Step = maximum;
			progressBar.Value = minimum;
		}

		private void UpdateStatusText()
		{
		}
	}
}
