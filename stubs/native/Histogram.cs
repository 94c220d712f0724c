// Stand-in of the engine's histogram wrapper (Jaltevio.Measurements.Histogram, not in the first
// commit): it holds the class values and the value range of each band that the engine's histogram
// function gives it, and shows them as a chart: per band first its values, then its frequencies
// (the values over their sum).
using System;
using Jaltevio.Charts;
using Jaltevio.Math;
using Jaltevio.System.Generic;

namespace Jaltevio.Measurements
{
	public class Histogram : IHistogram, IChartable2D
	{
		private readonly double[][] m_values;
		private readonly IRangeD[] m_ranges;
		private readonly bool m_isIntegerData;
		private readonly IRangeD[] m_bounds;
		private readonly IRangeD[] m_xBounds;
		private IChartStyle m_chartStyle;

		internal Histogram(double[][] values, IRangeD[] ranges, bool isIntegerData)
		{
			m_values = values;
			m_ranges = ranges;
			m_isIntegerData = isIntegerData;
			m_bounds = new IRangeD[SeriesCount];
			m_xBounds = new IRangeD[SeriesCount];
		}

		public int BandCount
		{
			get { return m_values.Length; }
		}

		public IReadOnlyIndexer<int, int> Count
		{
			get { return new Indexer<int>(band => m_values[band].Length); }
		}

		public IReadOnlyIndexer<IRangeD, int> Range
		{
			get { return new Indexer<IRangeD>(band => m_ranges[band]); }
		}

		public IIndexer2<double, int, int> Value
		{
			get { return new ValueIndexer(this); }
		}

		public double this[int classIndex, int band]
		{
			get { return m_values[band][classIndex]; }
			set { m_values[band][classIndex] = value; }
		}

		public bool IsIntegerData
		{
			get { return m_isIntegerData; }
		}

		public int SeriesCount
		{
			get { return 2 * m_values.Length; }
		}

		public IReadOnlyIndexer<double[], int> Series
		{
			get { return new Indexer<double[]>(GetSeries); }
		}

		/// <summary>
		/// The lower bound of each class of the band's range.
		/// </summary>
		public IReadOnlyIndexer<double[], int> XSeries
		{
			get { return new Indexer<double[]>(GetXSeries); }
		}

		public IIndexer<IRangeD, int> Bounds
		{
			get { return new HeldRanges(m_bounds); }
		}

		public IIndexer<IRangeD, int> XBounds
		{
			get { return new HeldRanges(m_xBounds); }
		}

		public IChartStyle ChartStyle
		{
			get { return m_chartStyle; }
			set { m_chartStyle = value; }
		}

		/// <summary>
		/// The values series hidden, the frequencies shown.
		/// </summary>
		public IChartStyle DefaultChartStyle
		{
			get
			{
				IChartStyle style = new ChartStyle(ChartTypeEnum.ctBar | ChartTypeEnum.ctLine);
				for (int band = 0; band < BandCount; band++)
					style.SeriesVisible[band] = false;
				return style;
			}
		}

		private double[] GetSeries(int seriesIndex)
		{
			double[] values = m_values[seriesIndex % BandCount];
			if (seriesIndex < BandCount)
				return (double[])values.Clone();
			double sum = 0;
			foreach (double value in values)
				sum += value;
			double[] frequencies = new double[values.Length];
			for (int i = 0; i < values.Length; i++)
				frequencies[i] = sum == 0 ? 0 : values[i] / sum;
			return frequencies;
		}

		private double[] GetXSeries(int seriesIndex)
		{
			int band = seriesIndex % BandCount;
			int count = m_values[band].Length;
			IRangeD range = m_ranges[band];
			double width = count == 0 ? 0 : (range.Maximum - range.Minimum) / count;
			double[] lowerBounds = new double[count];
			for (int i = 0; i < count; i++)
				lowerBounds[i] = range.Minimum + i * width;
			return lowerBounds;
		}

		private class Indexer<V> : IReadOnlyIndexer<V, int>
		{
			private readonly Func<int, V> m_get;

			public Indexer(Func<int, V> get)
			{
				m_get = get;
			}

			public V this[int index]
			{
				get { return m_get(index); }
			}
		}

		private class HeldRanges : IIndexer<IRangeD, int>
		{
			private readonly IRangeD[] m_ranges;

			public HeldRanges(IRangeD[] ranges)
			{
				m_ranges = ranges;
			}

			public IRangeD this[int index]
			{
				get { return m_ranges[index]; }
				set { m_ranges[index] = value; }
			}
		}

		private class ValueIndexer : IIndexer2<double, int, int>
		{
			private readonly Histogram m_owner;

			public ValueIndexer(Histogram owner)
			{
				m_owner = owner;
			}

			public double this[int classIndex, int band]
			{
				get { return m_owner[classIndex, band]; }
				set { m_owner[classIndex, band] = value; }
			}
		}
	}
}
