using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Jaltevio.System;
using Jaltevio.System.Generic;
using Jaltevio.IO;
using Jaltevio.Measurements;
using Jaltevio.Geometry;
using Jaltevio.Drawing;
using Jaltevio.Windows;
using Jaltevio.Math;
using Jaltevio.Images.IO;

namespace Jaltevio.Images
{
  /// <summary>
  /// Default ExtendedProperty.
  /// </summary>
  public interface IImageExtendedProperty : IExtendedProperty
  {
    /// <summary>
    /// Returns the Tag.
    /// </summary>
    TagEnum Tag
    {
      // Identifies which medical metadata tag this property carries, as a TagEnum value.
      get;
    }
    /// <summary>
    /// Returns the Type of the Tag.
    /// </summary>
    Type TagType
    {
      // Runtime type of the tag's value, so readers and writers can convert values without
      // inspecting them.
      get;
    }
  }

  /// <summary>
  /// Image interface.
  /// </summary>
  public interface IImage : Jaltevio.System.IPropertyChangeEvents
  {
    /// <summary>
    /// Gets or sets the size.
    /// </summary>
    ICoordinates Size
    {
      // Setting the size is separate from Resize and Reformat, which take explicit options for how
      // existing content is handled.
      get;
      set;
    }
    /// <summary>
    /// Gets the format.
    /// </summary>
    IFormat Format
    {
      get;
    }
    /// <summary>
    /// Gets or sets the resolution.
    /// </summary>
    IResolution Resolution
    {
      get;
      set;
    }
    /// <summary>
    /// Sets or gets the value at the specified location.
    /// </summary>
    [IndexerName("Value")]
    object this[ICoordinates location]
    {
      get;
      set;
    }
    /// <summary>
    /// Sets the IData part of the Image.
    /// </summary>
    /// <param name="data"></param>
    /// <param name="dataOptions"></param>
    void SetBitmap(IBitmap data, DataOptionsEnum dataOptions);
    /// <summary>
    /// Sets the IData part of the Image.
    /// </summary>
    void SetBitmap(IBitmap data);
    /// <summary>
    /// Reformats the image.
    /// </summary>
    /// <param name="size"></param>
    /// <param name="reformatOptions"></param>
    /// <param name="padding"></param>
    void Resize(ICoordinates size, ReformatOptionsEnum reformatOptions, Padding padding);
    /// <summary>
    /// Reformats the image.
    /// </summary>
    void Reformat(IFormat format, ICoordinates size, ReformatOptionsEnum reformatOptions, Padding padding);
    /// <summary>
    /// Reformats the image.
    /// </summary>
    void Reformat(IFormat format, ReformatOptionsEnum reformatOptions);
    /// <summary>
    /// Loads the image with contents of the given file.
    /// </summary>
    void Read(string fileName, ConversionOptionsEnum conversionOptions, IBitmapReader dataReader, IExtendedPropertiesReaderCollection extendedPropertiesReaders);
    /// <summary>
    /// Loads the image with contents of the given file.
    /// </summary>
    void Read(string fileName, ConversionOptionsEnum conversionOptions, IBitmapReader dataReader);
    /// <summary>
    /// Loads the image with contents of the given file.
    /// </summary>
    void Read(string fileName, ConversionOptionsEnum conversionOptions);
    /// <summary>
    /// Loads the image with contents of the given file.
    /// </summary>
    void Read(string fileName);
    /// <summary>
    /// Saves the image contents to the specified file.
    /// </summary>
    void Write(string fileName, ConversionOptionsEnum conversionOptions, IBitmapWriter dataWriter, IExtendedPropertiesWriterCollection extendedPropertiesWriters);
    /// <summary>
    /// Saves the image contents to the specified file.
    /// </summary>
    void Write(string fileName, ConversionOptionsEnum conversionOptions, IBitmapWriter dataWriter);
    /// <summary>
    /// Saves the image contents to the specified file.
    /// </summary>
    void Write(string fileName, ConversionOptionsEnum conversionOptions);
    /// <summary>
    /// Saves the image contents to the specified file.
    /// </summary>
    void Write(string fileName);
  }

