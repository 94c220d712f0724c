namespace Jaltevio.Math
{
	/// <summary>
	/// The bounds of the range.
	/// </summary>
	public partial class Range
	{
		private long m_minimum;
		private long m_maximum;

		public Range(long minimum, long maximum)
		{
			m_minimum = minimum;
			m_maximum = maximum;
		}

		public virtual long Minimum
		{
			get { return m_minimum; }
			set { m_minimum = value; }
		}

		public virtual long Maximum
		{
			get { return m_maximum; }
			set { m_maximum = value; }
		}

		public virtual object Clone()
		{
			return new Range(m_minimum, m_maximum);
		}
	}

	/// <summary>
	/// The bounds of the range.
	/// </summary>
	public partial class RangeD
	{
		private double m_minimum;
		private double m_maximum;

		/// <summary>
		/// The handle is made now, so the property events reach the engine through an empty proxy.
		/// </summary>
		public RangeD()
		{
			global::Jaltevio.Interop.SafeProxyHandle handle = this.ProxyHandle;
		}

		public RangeD(double minimum, double maximum)
			: this()
		{
			m_minimum = minimum;
			m_maximum = maximum;
		}

		/// <summary>
		/// A change of either bound is told to the range's listeners.
		/// </summary>
		public virtual double Minimum
		{
			get { return m_minimum; }
			set
			{
				double old = m_minimum;
				m_minimum = value;
				if (old != value) raise_PropertyChanged(this, new Jaltevio.System.PropertyChangedEventArgs("Minimum", old));
			}
		}

		public virtual double Maximum
		{
			get { return m_maximum; }
			set
			{
				double old = m_maximum;
				m_maximum = value;
				if (old != value) raise_PropertyChanged(this, new Jaltevio.System.PropertyChangedEventArgs("Maximum", old));
			}
		}

		public virtual object Clone()
		{
			return new RangeD(m_minimum, m_maximum);
		}
	}

	/// <summary>
	/// The bands of the interval: one range each.
	/// </summary>
	public partial class IntervalD
	{
		private IRangeD[] m_ranges;

		/// <summary>
		/// An interval of the given number of bands, each range [0, 0]; the handle is made now, so
		/// the property events reach the engine through an empty proxy.
		/// </summary>
		public IntervalD(int dimension)
		{
			global::Jaltevio.Interop.SafeProxyHandle handle = this.ProxyHandle;
			m_ranges = new IRangeD[dimension];
			for (int band = 0; band < dimension; ++band)
				m_ranges[band] = new RangeD();
			m_rangeIndexer = new RangeIndexer(this);
		}

		/// <summary>
		/// A one-band interval.
		/// </summary>
		public IntervalD(double minimum, double maximum)
		{
			global::Jaltevio.Interop.SafeProxyHandle handle = this.ProxyHandle;
			m_ranges = new IRangeD[] { new RangeD(minimum, maximum) };
			m_rangeIndexer = new RangeIndexer(this);
		}

		public virtual int Dimension
		{
			get { return m_ranges.Length; }
		}

		public virtual IRangeD this[int band]
		{
			get { return m_ranges[band]; }
			set { m_ranges[band] = value; }
		}

		public virtual object Clone()
		{
			IntervalD clone = new IntervalD(Dimension);
			for (int band = 0; band < Dimension; ++band)
				clone[band] = new RangeD(m_ranges[band].Minimum, m_ranges[band].Maximum);
			return clone;
		}
	}
}
