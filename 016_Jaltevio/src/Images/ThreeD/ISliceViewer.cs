/*
 * Viewer contract for slicing: a plane position and normal vector, a plane count and spacing, a
 * palette, a range estimator, an image-to-screen map, and flags for palette alpha and the
 * interactor.
 */
using Jaltevio.Drawing;
using Jaltevio.Geometry;

namespace Jaltevio.Images.ThreeD {
  public interface ISliceViewer : IViewer {
    // Properties
    ICoordinatesD PlanePosition { get; set; }
    ICoordinatesD NormalVector { get; set; }
    int PlaneCount { get; set; }
    double PlaneSpacing { get; set; }
    IPalette Palette { get; set; }
    IRangeEstimator RangeEstimator { get; set; }
    IImageToScreenMap ImageToScreenMap { get; set; }
    bool UsePaletteAlpha { get; set; }
    bool InteractorEnabled { get; set; }
    bool InteractorNormalVectorEnabled { get; set; }
  }
}
