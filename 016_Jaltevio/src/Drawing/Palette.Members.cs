namespace Jaltevio.Drawing
{
	using global::System.Drawing;
	using Jaltevio.Charts;
	using Jaltevio.Images;
	using Jaltevio.Math;
	using Jaltevio.System;
	using Jaltevio.System.Serialization.Binary;

	/// <summary>
	/// The members of Palette that the engine's side of the class held: its colors, charted as
	/// four series (red, green, blue and alpha, over the entry indices), its extended properties
	/// and its binary form.
	/// </summary>
	public partial class Palette
	{
		private const int ChannelCount = 4;

		private Color[] m_colors;
		private IRangeD[] m_bounds = new IRangeD[ChannelCount];
		private IRangeD[] m_xBounds = new IRangeD[ChannelCount];
		private IChartStyle m_chartStyle;
		private ExtendedPropertyDictionary m_extendedProperties = new ExtendedPropertyDictionary();

		/// <summary>
		/// A palette of the given number of entries, a grey ramp from black to white until its
		/// entries are set.
		/// </summary>
		public Palette(int size)
		{
			m_colors = new Color[size];
			for (int index = 0; index < size; index++)
			{
				int level = size > 1 ? index * 255 / (size - 1) : 0;
				m_colors[index] = Color.FromArgb(level, level, level);
			}
			// The handle is made now, so the events reach the engine through an empty proxy.
			global::Jaltevio.Interop.SafeProxyHandle handle = this.ProxyHandle;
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

		public virtual int SeriesCount
		{
			get { return ChannelCount; }
		}

		/// <summary>The red, green, blue or alpha value of each entry.</summary>
		internal double[] GetSeries(int seriesIndex)
		{
			double[] values = new double[m_colors.Length];
			for (int index = 0; index < values.Length; index++)
			{
				Color color = m_colors[index];
				values[index] = seriesIndex == 0 ? color.R : seriesIndex == 1 ? color.G : seriesIndex == 2 ? color.B : color.A;
			}
			return values;
		}

		/// <summary>The entry indices, the same for every series.</summary>
		internal double[] GetXSeries(int seriesIndex)
		{
			double[] values = new double[m_colors.Length];
			for (int index = 0; index < values.Length; index++)
				values[index] = index;
			return values;
		}

		/// <summary>The range a series is charted in: 0 to 255 unless set.</summary>
		internal IRangeD GetBounds(int seriesIndex)
		{
			return m_bounds[seriesIndex] ?? new RangeD(0, 255);
		}

		internal void SetBounds(int seriesIndex, IRangeD value)
		{
			m_bounds[seriesIndex] = value;
		}

		/// <summary>The range of the entry indices unless set.</summary>
		internal IRangeD GetXBounds(int seriesIndex)
		{
			return m_xBounds[seriesIndex] ?? new RangeD(0, m_colors.Length - 1);
		}

		internal void SetXBounds(int seriesIndex, IRangeD value)
		{
			m_xBounds[seriesIndex] = value;
		}

		/// <summary>The style the palette is charted in; null leaves it to the default style.</summary>
		public virtual IChartStyle ChartStyle
		{
			get { return m_chartStyle; }
			set { m_chartStyle = value; }
		}

		public virtual IChartStyle DefaultChartStyle
		{
			get { return new ChartStyle(ChartTypeEnum.ctLine); }
		}

		public virtual IExtendedPropertyDictionary ExtendedProperties
		{
			get { return m_extendedProperties; }
		}

		public virtual bool ExtendedPropertyExists(LIString name)
		{
			return m_extendedProperties.ContainsKey(name);
		}

		/// <summary>A palette has no named thumbnails.</summary>
		public virtual ILIStringCollection ThumbnailNames
		{
			get { return new LIStringCollection(); }
		}

		public virtual IImageCollection Thumbnails(ILIStringCollection previewNames, ISizeCollection sizes)
		{
			return new ImageCollection();
		}

		/// <summary>A palette of the same colors; the extended properties are not copied.</summary>
		public virtual object Clone()
		{
			Palette clone = new Palette(m_colors.Length);
			m_colors.CopyTo(clone.m_colors, 0);
			return clone;
		}

		/// <summary>Writes the number of entries, each entry as its ARGB value, then the extended properties.</summary>
		public virtual void Write(IWriter writer)
		{
			writer.Write(m_colors.Length);
			foreach (Color color in m_colors)
				writer.Write(color.ToArgb());
			((ISerializable)m_extendedProperties).Write(writer);
		}

		/// <summary>Reads what Write wrote, in place of the current entries.</summary>
		public virtual void Read(IReader reader)
		{
			object value = null;
			reader.Read(ref value);
			m_colors = new Color[(int)value];
			for (int index = 0; index < m_colors.Length; index++)
			{
				reader.Read(ref value);
				m_colors[index] = Color.FromArgb((int)value);
			}
			((ISerializable)m_extendedProperties).Read(reader);
		}
	}
}
