/*
 * Checks a license block against an embedded RSA public key and records the result. ExtractLicense
 * cuts the License element out of a larger text, VerifyLicense checks the signature over its Code
 * element, and WriteLicense stores an accepted block under the current user's registry.
 */
using System;
using System.Xml;
using System.Text;
using System.Windows.Forms;
using System.Security.Cryptography;
using Microsoft.Win32;

namespace torvavan
{
	public class LicenseBase
	{
		private const string strPublic = "<RSAKeyValue><Modulus>1K6Id0dL7ihGzlBEj1dP3evqlE25eLs6VWqoafpxgjA4kwsfbPgEyPCJB4iFMUbVOEz7aAbD9na8mRkW8ahK92D0WOTiPDjYjdjX8PxzhBFki/Hix/7R7XT76C4pPfEvMkBukYsURyIy6mBdqdneW4O8eJ3jyYj5n5Fyrw8DYHE=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
		private bool _LicenseVerified=false;

		public bool ValidLicense
		{
			get {return _LicenseVerified;}
			set {_LicenseVerified=value;}
		}

		protected LicenseBase()
		{
		}

		public string ExtractLicense(string strLicenseXml)
		{
			string strLicense=String.Empty;
			if(strLicenseXml != null)
			{
				int offset = strLicenseXml.IndexOf("<License>");
				
				if(offset>-1)
				{
					int end = strLicenseXml.IndexOf("</License>");
					if(end>-1)
					{
						// Keeps everything from the first opening tag through the end of the first
						// closing tag; for example, "ab<License>c</License>" gives offset 2, end
						// 12 and length 20, which is the whole element.
						strLicense=strLicenseXml.Substring(offset,(end+"</License>".Length)-offset);
					}
				}
			}
			return strLicense;
		}
		
		protected bool VerifyLicense(string strLicenseXml)
		{
			// An empty string, which ExtractLicense returns when no element is found, fails here
			// without any parsing.
			if(strLicenseXml.Length==0)
			{
				return false;
			}

			RSACryptoServiceProvider rsaCsp = (RSACryptoServiceProvider)RSACryptoServiceProvider.Create();
			rsaCsp.FromXmlString(strPublic);

			XmlDocument xmldoc = new XmlDocument();
			xmldoc.LoadXml(strLicenseXml);

			XmlElement code =  xmldoc.GetElementsByTagName("Code")[0] as XmlElement;			
			XmlElement signature = xmldoc.GetElementsByTagName("Signature")[0] as XmlElement;

			byte[] bytesCode = Convert.FromBase64String(code.InnerText);
			byte[] bytesSignature = Convert.FromBase64String(signature.InnerText);

			// Only the first Code and Signature elements count. Both are base64, and the signature
			// must be an RSA signature of the decoded Code bytes using SHA-1.
			bool bVerified = rsaCsp.VerifyData(bytesCode,new SHA1Managed(),bytesSignature);			
			rsaCsp.Clear();
			
			string message = UTF8Encoding.UTF8.GetString(bytesCode);
			return bVerified;
		}

		protected void WriteLicense(string strLicense, string strRegistryKey)
		{				
			// The subkey is opened for writing, and it is created if it does not exist yet.
			RegistryKey key = Registry.CurrentUser.OpenSubKey(strRegistryKey,true);								
			if(key == null)
			{
				key =Registry.CurrentUser.CreateSubKey(strRegistryKey);
			}

			if(key != null)
			{
				key.SetValue("License",strLicense);
			}				
		}
	}
}
