/*
 * Holds the scan options and persists them as string values under a per-user registry key: the
 * constructor loads them and SaveSettings writes them back.
 */
using System.Windows.Forms;
using Microsoft.Win32;
using System.Security;

namespace torvavan
{
	public class Preferences
	{
		public Preferences()
		{
			try
			{
				RegistryKey key = Registry.CurrentUser.OpenSubKey(DupeDetective.REGISTRYKEY);	
				if (null != key)
				{
					// Field initializers run before this body, so when the key is missing the
					// defaults stay. Booleans are stored as "1" or "0", and any other stored text
					// reads as false.
					_bUseSha = key.GetValue("Sha", "1").ToString() == "1";
					_bScanSubdirectories = key.GetValue("Sub", "1").ToString() == "1";
					_strDifferencingTool = key.GetValue("Diff", "windiff.exe").ToString();
					key.Close();
				}
			}
			catch (SecurityException)
			{
				MessageBox.Show("Program prohibited from saving options due to .net security settings", "Options not saved", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		
		private bool _bUseSha = true;
		public bool UseSha
		{
			get
			{
				return _bUseSha;
			}
			set
			{
				_bUseSha = value;
			}
		}

		private bool _bScanSubdirectories = true;
		public bool ScanSubdirectories
		{
			get
			{
				return _bScanSubdirectories;
			}
			set
			{
				_bScanSubdirectories = value;
			}
		}
		private string _strDifferencingTool = "windiff.exe";
		public string DifferencingTool
		{
			get
			{
				return _strDifferencingTool;
			}
			set
			{
				_strDifferencingTool = value;
			}
		}
		public void SaveSettings()
		{
			try
			{
				// Opened writable, and created if absent, so the first save builds the key.
				RegistryKey key = Registry.CurrentUser.OpenSubKey(DupeDetective.REGISTRYKEY, true);	
				if (null == key)
				{
					key = Registry.CurrentUser.CreateSubKey(DupeDetective.REGISTRYKEY);
				}
				if (null != key)
				{
					// Written in the same "1"/"0" form that the constructor parses.
					key.SetValue("Sha", (_bUseSha ? "1" : "0"));
					key.SetValue("Sub", (_bScanSubdirectories ? "1" : "0"));
					key.SetValue("Diff", _strDifferencingTool);
					key.Close();
				}
			}
			catch (SecurityException)
			{
                MessageBox.Show("Program prohibited from saving options due to .net security settings", "Options not saved", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
	}
}
