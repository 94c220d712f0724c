/*
 * Three ushort representation modes: points, wire frame and surface. rmPoints is 0 and so is the
 * default.
 */
namespace Jaltevio.Images.ThreeD {
  public enum RepresentationModeEnum : ushort {
    rmPoints = 0,
    rmWireFrame = 1,
    rmSurface = 2
  }
}
