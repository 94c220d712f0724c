/*
 * Two ushort-backed correlation choices; cmNormalizedConvolution is 0, so it is the default value.
 */
namespace Jaltevio.Images.Matching {
  public enum CorrelationMethodEnum : ushort {
    cmNormalizedConvolution = 0,
    cmPairwiseDifference = 1
  }
}
