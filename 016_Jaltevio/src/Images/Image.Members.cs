using System;
using System.Collections.Generic;
using System.IO;
using Jaltevio.Drawing;
using Jaltevio.Geometry;
using Jaltevio.IO;
using Jaltevio.Images.IO;
using Jaltevio.Measurements;
using Jaltevio.System;

namespace Jaltevio.Images
{
    /// <summary>
    /// The members of Image that the engine's side of the class held: its size, format,
    /// resolution, bitmap, palette, values and properties are held here, and Read finds its file.
    /// </summary>
    public partial class Image
    {
        private static LIString m_namePropertyName = new LIString("Property.Object.Name");

        private ICoordinates m_size;
        private IFormat m_format;
        private IResolution m_resolution;
        private IBitmap m_bitmap;
        private IPalette m_palette;
        private IExtendedPropertyDictionary m_extendedProperties;
        private Dictionary<string, object> m_values = new Dictionary<string, object>();
        private bool m_disableEvents;
        private global::System.DateTime m_eventsDisabledDate;
        private string m_fileName;
        private string m_suggestedFileName;
        private bool m_saved;
        private bool m_mustBeSaved;
        private PredefinedImageCategoryEnum m_category;
        private global::System.DateTime m_lastModificationDate = global::System.DateTime.Now;

        public Image()
        {
            // The handle is made now, so the events reach the engine through an empty proxy.
            global::Jaltevio.Interop.SafeProxyHandle handle = this.ProxyHandle;
            global::System.GC.KeepAlive(this);
        }

        /// <summary>
        /// An image read from the file; a bare name is looked for in the image folders.
        /// </summary>
        public Image(string fileName)
            : this()
        {
            Read(fileName);
        }

        /// <summary>
        /// An empty image of that size, of 8-bit values stored in the order of its axes.
        /// </summary>
        public Image(ICoordinates size)
            : this()
        {
            Reformat(new UniformFormat(new StorageOrder(size.Axes.ToString().Replace(", ", ""))), size, ReformatOptionsEnum.roClearContent, null);
        }

        public Image(ICoordinates size, IFormat format)
            : this()
        {
            Reformat(format, size, ReformatOptionsEnum.roClearContent, null);
        }

        /// <summary>
        /// An image of that size and format over the pixels at address: it uses that memory in
        /// place when shareMemory is true, else a copy of it that it owns.
        /// </summary>
        public unsafe Image(global::System.IntPtr address, ICoordinates size, IFormat format, bool shareMemory)
            : this()
        {
            long byteSize = format.ByteSize(size);
            Memory memory = shareMemory ? new Memory(address, byteSize) : new Memory(byteSize, false);
            if (!shareMemory)
            {
                global::System.Buffer.MemoryCopy((void*)address, (void*)memory.Address, byteSize, byteSize);
            }
            m_format = format;
            m_size = size;
            m_bitmap = new Bitmap(size, memory);
        }

        /// <summary>
        /// A colour image over the .NET bitmap, of its size and its pixels' values (see SetBitmap),
        /// grey ones too.
        /// </summary>
        public Image(global::System.Drawing.Bitmap bitmap)
            : this()
        {
            SetBitmap(new Bitmap(bitmap, true));
        }

        /// <summary>
        /// A copy of the image: its size, format, resolution, pixels, palette and values.
        /// </summary>
        public Image(IImage image)
            : this()
        {
            Image source = (Image)image;
            m_size = source.m_size;
            m_format = source.m_format;
            m_resolution = source.m_resolution;
            m_bitmap = source.m_bitmap;
            m_palette = source.m_palette;
            m_values = new Dictionary<string, object>(source.m_values);
        }

        /// <summary>
        /// An image of the size, format, resolution and palette of image; its pixels and values
        /// are copied only when copyContent is true.
        /// </summary>
        public Image(IImage image, bool copyContent)
            : this(image)
        {
            if (copyContent == false)
            {
                m_bitmap = null;
                m_values.Clear();
            }
        }

