/*
 * Base 3D viewer settings: interpolation, visibility, opacity, outline, picking, sub-sampling and
 * scale factors, and clipping through a mode, a visible box, an interactor switch and the box
 * itself.
 */
using Jaltevio.Geometry;
using Jaltevio.Images.Geometry;
using System.ComponentModel;
using System.Drawing;

namespace Jaltevio.Images.ThreeD {
  using Color = global::System.Drawing.Color;
  /// <summary>
  /// The base is written as Jaltevio.Windows.IViewer because this interface shares the simple name
  /// IViewer. The converter lets property grids expand these settings.
  /// </summary>
  [TypeConverter(typeof(ExpandableObjectConverter))]
  public interface IViewer : Jaltevio.Windows.IViewer {
    // Properties
    InterpolationTypeEnum InterpolationType { get; set; }
    bool Visible { get; set; }
    double Opacity { get; set; }
    bool OutlineVisible { get; set; }
    Color OutlineColor { get; set; }
    bool Pickable { get; set; }
    ICoordinates SubSamplingFactors { get; set; }
    ICoordinatesD ScaleFactors { get; set; }
    bool FitScaleFactorsToResolution { get; set; }
    ClipModeEnum ClipMode { get; set; }
    bool ClipBoxVisible { get; set; }
    bool ClipBoxInteractorEnabled { get; set; }
    IBoxD ClipBox { get; set; }
  }
}
