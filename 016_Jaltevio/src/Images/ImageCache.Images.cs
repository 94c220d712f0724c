namespace Jaltevio.Images
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.IO;

    /// <summary>
    /// The cache part of ImageCache: the images are held here, oldest first; adding one past
    /// MaximumSize lets the oldest go until the cache fits again.
    /// </summary>
    public unsafe partial class ImageCache
    {
        private List<IImage> m_images = new List<IImage>();
        private long m_maximumSize = long.MaxValue;

        internal ImageCache()
            : this((global::Jaltevio.Interop.Template.NativeCell28*)null)
        {
        }

        public virtual long MaximumSize
        {
            get
            {
                return m_maximumSize;
            }
            set
            {
                m_maximumSize = value;
                Trim();
            }
        }

        /// <summary>
        /// The bytes of the cached images.
        /// </summary>
        public virtual long Size
        {
            get
            {
                long size = 0;
                foreach (IImage image in m_images)
                {
                    size += ByteSize(image);
                }
                return size;
            }
        }

        public virtual void Add(IImage image)
        {
            m_images.Remove(image);
            m_images.Add(image);
            Trim();
        }

        public virtual void Remove(IImage image)
        {
            m_images.Remove(image);
        }

        public virtual void Clear()
        {
            m_images.Clear();
        }

        /// <summary>
        /// The cached image read from the file, or null.
        /// </summary>
        public virtual IImage Image(string fileName)
        {
            string path = Path.GetFullPath(fileName);
            foreach (IImage image in m_images)
            {
                string imageFileName = (image as global::Jaltevio.IO.ISaveable) != null ? (image as global::Jaltevio.IO.ISaveable).FileName : null;
                if (!string.IsNullOrEmpty(imageFileName) && string.Equals(Path.GetFullPath(imageFileName), path, StringComparison.OrdinalIgnoreCase))
                {
                    return image;
                }
            }
            return null;
        }

        /// <summary>
        /// Lets the oldest images go while the cache is over its maximum; the newest stays.
        /// </summary>
        private void Trim()
        {
            while (m_images.Count > 1 && Size > m_maximumSize)
            {
                m_images.RemoveAt(0);
            }
        }

        private static long ByteSize(IImage image)
        {
            return (image.Format != null && image.Size != null) ? image.Format.ByteSize(image.Size) : 0;
        }
    }
}