        /// <summary>
        /// An image of the size, resolution and palette of image, in its format with the numeric
        /// type numericType; its values are copied, in that type, only when copyContent is true.
        /// </summary>
        public Image(IImage image, NumericTypeEnum numericType, bool copyContent)
            : this(image, copyContent)
        {
            if (m_format != null)
            {
                m_format = (IFormat)((global::System.ICloneable)m_format).Clone();
                m_format.NumericType = numericType;
            }
            global::System.Type type = Jaltevio.System.Helper.GetType(numericType);
            foreach (string key in new List<string>(m_values.Keys))
            {
                object[] bands = m_values[key] as object[];
                if (bands != null)
                {
                    // The source image's array is left as it was.
                    object[] converted = new object[bands.Length];
                    for (int band = 0; band < bands.Length; band++)
                        converted[band] = bands[band] == null ? null : global::System.Convert.ChangeType(bands[band], type);
                    m_values[key] = converted;
                }
                else if (m_values[key] != null)
                {
                    m_values[key] = global::System.Convert.ChangeType(m_values[key], type);
                }
            }
        }

        /// <summary>
        /// The .NET bitmap the image was made from, or a new one of the image's size; the values
        /// set on the image are painted on it (on a copy of the image's own bitmap): a number as
        /// grey, the first three bands of a value as red, green and blue, each held in 0..255.
        /// </summary>
        public virtual void ToBitmap(out global::System.Drawing.Bitmap bitmap)
        {
            Bitmap data = m_bitmap as Bitmap;
            if (data != null && data.DotNetBitmap != null)
            {
                bitmap = data.DotNetBitmap;
                if (m_values.Count == 0)
                {
                    return;
                }
                bitmap = new global::System.Drawing.Bitmap(bitmap);
            }
            else
            {
                ICoordinates size = this.Size;
                bitmap = new global::System.Drawing.Bitmap((int)size[0].Value, (int)size[1].Value);
            }
            for (int y = 0; y < bitmap.Height && m_values.Count > 0; y++)
            {
                for (int x = 0; x < bitmap.Width; x++)
                {
                    object value = this[new Coordinates(x, y)];
                    if (value == null)
                    {
                        continue;
                    }
                    global::System.Array bands = value as global::System.Array;
                    int red = Channel(bands != null ? bands.GetValue(0) : value);
                    int green = bands != null && bands.Length > 1 ? Channel(bands.GetValue(1)) : red;
                    int blue = bands != null && bands.Length > 2 ? Channel(bands.GetValue(2)) : red;
                    bitmap.SetPixel(x, y, global::System.Drawing.Color.FromArgb(red, green, blue));
                }
            }
        }

        private static int Channel(object value)
        {
            double number = value == null ? 0.0 : global::System.Convert.ToDouble(value);
            return (int)global::System.Math.Max(0.0, global::System.Math.Min(255.0, global::System.Math.Round(number)));
        }

        public virtual ICoordinates Size
        {
            get
            {
                return m_bitmap != null ? m_bitmap.Size : m_size;
            }
            set
            {
                Resize(value, ReformatOptionsEnum.roClearContent, null);
            }
        }

        public virtual IFormat Format
        {
            get
            {
                return m_format;
            }
        }

        public virtual IResolution Resolution
        {
            get
            {
                return m_resolution;
            }
            set
            {
                m_resolution = value;
            }
        }

        public virtual IPalette Palette
        {
            get
            {
                return m_palette;
            }
            set
            {
                m_palette = value;
            }
        }

        public virtual LIString Name
        {
            get
            {
                return ExtendedPropertyExists(m_namePropertyName) ? ExtendedProperties[m_namePropertyName].Value as LIString : null;
            }
            set
            {
                ExtendedPropertiesHelper.SetValue(this, m_namePropertyName, value);
            }
        }

