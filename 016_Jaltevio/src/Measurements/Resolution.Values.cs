using Jaltevio.Geometry;
using Jaltevio.System;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace Jaltevio.Measurements
{
	/// <summary>
	/// The part of Resolution that the engine held: pixels a unit and the unit of each axis, or a
	/// base resolution and the factor this one is a multiple of it.
	/// </summary>
	public partial class Resolution
	{
		private AxisEnum m_axes;
		private Dictionary<AxisEnum, double> m_values = new Dictionary<AxisEnum, double>();
		private Dictionary<AxisEnum, IUnit> m_units = new Dictionary<AxisEnum, IUnit>();
		private IResolution m_baseResolution;
		private double m_multiplierFactor = 1.0;
		private IExtendedPropertyDictionary m_extendedProperties;

		public unsafe Resolution()
			: this((Jaltevio_.System.Template.cpy*)null)
		{
		}

		/// <summary>
		/// A resolution of these axes, of one pixel a pixel on each until it is calibrated.
		/// </summary>
		public Resolution(AxisEnum axes)
			: this()
		{
			m_axes = axes;
			for (int i = 1; i <= 16; i *= 2)
			{
				if ((axes & (AxisEnum)i) != 0)
				{
					m_values[(AxisEnum)i] = 1.0;
					m_units[(AxisEnum)i] = Globals.Units["px"];
				}
			}
		}

		/// <summary>
		/// The axes of the base resolution when there is one, else its own.
		/// </summary>
		public virtual AxisEnum Axes
		{
			get { return m_baseResolution != null ? m_baseResolution.Axes : m_axes; }
		}

		/// <summary>
		/// Pixels a unit along the axis: the base resolution's times the multiplier factor when there
		/// is a base.
		/// </summary>
		public virtual double this[AxisEnum axis]
		{
			get
			{
				if (m_baseResolution != null)
				{
					return m_baseResolution[axis] * m_multiplierFactor;
				}
				double value;
				return m_values.TryGetValue(axis, out value) ? value : 0.0;
			}
			set
			{
				double previous = this[axis];
				m_values[axis] = value;
				OnPropertyChanged("Value", previous);
			}
		}

		private IUnit GetUnit(AxisEnum axis)
		{
			if (m_baseResolution != null)
			{
				return m_baseResolution.Unit[axis];
			}
			IUnit unit;
			return m_units.TryGetValue(axis, out unit) ? unit : null;
		}

		private void SetUnit(AxisEnum axis, IUnit unit)
		{
			IUnit previous = GetUnit(axis);
			m_units[axis] = unit;
			OnPropertyChanged("Unit", previous);
		}

		/// <summary>
		/// Tells the listeners (a resolution view) that a value, unit, base or factor has changed.
		/// </summary>
		private void OnPropertyChanged(string propertyName, object previousValue)
		{
			if ((WeakMulticastDelegate)GetPropertyChanged())
			{
				raise_PropertyChanged(this, new PropertyChangedEventArgs(propertyName, previousValue));
			}
		}

		public virtual IResolution BaseResolution
		{
			get { return m_baseResolution; }
			set { IResolution previous = m_baseResolution; m_baseResolution = value; OnPropertyChanged("BaseResolution", previous); }
		}

		public virtual double MultiplierFactor
		{
			get { return m_multiplierFactor; }
			set { double previous = m_multiplierFactor; m_multiplierFactor = value; OnPropertyChanged("MultiplierFactor", previous); }
		}

		/// <summary>
		/// A resolution is a multiple of the resolutions its chain of bases reaches.
		/// </summary>
		public virtual bool IsMultipleOf(IResolution resolution)
		{
			for (IResolution current = m_baseResolution; current != null; current = current.BaseResolution)
			{
				if (current == resolution)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Reads what WriteXml writes: the base resolution's name and the factor, or the axes with the
		/// value and unit symbol of each. The base itself is found by its owner (ResolutionCollection).
		/// </summary>
		public virtual void ReadXml(XmlReader r)
		{
			m_baseResolutionName = Jaltevio.System.Xml.Helper.ReadElementLIString(r, "BaseResolution");
			if ((object)m_baseResolutionName != null)
			{
				m_multiplierFactor = double.Parse(r.ReadElementString("MultiplierFactor"), CultureInfo.InvariantCulture);
				return;
			}
			m_axes = (AxisEnum)Enum.Parse(typeof(AxisEnum), r.ReadElementString("Axes"));
			ReadAxes(r, "Value", delegate(AxisEnum axis, string text) { m_values[axis] = double.Parse(text, CultureInfo.InvariantCulture); });
			ReadAxes(r, "Unit", delegate(AxisEnum axis, string text) { m_units[axis] = FindUnit(text); });
		}

		private void ReadAxes(XmlReader r, string elementName, Action<AxisEnum, string> read)
		{
			for (int i = 1; i <= 16; i *= 2)
			{
				AxisEnum axis = (AxisEnum)i;
				if ((m_axes & axis) == axis)
				{
					read(axis, r.GetAttribute(axis.ToString()));
				}
			}
			bool empty = r.IsEmptyElement;
			r.ReadStartElement(elementName);
			if (!empty)
			{
				r.ReadEndElement();
			}
		}

		/// <summary>
		/// The unit of that symbol among the known units, else a new one of that symbol.
		/// </summary>
		private static IUnit FindUnit(string symbol)
		{
			IUnit unit = Globals.Units[symbol];
			return unit != null ? unit : new Unit(symbol, new LIString(symbol, false));
		}

		public virtual object Clone()
		{
			Resolution clone = new Resolution(m_axes);
			clone.m_values = new Dictionary<AxisEnum, double>(m_values);
			clone.m_units = new Dictionary<AxisEnum, IUnit>(m_units);
			clone.m_baseResolution = m_baseResolution;
			clone.m_multiplierFactor = m_multiplierFactor;
			return clone;
		}

		public virtual IExtendedPropertyDictionary ExtendedProperties
		{
			get
			{
				if (m_extendedProperties == null)
				{
					m_extendedProperties = new ExtendedPropertyDictionary();
				}
				return m_extendedProperties;
			}
		}

		public virtual bool ExtendedPropertyExists(LIString name)
		{
			return m_extendedProperties != null && m_extendedProperties.ContainsKey(name);
		}
	}
}
