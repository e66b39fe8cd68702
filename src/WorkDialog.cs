using System;
using System.Drawing;
using System.Windows.Forms;

namespace torvavan
{
	/// <summary>
	/// Shown while a duplicate scan runs, and again for File &gt; Results: the status line and the
	/// scan statistics.
	/// </summary>
	public class WorkDialog : torvavan.BusyDialog
	{
		public WorkDialog()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// progressText
			// 
			this.progressText.Location = new System.Drawing.Point(16,16);
			this.progressText.Name = "progressText";
			this.progressText.Size = new System.Drawing.Size(344,32);
			// 
			// detailText
			// 
			this.detailText.Location = new System.Drawing.Point(16,56);
			this.detailText.Name = "detailText";
			this.detailText.Size = new System.Drawing.Size(344,96);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(151,160);
			this.btnCancel.Name = "btnCancel";
			// 
			// WorkDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5,13);
			this.ClientSize = new System.Drawing.Size(376,195);
			this.Name = "WorkDialog";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
