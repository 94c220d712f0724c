// Stand-in for the native engine's colour space table (Jaltevio.Images.Color.Globals.ColorSpaces):
// the engine's spaces that the program names, by symbol, each band over 0..255.
using System;
using Jaltevio.Images.Color;
using Jaltevio.Math;
using Jaltevio.System;

internal static unsafe partial class Module1
{
    private static ColorSpaceDictionary s_colorSpaces;

    internal static IColorSpaceDictionary ColorSpaces()
    {
        if (s_colorSpaces == null)
        {
            s_colorSpaces = new ColorSpaceDictionary();
            s_colorSpaces.Add(ByteColorSpace("RGB", "Red", "Green", "Blue"));
            s_colorSpaces.Add(ByteColorSpace("BGR", "Blue", "Green", "Red"));
            s_colorSpaces.Add(ByteColorSpace("RGBA", "Red", "Green", "Blue", "Alpha"));
        }
        return s_colorSpaces;
    }

    private static ColorSpace ByteColorSpace(string symbol, params string[] bandNames)
    {
        return new ColorSpace(symbol, new LIString(symbol), Array.ConvertAll(bandNames, name => new LIString(name)),
            Array.ConvertAll(bandNames, name => (IRangeD)new RangeD(0.0, 255.0)), null);
    }
}
