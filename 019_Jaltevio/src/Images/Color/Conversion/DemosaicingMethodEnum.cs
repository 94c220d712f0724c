namespace Jaltevio.Images.Color.Conversion
{
  /// <summary>
  /// Demosaicing method enum
  /// </summary>
  public enum DemosaicingMethodEnum : ushort
  {
    /// <summary>
    /// Bayer BG pattern
    /// </summary>
    dmBayerBG
  }
}
