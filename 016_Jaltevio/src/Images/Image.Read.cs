using System;
using System.IO;
using Jaltevio.IO;
using Jaltevio.Images.IO;
using Jaltevio.System;

namespace Jaltevio.Images
{
    public partial class Image
    {
        public Image()
        {
            global::System.GC.KeepAlive(this);
        }

        /// <summary>
        /// Loads the image from the file. A name that is not found as given, and is not rooted, is
        /// looked for in each of Jaltevio.Images.IO.Globals.ImageFolders in their order; the first
        /// folder holding it wins. Without a dataReader the registered bitmap readers read it.
        /// </summary>
        public virtual void Read(string fileName, global::Jaltevio.IO.ConversionOptionsEnum conversionOptions, global::Jaltevio.Images.IO.IBitmapReader dataReader, global::Jaltevio.IO.IExtendedPropertiesReaderCollection extendedPropertiesReaders)
        {
            string path = FindFile(fileName);
            if (dataReader != null)
            {
                dataReader.Read(path, this, null, conversionOptions, this.ExtendedProperties);
            }
            else
            {
                global::Jaltevio.Images.IO.Globals.BitmapReaders.Read(path, this, conversionOptions, this.ExtendedProperties);
            }
            global::System.GC.KeepAlive(this);
        }

        /// <summary>
        /// The path Read takes fileName from: fileName itself when it exists or is rooted, else the
        /// first image folder that holds it. A bare name found nowhere throws FileNotFoundException.
        /// </summary>
        internal static string FindFile(string fileName)
        {
            if (File.Exists(fileName) || Path.IsPathRooted(fileName))
            {
                return fileName;
            }
            foreach (string folder in global::Jaltevio.Images.IO.Globals.ImageFolders)
            {
                string path = Path.Combine(folder, fileName);
                if (File.Exists(path))
                {
                    return path;
                }
            }
            throw new FileNotFoundException(string.Format(Library.LocalizedString("File not found: {0}"), fileName), fileName);
        }
    }
}
