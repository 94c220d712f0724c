/*
 * Emulates the optical part of a microscope as a device facet. A dictionary of named controls
 * holds the current magnification, pixel size and multiplier, along with the list-valued
 * magnification and multiplier settings. ReadXml fills these controls from configuration and
 * builds a combined list from every magnification times every non-unit multiplier. It also adds
 * the reference controls. WriteXml writes the lists back. Setting Magnification goes through the
 * property-change helper and then refreshes the emulated camera on the same device.
 */
using System;
using Exception = global::System.Exception;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Collections.Generic;
using System.Globalization;

//using Jaltevio.GL;
using Jaltevio.Images;
using Jaltevio.Images.Capture;
//using Jaltevio.Images.Processing;
using Jaltevio.IO;
using Jaltevio.System;
using Jaltevio.System.Collections.Generic;
using Jaltevio.Interop;


namespace Jaltevio.Microscopy.Emulation
{	// class
	public class EmulatedMicroscope : IMicroscope, IPropertyChangeEvents, Jaltevio.System.Serialization.Xml.ISerializable
	{	// interface

		// statics
		static LIString m_magnificationsPropertyName = new LIString("Microscope.Magnifications");
		static LIString m_multipliersPropertyName = new LIString("Microscope.Multipliers");
		static LIString m_mixedMagnificationsPropertyName = new LIString("Microscope.MixedMagnifications");
		static internal LIString m_referenceMagnificationPropertyName = new LIString("Microscope.ReferenceMagnification");
		static internal LIString m_referencePixelSizePropertyName = new LIString("Microscope.ReferencePixelSize");
		static LIString m_referenceMultiplierPropertyName = new LIString("Microscope.ReferenceMultiplier");
	
		// data members
		DeviceControlDictionary m_controls = new DeviceControlDictionary();
		/// <summary>
		/// The scalar controls start at magnification 10, pixel size 10 and multiplier 1. The
		/// reference magnification and reference pixel-size controls are not created here; only
		/// ReadXml creates them.
		/// </summary>
		ScalarDeviceControl m_magnification = new ScalarDeviceControl(new LIString("Microscope.Magnification"), 10.0, DeviceControlFeaturesEnum.dcfRead|DeviceControlFeaturesEnum.dcfWrite);
		ScalarDeviceControl m_pixelSize = new ScalarDeviceControl(new LIString("Microscope.PixelSize"), 10.0, DeviceControlFeaturesEnum.dcfRead|DeviceControlFeaturesEnum.dcfWrite);
		ScalarDeviceControl m_multiplier = new ScalarDeviceControl(new LIString("Microscope.Multiplier"), 1.0, DeviceControlFeaturesEnum.dcfRead|DeviceControlFeaturesEnum.dcfWrite);
		/// <summary>
		/// Holds the magnifications read from configuration. ReadXml rebuilds m_mixedMagnifications
		/// from this list on each call, adding the multiplied variants.
		/// </summary>
		StrongCollection<Magnification> m_magnifications = new StrongCollection<Magnification>();
		StrongCollection<Magnification> m_mixedMagnifications = new StrongCollection<Magnification>();

		bool m_open = false;
		SafeProxyHandle m_proxyHandle = new SafeProxyHandle();

		IDevice m_device;
		WeakMulticastDelegate m_propertyChanging;
		WeakMulticastDelegate m_propertyChanged;

		// construction
		public EmulatedMicroscope()
		{
			m_magnifications.ItemName = "Magnification";
			m_controls.Add(m_magnification);
			m_controls.Add(m_pixelSize);
			m_controls.Add(m_multiplier);
			m_controls.Add(new DeviceControl(m_magnificationsPropertyName, m_magnifications, DeviceControlFeaturesEnum.dcfRead|DeviceControlFeaturesEnum.dcfWrite));
			m_controls.Add(new DeviceControl(m_mixedMagnificationsPropertyName, m_mixedMagnifications, DeviceControlFeaturesEnum.dcfRead|DeviceControlFeaturesEnum.dcfWrite));
			// The multiplier list starts as an empty array, so WriteXml's cast to double[] holds.
			// WriteXml emits no Multipliers element until a non-empty array is stored.
			m_controls.Add(new DeviceControl(m_multipliersPropertyName, new double[0], DeviceControlFeaturesEnum.dcfRead|DeviceControlFeaturesEnum.dcfWrite));
			m_controls.Add(new DeviceControl(m_referenceMultiplierPropertyName, 1.0, DeviceControlFeaturesEnum.dcfRead|DeviceControlFeaturesEnum.dcfWrite));
		}