  /// <summary>
  /// Gamma correcting image to screen map.
  /// </summary>
  public interface IGammaImageToScreenMap
  {
    /// <summary>
    /// Exponent used when mapping image values to screen values.
    /// </summary>
    double Gamma
    {
      get;
      set;
    }
  }

  /// <summary>
  /// Cache of images.
  /// </summary>
  public interface IImageCache
  {
    /// <summary>
    /// Upper limit for Size. Both are long, so the limit can exceed the range of int.
    /// </summary>
    long MaximumSize
    {
      get;
      set;
    }
    long Size
    {
      get;
    }
    void Add(IImage image);
    void Remove(IImage image);
    void Clear();
    /// <summary>
    /// Looks up a cached image by the file it was read from.
    /// </summary>
    IImage Image(string fileName);
  }

  /// <summary>
  /// Viewer of an image source.
  /// </summary>
  public interface IImageSourceViewer : IViewer
  {
    /// <summary>
    /// Selects which band of a multi-band source is displayed.
    /// </summary>
    int Band
    {
      get;
      set;
    }
    IPalette Palette
    {
      get;
      set;
    }
    IRangeEstimator RangeEstimator
    {
      get;
      set;
    }
    IImageToScreenMap ImageToScreenMap
    {
      get;
      set;
    }
    /// <summary>
    /// Holds one map per band index, while ImageToScreenMap holds a single map.
    /// </summary>
    IIndexer<IImageToScreenMap, int> BandImageToScreenMap
    {
      get;
    }
    IImageViewer ImageViewer
    {
      get;
    }
  }

  /// <summary>
  /// Maps image values to screen values.
  /// </summary>
  public interface IImageToScreenMap
  {
    /// <summary>
    /// Interval of image values that the mapping takes as input. OutputRange is the screen range it
    /// maps onto.
    /// </summary>
    IIntervalD InputRange
    {
      get;
      set;
    }
    IRange OutputRange
    {
      get;
      set;
    }
    /// <summary>
    /// Returns a mapped image rather than changing the argument in place.
    /// </summary>
    IImage Map(IImage image);
  }

