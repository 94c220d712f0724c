using System;

namespace Jaltevio.Images.Frequency
{
  /// <summary>
  /// Enumerates the possible symmetries of a frequency image
  /// </summary>
  [Flags]
  public enum SymmetriesEnum : ushort
  { 
    /// <summary>
    /// None image
    /// </summary>
    sNone = 0,

    /// <summary>
    /// Symmetry at the center
    /// </summary>
    sCentral = 1,

    /// <summary>
    /// X symmetry
    /// </summary>
    sX = 2,   

    /// <summary>
    /// Y symmetry
    /// </summary>
    sY = 4,

    /// <summary>
    /// All symmetries in 2D
    /// </summary>
    sFull2D = sX + sY + sCentral,

    /// <summary>
    /// All symmetries in 3D
    /// </summary>
    sFull3D = sX + sY + sCentral + 8
  }
}
