using System.Collections.Generic;
using Jaltevio.System;

namespace Jaltevio.Drawing
{
	using global::System.Drawing;

	/// <summary>
	/// The control points of an interpolated palette: each color band (alpha, red, green, blue)
	/// has its own points, an entry index and a value each, kept in index order; the entries
	/// between two points take the values on the line between them.
	/// </summary>
	public partial class InterpolatedPalette
	{
		private const int PointBandCount = 4;
		private List<int>[] m_indices = new List<int>[PointBandCount];
		private List<int>[] m_values = new List<int>[PointBandCount];

		/// <summary>
		/// A blank palette of that size: every band has a point at 0 at the first entry and at the
		/// last one.
		/// </summary>
		public InterpolatedPalette(int size)
			: base(size)
		{
			for (int band = 0; band < PointBandCount; ++band)
			{
				m_indices[band] = new List<int> { 0, global::System.Math.Max(0, size - 1) };
				m_values[band] = new List<int> { 0, 0 };
			}
			Interpolate();
		}

		/// <summary>
		/// Adds a point to the band, or sets the value of the band's point at that index.
		/// </summary>
		public virtual void Add(int index, ColorBandEnum band, int value)
		{
			AddPoint(BandIndex(band), index, value);
			Changed();
		}

		/// <summary>
		/// Adds a point of the color's value to each band.
		/// </summary>
		public virtual void Add(int index, Color color)
		{
			for (int band = 0; band < PointBandCount; ++band)
				AddPoint(band, index, BandValue(color, band));
			Changed();
		}

		public virtual void Remove(int index, ColorBandEnum band)
		{
			int b = BandIndex(band);
			int position = m_indices[b].IndexOf(index);
			if (position < 0) return;
			m_indices[b].RemoveAt(position);
			m_values[b].RemoveAt(position);
			Changed();
		}

		public virtual bool Contains(int index, ColorBandEnum band)
		{
			return m_indices[BandIndex(band)].Contains(index);
		}

		/// <summary>
		/// Moves the band's point number pointIndex to the entry index, kept between its
		/// neighbours.
		/// </summary>
		public virtual void SetIndex(int pointIndex, ColorBandEnum band, int index)
		{
			List<int> indices = m_indices[BandIndex(band)];
			int minimum = pointIndex > 0 ? indices[pointIndex - 1] : 0;
			int maximum = pointIndex < indices.Count - 1 ? indices[pointIndex + 1] : Size - 1;
			indices[pointIndex] = global::System.Math.Max(minimum, global::System.Math.Min(maximum, index));
			Changed();
		}

		public virtual void SetValue(int pointIndex, ColorBandEnum band, int value)
		{
			m_values[BandIndex(band)][pointIndex] = value;
			Changed();
		}

		public virtual int[] Indices(ColorBandEnum band)
		{
			return m_indices[BandIndex(band)].ToArray();
		}

		public virtual int[] Values(ColorBandEnum band)
		{
			return m_values[BandIndex(band)].ToArray();
		}

		private void AddPoint(int band, int index, int value)
		{
			List<int> indices = m_indices[band];
			int position = indices.BinarySearch(index);
			if (position >= 0)
			{
				m_values[band][position] = value;
				return;
			}
			indices.Insert(~position, index);
			m_values[band].Insert(~position, value);
		}

		/// <summary>
		/// Alpha is band 0, red 1, green 2, blue 3, as in ColorBandEnum.
		/// </summary>
		private static int BandIndex(ColorBandEnum band)
		{
			switch (band)
			{
				case ColorBandEnum.Alpha: return 0;
				case ColorBandEnum.Red: return 1;
				case ColorBandEnum.Green: return 2;
				default: return 3;
			}
		}

		private void Changed()
		{
			Interpolate();
			raise_PropertyChanged(this, new PropertyChangedEventArgs("Colors", null));
		}

		/// <summary>
		/// Gives each entry, band by band, the value on the line between the points around it
		/// (the nearest point's value outside them), kept within 0..255.
		/// </summary>
		private void Interpolate()
		{
			int size = Size;
			int[,] bands = new int[PointBandCount, size];
			for (int band = 0; band < PointBandCount; ++band)
			{
				List<int> indices = m_indices[band];
				List<int> values = m_values[band];
				int point = 0;
				for (int entry = 0; entry < size; ++entry)
				{
					while (point < indices.Count - 1 && indices[point + 1] <= entry) ++point;
					double value;
					if (indices.Count == 0) value = 0;
					else if (entry <= indices[0]) value = values[0];
					else if (point >= indices.Count - 1) value = values[indices.Count - 1];
					else
					{
						int x0 = indices[point], x1 = indices[point + 1];
						value = x1 == x0 ? values[point] : values[point] + (values[point + 1] - values[point]) * (double)(entry - x0) / (x1 - x0);
					}
					bands[band, entry] = global::System.Math.Max(0, global::System.Math.Min(255, (int)global::System.Math.Round(value)));
				}
			}
			for (int entry = 0; entry < size; ++entry)
				this[entry] = Color.FromArgb(bands[0, entry], bands[1, entry], bands[2, entry], bands[3, entry]);
		}
	}
}
