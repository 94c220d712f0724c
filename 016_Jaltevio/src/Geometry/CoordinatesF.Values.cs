namespace Jaltevio.Geometry
{
	using global::System;
	using global::System.Globalization;
	using Jaltevio.System;

	/// <summary>
	/// The values of the coordinates: one an axis, held only for the axes in Axes.
	/// </summary>
	public partial class CoordinatesF
	{
		private AxisEnum m_axes;
		private float m_x;
		private float m_y;
		private float m_z;
		private float m_t;
		private float m_b;

		public CoordinatesF(AxisEnum axes)
		{
			m_axes = axes;
		}

		public CoordinatesF(float x, float y)
			: this(x, y, AxisEnum.XY)
		{
		}

		public CoordinatesF(float x, float y, AxisEnum axes)
		{
			m_x = x;
			m_y = y;
			m_axes = axes;
		}

		public CoordinatesF(float x, float y, float z)
			: this(x, y, z, AxisEnum.XYZ)
		{
		}

		public CoordinatesF(float x, float y, float z, AxisEnum axes)
		{
			m_x = x;
			m_y = y;
			m_z = z;
			m_axes = axes;
		}

		/// <summary>
		/// Copies the axes and values of another coordinates object.
		/// </summary>
		public CoordinatesF(ICoordinatesF coordinates)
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
			get { return CoordinatesD.CountAxes(m_axes); }
		}

		public virtual float? X
		{
			get { return Get(AxisEnum.X, m_x); }
			set { m_x = Set(AxisEnum.X, value, m_x); }
		}

		public virtual float? Y
		{
			get { return Get(AxisEnum.Y, m_y); }
			set { m_y = Set(AxisEnum.Y, value, m_y); }
		}

		public virtual float? Z
		{
			get { return Get(AxisEnum.Z, m_z); }
			set { m_z = Set(AxisEnum.Z, value, m_z); }
		}

		public virtual float? T
		{
			get { return Get(AxisEnum.T, m_t); }
			set { m_t = Set(AxisEnum.T, value, m_t); }
		}

		public virtual float? B
		{
			get { return Get(AxisEnum.B, m_b); }
			set { m_b = Set(AxisEnum.B, value, m_b); }
		}

		private float? Get(AxisEnum axis, float value)
		{
			return (m_axes & axis) != 0 ? value : (float?)null;
		}

		/// <summary>
		/// A value adds its axis to Axes; null removes the axis.
		/// </summary>
		private float Set(AxisEnum axis, float? value, float current)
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
			return new CoordinatesF(this);
		}

		/// <summary>
		/// The values of the axes held, X first, joined by the list separator: "1;2;3".
		/// </summary>
		public virtual string ToString(string format, IFormatProvider formatProvider)
		{
			string text = string.Empty;
			foreach (float? value in new float?[] { X, Y, Z, T, B })
			{
				if (!value.HasValue)
					continue;
				if (text.Length != 0)
					text += StringConversionHelper.ListSeparator;
				text += value.Value.ToString(format, formatProvider);
			}
			return text;
		}
	}
}
