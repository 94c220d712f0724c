namespace Jaltevio.Drawing
{
	using global::System.Drawing;

	/// <summary>
	/// How ellipses and their arcs are drawn.
	/// Each value set on the object itself has its bit in OverriddenProperties; a null value
	/// clears the bit, so the value comes from the parent properties again.
	/// </summary>
	public partial class EllipseProperties
	{
		private uint m_overriddenProperties;
		private ArcDrawingStyleEnum? m_arcDrawingStyle;
		private double? m_startAngle;
		private double? m_endAngle;

		private static EllipseProperties s_defaultValues;

		public EllipseProperties()
		{
			// The handle of the native half, which the events read, as the engine's constructor makes it.
			_ = ProxyHandle;
		}

		/// <summary>
		/// The ellipse properties a drawing has when neither its shapes nor its set give their own.
		/// </summary>
		public static EllipseProperties DefaultValues
		{
			get
			{
				if (s_defaultValues == null)
					s_defaultValues = new EllipseProperties();
				return s_defaultValues;
			}
		}

		public virtual ArcDrawingStyleEnum? ArcDrawingStyle
		{
			get { return m_arcDrawingStyle; }
			set
			{
				m_arcDrawingStyle = value;
				Override(1u << 0, value.HasValue);
			}
		}

		public virtual double? StartAngle
		{
			get { return m_startAngle; }
			set
			{
				m_startAngle = value;
				Override(1u << 1, value.HasValue);
			}
		}

		public virtual double? EndAngle
		{
			get { return m_endAngle; }
			set
			{
				m_endAngle = value;
				Override(1u << 2, value.HasValue);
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
			EllipseProperties clone = new EllipseProperties();
			clone.m_overriddenProperties = m_overriddenProperties;
			clone.m_arcDrawingStyle = m_arcDrawingStyle;
			clone.m_startAngle = m_startAngle;
			clone.m_endAngle = m_endAngle;
			return clone;
		}
	}
}
