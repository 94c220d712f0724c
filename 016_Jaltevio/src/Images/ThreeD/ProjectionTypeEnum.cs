/*
 * Two ushort projection kinds; ptPerspective is 0 and so is the default.
 */
namespace Jaltevio.Images.ThreeD {
  public enum ProjectionTypeEnum : ushort {
    ptPerspective = 0,
    ptParallel = 1
  }
}
