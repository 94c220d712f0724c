namespace Jaltevio.Drawing
{
	using global::System.Drawing;

	/// <summary>
	/// How shapes are drawn: colours, styles and line width.
	/// Each value set on the object itself has its bit in OverriddenProperties; a null value
	/// clears the bit, so the value comes from the parent properties again.
	/// </summary>
	public partial class StandardProperties
	{
		private uint m_overriddenProperties;
		private Color? m_backColor;
		private BackModeEnum? m_backMode;
		private Color? m_fillColor;
		private FillStyleEnum? m_fillStyle;
		private HatchStyleEnum? m_hatchStyle;
		private Color? m_lineColor;
		private LineStyleEnum? m_lineStyle;
		private SizeF? m_lineWidth;
		private RasterOpEnum? m_rasterOp;
		private bool? m_visible;

		private static StandardProperties s_defaultValues;

		public StandardProperties()
		{
			// The handle of the native half, which the events read, as the engine's constructor makes it.
			_ = ProxyHandle;
		}

		/// <summary>
		/// The standard properties a drawing has when neither its shapes nor its set give their own.
		/// </summary>
		public static StandardProperties DefaultValues
		{
			get
			{
				// Built on first read, and every later read returns the same object, so a change
				// made to it reaches every object that falls back on it. BackMode and RasterOp are
				// not given here, so they read as null on any object that does not set them.
				if (s_defaultValues == null)
					s_defaultValues = new StandardProperties { Visible = true, LineStyle = LineStyleEnum.lsSolid, LineColor = Color.Black, LineWidth = new SizeF(1, 1), FillStyle = FillStyleEnum.fsTransparent, FillColor = Color.White, HatchStyle = HatchStyleEnum.hsNone, BackColor = Color.White };
				return s_defaultValues;
			}
		}

		// Not overridden, each value is the default values' one.
		public virtual Color? BackColor
		{
			// The defaults object must not fall back to itself. Without the check, reading an
			// unset value on it would call this getter again without end, so there the value stays
			// null.
			get { return m_backColor ?? (this == s_defaultValues ? null : DefaultValues.BackColor); }
			set
			{
				m_backColor = value;
				// A null value clears the bit, and the getter then falls back to DefaultValues.
				Override((uint)GraphicPropertyEnum.BackColor, value.HasValue);
			}
		}

		public virtual BackModeEnum? BackMode
		{
			get { return m_backMode ?? (this == s_defaultValues ? null : DefaultValues.BackMode); }
			set
			{
				m_backMode = value;
				Override((uint)GraphicPropertyEnum.BackMode, value.HasValue);
			}
		}

		public virtual Color? FillColor
		{
			get { return m_fillColor ?? (this == s_defaultValues ? null : DefaultValues.FillColor); }
			set
			{
				m_fillColor = value;
				Override((uint)GraphicPropertyEnum.FillColor, value.HasValue);
			}
		}

		public virtual FillStyleEnum? FillStyle
		{
			get { return m_fillStyle ?? (this == s_defaultValues ? null : DefaultValues.FillStyle); }
			set
			{
				m_fillStyle = value;
				Override((uint)GraphicPropertyEnum.FillStyle, value.HasValue);
			}
		}

		public virtual HatchStyleEnum? HatchStyle
		{
			get { return m_hatchStyle ?? (this == s_defaultValues ? null : DefaultValues.HatchStyle); }
			set
			{
				m_hatchStyle = value;
				Override((uint)GraphicPropertyEnum.HatchStyle, value.HasValue);
			}
		}

		public virtual Color? LineColor
		{
			get { return m_lineColor ?? (this == s_defaultValues ? null : DefaultValues.LineColor); }
			set
			{
				m_lineColor = value;
				Override((uint)GraphicPropertyEnum.LineColor, value.HasValue);
			}
		}

		public virtual LineStyleEnum? LineStyle
		{
			get { return m_lineStyle ?? (this == s_defaultValues ? null : DefaultValues.LineStyle); }
			set
			{
				m_lineStyle = value;
				Override((uint)GraphicPropertyEnum.LineStyle, value.HasValue);
			}
		}

		public virtual SizeF? LineWidth
		{
			get { return m_lineWidth ?? (this == s_defaultValues ? null : DefaultValues.LineWidth); }
			set
			{
				m_lineWidth = value;
				Override((uint)GraphicPropertyEnum.LineWidth, value.HasValue);
			}
		}

		public virtual RasterOpEnum? RasterOp
		{
			get { return m_rasterOp ?? (this == s_defaultValues ? null : DefaultValues.RasterOp); }
			set
			{
				m_rasterOp = value;
				Override((uint)GraphicPropertyEnum.RasterOp, value.HasValue);
			}
		}

		public virtual bool? Visible
		{
			get { return m_visible ?? (this == s_defaultValues ? null : DefaultValues.Visible); }
			set
			{
				m_visible = value;
				Override((uint)GraphicPropertyEnum.Visible, value.HasValue);
			}
		}

		public virtual uint OverriddenProperties
		{
			get { return m_overriddenProperties; }
			// Sets the mask alone. The stored values, and what the getters return, stay as they
			// were.
			set { m_overriddenProperties = value; }
		}

		/// <summary>
		/// The enum value is used as the mask, so only its bits change. For example, mask 6 with
		/// bit 2 cleared gives 4.
		/// </summary>
		private void Override(uint bit, bool overridden)
		{
			if (overridden)
				m_overriddenProperties |= bit;
			else
				m_overriddenProperties &= ~bit;
		}

		public virtual object Clone()
		{
			StandardProperties clone = new StandardProperties();
			// Fields are copied directly, not through the setters, so the mask is kept as it
			// stands even where it differs from the values.
			clone.m_overriddenProperties = m_overriddenProperties;
			clone.m_backColor = m_backColor;
			clone.m_backMode = m_backMode;
			clone.m_fillColor = m_fillColor;
			clone.m_fillStyle = m_fillStyle;
			clone.m_hatchStyle = m_hatchStyle;
			clone.m_lineColor = m_lineColor;
			clone.m_lineStyle = m_lineStyle;
			clone.m_lineWidth = m_lineWidth;
			clone.m_rasterOp = m_rasterOp;
			clone.m_visible = m_visible;
			return clone;
		}
	}
}
