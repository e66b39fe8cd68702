/*
 * Shows a window for finding duplicate files: the user picks a folder from the folder dialog, by
 * dropping it on the window or as the single command-line argument, and the folder goes to a
 * DuplicateFileScanner that runs on a thread-pool thread while a modal work dialog blocks the
 * window. When that dialog closes, the scanner's groups become a tree with one node per hash group
 * and one child per file. The selected tree node drives the details list and which commands are
 * enabled. Toolbar, menu, context menu and Delete key all funnel into the same open, open-folder,
 * compare, delete and rename methods. A license read from the registry at start-up, or later from
 * the clipboard or a dropped file, gates deletion.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Security;
using System.Security.Principal;
using System.Timers;
using Microsoft.Win32;
using System.Threading;
using System.Data;
using System.Diagnostics;

namespace torvavan
{
	public class DupeDetective : System.Windows.Forms.Form
	{
		/// <summary>
		/// Subkey of HKEY_CURRENT_USER whose "License" value the constructor reads at start-up.
		/// </summary>
		public static readonly string REGISTRYKEY = "Software\\torvavan LLC\\DupeDetective";

        private System.Windows.Forms.ColumnHeader chValue;
		private System.Windows.Forms.MenuItem menuFile;
		private System.Windows.Forms.MenuItem menuTools;
		private System.Windows.Forms.MenuItem menuOptions;

		private System.Windows.Forms.TreeView tvDuplicates;
		private System.Windows.Forms.ColumnHeader chProperty;
		private System.Windows.Forms.ListView lvDetails;
		private System.Windows.Forms.Panel mainPanel;
		private System.Windows.Forms.Splitter mainSplitter;
		private System.Windows.Forms.MenuItem menuExit;
		private System.Windows.Forms.MenuItem menuAbout;
		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.TextBox tbScanDirectory;
		private System.Windows.Forms.MenuItem menuScan;
		private System.Windows.Forms.ContextMenu contextFileMenu;
		private System.Windows.Forms.MenuItem menuSepFile;
		private System.Windows.Forms.MenuItem menuHelp;
		private System.Windows.Forms.MenuItem menuRegister;
		private System.Windows.Forms.MenuItem menuUpdate;
		private System.Windows.Forms.MenuItem menuSepOpts;
		private System.Windows.Forms.MenuItem menuTorvavan;
		private System.Windows.Forms.ToolBarButton tbSep1;
		private System.Windows.Forms.ToolBarButton tbOpen;
		private System.Windows.Forms.ToolBarButton tbOpenFolder;
		private System.Windows.Forms.ToolBarButton tbCompare;
		private System.Windows.Forms.ToolBar mainToolbar;
		private System.Windows.Forms.ToolBarButton tbScan;
		private System.Windows.Forms.ToolBarButton tbDelete;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.MenuItem contextMenuOpenFile;
		private System.Windows.Forms.MenuItem contextMenuOpenFolder;
		private System.Windows.Forms.MenuItem contextMenuCompare;
		private System.Windows.Forms.MenuItem contextMenuDelete;
		private System.Windows.Forms.MenuItem contextMenuRename;
		private System.Windows.Forms.MenuItem menuSepResults;
		private System.Windows.Forms.MenuItem menuOpenFile;
		private System.Windows.Forms.MenuItem menuOpenFolder;
		private System.Windows.Forms.MenuItem menuCompare;
		private System.Windows.Forms.MenuItem menuDelete;
		private System.Windows.Forms.MenuItem menuResults;
		private System.Windows.Forms.MenuItem menuDDHelp;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// The "%dupes" token is replaced by the group's file count in UpdateTreeView, so a group
		/// of 3 files is labelled "3 duplicated files:".
		/// </summary>
		private string m_strDuplicateText = "%dupes duplicated files:";

		/// <summary>
		/// Passed to the scanner and to the options dialog, so both work from the preferences held
		/// here.
		/// </summary>
		private Preferences			_prefs			= new Preferences();
		private DuplicateFileScanner		_fileScanner		= null;
		/// <summary>
		/// Set by StartDuplicateScan and handed to the scanner as the work item's state; its
		/// OnClose event triggers the tree rebuild.
		/// </summary>
		private BusyDialog			_working		= null;
		private string _DirectoryFromCommandLine = String.Empty;
		/// <summary>
		/// True once the command-line folder has been scanned, or from the start when there is
		/// none, so OnActivated scans at most once.
		/// </summary>
		private bool _CommandLineExecuted = false;

		/// <summary>
		/// strDir is the command-line folder or an empty string; an empty string means no automatic
		/// scan.
		/// </summary>
		public DupeDetective(string strDir)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.tbScanDirectory.Text = "Click Scan... to begin looking for duplicate files";
			this._fileScanner = new DuplicateFileScanner(this._prefs);

			string	strLicense		= String.Empty;
			// A missing key leaves strLicense empty, and that empty string is still passed to
			// Create.
			RegistryKey key				= Registry.CurrentUser.OpenSubKey(REGISTRYKEY, true);

			if (key != null)
			{
				strLicense			= key.GetValue("License",String.Empty).ToString();
			}

			DupeDetectiveLicense.Create(strLicense);

			// Must come after the scanner is created, because EnableButtons reads
			// _fileScanner.HasResults.
			EnableButtons(false);

			this.CenterToScreen();
			this._DirectoryFromCommandLine = strDir;
			this._CommandLineExecuted = strDir.Length == 0;
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components owns imageList1, the one component created with the container in
			// InitializeComponent.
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
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DupeDetective));
            this.tvDuplicates = new System.Windows.Forms.TreeView();
            this.contextFileMenu = new System.Windows.Forms.ContextMenu();
            this.contextMenuOpenFile = new System.Windows.Forms.MenuItem();
            this.contextMenuOpenFolder = new System.Windows.Forms.MenuItem();
            this.contextMenuCompare = new System.Windows.Forms.MenuItem();
            this.contextMenuDelete = new System.Windows.Forms.MenuItem();
            this.contextMenuRename = new System.Windows.Forms.MenuItem();
            this.lvDetails = new System.Windows.Forms.ListView();
            this.chProperty = new System.Windows.Forms.ColumnHeader();
            this.chValue = new System.Windows.Forms.ColumnHeader();
            this.mainMenu = new System.Windows.Forms.MainMenu();
            this.menuFile = new System.Windows.Forms.MenuItem();
            this.menuScan = new System.Windows.Forms.MenuItem();
            this.menuResults = new System.Windows.Forms.MenuItem();
            this.menuSepResults = new System.Windows.Forms.MenuItem();
            this.menuOpenFile = new System.Windows.Forms.MenuItem();
            this.menuOpenFolder = new System.Windows.Forms.MenuItem();
            this.menuCompare = new System.Windows.Forms.MenuItem();
            this.menuDelete = new System.Windows.Forms.MenuItem();
            this.menuSepFile = new System.Windows.Forms.MenuItem();
            this.menuExit = new System.Windows.Forms.MenuItem();
            this.menuTools = new System.Windows.Forms.MenuItem();
            this.menuOptions = new System.Windows.Forms.MenuItem();
            this.menuSepOpts = new System.Windows.Forms.MenuItem();
            this.menuUpdate = new System.Windows.Forms.MenuItem();
            this.menuRegister = new System.Windows.Forms.MenuItem();
            this.menuHelp = new System.Windows.Forms.MenuItem();
            this.menuAbout = new System.Windows.Forms.MenuItem();
            this.menuDDHelp = new System.Windows.Forms.MenuItem();
            this.menuTorvavan = new System.Windows.Forms.MenuItem();
            this.mainPanel = new System.Windows.Forms.Panel();
            this.mainSplitter = new System.Windows.Forms.Splitter();
            this.tbScanDirectory = new System.Windows.Forms.TextBox();
            this.mainToolbar = new System.Windows.Forms.ToolBar();
            this.tbScan = new System.Windows.Forms.ToolBarButton();
            this.tbSep1 = new System.Windows.Forms.ToolBarButton();
            this.tbOpen = new System.Windows.Forms.ToolBarButton();
            this.tbOpenFolder = new System.Windows.Forms.ToolBarButton();
            this.tbCompare = new System.Windows.Forms.ToolBarButton();
            this.tbDelete = new System.Windows.Forms.ToolBarButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.mainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tvDuplicates
            // 
            this.tvDuplicates.AccessibleDescription = ((string)(resources.GetObject("tvDuplicates.AccessibleDescription")));
            this.tvDuplicates.AccessibleName = ((string)(resources.GetObject("tvDuplicates.AccessibleName")));
            this.tvDuplicates.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tvDuplicates.Anchor")));
            this.tvDuplicates.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tvDuplicates.BackgroundImage")));
            this.tvDuplicates.ContextMenu = this.contextFileMenu;
            this.tvDuplicates.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tvDuplicates.Dock")));
            this.tvDuplicates.Enabled = ((bool)(resources.GetObject("tvDuplicates.Enabled")));
            this.tvDuplicates.Font = ((System.Drawing.Font)(resources.GetObject("tvDuplicates.Font")));
            this.tvDuplicates.HideSelection = false;
            this.tvDuplicates.ImageIndex = ((int)(resources.GetObject("tvDuplicates.ImageIndex")));
            this.tvDuplicates.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tvDuplicates.ImeMode")));
            this.tvDuplicates.Indent = ((int)(resources.GetObject("tvDuplicates.Indent")));
            this.tvDuplicates.ItemHeight = ((int)(resources.GetObject("tvDuplicates.ItemHeight")));
            this.tvDuplicates.LabelEdit = true;
            this.tvDuplicates.Location = ((System.Drawing.Point)(resources.GetObject("tvDuplicates.Location")));
            this.tvDuplicates.Name = "tvDuplicates";
            this.tvDuplicates.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tvDuplicates.RightToLeft")));
            this.tvDuplicates.SelectedImageIndex = ((int)(resources.GetObject("tvDuplicates.SelectedImageIndex")));
            this.tvDuplicates.Size = ((System.Drawing.Size)(resources.GetObject("tvDuplicates.Size")));
            this.tvDuplicates.TabIndex = ((int)(resources.GetObject("tvDuplicates.TabIndex")));
            this.tvDuplicates.Text = resources.GetString("tvDuplicates.Text");
            this.tvDuplicates.Visible = ((bool)(resources.GetObject("tvDuplicates.Visible")));
            this.tvDuplicates.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tvDuplicates_KeyDown);
            this.tvDuplicates.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvDuplicates_AfterSelect);
            this.tvDuplicates.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tvDuplicates_AfterLabelEdit);
            this.tvDuplicates.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tvDuplicates_BeforeLabelEdit);
            // 
            // contextFileMenu
            // 
            this.contextFileMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                            this.contextMenuOpenFile,
                                                                                            this.contextMenuOpenFolder,
                                                                                            this.contextMenuCompare,
                                                                                            this.contextMenuDelete,
                                                                                            this.contextMenuRename});
            this.contextFileMenu.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("contextFileMenu.RightToLeft")));
            // 
            // contextMenuOpenFile
            // 
            this.contextMenuOpenFile.Enabled = ((bool)(resources.GetObject("contextMenuOpenFile.Enabled")));
            this.contextMenuOpenFile.Index = 0;
            this.contextMenuOpenFile.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("contextMenuOpenFile.Shortcut")));
            this.contextMenuOpenFile.ShowShortcut = ((bool)(resources.GetObject("contextMenuOpenFile.ShowShortcut")));
            this.contextMenuOpenFile.Text = resources.GetString("contextMenuOpenFile.Text");
            this.contextMenuOpenFile.Visible = ((bool)(resources.GetObject("contextMenuOpenFile.Visible")));
            this.contextMenuOpenFile.Click += new System.EventHandler(this.OpenFileClicked);
            // 
            // contextMenuOpenFolder
            // 
            this.contextMenuOpenFolder.Enabled = ((bool)(resources.GetObject("contextMenuOpenFolder.Enabled")));
            this.contextMenuOpenFolder.Index = 1;
            this.contextMenuOpenFolder.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("contextMenuOpenFolder.Shortcut")));
            this.contextMenuOpenFolder.ShowShortcut = ((bool)(resources.GetObject("contextMenuOpenFolder.ShowShortcut")));
            this.contextMenuOpenFolder.Text = resources.GetString("contextMenuOpenFolder.Text");
            this.contextMenuOpenFolder.Visible = ((bool)(resources.GetObject("contextMenuOpenFolder.Visible")));
            this.contextMenuOpenFolder.Click += new System.EventHandler(this.OpenFolderClicked);
            // 
            // contextMenuCompare
            // 
            this.contextMenuCompare.Enabled = ((bool)(resources.GetObject("contextMenuCompare.Enabled")));
            this.contextMenuCompare.Index = 2;
            this.contextMenuCompare.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("contextMenuCompare.Shortcut")));
            this.contextMenuCompare.ShowShortcut = ((bool)(resources.GetObject("contextMenuCompare.ShowShortcut")));
            this.contextMenuCompare.Text = resources.GetString("contextMenuCompare.Text");
            this.contextMenuCompare.Visible = ((bool)(resources.GetObject("contextMenuCompare.Visible")));
            this.contextMenuCompare.Click += new System.EventHandler(this.CompareClicked);
            // 
            // contextMenuDelete
            // 
            this.contextMenuDelete.Enabled = ((bool)(resources.GetObject("contextMenuDelete.Enabled")));
            this.contextMenuDelete.Index = 3;
            this.contextMenuDelete.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("contextMenuDelete.Shortcut")));
            this.contextMenuDelete.ShowShortcut = ((bool)(resources.GetObject("contextMenuDelete.ShowShortcut")));
            this.contextMenuDelete.Text = resources.GetString("contextMenuDelete.Text");
            this.contextMenuDelete.Visible = ((bool)(resources.GetObject("contextMenuDelete.Visible")));
            this.contextMenuDelete.Click += new System.EventHandler(this.DeleteClicked);
            // 
            // contextMenuRename
            // 
            this.contextMenuRename.Enabled = ((bool)(resources.GetObject("contextMenuRename.Enabled")));
            this.contextMenuRename.Index = 4;
            this.contextMenuRename.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("contextMenuRename.Shortcut")));
            this.contextMenuRename.ShowShortcut = ((bool)(resources.GetObject("contextMenuRename.ShowShortcut")));
            this.contextMenuRename.Text = resources.GetString("contextMenuRename.Text");
            this.contextMenuRename.Visible = ((bool)(resources.GetObject("contextMenuRename.Visible")));
            this.contextMenuRename.Click += new System.EventHandler(this.RenameClicked);
            // 
            // lvDetails
            // 
            this.lvDetails.AccessibleDescription = ((string)(resources.GetObject("lvDetails.AccessibleDescription")));
            this.lvDetails.AccessibleName = ((string)(resources.GetObject("lvDetails.AccessibleName")));
            this.lvDetails.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("lvDetails.Alignment")));
            this.lvDetails.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lvDetails.Anchor")));
            this.lvDetails.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lvDetails.BackgroundImage")));
            this.lvDetails.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                                        this.chProperty,
                                                                                        this.chValue});
            this.lvDetails.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lvDetails.Dock")));
            this.lvDetails.Enabled = ((bool)(resources.GetObject("lvDetails.Enabled")));
            this.lvDetails.Font = ((System.Drawing.Font)(resources.GetObject("lvDetails.Font")));
            this.lvDetails.FullRowSelect = true;
            this.lvDetails.GridLines = true;
            this.lvDetails.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvDetails.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lvDetails.ImeMode")));
            this.lvDetails.LabelWrap = ((bool)(resources.GetObject("lvDetails.LabelWrap")));
            this.lvDetails.Location = ((System.Drawing.Point)(resources.GetObject("lvDetails.Location")));
            this.lvDetails.Name = "lvDetails";
            this.lvDetails.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lvDetails.RightToLeft")));
            this.lvDetails.Size = ((System.Drawing.Size)(resources.GetObject("lvDetails.Size")));
            this.lvDetails.TabIndex = ((int)(resources.GetObject("lvDetails.TabIndex")));
            this.lvDetails.Text = resources.GetString("lvDetails.Text");
            this.lvDetails.View = System.Windows.Forms.View.Details;
            this.lvDetails.Visible = ((bool)(resources.GetObject("lvDetails.Visible")));
            // 
            // chProperty
            // 
            this.chProperty.Text = resources.GetString("chProperty.Text");
            this.chProperty.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("chProperty.TextAlign")));
            this.chProperty.Width = ((int)(resources.GetObject("chProperty.Width")));
            // 
            // chValue
            // 
            this.chValue.Text = resources.GetString("chValue.Text");
            this.chValue.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("chValue.TextAlign")));
            this.chValue.Width = ((int)(resources.GetObject("chValue.Width")));
            // 
            // mainMenu
            // 
            this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                     this.menuFile,
                                                                                     this.menuTools,
                                                                                     this.menuHelp});
            this.mainMenu.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mainMenu.RightToLeft")));
            // 
            // menuFile
            // 
            this.menuFile.Enabled = ((bool)(resources.GetObject("menuFile.Enabled")));
            this.menuFile.Index = 0;
            this.menuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                      this.menuScan,
                                                                                      this.menuResults,
                                                                                      this.menuSepResults,
                                                                                      this.menuOpenFile,
                                                                                      this.menuOpenFolder,
                                                                                      this.menuCompare,
                                                                                      this.menuDelete,
                                                                                      this.menuSepFile,
                                                                                      this.menuExit});
            this.menuFile.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuFile.Shortcut")));
            this.menuFile.ShowShortcut = ((bool)(resources.GetObject("menuFile.ShowShortcut")));
            this.menuFile.Text = resources.GetString("menuFile.Text");
            this.menuFile.Visible = ((bool)(resources.GetObject("menuFile.Visible")));
            // 
            // menuScan
            // 
            this.menuScan.Enabled = ((bool)(resources.GetObject("menuScan.Enabled")));
            this.menuScan.Index = 0;
            this.menuScan.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuScan.Shortcut")));
            this.menuScan.ShowShortcut = ((bool)(resources.GetObject("menuScan.ShowShortcut")));
            this.menuScan.Text = resources.GetString("menuScan.Text");
            this.menuScan.Visible = ((bool)(resources.GetObject("menuScan.Visible")));
            this.menuScan.Click += new System.EventHandler(this.menuScan_Click);
            // 
            // menuResults
            // 
            this.menuResults.Enabled = ((bool)(resources.GetObject("menuResults.Enabled")));
            this.menuResults.Index = 1;
            this.menuResults.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuResults.Shortcut")));
            this.menuResults.ShowShortcut = ((bool)(resources.GetObject("menuResults.ShowShortcut")));
            this.menuResults.Text = resources.GetString("menuResults.Text");
            this.menuResults.Visible = ((bool)(resources.GetObject("menuResults.Visible")));
            this.menuResults.Click += new System.EventHandler(this.menuResults_Click);
            // 
            // menuSepResults
            // 
            this.menuSepResults.Enabled = ((bool)(resources.GetObject("menuSepResults.Enabled")));
            this.menuSepResults.Index = 2;
            this.menuSepResults.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuSepResults.Shortcut")));
            this.menuSepResults.ShowShortcut = ((bool)(resources.GetObject("menuSepResults.ShowShortcut")));
            this.menuSepResults.Text = resources.GetString("menuSepResults.Text");
            this.menuSepResults.Visible = ((bool)(resources.GetObject("menuSepResults.Visible")));
            // 
            // menuOpenFile
            // 
            this.menuOpenFile.Enabled = ((bool)(resources.GetObject("menuOpenFile.Enabled")));
            this.menuOpenFile.Index = 3;
            this.menuOpenFile.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuOpenFile.Shortcut")));
            this.menuOpenFile.ShowShortcut = ((bool)(resources.GetObject("menuOpenFile.ShowShortcut")));
            this.menuOpenFile.Text = resources.GetString("menuOpenFile.Text");
            this.menuOpenFile.Visible = ((bool)(resources.GetObject("menuOpenFile.Visible")));
            this.menuOpenFile.Click += new System.EventHandler(this.OpenFileClicked);
            // 
            // menuOpenFolder
            // 
            this.menuOpenFolder.Enabled = ((bool)(resources.GetObject("menuOpenFolder.Enabled")));
            this.menuOpenFolder.Index = 4;
            this.menuOpenFolder.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuOpenFolder.Shortcut")));
            this.menuOpenFolder.ShowShortcut = ((bool)(resources.GetObject("menuOpenFolder.ShowShortcut")));
            this.menuOpenFolder.Text = resources.GetString("menuOpenFolder.Text");
            this.menuOpenFolder.Visible = ((bool)(resources.GetObject("menuOpenFolder.Visible")));
            this.menuOpenFolder.Click += new System.EventHandler(this.OpenFolderClicked);
            // 
            // menuCompare
            // 
            this.menuCompare.Enabled = ((bool)(resources.GetObject("menuCompare.Enabled")));
            this.menuCompare.Index = 5;
            this.menuCompare.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuCompare.Shortcut")));
            this.menuCompare.ShowShortcut = ((bool)(resources.GetObject("menuCompare.ShowShortcut")));
            this.menuCompare.Text = resources.GetString("menuCompare.Text");
            this.menuCompare.Visible = ((bool)(resources.GetObject("menuCompare.Visible")));
            this.menuCompare.Click += new System.EventHandler(this.CompareClicked);
            // 
            // menuDelete
            // 
            this.menuDelete.Enabled = ((bool)(resources.GetObject("menuDelete.Enabled")));
            this.menuDelete.Index = 6;
            this.menuDelete.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuDelete.Shortcut")));
            this.menuDelete.ShowShortcut = ((bool)(resources.GetObject("menuDelete.ShowShortcut")));
            this.menuDelete.Text = resources.GetString("menuDelete.Text");
            this.menuDelete.Visible = ((bool)(resources.GetObject("menuDelete.Visible")));
            this.menuDelete.Click += new System.EventHandler(this.DeleteClicked);
            // 
            // menuSepFile
            // 
            this.menuSepFile.Enabled = ((bool)(resources.GetObject("menuSepFile.Enabled")));
            this.menuSepFile.Index = 7;
            this.menuSepFile.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuSepFile.Shortcut")));
            this.menuSepFile.ShowShortcut = ((bool)(resources.GetObject("menuSepFile.ShowShortcut")));
            this.menuSepFile.Text = resources.GetString("menuSepFile.Text");
            this.menuSepFile.Visible = ((bool)(resources.GetObject("menuSepFile.Visible")));
            // 
            // menuExit
            // 
            this.menuExit.Enabled = ((bool)(resources.GetObject("menuExit.Enabled")));
            this.menuExit.Index = 8;
            this.menuExit.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuExit.Shortcut")));
            this.menuExit.ShowShortcut = ((bool)(resources.GetObject("menuExit.ShowShortcut")));
            this.menuExit.Text = resources.GetString("menuExit.Text");
            this.menuExit.Visible = ((bool)(resources.GetObject("menuExit.Visible")));
            this.menuExit.Click += new System.EventHandler(this.menuExit_Click);
            // 
            // menuTools
            // 
            this.menuTools.Enabled = ((bool)(resources.GetObject("menuTools.Enabled")));
            this.menuTools.Index = 1;
            this.menuTools.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                      this.menuOptions,
                                                                                      this.menuSepOpts,
                                                                                      this.menuUpdate,
                                                                                      this.menuRegister});
            this.menuTools.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuTools.Shortcut")));
            this.menuTools.ShowShortcut = ((bool)(resources.GetObject("menuTools.ShowShortcut")));
            this.menuTools.Text = resources.GetString("menuTools.Text");
            this.menuTools.Visible = ((bool)(resources.GetObject("menuTools.Visible")));
            // 
            // menuOptions
            // 
            this.menuOptions.Enabled = ((bool)(resources.GetObject("menuOptions.Enabled")));
            this.menuOptions.Index = 0;
            this.menuOptions.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuOptions.Shortcut")));
            this.menuOptions.ShowShortcut = ((bool)(resources.GetObject("menuOptions.ShowShortcut")));
            this.menuOptions.Text = resources.GetString("menuOptions.Text");
            this.menuOptions.Visible = ((bool)(resources.GetObject("menuOptions.Visible")));
            this.menuOptions.Click += new System.EventHandler(this.menuOptions_Click);
            // 
            // menuSepOpts
            // 
            this.menuSepOpts.Enabled = ((bool)(resources.GetObject("menuSepOpts.Enabled")));
            this.menuSepOpts.Index = 1;
            this.menuSepOpts.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuSepOpts.Shortcut")));
            this.menuSepOpts.ShowShortcut = ((bool)(resources.GetObject("menuSepOpts.ShowShortcut")));
            this.menuSepOpts.Text = resources.GetString("menuSepOpts.Text");
            this.menuSepOpts.Visible = ((bool)(resources.GetObject("menuSepOpts.Visible")));
            // 
            // menuUpdate
            // 
            this.menuUpdate.Enabled = ((bool)(resources.GetObject("menuUpdate.Enabled")));
            this.menuUpdate.Index = 2;
            this.menuUpdate.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuUpdate.Shortcut")));
            this.menuUpdate.ShowShortcut = ((bool)(resources.GetObject("menuUpdate.ShowShortcut")));
            this.menuUpdate.Text = resources.GetString("menuUpdate.Text");
            this.menuUpdate.Visible = ((bool)(resources.GetObject("menuUpdate.Visible")));
            this.menuUpdate.Click += new System.EventHandler(this.menuUpdate_Click);
            // 
            // menuRegister
            // 
            this.menuRegister.Enabled = ((bool)(resources.GetObject("menuRegister.Enabled")));
            this.menuRegister.Index = 3;
            this.menuRegister.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuRegister.Shortcut")));
            this.menuRegister.ShowShortcut = ((bool)(resources.GetObject("menuRegister.ShowShortcut")));
            this.menuRegister.Text = resources.GetString("menuRegister.Text");
            this.menuRegister.Visible = ((bool)(resources.GetObject("menuRegister.Visible")));
            this.menuRegister.Click += new System.EventHandler(this.menuRegister_Click);
            // 
            // menuHelp
            // 
            this.menuHelp.Enabled = ((bool)(resources.GetObject("menuHelp.Enabled")));
            this.menuHelp.Index = 2;
            this.menuHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                     this.menuAbout,
                                                                                     this.menuDDHelp,
                                                                                     this.menuTorvavan});
            this.menuHelp.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuHelp.Shortcut")));
            this.menuHelp.ShowShortcut = ((bool)(resources.GetObject("menuHelp.ShowShortcut")));
            this.menuHelp.Text = resources.GetString("menuHelp.Text");
            this.menuHelp.Visible = ((bool)(resources.GetObject("menuHelp.Visible")));
            // 
            // menuAbout
            // 
            this.menuAbout.Enabled = ((bool)(resources.GetObject("menuAbout.Enabled")));
            this.menuAbout.Index = 0;
            this.menuAbout.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuAbout.Shortcut")));
            this.menuAbout.ShowShortcut = ((bool)(resources.GetObject("menuAbout.ShowShortcut")));
            this.menuAbout.Text = resources.GetString("menuAbout.Text");
            this.menuAbout.Visible = ((bool)(resources.GetObject("menuAbout.Visible")));
            this.menuAbout.Click += new System.EventHandler(this.menuAbout_Click);
            // 
            // menuDDHelp
            // 
            this.menuDDHelp.Enabled = ((bool)(resources.GetObject("menuDDHelp.Enabled")));
            this.menuDDHelp.Index = 1;
            this.menuDDHelp.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuDDHelp.Shortcut")));
            this.menuDDHelp.ShowShortcut = ((bool)(resources.GetObject("menuDDHelp.ShowShortcut")));
            this.menuDDHelp.Text = resources.GetString("menuDDHelp.Text");
            this.menuDDHelp.Visible = ((bool)(resources.GetObject("menuDDHelp.Visible")));
            this.menuDDHelp.Click += new System.EventHandler(this.menuDDHelp_Click);
            // 
            // menuTorvavan
            // 
            this.menuTorvavan.Enabled = ((bool)(resources.GetObject("menuTorvavan.Enabled")));
            this.menuTorvavan.Index = 2;
            this.menuTorvavan.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuTorvavan.Shortcut")));
            this.menuTorvavan.ShowShortcut = ((bool)(resources.GetObject("menuTorvavan.ShowShortcut")));
            this.menuTorvavan.Text = resources.GetString("menuTorvavan.Text");
            this.menuTorvavan.Visible = ((bool)(resources.GetObject("menuTorvavan.Visible")));
            this.menuTorvavan.Click += new System.EventHandler(this.menuTorvavan_Click);
            // 
            // mainPanel
            // 
            this.mainPanel.AccessibleDescription = ((string)(resources.GetObject("mainPanel.AccessibleDescription")));
            this.mainPanel.AccessibleName = ((string)(resources.GetObject("mainPanel.AccessibleName")));
            this.mainPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mainPanel.Anchor")));
            this.mainPanel.AutoScroll = ((bool)(resources.GetObject("mainPanel.AutoScroll")));
            this.mainPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("mainPanel.AutoScrollMargin")));
            this.mainPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("mainPanel.AutoScrollMinSize")));
            this.mainPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mainPanel.BackgroundImage")));
            this.mainPanel.Controls.Add(this.lvDetails);
            this.mainPanel.Controls.Add(this.mainSplitter);
            this.mainPanel.Controls.Add(this.tvDuplicates);
            this.mainPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mainPanel.Dock")));
            this.mainPanel.Enabled = ((bool)(resources.GetObject("mainPanel.Enabled")));
            this.mainPanel.Font = ((System.Drawing.Font)(resources.GetObject("mainPanel.Font")));
            this.mainPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mainPanel.ImeMode")));
            this.mainPanel.Location = ((System.Drawing.Point)(resources.GetObject("mainPanel.Location")));
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mainPanel.RightToLeft")));
            this.mainPanel.Size = ((System.Drawing.Size)(resources.GetObject("mainPanel.Size")));
            this.mainPanel.TabIndex = ((int)(resources.GetObject("mainPanel.TabIndex")));
            this.mainPanel.Text = resources.GetString("mainPanel.Text");
            this.mainPanel.Visible = ((bool)(resources.GetObject("mainPanel.Visible")));
            // 
            // mainSplitter
            // 
            this.mainSplitter.AccessibleDescription = ((string)(resources.GetObject("mainSplitter.AccessibleDescription")));
            this.mainSplitter.AccessibleName = ((string)(resources.GetObject("mainSplitter.AccessibleName")));
            this.mainSplitter.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mainSplitter.Anchor")));
            this.mainSplitter.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mainSplitter.BackgroundImage")));
            this.mainSplitter.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mainSplitter.Dock")));
            this.mainSplitter.Enabled = ((bool)(resources.GetObject("mainSplitter.Enabled")));
            this.mainSplitter.Font = ((System.Drawing.Font)(resources.GetObject("mainSplitter.Font")));
            this.mainSplitter.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mainSplitter.ImeMode")));
            this.mainSplitter.Location = ((System.Drawing.Point)(resources.GetObject("mainSplitter.Location")));
            this.mainSplitter.MinExtra = ((int)(resources.GetObject("mainSplitter.MinExtra")));
            this.mainSplitter.MinSize = ((int)(resources.GetObject("mainSplitter.MinSize")));
            this.mainSplitter.Name = "mainSplitter";
            this.mainSplitter.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mainSplitter.RightToLeft")));
            this.mainSplitter.Size = ((System.Drawing.Size)(resources.GetObject("mainSplitter.Size")));
            this.mainSplitter.TabIndex = ((int)(resources.GetObject("mainSplitter.TabIndex")));
            this.mainSplitter.TabStop = false;
            this.mainSplitter.Visible = ((bool)(resources.GetObject("mainSplitter.Visible")));
            // 
            // tbScanDirectory
            // 
            this.tbScanDirectory.AccessibleDescription = ((string)(resources.GetObject("tbScanDirectory.AccessibleDescription")));
            this.tbScanDirectory.AccessibleName = ((string)(resources.GetObject("tbScanDirectory.AccessibleName")));
            this.tbScanDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tbScanDirectory.Anchor")));
            this.tbScanDirectory.AutoSize = ((bool)(resources.GetObject("tbScanDirectory.AutoSize")));
            this.tbScanDirectory.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbScanDirectory.BackgroundImage")));
            this.tbScanDirectory.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tbScanDirectory.Dock")));
            this.tbScanDirectory.Enabled = ((bool)(resources.GetObject("tbScanDirectory.Enabled")));
            this.tbScanDirectory.Font = ((System.Drawing.Font)(resources.GetObject("tbScanDirectory.Font")));
            this.tbScanDirectory.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tbScanDirectory.ImeMode")));
            this.tbScanDirectory.Location = ((System.Drawing.Point)(resources.GetObject("tbScanDirectory.Location")));
            this.tbScanDirectory.MaxLength = ((int)(resources.GetObject("tbScanDirectory.MaxLength")));
            this.tbScanDirectory.Multiline = ((bool)(resources.GetObject("tbScanDirectory.Multiline")));
            this.tbScanDirectory.Name = "tbScanDirectory";
            this.tbScanDirectory.PasswordChar = ((char)(resources.GetObject("tbScanDirectory.PasswordChar")));
            this.tbScanDirectory.ReadOnly = true;
            this.tbScanDirectory.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tbScanDirectory.RightToLeft")));
            this.tbScanDirectory.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("tbScanDirectory.ScrollBars")));
            this.tbScanDirectory.Size = ((System.Drawing.Size)(resources.GetObject("tbScanDirectory.Size")));
            this.tbScanDirectory.TabIndex = ((int)(resources.GetObject("tbScanDirectory.TabIndex")));
            this.tbScanDirectory.Text = resources.GetString("tbScanDirectory.Text");
            this.tbScanDirectory.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("tbScanDirectory.TextAlign")));
            this.tbScanDirectory.Visible = ((bool)(resources.GetObject("tbScanDirectory.Visible")));
            this.tbScanDirectory.WordWrap = ((bool)(resources.GetObject("tbScanDirectory.WordWrap")));
            // 
            // mainToolbar
            // 
            this.mainToolbar.AccessibleDescription = ((string)(resources.GetObject("mainToolbar.AccessibleDescription")));
            this.mainToolbar.AccessibleName = ((string)(resources.GetObject("mainToolbar.AccessibleName")));
            this.mainToolbar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mainToolbar.Anchor")));
            this.mainToolbar.Appearance = ((System.Windows.Forms.ToolBarAppearance)(resources.GetObject("mainToolbar.Appearance")));
            this.mainToolbar.AutoSize = ((bool)(resources.GetObject("mainToolbar.AutoSize")));
            this.mainToolbar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mainToolbar.BackgroundImage")));
            this.mainToolbar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
                                                                                            this.tbScan,
                                                                                            this.tbSep1,
                                                                                            this.tbOpen,
                                                                                            this.tbOpenFolder,
                                                                                            this.tbCompare,
                                                                                            this.tbDelete});
            this.mainToolbar.ButtonSize = ((System.Drawing.Size)(resources.GetObject("mainToolbar.ButtonSize")));
            this.mainToolbar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mainToolbar.Dock")));
            this.mainToolbar.DropDownArrows = ((bool)(resources.GetObject("mainToolbar.DropDownArrows")));
            this.mainToolbar.Enabled = ((bool)(resources.GetObject("mainToolbar.Enabled")));
            this.mainToolbar.Font = ((System.Drawing.Font)(resources.GetObject("mainToolbar.Font")));
            this.mainToolbar.ImageList = this.imageList1;
            this.mainToolbar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mainToolbar.ImeMode")));
            this.mainToolbar.Location = ((System.Drawing.Point)(resources.GetObject("mainToolbar.Location")));
            this.mainToolbar.Name = "mainToolbar";
            this.mainToolbar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mainToolbar.RightToLeft")));
            this.mainToolbar.ShowToolTips = ((bool)(resources.GetObject("mainToolbar.ShowToolTips")));
            this.mainToolbar.Size = ((System.Drawing.Size)(resources.GetObject("mainToolbar.Size")));
            this.mainToolbar.TabIndex = ((int)(resources.GetObject("mainToolbar.TabIndex")));
            this.mainToolbar.TextAlign = ((System.Windows.Forms.ToolBarTextAlign)(resources.GetObject("mainToolbar.TextAlign")));
            this.mainToolbar.Visible = ((bool)(resources.GetObject("mainToolbar.Visible")));
            this.mainToolbar.Wrappable = ((bool)(resources.GetObject("mainToolbar.Wrappable")));
            this.mainToolbar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.mainToolbar_ButtonClick);
            // 
            // tbScan
            // 
            this.tbScan.Enabled = ((bool)(resources.GetObject("tbScan.Enabled")));
            this.tbScan.ImageIndex = ((int)(resources.GetObject("tbScan.ImageIndex")));
            this.tbScan.Text = resources.GetString("tbScan.Text");
            this.tbScan.ToolTipText = resources.GetString("tbScan.ToolTipText");
            this.tbScan.Visible = ((bool)(resources.GetObject("tbScan.Visible")));
            // 
            // tbSep1
            // 
            this.tbSep1.Enabled = ((bool)(resources.GetObject("tbSep1.Enabled")));
            this.tbSep1.ImageIndex = ((int)(resources.GetObject("tbSep1.ImageIndex")));
            this.tbSep1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            this.tbSep1.Text = resources.GetString("tbSep1.Text");
            this.tbSep1.ToolTipText = resources.GetString("tbSep1.ToolTipText");
            this.tbSep1.Visible = ((bool)(resources.GetObject("tbSep1.Visible")));
            // 
            // tbOpen
            // 
            this.tbOpen.Enabled = ((bool)(resources.GetObject("tbOpen.Enabled")));
            this.tbOpen.ImageIndex = ((int)(resources.GetObject("tbOpen.ImageIndex")));
            this.tbOpen.Text = resources.GetString("tbOpen.Text");
            this.tbOpen.ToolTipText = resources.GetString("tbOpen.ToolTipText");
            this.tbOpen.Visible = ((bool)(resources.GetObject("tbOpen.Visible")));
            // 
            // tbOpenFolder
            // 
            this.tbOpenFolder.Enabled = ((bool)(resources.GetObject("tbOpenFolder.Enabled")));
            this.tbOpenFolder.ImageIndex = ((int)(resources.GetObject("tbOpenFolder.ImageIndex")));
            this.tbOpenFolder.Text = resources.GetString("tbOpenFolder.Text");
            this.tbOpenFolder.ToolTipText = resources.GetString("tbOpenFolder.ToolTipText");
            this.tbOpenFolder.Visible = ((bool)(resources.GetObject("tbOpenFolder.Visible")));
            // 
            // tbCompare
            // 
            this.tbCompare.Enabled = ((bool)(resources.GetObject("tbCompare.Enabled")));
            this.tbCompare.ImageIndex = ((int)(resources.GetObject("tbCompare.ImageIndex")));
            this.tbCompare.Text = resources.GetString("tbCompare.Text");
            this.tbCompare.ToolTipText = resources.GetString("tbCompare.ToolTipText");
            this.tbCompare.Visible = ((bool)(resources.GetObject("tbCompare.Visible")));
            // 
            // tbDelete
            // 
            this.tbDelete.Enabled = ((bool)(resources.GetObject("tbDelete.Enabled")));
            this.tbDelete.ImageIndex = ((int)(resources.GetObject("tbDelete.ImageIndex")));
            this.tbDelete.Text = resources.GetString("tbDelete.Text");
            this.tbDelete.ToolTipText = resources.GetString("tbDelete.ToolTipText");
            this.tbDelete.Visible = ((bool)(resources.GetObject("tbDelete.Visible")));
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList1.ImageSize = ((System.Drawing.Size)(resources.GetObject("imageList1.ImageSize")));
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // DupeDetective
            // 
            this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
            this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
            this.AllowDrop = true;
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.Controls.Add(this.mainPanel);
            this.Controls.Add(this.tbScanDirectory);
            this.Controls.Add(this.mainToolbar);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.Menu = this.mainMenu;
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "DupeDetective";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.DupeDetective_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.DupeDetective_DragEnter);
            this.mainPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion



		/// <summary>
		/// Windows Forms needs a single-threaded apartment here for the clipboard, drag-and-drop
		/// and FolderBrowserDialog used by this form.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			AppDomain	domain			= AppDomain.CurrentDomain;

			// Any exception that escapes a thread is reported through the UnrecoverableError
			// dialog.
			domain.UnhandledException += new UnhandledExceptionEventHandler(UnhandledExceptionHandler);
			// Stays empty unless exactly one argument is given and it names an existing directory;
			// with two arguments, or one naming a file, no automatic scan happens.
			string strDirToScan = String.Empty;

			// ignore extra args for now
			if (args.Length == 1)
			{
				// allow only folders for now
				if (System.IO.Directory.Exists(args[0]))
					strDirToScan = args[0];
			}


			Application.EnableVisualStyles();
			Application.DoEvents();
			Application.Run(new DupeDetective(strDirToScan));
		}

		/// <summary>
		/// Handles an unknown exception
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		static private void UnhandledExceptionHandler(object sender,UnhandledExceptionEventArgs args)
		{
			//We don't care about ThreadAbortExceptions

			Exception	exception		= (Exception)args.ExceptionObject;

			// A ThreadAbortException produces no dialog; every other exception is shown.
			if (exception!=null && exception.GetType()!=typeof(System.Threading.ThreadAbortException))
			{
				UnrecoverableError	errorDlg	= new UnrecoverableError(exception);

				errorDlg.ShowDialog();
			}

		}






		/// <summary>
		/// Returns false only when the user declines the whole-drive warning. Otherwise it runs the
		/// scan, which returns after the modal work dialog closes, and then returns true.
		/// </summary>
		private bool ScanDirectory(string DirectoryPath)
		{

			bool				bContinue		= true;

			DirectoryInfo		di				= new DirectoryInfo(DirectoryPath);


			// The warning applies only when subdirectories are scanned, since that is when a drive
			// root means the whole drive.
			if (_prefs.ScanSubdirectories)
			{
				string[]			vDrives			= Directory.GetLogicalDrives();

				// Compares the chosen folder's full path with each drive root, ignoring case, so
				// "c:\" matches "C:\". The loop stops at the first match, so the scan order does
				// not matter.
				for(int iC=(vDrives.Length-1);iC>=0;iC--)
				{
					// see if we are attempting to scan an entire drive
					if (vDrives[iC].ToLower()==di.FullName.ToLower())
					{
						// The default button is No, so pressing Enter cancels the scan.
						bContinue				= MessageBox.Show(this,
							"You have selected an entire drive or are scanning over a network. This operation may take a long time. Continue?",
							"Confirm search",
							MessageBoxButtons.YesNo,
							MessageBoxIcon.Warning,
							MessageBoxDefaultButton.Button2) == DialogResult.Yes;

						break;
					}
				}

			}

			if (bContinue)
			{
				this._fileScanner.DirInfo = di;
				this.tbScanDirectory.Text = di.FullName;
				this.tbScanDirectory.Refresh();
				StartDuplicateScan();
			}

			return bContinue;
		}



		private void EnableScan(bool bEnabled)
		{
			// Keeps a second scan from starting while one is running.
			this.menuScan.Enabled = bEnabled;
			this.tbScan.Enabled = bEnabled;
		}

		/// <summary>
		/// Disable the buttons
		/// </summary>
		/// <param name="bEnabled"></param>
		private void EnableButtons(bool bEnabled)
		{
			this.tbCompare.Enabled = bEnabled;
			this.tbDelete.Enabled = bEnabled;
			this.tbOpen.Enabled = bEnabled;
			this.tbOpenFolder.Enabled = bEnabled;

			this.menuCompare.Enabled = bEnabled;
			this.menuDelete.Enabled = bEnabled;
			this.menuOpenFile.Enabled = bEnabled;
			this.menuOpenFolder.Enabled = bEnabled;
			// Unlike the other items, Results follows whether the scanner holds results, not
			// bEnabled. Rename is not in this list; RenameClicked checks the selection itself.
			this.menuResults.Enabled = this._fileScanner.HasResults;

			this.contextMenuOpenFile.Enabled = bEnabled;
			this.contextMenuDelete.Enabled = bEnabled;
			this.contextMenuOpenFolder.Enabled = bEnabled;
			this.contextMenuCompare.Enabled = bEnabled;

		}



		
		private void StartDuplicateScan()
		{
			
			// The tree is emptied and repainted before the modal dialog appears, so old results
			// are not shown during the new scan.
			this.tvDuplicates.BeginUpdate();
			this.tvDuplicates.Nodes.Clear();
			this.tvDuplicates.EndUpdate();
			this.tvDuplicates.Refresh();
			this.lvDetails.Items.Clear();

			EnableScan(false);
			EnableButtons(false);

			this._working = new WorkDialog();
			// The handler is subscribed before the work item is queued, so it is in place however
			// quickly the scan ends.
			this._working.OnClose += new BusyDialog.CloseHandler(working_OnClose);
			ThreadPool.QueueUserWorkItem(new WaitCallback(_fileScanner.StartDuplicateScan), _working);

			// show modal dialog
			this._working.ShowDialog(this);

		}


		/// <summary>
		/// UpdateTreeView selects the first file when any group exists, so the buttons come back
		/// enabled whenever duplicates were found.
		/// </summary>
		private void working_OnClose()
		{
			UpdateTreeView();
			bool bEnableButtons = this.tvDuplicates.SelectedNode!=null && (this.tvDuplicates.SelectedNode.Tag as FileInfo)!=null;

			EnableScan(true);
			EnableButtons(bEnableButtons);
		}




		/// <summary>
		/// With nothing selected, the list keeps its old rows and the buttons are disabled. A group
		/// node clears the list and disables the buttons. A file node lists its properties and
		/// enables them.
		/// </summary>
		private void UpdateDetailView()
		{
			bool				bEnableButtons			= false;

			lvDetails.BeginUpdate();

			if (this.tvDuplicates.SelectedNode!=null)
			{
				lvDetails.Items.Clear();

				object			oTag		= this.tvDuplicates.SelectedNode.Tag;

				if (oTag!=null && oTag is FileInfo)
				{
					FileInfo		fi				= null;
					// If the file has vanished since the scan, reading Length throws. The Name and
					// Full Pathname rows stay, the rest are skipped, and the Hash row is still
					// added below.
					try
					{
						fi					= this.tvDuplicates.SelectedNode.Tag as FileInfo;

						lvDetails.Items.Add(CreateDetailViewItem("Name",fi.Name));
						lvDetails.Items.Add(CreateDetailViewItem("Full Pathname",fi.FullName));
						lvDetails.Items.Add(CreateDetailViewItem("Length",fi.Length.ToString()));
						lvDetails.Items.Add(CreateDetailViewItem("Directory",fi.DirectoryName));
						lvDetails.Items.Add(CreateDetailViewItem("Attributes",fi.Attributes.ToString()));
						lvDetails.Items.Add(CreateDetailViewItem("Creation Time",fi.CreationTime.ToLongDateString()));
						lvDetails.Items.Add(CreateDetailViewItem("Last Access",fi.LastAccessTime.ToLongDateString()));
					} 
					catch(FileNotFoundException)
					{

					}

					// A file node's parent is always its group node, whose Tag holds the
					// DuplicateInfo.
					DuplicateInfo		di		= this.tvDuplicates.SelectedNode.Parent.Tag as DuplicateInfo;

					if (di!=null)
					{
						lvDetails.Items.Add(CreateDetailViewItem("Hash",di.Hashcode));
					}

					bEnableButtons			= true;       
				} 
				else
				{
					lvDetails.Items.Clear();
				}
			}
			lvDetails.EndUpdate();

			EnableButtons(bEnableButtons);
		}

		/// <summary>
		/// The first string becomes the item text under the property column and the second its
		/// subitem under the value column.
		/// </summary>
		private ListViewItem CreateDetailViewItem(string strName,string strValue)
		{
			string[] arSubItems= {strName,strValue};
			return new ListViewItem(arSubItems);
		}

		#region User interface events
		private void tvDuplicates_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			this.UpdateDetailView();
		}






		/// <summary>
		/// Rebuilds the tree from the scanner's Duplicates values and skips any value that is not a
		/// DuplicateInfo.
		/// </summary>
		private void UpdateTreeView()
		{
			this.tvDuplicates.BeginUpdate();
			this.tvDuplicates.Nodes.Clear();

			string				strPathName		= string.Empty;
			string				strFileName		= string.Empty;
			DuplicateInfo		di				= null;

			// For all dupicates, add a tree node
			foreach(object o in this._fileScanner.Duplicates.Values)
			{
				di							= o as DuplicateInfo;

				if (di!=null)
				{
					// The hash is only a temporary label; the Tag keeps the DuplicateInfo so
					// GetSelectedFileHashCode can read the hash back.
					TreeNode		tn			= new TreeNode(di.Hashcode);

					tn.Tag					= di;
           
					int				cntDupes	= 0;

					foreach (FileInfo fi in di.Duplicates)
					{
						TreeNode tnDupe =  new TreeNode(BuildTreeFileName(fi));
						tnDupe.Tag = fi;
						tn.Nodes.Add(tnDupe);

						cntDupes++;
					}

					tn.Text				= this.m_strDuplicateText.Replace("%dupes",cntDupes.ToString());

					this.tvDuplicates.Nodes.Add(tn);

					this.tvDuplicates.ExpandAll();
				}
			}

			if (this.tvDuplicates.Nodes.Count>0)
			{
				// Selects the first file of the first group, which fires AfterSelect and fills the
				// details list. This expects the first group to hold at least one file.
				this.tvDuplicates.SelectedNode		= this.tvDuplicates.Nodes[0].Nodes[0];
				this.tvDuplicates.Nodes[0].EnsureVisible();
			}

			this.tvDuplicates.EndUpdate();
		}


		/// <summary>
		/// Open the current file
		/// </summary>
		private void OpenCurrentFile()
		{
			FileInfo fi = this.GetCurrentSelection();

			if (fi!=null)
			{
				// The path is quoted so that a path with spaces reaches explorer as one argument.
				// Explorer then opens the file with its associated program.
				System.Diagnostics.Process.Start("explorer", "\"" + fi.FullName + "\"");
			}

		}


		/// <summary>
		/// Open the current file folder
		/// </summary>
		private void OpenCurrentFileFolder()
		{
			FileInfo fi = this.GetCurrentSelection();

			// Starting a directory path through the shell opens that folder in a window.
			if (fi!=null)
				System.Diagnostics.Process.Start(fi.DirectoryName);
		}

		/// <summary>
		/// Delete the current file
		/// </summary>
		private void DeleteCurrentFile()
		{

			// The license is checked before anything else, so an unregistered copy never asks for
			// confirmation.
			if (!DupeDetectiveLicense.Instance.AllowDelete)
			{
				MessageBox.Show(this,"You must register dupeDetective to enable the delete option.","Register dupeDetective");
				return;
			}


			FileInfo fi					= GetCurrentSelection();

			if (fi!=null)
			{
				// The default button is No, so pressing Enter keeps the file.
				DialogResult dr					= MessageBox.Show(
												"Are you sure you want to delete file " + fi.FullName + "?",
												"Confirm Delete File", 
												MessageBoxButtons.YesNo, 
												MessageBoxIcon.Warning,
												MessageBoxDefaultButton.Button2);

				// delete the file if its "Yes"
				if (DialogResult.Yes == dr)
				{
					try
					{
						fi.Delete();
						// The hash must be read before the node is removed, because
						// GetSelectedFileHashCode walks from the selected node to its group. If
						// Delete throws, the tree and the scanner are left unchanged.
						string				strHashcode		= GetSelectedFileHashCode();
						this.tvDuplicates.SelectedNode.Remove();

						this._fileScanner.RemoveFile(fi,strHashcode);
					}
					catch(IOException)
					{
						MessageBox.Show("Cannot delete " + fi.Name + " is in use and cannot be deleted.","Cannot Delete File");
					}
					catch(SecurityException)
					{
						MessageBox.Show("You do not have permission to delete " + fi.Name + ".","Cannot Delete File");
					}
					catch(System.UnauthorizedAccessException)
					{
						MessageBox.Show("You do not have permission to delete " + fi.Name + ".","Cannot Delete File");																	
					}
				}
			}
		}

		/// <summary>
		/// Both paths are quoted and passed to the differencing tool from preferences. For "a
		/// b.txt" and "c.txt" the argument string is "a b.txt" "c.txt", each wrapped in double
		/// quotes.
		/// </summary>
		private void CompareFiles(string strLeftItem,string strRightItem)
		{

			try
			{
				string		strTool		= this._prefs.DifferencingTool;

				string		strCmdLine	= 
					"\"" + 
					strLeftItem + 
					"\" \"" +
					strRightItem + 
					"\"";

				// A tool path that cannot be started raises Win32Exception, which becomes the
				// message below.
				System.Diagnostics.Process.Start(strTool,strCmdLine);
			} 
			catch(Win32Exception)
			{
				MessageBox.Show(this,"The differencing tool specified in options is invalid.","Cannot compare files",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}

		}

		/// <summary>
		/// Works from either a file node or a group node, since both lead to a hash. An empty hash
		/// means the selection has no DuplicateInfo, and a message explains this.
		/// </summary>
		private void CompareFiles()
		{
			if (this.tvDuplicates.SelectedNode==null)
				return;

			string				strHashcode		= GetSelectedFileHashCode();

			if (strHashcode.Length>0)
			{
				DuplicateInfo		di				= this._fileScanner.GetDuplicateInfo(strHashcode);

				if (di!=null)
				{
					// if there are only two items, compare them
					if (di.Duplicates.Count==2)
					{
						// With exactly two files there is nothing to choose, so they are compared
						// at once. Any other count asks the user for a pair.
						CompareFiles(di.GetFile(0).FullName,di.GetFile(1).FullName);
					}
					else
					{
						// pop up the dialog to show all the duplicate
						CompareDialog	cd				= new CompareDialog(di.Duplicates);

						cd.ShowDialog();

						if (cd.DialogResult==DialogResult.OK)
						{
							CompareFiles(cd.LeftItem,cd.RightItem);
						}
					}
				}
			}
			else
			{
				MessageBox.Show("You must select a duplicate file in the tree to compare them.","Compare",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// Expects a selected node; callers check this first, directly or by finding a FileInfo. It
		/// returns an empty string when neither the node nor its parent holds a DuplicateInfo.
		/// </summary>
		private string GetSelectedFileHashCode()
		{
			string				strHashcode		= string.Empty;

			object				oHashcode		= null;

			if (this.tvDuplicates.SelectedNode.Tag is FileInfo)
			{
				oHashcode					= this.tvDuplicates.SelectedNode.Parent.Tag;		
			}
			else
			{
				oHashcode					= this.tvDuplicates.SelectedNode.Tag;
			}

			if (oHashcode is DuplicateInfo)
			{
				strHashcode					= (oHashcode as DuplicateInfo).Hashcode;
			}
			return strHashcode;
		}

		private FileInfo GetCurrentSelection()
		{
			// Returns null for a group node, whose Tag is a DuplicateInfo rather than a FileInfo.
			if (this.tvDuplicates.SelectedNode!=null)
				return this.tvDuplicates.SelectedNode.Tag as FileInfo;
			else
				return null;
		}


		#endregion


		#region Menu Handlers

		private void menuExit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void menuAbout_Click(object sender, System.EventArgs e)
		{
			AboutDialog		dlg			= new AboutDialog();

			dlg.ShowDialog();
		}

		private void menuOptions_Click(object sender, System.EventArgs e)
		{
			OptionsDialog		dlg			= new OptionsDialog(this._prefs);

			dlg.ShowDialog();
		}

		/// <summary>
		/// The scanner writes its results into a new work dialog, which is shown modeless so the
		/// main window stays usable.
		/// </summary>
		private void menuResults_Click(object sender, System.EventArgs e)
		{
			WorkDialog			wd			= new WorkDialog();
			_fileScanner.DisplayResults(wd);
			wd.Show();
		}

		private void menuScan_Click(object sender, System.EventArgs e)
		{
			SelectScanBase();
		}

		private void menuSaveAs_Click(object sender, System.EventArgs e)
		{
			MessageBox.Show("Unimplemented");
		}

		private void menuTorvavan_Click(object sender, System.EventArgs e)
		{
			// Opens a web page in the default browser through the shell.
			System.Diagnostics.Process.Start("http://www.torvavan.example/");
		}

		private void menuUpdate_Click(object sender, System.EventArgs e)
		{
			System.Diagnostics.Process.Start("http://www.torvavan.example/dupedetective");
		}

		private void menuRegister_Click(object sender, System.EventArgs e)
		{
			// The clipboard text can be null when the clipboard holds no text; it is passed on as
			// is.
			IDataObject				dataObj			= Clipboard.GetDataObject();
			string					strLicense		= dataObj.GetData(DataFormats.UnicodeText) as string;

			string					strError		= "The clipboard does not contain a valid license. To obtain a license, please visit ";
			strError += "the torvavan website. To register this installation of ";
			strError						+= "dupeDetective, simply copy the contents of your registration email then select ";
			strError						+= "Tools>>Register within dupeDetective.";
									

			Register(strLicense,strError,true);
		}

		/// <summary>
		/// strError is the text shown if the license is rejected; bAllowShowClipboard lets that
		/// dialog offer the clipboard contents.
		/// </summary>
		private void Register(string strLicense,string strError,bool bAllowShowClipboard)
		{
			bool							bSave			= true;

			if (DupeDetectiveLicense.Instance.ValidLicense)
			{
				// When a valid license is already present, replacing it needs a Yes, and the
				// default is No.
				bSave						= MessageBox.Show(
					this,
					"You have already registered dupeDetective. Do you want to change your license?",
					"dupeDetective Registration",
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Warning,
					MessageBoxDefaultButton.Button2) == DialogResult.Yes;

			}

			if (bSave)
			{

				// Validity is read from Instance after Create, so the result reflects the string
				// just given.
				DupeDetectiveLicense.Create(strLicense);

				// if license cannot be created error out
				if (!DupeDetectiveLicense.Instance.ValidLicense)
				{

					InvalidLicenseDialog	errDlg			= new InvalidLicenseDialog(strError,bAllowShowClipboard);

					errDlg.ShowDialog(this);
				}
				else
				{
					MessageBox.Show(this,"You have successfully registered dupeDetective","Registration successful");
				}
			}
		}


		#endregion

		#region Toolbar handlers
		/// <summary>
		/// Buttons are matched by reference; the separator and any other button do nothing.
		/// </summary>
		private void mainToolbar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			if (e.Button==this.tbScan)
			{
				SelectScanBase();
				return;
			}

			if (e.Button==this.tbOpen)
			{
				OpenCurrentFile();
				return;
			}

			if (e.Button==this.tbOpenFolder)
			{
				OpenCurrentFileFolder();
				return;
			}

			if (e.Button==this.tbDelete)
			{
				DeleteCurrentFile();
				return;
			}

			if (e.Button==this.tbCompare)
			{
				CompareFiles();
				return;
			}
		}

		#endregion

		private bool SelectScanBase()
		{
			bool bOK = false;

			FolderBrowserDialog dlg = new FolderBrowserDialog();
			dlg.Description  = "Select a directory to scan for duplicate files.";

			// The dialog starts in the last scanned folder, or in a fixed folder when nothing has
			// been scanned yet.
			if (_fileScanner.DirInfo!=null)
			{
				dlg.SelectedPath = this._fileScanner.DirInfo.FullName;
			}
			else
			{
				dlg.SelectedPath = "D:\\doppleTest";  
			}

			DialogResult result = dlg.ShowDialog();
			if (result == DialogResult.OK) 
			{
				// Returns false when the dialog is cancelled or the whole-drive warning is
				// declined.
				bOK = ScanDirectory(dlg.SelectedPath);
			}
			

			return bOK;
		}
  

		#region Context menu handlers
		private void OpenFileClicked(object sender, System.EventArgs e)
		{
			OpenCurrentFile();
		}

		private void OpenFolderClicked(object sender, System.EventArgs e)
		{
			OpenCurrentFileFolder();
		}

		private void CompareClicked(object sender, System.EventArgs e)
		{
			CompareFiles();
		}

		private void DeleteClicked(object sender, System.EventArgs e)
		{
			DeleteCurrentFile();
		}

		private void RenameClicked(object sender, EventArgs e)
		{
			FileInfo fi = this.GetCurrentSelection();

			if (fi!=null)
			{
				// The node shows the full path before editing, so the user edits the whole path
				// that MoveTo receives.
				this.tvDuplicates.SelectedNode.Text = fi.FullName;
				this.tvDuplicates.SelectedNode.BeginEdit();
			}
		}

		#endregion

		/// <summary>
		/// Label editing is on for the whole tree, so this also covers edits started by clicking a
		/// selected node. A group node is not changed here, and its edited text stays on the tree
		/// only.
		/// </summary>
		private void tvDuplicates_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			FileInfo fi = this.tvDuplicates.SelectedNode.Tag as FileInfo;

			if (fi!=null)
			{
				e.Node.Text			= fi.FullName;
			}

		}

		private void tvDuplicates_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			FileInfo fi = this.tvDuplicates.SelectedNode.Tag as FileInfo;

			if (fi!=null)
			{
				// Label is null when the text was left unchanged, so no move is tried.
				if (!e.CancelEdit && e.Label!=null)
				{
					// After MoveTo the FileInfo reports the new location, so the label rebuilt
					// below shows where the file now lives. A move that fails leaves it in place.
					try
					{
						fi.MoveTo(e.Label);
					}
					catch(Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is ArgumentException || ex is NotSupportedException)
					{
						MessageBox.Show(this,"Cannot rename " + fi.Name + ". " + ex.Message,"Cannot Rename File");
					}
				}
				// The display always returns to the "name (directory)" form, whether the edit was
				// made or cancelled; the edit is cancelled so that the tree keeps this label.
				this.tvDuplicates.SelectedNode.Text		= this.BuildTreeFileName(fi);
				e.CancelEdit = true;
			}
		}

		/// <summary>
		/// For a file at C:\a\x.txt this gives "x.txt (C:\a)"; a null FileInfo gives an empty
		/// string.
		/// </summary>
		private string BuildTreeFileName(FileInfo fi)
		{
			string strFile = String.Empty;

			if (fi!=null)
			{
				strFile = String.Format("{0} ({1})",fi.Name,fi.DirectoryName);
			}

			return strFile;
		}

		private void DupeDetective_DragEnter(object sender, DragEventArgs e)
		{
			DragDropEffects		dde		= DragDropEffects.None;

			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				string[]			files			= e.Data.GetData(DataFormats.FileDrop) as string[];

				if (files!=null && files.Length>0)
				{
					// Any drop carrying at least one path is accepted as a link. Everything else
					// gets None, which refuses the drop.
					dde						= DragDropEffects.Link;
				}
			}

			e.Effect				= dde;

		}

		private void DupeDetective_DragDrop(object sender, DragEventArgs e)
		{
			string[]			files		= e.Data.GetData(DataFormats.FileDrop) as string[];

			// Only the first dropped path is used. A folder starts a scan; anything else is read
			// as a license file.
			if (files!=null && files.Length>0 && System.IO.Directory.Exists(files[0]))
			{
				ScanDirectory(files[0]);
			}
			else if (files!=null && files.Length>0)
			{
				string				strFile			= String.Empty;
				// Opens the file read-only with a 131072-byte (128 KiB) buffer and lets other
				// readers share it. The whole content is then read as text.
				FileStream fs = new FileStream(files[0],FileMode.Open,FileAccess.Read,FileShare.Read,131072);

				if (fs != null)
				{
					StreamReader sr = new StreamReader(fs);

					if (sr != null)
					{
						strFile = sr.ReadToEnd();
						string				strError		= "This file does not contain a valid license. To obtain a license, please visit ";
						strError						+= "the torvavan website. To register this installation of ";
						strError						+= "dupeDetective, simply drag the license file on to the dupeDetective window.";

						// Passing false stops the error dialog from offering the
						// clipboard, since this license came from a file.
						Register(strFile,strError,false);
					}
				}
			}

		}

		private void tvDuplicates_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Delete takes the same path as the delete button, including the license check and
			// confirmation.
			if (e.KeyCode == Keys.Delete)
			{
				DeleteCurrentFile();
			}
		}

		private void menuDDHelp_Click(object sender, System.EventArgs e)
		{
			// The file name is relative, so it is looked up in the process's current directory and
			// opened with its associated program.
			if (File.Exists("dupeDetective.rtf"))
			{
				Process.Start("dupeDetective.rtf");
			} 
			else
			{
				MessageBox.Show(this, "The help file \"dupeDetective.rtf\" is missing.", "Help is not available");
			}
		}

		/// <summary>
		/// The command-line scan waits for the first activation, so the modal work dialog opens
		/// over a visible window.
		/// </summary>
		protected override void OnActivated(EventArgs e)
		{
			base.OnActivated (e);

			if (!this._CommandLineExecuted)
			{
				// The flag is set before scanning because closing the modal work dialog activates
				// the form again; without it the scan would repeat.
				this._CommandLineExecuted = true;
				this.ScanDirectory(this._DirectoryFromCommandLine);
			}

		}




	}
}
