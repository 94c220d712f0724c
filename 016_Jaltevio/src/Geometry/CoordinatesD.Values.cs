namespace Jaltevio.Geometry
{
	using global::System;
	using global::System.Globalization;
	using Jaltevio.Math;
	using Jaltevio.System;

	/// <summary>
	/// The values of the coordinates: one an axis, held only for the axes in Axes.
	/// </summary>
	public partial class CoordinatesD
	{
		private AxisEnum m_axes;
		private double m_x;
		private double m_y;
		private double m_z;
		private double m_t;
		private double m_b;

		public CoordinatesD(AxisEnum axes)
		{
			m_axes = axes;
		}

		public CoordinatesD(double x, double y)
			: this(x, y, AxisEnum.XY)
		{
		}

		public CoordinatesD(double x, double y, AxisEnum axes)
		{
			m_x = x;
			m_y = y;
			m_axes = axes;
		}

		public CoordinatesD(double x, double y, double z)
			: this(x, y, z, AxisEnum.XYZ)
		{
		}

		public CoordinatesD(double x, double y, double z, AxisEnum axes)
		{
			m_x = x;
			m_y = y;
			m_z = z;
			m_axes = axes;
		}

		/// <summary>
		/// Copies the axes and values of another coordinates object.
		/// </summary>
		public CoordinatesD(ICoordinatesD coordinates)
		{
			m_axes = coordinates.Axes;
			m_x = coordinates.X.GetValueOrDefault();
			m_y = coordinates.Y.GetValueOrDefault();
			m_z = coordinates.Z.GetValueOrDefault();
			m_t = coordinates.T.GetValueOrDefault();
			m_b = coordinates.B.GetValueOrDefault();
		}

		public virtual AxisEnum Axes
		{
			get { return m_axes; }
			set { m_axes = value; }
		}

		public virtual int AxisCount
		{
			get { return CountAxes(m_axes); }
		}

		public virtual double? X
		{
			get { return Get(AxisEnum.X, m_x); }
			set { m_x = Set(AxisEnum.X, value, m_x); }
		}

		public virtual double? Y
		{
			get { return Get(AxisEnum.Y, m_y); }
			set { m_y = Set(AxisEnum.Y, value, m_y); }
		}

		public virtual double? Z
		{
			get { return Get(AxisEnum.Z, m_z); }
			set { m_z = Set(AxisEnum.Z, value, m_z); }
		}

		public virtual double? T
		{
			get { return Get(AxisEnum.T, m_t); }
			set { m_t = Set(AxisEnum.T, value, m_t); }
		}

		public virtual double? B
		{
			get { return Get(AxisEnum.B, m_b); }
			set { m_b = Set(AxisEnum.B, value, m_b); }
		}

		/// <summary>
		/// The value of the index-th axis held, counting X, Y, Z, T, B in this order.
		/// </summary>
		public virtual double this[int index]
		{
			get
			{
				switch (NthAxis(m_axes, index))
				{
					case AxisEnum.X: return m_x;
					case AxisEnum.Y: return m_y;
					case AxisEnum.Z: return m_z;
					case AxisEnum.T: return m_t;
					default: return m_b;
				}
			}
			set
			{
				switch (NthAxis(m_axes, index))
				{
					case AxisEnum.X: m_x = value; break;
					case AxisEnum.Y: m_y = value; break;
					case AxisEnum.Z: m_z = value; break;
					case AxisEnum.T: m_t = value; break;
					default: m_b = value; break;
				}
			}
		}

		private double? Get(AxisEnum axis, double value)
		{
			return (m_axes & axis) != 0 ? value : (double?)null;
		}

		/// <summary>
		/// A value adds its axis to Axes; null removes the axis.
		/// </summary>
		private double Set(AxisEnum axis, double? value, double current)
		{
			if (!value.HasValue)
			{
				m_axes &= ~axis;
				return current;
			}
			m_axes |= axis;
			return value.Value;
		}

		/// <summary>
		/// The index-th axis of the mask, counting X, Y, Z, T, B in this order; an index past the
		/// last axis held throws.
		/// </summary>
		internal static AxisEnum NthAxis(AxisEnum axes, int index)
		{
			foreach (AxisEnum axis in new AxisEnum[] { AxisEnum.X, AxisEnum.Y, AxisEnum.Z, AxisEnum.T, AxisEnum.B })
			{
				if ((axes & axis) != 0 && index-- == 0)
					return axis;
			}
			throw new global::System.ArgumentOutOfRangeException("index");
		}

		internal static int CountAxes(AxisEnum axes)
		{
			int count = 0;
			for (int bits = (int)axes; bits != 0; bits &= bits - 1)
				count++;
			return count;
		}

		public virtual object Clone()
		{
			return new CoordinatesD(this);
		}

		/// <summary>
		/// The values of the axes held, X first, joined by the list separator: "1;2;3".
		/// </summary>
		public virtual string ToString(string format, IFormatProvider formatProvider)
		{
			string text = string.Empty;
			foreach (double? value in new double?[] { X, Y, Z, T, B })
			{
				if (!value.HasValue)
					continue;
				if (text.Length != 0)
					text += StringConversionHelper.ListSeparator;
				text += value.Value.ToString(format, formatProvider);
			}
			return text;
		}

		/// <summary>
		/// Applies an operation axis by axis, on the axes that both operands hold.
		/// </summary>
		private static ICoordinatesD Combine(ICoordinatesD c1, ICoordinatesD c2, Func<double, double, double> operation)
		{
			CoordinatesD result = new CoordinatesD(c1.Axes & c2.Axes);
			if (result.X.HasValue) result.X = operation(c1.X.Value, c2.X.Value);
			if (result.Y.HasValue) result.Y = operation(c1.Y.Value, c2.Y.Value);
			if (result.Z.HasValue) result.Z = operation(c1.Z.Value, c2.Z.Value);
			if (result.T.HasValue) result.T = operation(c1.T.Value, c2.T.Value);
			if (result.B.HasValue) result.B = operation(c1.B.Value, c2.B.Value);
			return result;
		}

		public static ICoordinatesD Add(ICoordinatesD c1, ICoordinatesD c2)
		{
			return Combine(c1, c2, (a, b) => a + b);
		}

		public static ICoordinatesD Subtract(ICoordinatesD c1, ICoordinatesD c2)
		{
			return Combine(c1, c2, (a, b) => a - b);
		}

		public static ICoordinatesD Min(ICoordinatesD c1, ICoordinatesD c2)
		{
			return Combine(c1, c2, global::System.Math.Min);
		}

		public static ICoordinatesD Max(ICoordinatesD c1, ICoordinatesD c2)
		{
			return Combine(c1, c2, global::System.Math.Max);
		}

		public static ICoordinatesD Multiply(ICoordinatesD c, double factor)
		{
			return Combine(c, c, (a, b) => a * factor);
		}

		/// <summary>
		/// Rounds each value to the nearest integer.
		/// </summary>
		public static ICoordinates ToCoordinates(ICoordinatesD c)
		{
			return ToCoordinates(c, RoundingMethodEnum.rmNearest);
		}

		/// <summary>
		/// Rounds each value to an integer in the given way, within the default tolerance.
		/// </summary>
		public static ICoordinates ToCoordinates(ICoordinatesD c, RoundingMethodEnum roundingMethod)
		{
			IApproximator approximator = Approximator.DefaultApproximator;
			Coordinates result = new Coordinates(c.Axes);
			if (c.X.HasValue) result.X = approximator.Round(c.X.Value, roundingMethod);
			if (c.Y.HasValue) result.Y = approximator.Round(c.Y.Value, roundingMethod);
			if (c.Z.HasValue) result.Z = approximator.Round(c.Z.Value, roundingMethod);
			if (c.T.HasValue) result.T = approximator.Round(c.T.Value, roundingMethod);
			if (c.B.HasValue) result.B = approximator.Round(c.B.Value, roundingMethod);
			return result;
		}
	}
}
