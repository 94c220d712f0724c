/*
 * Lists folder and file paths under a directory. The constructor names the object and seeds the
 * single pattern "*.*", and Filter reads the foRecursive, foFolders and foFiles bits to decide
 * what to gather. Files come from GetFiles, which runs the operating system's wildcard search once
 * per pattern. When CaseSensitive is set, each hit is checked again against the literal pieces of
 * the pattern using InvariantCulture comparisons. Results are full paths, returned in a new
 * collection on each call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Jaltevio;
using Jaltevio.System;

namespace Jaltevio.IO
{
	public class PatternFilter : IFilter, IExtendedPropertiesContainer
	{
		public PatternFilter()
		{
			m_properties = new ExtendedPropertyDictionary();
			this.m_properties.Add(new ExtendedProperty(new LIString("Property.Object.Name"), "PatternFilter"));

			this.m_patterns = new StringCollection();
			this.m_patterns.Add("*.*");
		}

		#region IFilter Members

		public IStringCollection Filter(string path, FilterOptionEnum filterOptions)
		{
			global::System.IO.DirectoryInfo currentPathInfo = new global::System.IO.DirectoryInfo(path);
			IStringCollection filterResult = new StringCollection();

			bool recursive = (filterOptions & FilterOptionEnum.foRecursive) == FilterOptionEnum.foRecursive;

			// A root drive that is not ready yields an empty result instead of reaching the
			// enumeration below.
			if (!IsReady(currentPathInfo))
				return filterResult;

			if ((filterOptions & FilterOptionEnum.foFolders) == FilterOptionEnum.foFolders)
			{
				// This folder listing does not skip hidden or system folders, unlike the recursive
				// file search in GetFiles.
				global::System.IO.DirectoryInfo[] folderInfoList = currentPathInfo.GetDirectories("*", recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly);
				foreach (global::System.IO.DirectoryInfo folderInfo in folderInfoList)
					filterResult.Add(folderInfo.FullName);
			}

			// Each pattern runs its own search, so a file that matches two patterns appears twice
			// in the result.
			foreach (string pattern in this.m_patterns)
			{
				if ((filterOptions & FilterOptionEnum.foFiles) == FilterOptionEnum.foFiles)
				{
					IList<FileInfo> fileInfo = new List<FileInfo>();
					this.GetFiles(currentPathInfo, pattern, recursive, ref fileInfo);

					foreach (FileInfo fileinfo in fileInfo)
					{
						if (this.m_caseSensitive == true)
						{
							bool matchPattern = true;
							// The pattern is cut at each wildcard: "ab*cd?ef" gives "ab", "cd" and
							// "ef", so the name must start with "ab", contain "cd" somewhere and
							// end with "ef". The middle pieces are not checked for order or
							// position.
							string[] files = pattern.Split(new string[] { "*", "?" }, StringSplitOptions.None);

							if (files.GetLength(0) != 0)
							{
								if (fileinfo.Name.StartsWith(files[0], StringComparison.InvariantCulture) == false)
									matchPattern = false;

								for (int i = 1; i < files.GetLength(0) - 1; i++)
								{
									if (fileinfo.Name.IndexOf(files[i], StringComparison.InvariantCulture) == -1)
										matchPattern = false;
								}

								if (fileinfo.Name.EndsWith(files[files.GetLength(0) - 1], StringComparison.InvariantCulture) == false)
									matchPattern = false;

								if (matchPattern == true)
									filterResult.Add(fileinfo.FullName);
							}
							else if (fileinfo.Name.StartsWith(pattern, StringComparison.InvariantCulture))
								filterResult.Add(fileinfo.FullName);
						}
						else
							filterResult.Add(fileinfo.FullName);
					}
				}
			}

			return filterResult;
		}

		public IExtendedPropertyDictionary ExtendedProperties
		{
			get { return m_properties; }
		}
		public bool ExtendedPropertyExists(LIString name)
		{
			return this.m_properties.ContainsKey(name);
		}

		public IStringCollection Patterns
		{
			get { return this.m_patterns; }
			// Assigning a collection that is not a StringCollection stores a copy of its patterns.
			set
			{
				// A StringCollection is kept as the same reference, so later changes to it change
				// what Filter searches, and null is stored as null.
				StringCollection patterns = value as StringCollection;
				if (patterns == null && value != null)
				{
					patterns = new StringCollection();
					foreach (string pattern in value)
						patterns.Add(pattern);
				}
				this.m_patterns = patterns;
			}
		}
		public bool CaseSensitive
		{
			get { return m_caseSensitive; }
			set{this.m_caseSensitive = value;}
		}


		#endregion

		#region non-publics

		/// <summary>
		/// Searches depth-first. Subfolders that are neither hidden nor system are searched before
		/// this folder's own files are appended, so deeper files come earlier in the shared list.
		/// </summary>
		private void GetFiles(global::System.IO.DirectoryInfo directory, string searchPattern, bool recursive, ref IList<FileInfo> fileInfoList)
		{
			if (recursive)
			{
				global::System.IO.DirectoryInfo[] subDirectories = directory.GetDirectories();

				foreach (global::System.IO.DirectoryInfo subDirectory in subDirectories)
				{
					if (((subDirectory.Attributes & FileAttributes.Hidden) != FileAttributes.Hidden) && ((subDirectory.Attributes & FileAttributes.System) != FileAttributes.System))
						this.GetFiles(subDirectory, searchPattern, recursive, ref fileInfoList);
				}
			}
			FileInfo[] fileInfoTemp = directory.GetFiles(searchPattern, SearchOption.TopDirectoryOnly);

			foreach (FileInfo file in fileInfoTemp)
			{

				fileInfoList.Add(file);
			}
		}

		bool IsReady(global::System.IO.DirectoryInfo directory)
		{
			// Only a root, which has no parent, is checked through the drive it names. Any
			// non-root path counts as ready without a check that it exists.
			return directory.Parent != null || new DriveInfo(directory.Name).IsReady;
		}

		#endregion
		private StringCollection m_patterns;
		private ExtendedPropertyDictionary m_properties;
		/// <summary>
		/// False by default, in which case Filter adds every file the operating system search
		/// returns.
		/// </summary>
		private bool m_caseSensitive;
	}
}
