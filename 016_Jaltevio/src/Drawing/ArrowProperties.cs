namespace Jaltevio.Drawing
{
	using global::System.Drawing;

	/// <summary>
	/// How the ends of lines are drawn as arrows.
	/// Each value set on the object itself has its bit in OverriddenProperties; a null value
	/// clears the bit, so the value comes from the parent properties again.
	/// </summary>
	public class ArrowProperties : IArrowProperties, global::System.ICloneable
	{
		private uint m_overriddenProperties;
		private ArrowStyleEnum? m_startStyle;
		private ArrowStyleEnum? m_endStyle;
		private float? m_startSize;
		private float? m_endSize;
		private bool? m_proportionalSize;
		private float? m_proportion;
		private bool? m_autoScale;

		public ArrowProperties()
		{
		}

		public virtual ArrowStyleEnum? StartStyle
		{
			get { return m_startStyle; }
			set
			{
				m_startStyle = value;
				Override(1u << 0, value.HasValue);
			}
		}

		public virtual ArrowStyleEnum? EndStyle
		{
			get { return m_endStyle; }
			set
			{
				m_endStyle = value;
				Override(1u << 1, value.HasValue);
			}
		}

		public virtual float? StartSize
		{
			get { return m_startSize; }
			set
			{
				m_startSize = value;
				Override(1u << 2, value.HasValue);
			}
		}

		public virtual float? EndSize
		{
			get { return m_endSize; }
			set
			{
				m_endSize = value;
				Override(1u << 3, value.HasValue);
			}
		}

		public virtual bool? ProportionalSize
		{
			get { return m_proportionalSize; }
			set
			{
				m_proportionalSize = value;
				Override(1u << 4, value.HasValue);
			}
		}

		public virtual float? Proportion
		{
			get { return m_proportion; }
			set
			{
				m_proportion = value;
				Override(1u << 5, value.HasValue);
			}
		}

		public virtual bool? AutoScale
		{
			get { return m_autoScale; }
			set
			{
				m_autoScale = value;
				Override(1u << 6, value.HasValue);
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
			ArrowProperties clone = new ArrowProperties();
			clone.m_overriddenProperties = m_overriddenProperties;
			clone.m_startStyle = m_startStyle;
			clone.m_endStyle = m_endStyle;
			clone.m_startSize = m_startSize;
			clone.m_endSize = m_endSize;
			clone.m_proportionalSize = m_proportionalSize;
			clone.m_proportion = m_proportion;
			clone.m_autoScale = m_autoScale;
			return clone;
		}
	}
}
