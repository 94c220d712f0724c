namespace Jaltevio.Images.Reconstruction
{
  /// <summary>
  /// Scale weighting type enum
  /// </summary>
  public enum ScaleWeightingTypeEnum : ushort
  {   
    /// <summary>
    /// No weighting
    /// </summary>
    swtNoScaleWeighting, 

    /// <summary>
    /// Weighting using table
    /// </summary>
    swtScaleWeightingUsingTable,

    /// <summary>
    /// Linear weighting
    /// </summary>
    swtLinearScaleWeighting,

    /// <summary>
    /// Weighting by the weights the user gives (ScaleWeights)
    /// </summary>
    swtUser
  }
}
