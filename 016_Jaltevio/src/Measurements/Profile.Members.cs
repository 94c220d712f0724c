// The members of Profile that reach its native object, one entry point of the engine each.
using System;
using Jaltevio.Charts;
using Jaltevio.Geometry;
using Jaltevio.Math;

namespace Jaltevio.Measurements
{
	public unsafe partial class Profile
	{
		/// <summary>
		/// A profile of count samples, the coordinates of each holding the axes given (all at 0),
		/// and one band of 0: the chart data a chart view shows when it has none.
		/// </summary>
		public Profile(long count, AxisEnum axes)
			: this((Jaltevio_.System.Template.UnmanagedProfile*)NativeStandIn.Allocate((ulong)sizeof(Jaltevio_.System.Template.UnmanagedProfile)))
		{
			// Each sample gets its own Coordinates object, so no two samples share one.
			ICoordinates[] coordinates = new ICoordinates[count];
			for (long i = 0; i < count; i++)
				coordinates[i] = new Coordinates(axes);
			// The outer array holds one array per band: here a single band of count values, all 0
			// as new doubles are.
			global::Module1.ProfileSetSamples(GetProxy(), coordinates, new double[][] { new double[count] });
			// Keeps this reachable until the native call has returned, so the object is not
			// collected while the pointer from GetProxy is still in use.
			GC.KeepAlive(this);
		}

		public virtual long Count
		{
			get
			{
				long result = global::Module1.ProfileGetCount(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
		}

		public virtual int BandCount
		{
			get
			{
				int result = global::Module1.ProfileGetBandCount(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
		}

		/// <summary>
		/// The sample index and band go to the engine as given; nothing is range-checked here.
		/// </summary>
		public virtual double this[long index, int band]
		{
			get
			{
				double result = global::Module1.ProfileGetValue(GetProxy(), index, band);
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.ProfileSetValue(GetProxy(), index, band, value);
				GC.KeepAlive(this);
			}
		}

		public virtual int SeriesCount
		{
			get
			{
				int result = global::Module1.ProfileGetSeriesCount(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
		}

		public virtual IChartStyle ChartStyle
		{
			get
			{
				IChartStyle result = global::Module1.ProfileGetChartStyle(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.ProfileSetChartStyle(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		public virtual IChartStyle DefaultChartStyle
		{
			get
			{
				IChartStyle result = global::Module1.ProfileGetDefaultChartStyle(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
		}

		/// <summary>
		/// These internal helpers pass seriesIndex and the value straight to the engine, unchecked.
		/// </summary>
		internal double[] GetSeries(int seriesIndex)
		{
			return global::Module1.ProfileGetSeries(GetProxy(), seriesIndex);
		}

		internal double[] GetXSeries(int seriesIndex)
		{
			return global::Module1.ProfileGetXSeries(GetProxy(), seriesIndex);
		}

		internal IRangeD GetBounds(int seriesIndex)
		{
			return global::Module1.ProfileGetBounds(GetProxy(), seriesIndex);
		}

		internal void SetBounds(int seriesIndex, IRangeD value)
		{
			global::Module1.ProfileSetBounds(GetProxy(), seriesIndex, value);
		}

		internal IRangeD GetXBounds(int seriesIndex)
		{
			return global::Module1.ProfileGetXBounds(GetProxy(), seriesIndex);
		}

		internal void SetXBounds(int seriesIndex, IRangeD value)
		{
			global::Module1.ProfileSetXBounds(GetProxy(), seriesIndex, value);
		}

		internal ICoordinates GetCoordinates(long index)
		{
			return global::Module1.ProfileGetCoordinates(GetProxy(), index);
		}

		internal void SetCoordinates(long index, ICoordinates value)
		{
			global::Module1.ProfileSetCoordinates(GetProxy(), index, value);
		}
	}
}
