/*
 * Gathers static helpers used across the application: selecting file readers and writers by data
 * type and building file-dialog filter strings from them, finding image data and bitmap-shape
 * attributes in a window, deciding whether object sets hold measurements, binding controls to help
 * topics, writing and reading colors as XML, checking and sorting plugin libraries, and assorted
 * path, folder, string and memory utilities. Most of them read global library state such as the
 * registered readers and writers, the loaded libraries, the error handler or the application's
 * help provider. Reverse is used by ExceptionHandler to parse messages backwards.
 */
using System;
using System.Collections.Generic;

using Jaltevio.Windows;
using Jaltevio.IO;
using Jaltevio.Images;
using Jaltevio.ObjectSets;
using Jaltevio.Geometry.TwoD;
using WeifenLuo.WinFormsUI.Docking;

using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Reflection;

using Aphelion4;

using Microsoft.CSharp;
using System.CodeDom;
using System.CodeDom.Compiler;
using File = System.IO.File;
using DirectoryInfo = System.IO.DirectoryInfo;

namespace Aphelion4
{
    public static class Helper
    {
        #region File reading/writing

        /// <summary>
        /// Matches on exact Type equality, so a reader registered for a base or derived type is not
        /// returned.
        /// </summary>
        public static IReaderCollection Readers(Type type)
        {
            ReaderCollection readers = new ReaderCollection();
            foreach (IReader reader in Jaltevio.IO.Globals.Readers)
            {
                if (type == reader.Type)
                    readers.Add(reader);
            }
            return readers;
        }

        public static IWriterCollection Writers(Type type)
        {
            WriterCollection writers = new WriterCollection();
            foreach (IWriter writer in Jaltevio.IO.Globals.Writers)
            {
                if (type == writer.Type)
                    writers.Add(writer);
            }
            return writers;
        }


        /// <summary>
        /// Orders readers by their first extension; Array.Sort with two arrays reorders vals in
        /// step with keys. Every reader must have at least one extension, and the order among
        /// readers with equal first extensions is not guaranteed because the sort is not stable.
        /// </summary>
        public static IReaderCollection Sort(IReaderCollection readers)
        {
            string[] keys = new string[readers.Count];
            IReader[] vals = new IReader[readers.Count];
            for (int i = 0; i < keys.Length; i++)
            {
                keys[i] = readers[i].Extensions[0];
                vals[i] = readers[i];
            }
            Array.Sort(keys, vals);
            IReaderCollection frs = new ReaderCollection();
            foreach (IReader key in vals)
            {
                frs.Add(key);
            }
            return frs;
        }

        /// <summary>
        /// Builds one file-dialog filter entry. With description "TIFF" and extensions tif and
        /// tiff, ext becomes "*.tif;*.tiff" after the trailing semicolon is cut, giving "TIFF
        /// (*.tif;*.tiff) | *.tif;*.tiff". The reader needs at least one extension, otherwise
        /// Substring gets a length of -1.
        /// </summary>
        public static string GetFilter(IReader reader)
        {
            string ext = "";
            foreach (string extension in reader.Extensions)
            {
                ext += "*." + extension + ";";
            }
            ext = ext.Substring(0, ext.Length - 1);

            return string.Format("{0} ({1}) | {1}", reader.Description, ext);
        }
        /// <summary>
        /// Each entry is prefixed with "|" and Substring(1) removes the leading one, so the
        /// collection must hold at least one reader or Substring fails on the empty string.
        /// </summary>
        public static string GetFilter(IReaderCollection readers)
        {
            string filter = "";
            foreach (IReader reader in readers)
            {
                filter = String.Format("{0}|{1}", filter, GetFilter(reader));
            }
            return filter.Substring(1);
        }

        /// <summary>
        /// Same construction as the reader overload, applied to a writer's description and
        /// extensions.
        /// </summary>
        public static string GetFilter(IWriter writer)
        {
            string ext = "";
            foreach (string extension in writer.Extensions)
            {
                ext += "*." + extension + ";";
            }
            ext = ext.Substring(0, ext.Length - 1);

            return string.Format("{0} ({1}) | {1}", writer.Description, ext);
        }

