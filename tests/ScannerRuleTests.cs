/*
 * Runs the duplicate scanner on a new folder from Ui.Folder and checks which files it puts
 * together. Scan sets the hash choice and the subfolder option, then runs the scan with a work
 * dialog that is never shown. Groups turns the result into sorted name lists, so the asserts do
 * not depend on the order of the scanner's table.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using Xunit;

namespace torvavan.Tests
{
	/// <summary>
	/// The rules the scan rests on, run on the scanner with a work dialog that is not shown.
	/// </summary>
	public class ScannerRuleTests
	{
		static DuplicateFileScanner Scan(string strDir, bool bSha, bool bSub)
		{
			return Scan(strDir, bSha, bSub, new WorkDialog());
		}

		static DuplicateFileScanner Scan(string strDir, bool bSha, bool bSub, WorkDialog wd)
		{
			Preferences prefs = new Preferences();
			prefs.UseSha = bSha;
			prefs.ScanSubdirectories = bSub;
			DuplicateFileScanner scanner = new DuplicateFileScanner(prefs);
			scanner.DirInfo = new DirectoryInfo(strDir);
			scanner.StartDuplicateScan(wd);
			return scanner;
		}

		/// <summary>
		/// Names are sorted inside each group, then groups are sorted by their first name, so two
		/// scans of the same files give equal arrays.
		/// </summary>
		static string[][] Groups(DuplicateFileScanner scanner)
		{
			return scanner.Duplicates.Values.Cast<DuplicateInfo>()
				.Select(di => di.Duplicates.Cast<FileInfo>().Select(fi => fi.Name).OrderBy(s => s).ToArray())
				.OrderBy(g => g[0]).ToArray();
		}

		[Fact]
		public void EqualContentIsGroupedAndOtherContentOrLengthIsNot()
		{
			string strDir = Ui.Folder();
			// Starts with the same text as a1.txt but is one byte longer, so only its length keeps
			// it out of the a group. near.txt has a1.txt's length but other content.
			File.WriteAllText(Path.Combine(strDir, "longer.txt"), "alpha content!");

			DuplicateFileScanner scanner = Scan(strDir, true, true);

			Assert.Equal(new[] {new[] {"a1.txt", "a2.txt", "a3.txt"}, new[] {"b 2.txt", "b1.txt"}}, Groups(scanner));
		}

		[Fact]
		public void EmptyFilesAreCountedButNeverGrouped()
		{
			WorkDialog wd = new WorkDialog();

			DuplicateFileScanner scanner = Scan(Ui.Folder(), true, true, wd);

			Assert.DoesNotContain(Groups(scanner), g => g.Contains("empty1"));
			// Ui.Folder makes nine files, the two empty ones among them, so a count of nine shows
			// they were analyzed though no group holds them.
			Assert.Contains("Total files analyzed: 9", Ui.Field<System.Windows.Forms.Label>(wd, "detailText").Text);
		}

		[Fact]
		public void AFileThatCannotBeReadIsLeftOut()
		{
			string strDir = Ui.Folder();

			// FileShare.None keeps the scanner from opening a2.txt while this stream is open,
			// which covers the whole scan.
			using (new FileStream(Path.Combine(strDir, "a2.txt"), FileMode.Open, FileAccess.ReadWrite, FileShare.None))
			{
				Assert.Equal(new[] {new[] {"a1.txt", "a3.txt"}, new[] {"b 2.txt", "b1.txt"}}, Groups(Scan(strDir, true, true)));
			}
		}

		[Fact]
		public void WithoutSubfoldersACopyInASubfolderIsLeftOut()
		{
			// Without subfolders, sub/a3.txt and "with space/b 2.txt" are not seen, so b1.txt has
			// no copy and no b group is left.
			DuplicateFileScanner scanner = Scan(Ui.Folder(), true, false);

			Assert.Equal(new[] {new[] {"a1.txt", "a2.txt"}}, Groups(scanner));
		}

		[Fact]
		public void MdFiveAndShaOneGroupTheSameCopiesUnderTheirOwnFullHashes()
		{
			string strDir = Ui.Folder();
			byte[] content = File.ReadAllBytes(Path.Combine(strDir, "a1.txt"));

			DuplicateFileScanner sha = Scan(strDir, true, true);
			DuplicateFileScanner md5 = Scan(strDir, false, true);

			// Each key is the uppercase hex digest, with its dashes removed and the byte length
			// appended; for "alpha content" that length is 13.
			Assert.Equal(Groups(sha), Groups(md5));
			// Both digests hold bytes below 16, which keep their leading zero.
			Assert.Contains(BitConverter.ToString(SHA1.Create().ComputeHash(content)).Replace("-", "") + content.Length, sha.Duplicates.Keys.Cast<string>());
			Assert.Contains(BitConverter.ToString(MD5.Create().ComputeHash(content)).Replace("-", "") + content.Length, md5.Duplicates.Keys.Cast<string>());
		}
	}
}
