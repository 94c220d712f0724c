using Jaltevio.Geometry;
using System.Runtime.InteropServices;

namespace Jaltevio.Images.Color.Segmentation { 

/// <summary>
/// Region growing tool
/// </summary>
public interface IRegionGrowingTool : ISegmentationTool
{
  /// <summary>
  /// ForegroundSeeds getter
  /// </summary>
  IShapeSet ForegroundSeeds { get; }

  /// <summary>
  /// BackgroundSeeds
  /// </summary>
  IShapeSet BackgroundSeeds { get; }
 
  /// <summary>
  /// Distance getter/setter
  /// </summary>
  double Distance { get; set; }

  /// <summary>
  /// AdaptiveColors getter/setter
  /// </summary>
  bool AdaptiveColors
  {
    // The getter returns a one-byte bool, matching the other flags on these tools instead of the
    // four-byte default.
    [return: MarshalAs(UnmanagedType.U1)]
    get;
    // The incoming value is marshaled as one byte too, so reads and writes agree on size.
    [param: MarshalAs(UnmanagedType.U1)]
    set;
  }

  /// <summary>
  /// LastInsertedSeedSet getter
  /// </summary>
  IShapeSet LastInsertedSeedSet { get; }

  /// <summary>
  /// LastInsertedSeedIndex getter
  /// </summary>
  int LastInsertedSeedIndex { get; }
}
}