        /// <summary>
        /// Same joining as the reader collection overload; an empty collection makes Substring(1)
        /// fail.
        /// </summary>
        public static string GetFilter(IWriterCollection writers)
        {
            string filter = "";
            foreach (IWriter writer in writers)
            {
                filter = String.Format("{0}|{1}", filter, GetFilter(writer));
            }
            return filter.Substring(1);
        }

        #endregion

        #region Windows functions

        /// <summary>
        /// Returns the first item in the window's data list that is either an image or a device, in
        /// list order; a device listed before an image wins.
        /// </summary>
        public static object GetImageData(IWindow window) 
		{ 
			if (window == null) return null;
			foreach (object data in window.Data)
			{
				if (data is IImage)
					return data;
				if (data is Jaltevio.System.IDevice)
					return data;
			}
			return null;
		}
		#endregion

		#region Segmentation tool related functions

        /// <summary>
        /// Returns something only when the window holds image or device data. It scans the data
        /// list from the end, so the last matching bitmap-shape attribute is found; index 0 is
        /// never examined because the loop stops before it.
        /// </summary>
        internal static ISpatialAttribute GetDefaultAutomaticAttribute(IWindow window)
		{
			object data = GetImageData(window);
			if (window != null && data != null)
			{
				for (int i = window.Data.Count - 1; i > 0; --i)
				{
					if (window.Data[i] is ISpatialAttribute && (window.Data[i] as ISpatialAttribute).DataType.Equals(typeof (IBitmapShape)))
					{
						return window.Data[i] as ISpatialAttribute;
					}
				}
			}
			return null;
		}

