/*
 * Shows an exception in a fixed dialog centred on the screen, with its message in a label and its
 * ToString text in a read-only scrolling box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace torvavan
{
	/// <summary>
	/// Reports an exception that nothing handled: its message and its stack trace.
	/// </summary>
	public class UnrecoverableError : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblMessage;
		private System.Windows.Forms.TextBox tbStackTrace;
		private System.Windows.Forms.Button btnClose;

		public UnrecoverableError(Exception exception)
		{
			InitializeComponent();

			// Needs a non-null exception; ToString adds the type and the stack trace to the
			// message.
			this.lblMessage.Text = exception.Message;
			this.tbStackTrace.Text = exception.ToString();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblMessage = new System.Windows.Forms.Label();
			this.tbStackTrace = new System.Windows.Forms.TextBox();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblMessage
			// 
			this.lblMessage.Location = new System.Drawing.Point(16,16);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(424,40);
			this.lblMessage.TabIndex = 0;
			// 
			// tbStackTrace
			// 
			this.tbStackTrace.Location = new System.Drawing.Point(16,64);
			this.tbStackTrace.Multiline = true;
			this.tbStackTrace.Name = "tbStackTrace";
			this.tbStackTrace.ReadOnly = true;
			this.tbStackTrace.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.tbStackTrace.Size = new System.Drawing.Size(424,160);
			this.tbStackTrace.TabIndex = 1;
			this.tbStackTrace.WordWrap = false;
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnClose.Location = new System.Drawing.Point(365,236);
			this.btnClose.Name = "btnClose";
			this.btnClose.TabIndex = 2;
			this.btnClose.Text = "Close";
			// 
			// UnrecoverableError
			// 
			this.AcceptButton = this.btnClose;
			this.AutoScaleBaseSize = new System.Drawing.Size(5,13);
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(456,271);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.tbStackTrace);
			this.Controls.Add(this.lblMessage);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "UnrecoverableError";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "dupeDetective error";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