        /// <summary>
        /// The value set at location, else the value of the pixel of the .NET bitmap the image is
        /// over, else null.
        /// </summary>
        public virtual object this[ICoordinates location]
        {
            get
            {
                object value;
                if (m_values.TryGetValue(location.ToString(), out value))
                    return value;
                Bitmap data = m_bitmap as Bitmap;
                return data != null ? data.Pixel(location) : null;
            }
            set
            {
                m_values[location.ToString()] = value;
                m_lastModificationDate = global::System.DateTime.Now;
            }
        }

        /// <summary>
        /// When the image's data (its values, bitmap, format or size) last changed.
        /// </summary>
        public virtual global::System.DateTime LastModificationDate
        {
            get { return m_lastModificationDate; }
        }

        /// <summary>
        /// Marks the image as of that category (binary, grey, label, color...): its Category is
        /// "Image.Category.Binary"...
        /// </summary>
        public virtual void SetCategory(PredefinedImageCategoryEnum category)
        {
            m_category = category;
            Category = new LIString("Image.Category." + category.ToString().Substring(3));
        }

        /// <summary>
        /// The image takes the bitmap's pixels. Over a .NET bitmap it takes the format of its
        /// values: 8-bit grey in XY, or 8-bit RGB in BXY of three bands.
        /// </summary>
        public virtual void SetBitmap(IBitmap data, DataOptionsEnum dataOptions)
        {
            m_bitmap = data;
            Bitmap pixels = data as Bitmap;
            if (pixels != null && pixels.Bands == 1)
            {
                m_format = new UniformFormat(new StorageOrder("XY"));
            }
            else if (pixels != null && pixels.Bands == 3)
            {
                Jaltevio.Images.Color.UniformColorFormat format = new Jaltevio.Images.Color.UniformColorFormat(new StorageOrder("BXY"));
                format.ColorSpace = Jaltevio.Images.Color.Globals.ColorSpaces["RGB"];
                m_format = format;
            }
            m_values.Clear();
            m_lastModificationDate = global::System.DateTime.Now;
        }

        public virtual void SetBitmap(IBitmap data)
        {
            SetBitmap(data, DataOptionsEnum.ReadWrite);
        }

        /// <summary>
        /// Gives the image the size; only roClearContent and roNone leave it with no values.
        /// </summary>
        public virtual void Resize(ICoordinates size, ReformatOptionsEnum reformatOptions, Padding padding)
        {
            Reformat(m_format, size, reformatOptions, padding);
        }

        public virtual void Reformat(IFormat format, ICoordinates size, ReformatOptionsEnum reformatOptions, Padding padding)
        {
            m_format = format;
            m_size = size;
            m_bitmap = null;
            if (reformatOptions == ReformatOptionsEnum.roNone || reformatOptions == ReformatOptionsEnum.roClearContent)
            {
                m_values.Clear();
            }
            m_lastModificationDate = global::System.DateTime.Now;
        }

        public virtual void Reformat(IFormat format, ReformatOptionsEnum reformatOptions)
        {
            Reformat(format, this.Size, reformatOptions, null);
        }

        public virtual IBitmapAccess BitmapAccess(IBitmapAccessProperties properties)
        {
            return new BitmapAccess(m_bitmap);
        }

        /// <summary>
        /// Loads the image from the file, a bare name being looked for in the image folders. Without a
        /// dataReader the registered bitmap readers read it.
        /// </summary>
        public virtual void Read(string fileName, ConversionOptionsEnum conversionOptions, IBitmapReader dataReader, IExtendedPropertiesReaderCollection extendedPropertiesReaders)
        {
            string path = global::Jaltevio.Images.IO.Globals.FindImageFile(fileName);
            if (dataReader != null)
            {
                dataReader.Read(path, this, null, conversionOptions, this.ExtendedProperties);
            }
            else
            {
                global::Jaltevio.Images.IO.Globals.BitmapReaders.Read(path, this, conversionOptions, this.ExtendedProperties);
            }
            m_fileName = path;
            m_saved = true;
            global::System.GC.KeepAlive(this);
        }

