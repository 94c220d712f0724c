/*
 * Static helpers used across the application: they pick readers and writers for a data type from
 * the global lists and turn them into file-dialog filter strings, find image or device data and
 * the default bitmap attribute in a window, decide whether object sets carry measurements, assign
 * help topics to controls, store colors in XML, sort library files into managed, native and
 * native-driver lists, and handle small path and string tasks. The methods do not share state with
 * each other. Several of them read application-wide objects (Globals, Application,
 * Jaltevio.Library) instead of taking them as parameters.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

using Jaltevio.Geometry.TwoD;
using Jaltevio.Images;
using Jaltevio.IO;
using Jaltevio.ObjectSets;
using Jaltevio.Windows;

namespace Aphelion4
{
    public static class Helper
    {
        #region Methods

        #region General

        /// <summary>Convert the given reader type in a IO.ReaderCollection.</summary>
        public static IReaderCollection Readers(Type type)
        {
            // A reader matches only when its Type equals the given type exactly, so readers
            // registered for a base or derived type are left out. The result keeps the order of
            // Globals.Readers and is empty when nothing matches.
            ReaderCollection c = new ReaderCollection();
            foreach (IReader r in Globals.Readers)
            {
                if (type == r.Type)
                {
                    c.Add(r);
                }
            }

            return c;
        }

        /// <summary>Convert the given writer type in a IO.WriterCollection.</summary>
        public static IWriterCollection Writers(Type type)
        {
            // Writers are matched by exact Type equality, the same way as readers.
            WriterCollection c = new WriterCollection();
            foreach (IWriter r in Globals.Writers)
            {
                if (type == r.Type)
                {
                    c.Add(r);
                }
            }

            return c;
        }

        /// <summary>Sort the given reader collection on readers file extension.</summary>
        public static IReaderCollection Sort(IReaderCollection readers)
        {
            // Each reader is keyed by its first extension only, so a reader with no extensions
            // throws here. Array.Sort with a keys array reorders readerSet in step with the keys,
            // using the default string comparison. That sort is not stable, so readers that share
            // a first extension can come out in any order.
            string[] extensionSet = new string[readers.Count];
            IReader[] readerSet = new IReader[readers.Count];
            for (int i = 0; i < extensionSet.Length; i++)
            {
                extensionSet[i] = readers[i].Extensions[0];
                readerSet[i] = readers[i];
            }

            Array.Sort(extensionSet, readerSet);

            ReaderCollection returnSet = new ReaderCollection();
            foreach (IReader reader in readerSet)
            {
                returnSet.Add(reader);
            }

            return returnSet;
        }
        #endregion

        #region Readers and Writers

        /// <summary>Return a string with all supported extensions of the given reader.</summary>
        public static string GetFilter(Jaltevio.IO.IReader reader)
        {
            string filter = "";

            foreach (string extension in reader.Extensions)
            {
                filter += "*." + extension + ";";
            }

            // The trailing ";" is trimmed. For Description "TIFF" and extensions {"tif","tiff"},
            // the result is "TIFF (*.tif;*.tiff) | *.tif;*.tiff". With no extensions, filter is
            // empty and Substring with length -1 throws ArgumentOutOfRangeException.
            filter = filter.Substring(0, filter.Length - 1);
            return String.Format("{0} ({1}) | {1}", reader.Description, filter);
        }

        /// <summary>Return a string with all supported extensions of all given readers.</summary>
        public static string GetFilter(IReaderCollection readers)
        {
            string filter = "";

            foreach (IReader reader in readers)
            {
                // Each pass prefixes "|", so readers A and B build "|A|B". The first character is
                // then cut off to give "A|B". An empty collection leaves "" and Substring(1)
                // throws.
                filter = String.Format("{0}|{1}", filter, GetFilter(reader));
            }

            return filter.Substring(1);
        }

        /// <summary>Return a string with all supported extensions of the given writer.</summary>
        public static string GetFilter(IWriter writer)
        {
            string filter = "";

            foreach (string extension in writer.Extensions)
            {
                filter += "*." + extension + ";";
            }

            // This trims the trailing ";" and formats the string the same way as the reader
            // overload.
            filter = filter.Substring(0, filter.Length - 1);
            return String.Format("{0} ({1}) | {1}", writer.Description, filter);
        }

        /// <summary>Return a string with all supported extensions of all given writers.</summary>
        public static string GetFilter(IWriterCollection writers)
        {
            string filter = "";

            foreach (IWriter writer in writers)
            {
                filter = String.Format("{0}|{1}", filter, GetFilter(writer));
            }

            // This strips the leading "|" added by the first pass, as in the reader overload, and
            // throws the same way on an empty collection.
            return filter.Substring(1);
        }
        #endregion

        #region OS Utilities

        /// <summary>Get the default input image data of the given window.</summary>
        public static object GetImageData(IWindow window)
        {
            // This returns the first entry in window.Data that is an image or a device, in data
            // order. A null window, or one with neither, yields null.
            if (window != null)
            {
                foreach (var data in window.Data)
                {
                    if (data is IImage) { return data; }
                    if (data is Jaltevio.System.IDevice) { return data; }
                }
            }

            return null;
        }

        internal static ISpatialAttribute GetDefaultAutomaticAttribute(IWindow window)
        {
            object image = GetImageData(window);

            if (window != null && image != null)
            {
                // The scan runs backwards so that the most recently added bitmap attribute wins.
                // Because it stops at i > 0, index 0 is never examined.
                for (int i = window.Data.Count - 1; i > 0; i--)
                {
                    if (window.Data[i] is ISpatialAttribute && ((window.Data[i] as ISpatialAttribute)).DataType.Equals(typeof(IBitmapShape)))
                    {
                        return window.Data[i] as ISpatialAttribute;
                    }
                }

                // When the window has no bitmap attribute of its own, this falls back to the
                // object set stored as an extended property on the image data. It then looks in
                // that set for the attribute named "BITMAP". A missing set, a missing attribute,
                // or an attribute that is not spatial all give null.
                IObjectSet automaticObjectSet = Jaltevio.System.ExtendedPropertiesHelper.Value[image, Application.Project.AutomaticObjectSetPropertyName] as IObjectSet;
                Jaltevio.System.LIString defaultAttributeName = new Jaltevio.System.LIString("BITMAP");

                if (automaticObjectSet != null && automaticObjectSet.Attributes.ContainsKey(defaultAttributeName))
                {
                    return automaticObjectSet.Attributes[defaultAttributeName] as ISpatialAttribute;
                }
            }

            return null;
        }

        internal static bool AutomaticOSHasMeasurements(IObjectSet automaticOS)
        {
            if (automaticOS == null) return false;
            // More than three attributes always counts as measured. With exactly three, the set
            // counts as measured only if none is named KEY, compared case-insensitively. For
            // example, {BITMAP, Key, X} gives false, {BITMAP, ID, AREA} gives true, and two or
            // fewer attributes give false.
            if (automaticOS.Attributes.Count > 3) return true;

            if (automaticOS.Attributes.Count == 3)
            {
                foreach (Jaltevio.System.LIString name in automaticOS.Attributes.Keys) { if (String.Compare(name.Value, "KEY", true) == 0) return false; }
                return true;
            }

            return false;
        }

        internal static bool InteractiveOSHasMeasurements(IObjectSet interactiveOS)
        {
            // This needs at least one object and more than one attribute. A set holding objects
            // with a single attribute is reported as having no measurements.
            return interactiveOS != null && interactiveOS.Objects.Count > 0 && interactiveOS.Attributes.Count > 1;
        }
        #endregion

        #region HelpProvider

        /// <summary>Define the given control to given help topic.</summary>
        public static void SetHelp(HelpProvider helpProvider, Control control, string topic)
        {
            if (String.IsNullOrEmpty(topic))
            {
                // A null or empty topic only clears the keyword. The navigator and the show-help
                // flag set by an earlier call stay as they were.
                helpProvider.SetHelpKeyword(control, null);
            }
            else
            {
                // The topic is localized before it is used as the help keyword.
                helpProvider.SetHelpKeyword(control, Jaltevio.Library.LocalizedString(topic));
                helpProvider.SetHelpNavigator(control, HelpNavigator.Topic);
                helpProvider.SetShowHelp(control, true);
            }
        }

        /// <summary>Define the given control to given help topic.</summary>
        public static void SetHelp(Control control, string topic)
        {
            // This overload uses the application-wide HelpProvider.
            SetHelp(Aphelion4.Application.HelpProvider, control, topic);
        }

        /// <summary>Define the given controls to the same help topic.</summary>
        public static void SetHelp(Control[] controls, string topic)
        {
            // Only the given controls are assigned. Their child controls are not visited.
            foreach (Control control in controls)
            {
                SetHelp(control, topic);
            }
        }

        /// <summary>Define the given controls to the same help topic.</summary>
        public static void SetHelp(ControlCollection controls, string topic)
        {
            // This iterates the collection's direct members only, with no recursion into nested
            // controls.
            foreach (Control control in controls)
            {
                SetHelp(control, topic);
            }
        }
        #endregion
        #endregion

        #region XmlReader and XmlWriter

        /// <summary>Write the given color to the given writer as R, G and B attributes.</summary>
        public static void WriteXml(XmlWriter xmlWriter, Color color, string tagName)
        {
            xmlWriter.WriteStartElement(tagName);
            // Components are written with invariant formatting so files read the same under any
            // culture. Alpha is not written, so a color read back through ReadXml is always
            // opaque.
            xmlWriter.WriteAttributeString("R", color.R.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
            xmlWriter.WriteAttributeString("G", color.G.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
            xmlWriter.WriteAttributeString("B", color.B.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
            xmlWriter.WriteEndElement();
        }

        /// <summary>Read the given color from the given reader as R, G and B attributes.</summary>
        public static void ReadXml(XmlReader xmlReader, out Color color, string tagName)
        {
            // The attributes must be read before ReadStartElement moves past the element, so the
            // reader has to be positioned on the tagName element. A missing attribute makes
            // Int32.Parse throw, and a value outside 0–255 makes Color.FromArgb throw.
            string R = xmlReader.GetAttribute("R");
            string G = xmlReader.GetAttribute("G");
            string B = xmlReader.GetAttribute("B");
            color = Color.FromArgb(Int32.Parse(R, System.Globalization.NumberFormatInfo.InvariantInfo), Int32.Parse(G, System.Globalization.NumberFormatInfo.InvariantInfo), Int32.Parse(B, System.Globalization.NumberFormatInfo.InvariantInfo));
            xmlReader.ReadStartElement(tagName);
        }
        #endregion

        #region Load library

        internal static bool IsLoaded(string assemblyName, ref Assembly assembly)
        {
            // For a non-.NET name, this only reports whether some entry in
            // Jaltevio.Library.Libraries contains the name, case-insensitively, and leaves
            // assembly unchanged. Matching is by substring, so "Foo" also matches "FooBar.dll".
            if (!Jaltevio.System.Helper.IsDotNetAssembly(assemblyName))
            {
                foreach (string outputAssembly in Jaltevio.Library.Libraries)
                {
                    if (outputAssembly.ToLower().Contains(assemblyName.ToLower()))
                    {
                        return true;
                    }
                }
            }
            else
            {
                foreach (Assembly currentAssembly in System.AppDomain.CurrentDomain.GetAssemblies())
                {
                    // Dynamic assemblies are skipped because reading Location on them throws
                    // NotSupportedException. The first loaded assembly whose path contains the
                    // name is returned through assembly.
                    if (!currentAssembly.IsDynamic && currentAssembly.Location.ToLower().Contains(assemblyName.ToLower()))
                    {
                        assembly = currentAssembly;
                        return true;
                    }
                }
            }

            return false;
        }

        internal static void SortLibraries(string[] libraryNames, List<string> nativeLibraries, List<string> nativeDriverLibraries, List<string> managedLibraries)
        {
            foreach (string name in libraryNames)
            {
                string libraryName = name;

                if (!Path.IsPathRooted(libraryName))
                {
                    // A relative name is resolved against the executable's folder. FullName
                    // normalizes segments such as "..\lib\x.dll" into an absolute path.
                    libraryName = new FileInfo(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + "\\" + libraryName).FullName;
                }

                try
                {
                    if (!File.Exists(libraryName))
                    {
                        MessageBox.Show(String.Format(Jaltevio.Library.LocalizedString("File not found '{0}'"), libraryName), Aphelion4.Application.AssemblyProduct, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // A missing file is reported in a message box and skipped, so the
                        // remaining names are still sorted.
                        continue;
                    }

                    if (Jaltevio.System.Helper.IsDotNetAssembly(libraryName))
                    {
                        managedLibraries.Add(libraryName);
                    }
                    else
                    {
                        // Native libraries whose path contains "jaltevio.driver" (case-insensitive)
                        // go to the driver list.
                        if (libraryName.ToLower().Contains("jaltevio.driver"))
                        {
                            nativeDriverLibraries.Add(libraryName);
                        }
                        else
                        {
                            nativeLibraries.Add(libraryName);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors are handled per file, so one bad library does not stop the loop.
                    Jaltevio.Library.ExceptionHandler.HandleException(ex);
                }
            }
        }
        #endregion

        #region Version declaration
        /// <summary>
        /// These are static, non-readonly fields. Version compares component by component, so
        /// Version4001 is greater than Version4000.
        /// </summary>
        public static Version Version4000 = new Version(4, 0, 0);
        public static Version Version4001 = new Version(4, 0, 1);
        public static Version Version4002 = new Version(4, 0, 2);
        public static Version Version4003 = new Version(4, 0, 3);
        #endregion

        #region Utility methods

        /// <summary>Reverse the given string characters.</summary>
        public static string Reverse(string s)
        {
            // This reverses UTF-16 code units, so surrogate pairs are split. A null s throws.
            char[] array = s.ToCharArray();
            Array.Reverse(array);
            return new string(array);
        }

        /// <summary>Try to get the first image if the window.</summary>
        public static IImage GetFirstImage(IWindow window)
        {
            // Unlike GetImageData, this ignores devices and returns only an IImage, or null.
            if (window == null)
            {
                return null;
            }

            foreach (object data in window.Data)
            {
                if (data is IImage)
                {
                    return data as IImage;
                }
            }

            return null;
        }

        /// <summary>Safely create the given folder name.</summary>
        public static void CreateFolder(string folderName)
        {
            DirectoryInfo info = new DirectoryInfo(folderName);

            // DirectoryInfo.Create would also succeed on an existing folder. The check means only
            // a real creation attempt can fail.
            if (!info.Exists)
            {
                try
                {
                    info.Create();
                }
                catch (Exception ex)
                {
                    // The failure is rethrown as a plain Exception whose localized message carries
                    // the folder name and the original message. The original exception is not
                    // attached as the inner exception.
                    throw new Exception(String.Format(Jaltevio.Library.LocalizedString("ds.Impossible to create folder '{0}'. Please contact your system administrator.\nError details: {1}\n"), folderName, ex.Message));
                }
            }
        }

        /// <summary>Define the relative path of an absolute path in respect of a reference path.</summary>
        public static string RelativePath(string referencePath, string absolutePath)
        {
            // A UNC path such as "\\server\share\a.tif" is returned unchanged, without trying to
            // make it relative.
            if (absolutePath.Length > 2 && absolutePath.Substring(0, 2) == @"\\")
            {
                return absolutePath;
            }

            try
            {
                // Both paths must be absolute. Otherwise the Uri constructor throws and the catch
                // returns absolutePath as given.
                Uri referenceUri = new Uri(referencePath);
                Uri absoluteUri = new Uri(absolutePath);

                // The reference is treated as a file, so its last segment is dropped. For example,
                // "C:\Data\p.xml" and "C:\Data\img\a b.tif" give "img/a b.tif", with forward
                // slashes and the "%20" unescaped back to a space. A reference of "C:\Data"
                // without a trailing backslash gives "Data/img/a b.tif".
                return Uri.UnescapeDataString(referenceUri.MakeRelativeUri(absoluteUri).ToString());
            }
            catch
            {
                return absolutePath;
            }
        }
        #endregion
    }
}
