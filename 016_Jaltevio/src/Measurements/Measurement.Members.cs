using System;
using Jaltevio.System;

namespace Jaltevio.Measurements
{
	/// <summary>
	/// The part of Measurement that the engine held: its name, value type and measurer, and the
	/// value (or the exception) of the last measuring.
	/// </summary>
	public partial class Measurement
	{
		private LIString m_name;
		private Type m_valueType;
		private IMeasurer m_measurer;
		private object m_value;
		private IException m_exception;
		private IExtendedPropertyDictionary m_extendedProperties;

		internal unsafe Measurement(LIString name, Type valueType, IMeasurer measurer)
			: this((Jaltevio.System.Template.NativeCloseHandle*)null)
		{
			// The name, value type and measurer are fixed here; no setter changes them.
			m_name = name;
			m_valueType = valueType;
			m_measurer = measurer;
		}

		public virtual LIString Name
		{
			get { return m_name; }
		}

		public virtual object Value
		{
			// Value and Exception are set apart: setting one does not clear the other. Value is
			// not checked against ValueType.
			get { return m_value; }
			set { m_value = value; }
		}

		public virtual Type ValueType
		{
			get { return m_valueType; }
		}

		public virtual IException Exception
		{
			get { return m_exception; }
			set { m_exception = value; }
		}

		public virtual IMeasurer Measurer
		{
			get { return m_measurer; }
		}

		public virtual IExtendedPropertyDictionary ExtendedProperties
		{
			get
			{
				// Made on first read. ExtendedPropertyExists reports false before then without
				// making it.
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
