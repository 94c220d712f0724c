using Jaltevio.Geometry;
using Jaltevio.System.Generic;
using Jaltevio.Math;

namespace Jaltevio.Images.Color.Segmentation { 

/// <summary>
/// A pointer to the color interval threshold segmentation tool interface
/// </summary>
public interface IColorIntervalThresholdTool : ISegmentationTool
{
  /// <summary>
  /// Seeds getter
  /// </summary>
  ICoordinatesCollection Seeds { get; }

  /// <summary>
  /// Tolerance getter
  /// </summary>
  IIndexer<double, int> Tolerance { get; }
   
  /// <summary>
  /// Color estomation method getter/setter
  /// </summary>
  ColorEstimationMethodEnum ColorEstimationMethod { get; set; }

  /// <summary>
  /// Color estimation window size getter/setter
  /// </summary>
  int ColorEstimationWindowSize { get; set; }

  /// <summary>
  /// ColorIntervals getter
  /// </summary>
  IIntervalD[] ColorIntervals { get; }

  /// <summary>
  /// Sets the tolerance vector
  /// </summary>
  /// <param name="value">The vector to set</param>
  void SetTolerance(double[] value);
}
}
