/*
 * Ways to combine values; implicit numbering makes amMedian 0, the default, and amMean 1.
 */
namespace Jaltevio.Images.Matching
{
  public enum AccumulationMethodEnum : ushort
  {
    amMedian,
    amMean
  }
}
