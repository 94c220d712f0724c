using Jaltevio.Geometry;
using Jaltevio.Images;
using Jaltevio.Windows;
using System.Runtime.InteropServices;

namespace Jaltevio.Images.Color.Segmentation { 

/// <summary>
/// A pointer to the segmentation tool interface
/// </summary>
public interface ISegmentationTool
{
  /// <summary>
  /// Image getter/setter
  /// </summary>
  IImage Image { get; set; }

  /// <summary>
  /// ColorSpaceImage getter
  /// </summary>
  IImage ColorSpaceImage { get; }

  /// <summary>
  /// Output getter/setter
  /// </summary>
  IImage Output { get; set; }

  /// <summary>
  /// Window getter/setter
  /// </summary>
  IWindow Window { get; set; }

  /// <summary>
  /// Getter/setter for a color space tool.
  /// </summary>
  IColorSpace ColorSpace { get; set; }

  /// <summary>
  /// PredefinedNgbGraph getter/setter
  /// </summary>
  PredefinedNgbGraphEnum Graph { get; set; }

  /// <summary>
  /// FillHoles flag getter/setter
  /// </summary>
  bool FillHoles
  {
    // The getter's bool is marshaled as a single byte, so native code sees 0 or 1 in one byte
    // rather than the default four-byte Win32 BOOL.
    [return: MarshalAs(UnmanagedType.U1)]
    get;
    // The setter passes its value as a one-byte bool as well, keeping both directions of the
    // property the same width.
    [param: MarshalAs(UnmanagedType.U1)]
    set;
  }

  /// <summary>
  /// ConnectedToSeedsOnly flag getter/setter
  /// </summary>
  bool ConnectedToSeedsOnly
  {
    [return: MarshalAs(UnmanagedType.U1)]
    get;
    [param: MarshalAs(UnmanagedType.U1)]
    set;
  }
}
}
