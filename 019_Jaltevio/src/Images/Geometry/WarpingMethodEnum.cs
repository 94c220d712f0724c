namespace Jaltevio.Images.Geometry { 

/// <summary>
/// Warping method enum
/// </summary>
public enum WarpingMethodEnum : ushort
{
  /// <summary>
  /// Affine
  /// </summary>
  wpAffine,

  /// <summary>
  /// Perspective
  /// </summary>
  wpPerspective,

  /// <summary>
  /// MLS order 1
  /// </summary>
  wpMLS1,

  /// <summary>
  /// MLS order 2
  /// </summary>
  wpMLS2
}

/// <summary>
/// Wavelet basis enum
/// </summary>
public enum WaveletBasisEnum : ushort
{
  /// <summary>
  /// Daubechies2
  /// </summary>
  wbDaubechies2,

  /// <summary>
  /// Daubechies3
  /// </summary>
  wbDaubechies3,

  /// <summary>
  /// Daubechies4
  /// </summary>
  wbDaubechies4
}
}
