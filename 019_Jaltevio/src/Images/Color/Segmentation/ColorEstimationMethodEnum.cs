namespace Jaltevio.Images.Color.Segmentation { 

/// <summary>
/// Color estimation method enumeration
/// </summary>
public enum ColorEstimationMethodEnum : ushort
{
  /// <summary>
  /// Color estimation by average
  /// </summary>
  cemAverage,

  /// <summary>
  /// Color estimation by median
  /// </summary>
  cemMedian,

  /// <summary>
  /// Color estimation by the average of the minimum and the maximum
  /// </summary>
  cemMinMax
}
}
