using Jaltevio.Geometry;
using Jaltevio.System.Generic;
using Jaltevio.System.Collections.Generic;
using Jaltevio.System.Collections;
using Jaltevio.System;

namespace Jaltevio.Images.Color.Segmentation { 
/// <summary>
/// Color distance threshold segmentation tool
/// </summary>
public interface IColorDistanceThresholdTool : ISegmentationTool
{
  /// <summary>
  /// Seeds getter
  /// </summary>
  ICoordinatesCollection Seeds { get; }
 
  /// <summary>
  /// Distance getter/setter
  /// </summary>
  double Distance{ get; set; }
  
  /// <summary>
  /// Color estomation method getter/setter
  /// </summary>
  ColorEstimationMethodEnum ColorEstimationMethod { get; set; }

  /// <summary>
  /// Color estimation window size getter/setter
  /// </summary>
  int ColorEstimationWindowSize { get; set; }

  /// <summary>
  /// ColorRanges getter
  /// </summary>
  Pair<double[], double>[] ColorRanges { get; }
}
}
