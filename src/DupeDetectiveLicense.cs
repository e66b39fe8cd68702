/*
 * Holds a single shared license object: Create makes it on the first call, checks the given text
 * and stores it in the registry when valid, and Instance returns it afterwards.
 */
using System;

namespace torvavan
{
	public sealed class DupeDetectiveLicense : LicenseBase
	{
		private static DupeDetectiveLicense _license=null;
		
		private DupeDetectiveLicense()
		{
		}

		public bool AllowDelete
		{
			get
			{
				return ValidLicense;
			}
		}
		
		public static DupeDetectiveLicense Instance
		{
			get{
				if(_license == null)
					throw new ApplicationException("License was not created");
				return _license;
			}
		}

		public static DupeDetectiveLicense Create(string strLicenseXml)
		{				
			if(_license==null)
			{
				_license = new DupeDetectiveLicense();
			}
			
			strLicenseXml = _license.ExtractLicense(strLicenseXml);
			// Each call overwrites the flag, so a later invalid text turns off a license that was
			// valid.
			_license.ValidLicense = _license.VerifyLicense(strLicenseXml);
			if(_license.ValidLicense)
			{
				_license.WriteLicense(strLicenseXml,DupeDetective.REGISTRYKEY);				
			}			

			return _license;
		}		
	}
}
