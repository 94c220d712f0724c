/*
 * Supplies file-system facts about a path as named string properties. PreviewNames offers the
 * property names that fit a folder or a file. PreviewExtendedProperties fills a dictionary with
 * values for the requested names that the matching default list contains. The folder and file name
 * lists are rebuilt on every call, and each name is read by a switch in the matching AddProperty
 * overload. A value is added only for a name not yet in the dictionary and only when it is
 * non-empty, so existing entries are never replaced.
 */
using System;
using System.IO;

using Jaltevio.System;

namespace Jaltevio.IO.Preview
{
	using DirectoryInfo = global::System.IO.DirectoryInfo;
	using File = global::System.IO.File;
	public class DefaultPreviewExtendedPropertiesGenerator : IPreviewExtendedPropertiesGenerator, IPreviewGenerator
	{
		#region IPreviewExtendedPropertiesGenerator Members

		public void PreviewExtendedProperties(string fileName, ILIStringCollection propertyNames, IExtendedPropertyDictionary properties)
		{
			// The ".." entry gets no properties, and neither does a path that is neither a folder
			// nor a file.
			if (fileName=="..")
				return;

			if (!Directory.Exists(fileName) && !File.Exists(fileName))
				return;


			if (Directory.Exists(fileName))
			{
				DirectoryInfo fileInfo = new DirectoryInfo(fileName);

				foreach (LIString name in propertyNames)
				{
					// The default name list is rebuilt for every requested name, and requested
					// names outside it are ignored.
					if (DefaultFolderPropertyNames().Contains(name))
						this.AddProperty(fileInfo, name, properties);
				}
			}
			
			
			if (File.Exists(fileName))
			{
				FileInfo fileInfo = new FileInfo(fileName);

				foreach (LIString name in propertyNames)
				{
					if (DefaultFilePropertyNames().Contains(name))
						this.AddProperty(fileInfo, name, properties);
				}
			}
					
		}

		public string Description
		{
			get{return "Default Preview Properties Generator";}
		}
		public IStringCollection Extensions
		{
			// The "*" entry is returned in a fresh collection each time, so a caller can change it
			// without affecting this generator.
			get{StringCollection exts = new StringCollection(); exts.Add("*"); return exts;}
		}

		public void PreviewNames(string fileName, ILIStringCollection itemNames)
		{
			ILIStringCollection names = new LIStringCollection();

			// A path that is neither a folder nor a file leaves names empty, so nothing is added
			// to itemNames.
			if (Directory.Exists(fileName))
				names = DefaultFolderPropertyNames();

			if (File.Exists(fileName))
				names = DefaultFilePropertyNames();

			// Names already present are skipped, so repeated calls add no duplicates.
			foreach (LIString name in names)
				if (!itemNames.Contains(name))
					itemNames.Add(name);
		}

		#endregion

		#region Noms et valeurs de propriétés par défaut

		private static ILIStringCollection DefaultFolderPropertyNames()
		{
			ILIStringCollection names = new LIStringCollection();
			names.Add(new LIString("Folder.CreationTime"));
			names.Add(new LIString("Folder.FullName"));
			names.Add(new LIString("Folder.LastAccessTime"));
			names.Add(new LIString("Folder.LastWriteTime"));
			names.Add(new LIString("Folder.Name"));
			names.Add(new LIString("Folder.RootName"));
			names.Add(new LIString("Folder.ParentName"));


			return names;
		}
		private void AddProperty(DirectoryInfo folderInfo, LIString propertyName, IExtendedPropertyDictionary properties)
		{
			if (!properties.ContainsKey(propertyName))
			{
				string val;

				switch (propertyName.Value)
				{
					case "Folder.CreationTime":
						// Written as the current culture's short date and long time joined by one
						// space; every date property in both overloads uses this format.
						val = folderInfo.CreationTime.ToShortDateString()+" "+folderInfo.CreationTime.ToLongTimeString();
						break;

					case "Folder.FullName":
						val = folderInfo.FullName;
						break;

					case "Folder.LastAccessTime":
						val = folderInfo.LastAccessTime.ToShortDateString()+" "+folderInfo.LastAccessTime.ToLongTimeString ();
						break;
					case "Folder.LastWriteTime":
						val = folderInfo.LastWriteTime.ToShortDateString()+" "+folderInfo.LastWriteTime.ToLongTimeString();
						break;
					case "Folder.Name":
						val = folderInfo.Name;
						break;

					case "Folder.RootName":
						val = folderInfo.Root.Name;
						break;

					case "Folder.ParentName":
						// A root folder has no parent, so this yields an empty string and the
						// property is left out below.
						val = folderInfo.Parent != null ? folderInfo.Parent.Name : "";
						break;

					default: val = "";
						break;
				}


				// Empty values are dropped rather than stored; for example, a file with no
				// extension gets no File.Extension entry.
				if (val!="")
				{
					properties.Add(propertyName, new ExtendedProperty(propertyName, val));
				}
			}

		}
		private static ILIStringCollection DefaultFilePropertyNames()
		{
			ILIStringCollection names = new LIStringCollection();
			names.Add(new LIString("File.CreationTime"));
			names.Add(new LIString("File.DirectoryName"));
			names.Add(new LIString("File.Extension"));
			names.Add(new LIString("File.FullName"));
			names.Add(new LIString("File.IsReadOnly"));
			names.Add(new LIString("File.LastWriteTime"));
			names.Add(new LIString("File.LastAccessTime"));
			names.Add(new LIString("File.Length"));
			names.Add(new LIString("File.Name"));
			// These two Folder names describe the folder that contains the file, and are read from
			// its directory.
			names.Add(new LIString("Folder.Name"));
			names.Add(new LIString("Folder.FullName"));
			

			return names;
		}
		private void AddProperty(FileInfo fileInfo, LIString propertyName, IExtendedPropertyDictionary properties)
		{
			if (!properties.ContainsKey(propertyName))
			{
				string val;

				switch (propertyName.Value)
				{
					case "File.CreationTime":
						val = fileInfo.CreationTime.ToShortDateString()+" "+fileInfo.CreationTime.ToLongTimeString();
						break;

					case "File.DirectoryName":
						val = fileInfo.DirectoryName;
						break;

					case "File.Extension":
						val = fileInfo.Extension;
						break;

					case "File.FullName":
						val = fileInfo.FullName;
						break;

					case "File.IsReadOnly":
						val = fileInfo.IsReadOnly.ToString();
						break;

					case "File.LastWriteTime":
						val = fileInfo.LastWriteTime.ToShortDateString()+" "+fileInfo.LastWriteTime.ToLongTimeString();
						break;

					case "File.LastAccessTime":
						val = fileInfo.LastAccessTime.ToShortDateString()+" "+fileInfo.LastAccessTime.ToLongTimeString ();
						break;

					case "File.Length":
						val = fileInfo.Length.ToString();
						break;

					case "File.Name":
						val = fileInfo.Name;
						break;

					case "Folder.Name":
						val = fileInfo.Directory.Name;
						break;

					case "Folder.FullName":
						// Gives the same value as File.DirectoryName.
						val = fileInfo.DirectoryName;
						break;

					default: val = "";
						break;
				}


				if (val!="")
				{
					properties.Add(propertyName, new ExtendedProperty(propertyName, val));
				}
			}
		}
		#endregion
	}
}