  /// <summary>
  /// Image view interface.
  /// </summary>
  public interface IImageView : ISpatialDataView, IScrollable, IZoomable, IValueProvider
  {
    /// <summary>
    /// Width-to-height ratio of one pixel, used so that non-square pixels are displayed
    /// undistorted.
    /// </summary>
    double PixelAspectRatio
    {
      get;
      set;
    }
    AlignmentEnum ZoomRectangleAlignment
    {
      get;
      set;
    }
    IPalette Palette
    {
      get;
      set;
    }
    IRangeEstimator RangeEstimator
    {
      get;
      set;
    }
    IImageToScreenMap ImageToScreenMap
    {
      get;
      set;
    }
    /// <summary>
    /// bool members carry MarshalAs U1, which marshals them as a single byte across the interop
    /// boundary. Dropping the attribute changes them to the four-byte default and breaks native
    /// implementers.
    /// </summary>
    bool UseImageBoundsOnly
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get;
      [param: MarshalAs(UnmanagedType.U1)]
      set;
    }
    bool Clip
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get;
      [param: MarshalAs(UnmanagedType.U1)]
      set;
    }
    IViewable[] Viewables();
    /// <summary>
    /// Sets the data-space rectangle that the view treats as the extent of the data.
    /// </summary>
    void SetDataBounds(RectangleD value);
  }

  /// <summary>
  /// Image viewer interface.
  /// </summary>
  public interface IImageViewer : IViewer
  {
    IPalette Palette
    {
      get;
      set;
    }
    /// <summary>
    /// Nullable: null leaves opacity unset instead of forcing a value.
    /// </summary>
    double? Opacity
    {
      get;
      set;
    }
    IRangeEstimator RangeEstimator
    {
      get;
      set;
    }
    IImageToScreenMap ImageToScreenMap
    {
      get;
      set;
    }
    /// <summary>
    /// Typed as object, so any mask representation can be passed. Implementers must check the
    /// runtime type.
    /// </summary>
    object Mask
    {
      get;
      set;
    }
    SizeD ScaleFactors
    {
      get;
      set;
    }
    /// <summary>
    /// Interval between display updates. SuspendUpdate stops updates entirely.
    /// </summary>
    int UpdateInterval
    {
      get;
      set;
    }
    bool SuspendUpdate
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get;
      [param: MarshalAs(UnmanagedType.U1)]
      set;
    }
    ImageViewerInterpolationTypeEnum InterpolationType
    {
      get;
      set;
    }
  }

  /// <summary>
  /// Payload of ImagesAvailable: a collection of images, where IImageAvailableEventArgs carries a
  /// single image.
  /// </summary>
  public interface IImagesAvailableEventArgs
  {
    /// <summary>
    /// Gets the Images.
    /// </summary>
    IImageCollection Images
    {
      get;
    }
  }

  /// <summary>
  /// A source of image collections.
  /// </summary>
  public interface IImagesSource
  {
    /// <summary>
    /// Raised with a whole collection at once, as returned by ICamera.Capture.
    /// </summary>
    event ImagesAvailableEventHandler ImagesAvailable;
  }

  /// <summary>
  /// Multi band image viewer interface.
  /// </summary>
  public interface IMultiBandImageViewer : IImageViewer
  {
    int Band
    {
      get;
      set;
    }
    IIndexer<IImageToScreenMap, int> BandImageToScreenMap
    {
      get;
    }
    /// <summary>
    /// Per-band visibility, combined with Band to select the band.
    /// </summary>
    bool Visible
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get;
      [param: MarshalAs(UnmanagedType.U1)]
      set;
    }
  }

  /// <summary>
  /// Image available at several resolutions.
  /// </summary>
  [DefaultMember("Item")]
  public interface IMultiResolutionImage : IImage
  {
    /// <summary>
    /// Registers a level stored as tiles in folderName. tileFileNameFormat builds each tile's file
    /// name. A subsamplingFactor of 2 gives a level half the size along each axis.
    /// </summary>
    void AddSubResolution(string folderName, string tileFileNameFormat, int subsamplingFactor, ICoordinates tileSize);
    void AddSubResolution(string folderName, string tileFileNameFormat, int subsamplingFactor);
    ISubResolution[] SubResolutions
    {
      get;
    }
    /// <summary>
    /// A double, while each ISubResolution holds an int factor. A value between levels can
    /// therefore be requested.
    /// </summary>
    double DefaultSubsamplingFactor
    {
      get;
      set;
    }
    /// <summary>
    /// Access can be asynchronous: ImageReady fires for each intermediate image and for the final
    /// one. Check IsFinalImage before treating Image as complete.
    /// </summary>
    IMultiResolutionImageAccess Access(IMultiResolutionImageAccessProperties accessProperties);
  }

  /// <summary>
  /// Access to a region of a multi resolution image.
  /// </summary>
  public interface IMultiResolutionImageAccess
  {
    IBox Region
    {
      get;
    }
    IImage Image
    {
      get;
    }
    bool IsFinalImage
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get;
    }
    int Interval
    {
      get;
      set;
    }
    /// <summary>
    /// Stops a pending access. After this, no final image is guaranteed.
    /// </summary>
    void Cancel();
    event EventHandler ImageReady;
  }

  /// <summary>
  /// Properties of an access to a multi resolution image.
  /// </summary>
  public interface IMultiResolutionImageAccessProperties
  {
    IBox Region
    {
      get;
    }
    ICoordinates Size
    {
      get;
    }
    /// <summary>
    /// When true, coarser images are delivered at intervals of Interval before the final image.
    /// </summary>
    bool GenerateIntermediateImages
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get;
    }
    int Interval
    {
      get;
    }
    /// <summary>
    /// When true, the access runs on a separate thread, so ImageReady handlers may run off the
    /// caller's thread.
    /// </summary>
    bool UseThread
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get;
    }
  }

  /// <summary>
  /// Sub resolution of a multi resolution image.
  /// </summary>
  public interface ISubResolution
  {
    IMultiResolutionImage MultiResolutionImage
    {
      get;
    }
    /// <summary>
    /// Factor relative to the full-resolution image: size along each axis is roughly the full size
    /// divided by this factor.
    /// </summary>
    int SubsamplingFactor
    {
      get;
    }
    ICoordinates Size
    {
      get;
    }
    /// <summary>
    /// bounds is expressed in this level's own coordinates.
    /// </summary>
    IImage GetImage(IBox bounds);
  }

  /// <summary>
  /// Tile of a tiled image.
  /// </summary>
  public interface ITile
  {
    ITiledImage TiledImage
    {
      get;
    }
    /// <summary>
    /// Linear index of the tile. Indices gives its position along each axis, and ZOrder its drawing
    /// order.
    /// </summary>
    long Index
    {
      get;
    }
    ICoordinatesD Location
    {
      get;
      set;
    }
    ICoordinates Indices
    {
      get;
    }
    ICoordinates Size
    {
      get;
    }
    long ZOrder
    {
      get;
      set;
    }
    IImage Image
    {
      get;
      set;
    }
    string FileName
    {
      get;
    }
    /// <summary>
    /// Drops the tile's current content so that it is loaded again on the next access.
    /// </summary>
    void Invalidate();
    ITile[] SubTiles
    {
      get;
    }
    IImage GetSubImage(IBox region);
  }

  /// <summary>
  /// Tile updater interface.
  /// </summary>
  public interface ITileUpdater
  {
    bool Suspended
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get;
      [param: MarshalAs(UnmanagedType.U1)]
      set;
    }
    long Count
    {
      get;
    }
  }

  /// <summary>
  /// Image made of tiles.
  /// </summary>
  [DefaultMember("Item")]
  public interface ITiledImage : IImage
  {
    long TileCount
    {
      get;
    }
    /// <summary>
    /// The three-argument overload addresses tiles by x, y and z; the two-argument overload covers
    /// two-dimensional layouts.
    /// </summary>
    ITile Tile(long index);
    ITile Tile(long x, long y, long z);
    ITile Tile(long x, long y);
    /// <summary>
    /// Tile indices sorted by ZOrder, for drawing overlapping tiles in order.
    /// </summary>
    long[] ZOrderedIndices();
    /// <summary>
    /// Gives the tiles new locations. The array is expected to match the tile order in count and
    /// position.
    /// </summary>
    void SetLocations(ICoordinatesD[] locations);
  }

  /// <summary>
  /// Sub resolution made of tiles.
  /// </summary>
  public interface ITiledSubResolution : ISubResolution
  {
    long TileCount
    {
      get;
    }
    ICoordinates TileSize
    {
      get;
    }
    ITile Tile(long index);
    /// <summary>
    /// Returns only the tiles that overlap box, so a region can be read without touching the other
    /// tiles.
    /// </summary>
    ITile[] IntersectingTiles(IBox box);
    /// <summary>
    /// Writes pending tile data back to storage.
    /// </summary>
    void Flush();
  }

  /// <summary>
  /// Interpolation type used by image viewers.
  /// </summary>
  public enum ImageViewerInterpolationTypeEnum : ushort
  {
    ivitNearestNeighbor = 0,
    ivitBilinear = 1,
    ivitBicubic = 2,
    ivitLowQuality = 3,
    ivitHighQuality = 4,
    ivitHighQualityBilinear = 5,
    ivitHighQualityBicubic = 6,
  }

  /// <summary>
  /// Delegate for the ImagesAvailable event.
  /// </summary>
  public delegate void ImagesAvailableEventHandler(object sender, IImagesAvailableEventArgs e);
}
