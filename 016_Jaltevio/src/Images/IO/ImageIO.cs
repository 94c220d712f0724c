using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using Jaltevio.System;
using Jaltevio.IO;
using Jaltevio.Geometry;
using Jaltevio.Drawing;

namespace Jaltevio.Images.IO
{
  /// <summary>
  /// Image IO interface.
  /// </summary>
  public interface IBitmapReader : IReader
  {
    /// <summary>
    /// Gets the format.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetFormat(string fileName, out ICoordinates size, out IFormat format, out ConversionOptionsEnum conversionOptions, out IException exception);

    /// <summary>
    /// target is untyped, and region limits the read to part of the image. Found extended
    /// properties are added to the dictionary.
    /// </summary>
    void Read(string fileName, object target, IBox region, ConversionOptionsEnum conversionOptions, IExtendedPropertyDictionary extendedProperties);
  }

  /// <summary>
  /// IImageReaders is a list of IImageReader.
  /// </summary>
  [DefaultMemberAttribute("Item")]
  public interface IBitmapReaderCollection : IList<IBitmapReader>
  {
    /// <summary>
    /// Returns an IImageReaders containing the reader(s) able to convert the given file and
    /// within the conversion options, in order of preference.
    /// </summary>
    /// <remarks>
    ///	The preferences (in growing order) are:
    ///	1. conversion options supported are identical to the specified options
    ///	2. conversion options supported are a subset of the specified options
    ///	3. conversion options supported are symmetrical difference of the specified options
    ///	4. conversion options supported are a superset of the specified options.
    /// </remarks>
    IBitmapReaderCollection Find(string fileName, ConversionOptionsEnum conversionOptions);
    /// <summary>
    /// Matches on file extension alone. caseSensitive decides whether case must match.
    /// </summary>
    IBitmapReaderCollection Find(string extension, [MarshalAs(UnmanagedType.U1)] bool caseSensitive);
    /// <summary>
    /// Returns the first match rather than a collection.
    /// </summary>
    IBitmapReader FindFirst(string extension, [MarshalAs(UnmanagedType.U1)] bool caseSensitive);
    /// <summary>
    /// Gets the image format.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetFormat(string fileName, out ICoordinates size, out IFormat format, out ConversionOptionsEnum conversionOptions, out IException exception);
    /// <summary>
    /// Loads the image with contents of the given file.
    /// </summary>
    void Read(string fileName, IImage image, ConversionOptionsEnum conversionOptions, IExtendedPropertyDictionary extendedProperties);
    /// <summary>
    /// Loads the image with contents of the given file.
    /// </summary>
    IImage Read(string fileName, ConversionOptionsEnum conversionOptions, IExtendedPropertyDictionary extendedProperties);
  }

  /// <summary>
  /// IImageWriters is a list of IImageWriter.
  /// </summary>
  [DefaultMemberAttribute("Item")]
  public interface IBitmapWriterCollection : IList<IBitmapWriter>
  {
    IBitmapWriterCollection Find(string extension, [MarshalAs(UnmanagedType.U1)] bool caseSensitive);
    IBitmapWriter FindFirst(string extension, [MarshalAs(UnmanagedType.U1)] bool caseSensitive);
    /// <summary>
    /// Writes the image with contents of the given file.
    /// </summary>
    void Write(string fileName, IImage image, ConversionOptionsEnum conversionOptions);
  }

  /// <summary>
  /// TIFF image writing enumeration.
  /// </summary>
  public enum CompressionMethodEnum : ushort
  {
    /// <summary>
    /// Values are implicit (0 to 2). They are shared by the TIFF and DICOM writers, so a change
    /// affects both.
    /// </summary>
    cmNone,
    cmLZW,
    cmJPEG
  }

  /// <summary>
  /// Dicom interface
  /// </summary>
  public interface IDICOMWriter : IBitmapWriter
  {
    CompressionMethodEnum CompressionMethod
    {
      get;
      set;
    }
    /// <summary>
    /// JPEG-style quality, used only with cmJPEG. It is a byte, so 0 to 255.
    /// </summary>
    byte Quality
    {
      get;
      set;
    }
   }

  /// <summary>
  /// MultiPageFileImageIO interface.
  /// </summary>
  public interface IMultiPageBitmapReader : IBitmapReader
  {
    /// <summary>
    /// Gets the page count.
    /// </summary>
    int PageCount(string fileName);

    /// <summary>
    /// Sets or gets the page number.
    /// </summary>
    int PageIndex
    {
      // Chooses the page that the next Read returns. PageCount gives the valid range from 0.
      get;
      set;
    }

    /// <summary>
    /// Used when reading pages that need to be rendered.
    /// </summary>
    int DPI
    {
      get;
      set;
    }
  }

  /// <summary>
  /// JPEGImageIO interface.
  /// </summary>
  public interface IJPEGWriter : IBitmapWriter
  {
    byte Quality
    {
      get;
      set;
    }
  }

  /// <summary>
  /// TIFF interface.
  /// </summary>
  public interface ITIFFWriter : IBitmapWriter
  {
    CompressionMethodEnum CompressionMethod
    {
      get;
      set;
    }
    byte Quality
    {
      get;
      set;
    }
    /// <summary>
    /// When false, TileWidth and TileHeight are not used.
    /// </summary>
    bool UseTiles
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get;
      [param: MarshalAs(UnmanagedType.U1)]
      set;
    }
    int TileWidth
    {
      get;
      set;
    }
    int TileHeight
    {
      get;
      set;
    }

    /// <summary>
    /// Writing in parts must follow this order: Open, then for each page BeginPage, WriteTile
    /// calls, EndPage, and finally Close.
    /// </summary>
    void Open(string fileName, string mode);
    void BeginPage(ICoordinates size, IFormat format, PredefinedImageCategoryEnum category, IPalette palette);
    /// <summary>
    /// col and row are tile indices, not pixel positions.
    /// </summary>
    void WriteTile(IImage tile, long col, long row);
    void EndPage();
    void Close();
    /// <summary>
    /// Merges several files into outputFileName. firstPageOnly takes only the first page of each
    /// input.
    /// </summary>
    void Join(string[] inputFileNames, string outputFileName, [MarshalAs(UnmanagedType.U1)] bool firstPageOnly);
  }

  public interface ITiledBitmapReader : IBitmapReader
  {
    ICoordinates TileSize(string fileName);

    ICoordinates TileCount(string fileName);

    /// <summary>
    /// One entry per tile, for files whose tiles differ in size or position.
    /// </summary>
    ICoordinates[] TileSizes(string fileName);
    ICoordinatesD[] TileLocations(string fileName);
    /// <summary>
    /// Keeps the file open between tile reads, which avoids reopening it for each tile.
    /// </summary>
    bool KeepOpen
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get;
      [param: MarshalAs(UnmanagedType.U1)]
      set;
    }
  }

  /// <summary>
  /// VSIImageIO.
  /// </summary>
  public interface IVSIBitmapReader : IBitmapReader
  {
    /// <summary>
    /// Slice, level and channel pick what Read returns. Each must be below the matching count for
    /// the file.
    /// </summary>
    int SliceIndex
    {
      get;
      set;
    }

    int Level
    {
      get;
      set;
    }
    int Channel
    {
      get;
      set;
    }
    /// <summary>
    /// Folder for temporary data produced while reading.
    /// </summary>
    string TempDataPath
    {
      get;
      set;
    }
    int SliceCount(string fileName);
    int LevelCount(string fileName);
    int ChannelCount(string fileName);
    Jaltevio.Measurements.IResolution Resolution(string fileName);
    string ChannelName(string fileName);
  }
}