        /// <summary>
        /// More than three attributes always counts as measurements. With exactly three, the set
        /// counts as measured only when none of them is named KEY, compared case-insensitively.
        /// Fewer than three never does.
        /// </summary>
        internal static bool AutomaticOSHasMeasurements(IObjectSet automaticOS)
        {
            if (automaticOS == null)
                return false;

            //0,1: KEY
            if (automaticOS.Attributes.Count > 3)
                return true;
            if (automaticOS.Attributes.Count == 3)
            {
                foreach (Jaltevio.System.LIString key in automaticOS.Attributes.Keys)
                {
                    if (String.Compare(key.Value, "KEY", true) == 0)
                        return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Requires at least one object and more than one attribute.
        /// </summary>
        internal static bool InteractiveOSHasMeasurements(IObjectSet interactiveOS)
        {
            return interactiveOS != null &&
                    interactiveOS.Objects.Count > 0 &&
                    interactiveOS.Attributes.Count > 1;
        }
		#endregion

		#region Help File

		/// <summary>
		/// An empty or null topic clears the keyword and returns early, leaving the navigator and
		/// show-help settings as they were. Otherwise the topic is localized before being used as
		/// the keyword.
		/// </summary>
		public static void SetHelp(HelpProvider helpProvider, Control control, string topic)
		{
			if (string.IsNullOrEmpty(topic))
			{
				helpProvider.SetHelpKeyword(control, null);
				return;
			}
			helpProvider.SetHelpKeyword(control, Jaltevio.Library.LocalizedString(topic));
			helpProvider.SetHelpNavigator(control, HelpNavigator.Topic);
			helpProvider.SetShowHelp(control, true);
		}

        /// <summary>
        /// Uses the application-wide help provider.
        /// </summary>
        public static void SetHelp(Control control, string topic)
        {
            SetHelp(Aphelion4.Application.HelpProvider, control, topic);
        }

        public static void SetHelp(Control[] controls, string topic)
        {
            foreach (Control control in controls)
            {
                SetHelp(control, topic);
            }
        }

		/// <summary>
		/// Only the direct children in the collection are bound; nested controls are not visited.
		/// </summary>
		public static void SetHelp(ControlCollection controls, string topic)
		{
			foreach (Control control in controls)
			{
				SetHelp(control, topic);
			}
		}

		#endregion

		#region XML

        public static Version Version4000 = new Version(4, 0, 0);
        public static Version Version4001 = new Version(4, 0, 1);
        public static Version Version4002 = new Version(4, 0, 2);
        public static Version Version4003 = new Version(4, 0, 3);

        /// <summary>
        /// Alpha is not written, and the numbers use the invariant culture so files read the same
        /// on any locale.
        /// </summary>
        public static void WriteXml(XmlWriter xmlWriter, System.Drawing.Color color, string tagName)
        {
            xmlWriter.WriteStartElement(tagName);
            xmlWriter.WriteAttributeString("R", color.R.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
            xmlWriter.WriteAttributeString("G", color.G.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
            xmlWriter.WriteAttributeString("B", color.B.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// The reader must be positioned on the tagName start element, because the attributes are
        /// read from the current node before ReadStartElement consumes it. A missing attribute
        /// makes int.Parse throw, and values outside 0 to 255 make FromArgb throw; the result is
        /// always fully opaque.
        /// </summary>
        public static void ReadXml(XmlReader xmlReader, out System.Drawing.Color color, string tagName)
        {
            string R = xmlReader.GetAttribute("R");
            string G = xmlReader.GetAttribute("G");
            string B = xmlReader.GetAttribute("B");
            color = System.Drawing.Color.FromArgb(int.Parse(R, System.Globalization.NumberFormatInfo.InvariantInfo),
                                                    int.Parse(G, System.Globalization.NumberFormatInfo.InvariantInfo),
                                                    int.Parse(B, System.Globalization.NumberFormatInfo.InvariantInfo));
            xmlReader.ReadStartElement(tagName);
        }
        #endregion

        #region Generic file location

        /// <summary>
        /// Matching is a case-insensitive substring test, so "Foo.dll" also matches a path ending
        /// in "MyFoo.dll". For native libraries only the library list is searched and assembly is
        /// left untouched; for managed ones it is set to the matching loaded assembly.
        /// </summary>
        internal static bool IsLoaded(string assemblyName, ref Assembly assembly)
		{
			if (!Jaltevio.System.Helper.IsDotNetAssembly(assemblyName))
			{
                foreach (string s in Jaltevio.Library.Libraries)
				{
					if (s.ToLower().Contains(assemblyName.ToLower()))
						return true;
				}
			}
			else
			{
				//search in loaded modules
                Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
				foreach (Assembly loadedAssembly in assemblies)
				{
					// Dynamic assemblies are skipped because Location is not supported for them.
					if (!loadedAssembly.IsDynamic && loadedAssembly.Location.ToLower().Contains(assemblyName.ToLower()))
					{
						assembly = loadedAssembly;
						return true;
					}
				}
			}
			return false;
		}

        /// <summary>
        /// Splits library paths into managed, native-driver and other native lists, which the
        /// caller passes in and which are appended to, not cleared. Relative paths are resolved
        /// against the executable's folder. A missing file is reported and skipped, and other
        /// errors go to the library handler, so one bad entry does not stop the rest.
        /// </summary>
        internal static void SortLibraries(string[] libraryNames, List<string> nativeLibraries, List<string> nativeDriverLibraries, List<string> managedLibraries)
		{
			foreach (string s in libraryNames)
			{
				string libraryPath = s;
				if (!Path.IsPathRooted(libraryPath)) //relative path
				{
					libraryPath = new FileInfo(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + "\\" + libraryPath).FullName;
				}

				try
				{
					if (!File.Exists(libraryPath)) // Check file exists
					{
						MessageBox.Show(string.Format(Jaltevio.Library.LocalizedString("File not found '{0}'"), libraryPath), Aphelion4.Application.AssemblyProduct, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        continue;
					}

					if (Jaltevio.System.Helper.IsDotNetAssembly(libraryPath))
					{
						managedLibraries.Add(libraryPath);
					}
					else
					{
						// Native libraries whose path contains "jaltevio.driver" go to their own
						// list so they can be handled apart from the rest.
						if (libraryPath.ToLower().Contains("jaltevio.driver"))
                        {
                            nativeDriverLibraries.Add(libraryPath);
                        }
                        else
						{
							nativeLibraries.Add(libraryPath);
						}
					}
                 }
				catch (Exception e)
				{
					Jaltevio.Library.ExceptionHandler.HandleException(e);
				}
			}
		}
		#endregion

		#region String manipulation

		/// <summary>
		/// Reverses by UTF-16 code units.
		/// </summary>
		public static string Reverse(string s)
		{
			char[] charArray = s.ToCharArray();
			Array.Reverse(charArray);
			return new string(charArray);
		}

		#endregion

		#region Image window

        /// <summary>
        /// Unlike GetImageData, devices are ignored and only an image is returned.
        /// </summary>
        public static IImage GetFirstImage(IWindow window)
		{
			if (window == null)
                return null;

			foreach (object data in window.Data)
			{
                if (data is IImage)
                    return data as IImage;
			}

            return null;
		}

		#endregion

		#region Folders

		/// <summary>
		/// Create a folder on the file system.
		/// </summary>
		/// <param name="folderName"></param>
		public static void CreateFolder(string folderName)
		{
			// DirectoryInfo.Create also builds any missing parent folders. A failure is rethrown
			// as a plain Exception whose localized message includes the original message; the
			// original exception is not attached as the inner exception.
			DirectoryInfo dirInfo = new DirectoryInfo(folderName);
			if (!dirInfo.Exists)
			{
				try
				{
					dirInfo.Create();
				}
				catch (Exception ex)
				{
					throw new Exception(string.Format(Jaltevio.Library.LocalizedString("ds.Impossible to create folder '{0}'. Please contact your system administrator.\nError details: {1}\n"), folderName, ex.Message));
				}
			}
		}
		#endregion

		#region Relative paths

		/// <summary>
		/// Returns a relative path string from a full path (absolutePath) based on a reference path (referencePath).
		/// </summary>
		/// <param name="referencePath">The reference path that defines the origin of the directory hierarchy.</param>
		/// <param name="absolutePath">The path to convert. Can specify either a file or a directory.</param>
		/// <returns>The relative path</returns>
		public static string RelativePath(string referencePath, string absolutePath)
		{
            // Paths starting with two backslashes (UNC shares) are returned as given.
            if (absolutePath.Length > 2 && 
                absolutePath.Substring(0, 2) == @"\\")
                return absolutePath;

            try
            {
                // MakeRelativeUri treats the last segment of referencePath as a file name: from
                // "C:\Data\proj.xml", "C:\Data\img\a.tif" becomes "img/a.tif" with forward
                // slashes, while a reference of "C:\Data" without a trailing separator gives
                // "Data/img/a.tif". UnescapeDataString turns escapes such as %20 back into spaces,
                // and any parsing failure returns the absolute path.
                return Uri.UnescapeDataString(new Uri(referencePath).MakeRelativeUri(new Uri(absolutePath)).ToString());
            }
            catch
            {
                return absolutePath;
            }
        }
		#endregion

        #region Memory

        /// <summary>
        /// Uses a WMI query on the physical memory modules; two modules of 8589934592 bytes each
        /// give 8192 + 8192 = 16384.
        /// </summary>
        public static double TotalRAMInMB()
        {
            string Query = "SELECT Capacity FROM Win32_PhysicalMemory";
            System.Management.ManagementObjectSearcher searcher = new System.Management.ManagementObjectSearcher(Query);
            double total = 0.0;
            foreach (System.Management.ManagementObject mo in searcher.Get())
            {
                // Capacity is in bytes for each installed module; all modules are summed.
                total += Convert.ToUInt64(mo.Properties["Capacity"].Value) / (1024.0 * 1024.0);
            }
            // Returns 0 when WMI returns no memory module.
            return total;
        }
        #endregion
    }
}