		// object handle
		public SafeProxyHandle ProxyHandle { get { return m_proxyHandle; } }

		// optical properties
		public IDeviceControlDictionary Controls { get { return m_controls; } }

		public double Magnification
		{
			get { return (double)m_magnification.Value; }
			set
			{
				// The name of SetMagnification is passed to the helper together with both event
				// lists. That private method is the one that stores the value.
				PropertyChangeEventsHelper.Assign(this, "Magnification", "SetMagnification", value, m_propertyChanging, m_propertyChanged);
			}
		}
		private void SetMagnification(double value)
		{
			m_magnification.Value = value;
			// Device must already be set, which EmulatedOpticalMicroscope does at construction.
			// The camera matrices are updated only when the device's video camera facet is an
			// EmulatedCamera.
			if (Device.Facets.Find<IVideoCamera>() is EmulatedCamera)
			{
				(Device.Facets.Find<IVideoCamera>() as EmulatedCamera).UpdateMatrices();
			}
		}

		public bool Open
		{
			get { return m_open; }
			set
			{
				m_open = value;
			}
		}

		// implementation IDeviceFacet
		public IDevice Device
		{
			get { return m_device; }
			internal set { m_device = value; }
		}

		// implementation IPropertyChangeEvents
		public event PropertyChangingEventHandler PropertyChanging
		{
			// The delegate lists are created on first subscription. Until a handler is added they
			// stay null, and a remove is ignored.
			add { if (m_propertyChanging == null) m_propertyChanging = new WeakMulticastDelegate(); m_propertyChanging.Add(value);	}
			remove { if (m_propertyChanging != null) m_propertyChanging.Remove(value);	}
		}
		public event PropertyChangedEventHandler PropertyChanged
		{
			add { if (m_propertyChanged == null) m_propertyChanged = new WeakMulticastDelegate(); m_propertyChanged.Add(value);	}
			remove { if (m_propertyChanged != null) m_propertyChanged.Remove(value);	}
		}

