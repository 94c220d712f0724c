/*
 * A named measure of how far apart two colors are, each given as an array of band values,
 * optionally weighted per band.
 */
using Jaltevio.System;
using Jaltevio.System.Generic;

namespace Jaltevio.Images.Color
{
  /// <summary>
  /// ColorDistance interface.
  /// </summary>
  public interface IColorDistance
  {
    LIString Name
    {
      get;
    }
    double Distance(double[] color1, double[] color2, double[] weights);
    double Distance(double[] color1, double[] color2);
  }
}
