/*
 * Each test opens its own window and closes it in Dispose; one test builds a second window and
 * disposes of it itself. Stored preferences are checked by reading them back through fresh
 * Preferences objects.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace torvavan.Tests
{
	/// <summary>
	/// Tools &gt; Options and the registration, with the program's registry key removed first.
	/// </summary>
	public class OptionsAndLicenceTests : IDisposable
	{
		readonly DupeDetective _form = Ui.MainWindow();

		public void Dispose()
		{
			_form.Close();
		}

		static RegistryKey Key()
		{
			// CreateSubKey opens the key or creates it when absent, so even a read through this
			// method leaves the key behind.
			return Registry.CurrentUser.CreateSubKey(DupeDetective.REGISTRYKEY);
		}

		[Fact]
		public void OptionsShowTheStoredChoicesAndOkStoresAndSharesNewOnes()
		{
			Preferences stored = new Preferences();
			stored.UseSha = false;
			stored.DifferencingTool = "/opt/mytool";
			// Saved before the second window is built, so that window's preferences start from
			// these values.
			stored.SaveSettings();
			DupeDetective form = new DupeDetective(string.Empty);
			object[] shown = null;
			Ui.OnForm<OptionsDialog>(dlg =>
			{
				ComboBox cb = Ui.Field<ComboBox>(dlg, "cbDiffTool");
				// Records that MD5 is checked because UseSha was false, the tool text, and list
				// items 1 and 2, which are the stored tool and then "Browse...".
				shown = new object[] {Ui.Field<RadioButton>(dlg, "rbMdFive").Checked, cb.Text, cb.Items[1], cb.Items[2]};
				Ui.Field<RadioButton>(dlg, "rbShaOne").Checked = true;
				Ui.Field<CheckBox>(dlg, "chkScanSubs").Checked = false;
				Ui.Field<Button>(dlg, "btnOk").PerformClick();
			});

			Ui.Call(form, "menuOptions_Click", null, EventArgs.Empty);

			Assert.Equal(new object[] {true, "/opt/mytool", "/opt/mytool", "Browse..."}, shown);
			// OK updates the window's own preferences and saves them: fresh Preferences read SHA
			// on and subfolders off.
			Assert.False(Ui.Field<Preferences>(form, "_prefs").ScanSubdirectories);
			Assert.True(new Preferences().UseSha);
			Assert.False(new Preferences().ScanSubdirectories);
			form.Dispose();
		}

		[Fact]
		public void OptionsClosedWithoutOkKeepTheStoredChoices()
		{
			Ui.OnForm<OptionsDialog>(dlg =>
			{
				Ui.Field<RadioButton>(dlg, "rbMdFive").Checked = true;
				dlg.Close();
			});

			Ui.Call(_form, "menuOptions_Click", null, EventArgs.Empty);

			// Closing without OK leaves UseSha at its default, true, and writes no key.
			Assert.True(Ui.Field<Preferences>(_form, "_prefs").UseSha);
			Assert.Null(Registry.CurrentUser.OpenSubKey(DupeDetective.REGISTRYKEY));
		}

		[Fact]
		public void CancelledBrowseReturnsToTheLastChoice()
		{
			OptionsDialog dlg = new OptionsDialog(new Preferences());
			ComboBox cb = Ui.Field<ComboBox>(dlg, "cbDiffTool");
			dlg.Show();
			// Cancels the dialog that opens for "Browse...", matched by its type name.
			Ui.OnForm(f => f.GetType().Name == "DialogForm", f => f.Controls.OfType<Button>().First(b => b.Text == "Cancel").PerformClick());

			cb.SelectedIndex = cb.Items.Count - 1;

			// After Cancel the box shows the tool it held before, here the default.
			Assert.Equal("windiff.exe", cb.Text);
			dlg.Close();
		}

		[Fact]
		public void PreferencesReadBackWhatWasSavedWithDefaultsAndStrictFlags()
		{
			Preferences defaults = new Preferences();
			Key().SetValue("Sha", "yes");
			Preferences notOne = new Preferences();
			notOne.ScanSubdirectories = false;
			notOne.DifferencingTool = "meld";
			notOne.SaveSettings();
			Preferences read = new Preferences();

			// A fresh store gives SHA on, subfolders on and a default tool.
			Assert.Equal(new object[] {true, true, "windiff.exe"}, new object[] {defaults.UseSha, defaults.ScanSubdirectories, defaults.DifferencingTool});
			// notOne was read after Sha became "yes", yet its UseSha is false, so that text does
			// not count as true.
			Assert.False(notOne.UseSha);
			Assert.Equal(new object[] {false, false, "meld"}, new object[] {read.UseSha, read.ScanSubdirectories, read.DifferencingTool});
		}

		[Fact]
		public void RegisterWithPlainClipboardTextShowsTheErrorAndTheClipboard()
		{
			Clipboard.SetText("just some plain text");
			object[] shown = null;
			Ui.OnForm<InvalidLicenseDialog>(dlg =>
			{
				string[] clip = Ui.Answer("OK");
				Button btnClipboard = Ui.Field<Button>(dlg, "btnClipboard");
				btnClipboard.PerformClick();
				// Records whether the label names the clipboard, whether the clipboard button
				// stays visible, and clip[0] after the button is pressed; the assert expects
				// clip[0] to hold the clipboard text.
				shown = new object[] {Ui.Field<Label>(dlg, "lblInvalidLicense").Text.StartsWith("The clipboard does not contain"), btnClipboard.Visible, clip[0]};
				Ui.Field<Button>(dlg, "btnCancel").PerformClick();
			});

			Ui.Call(_form, "menuRegister_Click", null, EventArgs.Empty);

			Assert.Equal(new object[] {true, true, "just some plain text"}, shown);
			// Instance is the shared licence; the cancelled dialog left delete off.
			Assert.False(DupeDetectiveLicense.Instance.AllowDelete);
		}

		[Fact]
		public void DroppedLicenceFileWithAWrongSignatureIsRefusedWithoutTheClipboardButton()
		{
			string strFile = Path.Combine(Ui.Folder(), "licence.txt");
			File.WriteAllText(strFile, Licence(new byte[128]));
			object[] shown = null;
			Ui.OnForm<InvalidLicenseDialog>(dlg =>
			{
				shown = new object[] {Ui.Field<Label>(dlg, "lblInvalidLicense").Text.StartsWith("This file does not contain"), Ui.Field<Button>(dlg, "btnClipboard").Visible};
				Ui.Field<Button>(dlg, "btnCancel").PerformClick();
			});

			Ui.Call(_form, "DupeDetective_DragDrop", _form, new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] {strFile}), 0, 0, 0, DragDropEffects.Link, DragDropEffects.Link));

			// A dropped file gets the file wording, and the clipboard button is hidden.
			Assert.Equal(new object[] {true, false}, shown);
		}

		static string Licence(byte[] signature)
		{
			// Base64 of "name=Test" and of the signature, inside License, Code and Signature tags,
			// with text before and after them.
			return "Licence for you: <License><Code>" + Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("name=Test")) +
				"</Code><Signature>" + Convert.ToBase64String(signature) + "</Signature></License> thanks";
		}

		[Fact]
		public void ExtractLicenseTakesTheFirstTaggedTextOnly()
		{
			DupeDetectiveLicense license = DupeDetectiveLicense.Create(null);

			// Only the first tagged span comes back, tags included; null and a lone closing tag
			// both give the empty string.
			Assert.Equal("<License>a</License>", license.ExtractLicense("x <License>a</License> y <License>b</License>"));
			Assert.Equal("", license.ExtractLicense(null));
			Assert.Equal("", license.ExtractLicense("no tag </License>"));
		}

		[Fact]
		public void UnsignedOrTamperedLicenceIsNotValidNorStored()
		{
			byte[] tampered = new byte[128];
			new Random(1).NextBytes(tampered);
			// A genuine SHA-1 signature over the same code bytes from a new 1024-bit key, so only
			// the key is wrong; seed 1 makes the tampered bytes repeatable.
			byte[] otherKey = new System.Security.Cryptography.RSACryptoServiceProvider(1024).SignData(System.Text.Encoding.UTF8.GetBytes("name=Test"), new System.Security.Cryptography.SHA1Managed());

			foreach (byte[] sig in new[] {otherKey, tampered})
			{
				DupeDetectiveLicense license = DupeDetectiveLicense.Create(Licence(sig));

				Assert.False(license.ValidLicense);
				Assert.False(license.AllowDelete);
			}
			Assert.Null(Registry.CurrentUser.OpenSubKey(DupeDetective.REGISTRYKEY));
		}
	}
}