		// serialization
		public void ReadXml(XmlReader xmlReader)
		{
			// Expects the elements in a fixed order: Magnifications, optional Multipliers,
			// required ReferenceMagnification, then optional ReferenceMultiplier and
			// ReferencePixelSize. The optional elements are detected by the current node's name.
			// The outer element's name is not checked.
			xmlReader.ReadStartElement();

			// magnifications
			xmlReader.ReadStartElement("Magnifications");
			m_magnifications.Clear();
			while(xmlReader.NodeType!=XmlNodeType.EndElement)
			{
				// Each Magnification is built from the attributes of the current element.
				// ReadStartElement then steps past that element to the next sibling or to the
				// closing Magnifications tag.
				m_magnifications.Add(new Magnification(xmlReader));
				xmlReader.ReadStartElement();
			}
			xmlReader.ReadEndElement();
			// multipliers
			List<double> multipliers = new List<double>();
			if (xmlReader.Name == "Multipliers")
			{
				xmlReader.ReadStartElement("Multipliers");
				while (xmlReader.NodeType != XmlNodeType.EndElement)
				{
					multipliers.Add(Double.Parse(xmlReader.GetAttribute("Value"), NumberFormatInfo.InvariantInfo));
					xmlReader.ReadStartElement();
				}
				xmlReader.ReadEndElement();
				m_controls[m_multipliersPropertyName].Value = multipliers.ToArray();
			}
			// mixed magnifications
			m_mixedMagnifications.Clear();
			// Example: magnifications 10x (factor 10) and 20x (factor 20) with multipliers 1 and
			// 1.5 give 10x, 20x, then '10x x 1.5' with factor 15 and '20x x 1.5' with factor 30. A
			// multiplier of 1 is skipped because the plain entries already cover it.
			foreach (var mg in m_magnifications) 
			{
				m_mixedMagnifications.Add(mg);
			}
			if (multipliers.Count > 0) 
			{
				foreach (var mpl in multipliers)
				{
					if (mpl == 1.0)
					{
						continue;
					}
					foreach (var mg in m_magnifications)
					{
						m_mixedMagnifications.Add(new Magnification(String.Format("{0} x {1}", mg.Name, mpl), mg.Factor, mg.DeltaX, mg.DeltaY, mpl));
					}
				}
			}
			// reference magnification
			String referenceMagnificationName = xmlReader.ReadElementString("ReferenceMagnification");
			Magnification refMag = null;
			// The reference is looked up by exact name among the plain magnifications only, not
			// the mixed ones. If nothing matches, an exception is thrown.
			foreach (Magnification mg in m_magnifications)
			{
				if (mg.Name == referenceMagnificationName) 
				{
					refMag = mg;
					break;
				}
			}
			if (null == refMag) throw new Exception(String.Format(Library.LocalizedString("Undefined magnification '{0}'"), referenceMagnificationName));
			// The control is added on the first read and updated on later reads, so ReadXml can
			// run more than once on the same instance.
			if (!m_controls.ContainsKey(m_referenceMagnificationPropertyName))
			{
				m_controls.Add(new DeviceControl(m_referenceMagnificationPropertyName, refMag, DeviceControlFeaturesEnum.dcfRead | DeviceControlFeaturesEnum.dcfWrite));
			}
			else
			{
				m_controls[m_referenceMagnificationPropertyName].Value = refMag;
			}
			// reference multiplier
			if (xmlReader.Name == "ReferenceMultiplier")
			{
				String referenceMultiplierString = xmlReader.ReadElementString("ReferenceMultiplier");
				double? referenceMultiplier = null;
				// The text is matched against each multiplier's invariant string form, so '1.5'
				// matches 1.5 but '1.50' does not. Without a Multipliers element, any
				// ReferenceMultiplier element throws.
				foreach ( double mpl in multipliers)
				{
					if (mpl.ToString(CultureInfo.InvariantCulture) == referenceMultiplierString)
					{
						referenceMultiplier = mpl;
						break;
					}
				}
				if (null == referenceMultiplier) throw new Exception(String.Format(Library.LocalizedString("Undefined multipluer '{0}'"), referenceMultiplierString));
				m_controls[m_referenceMultiplierPropertyName].Value = referenceMultiplier.Value;
			}
			// reference pixel size
			if (xmlReader.Name == "ReferencePixelSize")
			{
				// Parsed with the invariant number format, like the other numbers read here.
				double pixelSize = Double.Parse(xmlReader.ReadElementString("ReferencePixelSize"), NumberFormatInfo.InvariantInfo);
				if (!m_controls.ContainsKey(m_referencePixelSizePropertyName))
				{
					m_controls.Add(new DeviceControl(m_referencePixelSizePropertyName, pixelSize, DeviceControlFeaturesEnum.dcfRead|DeviceControlFeaturesEnum.dcfWrite));
				}
				else
				{
					m_controls[m_referencePixelSizePropertyName].Value = pixelSize;
				}
			}

			// Consumes the closing tag of the outer element.
			xmlReader.ReadEndElement();
		}

		/// <summary>
		/// Writes the magnifications, multipliers and reference magnification; the reference
		/// multiplier and pixel size are not written here.
		/// </summary>
		public void WriteXml(XmlWriter xmlWriter)
		{
			// total
			xmlWriter.WriteStartElement("EmulatedMicroscope");

			// magnifications
			xmlWriter.WriteStartElement("Magnifications");
			foreach (Magnification mg in m_magnifications)
			{
				xmlWriter.WriteStartElement("Magnification");
				mg.WriteXml(xmlWriter);
				xmlWriter.WriteEndElement();
			}
			// Writes an explicit closing tag even when the list is empty, so ReadXml's loop ends
			// on that tag.
			xmlWriter.WriteFullEndElement();
			// multipliers
			var mpls = (double[])m_controls[m_multipliersPropertyName].Value;
			if (mpls.Length != 0)
			{
				xmlWriter.WriteStartElement("Multipliers");
				foreach (var mpl in mpls)
				{
					xmlWriter.WriteStartElement("Multiplier");
					xmlWriter.WriteAttributeString("Value", mpl.ToString(CultureInfo.InvariantCulture));
					xmlWriter.WriteEndElement();
				}
				xmlWriter.WriteFullEndElement();
			}
			// reference magnification
			if (m_controls.ContainsKey(m_referenceMagnificationPropertyName))
			{
				// Written only once ReadXml has created the reference control. Only the name is
				// stored, and ReadXml resolves it against the magnification list.
				xmlWriter.WriteElementString("ReferenceMagnification", ((Magnification)m_controls[m_referenceMagnificationPropertyName].Value).Name);
			}

			xmlWriter.WriteFullEndElement();
		}
	}	// class
}	// namespace
