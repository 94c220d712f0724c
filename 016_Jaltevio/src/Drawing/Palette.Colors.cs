namespace Jaltevio.Drawing
{
	using global::System.Drawing;
	using Jaltevio.Charts;
	using Jaltevio.Images;
	using Jaltevio.Math;
	using Jaltevio.System;
	using Jaltevio.System.Serialization.Binary;

	/// <summary>
	/// The colors of the palette, one an entry, and the palette as a chart: one series a color
	/// band (alpha, red, green, blue, in the order of ColorBandEnum), the entries on the X axis.
	/// </summary>
	public partial class Palette
	{
		private const int BandCount = 4;

		private static ILIStringCollection m_thumbnailNames;

		private Color[] m_colors = new Color[0];
		private IRangeD[] m_seriesBounds = new IRangeD[BandCount];
		private IRangeD[] m_seriesXBounds = new IRangeD[BandCount];
		private IChartStyle m_chartStyle;
		private ExtendedPropertyDictionary m_extendedProperties = new ExtendedPropertyDictionary();

		/// <summary>
		/// A palette of the given number of entries, all of them zero (transparent black).
		/// </summary>
		public Palette(int size)
		{
			m_colors = new Color[size];
			for (int index = 0; index < size; ++index)
				m_colors[index] = Color.FromArgb(0);
			InitializeIndexers();
		}

		/// <summary>
		/// A palette of the given entries (a .NET bitmap's palette, say).
		/// </summary>
		public Palette(Color[] colors)
		{
			m_colors = (Color[])colors.Clone();
			InitializeIndexers();
		}

		public virtual int Size
		{
			get { return m_colors.Length; }
		}

		public virtual Color this[int index]
		{
			get { return m_colors[index]; }
			set { m_colors[index] = value; }
		}

		/// <summary>
		/// A copy of the entries; setting it replaces them all, and may change the size.
		/// </summary>
		public virtual Color[] Colors
		{
			get { return (Color[])m_colors.Clone(); }
			set { m_colors = (Color[])value.Clone(); }
		}

		public virtual void SetName(LIString name)
		{
			ExtendedPropertiesHelper.Name[this] = name;
		}

		internal static int BandValue(Color color, int band)
		{
			switch (band)
			{
				case 0: return color.A;
				case 1: return color.R;
				case 2: return color.G;
				default: return color.B;
			}
		}

		public virtual int SeriesCount
		{
			get { return BandCount; }
		}

		internal double[] GetSeries(int seriesIndex)
		{
			double[] series = new double[m_colors.Length];
			for (int index = 0; index < m_colors.Length; ++index)
				series[index] = BandValue(m_colors[index], seriesIndex);
			return series;
		}

		internal double[] GetXSeries(int seriesIndex)
		{
			double[] series = new double[m_colors.Length];
			for (int index = 0; index < m_colors.Length; ++index)
				series[index] = index;
			return series;
		}

		/// <summary>
		/// A band's values run from 0 to 255 unless other bounds were set.
		/// </summary>
		internal IRangeD GetBounds(int seriesIndex)
		{
			return m_seriesBounds[seriesIndex] ?? new RangeD(0, 255);
		}

		internal void SetBounds(int seriesIndex, IRangeD value)
		{
			m_seriesBounds[seriesIndex] = value;
		}

		/// <summary>
		/// The entries run from 0 to the last one unless other bounds were set.
		/// </summary>
		internal IRangeD GetXBounds(int seriesIndex)
		{
			return m_seriesXBounds[seriesIndex] ?? new RangeD(0, m_colors.Length - 1);
		}

		internal void SetXBounds(int seriesIndex, IRangeD value)
		{
			m_seriesXBounds[seriesIndex] = value;
		}

		public virtual IChartStyle ChartStyle
		{
			get { return m_chartStyle; }
			set { m_chartStyle = value; }
		}

		/// <summary>
		/// Lines, one a band, titled and colored after it.
		/// </summary>
		public virtual IChartStyle DefaultChartStyle
		{
			get
			{
				ChartStyle style = new ChartStyle(ChartTypeEnum.ctLine);
				style.DefaultChartType = ChartTypeEnum.ctLine;
				Color[] colors = { Color.Gray, Color.Red, Color.Green, Color.Blue };
				for (int band = 0; band < BandCount; ++band)
				{
					style.SeriesTitle[band] = ((ColorBandEnum)(1 << band)).ToString();
					style.SeriesColor[band] = colors[band];
				}
				return style;
			}
		}

		/// <summary>
		/// A new palette with the same entries, bounds, chart style and name.
		/// </summary>
		public virtual object Clone()
		{
			Palette clone = new Palette(0);
			clone.m_colors = (Color[])m_colors.Clone();
			clone.m_seriesBounds = (IRangeD[])m_seriesBounds.Clone();
			clone.m_seriesXBounds = (IRangeD[])m_seriesXBounds.Clone();
			clone.m_chartStyle = m_chartStyle;
			LIString name = ExtendedPropertiesHelper.Name[this];
			if ((object)name != null)
				clone.SetName(name);
			return clone;
		}

		public virtual IExtendedPropertyDictionary ExtendedProperties
		{
			get { return m_extendedProperties; }
		}

		public virtual bool ExtendedPropertyExists(LIString name)
		{
			return m_extendedProperties.ContainsKey(name);
		}

		/// <summary>
		/// Writes the number of entries, each entry as its ARGB value, then the extended properties.
		/// </summary>
		public virtual unsafe void Write(IWriter writer)
		{
			int count = m_colors.Length;
			writer.Write(new global::System.IntPtr(&count), sizeof(int));
			for (int index = 0; index < count; ++index)
			{
				int argb = m_colors[index].ToArgb();
				writer.Write(new global::System.IntPtr(&argb), sizeof(int));
			}
			((ISerializable)m_extendedProperties).Write(writer);
		}

		/// <summary>
		/// Reads what Write wrote, in place of the current entries.
		/// </summary>
		public virtual unsafe void Read(IReader reader)
		{
			int count;
			reader.Read(new global::System.IntPtr(&count), sizeof(int));
			m_colors = new Color[count];
			for (int index = 0; index < count; ++index)
			{
				int argb;
				reader.Read(new global::System.IntPtr(&argb), sizeof(int));
				m_colors[index] = Color.FromArgb(argb);
			}
			((ISerializable)m_extendedProperties).Read(reader);
		}

		public virtual ILIStringCollection ThumbnailNames
		{
			get
			{
				if (m_thumbnailNames == null)
				{
					m_thumbnailNames = Module1.CreateLIStringCollection();
					m_thumbnailNames.Add(new LIString("Palette.Thumbnail.Default"));
				}
				return m_thumbnailNames;
			}
		}

		/// <summary>
		/// One image a size: the entries side by side, from the first on the left to the last on
		/// the right.
		/// </summary>
		public virtual IImageCollection Thumbnails(ILIStringCollection thumbnailNames, ISizeCollection sizes)
		{
			IImageCollection thumbnails = Module1.CreateImageCollection();
			foreach (Size size in sizes)
			{
				global::System.Drawing.Bitmap bitmap = new global::System.Drawing.Bitmap(size.Width, size.Height);
				for (int x = 0; x < size.Width; ++x)
				{
					Color color = m_colors.Length > 0 ? m_colors[(int)((long)x * m_colors.Length / size.Width)] : Color.Empty;
					for (int y = 0; y < size.Height; ++y)
						bitmap.SetPixel(x, y, color);
				}
				thumbnails.Add(Module1.bfmv(bitmap));
			}
			return thumbnails;
		}
	}
}
