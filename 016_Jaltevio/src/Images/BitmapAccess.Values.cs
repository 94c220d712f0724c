namespace Jaltevio.Images
{
    /// <summary>
    /// The held part of BitmapAccess: the bitmap it gives access to.
    /// </summary>
    public partial class BitmapAccess
    {
        private IBitmap m_bitmap;

        internal unsafe BitmapAccess(IBitmap bitmap)
            : this((global::Jaltevio.System.Template.NativeCell12*)null)
        {
            // The bitmap is held as given, and Bitmap hands back the same reference.
            m_bitmap = bitmap;
        }

        public virtual IBitmap Bitmap
        {
            get
            {
                return m_bitmap;
            }
        }
    }

    /// <summary>
    /// The held part of BitmapAccessProperties: what the access is for and the format wanted.
    /// </summary>
    public partial class BitmapAccessProperties
    {
        /// <summary>
        /// Options start at Read until set.
        /// </summary>
        private BitmapAccessOptionsEnum m_options = BitmapAccessOptionsEnum.Read;
        private IFormat m_format;

        public unsafe BitmapAccessProperties()
            : this((global::Jaltevio.System.Template.NativeCell14*)null)
        {
        }

        public virtual BitmapAccessOptionsEnum Options
        {
            get
            {
                return m_options;
            }
            set
            {
                m_options = value;
            }
        }

        public virtual IFormat Format
        {
            get
            {
                return m_format;
            }
            set
            {
                m_format = value;
            }
        }

        /// <summary>
        /// The clone holds the same format reference as this object, so changing that format shows
        /// through both.
        /// </summary>
        public virtual object Clone()
        {
            BitmapAccessProperties clone = new BitmapAccessProperties();
            clone.m_options = m_options;
            clone.m_format = m_format;
            return clone;
        }
    }
}
