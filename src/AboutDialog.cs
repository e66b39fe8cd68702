/*
 * An about box whose OK button is both the accept and the cancel button, so Enter and Esc both
 * close it with DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace torvavan
{
	/// <summary>
	/// The program's name, its assembly version and its maker.
	/// </summary>
	public class AboutDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblProduct;
		private System.Windows.Forms.Label lblVersion;
		private System.Windows.Forms.Label lblCompany;
		private System.Windows.Forms.Button btnOk;

		public AboutDialog()
		{
			InitializeComponent();

			// Must follow InitializeComponent, which creates the label and gives it no text.
			this.lblVersion.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version.ToString();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblProduct = new System.Windows.Forms.Label();
			this.lblVersion = new System.Windows.Forms.Label();
			this.lblCompany = new System.Windows.Forms.Label();
			this.btnOk = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblProduct
			// 
			this.lblProduct.Location = new System.Drawing.Point(16,16);
			this.lblProduct.Name = "lblProduct";
			this.lblProduct.Size = new System.Drawing.Size(248,16);
			this.lblProduct.TabIndex = 0;
			this.lblProduct.Text = "dupeDetective";
			// 
			// lblVersion
			// 
			this.lblVersion.Location = new System.Drawing.Point(16,40);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new System.Drawing.Size(248,16);
			this.lblVersion.TabIndex = 1;
			// 
			// lblCompany
			// 
			this.lblCompany.Location = new System.Drawing.Point(16,64);
			this.lblCompany.Name = "lblCompany";
			this.lblCompany.Size = new System.Drawing.Size(248,16);
			this.lblCompany.TabIndex = 2;
			this.lblCompany.Text = "torvavan LLC";
			// 
			// btnOk
			// 
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Location = new System.Drawing.Point(189,96);
			this.btnOk.Name = "btnOk";
			this.btnOk.TabIndex = 3;
			this.btnOk.Text = "OK";
			// 
			// AboutDialog
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5,13);
			this.CancelButton = this.btnOk;
			this.ClientSize = new System.Drawing.Size(280,131);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.lblCompany);
			this.Controls.Add(this.lblVersion);
			this.Controls.Add(this.lblProduct);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "About dupeDetective";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
