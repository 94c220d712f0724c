/*
 * Viewer contract that adds a settable location, a palette and an image texture.
 */
using Jaltevio.Drawing;
using Jaltevio.Geometry;

namespace Jaltevio.Images.ThreeD {
  public interface ISurfaceMapViewer : IViewer {
    // Properties
    ICoordinates Location { get; set; }
    IPalette Palette { get; set; }
    IImage Texture { get; set; }
  }
}
