/*
 * Settable camera contract: position, focal point and view-up as double coordinates, a view angle,
 * a projection type and a parallel scale, plus an auto-adjust call and a predefined-view setter.
 */
using Jaltevio.Geometry;
using System.ComponentModel;

namespace Jaltevio.Images.ThreeD {
  [TypeConverter(typeof(ExpandableObjectConverter))]
  public interface ICamera {
    // Properties
    ICoordinatesD Position { get; set; }
    ICoordinatesD FocalPoint { get; set; }
    ICoordinatesD ViewUp { get; set; }
    double ViewAngle { get; set; }
    ProjectionTypeEnum ProjectionType { get; set; }
    double ParallelScale { get; set; }
    // Methods
    void AutoAdjust();
    void SetPredefinedView(PredefinedViewEnum value);
  }
}
