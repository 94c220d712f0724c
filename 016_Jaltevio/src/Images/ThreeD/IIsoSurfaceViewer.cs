/*
 * Contract for a viewer built on IViewer, with an iso value, front and back face colours, a
 * representation mode, a mesh decimator and a read-only polyhedron.
 */
using Jaltevio.Geometry.ThreeD;
using System.Drawing;

namespace Jaltevio.Images.ThreeD {
  using Color = global::System.Drawing.Color;
  public interface IIsoSurfaceViewer : IViewer {
    // Properties
    double IsoValue { get; set; }
    Color Color { get; set; }
    Color BackFaceColor { get; set; }
    RepresentationModeEnum RepresentationMode { get; set; }
    IPolyhedronF Polyhedron { get; }
    IMeshDecimator MeshDecimator { get; set; }
  }
}
