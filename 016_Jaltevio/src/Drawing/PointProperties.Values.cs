namespace Jaltevio.Drawing
{
	using global::System.Drawing;

	/// <summary>
	/// How points are drawn.
	/// Each value set on the object itself has its bit in OverriddenProperties; a null value
	/// clears the bit, so the value comes from the parent properties again.
	/// </summary>
	public partial class PointProperties
	{
		private uint m_overriddenProperties;
		private PointSymbolEnum? m_symbol;
		private float? m_size;
		private float? m_innerSize;
		private bool? m_autoScale;

		private static PointProperties s_defaultValues;

		public PointProperties()
		{
			// The handle of the native half, which the events read, as the engine's constructor makes it.
			_ = ProxyHandle;
		}

		/// <summary>
		/// The point properties a drawing has when neither its shapes nor its set give their own.
		/// </summary>
		public static PointProperties DefaultValues
		{
			get
			{
				if (s_defaultValues == null)
					s_defaultValues = new PointProperties();
				return s_defaultValues;
			}
		}

		public virtual PointSymbolEnum? Symbol
		{
			get { return m_symbol; }
			set
			{
				m_symbol = value;
				Override(1u << 0, value.HasValue);
			}
		}

		public virtual float? Size
		{
			get { return m_size; }
			set
			{
				m_size = value;
				Override(1u << 1, value.HasValue);
			}
		}

		public virtual float? InnerSize
		{
			get { return m_innerSize; }
			set
			{
				m_innerSize = value;
				Override(1u << 2, value.HasValue);
			}
		}

		public virtual bool? AutoScale
		{
			get { return m_autoScale; }
			set
			{
				m_autoScale = value;
				Override(1u << 3, value.HasValue);
			}
		}

		public virtual uint OverriddenProperties
		{
			get { return m_overriddenProperties; }
			set { m_overriddenProperties = value; }
		}

		private void Override(uint bit, bool overridden)
		{
			if (overridden)
				m_overriddenProperties |= bit;
			else
				m_overriddenProperties &= ~bit;
		}

		public virtual object Clone()
		{
			PointProperties clone = new PointProperties();
			clone.m_overriddenProperties = m_overriddenProperties;
			clone.m_symbol = m_symbol;
			clone.m_size = m_size;
			clone.m_innerSize = m_innerSize;
			clone.m_autoScale = m_autoScale;
			return clone;
		}
	}
}
