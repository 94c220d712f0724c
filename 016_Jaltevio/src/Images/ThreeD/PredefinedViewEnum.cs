/*
 * Six ushort views numbered 1 to 6; no member is 0, so a default value names none of them.
 */
namespace Jaltevio.Images.ThreeD {
  public enum PredefinedViewEnum : ushort {
    pvX = 1,
    pvXNeg = 2,
    pvY = 3,
    pvYNeg = 4,
    pvZ = 5,
    pvZNeg = 6
  }
}
