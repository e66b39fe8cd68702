/*
 * Each test makes its own folder and window and closes the window at the end. The tests expect two
 * groups, of two and three copies. The larger group has a copy under sub, and the smaller has one
 * under "with space". Each root node is a group with its DuplicateInfo in Tag, and each copy under
 * it is labelled "name (directory)".
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace torvavan.Tests
{
	/// <summary>
	/// The scanning jobs, through the main window as a user reaches them.
	/// </summary>
	public class ScanTests
	{
		[Fact]
		public void ScanShowsEachGroupAndSelectsTheFirstCopy()
		{
			string strDir = Ui.Folder();
			DupeDetective form = Ui.MainWindow();

			string strStatus = Ui.Scan(form, strDir);

			TreeView tv = Ui.Tree(form);
			Assert.Equal("Duplicate scan complete", strStatus);
			// Group labels count their copies; sorting frees the check from group order.
			Assert.Equal(new[] {"2 duplicated files:", "3 duplicated files:"}, tv.Nodes.Cast<TreeNode>().Select(n => n.Text).OrderBy(s => s));
			TreeNode group = tv.Nodes.Cast<TreeNode>().First(n => n.Nodes.Count == 3);
			Assert.Contains("a3.txt (" + Path.Combine(strDir, "sub") + ")", group.Nodes.Cast<TreeNode>().Select(n => n.Text));
			Assert.Same(tv.Nodes[0].Nodes[0], tv.SelectedNode);
			// Eight rows, one per detail of the selected copy, as
			// SelectingACopyListsItsDetailsAndAGroupListsNone spells out.
			Assert.Equal(8, Ui.Field<ListView>(form, "lvDetails").Items.Count);
			Assert.True(Ui.Field<MenuItem>(form, "menuResults").Enabled);
			Assert.True(Ui.Field<ToolBarButton>(form, "tbDelete").Enabled);
			form.Close();
		}

		[Fact]
		public void MenuScanOpensTheBrowserOnTheLastFolder()
		{
			string strDir = Ui.Folder();
			DupeDetective form = Ui.MainWindow();
			Ui.Scan(form, strDir);
			// Same text as u.txt, so the rescan finds a third group: the two old ones and this
			// pair.
			File.WriteAllText(Path.Combine(strDir, "u2.txt"), "unique");

			string[] status = Ui.CloseWhenDone();
			// Accepts the folder dialog as it opens, so the scan uses the folder that dialog
			// starts on.
			Ui.OnForm(f => f.GetType().Name == "DialogForm", f => ((Button)f.AcceptButton).PerformClick());
			Ui.Call(form, "menuScan_Click", null, EventArgs.Empty);

			Assert.Equal("Duplicate scan complete", status[0]);
			Assert.Equal(3, Ui.Tree(form).Nodes.Count);
			form.Close();
		}

		[Fact]
		public void WholeDriveAsksAndNoLeavesEverything()
		{
			string strDir = Ui.Folder();
			DupeDetective form = Ui.MainWindow();
			Ui.Scan(form, strDir);

			string[] question = Ui.Answer("No");
			// The first logical drive is a whole drive, so the window asks first. After No it
			// returns false and leaves the old results and path alone.
			bool bScanned = (bool)Ui.Call(form, "ScanDirectory", Directory.GetLogicalDrives()[0]);

			Assert.False(bScanned);
			Assert.Contains("Continue?", question[0]);
			Assert.Equal(2, Ui.Tree(form).Nodes.Count);
			Assert.Equal(strDir, Ui.Field<TextBox>(form, "tbScanDirectory").Text);
			form.Close();
		}

		[Fact]
		public void OptionsSharedWithTheScannerSteerTheScan()
		{
			string strDir = Ui.Folder();
			DupeDetective form = Ui.MainWindow();
			TreeView tv = Ui.Tree(form);
			Ui.Scan(form, strDir);
			string strShaHash = ((DuplicateInfo)tv.Nodes.Cast<TreeNode>().First(n => n.Nodes.Count == 3).Tag).Hashcode;

			Preferences prefs = Ui.Field<Preferences>(form, "_prefs");
			prefs.ScanSubdirectories = false;
			prefs.UseSha = false;
			Ui.Scan(form, strDir);

			// Without subfolders, the larger group loses a3.txt under sub and keeps two copies.
			// The smaller one loses its copy under "with space" and is no longer a group.
			Assert.Equal(new[] {"2 duplicated files:"}, tv.Nodes.Cast<TreeNode>().Select(n => n.Text));
			// Same contents but another algorithm, so the MD5 hash differs from the SHA one.
			Assert.NotEqual(strShaHash, ((DuplicateInfo)tv.Nodes[0].Tag).Hashcode);
			form.Close();
		}

		[Fact]
		public void CancelStopsTheScanAndKeepsWhatWasFound()
		{
			string strDir = Ui.Folder();
			for (int i = 0; i < 3000; i++)
			{
				// 3000 files with 1500 contents, m0 and m1500 both holding "0", so a full scan
				// would give 1500 groups of two.
				File.WriteAllText(Path.Combine(strDir, "m" + i), (i % 1500).ToString());
			}
			DupeDetective form = Ui.MainWindow();

			string[] status = Ui.CloseWhenDone();
			// Cancels once the progress text starts with "Analyzing".
			Ui.OnForm(f => f is WorkDialog && Ui.Field<Label>(f, "progressText").Text.StartsWith("Analyzing"), f => Ui.Field<Button>(f, "btnCancel").PerformClick());
			Ui.Call(form, "ScanDirectory", strDir);

			Assert.Equal("Duplicate scan cancelled", status[0]);
			// The groups found before the cancel are kept, anywhere from none to all 1500.
			Assert.InRange(Ui.Tree(form).Nodes.Count, 0, 1500);
			form.Close();
		}

		[Fact]
		public void SelectingACopyListsItsDetailsAndAGroupListsNone()
		{
			DupeDetective form = Ui.MainWindow();
			Ui.Scan(form, Ui.Folder());
			TreeView tv = Ui.Tree(form);
			ListView lv = Ui.Field<ListView>(form, "lvDetails");

			tv.SelectedNode = tv.Nodes[1].Nodes[1];
			string[] rows = lv.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
			// Row 7 is Hash, and its value column holds the group's hash.
			string strHash = lv.Items[7].SubItems[1].Text;
			tv.SelectedNode = tv.Nodes[1];

			Assert.Equal(new[] {"Name", "Full Pathname", "Length", "Directory", "Attributes", "Creation Time", "Last Access", "Hash"}, rows);
			Assert.Equal(((DuplicateInfo)tv.Nodes[1].Tag).Hashcode, strHash);
			// Selecting the group clears the list and disables Open.
			Assert.Empty(lv.Items);
			Assert.False(Ui.Field<ToolBarButton>(form, "tbOpen").Enabled);
			form.Close();
		}

		[Fact]
		public void ResultsShowTheLastScanWithoutScanning()
		{
			DupeDetective form = Ui.MainWindow();
			Ui.Scan(form, Ui.Folder());

			string[] status = Ui.CloseWhenDone();
			Ui.Call(form, "menuResults_Click", null, EventArgs.Empty);
			// Spins on Application.DoEvents until status[0] is set, so the window's messages keep
			// being processed meanwhile.
			while (status[0] == null)
			{
				Application.DoEvents();
			}

			Assert.Equal("Duplicate scan complete", status[0]);
			Assert.Contains("Duplicate groups: 2", status[1]);
			// The 5 files are the 2 and 3 copies of the two groups.
			Assert.Contains("Duplicate files: 5", status[1]);
			form.Close();
		}

		[Fact]
		public void StartWithAFolderScansItAndAFileIsIgnored()
		{
			string strDir = Ui.Folder();
			int[] groups = new int[2];
			for (int i = 0; i < 2; i++)
			{
				// A copy per run, so each lambda keeps its own number instead of the loop variable
				// they would all share.
				int iRun = i;
				Ui.OnForm<DupeDetective>(f =>
				{
					if (iRun == 0)
					{
						Ui.CloseWhenDone();
					}
					Ui.Call(f, "OnActivated", EventArgs.Empty);
					groups[iRun] = Ui.Tree(f).Nodes.Count;
					Ui.Call(f, "menuExit_Click", null, EventArgs.Empty);
				});
				// The first run passes the folder, the second the file u.txt.
				Ui.Call(typeof(DupeDetective), "Main", new object[] {new[] {iRun == 0 ? strDir : Path.Combine(strDir, "u.txt")}});
			}

			// The folder gives 2 groups; the file argument gives none.
			Assert.Equal(new[] {2, 0}, groups);
		}

		[Fact]
		public void DroppedFolderIsScanned()
		{
			DupeDetective form = Ui.MainWindow();
			string[] status = Ui.CloseWhenDone();

			Ui.Call(form, "DupeDetective_DragDrop", form, new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] {Ui.Folder()}), 0, 0, 0, DragDropEffects.Link, DragDropEffects.Link));

			Assert.Equal("Duplicate scan complete", status[0]);
			Assert.Equal(2, Ui.Tree(form).Nodes.Count);
			form.Close();
		}
	}
}
