namespace Jaltevio.Drawing
{
	using global::System.Drawing;

	/// <summary>
	/// How the ends of lines are drawn as arrows.
	/// Each value set on the object itself has its bit in OverriddenProperties; a null value
	/// clears the bit, so the value comes from the parent properties again. Each change is told
	/// before and after through the property change events.
	/// </summary>
	public class ArrowProperties : IArrowProperties, Jaltevio.System.IPropertyChangeEvents, global::System.ICloneable, Jaltevio.System.Serialization.Xml.ISerializable
	{
		/// <summary>
		/// One bit per property, as the setters give them: StartStyle 1, EndStyle 2, StartSize 4,
		/// EndSize 8, ProportionalSize 16, Proportion 32, AutoScale 64. Setting only StartStyle and
		/// EndSize gives 9.
		/// </summary>
		private uint m_overriddenProperties;
		private ArrowStyleEnum? m_startStyle;
		private ArrowStyleEnum? m_endStyle;
		private float? m_startSize;
		private float? m_endSize;
		private bool? m_proportionalSize;
		private float? m_proportion;
		private bool? m_autoScale;

		private static ArrowProperties s_defaultValues;

		public ArrowProperties()
		{
		}

		/// <summary>
		/// The arrow properties a drawing has when neither its shapes nor its set give their own.
		/// </summary>
		public static ArrowProperties DefaultValues
		{
			get
			{
				// Made on first read and shared from then on; every value is null and no bit is
				// set.
				if (s_defaultValues == null)
					s_defaultValues = new ArrowProperties();
				return s_defaultValues;
			}
		}

		public virtual ArrowStyleEnum? StartStyle
		{
			get { return m_startStyle; }
			set { Set(ref m_startStyle, value, 1u << 0, "StartStyle"); }
		}

		public virtual ArrowStyleEnum? EndStyle
		{
			get { return m_endStyle; }
			set { Set(ref m_endStyle, value, 1u << 1, "EndStyle"); }
		}

		public virtual float? StartSize
		{
			get { return m_startSize; }
			set { Set(ref m_startSize, value, 1u << 2, "StartSize"); }
		}

		public virtual float? EndSize
		{
			get { return m_endSize; }
			set { Set(ref m_endSize, value, 1u << 3, "EndSize"); }
		}

		public virtual bool? ProportionalSize
		{
			get { return m_proportionalSize; }
			set { Set(ref m_proportionalSize, value, 1u << 4, "ProportionalSize"); }
		}

		public virtual float? Proportion
		{
			get { return m_proportion; }
			set { Set(ref m_proportion, value, 1u << 5, "Proportion"); }
		}

		public virtual bool? AutoScale
		{
			get { return m_autoScale; }
			set { Set(ref m_autoScale, value, 1u << 6, "AutoScale"); }
		}

		public virtual uint OverriddenProperties
		{
			get { return m_overriddenProperties; }
			// Stores the bits as given; the values are not touched and no event is raised.
			set { m_overriddenProperties = value; }
		}

		public event Jaltevio.System.PropertyChangingEventHandler PropertyChanging;

		public event Jaltevio.System.PropertyChangedEventHandler PropertyChanged;

		private void Set<T>(ref T? field, T? value, uint bit, string propertyName) where T : struct
		{
			// Changing is told the new value and Changed the old one. Both are raised even when
			// the value stays the same.
			T? previous = field;
			if (PropertyChanging != null)
				PropertyChanging(this, new Jaltevio.System.PropertyChangingEventArgs(propertyName, value));
			field = value;
			Override(bit, value.HasValue);
			if (PropertyChanged != null)
				PropertyChanged(this, new Jaltevio.System.PropertyChangedEventArgs(propertyName, previous));
		}

		private void Override(uint bit, bool overridden)
		{
			if (overridden)
				m_overriddenProperties |= bit;
			else
				m_overriddenProperties &= ~bit;
		}

		/// <summary>
		/// Writes the values that are set, in the order ReadXml reads them back; a value missing
		/// there is read as null.
		/// </summary>
		public virtual void WriteXml(global::System.Xml.XmlWriter w)
		{
			// Invariant culture, so a size such as 1.5 is written and read back with a dot
			// whatever the machine's culture.
			var c = global::System.Globalization.CultureInfo.InvariantCulture;
			// Enum values are written by name, which Enum.Parse in ReadXml reads back.
			if (StartStyle.HasValue) w.WriteElementString("StartStyle", StartStyle.Value.ToString());
			if (EndStyle.HasValue) w.WriteElementString("EndStyle", EndStyle.Value.ToString());
			if (StartSize.HasValue) w.WriteElementString("StartSize", StartSize.Value.ToString(c));
			if (EndSize.HasValue) w.WriteElementString("EndSize", EndSize.Value.ToString(c));
			if (ProportionalSize.HasValue) w.WriteElementString("ProportionalSize", ProportionalSize.Value.ToString(c));
			if (Proportion.HasValue) w.WriteElementString("Proportion", Proportion.Value.ToString(c));
			if (AutoScale.HasValue) w.WriteElementString("AutoScale", AutoScale.Value.ToString(c));
		}

		public virtual void ReadXml(global::System.Xml.XmlReader r)
		{
			var c = global::System.Globalization.CultureInfo.InvariantCulture;
			// Every setter runs, so each property raises its events and gets its bit set or
			// cleared by what was read, whatever it held before.
			StartStyle = r.Name == "StartStyle" ? (ArrowStyleEnum)global::System.Enum.Parse(typeof(ArrowStyleEnum), r.ReadElementString("StartStyle")) : (ArrowStyleEnum?)null;
			EndStyle = r.Name == "EndStyle" ? (ArrowStyleEnum)global::System.Enum.Parse(typeof(ArrowStyleEnum), r.ReadElementString("EndStyle")) : (ArrowStyleEnum?)null;
			StartSize = r.Name == "StartSize" ? float.Parse(r.ReadElementString("StartSize"), c) : (float?)null;
			EndSize = r.Name == "EndSize" ? float.Parse(r.ReadElementString("EndSize"), c) : (float?)null;
			ProportionalSize = r.Name == "ProportionalSize" ? bool.Parse(r.ReadElementString("ProportionalSize")) : (bool?)null;
			Proportion = r.Name == "Proportion" ? float.Parse(r.ReadElementString("Proportion"), c) : (float?)null;
			AutoScale = r.Name == "AutoScale" ? bool.Parse(r.ReadElementString("AutoScale")) : (bool?)null;
		}

		public virtual object Clone()
		{
			// Fields are copied directly, so the clone raises no events and starts with no
			// handlers.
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
