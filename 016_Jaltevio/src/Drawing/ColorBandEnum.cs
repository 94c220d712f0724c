using System;

namespace Jaltevio.Drawing
{
    /// <summary>
    /// Bands of a color, one bit a band: bit 0 alpha, then red, green and blue.
    /// </summary>
    [Flags]
    public enum ColorBandEnum : ushort
    {
        None = 0,
        Alpha = 1,
        Red = 2,
        Green = 4,
        Blue = 8,
        All = Alpha | Red | Green | Blue,
        AllBands = All
    }
}
