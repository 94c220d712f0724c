using Jaltevio.System;
using Jaltevio.Geometry;

namespace Jaltevio.Images.Color
{
	/// <summary>
  /// Color format.
  /// </summary>
  public interface IColorFormat : IFormat, IFixedBandFormat
	{
    /// <summary>
    /// Gets or sets the color space.
    /// </summary>
    new IColorSpace ColorSpace
    {
      get;
      set;
    }
	}
}
