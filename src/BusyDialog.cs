using System;
using System.Threading;
using System.Windows.Forms;

namespace torvavan
{
	/// <summary>
	/// Base of the dialogs shown while a worker thread runs. The worker reports through SetText and
	/// SetDetailText; Cancel aborts it, and once DisplayResults has run the same button closes the
	/// dialog.
	/// </summary>
	public class BusyDialog : System.Windows.Forms.Form
	{
		public delegate void CloseHandler();
		public event CloseHandler OnClose;

		private delegate void DelegateSetText(string strText);

		protected System.Windows.Forms.Button btnCancel;
		protected System.Windows.Forms.Label progressText;
		protected System.Windows.Forms.Label detailText;

		/// <summary>
		/// Set once the dialog is shown, so a worker's first call waits for the window.
		/// </summary>
		protected ManualResetEvent _initEvent = new ManualResetEvent(false);
		protected Thread _workerThread = null;
		private Thread _uiThread = Thread.CurrentThread;
		private bool _bDone = false;

		public BusyDialog()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.btnCancel = new System.Windows.Forms.Button();
			this.progressText = new System.Windows.Forms.Label();
			this.detailText = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// BusyDialog
			// 
			this.ControlBox = false;
			this.Controls.Add(this.detailText);
			this.Controls.Add(this.progressText);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "dupeDetective";
			this.ResumeLayout(false);
		}
		#endregion

		public void SetText(string strText)
		{
			if (IsWorkerCall())
			{
				this.Invoke(new DelegateSetText(SetText), new object[] {strText});
			}
			else
			{
				this.progressText.Text = strText;
			}
		}

		public void SetDetailText(string strText)
		{
			if (IsWorkerCall())
			{
				this.Invoke(new DelegateSetText(SetDetailText), new object[] {strText});
			}
			else
			{
				this.detailText.Text = strText;
			}
		}

		/// <summary>
		/// The work is over: the Cancel button becomes a Close button.
		/// </summary>
		public void DisplayResults()
		{
			if (IsWorkerCall())
			{
				this.Invoke(new MethodInvoker(DisplayResults));
				return;
			}
			_bDone = true;
			this.btnCancel.Text = "Close";
		}

		/// <summary>
		/// False on the UI thread. A worker records itself on its first call and waits until the
		/// dialog shows, so that it can then Invoke onto the dialog's thread.
		/// </summary>
		private bool IsWorkerCall()
		{
			if (Thread.CurrentThread == _uiThread)
			{
				return false;
			}
			lock (this)
			{
				if (_workerThread == null)
				{
					_workerThread = Thread.CurrentThread;
				}
			}
			_initEvent.WaitOne();
			return true;
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			if (_bDone)
			{
				this.Close();
			}
			else if (_workerThread != null)
			{
				_workerThread.Abort();
			}
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			_initEvent.Set();
		}

		protected override void OnClosed(EventArgs e)
		{
			base.OnClosed(e);
			if (OnClose != null)
			{
				OnClose();
			}
		}
	}
}
