namespace Jaltevio.Images.IO
{
    using global::Jaltevio.IO;
    using global::Jaltevio.System;
    using global::System;
    using global::System.Collections.Generic;
    using global::System.IO;

    /// <summary>
    /// The list part of the bitmap writers: the writers are held here, in the order they were
    /// added, which is the order of preference when an image is written.
    /// </summary>
    public partial class BitmapWriterCollection
    {
        private List<IBitmapWriter> m_writers = new List<IBitmapWriter>();

        internal unsafe BitmapWriterCollection()
            : this((global::Jaltevio_.System.Template.NativeCollection*)null)
        {
        }

        public virtual int Count
        {
            get
            {
                return m_writers.Count;
            }
        }

        public virtual IBitmapWriter this[int index]
        {
            get
            {
                return m_writers[index];
            }
            set
            {
                // Unlike the reader and writer collections, changes here raise no events and
                // cannot be denied; only the dirty flag records them.
                m_writers[index] = value;
                m_dirty = true;
            }
        }

        public virtual void Add(IBitmapWriter item)
        {
            m_writers.Add(item);
            m_dirty = true;
        }

        public virtual void Insert(int index, IBitmapWriter item)
        {
            m_writers.Insert(index, item);
            m_dirty = true;
        }

        public virtual bool Remove(IBitmapWriter item)
        {
            // The dirty flag is set even when the writer is not held and false is returned.
            m_dirty = true;
            return m_writers.Remove(item);
        }

        public virtual void RemoveAt(int index)
        {
            m_writers.RemoveAt(index);
            m_dirty = true;
        }

        public virtual void Clear()
        {
            m_writers.Clear();
            m_dirty = true;
        }

        public virtual bool Contains(IBitmapWriter item)
        {
            return m_writers.Contains(item);
        }

        public virtual int IndexOf(IBitmapWriter item)
        {
            return m_writers.IndexOf(item);
        }

        /// <summary>
        /// The writers listing the extension (given with or without its dot), in order.
        /// </summary>
        public virtual IBitmapWriterCollection Find(string extension, bool caseSensitive)
        {
            string wanted = extension.TrimStart('.');
            StringComparison comparison = caseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            // A new collection is returned, and this one is left unchanged.
            BitmapWriterCollection result = new BitmapWriterCollection();
            foreach (IBitmapWriter writer in m_writers)
            {
                foreach (string writerExtension in writer.Extensions)
                {
                    if (string.Equals(writerExtension.TrimStart('.'), wanted, comparison))
                    {
                        result.Add(writer);
                        // The break adds a writer once, even when it lists the extension several
                        // times.
                        break;
                    }
                }
            }
            return result;
        }

        public virtual IBitmapWriter FindFirst(string extension, bool caseSensitive)
        {
            IBitmapWriterCollection found = Find(extension, caseSensitive);
            // The whole match list is built and its first entry is taken. No match gives null.
            return found.Count == 0 ? null : found[0];
        }

        /// <summary>
        /// Writes the image with the first writer of the file's extension. A file no writer lists
        /// throws.
        /// </summary>
        public virtual void Write(string fileName, IImage image, ConversionOptionsEnum conversionOptions)
        {
            // The lookup ignores case, so "out.PNG" finds a writer listing "png".
            IBitmapWriter writer = FindFirst(Path.GetExtension(fileName), false);
            if (writer == null)
            {
                throw new global::System.Exception(string.Format(Library.LocalizedString("No writer found for {0}"), fileName));
            }
            writer.Write(fileName, image, conversionOptions);
        }
    }
}
