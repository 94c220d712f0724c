namespace Jaltevio.Geometry
{
	using global::System;
	using global::System.Globalization;
	using Jaltevio.System;

	/// <summary>
	/// The values of the coordinates, one an axis held only for the axes in Axes, and their weight.
	/// </summary>
	public partial class WeightedCoordinates
	{
		private AxisEnum m_axes;
		private long m_x;
		private long m_y;
		private long m_z;
		private long m_t;
		private long m_b;

		public WeightedCoordinates(AxisEnum axes)
		{
			m_axes = axes;
		}

		public virtual AxisEnum Axes
		{
			get { return m_axes; }
			set { m_axes = value; }
		}

		public virtual int AxisCount
		{
			get { return CoordinatesD.CountAxes(m_axes); }
		}

		public virtual long? X
		{
			get { return Get(AxisEnum.X, m_x); }
			set { m_x = Set(AxisEnum.X, value, m_x); }
		}

		public virtual long? Y
		{
			get { return Get(AxisEnum.Y, m_y); }
			set { m_y = Set(AxisEnum.Y, value, m_y); }
		}

		public virtual long? Z
		{
			get { return Get(AxisEnum.Z, m_z); }
			set { m_z = Set(AxisEnum.Z, value, m_z); }
		}

		public virtual long? T
		{
			get { return Get(AxisEnum.T, m_t); }
			set { m_t = Set(AxisEnum.T, value, m_t); }
		}

		public virtual long? B
		{
			get { return Get(AxisEnum.B, m_b); }
			set { m_b = Set(AxisEnum.B, value, m_b); }
		}

		/// <summary>
		/// The value of the index-th axis held, counting X, Y, Z, T, B in this order.
		/// </summary>
		public virtual long? this[int index]
		{
			get
			{
				switch (CoordinatesD.NthAxis(m_axes, index))
				{
					case AxisEnum.X: return X;
					case AxisEnum.Y: return Y;
					case AxisEnum.Z: return Z;
					case AxisEnum.T: return T;
					default: return B;
				}
			}
			set
			{
				switch (CoordinatesD.NthAxis(m_axes, index))
				{
					case AxisEnum.X: X = value; break;
					case AxisEnum.Y: Y = value; break;
					case AxisEnum.Z: Z = value; break;
					case AxisEnum.T: T = value; break;
					default: B = value; break;
				}
			}
		}

		private long? Get(AxisEnum axis, long value)
		{
			return (m_axes & axis) != 0 ? value : (long?)null;
		}

		/// <summary>
		/// A value adds its axis to Axes; null removes the axis.
		/// </summary>
		private long Set(AxisEnum axis, long? value, long current)
		{
			if (!value.HasValue)
			{
				m_axes &= ~axis;
				return current;
			}
			m_axes |= axis;
			return value.Value;
		}

		

		private double m_weight;

		public virtual double Weight
		{
			get { return m_weight; }
			set { m_weight = value; }
		}

		/// <summary>
		/// The values of the axes held, X first, then the weight, joined by the list separator:
		/// "1;2;0.5".
		/// </summary>
		public virtual string ToString(string format, global::System.IFormatProvider formatProvider)
		{
			string text = string.Empty;
			foreach (long? value in new long?[] { X, Y, Z, T, B })
			{
				if (value.HasValue)
					text += value.Value.ToString(format, formatProvider) + StringConversionHelper.ListSeparator;
			}
			return text + m_weight.ToString(format, formatProvider);
		}
	}
}
