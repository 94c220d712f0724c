/*
 * Option enums for edge detection; mgtMinMax is 3, which equals mgtMin | mgtMax.
 */
namespace Jaltevio.Images.EdgeDetection
{
  public enum EdgeTypeEnum : ushort
  {
    etRidge = 4,
    etValley = 2
  }

  public enum MorphoGradientTypeEnum : ushort
  {
    mgtMin = 1,
    mgtMax = 2,
    mgtMinMax = 3
  }
}
