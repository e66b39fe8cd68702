/*
 * A picker over two lists of the same paths. OK and Cancel set DialogResult, and after OK the
 * caller reads LeftItem and RightItem.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace torvavan
{
	/// <summary>
	/// Lets the user pick the left and the right copy of a group that is not a pair.
	/// </summary>
	public class CompareDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblLeft;
		private System.Windows.Forms.Label lblRight;
		private System.Windows.Forms.ListBox lbLeft;
		private System.Windows.Forms.ListBox lbRight;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;

		/// <summary>
		/// Both lists hold the full path of every FileInfo in duplicates; the first and the
		/// second copy are chosen to begin with, or the last one where there are fewer.
		/// </summary>
		public CompareDialog(ICollection duplicates)
		{
			InitializeComponent();

			// Every item of duplicates must be a FileInfo, or the cast in the foreach throws.
			foreach (FileInfo fi in duplicates)
			{
				this.lbLeft.Items.Add(fi.FullName);
				this.lbRight.Items.Add(fi.FullName);
			}
			// With one path both lists select index 0, since Min(1, 0) is 0. With no paths both
			// get -1, and nothing is selected.
			this.lbLeft.SelectedIndex = Math.Min(0, this.lbLeft.Items.Count - 1);
			this.lbRight.SelectedIndex = Math.Min(1, this.lbRight.Items.Count - 1);
		}

		public string LeftItem
		{
			// Null when nothing is selected, as after an empty group.
			get {return this.lbLeft.SelectedItem as string;}
		}

		public string RightItem
		{
			get {return this.lbRight.SelectedItem as string;}
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblLeft = new System.Windows.Forms.Label();
			this.lblRight = new System.Windows.Forms.Label();
			this.lbLeft = new System.Windows.Forms.ListBox();
			this.lbRight = new System.Windows.Forms.ListBox();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblLeft
			// 
			this.lblLeft.Location = new System.Drawing.Point(16,16);
			this.lblLeft.Name = "lblLeft";
			this.lblLeft.Size = new System.Drawing.Size(472,16);
			this.lblLeft.TabIndex = 0;
			this.lblLeft.Text = "Left file:";
			// 
			// lbLeft
			// 
			this.lbLeft.HorizontalScrollbar = true;
			this.lbLeft.Location = new System.Drawing.Point(16,32);
			this.lbLeft.Name = "lbLeft";
			this.lbLeft.Size = new System.Drawing.Size(472,95);
			this.lbLeft.TabIndex = 1;
			// 
			// lblRight
			// 
			this.lblRight.Location = new System.Drawing.Point(16,136);
			this.lblRight.Name = "lblRight";
			this.lblRight.Size = new System.Drawing.Size(472,16);
			this.lblRight.TabIndex = 2;
			this.lblRight.Text = "Right file:";
			// 
			// lbRight
			// 
			this.lbRight.HorizontalScrollbar = true;
			this.lbRight.Location = new System.Drawing.Point(16,152);
			this.lbRight.Name = "lbRight";
			this.lbRight.Size = new System.Drawing.Size(472,95);
			this.lbRight.TabIndex = 3;
			// 
			// btnOk
			// 
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Location = new System.Drawing.Point(332,260);
			this.btnOk.Name = "btnOk";
			this.btnOk.TabIndex = 4;
			this.btnOk.Text = "OK";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(413,260);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "Cancel";
			// 
			// CompareDialog
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5,13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(504,295);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.lbRight);
			this.Controls.Add(this.lblRight);
			this.Controls.Add(this.lbLeft);
			this.Controls.Add(this.lblLeft);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CompareDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Compare duplicate files";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
