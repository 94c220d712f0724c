/*
 * Holds the display settings of one measurement for one shape type: the measurement name,
 * selection, mode, style, positioning, alignment, optional multiplier, unit and format string. The
 * measurement is looked up by shape type and name in the global registry on first use and then
 * cached, and that lookup also sets the angle flag. ToString(object) turns a measured value into
 * text, either through the value type's ToString(string) found by reflection or through float
 * conversion with the multiplier, and then appends the unit symbol. Settings round-trip through
 * XML attributes. Property setters pass the weak event lists to PropertyChangeEventsHelper.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Jaltevio.System;
using Jaltevio.System.Collections.Generic;
using Jaltevio.System.Serialization.Xml;
using Jaltevio.Measurements;
using System.Reflection;
using Jaltevio.System.Collections;
using Jaltevio.ObjectSets;
using Jaltevio.Drawing;
using System.Globalization;

namespace Jaltevio.Measurements
{
	/// <summary>
	/// Define as configurações de exibição associadas a uma medição
	/// </summary>
	public class MeasurementSettings : IPropertyChangeEvents, ISerializable, global::System.ICloneable
	{
		/// <summary>
		/// Holds either an LIString or a plain string, and Measurement picks the lookup overload
		/// from which one it is. ReadXml always stores an LIString.
		/// </summary>
		internal object				m_measurementName;
		private bool				m_selected = true;
		private MeasurementDisplayModeEnum m_displayMode;
		private MeasurementDisplayStyleEnum m_displayStyle;
		private MeasurementPositioningModeEnum	m_positioningMode = MeasurementPositioningModeEnum.mpmCentered;
		// base no enumerador da classe drawing
		private	AlignmentEnum m_alignment = AlignmentEnum.aLeft | AlignmentEnum.aCenterY | AlignmentEnum.aCenterX;
		/// <summary>
		/// When this has a value, ToStringMethod returns null, so every value is converted to float
		/// and scaled by ConvertValue.
		/// </summary>
		private float?				m_multiplierFactor = null;
		private IUnit				m_unit;
		private string m_format;
		private bool m_isAngle = false;

		// internal member
		internal ShapeTypeEnum		m_shapeType;
		/// <summary>
		/// Filled in on the first read of Measurement and kept after that. Clone does not copy it,
		/// so each clone resolves its own.
		/// </summary>
		private	IMeasurement		m_measurement = null;
		/// <summary>
		/// Caches the public instance ToString(string) of the measurement's value type. When the
		/// array types listed in ToStringMethod are used, this is the method of their element type.
		/// </summary>
		private	MethodInfo			m_toStringMethod = null;

		/// <summary>
		/// Created on the first subscription only, so both fields stay null until a handler is
		/// added.
		/// </summary>
		private WeakMulticastDelegate m_propertyChanging;
		private WeakMulticastDelegate m_propertyChanged;

		/// <summary>
		/// Indexed by the integer value of ShapeTypeEnum, so the order of the entries must match
		/// that enum.
		/// </summary>
		private static Type[] m_shapeTypeArray = new Type[]
		{ 
			typeof(Jaltevio.Geometry.TwoD.ILineF),
			typeof(Jaltevio.Geometry.TwoD.IRectangleF),
			typeof(Jaltevio.Geometry.TwoD.IEllipseF),
            typeof(Jaltevio.Geometry.TwoD.ICircleF),
            typeof(Jaltevio.Geometry.TwoD.IPolygonF),
			typeof(Jaltevio.Geometry.TwoD.IChainF),
            typeof(Jaltevio.Geometry.TwoD.IPointF),
			typeof(Jaltevio.Geometry.TwoD.IBitmapShape),
            typeof(Jaltevio.Geometry.ThreeD.IParallelepipedF),
            typeof(Jaltevio.Geometry.ThreeD.IEllipsoidF),
            typeof(Jaltevio.Geometry.ThreeD.ICylinderF),
			typeof(Jaltevio.Geometry.ThreeD.ILineF),
			typeof(Jaltevio.Geometry.ThreeD.IChainF),
			typeof(Jaltevio.Geometry.ThreeD.IPointF),
			typeof(Jaltevio.Geometry.ThreeD.IBitmapShape),
            typeof(Jaltevio.Geometry.TwoD.IRotatedRectangleF),
            typeof(Jaltevio.Geometry.TwoD.IRotatedEllipseF)
		};

		/// <summary>
		/// Counts all entries but the last two, which gives 17 - 2 = 15.
		/// </summary>
		internal static int ShapeCount = m_shapeTypeArray.Length - 2;

		/// <summary>
		/// Only the shape type is set here. The remaining settings are expected to come from
		/// ReadXml.
		/// </summary>
		internal MeasurementSettings(ShapeTypeEnum shapeType)
		{
			m_shapeType = shapeType;
		}

		/// <summary>
		/// m_shapeType keeps the enum's default value. Adding to a MeasurementSettingsCollection
		/// assigns the real shape type to the clone it stores.
		/// </summary>
		internal MeasurementSettings(object measurementName, MeasurementDisplayModeEnum displayMode, MeasurementDisplayStyleEnum displayStyle)
		{
			m_measurementName = measurementName;
			m_displayMode = displayMode;
			m_displayStyle = displayStyle;
		}

		public MeasurementSettings(LIString measurementName, MeasurementDisplayModeEnum displayMode, MeasurementDisplayStyleEnum displayStyle)
			: this((object)measurementName, displayMode, displayStyle)
		{
		}

		public MeasurementSettings(string measurementName, MeasurementDisplayModeEnum displayMode, MeasurementDisplayStyleEnum displayStyle)
			: this((object)measurementName, displayMode, displayStyle)
		{
			
		}

		// evento da alteração de uma propriedade
        public event PropertyChangingEventHandler PropertyChanging
		{
			add
			{
				if(m_propertyChanging == null)
					m_propertyChanging = new WeakMulticastDelegate();
				m_propertyChanging.Add(value);
			}
			// Removing a handler before any was added does nothing.
			remove
			{
				if(m_propertyChanging != null)
					m_propertyChanging.Remove(value);
			}
		}

		// evento da alteração de uma propriedade
        public event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				if(m_propertyChanged == null)
					m_propertyChanged = new WeakMulticastDelegate();
				m_propertyChanged.Add(value);
			}
			remove
			{
				if(m_propertyChanged != null)
					m_propertyChanged.Remove(value);
			}
		}

		/// <summary>
		/// All attributes are read before ReadStartElement moves the reader past the element.
		/// Selected and the four enum attributes are required, because bool.Parse and Enum.Parse
		/// throw when given a null attribute.
		/// </summary>
		public void ReadXml(XmlReader r)
		{
            string unit = r.GetAttribute("Unit");
            string mf = r.GetAttribute("MultiplierFactor");

            m_measurementName = new LIString(r.GetAttribute ("Measurement"));
			Selected = bool.Parse (r.GetAttribute ("Selected"));
			DisplayMode = (MeasurementDisplayModeEnum)Enum.Parse (typeof(MeasurementDisplayModeEnum), r.GetAttribute ("DisplayMode"));
			DisplayStyle = (MeasurementDisplayStyleEnum)Enum.Parse (typeof(MeasurementDisplayStyleEnum), r.GetAttribute ("DisplayStyle"));
            PositioningMode = (MeasurementPositioningModeEnum)Enum.Parse(typeof(MeasurementPositioningModeEnum), r.GetAttribute("PositioningMode"));
            Alignment = (AlignmentEnum)Enum.Parse(typeof(AlignmentEnum), r.GetAttribute("Alignment"));
			// The invariant culture matches the way WriteXml writes the value. For example, "2.5"
			// is read as 2.5 even when the current culture uses a comma as the decimal separator.
			if (!String.IsNullOrEmpty (mf))
				MultiplierFactor = float.Parse ( mf, CultureInfo.InvariantCulture );

            // The symbol is turned back into an IUnit object by GetUnit. A missing or empty
            // attribute leaves the current unit as it is.
            if (!String.IsNullOrEmpty(unit))
                this.Unit = GetUnit(unit);

            // Format is set even when the attribute is missing. In that case it becomes null,
            // which also clears the cached ToString method.
            Format = r.GetAttribute("Format");
			r.ReadStartElement ();
		}

		public void WriteXml(XmlWriter w)
		{
			w.WriteStartElement ("MeasurementSettings");
			// Reading Measurement resolves the measurement, so writing throws when the name is not
			// found in the registry for this shape type.
			w.WriteAttributeString ("Measurement", Measurement.Name.Value);
			w.WriteAttributeString ("Selected", m_selected.ToString ());
			w.WriteAttributeString ("DisplayMode", m_displayMode.ToString ());
			w.WriteAttributeString ("DisplayStyle", m_displayStyle.ToString ());
            w.WriteAttributeString("PositioningMode", m_positioningMode.ToString());
			w.WriteAttributeString ("Alignment", m_alignment.ToString ());
			if (m_unit != null)
				w.WriteAttributeString ("Unit", m_unit.Symbol );
            w.WriteAttributeString("Format", m_format);
			// MultiplierFactor is written only when set, so ReadXml leaves it null when the
			// attribute is missing.
			if (m_multiplierFactor.HasValue)
				w.WriteAttributeString ("MultiplierFactor", m_multiplierFactor.Value.ToString ( CultureInfo.InvariantCulture ));
			w.WriteEndElement ();
		}

		/// <summary>
		/// This is a new object with no subscribers. The shape type, the resolved measurement and
		/// the angle flag are left at their defaults.
		/// </summary>
		public object Clone()
		{
			MeasurementSettings ret = new MeasurementSettings(m_measurementName, m_displayMode, m_displayStyle);
   			ret.m_selected = m_selected;
            ret.m_positioningMode = m_positioningMode;
			ret.m_alignment = m_alignment;
			ret.m_multiplierFactor = m_multiplierFactor;
			ret.m_unit = m_unit;
            ret.m_format = m_format;
			// The cached reflection method is shared, because it depends only on the value type
			// and not on the format string.
			ret.m_toStringMethod = m_toStringMethod;
			return ret;
		}

		public ShapeTypeEnum ShapeType
		{
			get { return m_shapeType; }
		}

		public bool Selected
		{
			get
			{
				return m_selected;
			}
			set
			{
				PropertyChangeEventsHelper.Assign(this, "Selected", "m_selected", value, m_propertyChanging, m_propertyChanged);
			}
		}

		public MeasurementDisplayModeEnum DisplayMode
		{
			get
			{
				return m_displayMode;
			}
			set
			{
				PropertyChangeEventsHelper.Assign(this, "DisplayMode", "m_displayMode", value, m_propertyChanging, m_propertyChanged);
			}
		}

		public MeasurementDisplayStyleEnum DisplayStyle
		{
			get
			{
				return m_displayStyle;
			}
			set
			{
				PropertyChangeEventsHelper.Assign(this, "DisplayStyle", "m_displayStyle", value, m_propertyChanging, m_propertyChanged);
			}
		}

		public MeasurementPositioningModeEnum PositioningMode
		{
			get
			{
				return m_positioningMode;
			}
			set
			{
				PropertyChangeEventsHelper.Assign(this, "PositioningMode", "m_positioningMode", value, m_propertyChanging, m_propertyChanged);
			}
		}

		public AlignmentEnum Alignment
		{
			get
			{
				return m_alignment;
			}
			set
			{
				PropertyChangeEventsHelper.Assign(this, "Alignment", "m_alignment", value, m_propertyChanging, m_propertyChanged);
			}
        }

		public float? MultiplierFactor
		{
			get
			{
				return m_multiplierFactor;
			}
			set
			{
				PropertyChangeEventsHelper.Assign(this, "MultiplierFactor", "m_multiplierFactor", value, m_propertyChanging, m_propertyChanged);
			}
		}

		public IUnit Unit
		{
			get
			{
				return m_unit;
			}
			set
			{
				PropertyChangeEventsHelper.Assign(this, "Unit", "m_unit", value, m_propertyChanging, m_propertyChanged);
			}
		}

		public string Format
		{
			get
			{
				return m_format;
			}
			set
			{   // ela depende do method info
				// The helper is given SetFormat instead of a field name. This way an empty format
				// also drops the cached ToString method.
				PropertyChangeEventsHelper.Assign(this, "Format", "SetFormat", value, m_propertyChanging, m_propertyChanged);
			}
		}

		public bool IsAngle
		{
			get
			{
				// The local variable is not used further. Reading Measurement forces the lazy
				// lookup that sets m_isAngle; without it the flag would stay false. This read
				// throws if the measurement cannot be found.
				IMeasurement m = Measurement;
				return m_isAngle;
			}
		}

        /// <summary>
		/// medição relacionada
		/// </summary>
		public IMeasurement Measurement
		{
			get
			{
				if (m_measurement == null)
				{
					// An out-of-range shape type throws IndexOutOfRangeException here.
					Type t = m_shapeTypeArray[(int)m_shapeType];
					m_measurement = (m_measurementName is LIString) ? 
						Globals.Measurements.Find(t, m_measurementName as LIString) : 
						Globals.Measurements.Find(t, m_measurementName as string);
                    // A failed lookup is not cached, so every later read tries again and throws
                    // again.
                    if (m_measurement == null)
                    {
                        throw new global::System.Exception(string.Format(Library.LocalizedString("Measurement not found '{0}'"), m_measurementName));
                    }
					// A measurement counts as an angle only when it carries this extended
					// property. Its value is never checked.
					m_isAngle = ExtendedPropertiesHelper.Find(m_measurement, new LIString("Property.Internal.Measurement.IsAngle")) != null;
				}
			   return m_measurement;
			}
		}

        /// <summary>
		/// valor como string formatado
		/// </summary>
		public override String ToString()
		{
			return string.Format("{0}, {1}", m_shapeType, m_measurementName);
		}

		private float  ConvertValue ( object value )
		{
			// Example: a value of 3 with a factor of 0.5 gives 1.5. With no factor, the value is
			// only converted to float.
			return m_multiplierFactor.HasValue ? 
                (float) (Convert.ToSingle(value) * m_multiplierFactor.Value) : 
					Convert.ToSingle(value);
		}

        /// <summary>
		/// valor como uma string formatada
		/// </summary>
		public string ToString(object value)
		{
            // A null value gives an empty string, and no unit is added.
            if(value == null)
                return ""; 
            else
            {
                string strValue = "";

                // This is null unless a format is set, no multiplier is set, and Measurement has
                // already been resolved. Before that, values go through the float path below.
                MethodInfo method = ToStringMethod;
                if (method != null)
                {
                    // Each element is formatted on its own and joined with ListSeparator. An
                    // element whose reflective call throws falls back to its own ToString(). If
                    // that also throws, the element is left out.
                    if (value.GetType().IsArray)
                    {
                        Array list = value as Array;
                        foreach (object o in list)
                        {
                            try
                            {
                                strValue += (method.Invoke(o, new object[] { Format }) as string) + StringConversionHelper.ListSeparator;
                            }
                            catch
                            {
                                try
                                {
                                    strValue += o.ToString() + StringConversionHelper.ListSeparator;
                                }
                                catch
                                {
                                    
                                }
                            }
                        }
                        // Removes the separator that trails the last element. For example,
                        // "1.50;2.00;" becomes "1.50;2.00" when the separator is ";".
                        if (strValue.Length > 0)
                            strValue = strValue.Substring(0, strValue.Length - StringConversionHelper.ListSeparator.Length);
                    }
                    else
                    {
                        try
                        {
                            strValue = method.Invoke(value, new object[] { Format }) as string;
                        }
                        catch
                        {
                            try
                            {
                                strValue = value.ToString();
                            }
                            catch
                            {

                            }
                        }
                    }
                }
                else
                {
                    // Only float[] is handled as a list here. Other arrays reach the IConvertible
                    // test or value.ToString().
                    if (value is float[])
                    {
                        foreach (float v in value as Array)
                        {
                            try
                            {
                                strValue += ConvertValue(v).ToString(Format) + StringConversionHelper.ListSeparator;
                            }
                            catch
                            {
                                try
                                {                                 
                                    strValue += ConvertValue(v).ToString() + StringConversionHelper.ListSeparator;
                                }
                                catch
                                {

                                }
                            }
                        }
                        if (strValue.Length > 0)
                            strValue = strValue.Substring(0, strValue.Length - StringConversionHelper.ListSeparator.Length);
                    }
                    else
                    {
                        // IConvertible values, strings included, are converted to float. If both
                        // attempts throw, strValue stays empty and only the unit is added.
                        if (value is IConvertible)
                        {
                            try
                            {
                                strValue = ConvertValue(value).ToString(Format);
                            }
                            catch
                            {
                                try
                                {
                                    strValue = ConvertValue(value).ToString();
                                }
                                catch
                                {

                                }
                            }
                        }
                        else
                        {
                            strValue = value.ToString();
                        }
                    }
                }         
                
                // Example: a Format of "0.00", a factor of 2 and a value of 1.234f give 2.468,
                // which becomes "2.47". With a unit whose symbol is "mm", the result is "2.47 mm",
                // using the current culture's decimal separator.
                if (m_unit != null)
                {
                    strValue += " " + m_unit.Symbol;
                }

                return strValue;
            }
		}

		private MethodInfo ToStringMethod
		{
			get
			{
				// The multiplier check comes before the cache. Setting a factor later switches
				// formatting to the scaling path even when a method is already cached.
				if (string.IsNullOrEmpty (m_format))
					return null;
				else if (m_multiplierFactor.HasValue)
					return null;
				else if (m_toStringMethod != null)
					return m_toStringMethod;
				else
				{
					// This does not trigger the measurement lookup. While m_measurement is null,
					// null is returned and nothing is cached.
					if (m_measurement != null)
					{
						Type t = m_measurement.ValueType;
						// For these five array types, the element's ToString(string) is looked up,
						// because ToString(object) calls it on each element.
						if (t.IsArray)
						{
							if (t == typeof(float[]))
								t = typeof(float);
							else if (t == typeof(double[]))
								t = typeof(double);
							else if (t == typeof(int[]))
								t = typeof(int);
							else if (t == typeof(long[]))
								t = typeof(long);
							else if (t == typeof(Key[]))
								t = typeof(Key);
						}
						// If the type has no such overload, this stays null, and the lookup runs
						// again on the next call.
						m_toStringMethod = t.GetMethod( "ToString", BindingFlags.Public | BindingFlags.Instance, null, new Type[] { typeof(string) }, null);
					}
					return m_toStringMethod;
				}
			}
		}

		private void SetFormat(string value)
		{
			m_format = value;
			// A non-empty format keeps the cached method, because that method is always called
			// with the current Format.
			if (string.IsNullOrEmpty(m_format))
			{
				m_toStringMethod = null; 
			}
		}

		internal static Type GetType(ShapeTypeEnum shapeType)
		{
			// Maps a shape type to the geometry interface that is used as the key in the
			// measurement registry and the measurements dictionary.
			return m_shapeTypeArray[(int)shapeType];
		}

		internal static IUnit GetUnit ( string symbol )
		{
			// Units are matched by exact, case-sensitive symbol comparison, and the first match
			// wins.
			foreach ( IUnit u in Globals.Units )
			{
				if ( u.Symbol == symbol)
					return u;
			}
			// When no registered unit has this symbol, a new Unit is built from the symbol, so
			// reading XML never fails because of an unknown unit.
			return new Unit ( symbol, new LIString ( symbol, false ) );
		}
    }
}
