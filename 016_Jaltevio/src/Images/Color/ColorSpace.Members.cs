using System;
using Jaltevio.Math;
using Jaltevio.System;

namespace Jaltevio.Images.Color
{
	/// <summary>
	/// The members of ColorSpace that the engine's side of the class held: its symbol and name, its
	/// bands (names, ranges, which of them wrap around) and the distances defined on it.
	/// </summary>
	public partial class ColorSpace
	{
		private string m_symbol;
		private LIString m_name;
		private LIString[] m_bandNames;
		private IRangeD[] m_bandRanges;
		private bool[] m_circularBands;
		private IColorDistance[] m_colorDistances;
		private IColorDistance m_defaultColorDistance;

		public ColorSpace(string symbol, LIString name, LIString[] bandNames, IRangeD[] bandRanges, bool[] circularBands)
		{
			// The handle is made now, so the events reach the engine through an empty proxy.
			Jaltevio.Interop.SafeProxyHandle handle = ProxyHandle;
			m_symbol = symbol;
			m_name = name;
			m_bandNames = bandNames;
			m_bandRanges = bandRanges;
			m_circularBands = circularBands;
			GC.KeepAlive(this);
		}

		public virtual string Symbol
		{
			get { return m_symbol; }
		}

		public virtual LIString Name
		{
			get { return m_name; }
		}

		public virtual int BandCount
		{
			get { return m_bandNames.Length; }
		}

		public virtual LIString[] BandNames
		{
			get { return m_bandNames; }
		}

		public virtual IRangeD[] BandRanges
		{
			get { return m_bandRanges; }
		}

		public virtual bool IsCircular(int bandIndex)
		{
			return m_circularBands != null && m_circularBands[bandIndex];
		}

		public virtual IColorDistance[] ColorDistances
		{
			get { return m_colorDistances; }
			set { m_colorDistances = value; }
		}

		public virtual IColorDistance DefaultColorDistance
		{
			get { return m_defaultColorDistance; }
			set { m_defaultColorDistance = value; }
		}
	}
}
