/*
 * Shows a fixed-size dialog with a license error message, an optional button that displays the
 * clipboard text, a link that opens the purchase page, and a Close button.
 */
using System;
using System.Drawing;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Forms;

namespace torvavan
{
	public class InvalidLicenseDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnClipboard;
		private System.Windows.Forms.Label lblInvalidLicense;
		private System.Windows.Forms.LinkLabel linkPurchase;
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public InvalidLicenseDialog(string strError, bool bShowClipboardButton)
		{		
			InitializeComponent();

			this.lblInvalidLicense.Text = strError;
			this.btnClipboard.Visible = bShowClipboardButton;
			this.CenterToParent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(InvalidLicenseDialog));
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnClipboard = new System.Windows.Forms.Button();
			this.lblInvalidLicense = new System.Windows.Forms.Label();
			this.linkPurchase = new System.Windows.Forms.LinkLabel();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(240, 112);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Close";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnClipboard
			// 
			this.btnClipboard.Location = new System.Drawing.Point(160, 112);
			this.btnClipboard.Name = "btnClipboard";
			this.btnClipboard.TabIndex = 2;
			this.btnClipboard.Text = "Clipboard...";
			this.btnClipboard.Click += new System.EventHandler(this.btnClipboard_Click);
			// 
			// lblInvalidLicense
			// 
			this.lblInvalidLicense.Location = new System.Drawing.Point(16, 16);
			this.lblInvalidLicense.Name = "lblInvalidLicense";
			this.lblInvalidLicense.Size = new System.Drawing.Size(304, 72);
			this.lblInvalidLicense.TabIndex = 0;
			this.lblInvalidLicense.Text = "label1";
			// 
			// linkPurchase
			// 
			this.linkPurchase.Location = new System.Drawing.Point(16, 104);
			this.linkPurchase.Name = "linkPurchase";
			this.linkPurchase.Size = new System.Drawing.Size(64, 16);
			this.linkPurchase.TabIndex = 1;
			this.linkPurchase.TabStop = true;
			this.linkPurchase.Text = "Purchase";
			this.linkPurchase.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkPurchase_LinkClicked);
			// 
			// InvalidLicenseDialog
			// 
			this.AcceptButton = this.btnCancel;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(328, 141);
			this.Controls.Add(this.linkPurchase);
			this.Controls.Add(this.lblInvalidLicense);
			this.Controls.Add(this.btnClipboard);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "InvalidLicenseDialog";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Text = "Invalid license";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Shows the clipboard's Unicode text in a message box; if the clipboard holds no such
		/// text, the cast yields null.
		/// </summary>
		private void btnClipboard_Click(object sender, EventArgs e)
		{
			IDataObject ido = Clipboard.GetDataObject();
			string sText = ido.GetData(DataFormats.UnicodeText) as string;

			MessageBox.Show(this,sText,"Clipboard contents");
		}

		/// <summary>
		/// This button is both the form's Accept and Cancel button, so Enter and Escape both reach
		/// this handler and end the dialog.
		/// </summary>
		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Opens the purchase page with the system's default handler for the address.
		/// </summary>
		private void linkPurchase_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			System.Diagnostics.Process.Start("http://www.vendor.example/dupedetective");
		}
	}
}
