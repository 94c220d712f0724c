namespace Jaltevio.Geometry
{
	using global::System;
	using global::System.Globalization;
	using Jaltevio.System;

	/// <summary>
	/// The values of the coordinates: one an axis, held only for the axes in Axes.
	/// </summary>
	public partial class Coordinates
	{
		private AxisEnum m_axes;
		private long m_x;
		private long m_y;
		private long m_z;
		private long m_t;
		private long m_b;

		public Coordinates(AxisEnum axes)
		{
			m_axes = axes;
		}

		public Coordinates(long x, long y)
			: this(x, y, AxisEnum.XY)
		{
		}

		public Coordinates(long x, long y, AxisEnum axes)
		{
			m_x = x;
			m_y = y;
			m_axes = axes;
		}

		public Coordinates(long x, long y, long z)
			: this(x, y, z, AxisEnum.XYZ)
		{
		}

		public Coordinates(long x, long y, long z, AxisEnum axes)
		{
			m_x = x;
			m_y = y;
			m_z = z;
			m_axes = axes;
		}

		/// <summary>
		/// Copies the axes and values of another coordinates object.
		/// </summary>
		public Coordinates(ICoordinates coordinates)
		{
			m_axes = coordinates.Axes;
			m_x = coordinates.X.GetValueOrDefault();
			m_y = coordinates.Y.GetValueOrDefault();
			m_z = coordinates.Z.GetValueOrDefault();
			m_t = coordinates.T.GetValueOrDefault();
			m_b = coordinates.B.GetValueOrDefault();
		}

		/// <summary>
		/// The product of the values of the axes held (an image size's count of pixels): 0 when a
		/// held axis is 0, 1 when no axis is held.
		/// </summary>
		public static long Product(ICoordinates coordinates)
		{
			long product = 1;
			for (int i = 0; i < coordinates.AxisCount; i++)
				product *= coordinates[i].GetValueOrDefault();
			return product;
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

		

		public virtual object Clone()
		{
			return new Coordinates(this);
		}

		/// <summary>
		/// The values of the axes held, X first, joined by the list separator: "1;2;3".
		/// </summary>
		public override string ToString()
		{
			string text = string.Empty;
			foreach (long? value in new long?[] { X, Y, Z, T, B })
			{
				if (!value.HasValue)
					continue;
				if (text.Length != 0)
					text += StringConversionHelper.ListSeparator;
				text += value.Value.ToString();
			}
			return text;
		}

		public static ICoordinatesD ToCoordinatesD(ICoordinates c)
		{
			CoordinatesD result = new CoordinatesD(c.Axes);
			if (c.X.HasValue) result.X = c.X.Value;
			if (c.Y.HasValue) result.Y = c.Y.Value;
			if (c.Z.HasValue) result.Z = c.Z.Value;
			if (c.T.HasValue) result.T = c.T.Value;
			if (c.B.HasValue) result.B = c.B.Value;
			return result;
		}

		public static ICoordinates Add(ICoordinates c1, ICoordinates c2)
		{
			return CoordinatesD.ToCoordinates(CoordinatesD.Add(ToCoordinatesD(c1), ToCoordinatesD(c2)));
		}

		/// <summary>
		/// Scales each value and rounds it to the nearest integer.
		/// </summary>
		public static ICoordinates Multiply(ICoordinates c, double factor)
		{
			return CoordinatesD.ToCoordinates(CoordinatesD.Multiply(ToCoordinatesD(c), factor));
		}
	}
}