        /// <summary>
        /// Saves the image with dataWriter, or with the first registered writer of the file's
        /// extension.
        /// </summary>
        public virtual void Write(string fileName, ConversionOptionsEnum conversionOptions, IBitmapWriter dataWriter, IExtendedPropertiesWriterCollection extendedPropertiesWriters)
        {
            if (dataWriter != null)
            {
                dataWriter.Write(fileName, this, conversionOptions);
            }
            else
            {
                global::Jaltevio.Images.IO.Globals.BitmapWriters.Write(fileName, this, conversionOptions);
            }
            m_fileName = fileName;
            m_saved = true;
            global::System.GC.KeepAlive(this);
        }

        public virtual IExtendedPropertyDictionary ExtendedProperties
        {
            get
            {
                if (m_extendedProperties == null)
                {
                    m_extendedProperties = new ExtendedPropertyDictionary();
                }
                return m_extendedProperties;
            }
        }

        public virtual bool ExtendedPropertyExists(LIString name)
        {
            return m_extendedProperties != null && m_extendedProperties.ContainsKey(name);
        }

        public virtual ILIStringCollection ThumbnailNames
        {
            get
            {
                return new LIStringCollection();
            }
        }

        public virtual IImageCollection Thumbnails(ILIStringCollection previewNames, ISizeCollection sizes)
        {
            IImageCollection thumbnails = new ImageCollection();
            thumbnails.Add(this);
            return thumbnails;
        }

        public virtual ILIStringCollection PreviewExtendedPropertyNames
        {
            get
            {
                return new LIStringCollection();
            }
        }

        /// <summary>
        /// The image's own extended properties among those named.
        /// </summary>
        public virtual IExtendedPropertyDictionary PreviewExtendedProperties(ILIStringCollection propertyNames)
        {
            IExtendedPropertyDictionary properties = new ExtendedPropertyDictionary();
            foreach (LIString name in propertyNames)
            {
                if (ExtendedPropertyExists(name))
                {
                    properties.Add(name, ExtendedProperties[name]);
                }
            }
            return properties;
        }

        public virtual string FileName
        {
            get
            {
                return m_fileName;
            }
            set
            {
                m_fileName = value;
            }
        }

        public virtual string SuggestedFileName
        {
            get
            {
                return m_suggestedFileName;
            }
            set
            {
                m_suggestedFileName = value;
            }
        }

        public virtual bool Saved
        {
            get
            {
                return m_saved;
            }
            set
            {
                m_saved = value;
            }
        }

        public virtual bool MustBeSaved
        {
            get
            {
                return m_mustBeSaved;
            }
            set
            {
                m_mustBeSaved = value;
            }
        }

        /// <summary>
        /// Writes the image to its file name; false when it has none.
        /// </summary>
        public virtual bool Save()
        {
            if (string.IsNullOrEmpty(m_fileName))
            {
                return false;
            }
            Write(m_fileName);
            return true;
        }

        /// <summary>
        /// While true the image raises no event; when its events come back on after its data
        /// changed meanwhile (a fill of the engine's, say), its previews have changed:
        /// ThumbnailsChanged is raised once.
        /// </summary>
        public virtual bool DisableEvents
        {
            get
            {
                return m_disableEvents;
            }
            set
            {
                if (value && !m_disableEvents)
                {
                    m_eventsDisabledDate = global::System.DateTime.Now;
                }
                bool changed = m_disableEvents && !value && m_lastModificationDate >= m_eventsDisabledDate;
                m_disableEvents = value;
                if (changed)
                {
                    raise_ThumbnailsChanged(this, new Jaltevio.Preview.PreviewsChangedEventArgs(ThumbnailNames));
                }
            }
        }

        /// <summary>
        /// A new image of the same size, format, resolution, palette, bitmap and values.
        /// </summary>
        public virtual object Clone()
        {
            Image clone = new Image();
            clone.m_size = m_size;
            clone.m_format = m_format;
            clone.m_resolution = m_resolution;
            clone.m_bitmap = m_bitmap;
            clone.m_palette = m_palette;
            clone.m_values = new Dictionary<string, object>(m_values);
            return clone;
        }
    }
}
