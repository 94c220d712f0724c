namespace Jaltevio.Images.Geometry
{
  /// <summary>
  /// Interpolation type enum.
  /// </summary>
  public enum InterpolationTypeEnum : ushort
  {
    /// <summary>
    /// Values are implicit (0 to 2). Keep the order.
    /// </summary>
    itNearest,
    itBilinear,
    itBicubic
  }
}
