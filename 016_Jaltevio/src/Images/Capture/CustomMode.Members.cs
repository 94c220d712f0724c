using System;
using Jaltevio.Geometry;
using Jaltevio.Interop;
using Jaltevio.System;

namespace Jaltevio.Images.Capture
{
	/// <summary>
	/// The members of CustomMode that the engine's side of the class held, as for Mode: the frame
	/// size and format, the acquisition rate, the device controls and the properties of a mode set
	/// by the user.
	/// </summary>
	public partial class CustomMode
	{
		private ICoordinates m_size;
		private IFormat m_format;
		private double m_rate;
		private IDeviceControlDictionary m_controls;
		private IExtendedPropertyDictionary m_extendedProperties;

		public CustomMode(ICoordinates size, IFormat format, double rate, IDeviceControlDictionary controls)
		{
			// The handle is made now, so the events reach the engine through an empty proxy.
			SafeProxyHandle handle = ProxyHandle;
			m_size = size;
			m_format = format;
			m_rate = rate;
			m_controls = controls;
			GC.KeepAlive(this);
		}

		public virtual ICoordinates Size
		{
			get { return m_size; }
		}

		public virtual IFormat Format
		{
			get { return m_format; }
		}

		public virtual double Rate
		{
			get { return m_rate; }
		}

		public virtual IDeviceControlDictionary Controls
		{
			get { return m_controls; }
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
