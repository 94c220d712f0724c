namespace Jaltevio.Drawing
{
	using global::System.Drawing;

	/// <summary>
	/// How texts are drawn.
	/// Each value set on the object itself has its bit in OverriddenProperties; a null value
	/// clears the bit, so the value comes from the parent properties again.
	/// </summary>
	public partial class TextProperties
	{
		private uint m_overriddenProperties;
		private bool? m_autoScale;
		private Font m_font;

		private static TextProperties s_defaultValues;

		public TextProperties()
		{
			// The handle of the native half, which the events read, as the engine's constructor makes it.
			_ = ProxyHandle;
		}

		/// <summary>
		/// The text properties a drawing has when neither its shapes nor its set give their own.
		/// </summary>
		public static TextProperties DefaultValues
		{
			get
			{
				if (s_defaultValues == null)
					s_defaultValues = new TextProperties { AutoScale = false, Font = SystemFonts.DefaultFont };
				return s_defaultValues;
			}
		}

		// Not overridden, each value is the default values' one.
		public virtual bool? AutoScale
		{
			get { return m_autoScale ?? (this == s_defaultValues ? null : DefaultValues.AutoScale); }
			set
			{
				m_autoScale = value;
				Override(1u << 0, value.HasValue);
			}
		}

		public virtual Font Font
		{
			get { return m_font ?? (this == s_defaultValues ? null : DefaultValues.Font); }
			set
			{
				m_font = value;
				Override(1u << 1, value != null);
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
			TextProperties clone = new TextProperties();
			clone.m_overriddenProperties = m_overriddenProperties;
			clone.m_autoScale = m_autoScale;
			clone.m_font = m_font;
			return clone;
		}
	}
}
