/*
 * Edits a Preferences object through a modal form. The constructor copies the hash choice,
 * subdirectory flag and differencing tool into the controls. The combo box handler lets the user
 * pick a tool or browse for one, and the OK click writes the controls back and calls SaveSettings.
 * Nothing is written to the preferences unless OK is clicked.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

namespace torvavan {
	public class OptionsDialog : System.Windows.Forms.Form {
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.RadioButton rbShaOne;
		private System.Windows.Forms.RadioButton rbMdFive;
		private System.Windows.Forms.Label lblDiffTool;
		private System.Windows.Forms.CheckBox chkScanSubs;
		private System.Windows.Forms.ComboBox cbDiffTool;
		private Preferences _prefs = null;
		/// <summary>
		/// Last accepted tool path, put back into the combo box when a file browse is cancelled.
		/// </summary>
		private string _differencingTool = string.Empty;
		private System.Windows.Forms.GroupBox groupDuplicates;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
        /// <summary>
        /// Default constructor.  Never called, but required for application to run properly
        /// </summary>
		public OptionsDialog() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Always throws after building the controls, so only the Preferences constructor
			// yields a usable dialog.
			throw new Exception ("Don't use this constructor...");
		}

		public OptionsDialog(Preferences prefs) {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			if (prefs == null)
			{
				throw new ArgumentNullException("prefs", "Cannot pass a null preferences object");
			}
			_prefs = prefs;
			rbShaOne.Checked = prefs.UseSha;
			rbMdFive.Checked = !prefs.UseSha;
			chkScanSubs.Checked = prefs.ScanSubdirectories;
			_differencingTool = prefs.DifferencingTool;
			// The compare ignores case. Any other tool, such as a custom path, is inserted at
			// index 1 so it appears in the list; this relies on the designer having added items
			// first.
			if (_differencingTool.ToLower() != "windiff.exe")
			{
				cbDiffTool.Items.Insert(1, _differencingTool);
			}
			cbDiffTool.Text = _differencingTool;
			// Subscribed only after Text is set, so the initial selection does not run the browse
			// logic.
			cbDiffTool.SelectedIndexChanged += new EventHandler(cbDiffTool_SelectedIndexChanged);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing )
			{
				if (components != null) 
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
			ResourceManager resources = new ResourceManager(typeof (OptionsDialog));
			this.btnOk = new System.Windows.Forms.Button();
			this.rbShaOne = new System.Windows.Forms.RadioButton();
			this.rbMdFive = new System.Windows.Forms.RadioButton();
			this.groupDuplicates = new System.Windows.Forms.GroupBox();
			this.cbDiffTool = new System.Windows.Forms.ComboBox();
			this.lblDiffTool = new System.Windows.Forms.Label();
			this.chkScanSubs = new System.Windows.Forms.CheckBox();
			this.groupDuplicates.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOk
			// 
			this.btnOk.AccessibleDescription = ((string)(resources.GetObject("btnOk.AccessibleDescription")));
			this.btnOk.AccessibleName = ((string)(resources.GetObject("btnOk.AccessibleName")));
			this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnOk.Anchor")));
			this.btnOk.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnOk.BackgroundImage")));
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnOk.Dock")));
			this.btnOk.Enabled = ((bool)(resources.GetObject("btnOk.Enabled")));
			this.btnOk.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnOk.FlatStyle")));
			this.btnOk.Font = ((System.Drawing.Font)(resources.GetObject("btnOk.Font")));
			this.btnOk.Image = ((System.Drawing.Image)(resources.GetObject("btnOk.Image")));
			this.btnOk.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnOk.ImageAlign")));
			this.btnOk.ImageIndex = ((int)(resources.GetObject("btnOk.ImageIndex")));
			this.btnOk.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnOk.ImeMode")));
			this.btnOk.Location = ((System.Drawing.Point)(resources.GetObject("btnOk.Location")));
			this.btnOk.Name = "btnOk";
			this.btnOk.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnOk.RightToLeft")));
			this.btnOk.Size = ((System.Drawing.Size)(resources.GetObject("btnOk.Size")));
			this.btnOk.TabIndex = ((int)(resources.GetObject("btnOk.TabIndex")));
			this.btnOk.Text = resources.GetString("btnOk.Text");
			this.btnOk.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnOk.TextAlign")));
			this.btnOk.Visible = ((bool)(resources.GetObject("btnOk.Visible")));
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// rbShaOne
			// 
			this.rbShaOne.AccessibleDescription = ((string)(resources.GetObject("rbShaOne.AccessibleDescription")));
			this.rbShaOne.AccessibleName = ((string)(resources.GetObject("rbShaOne.AccessibleName")));
			this.rbShaOne.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rbShaOne.Anchor")));
			this.rbShaOne.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rbShaOne.Appearance")));
			this.rbShaOne.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbShaOne.BackgroundImage")));
			this.rbShaOne.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbShaOne.CheckAlign")));
			this.rbShaOne.Checked = true;
			this.rbShaOne.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rbShaOne.Dock")));
			this.rbShaOne.Enabled = ((bool)(resources.GetObject("rbShaOne.Enabled")));
			this.rbShaOne.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rbShaOne.FlatStyle")));
			this.rbShaOne.Font = ((System.Drawing.Font)(resources.GetObject("rbShaOne.Font")));
			this.rbShaOne.Image = ((System.Drawing.Image)(resources.GetObject("rbShaOne.Image")));
			this.rbShaOne.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbShaOne.ImageAlign")));
			this.rbShaOne.ImageIndex = ((int)(resources.GetObject("rbShaOne.ImageIndex")));
			this.rbShaOne.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rbShaOne.ImeMode")));
			this.rbShaOne.Location = ((System.Drawing.Point)(resources.GetObject("rbShaOne.Location")));
			this.rbShaOne.Name = "rbShaOne";
			this.rbShaOne.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rbShaOne.RightToLeft")));
			this.rbShaOne.Size = ((System.Drawing.Size)(resources.GetObject("rbShaOne.Size")));
			this.rbShaOne.TabIndex = ((int)(resources.GetObject("rbShaOne.TabIndex")));
			this.rbShaOne.TabStop = true;
			this.rbShaOne.Text = resources.GetString("rbShaOne.Text");
			this.rbShaOne.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbShaOne.TextAlign")));
			this.rbShaOne.Visible = ((bool)(resources.GetObject("rbShaOne.Visible")));
			// 
			// rbMdFive
			// 
			this.rbMdFive.AccessibleDescription = ((string)(resources.GetObject("rbMdFive.AccessibleDescription")));
			this.rbMdFive.AccessibleName = ((string)(resources.GetObject("rbMdFive.AccessibleName")));
			this.rbMdFive.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rbMdFive.Anchor")));
			this.rbMdFive.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rbMdFive.Appearance")));
			this.rbMdFive.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbMdFive.BackgroundImage")));
			this.rbMdFive.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbMdFive.CheckAlign")));
			this.rbMdFive.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rbMdFive.Dock")));
			this.rbMdFive.Enabled = ((bool)(resources.GetObject("rbMdFive.Enabled")));
			this.rbMdFive.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rbMdFive.FlatStyle")));
			this.rbMdFive.Font = ((System.Drawing.Font)(resources.GetObject("rbMdFive.Font")));
			this.rbMdFive.Image = ((System.Drawing.Image)(resources.GetObject("rbMdFive.Image")));
			this.rbMdFive.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbMdFive.ImageAlign")));
			this.rbMdFive.ImageIndex = ((int)(resources.GetObject("rbMdFive.ImageIndex")));
			this.rbMdFive.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rbMdFive.ImeMode")));
			this.rbMdFive.Location = ((System.Drawing.Point)(resources.GetObject("rbMdFive.Location")));
			this.rbMdFive.Name = "rbMdFive";
			this.rbMdFive.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rbMdFive.RightToLeft")));
			this.rbMdFive.Size = ((System.Drawing.Size)(resources.GetObject("rbMdFive.Size")));
			this.rbMdFive.TabIndex = ((int)(resources.GetObject("rbMdFive.TabIndex")));
			this.rbMdFive.Text = resources.GetString("rbMdFive.Text");
			this.rbMdFive.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbMdFive.TextAlign")));
			this.rbMdFive.Visible = ((bool)(resources.GetObject("rbMdFive.Visible")));
			// 
			// groupDuplicates
			// 
			this.groupDuplicates.AccessibleDescription = ((string)(resources.GetObject("groupDuplicates.AccessibleDescription")));
			this.groupDuplicates.AccessibleName = ((string)(resources.GetObject("groupDuplicates.AccessibleName")));
			this.groupDuplicates.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupDuplicates.Anchor")));
			this.groupDuplicates.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupDuplicates.BackgroundImage")));
			this.groupDuplicates.Controls.Add(this.rbShaOne);
			this.groupDuplicates.Controls.Add(this.rbMdFive);
			this.groupDuplicates.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupDuplicates.Dock")));
			this.groupDuplicates.Enabled = ((bool)(resources.GetObject("groupDuplicates.Enabled")));
			this.groupDuplicates.Font = ((System.Drawing.Font)(resources.GetObject("groupDuplicates.Font")));
			this.groupDuplicates.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupDuplicates.ImeMode")));
			this.groupDuplicates.Location = ((System.Drawing.Point)(resources.GetObject("groupDuplicates.Location")));
			this.groupDuplicates.Name = "groupDuplicates";
			this.groupDuplicates.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupDuplicates.RightToLeft")));
			this.groupDuplicates.Size = ((System.Drawing.Size)(resources.GetObject("groupDuplicates.Size")));
			this.groupDuplicates.TabIndex = ((int)(resources.GetObject("groupDuplicates.TabIndex")));
			this.groupDuplicates.TabStop = false;
			this.groupDuplicates.Text = resources.GetString("groupDuplicates.Text");
			this.groupDuplicates.Visible = ((bool)(resources.GetObject("groupDuplicates.Visible")));
			// 
			// cbDiffTool
			// 
			this.cbDiffTool.AccessibleDescription = ((string)(resources.GetObject("cbDiffTool.AccessibleDescription")));
			this.cbDiffTool.AccessibleName = ((string)(resources.GetObject("cbDiffTool.AccessibleName")));
			this.cbDiffTool.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbDiffTool.Anchor")));
			this.cbDiffTool.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbDiffTool.BackgroundImage")));
			this.cbDiffTool.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbDiffTool.Dock")));
			this.cbDiffTool.Enabled = ((bool)(resources.GetObject("cbDiffTool.Enabled")));
			this.cbDiffTool.Font = ((System.Drawing.Font)(resources.GetObject("cbDiffTool.Font")));
			this.cbDiffTool.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbDiffTool.ImeMode")));
			this.cbDiffTool.IntegralHeight = ((bool)(resources.GetObject("cbDiffTool.IntegralHeight")));
			this.cbDiffTool.ItemHeight = ((int)(resources.GetObject("cbDiffTool.ItemHeight")));
			this.cbDiffTool.Items.AddRange(new object[] {
															resources.GetString("cbDiffTool.Items"),
															resources.GetString("cbDiffTool.Items1")});
			this.cbDiffTool.Location = ((System.Drawing.Point)(resources.GetObject("cbDiffTool.Location")));
			this.cbDiffTool.MaxDropDownItems = ((int)(resources.GetObject("cbDiffTool.MaxDropDownItems")));
			this.cbDiffTool.MaxLength = ((int)(resources.GetObject("cbDiffTool.MaxLength")));
			this.cbDiffTool.Name = "cbDiffTool";
			this.cbDiffTool.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbDiffTool.RightToLeft")));
			this.cbDiffTool.Size = ((System.Drawing.Size)(resources.GetObject("cbDiffTool.Size")));
			this.cbDiffTool.TabIndex = ((int)(resources.GetObject("cbDiffTool.TabIndex")));
			this.cbDiffTool.Text = resources.GetString("cbDiffTool.Text");
			this.cbDiffTool.Visible = ((bool)(resources.GetObject("cbDiffTool.Visible")));
			// 
			// lblDiffTool
			// 
			this.lblDiffTool.AccessibleDescription = ((string)(resources.GetObject("lblDiffTool.AccessibleDescription")));
			this.lblDiffTool.AccessibleName = ((string)(resources.GetObject("lblDiffTool.AccessibleName")));
			this.lblDiffTool.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblDiffTool.Anchor")));
			this.lblDiffTool.AutoSize = ((bool)(resources.GetObject("lblDiffTool.AutoSize")));
			this.lblDiffTool.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblDiffTool.Dock")));
			this.lblDiffTool.Enabled = ((bool)(resources.GetObject("lblDiffTool.Enabled")));
			this.lblDiffTool.Font = ((System.Drawing.Font)(resources.GetObject("lblDiffTool.Font")));
			this.lblDiffTool.Image = ((System.Drawing.Image)(resources.GetObject("lblDiffTool.Image")));
			this.lblDiffTool.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDiffTool.ImageAlign")));
			this.lblDiffTool.ImageIndex = ((int)(resources.GetObject("lblDiffTool.ImageIndex")));
			this.lblDiffTool.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblDiffTool.ImeMode")));
			this.lblDiffTool.Location = ((System.Drawing.Point)(resources.GetObject("lblDiffTool.Location")));
			this.lblDiffTool.Name = "lblDiffTool";
			this.lblDiffTool.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblDiffTool.RightToLeft")));
			this.lblDiffTool.Size = ((System.Drawing.Size)(resources.GetObject("lblDiffTool.Size")));
			this.lblDiffTool.TabIndex = ((int)(resources.GetObject("lblDiffTool.TabIndex")));
			this.lblDiffTool.Text = resources.GetString("lblDiffTool.Text");
			this.lblDiffTool.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDiffTool.TextAlign")));
			this.lblDiffTool.Visible = ((bool)(resources.GetObject("lblDiffTool.Visible")));
			// 
			// chkScanSubs
			// 
			this.chkScanSubs.AccessibleDescription = ((string)(resources.GetObject("chkScanSubs.AccessibleDescription")));
			this.chkScanSubs.AccessibleName = ((string)(resources.GetObject("chkScanSubs.AccessibleName")));
			this.chkScanSubs.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkScanSubs.Anchor")));
			this.chkScanSubs.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkScanSubs.Appearance")));
			this.chkScanSubs.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkScanSubs.BackgroundImage")));
			this.chkScanSubs.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkScanSubs.CheckAlign")));
			this.chkScanSubs.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkScanSubs.Dock")));
			this.chkScanSubs.Enabled = ((bool)(resources.GetObject("chkScanSubs.Enabled")));
			this.chkScanSubs.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkScanSubs.FlatStyle")));
			this.chkScanSubs.Font = ((System.Drawing.Font)(resources.GetObject("chkScanSubs.Font")));
			this.chkScanSubs.Image = ((System.Drawing.Image)(resources.GetObject("chkScanSubs.Image")));
			this.chkScanSubs.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkScanSubs.ImageAlign")));
			this.chkScanSubs.ImageIndex = ((int)(resources.GetObject("chkScanSubs.ImageIndex")));
			this.chkScanSubs.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkScanSubs.ImeMode")));
			this.chkScanSubs.Location = ((System.Drawing.Point)(resources.GetObject("chkScanSubs.Location")));
			this.chkScanSubs.Name = "chkScanSubs";
			this.chkScanSubs.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkScanSubs.RightToLeft")));
			this.chkScanSubs.Size = ((System.Drawing.Size)(resources.GetObject("chkScanSubs.Size")));
			this.chkScanSubs.TabIndex = ((int)(resources.GetObject("chkScanSubs.TabIndex")));
			this.chkScanSubs.Text = resources.GetString("chkScanSubs.Text");
			this.chkScanSubs.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkScanSubs.TextAlign")));
			this.chkScanSubs.Visible = ((bool)(resources.GetObject("chkScanSubs.Visible")));
			// 
			// OptionsDialog
			// 
			this.AcceptButton = this.btnOk;
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.chkScanSubs);
			this.Controls.Add(this.lblDiffTool);
			this.Controls.Add(this.cbDiffTool);
			this.Controls.Add(this.groupDuplicates);
			this.Controls.Add(this.btnOk);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "OptionsDialog";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.groupDuplicates.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		private void cbDiffTool_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (cbDiffTool.Text == "Browse...")
			{
				OpenFileDialog ofd = new OpenFileDialog();
				ofd.Title = "Select a file differencing tool";
				ofd.Filter = "Program files (*.exe)|*.exe|All files (*.*)|*.*";
				if (ofd.ShowDialog(this) == DialogResult.OK)
				{
					// Inserted just before the last item, so the list keeps its final entry at the
					// end.
					cbDiffTool.Items.Insert(cbDiffTool.Items.Count - 1, ofd.FileName);
					cbDiffTool.Text = ofd.FileName;
				}
				else
				{
					cbDiffTool.Text = _differencingTool;
				}
				ofd.Dispose();
			}
			else
			{
				_differencingTool = cbDiffTool.Text;
			}
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			_prefs.UseSha = rbShaOne.Checked;
			_prefs.ScanSubdirectories = chkScanSubs.Checked;
			// Saves the combo box text rather than _differencingTool.
			_prefs.DifferencingTool = cbDiffTool.Text;
			_prefs.SaveSettings();
		}
	}
}
