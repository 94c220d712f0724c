/*
 * Reads PNG files through System.Drawing into Jaltevio images and describes itself as a reader for
 * the 'png' extension. A fresh read decodes the bitmap, checks whether every pixel has equal blue,
 * green and red, wraps it as a Jaltevio image and relabels an alpha colour space as plain RGB or
 * BGR. It remembers that image through a weak reference, together with the file name and last
 * write time. Reading into an existing target reuses the remembered image when the name and write
 * time still match, and decodes the file otherwise. CanRead and GetFormat only open the file to
 * learn its width and height.
 */
using System;
using Jaltevio.Images.IO;
using System.IO;
using Jaltevio.Interop;
using Jaltevio.Images;
using Jaltevio.System;
using Jaltevio.Geometry;
using Jaltevio.IO;
using File = System.IO.File;


namespace Jaltevio.Images.IO
{
  /// <summary>
  /// Image reader component. Allows image files in PNG format to be read into Jaltevio memory.
  /// </summary>
  public partial class DotNETImageReader : Jaltevio.Images.IO.IBitmapReader, IProxyContainer
  {
    public DotNETImageReader()
    {
      // Fills the Extensions collection with its sole entry.
      m_extensions.Add("png");
    }

      private Jaltevio.Images.Image Read(string fileName, out IException exception)
              {
                  exception = null;

                  // A still-live cached image for the same name is returned as is, without a
                  // write-time check. If it has been collected, the file is decoded again.
                  if (fileName == m_lastImageFileName)
                  {
                      Jaltevio.Images.Image lastImage = m_lastImage.Target as Jaltevio.Images.Image;
                      if (lastImage != null)
                          return lastImage;
                  }

                  try
                  {
                      global::System.Drawing.Bitmap bitmap = new global::System.Drawing.Bitmap(fileName);
                      int width = bitmap.Width;
                      int height = bitmap.Height;

                      // Locking as 32bpp ARGB gives a fixed four bytes per pixel in blue, green,
                      // red, alpha memory order, whatever the file's own pixel format.
                      global::System.Drawing.Imaging.BitmapData bd = bitmap.LockBits(new global::System.Drawing.Rectangle(0, 0, width, height),
                                                                             global::System.Drawing.Imaging.ImageLockMode.ReadOnly, global::System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                      int absStride = global::System.Math.Abs(bd.Stride);
                      bool grayscale = true;

                      unsafe
                      {
                          byte* ptr = (byte*)(void*)bd.Scan0;
                          // Bytes to skip at the end of each row beyond the pixel data; a row 100
                          // pixels wide holds 400 bytes of pixels.
                          int offset = absStride - width * 4;
                          byte red, green, blue;
                          // Both loops end at the first pixel whose blue, green and red differ; a
                          // fully grey image is scanned to the end.
                          for (int j = 0; j < height && grayscale != false; ++j)
                          {
                              for (int i = 0; i < width && grayscale != false; ++i)
                              {
                                  blue = ptr[0];
                                  green = ptr[1];
                                  red = ptr[2];

                                  if (blue != green || blue != red)
                                      grayscale = false;

                                  ptr += 4;
                              }
                              ptr += offset;
                          }
                      }
                      // Unlocked before the bitmap is handed to the Jaltevio image.
                      bitmap.UnlockBits(bd);


                      Jaltevio.Images.Image jaltevioImage = new Jaltevio.Images.Image(bitmap
                                                                );
                      // Removes only the alpha label from the colour space of the new image.
                      RemoveAlpha(jaltevioImage);

                      // Only images with blue, green and red equal at every pixel get the grey
                      // category.
                      if (grayscale)
                          jaltevioImage.SetCategory(PredefinedImageCategoryEnum.picGrey);
                     

                      // The image is held weakly, so it can still be collected. The write time is
                      // recorded for the freshness check on the target path.
                      m_lastImageFileName = fileName;
                      m_lastImage.Target = jaltevioImage;
                      m_lastImageWriteTime = File.GetLastWriteTime(fileName);

                      return jaltevioImage;
                  }
                  catch (global::System.Exception e)
                  {
                      // A decoding error comes back through the out parameter with a null image
                      // instead of being thrown.
                      exception = new Jaltevio.System.Exception(e);
                  }
                  return null;
              }

    #region IProxyContainer Members

    public SafeProxyHandle ProxyHandle
    {
      get { return m_proxyHandle; }
    }

    #endregion

    #region IReader Members

    /// <summary>
    /// Only whole-image reads are handled; any non-null region throws NotImplementedException.
    /// </summary>
    public void Read(string fileName, object target, Jaltevio.Geometry.IBox region, ConversionOptionsEnum conversionOptions,
      IExtendedPropertyDictionary extendedProperties)
    {
      if (region == null)
      {
        Read(fileName, target, conversionOptions, extendedProperties);
        return;
      }
      else
        throw new NotImplementedException();

    }

    public bool CanRead(string fileName, out ConversionOptionsEnum conversionOptions, out IException exception)
    {
      ICoordinates coordinates;
      IFormat format;
      return GetFormat(fileName, out coordinates, out format, out conversionOptions, out exception);
    }

    /// <summary>
    /// The size of the PNG, in the XY format of an image over a .NET bitmap. A file .NET cannot
    /// read answers false, with its exception.
    /// </summary>
    public bool GetFormat(string fileName, out ICoordinates size, out IFormat format, out ConversionOptionsEnum conversionOptions, out IException exception)
    {
      size = null;
      format = null;
      // Defaults are Promote and no exception. On failure, size and format stay null and the
      // exception is set.
      conversionOptions = ConversionOptionsEnum.Promote;
      exception = null;
      try
      {
        // The stream and the image are disposed as soon as the width and height are read, so the
        // file is not held open.
        using (FileStream stream = File.OpenRead(fileName))
        using (global::System.Drawing.Image file = global::System.Drawing.Image.FromStream(stream))
          size = new Coordinates(file.Width, file.Height);
        // Every file gets the same XY storage order, regardless of its pixel layout.
        format = new UniformFormat(new StorageOrder("XY"));
        return true;
      }
      catch (global::System.Exception e)
      {
        exception = new Jaltevio.System.Exception(e);
      }
      return false;
    }

    #endregion
    #region IPlugin Members

    public string Description
    {
      get { return ".NET Image Reader"; }
    }

    #endregion
    #region IDataComponent Members

    public IStringCollection Extensions
    {
      get { return m_extensions; }
    }


    #endregion
    #region IDataReader Members

    public object Read(string fileName)
    {
      return Read(fileName, ConversionOptionsEnum.Promote, null);
    }

    public object Read(string fileName, ConversionOptionsEnum conversionOptions)
    {
      return Read(fileName, conversionOptions, null);
    }

    /// <summary>
    /// The conversion options and extended properties are not used on this path. A read error
    /// yields null, and the inner exception is not passed on.
    /// </summary>
    public object Read(string fileName, ConversionOptionsEnum conversionOptions, IExtendedPropertyDictionary extendedProperties)
    {
      IException exception;
      Jaltevio.Images.Image image = Read(fileName, out exception);
      // Clearing the name means the next read of the same file, on either path, decodes it again
      // instead of reusing the weak cache.
      m_lastImageFileName = null;
      return image;
    }

    public void Read(string fileName, object target)
    {
      Read(fileName, target, ConversionOptionsEnum.Promote, null);
    }

    public void Read(string fileName, object target, ConversionOptionsEnum conversionOptions)
    {
      Read(fileName, target, conversionOptions, null);
    }

    /// <summary>
    /// The target is cast directly, so anything other than a Jaltevio.Images.Image throws
    /// InvalidCastException.
    /// </summary>
    public void Read(string fileName, object target, ConversionOptionsEnum conversionOptions, IExtendedPropertyDictionary extendedProperties)
    {
      Jaltevio.Images.Image image = (Jaltevio.Images.Image)target;
      // Reuse needs the same name and an unchanged last write time. The name is cleared at once,
      // so a cached image serves at most one such read.
      if (fileName == m_lastImageFileName && File.GetLastWriteTime(fileName) == m_lastImageWriteTime)
      {
        m_lastImageFileName = null;
        Jaltevio.Images.Image lastImage = m_lastImage.Target as Jaltevio.Images.Image;
        if (lastImage != null)
        {
          // The target takes the cached image's bitmap and palette instead of decoding the file
          // again.
          image.SetBitmap(lastImage.BitmapAccess(new BitmapAccessProperties()).Bitmap, DataOptionsEnum.ReadWrite);
          image.Palette = lastImage.Palette;
          if (extendedProperties != null)
            extendedProperties.Add(image.ExtendedProperties, true);
          return;
        }
      }

      // Fresh decode: the .NET bitmap is wrapped, its palette entries become a Jaltevio palette,
      // and the alpha label is removed as on the other read path.
      global::System.Drawing.Bitmap bitmap = new global::System.Drawing.Bitmap(fileName);
      image.SetBitmap(new Jaltevio.Images.Bitmap(bitmap));
      image.Palette = new Jaltevio.Drawing.Palette(bitmap.Palette.Entries);
      RemoveAlpha(image);
      if (extendedProperties != null)
        extendedProperties.Add(image.ExtendedProperties, true);    
    }

    public Type Type
    {
      get { return typeof(Jaltevio.Images.IImage); }
    }

    /// <summary>
    /// No writer is paired with this reader: the getter always returns null and the setter ignores
    /// its value.
    /// </summary>
    public Jaltevio.IO.IWriter Writer
    {
      get
      {
        return null;
      }
      set
      {
      }
    }

    #endregion

    #region Implementation

    /// <summary>
    /// Changes only the colour-space label of a colour format, RGBA to RGB and BGRA to BGR; any
    /// other format is left as it is.
    /// </summary>
    private void RemoveAlpha(IImage image)
    {
      if(image.Format is Jaltevio.Images.Color.IColorFormat)
      {
        string symbol = (image.Format as Jaltevio.Images.Color.IColorFormat).ColorSpace.Symbol;
        if (symbol == "RGBA")
          (image.Format as Jaltevio.Images.Color.IColorFormat).ColorSpace = Jaltevio.Images.Color.Globals.ColorSpaces["RGB"];
        else if (symbol == "BGRA")
          (image.Format as Jaltevio.Images.Color.IColorFormat).ColorSpace = Jaltevio.Images.Color.Globals.ColorSpaces["BGR"];
      }
    }

    /// <summary>
    /// The name, write time and weak image together form a one-entry cache of the last decoded
    /// file.
    /// </summary>
    private string m_lastImageFileName;
    private DateTime m_lastImageWriteTime;
    private StringCollection m_extensions = new StringCollection();
    private WeakReference m_lastImage = new WeakReference(null);
    /// <summary>
    /// The handle exposed through IProxyContainer, created with the reader.
    /// </summary>
    private SafeProxyHandle m_proxyHandle = new SafeProxyHandle();

    #endregion
  }
}
