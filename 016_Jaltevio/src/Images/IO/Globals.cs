using System.Runtime.CompilerServices;

namespace Jaltevio.Images.IO
{
    /// <summary>
    /// Process-wide image-input switch, stored in Module1.
    /// </summary>
    public class Globals
    {
        public static bool IgnoreRotation
        {
            get
            {
                return Module1.bplz();
            }
            set
            {
                Module1.bply(value);
            }
        }

        private static global::Jaltevio.System.IStringCollection m_imageFolders;

        /// <summary>
        /// Folders that Image.Read looks in, in order, for a file name not found as given.
        /// </summary>
        public static global::Jaltevio.System.IStringCollection ImageFolders
        {
            get
            {
                if (m_imageFolders == null)
                {
                    m_imageFolders = new global::Jaltevio.System.StringCollection();
                }
                return m_imageFolders;
            }
        }

        /// <summary>
        /// The path an image file is read from: fileName itself when it exists or is rooted, else
        /// the first of the image folders that holds it. A bare name found nowhere throws
        /// FileNotFoundException.
        /// </summary>
        internal static string FindImageFile(string fileName)
        {
            if (global::System.IO.File.Exists(fileName) || global::System.IO.Path.IsPathRooted(fileName))
            {
                return fileName;
            }
            foreach (string folder in ImageFolders)
            {
                string path = global::System.IO.Path.Combine(folder, fileName);
                if (global::System.IO.File.Exists(path))
                {
                    return path;
                }
            }
            throw new global::System.IO.FileNotFoundException(string.Format(Library.LocalizedString("File not found: {0}"), fileName), fileName);
        }

        private static global::Jaltevio.Images.IO.BitmapReaderCollection m_bitmapReaders;

        /// <summary>
        /// The bitmap readers, in order of preference.
        /// </summary>
        public static global::Jaltevio.Images.IO.IBitmapReaderCollection BitmapReaders
        {
            get
            {
                if (m_bitmapReaders == null)
                {
                    m_bitmapReaders = new global::Jaltevio.Images.IO.BitmapReaderCollection();
                    // The engine's own readers are listed first.
                    Module1.AddBitmapReaders(m_bitmapReaders);
                    // Then the library's own reader of PNG files, through .NET.
                    m_bitmapReaders.Add(new global::Jaltevio.Images.IO.DotNETImageReader());
                }
                return m_bitmapReaders;
            }
        }

        private static global::Jaltevio.Images.IO.BitmapWriterCollection m_bitmapWriters;

        /// <summary>
        /// The bitmap writers, in order of preference.
        /// </summary>
        public static global::Jaltevio.Images.IO.IBitmapWriterCollection BitmapWriters
        {
            get
            {
                if (m_bitmapWriters == null)
                {
                    m_bitmapWriters = new global::Jaltevio.Images.IO.BitmapWriterCollection();
                    // The engine's own writers are listed first.
                    Module1.AddBitmapWriters(m_bitmapWriters);
                }
                return m_bitmapWriters;
            }
        }
    }
}
