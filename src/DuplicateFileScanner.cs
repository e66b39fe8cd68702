/*
 * Finds files with identical content under a folder, and under its subfolders when the preferences
 * ask for it, by hashing each non-empty file into a string key. StartDuplicateScan clears the
 * tables and counters, then ScanFiles walks the tree. AddFileInfo keeps the first path seen for
 * each key and builds a group once a second file matches. The dialog passed as the scan state gets
 * progress text and running totals before and after each file, and then the final status.
 */
using System;
using System.Collections;
using System.Security.Cryptography;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace torvavan
{
	public class DuplicateFileScanner
	{
		/// <summary>
		/// Hashtable of file hash codes that have been encountered thus far
		/// Key: hash code
		/// Value: file info
		/// </summary>
		private Hashtable _htFiles = null;

		/// <summary>
		/// Hashtable of suspected duplicates
		/// Key: hashcode
		/// Value: arraylist of suspected duplicates
		/// </summary>
		private Hashtable _htDuplicates = null;

		private BusyDialog _workingDialog;
		private DirectoryInfo _directoryInfo;
		private Preferences _prefs = null;

		private string _strStatus = string.Empty;
		private long _rate=0L;
		private long _filecount=0L;
		private long _totalFileSize=0;
		private DateTime _start;
		private TimeSpan _totalTime;		

		public DuplicateFileScanner(Preferences prefs)
		{				
			_prefs = prefs;
		}

		public IDictionary Duplicates
		{
			get {return _htDuplicates;}
		}
		
		public DirectoryInfo DirInfo
		{
			get {return _directoryInfo;}
			set {_directoryInfo=value;}
		}

		public bool HasResults
		{
			// _strStatus is set only when a scan completes or is cancelled, and a new scan does
			// not reset it, so this stays true once any scan has ended.
			get {return _strStatus.Length > 0;}
		}

		public void DisplayResults(BusyDialog results)
		{
			if(results != null)
			{
				results.Text =_strStatus;
				this.SetProgressText(_strStatus,results);
				results.DisplayResults();
			}
		}
		
		/// <summary>
		/// The WaitCallback run on a pool thread with the dialog that shows the scan. A cancel
		/// aborts this thread; the abort is reset and the figures so far are shown.
		/// </summary>
		public void StartDuplicateScan(object state)
		{
			_workingDialog = state as BusyDialog;
			_htFiles = new Hashtable();
			_htDuplicates = new Hashtable();
			_rate = 0L;
			_filecount = 0L;
			_totalFileSize = 0;
			_totalTime = TimeSpan.Zero;
			_start = DateTime.Now;

			try
			{
				ScanFiles(DirInfo);
				DisplayResults("Duplicate scan complete");
			}
			catch(ThreadAbortException)
			{
				Thread.ResetAbort();
				OnCancel();
			}
		}

		public DuplicateInfo GetDuplicateInfo(string strHashcode)
		{
			return _htDuplicates[strHashcode] as DuplicateInfo;
		}

		/// <summary>
		/// A hash with no group, or a file that is not in the group, changes nothing; a group stays
		/// in Duplicates even if it drops to one file or none.
		/// </summary>
		public void RemoveFile(FileInfo fileInfo,string strHashcode)
		{
			if(_htDuplicates.ContainsKey(strHashcode))
			{
				DuplicateInfo dup = _htDuplicates[strHashcode] as DuplicateInfo;
				if(dup != null)
				{
					dup.RemoveDuplicate(fileInfo);				
				}
			}
		}
		
		#region Private

		private void AddFileInfo(FileInfo fi, string strFilehash)
		{
			// if the file hash has already been encountered
			// add the file as a suspected duplicate
			// else our hashtable of files.
			if(_htFiles.ContainsKey(strFilehash))
			{
				DuplicateInfo dup;
				if(_htDuplicates.ContainsKey(strFilehash))
				{					
					dup = _htDuplicates[strFilehash] as DuplicateInfo;
					dup.AddSuspectedDuplicate(fi);					
				}
				else
				{					
					// The first file with this hash was kept only as a path in _htFiles, so it is
					// rebuilt as a FileInfo and added ahead of the new file; a group of n matching
					// files therefore holds all n.
					dup = new DuplicateInfo(strFilehash);
					dup.AddSuspectedDuplicate(new FileInfo(_htFiles[strFilehash] as string));
					dup.AddSuspectedDuplicate(fi);
					_htDuplicates.Add(strFilehash,dup);
				}								
			}
			else
			{				
				_htFiles.Add(strFilehash,fi.FullName);
			}
		}

		private void ScanFiles(DirectoryInfo di)
		{						
			if(di==null) return;
			FileInfo[] files = di.GetFiles();
			string strHashCode=String.Empty;
			string filename = String.Empty;

			foreach(FileInfo fi in files)
			{
				try
				{
					_filecount++;
					// Empty files are counted but not hashed, so they never appear in any group.
					if(fi.Length > 0)
					{
						// _totalFileSize is in bytes and _totalTime in milliseconds, so the result
						// is bytes per millisecond; for example, 5,120,000 bytes in 2,000 ms gives
						// 2560. It stays zero until some time has elapsed.
						_rate = (_totalTime.TotalMilliseconds==0)?0L:Convert.ToInt64(_totalFileSize/_totalTime.TotalMilliseconds);
						// A 60-character name is cut to its first 50 characters for display.
						filename = (fi.Name.Length > 50)?fi.Name.Substring(0,50):fi.Name;						
						
						this.SetProgressText("Analyzing file "+filename, _workingDialog);

						strHashCode = CalculateHashCode(fi);
						// An empty string means the file could not be opened or read, so it joins
						// no group, though its size still counts in the totals.
						if(strHashCode.Length > 0)
						{
							this.AddFileInfo(fi,strHashCode);
						}

						_totalFileSize +=fi.Length;
						_totalTime = DateTime.Now - _start;
		
						this.SetProgressText("Analyzing file "+filename, _workingDialog);
					}
				}
				catch(FileNotFoundException){}
			}

			// Subfolders are visited only after all files of the current folder.
			if(_prefs.ScanSubdirectories)
			{
				DirectoryInfo[] childDirs = di.GetDirectories();							
				foreach(DirectoryInfo childDir in childDirs)
				{
					// A subfolder that cannot be read is left out, as an unreadable file is.
					try
					{
						this.ScanFiles(childDir);
					}
					catch(UnauthorizedAccessException){}
				}	
			}
		}		

		private string CalculateHashCode(FileInfo fi)
		{			
			string strHashCode = string.Empty;
			try
			{
				FileStream fs = new FileStream
					(fi.FullName,
					System.IO.FileMode.Open,
					System.IO.FileAccess.Read,
					System.IO.FileShare.Read,
					131072);
			
				HashAlgorithm hash;
				// MD5 gives 16 bytes (32 hex digits) and SHA-1 gives 20 bytes (40 hex digits).
				if(_prefs.UseSha)
					hash = new SHA1CryptoServiceProvider();
				else
					hash = new MD5CryptoServiceProvider();

				try
				{
					hash.ComputeHash(fs);
				}
				finally
				{
					fs.Close();
				}
				byte[] code = hash.Hash;
				StringBuilder sb = new StringBuilder();
				foreach(byte b in code)
				{
					// Each byte becomes two uppercase hex digits; for example, 10 becomes "0A".
					sb.Append(String.Format("{0:X2}",b));
				}

				// the file length is appended to the hash code string to make
				// collisions between different files less likely.
				strHashCode = sb.ToString() + fi.Length.ToString();
			}
			catch(System.IO.IOException){}
			catch(System.UnauthorizedAccessException){}

			return strHashCode;
		}
				
		private void SetProgressText(string strProgress,BusyDialog progress)
		{
			progress.SetText(strProgress);
			progress.SetDetailText(GetStats());
		}

		private void OnCancel()
		{
			this.DisplayResults("Duplicate scan cancelled");			
		}

		private void DisplayResults(string strStatus)
		{
			// Setting the status here is what makes HasResults true.
			_strStatus =strStatus;
			this.DisplayResults(_workingDialog);
		}

		private string GetStats()
		{			
			double fElapsed = _totalTime.TotalMilliseconds/1000.0D;
			// _rate is in bytes per millisecond, so multiplying by 1000 gives bytes per second,
			// and integer division by 1024 gives whole kB per second; for example, 50 becomes 48.
			double fRate = (_rate*1000)/1024;

			return "Total files analyzed: " + _filecount.ToString() + "\r\n" +
				"Total scanned: " + _totalFileSize/1024 + " kB\r\n" + 
				"Duplicate groups: " + _htDuplicates.Count + "\r\n" + 
				"Duplicate files: " + GetDuplicateFileCount() + "\r\n" +
				"Total time: " + fElapsed.ToString("F") +" seconds" + "\r\n" +
				"Average speed: " + fRate + " kB/second";
		}

		private long GetDuplicateFileCount()
		{
			long count = 0L;
			// Counts every member of each group, including the first file found, so two groups of
			// three give 6.
			foreach(DuplicateInfo dupInfo in _htDuplicates.Values)
			{
				count += dupInfo.Duplicates.Count;
			}
			return count;
		}		
		#endregion
	}
}
