namespace Jaltevio.Images.Reconstruction
{
  /// <summary>
  /// Projection type enum
  /// </summary>
  public enum ProjectionTypeEnum : ushort
  {
    /// <summary>
    /// No projection
    /// </summary>
    ptNoProjection,

    /// <summary>
    /// Projection with residu
    /// </summary>
    ptProjectionWithResidu,

    /// <summary>
    /// Projection without residu
    /// </summary>
    ptProjectionWithoutResidu
  }
}
