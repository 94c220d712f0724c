/*
 * Adds a palette, a range estimator, an image-to-screen map and a palette-alpha switch to the 3D
 * viewer contract.
 */
using Jaltevio.Drawing;

namespace Jaltevio.Images.ThreeD {
  public interface IVolumeViewer : IViewer {
    // Properties
    IPalette Palette { get; set; }
    IRangeEstimator RangeEstimator { get; set; }
    IImageToScreenMap ImageToScreenMap { get; set; }
    bool UsePaletteAlpha { get; set; }
  }
}
