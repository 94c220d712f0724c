// The members of ScatterData2D that reach its native object, one entry point of the engine each.
using System;
using Jaltevio.Charts;
using Jaltevio.Math;
using Jaltevio.System.Collections.Generic;

namespace Jaltevio.Measurements
{
	public unsafe partial class ScatterData2D
	{
		/// <summary>
		/// One series a pair array: the first values on the X axis, the second on the Y axis.
		/// </summary>
		public ScatterData2D(Pair<double, double>[][] series)
			: this(global::Module1.ScatterData2DCreate(series))
		{
		}

		public static IChartStyle DefaultChartStyle
		{
			get { return global::Module1.ScatterData2DGetDefaultChartStyle(); }
		}

		IChartStyle IChartable2D.DefaultChartStyle
		{
			get { return DefaultChartStyle; }
		}

		public virtual int SeriesCount
		{
			get
			{
				int result = global::Module1.ScatterData2DGetSeriesCount(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
		}

		public virtual IChartStyle ChartStyle
		{
			get
			{
				IChartStyle result = global::Module1.ScatterData2DGetChartStyle(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.ScatterData2DSetChartStyle(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		internal double[] GetSeries(int seriesIndex)
		{
			return global::Module1.ScatterData2DGetSeries(GetProxy(), seriesIndex);
		}

		internal double[] GetXSeries(int seriesIndex)
		{
			return global::Module1.ScatterData2DGetXSeries(GetProxy(), seriesIndex);
		}

		internal IRangeD GetBounds(int seriesIndex)
		{
			return global::Module1.ScatterData2DGetBounds(GetProxy(), seriesIndex);
		}

		internal void SetBounds(int seriesIndex, IRangeD value)
		{
			global::Module1.ScatterData2DSetBounds(GetProxy(), seriesIndex, value);
		}

		internal IRangeD GetXBounds(int seriesIndex)
		{
			return global::Module1.ScatterData2DGetXBounds(GetProxy(), seriesIndex);
		}

		internal void SetXBounds(int seriesIndex, IRangeD value)
		{
			global::Module1.ScatterData2DSetXBounds(GetProxy(), seriesIndex, value);
		}
	}
}
