/*
 * Drives the main window and its dialogs through their private handlers. Ui.OnForm is set up
 * before the call that shows a dialog, since it passes over forms that are already open. The Main
 * test clicks Exit inside Main's own message loop so that the Main call returns. The other tests
 * build a main window with Ui.MainWindow and close it at the end.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace torvavan.Tests
{
	public class StartTests
	{
		[Fact]
		public void MainShowsMenusAndTreeAndExitEndsIt()
		{
			string[] menus = null;
			bool bTreeShown = false;
			// This action fires from a timer inside Main's message loop, and the Exit click there
			// is what lets the Main call below return.
			Ui.OnForm<DupeDetective>(f =>
			{
				menus = f.Menu.MenuItems.Cast<MenuItem>().Select(m => m.Text).ToArray();
				bTreeShown = Ui.Field<TreeView>(f, "tvDuplicates").Visible;
				Ui.Call(f, "menuExit_Click", null, EventArgs.Empty);
			});

			Ui.Call(typeof(DupeDetective), "Main", new object[] {new string[0]});

			Assert.Equal(new[] {"&File", "&Tools", "&Help"}, menus);
			Assert.True(bTreeShown);
		}

		[Fact]
		public void AboutShowsNameVersionAndMaker()
		{
			DupeDetective form = Ui.MainWindow();
			string[] labels = null;
			Ui.OnForm<AboutDialog>(dlg =>
			{
				labels = dlg.Controls.OfType<Label>().Select(l => l.Text).OrderBy(s => s).ToArray();
				Ui.Field<Button>(dlg, "btnOk").PerformClick();
			});

			Ui.Call(form, "menuAbout_Click", null, EventArgs.Empty);

			Assert.Equal(new[] {"dupeDetective", "torvavan LLC", "Version " + typeof(DupeDetective).Assembly.GetName().Version}, labels);
			form.Close();
		}

		[Fact]
		public void HelpShipsBesideTheProgramAndItsAbsenceIsReported()
		{
			DupeDetective form = Ui.MainWindow();
			string strWas = Environment.CurrentDirectory;
			// A new temp folder holds no help file, so the handler reports it missing, and
			// Ui.Answer clicks OK on that message.
			Environment.CurrentDirectory = Ui.Folder();
			string[] message = Ui.Answer("OK");

			Ui.Call(form, "menuDDHelp_Click", null, EventArgs.Empty);

			// Restored before the asserts, so a failed assert does not leave later tests in the
			// temp folder.
			Environment.CurrentDirectory = strWas;
			Assert.Equal("The help file \"dupeDetective.rtf\" is missing.", message[0]);
			// The help file is looked for beside the assembly, with the CodeBase URI turned into a
			// local path.
			Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(new Uri(typeof(DupeDetective).Assembly.CodeBase).LocalPath), "dupeDetective.rtf")));
			form.Close();
		}

		[Fact]
		public void UnexpectedErrorIsReportedAndAnAbortIsNot()
		{
			string[] shown = null;
			Ui.OnForm<UnrecoverableError>(dlg =>
			{
				shown = dlg.Controls.Cast<Control>().Select(c => c.Text).ToArray();
				dlg.Close();
			});
			// ThreadAbortException has no public constructor, so it is made without running one.
			object abort = FormatterServices.GetUninitializedObject(typeof(ThreadAbortException));

			Ui.Call(typeof(DupeDetective), "UnhandledExceptionHandler", null, new UnhandledExceptionEventArgs(abort, false));
			// The abort shows no dialog, so the OnForm action is still waiting for the next one.
			Assert.Null(shown);
			Exception error;
			// Thrown for real so the exception carries a stack trace from System.IO for the dialog
			// to show.
			try { Directory.GetFiles("/no/such/folder"); error = null; }
			catch (Exception e) { error = e; }
			Ui.Call(typeof(DupeDetective), "UnhandledExceptionHandler", null, new UnhandledExceptionEventArgs(error, true));

			Assert.Contains(error.Message, shown);
			Assert.Contains(shown, s => s.Contains("at System.IO.") && s.Contains(error.GetType().Name));
		}

		[Fact]
		public void ProgressDialogFollowsItsWorker()
		{
			ProgressDialog dlg = new ProgressDialog();
			ProgressBar bar = Ui.Field<ProgressBar>(dlg, "progressBar");
			int[] seen = new int[5];
			Thread worker = new Thread(() =>
			{
				dlg.Init(0, 200);
				dlg.Increment(50);
				seen[0] = bar.Value;
				dlg.StepTo(150);
				seen[1] = bar.Value;
				dlg.SetRange(10, 300);
				seen[2] = bar.Minimum;
				seen[3] = bar.Maximum;
				seen[4] = bar.Value;
				// Close runs on the dialog's thread through Invoke, which ends ShowDialog so the
				// asserts can read seen.
				dlg.Invoke(new MethodInvoker(dlg.Close));
			});
			worker.Start();

			dlg.ShowDialog();

			// Init(0, 200) and Increment(50) give 50, and StepTo(150) gives 150. SetRange(10, 300)
			// sets the bounds and puts the value back to 10, the new minimum.
			Assert.Equal(new[] {50, 150, 10, 300, 10}, seen);
		}
	}
}
