/*
 * Every test gets a fresh folder, window and recorder, because xUnit makes a new instance of the
 * class for each test and calls Dispose after it. The constructor writes two executable shell
 * scripts into a bin folder put first on PATH, points the differencing tool at one of them, and
 * hands the folder to Ui.Scan. Each test then selects a copy by name, names a handler of the
 * window, and checks the recorded arguments, the files on disk or the tree.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace torvavan.Tests
{
	/// <summary>
	/// The actions on a selected copy, after a scan of Ui.Folder(). The programs that the actions
	/// run are the test's own recorder: a script that writes its arguments, one a line.
	/// </summary>
	public class FileActionTests : IDisposable
	{
		readonly string _strDir = Ui.Folder();
		readonly string _strRecord;
		readonly DupeDetective _form = Ui.MainWindow();

		public FileActionTests()
		{
			string strBin = Path.Combine(_strDir, "bin");
			_strRecord = Path.Combine(strBin, "record");
			Directory.CreateDirectory(strBin);
			foreach (string strName in new[] {"explorer", "tool"})
			{
				// printf writes each argument on its own line and > truncates the record, so both
				// scripts share one file that holds only the latest run's arguments.
				File.WriteAllText(Path.Combine(strBin, strName), "#!/bin/sh\nprintf '%s\\n' \"$@\" > '" + _strRecord + "'\n");
				// Waited for, so both scripts are executable before any test starts a program.
				System.Diagnostics.Process.Start("chmod", "+x '" + Path.Combine(strBin, strName) + "'").WaitForExit();
			}
			// The colon separator and the sh scripts need a Unix-like system; with bin first, the
			// bare name explorer resolves to the recorder.
			Environment.SetEnvironmentVariable("PATH", strBin + ":" + Environment.GetEnvironmentVariable("PATH"));
			Ui.Field<Preferences>(_form, "_prefs").DifferencingTool = Path.Combine(strBin, "tool");
			Ui.Scan(_form, _strDir);
		}

		public void Dispose()
		{
			_form.Close();
		}

		TreeView Tree
		{
			get {return Ui.Tree(_form);}
		}

		TreeNode Select(string strName)
		{
			// Searches only the copies under each group and matches the name plus a space, so
			// "a1.txt" finds "a1.txt (dir)" but not "a1-moved.txt"; First throws when nothing
			// matches.
			TreeNode node = Tree.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).First(n => n.Text.StartsWith(strName + " "));
			Tree.SelectedNode = node;
			return node;
		}

		string[] Recorded()
		{
			// Polls at most 40 times at 50 ms, about two seconds, then waits 100 ms more for the
			// script to finish writing; null means nothing ran.
			for (int i = 0; i < 40 && !File.Exists(_strRecord); i++)
			{
				Thread.Sleep(50);
			}
			Thread.Sleep(100);
			return File.Exists(_strRecord) ? File.ReadAllLines(_strRecord) : null;
		}

		[Fact]
		public void OpenHandsTheQuotedPathToExplorer()
		{
			Select("b 2.txt");

			Ui.Call(_form, "OpenFileClicked", null, EventArgs.Empty);

			// A single line holding the whole path, space included, so the path reached the
			// program as one argument.
			Assert.Equal(new[] {Path.Combine(_strDir, "with space", "b 2.txt")}, Recorded());
		}

		[Fact]
		public void CompareOfTwoCopiesRunsTheToolOnBoth()
		{
			Select("b1.txt");

			Ui.Call(_form, "CompareClicked", null, EventArgs.Empty);

			// Sorting by length frees the check from argument order: the b1.txt path is shorter
			// than the one under "with space".
			Assert.Equal(new[] {Path.Combine(_strDir, "b1.txt"), Path.Combine(_strDir, "with space", "b 2.txt")}, Recorded().OrderBy(s => s.Length));
		}

		[Fact]
		public void CompareOfThreeCopiesRunsTheToolOnThePickedPair()
		{
			Select("a3.txt");
			string[] pair = new string[2];
			Ui.OnForm<CompareDialog>(cd =>
			{
				// Index 2 is the third copy while the left list keeps index 0, so the pair
				// differs, as the first assert checks.
				Ui.Field<ListBox>(cd, "lbRight").SelectedIndex = 2;
				pair[0] = cd.LeftItem;
				pair[1] = cd.RightItem;
				Ui.Field<Button>(cd, "btnOk").PerformClick();
			});

			// Reaches compare through the toolbar handler and its tbCompare button instead of
			// CompareClicked.
			Ui.Call(_form, "mainToolbar_ButtonClick", null, new ToolBarButtonClickEventArgs(Ui.Field<ToolBarButton>(_form, "tbCompare")));

			Assert.NotEqual(pair[0], pair[1]);
			Assert.Equal(pair, Recorded());
		}

		[Fact]
		public void CancelledCompareDialogRunsNothing()
		{
			Select("a1.txt");
			Ui.OnForm<CompareDialog>(cd => Ui.Field<Button>(cd, "btnCancel").PerformClick());

			Ui.Call(_form, "CompareClicked", null, EventArgs.Empty);

			Assert.Null(Recorded());
		}

		[Fact]
		public void MissingToolSaysTheToolIsInvalid()
		{
			Ui.Field<Preferences>(_form, "_prefs").DifferencingTool = Path.Combine(_strDir, "no-such-tool");
			Select("b1.txt");
			string[] message = Ui.Answer("OK");

			Ui.Call(_form, "CompareClicked", null, EventArgs.Empty);

			Assert.Equal("The differencing tool specified in options is invalid.", message[0]);
		}

		[Fact]
		public void RenameMovesTheCopyAndRelabelsIt()
		{
			TreeNode node = Select("a1.txt");
			string strTarget = Path.Combine(_strDir, "with space", "a1-moved.txt");

			Ui.Call(_form, "RenameClicked", null, EventArgs.Empty);
			// Read during the edit, when the node shows the full path rather than "name (dir)".
			string strEdited = node.Text;
			TextBox tbEdit = Ui.Field<TextBox>(Tree, "edit_text_box");
			tbEdit.Text = strTarget;
			Ui.Call(tbEdit, "OnKeyDown", new KeyEventArgs(Keys.Enter));

			Assert.Equal(Path.Combine(_strDir, "a1.txt"), strEdited);
			Assert.True(File.Exists(strTarget));
			Assert.False(File.Exists(Path.Combine(_strDir, "a1.txt")));
			Assert.Equal("a1-moved.txt (" + Path.Combine(_strDir, "with space") + ")", node.Text);
		}

		[Fact]
		public void CancelledRenameMovesNothing()
		{
			TreeNode node = Select("a1.txt");

			Ui.Call(_form, "RenameClicked", null, EventArgs.Empty);
			TextBox tbEdit = Ui.Field<TextBox>(Tree, "edit_text_box");
			tbEdit.Text = Path.Combine(_strDir, "a1-moved.txt");
			Ui.Call(tbEdit, "OnKeyDown", new KeyEventArgs(Keys.Escape));

			Assert.True(File.Exists(Path.Combine(_strDir, "a1.txt")));
			Assert.False(File.Exists(Path.Combine(_strDir, "a1-moved.txt")));
			Assert.Equal("a1.txt (" + _strDir + ")", node.Text);
		}

		[Fact]
		public void RenameOntoAnExistingFileSaysWhyAndMovesNothing()
		{
			TreeNode node = Select("a1.txt");
			string strTarget = Path.Combine(_strDir, "u.txt");
			string[] message = Ui.Answer("OK");

			Ui.Call(_form, "RenameClicked", null, EventArgs.Empty);
			TextBox tbEdit = Ui.Field<TextBox>(Tree, "edit_text_box");
			tbEdit.Text = strTarget;
			Ui.Call(tbEdit, "OnKeyDown", new KeyEventArgs(Keys.Enter));

			Assert.StartsWith("Cannot rename a1.txt.", message[0]);
			// u.txt still holds "unique", so the existing file was not overwritten.
			Assert.Equal("unique", File.ReadAllText(strTarget));
			Assert.True(File.Exists(Path.Combine(_strDir, "a1.txt")));
			Assert.Equal("a1.txt (" + _strDir + ")", node.Text);
		}

		[Fact]
		public void DeleteKeyIsRefusedWhileUnregistered()
		{
			Select("a2.txt");
			string[] message = Ui.Answer("OK");

			Ui.Call(_form, "tvDuplicates_KeyDown", null, new KeyEventArgs(Keys.Delete));

			Assert.Equal("You must register dupeDetective to enable the delete option.", message[0]);
			Assert.True(File.Exists(Path.Combine(_strDir, "a2.txt")));
		}

		/// <summary>
		/// Deletes the copy strName, answered Yes, behind the check: the instance that the window
		/// created is set valid, and the next window's Create resets it.
		/// </summary>
		void DeleteRegistered(string strName)
		{
			DupeDetectiveLicense.Instance.ValidLicense = true;
			Select(strName);
			Ui.Answer("Yes");
			Ui.Call(_form, "tvDuplicates_KeyDown", null, new KeyEventArgs(Keys.Delete));
		}

		[Fact]
		public void DeleteOfARegisteredCopyTakesItOutOfItsGroup()
		{
			TreeNode node = Select("b 2.txt");
			DuplicateInfo di = (DuplicateInfo)node.Parent.Tag;
			FileInfo fi = (FileInfo)node.Tag;

			DeleteRegistered("b 2.txt");

			Assert.False(File.Exists(fi.FullName));
			Assert.Null(node.TreeView);
			// The copy is gone from the scanner's group with the same hash as well as from the
			// tree.
			Assert.DoesNotContain(fi, Ui.Field<DuplicateFileScanner>(_form, "_fileScanner").GetDuplicateInfo(di.Hashcode).Duplicates.Cast<FileInfo>());
		}

		[Fact]
		public void CompareOfTheCopyLeftAfterADeleteOffersOnlyThatCopy()
		{
			DeleteRegistered("b 2.txt");
			Select("b1.txt");
			Ui.OnForm<CompareDialog>(cd => Ui.Field<Button>(cd, "btnOk").PerformClick());

			Ui.Call(_form, "CompareClicked", null, EventArgs.Empty);

			// One copy is left, and the compare dialog selects index 0 in both lists, so the tool
			// gets b1.txt twice.
			Assert.Equal(new[] {Path.Combine(_strDir, "b1.txt"), Path.Combine(_strDir, "b1.txt")}, Recorded());
		}
	}
}
