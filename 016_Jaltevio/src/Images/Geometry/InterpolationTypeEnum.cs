namespace Jaltevio.Images.Geometry
{
  /// <summary>
  /// Interpolation type enum.
  /// </summary>
  public enum InterpolationTypeEnum : ushort
  {
    /// <summary>
    /// Values are implicit (0 to 3). Keep the order.
    /// </summary>
    itNearest,
    itBilinear,
    itBicubic,
    /// <summary>
    /// The interpolation the viewer picks itself; the views do not offer it.
    /// </summary>
    InterpolateAuto
  }
}
