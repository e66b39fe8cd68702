/*
 * Holds the files that share one hash string, in the order they were added.
 */
using System.Collections;
using System;
using System.IO;

namespace torvavan
{
	public class DuplicateInfo
	{		
		private ArrayList _alDuplicates;
		private string _strHashcode;

		public DuplicateInfo()
		{	
			_alDuplicates = new ArrayList();
			_strHashcode = String.Empty;
		}

		public DuplicateInfo(string hashcode)
		{	
			_alDuplicates = new ArrayList();
			_strHashcode = hashcode;
		}

		public string Hashcode
		{
			get{return _strHashcode;}
			set{_strHashcode=value;}
		}

		/// <summary>
		/// Exposes the live list, so removals show through at once.
		/// </summary>
		public ICollection Duplicates
		{
			get{return _alDuplicates;}
		}

		public FileInfo GetFile(int index)
		{
			return _alDuplicates[index] as FileInfo;
		}
		
		public void AddSuspectedDuplicate(FileInfo duplicate)
		{
			_alDuplicates.Add(duplicate);
		}

		public void RemoveDuplicate(FileInfo duplicate)
		{
			// Removes the first entry equal to the argument; with no match the list is unchanged.
			_alDuplicates.Remove(duplicate);
		}
	}
}
