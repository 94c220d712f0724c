/*
 * Three ushort clip modes; cmNone is 0 and so is the default.
 */
namespace Jaltevio.Images.ThreeD {
  public enum ClipModeEnum : ushort {
    cmNone = 0,
    cmInside = 1,
    cmOutside = 2
  }
}
