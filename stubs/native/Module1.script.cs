// Stand-in for the native engine's colour space table (Jaltevio.Images.Color.Globals.ColorSpaces):
// the engine's three-band spaces by symbol, each band over 0..255.
using System.Collections.Generic;
using Jaltevio.Images.Color;
using Jaltevio.Math;
using Jaltevio.System;

internal static unsafe partial class Module1
{
    private static ScriptColorSpaceTable s_colorSpaces;

    internal static IColorSpaceDictionary ColorSpaces()
    {
        if (s_colorSpaces == null)
        {
            s_colorSpaces = new ScriptColorSpaceTable();
            s_colorSpaces.Add(new ScriptColorSpace("RGB", "Red", "Green", "Blue"));
            s_colorSpaces.Add(new ScriptColorSpace("BGR", "Blue", "Green", "Red"));
        }
        return s_colorSpaces;
    }

    private class ScriptColorSpaceTable : Dictionary<string, IColorSpace>, IColorSpaceDictionary
    {
        public void Add(IColorSpace value)
        {
            Add(value.Symbol, value);
        }

        string[] Jaltevio.System.Collections.Generic.IDictionary<string, IColorSpace>.Keys
        {
            get { return new List<string>(Keys).ToArray(); }
        }

        IList<IColorSpace> Jaltevio.System.Collections.Generic.IDictionary<string, IColorSpace>.Values
        {
            get { return new List<IColorSpace>(Values); }
        }
    }

    private class ScriptColorSpace : IColorSpace
    {
        private readonly string m_symbol;
        private readonly LIString[] m_bandNames;

        public ScriptColorSpace(string symbol, params string[] bandNames)
        {
            m_symbol = symbol;
            m_bandNames = global::System.Array.ConvertAll(bandNames, name => new LIString(name));
        }

        public string Symbol { get { return m_symbol; } }
        public LIString Name { get { return new LIString(m_symbol); } }
        public int BandCount { get { return m_bandNames.Length; } }
        public LIString[] BandNames { get { return m_bandNames; } }
        public IRangeD[] BandRanges
        {
            get { return global::System.Array.ConvertAll(m_bandNames, name => (IRangeD)new RangeD(0.0, 255.0)); }
        }
        public bool IsCircular(int bandIndex) { return false; }
        public IColorDistance[] ColorDistances { get; set; }
        public IColorDistance DefaultColorDistance { get; set; }
    }
}
