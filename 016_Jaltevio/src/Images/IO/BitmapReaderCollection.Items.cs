namespace Jaltevio.Images.IO
{
    using global::Jaltevio.Geometry;
    using global::Jaltevio.IO;
    using global::Jaltevio.System;
    using global::System;
    using global::System.Collections.Generic;
    using global::System.IO;

    /// <summary>
    /// The list part of the bitmap readers: the readers are held here, in the order they were
    /// added, which is the order of preference when a file is read.
    /// </summary>
    public partial class BitmapReaderCollection
    {
        private List<IBitmapReader> m_readers = new List<IBitmapReader>();

        internal unsafe BitmapReaderCollection()
            : this((global::Jaltevio_.System.Template.NativeBitmapReaderCollection*)null)
        {
        }

        public virtual int Count
        {
            get
            {
                return m_readers.Count;
            }
        }

        public virtual IBitmapReader this[int index]
        {
            get
            {
                return m_readers[index];
            }
            set
            {
                m_readers[index] = value;
                m_dirty = true;
            }
        }

        public virtual void Add(IBitmapReader item)
        {
            m_readers.Add(item);
            m_dirty = true;
        }

        public virtual void Insert(int index, IBitmapReader item)
        {
            m_readers.Insert(index, item);
            m_dirty = true;
        }

        public virtual bool Remove(IBitmapReader item)
        {
            m_dirty = true;
            return m_readers.Remove(item);
        }

        public virtual void RemoveAt(int index)
        {
            m_readers.RemoveAt(index);
            m_dirty = true;
        }

        public virtual void Clear()
        {
            m_readers.Clear();
            m_dirty = true;
        }

        public virtual bool Contains(IBitmapReader item)
        {
            return m_readers.Contains(item);
        }

        public virtual int IndexOf(IBitmapReader item)
        {
            return m_readers.IndexOf(item);
        }

        /// <summary>
        /// The readers listing the extension (given with or without its dot), in order.
        /// </summary>
        public virtual IBitmapReaderCollection Find(string extension, bool caseSensitive)
        {
            string wanted = extension.TrimStart('.');
            StringComparison comparison = caseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            BitmapReaderCollection result = new BitmapReaderCollection();
            foreach (IBitmapReader reader in m_readers)
            {
                foreach (string readerExtension in reader.Extensions)
                {
                    if (string.Equals(readerExtension.TrimStart('.'), wanted, comparison))
                    {
                        result.Add(reader);
                        break;
                    }
                }
            }
            return result;
        }

        public virtual IBitmapReader FindFirst(string extension, bool caseSensitive)
        {
            IBitmapReaderCollection found = Find(extension, caseSensitive);
            return found.Count == 0 ? null : found[0];
        }

        /// <summary>
        /// The readers of the file's extension; every one of them is tried by Read, in order.
        /// </summary>
        public virtual IBitmapReaderCollection Find(string fileName, ConversionOptionsEnum conversionOptions)
        {
            return Find(Path.GetExtension(fileName), false);
        }

        /// <summary>
        /// Asks the readers of the file's extension in turn; the first that knows the file answers.
        /// </summary>
        public virtual bool GetFormat(string fileName, out ICoordinates size, out IFormat format, out ConversionOptionsEnum conversionOptions, out IException exception)
        {
            size = null;
            format = null;
            conversionOptions = ConversionOptionsEnum.Default;
            exception = null;
            foreach (IBitmapReader reader in Find(fileName, ConversionOptionsEnum.Default))
            {
                if (reader.GetFormat(fileName, out size, out format, out conversionOptions, out exception))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Reads the file into image with the first reader of its extension. A bare name is looked
        /// for in the image folders; a file no reader lists throws.
        /// </summary>
        public virtual void Read(string fileName, IImage image, ConversionOptionsEnum conversionOptions, IExtendedPropertyDictionary extendedProperties)
        {
            string path = Globals.FindImageFile(fileName);
            FirstReader(path).Read(path, image, null, conversionOptions, extendedProperties);
        }

        /// <summary>
        /// A new image that the first reader of the file's extension reads.
        /// </summary>
        public virtual IImage Read(string fileName, ConversionOptionsEnum conversionOptions, IExtendedPropertyDictionary extendedProperties)
        {
            string path = Globals.FindImageFile(fileName);
            return FirstReader(path).Read(path, conversionOptions, extendedProperties) as IImage;
        }

        private IBitmapReader FirstReader(string fileName)
        {
            IBitmapReaderCollection readers = Find(fileName, ConversionOptionsEnum.Default);
            if (readers.Count == 0)
            {
                throw new global::System.Exception(string.Format(Library.LocalizedString("No reader found for {0}"), fileName));
            }
            return readers[0];
        }
    }
}
