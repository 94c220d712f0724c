/*
 * Keeps the acquisition settings: which capture device is current, three behavior flags, and one
 * saved entry per device. Each entry holds the device's control-name lists, its configurations and
 * current mode, and the capture tool's display settings. GetSettings finds or builds a device's
 * entry and moves it to the front of the list, so the newest entries are written first. Apply must
 * run with step 1 before step 2. Step 1 applies saved custom names to devices. Step 2 chooses the
 * current device and starts following the device list. An entry read from XML keeps its
 * configuration and mode as raw XML until GetSettings attaches the live device and replays them.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using Jaltevio.Geometry;
using Jaltevio.Images.Capture;
using Jaltevio.System;
using Jaltevio.System.Collections;
using Jaltevio.System.Collections.Generic;
using Jaltevio.System.Serialization.Xml;
using Jaltevio.System.Xml;
using PropertyRestore = Jaltevio.System.PropertyRestore;

namespace Aphelion4.Settings
{
	/// <summary>
	/// Holds the current device, the capture flags and the device entries, and raises change events
	/// through weak multicast delegates.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class Acquisition : SettingsCollectionItem, IPropertyChangeEvents
	{
		public Acquisition() : base(true, new LIString("Description.Define the behavior of the Acquisition tasks"), new LIString("Category.Behavior"))
		{}

		/// <summary>
		/// Saved settings for one capture device, keyed by driver name and device name. It is
		/// either bound to a live IDevice or holds raw XML read from settings until a device is
		/// attached.
		/// </summary>
		public class DeviceSettings : ISerializable, IPropertyChangeEvents
		{
			/// <summary>
			/// Fills the control-name lists for a newly seen device. The DirectShow and IEEE1394
			/// drivers get fixed lists, and any other driver gets the controls its current camera
			/// mode marks as standard.
			/// </summary>
			public DeviceSettings(IDevice device)
			{
				Initialize();

				Device = device;

				// Hardcode parameters that can be displayed for each type of driver
				if(DriverName == DirectShowDriverName)
				{
					m_adminStandardControlNames.Add(new LIString("Control.DirectShow.Contrast"));
					m_adminStandardControlNames.Add(new LIString("Control.DirectShow.Brightness"));
					m_adminStandardControlNames.Add(new LIString("Control.DirectShow.Zoom"));
					m_adminStandardControlNames.Add(new LIString("Control.DirectShow.Focus"));

					// Exposure and white balance appear only in the admin advanced list. The user
					// advanced list stays empty for every driver.
					m_adminAdvancedControlNames.Add(new LIString("Control.DirectShow.Exposure"));
					m_adminAdvancedControlNames.Add(new LIString("Control.DirectShow.WhiteBalance"));

					m_userStandardControlNames.Add(new LIString("Control.DirectShow.Contrast"));
					m_userStandardControlNames.Add(new LIString("Control.DirectShow.Brightness"));
					m_userStandardControlNames.Add(new LIString("Control.DirectShow.Zoom"));
					m_userStandardControlNames.Add(new LIString("Control.DirectShow.Focus"));
				}
				else if(DriverName == IEEE1394DriverName)
				{
					m_adminStandardControlNames.Add(new LIString("Control.IEEE1394.Gain"));
					m_adminStandardControlNames.Add(new LIString("Control.IEEE1394.Brightness"));
					m_adminStandardControlNames.Add(new LIString("Control.IEEE1394.Zoom"));
					m_adminStandardControlNames.Add(new LIString("Control.IEEE1394.Focus"));

					m_adminAdvancedControlNames.Add(new LIString("Control.IEEE1394.AutoExposure"));
					m_adminAdvancedControlNames.Add(new LIString("Control.IEEE1394.WhiteBalance"));

					m_userStandardControlNames.Add(new LIString("Control.IEEE1394.Gain"));
					m_userStandardControlNames.Add(new LIString("Control.IEEE1394.Brightness"));
					m_userStandardControlNames.Add(new LIString("Control.IEEE1394.Zoom"));
					m_userStandardControlNames.Add(new LIString("Control.IEEE1394.Focus"));
				}
				else // Get the controls dynamically for other drivers
				{
					// With no camera facet or no current mode, every list stays empty.
					IVideoCamera iVideoCamera = device.Facets.Find<IVideoCamera>();
					if(iVideoCamera != null && iVideoCamera.Mode != null)
					{
						foreach(IDeviceControl control in iVideoCamera.Mode.Controls.Values)
						{
							// Only controls with the Standard bit set are listed, and each is
							// added to both the admin and the user standard lists.
							if((control.ExtendedPropertyFeatures & ExtendedPropertyFeatures.Standard) == ExtendedPropertyFeatures.Standard)
							{
								m_adminStandardControlNames.Add(control.Name);
								m_userStandardControlNames.Add(control.Name);
							}
						}
					}
				}

			}

			//--------------------------------------------------------------
			// Constructor
			//--------------------------------------------------------------

			public DeviceSettings(XmlReader r)
			{
				// Initialize runs before ReadXml so the four lists have their ItemsName and
				// ItemName before any XML is read into them.
				Initialize();
				ReadXml(r);
			}


			// Returns a copy of the DeviceSettings finding the user/admin standard/advance members of the given device
			public DeviceSettings PartialClone(IDevice device)
			{
				// The new instance first fills its lists from the target device's driver. These
				// four assignments then replace those lists with this entry's lists.
				DeviceSettings clonedDeviceSettings = new DeviceSettings(device);
				if(device.DriverName.Value != AviDriverName)
				{
					// For non-AVI drivers each list is cloned, so later edits to the clone do not
					// reach the source entry.
					clonedDeviceSettings.m_adminStandardControlNames	= m_adminStandardControlNames.Clone() as LIStringCollection;
					clonedDeviceSettings.m_adminAdvancedControlNames	= m_adminAdvancedControlNames.Clone() as LIStringCollection;
					clonedDeviceSettings.m_userStandardControlNames	= m_userStandardControlNames.Clone() as LIStringCollection;
					clonedDeviceSettings.m_userAdvancedControlNames	= m_userAdvancedControlNames.Clone() as LIStringCollection;
				}
				else
				{
					// For the AVI driver the clone shares the same list objects, so a change
					// through either entry shows in both.
					clonedDeviceSettings.m_adminStandardControlNames	= m_adminStandardControlNames;
					clonedDeviceSettings.m_adminAdvancedControlNames	= m_adminAdvancedControlNames;
					clonedDeviceSettings.m_userStandardControlNames	= m_userStandardControlNames;
					clonedDeviceSettings.m_userAdvancedControlNames	= m_userAdvancedControlNames;
				}

				clonedDeviceSettings.Device = device;
				return clonedDeviceSettings;
			}

			//--------------------------------------------------------------
			// ISerializable implementation
			//--------------------------------------------------------------

			public void WriteXml(XmlWriter w)
			{
				// Elements are written in the exact order ReadXml consumes them: DriverName,
				// DeviceName, optional CustomName, the four lists, Configurations, CurrentMode,
				// CaptureTool.
				Jaltevio.System.Xml.Helper.WriteElementLIString(w, "DriverName", m_driverName);
				// Writes the device's internal-name property when one is set, so GetSettings can
				// match this entry again through GetDeviceInternalName.
				Jaltevio.System.Xml.Helper.WriteElementLIString(w, "DeviceName", DeviceInternalName);
				if(m_customName != null)
					Jaltevio.System.Xml.Helper.WriteElementLIString(w, "CustomName", m_customName);
				m_adminStandardControlNames.WriteXml(w);
				m_adminAdvancedControlNames.WriteXml(w);
				m_userStandardControlNames.WriteXml(w);
				m_userAdvancedControlNames.WriteXml(w);
	
				// An entry never bound to a device writes back the Configurations and CurrentMode
				// XML it read, so unused entries survive a save.
				if(m_device == null)
				{
					m_serializedConfigurations.WriteTo(w);
					m_serializedCurrentMode.WriteTo(w);
				}
				else
				{
					// If the device has no stored configuration collection, an empty one is
					// written, carrying the current configuration's name.
					DeviceConfigurationCollection configurations = ExtendedPropertiesHelper.Value[m_device, m_configurationsPropertyName] as DeviceConfigurationCollection;
					DeviceConfiguration currentConfiguration = CurrentConfiguration;
					if(configurations == null)
						configurations = new DeviceConfigurationCollection(m_device);
					configurations.CurrentConfigurationName = currentConfiguration == null ? null : currentConfiguration.Name.Value;
					configurations.WriteXml(w);
					// When writing to the config file, every configuration's Modified flag is
					// cleared after it has been written.
					if(Settings.m_writeToConfigFile == true)
					{
						foreach(DeviceConfiguration dc in configurations)
							dc.Modified = false;
					}

					IVideoCamera iVideoCamera = m_device.Facets.Find<IVideoCamera>();
					LIString currentMode = ExtendedPropertiesHelper.Name[iVideoCamera.Mode];
					// While a configuration is current, CurrentMode is written empty.
					// ReadConfigurationsAndCurrentMode sees the empty element and skips restoring
					// a mode.
					if(currentConfiguration != null)
					{
						w.WriteStartElement("CurrentMode"); // This is just for nice formating
						w.WriteEndElement();
					}
					else
					{
						// With no current configuration, writes the mode name, the size only for
						// custom modes, then the mode's controls.
						w.WriteStartElement("CurrentMode");
						Jaltevio.System.Xml.Helper.WriteElementLIString(w, "Name", currentMode);
						if(iVideoCamera.Mode is ICustomMode)
							Jaltevio.System.Serialization.Xml.Helper.Write(w, iVideoCamera.Mode.Size, "Size", CultureInfo.InvariantCulture);
						((ISerializable)iVideoCamera.Mode.Controls).WriteXml(w);
						w.WriteFullEndElement();
					}
				}

				m_captureToolSettings.WriteXml(w);
			}

			public void ReadXml(XmlReader r)
			{
				m_driverName	= Jaltevio.System.Xml.Helper.ReadElementLIString(r, "DriverName");
				m_deviceName	= Jaltevio.System.Xml.Helper.ReadElementLIString(r, "DeviceName");
				// CustomName, Configurations and CaptureTool are optional and are recognized by
				// the reader's current element name. CurrentMode is always read.
				if(r.Name == "CustomName")
					m_customName = Jaltevio.System.Xml.Helper.ReadElementLIString(r, "CustomName");

				m_adminStandardControlNames.ReadXml(r);
				m_adminAdvancedControlNames.ReadXml(r);
				m_userStandardControlNames.ReadXml(r);
				m_userAdvancedControlNames.ReadXml(r);

				if(r.Name == "Configurations")
					m_serializedConfigurations.LoadXml(r.ReadOuterXml());
				// Configurations and CurrentMode are kept as raw XML because restoring them needs
				// a live device. ReadConfigurationsAndCurrentMode replays them later.
				m_serializedCurrentMode.LoadXml(r.ReadOuterXml());

				if(r.Name == "CaptureTool")
					m_captureToolSettings.ReadXml(r);
			}

			//--------------------------------------------------------------
			// Public properties
			//--------------------------------------------------------------

			public IDevice Device
			{
				get	{return m_device;}

				set
				{
					// Assigning the device already held returns early, which avoids a second event
					// subscription.
					if(m_device == value)
						return;
						
					// The driver and device names are overwritten from the device, replacing any
					// values read from XML.
					m_device = value;
					m_driverName = Device.DriverName;
					m_deviceName = Device.Name;

					// avoid a strong reference to the device, but listen for configurations changes.
					// this is necessary because configurations are usually loaded lazily, long after
					//  the device has been loaded.
					(((IExtendedPropertiesContainer)m_device).ExtendedProperties as IPropertyChangeEvents).PropertyChanged
						+= new Jaltevio.System.PropertyChangedEventHandler(OnDeviceExtendedPropertiesPropertyChanged);
				}
			}

			public LIString DriverName
			{
				get	{return m_driverName;}
				set	{m_driverName = value;}
			}

			public LIString DeviceName
			{
				get	{return m_deviceName;}
				set	{m_deviceName = value;}
			}

			public LIString CustomName
			{
				get	{return m_customName;}
				set	{m_customName = value;}
			}

			public LIStringCollection AdminStandardControlNames
			{
				get	{return m_adminStandardControlNames;}
			}

			public LIStringCollection AdminAdvancedControlNames
			{
				get	{return m_adminAdvancedControlNames;}
			}

			public LIStringCollection UserStandardControlNames
			{
				get	{return m_userStandardControlNames;}
			}

			public LIStringCollection UserAdvancedControlNames
			{
				get	{return m_userAdvancedControlNames;}
			}

			public CaptureToolSettings CaptureToolSettings
			{
				get	{return m_captureToolSettings;}
			}

			//--------------------------------------------------------------
			// Event members
			//--------------------------------------------------------------
			#region Event members

			public event Jaltevio.System.PropertyChangingEventHandler	PropertyChanging
			{
				add
				{
					if(m_propertyChanging == null)
						m_propertyChanging = new WeakMulticastDelegate();
					m_propertyChanging.Add(value);
				}
				remove
				{
					if(m_propertyChanging != null)
						m_propertyChanging.Remove(value);
				}
			}

			public event Jaltevio.System.PropertyChangedEventHandler	PropertyChanged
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

			#endregion	// Event members

			//--------------------------------------------------------------
			// Internal methods
			//--------------------------------------------------------------

			internal DeviceConfiguration CurrentConfiguration
			{
				// Null when no device is bound or the device has no current-configuration
				// property.
				get { return ExtendedPropertiesHelper.Value[m_device, m_currentConfigurationPropertyName] as DeviceConfiguration; }
			}
			
			/// <summary>
			/// Replays the XML kept by ReadXml onto the bound device. It needs Device set, and it
			/// needs ReadXml to have run so the CurrentMode XML exists.
			/// </summary>
			internal void ReadConfigurationsAndCurrentMode()
			{
				IVideoCamera iVideoCamera = m_device.Facets.Find<IVideoCamera>();

				if(string.IsNullOrEmpty(m_serializedConfigurations.OuterXml) == false)
				{
					XmlReader cr = XmlReader.Create(new System.IO.StringReader(m_serializedConfigurations.OuterXml));
					cr.MoveToContent();
					// The current configuration's name is read from an attribute before ReadXml
					// moves the reader off the root element.
					string currentConfigurationName = cr.GetAttribute("CurrentConfiguration");

					DeviceConfigurationCollection configurations = new DeviceConfigurationCollection(m_device);
					if(cr.Name == "Configurations")
					{
						// Configurations are read inside a PropertyRestore on the camera's "Open"
						// property with value true. The using block disposes it even if reading
						// throws.
						using(new PropertyRestore(iVideoCamera, "Open", true))
						{
							configurations.ReadXml(cr);
						}

						// An empty collection is not stored. The current configuration is set only
						// if the saved name matches a loaded configuration.
						if(configurations.Count != 0)
						{
							ExtendedPropertiesHelper.Value[m_device, m_configurationsPropertyName] = configurations;

							DeviceConfiguration currentConfiguration = configurations.Find(currentConfigurationName);
							if(currentConfiguration != null)
								ExtendedPropertiesHelper.Value[m_device, m_currentConfigurationPropertyName] = currentConfiguration;
						}
					}
				}

				XmlReader r = XmlReader.Create(new System.IO.StringReader(m_serializedCurrentMode.OuterXml));
				r.MoveToContent();
				// An empty CurrentMode element means a configuration was current when saved, so no
				// mode is restored.
				if(r.IsEmptyElement)
				{
					r.ReadStartElement("CurrentMode");
					return;
				}
				r.ReadStartElement("CurrentMode");
				LIString currentMode = Jaltevio.System.Xml.Helper.ReadElementLIString(r, "Name");

				using(new PropertyRestore(iVideoCamera, "Open", true))
				{
					// The mode is looked up by its saved name. Size is read only when the selected
					// mode is a custom mode and a Size element follows.
					iVideoCamera.Mode = iVideoCamera.AvailableModes[currentMode];
					if(iVideoCamera.Mode is ICustomMode && r.Name == "Size")
					{
						ICoordinates size = iVideoCamera.Mode.Size;
						Jaltevio.System.Serialization.Xml.Helper.Read(r, ref size, "Size", CultureInfo.InvariantCulture);
					}
					((ISerializable)iVideoCamera.Mode.Controls).ReadXml(r);
				}
				r.ReadEndElement();
			}

			//--------------------------------------------------------------
			// Private methods
			//--------------------------------------------------------------
			#region Private methods/properties

			private LIString DeviceInternalName
			{
				// Prefers the device's internal-name extended property and falls back to the
				// stored device name when there is no device or no such property.
				get
				{
					if(m_device != null)
					{
						LIString name = ExtendedPropertiesHelper.Value[m_device, m_deviceInternalPropertyName] as LIString;
						if(name != null)
							return name;
					}
					return m_deviceName;
				}
			}

			/// <summary>
			/// Re-raises a change of the device's current-configuration property as this object's
			/// "CurrentConfiguration" change. It passes the forwarded previous value.
			/// </summary>
			private void OnDeviceExtendedPropertiesPropertyChanged(object sender, IPropertyChangedEventArgs e)
			{
				if(e.ForwardedArgsSender is IExtendedProperty
					&& (e.ForwardedArgsSender as IExtendedProperty).Name.Value == "Property.Device.CurrentConfiguration"
					&& (bool)m_propertyChanged)
					m_propertyChanged.Invoke(this, new Jaltevio.System.PropertyChangedEventArgs("CurrentConfiguration", (e.ForwardedArgs as IPropertyChangedEventArgs).PreviousValue));
			}
			
			/// <summary>
			/// Gives each list its collection and item element names. Both constructors call this
			/// first.
			/// </summary>
			private void Initialize()
			{
				m_adminStandardControlNames.ItemsName	= "AdminStandardControlNames";
				m_adminStandardControlNames.ItemName	= "ControlName";
					
				m_adminAdvancedControlNames.ItemsName	= "AdminAdvancedControlNames";
				m_adminAdvancedControlNames.ItemName	= "ControlName";
					
				m_userStandardControlNames.ItemsName	= "UserStandardControlNames";
				m_userStandardControlNames.ItemName		= "ControlName";
					
				m_userAdvancedControlNames.ItemsName	= "UserAdvancedControlNames";
				m_userAdvancedControlNames.ItemName		= "ControlName";
			}

			/// <summary>
			/// Matching key used by GetSettings: the internal-name property if present, otherwise
			/// the device's name.
			/// </summary>
			static internal LIString GetDeviceInternalName(IDevice device)
			{
				LIString name = ExtendedPropertiesHelper.Value[device, m_deviceInternalPropertyName] as LIString;
				if(name != null) return name;
				return device.Name;
			}

			/// <summary>
			/// Extended-property keys read and written on the IDevice.
			/// </summary>
			static LIString m_configurationsPropertyName			= new LIString("Property.Device.Configurations");
			static LIString m_currentConfigurationPropertyName	= new LIString("Property.Device.CurrentConfiguration");
			static LIString m_deviceInternalPropertyName				= new LIString("Property.Device.InternalName");

			/// <summary>
			/// Driver names compared against DriverName to pick fixed control lists and to apply
			/// AVI-specific rules.
			/// </summary>
			public const string AviDriverName		= "Driver.AVI Device Driver";
			public const string DirectShowDriverName	= "DirectShow Device Driver";
			public const string IEEE1394DriverName		= "IEEE1394 Device Driver";

			#endregion	// Private methods/properties

			//--------------------------------------------------------------
			// Private data
			//--------------------------------------------------------------

			#region Private data

			private IDevice m_device;

			private LIString m_driverName;
			private LIString m_deviceName;
			private LIString m_customName;

			/// <summary>
			/// Control names visible per role and level. These lists start empty and are filled by
			/// the constructor, ReadXml or PartialClone.
			/// </summary>
			LIStringCollection m_adminStandardControlNames = new LIStringCollection();
			LIStringCollection m_adminAdvancedControlNames = new LIStringCollection();
			LIStringCollection m_userStandardControlNames = new LIStringCollection();
			LIStringCollection m_userAdvancedControlNames = new LIStringCollection();
			CaptureToolSettings	m_captureToolSettings = new CaptureToolSettings();

			/// <summary>
			/// Raw XML held between ReadXml and ReadConfigurationsAndCurrentMode. It is also
			/// written back while no device is bound.
			/// </summary>
			XmlDocument m_serializedCurrentMode	= new XmlDocument();
			XmlDocument m_serializedConfigurations	= new XmlDocument();

			//Event
			private WeakMulticastDelegate				m_propertyChanging;
			private WeakMulticastDelegate				m_propertyChanged;
				
			#endregion	// Private data
		}

		#region DeviceSettingsCollection class

		/// <summary>
		/// List of device entries with XML reading and writing.
		/// </summary>
		public class DeviceSettingsCollection : StrongCollection<DeviceSettings>
		{
			public DeviceSettingsCollection()
			{
				ItemsName	= "DeviceSettingsCollection";
				ItemName	= "DeviceSettings";
			}
			
			/// <summary>
			/// Reads entries until the collection's end tag. When two entries share a driver and
			/// device name, only the first one read is kept and the later ones are dropped.
			/// </summary>
			public override void ReadXml(XmlReader r)
			{
				r.ReadStartElement(ItemsName);
				while(r.NodeType != XmlNodeType.EndElement)
				{
					r.ReadStartElement(ItemName);
					DeviceSettings settings = new DeviceSettings(r);
					if(this.FirstOrDefault(itm => itm.DriverName == settings.DriverName && itm.DeviceName == settings.DeviceName) == null)
					{
						this.Add(settings);
					}
					r.ReadEndElement();
				}
				r.ReadEndElement();
			}
			
			/// <summary>
			/// Writes every entry, but only the first entry with the AVI driver. Because
			/// GetSettings moves the entry used last to the front, that is the most recently used
			/// AVI entry. For example, entries [AVI, DirectShow, AVI] write two elements.
			/// </summary>
			public override void WriteXml(XmlWriter w)
			{
				bool aviWritten = false;
				w.WriteStartElement(ItemsName);
				foreach(DeviceSettings settings in this)
				{					
					if(settings.DriverName.Value == DeviceSettings.AviDriverName)
					{
						if(aviWritten)
							continue;
						aviWritten = true; // only one avi driver setting is available
					}
					w.WriteStartElement(ItemName);
					settings.WriteXml(w);
					w.WriteFullEndElement();
				}
				w.WriteFullEndElement();
			}			
		}

		#endregion

		#region CaptureToolSettings class

		/// <summary>
		/// Histogram and saturation display options for the capture tool, stored per device as
		/// attributes of one CaptureTool element.
		/// </summary>
		public class CaptureToolSettings : ISerializable
		{
			/// <summary>
			/// Every attribute is required: a missing one gives null to bool.Parse or int.Parse,
			/// which throws.
			/// </summary>
			public void ReadXml(XmlReader r)
			{
				m_singleBand							= bool.Parse(r.GetAttribute("SingleBand"));
				m_band									= int.Parse(r.GetAttribute("Band"), CultureInfo.InvariantCulture);
				m_histogramRefreshEnabled			= bool.Parse(r.GetAttribute("HistogramRefreshEnabled"));
				m_histogramRefreshInterval			= int.Parse(r.GetAttribute("HistogramRefreshInterval"), CultureInfo.InvariantCulture);
				m_lowSaturationEnabled				= bool.Parse(r.GetAttribute("LowSaturationEnabled"));
				m_lowSaturationLevel					= int.Parse(r.GetAttribute("LowSaturationLevel"), CultureInfo.InvariantCulture);
				// Colors are stored as ARGB hex without a prefix. Color.Blue is written as
				// "FF0000FF", which parses back to the negative int -16776961, and FromArgb of
				// that gives the same color.
				m_lowSaturationColor					= System.Drawing.Color.FromArgb(int.Parse(r.GetAttribute("LowSaturationColor"), System.Globalization.NumberStyles.AllowHexSpecifier));
				m_highSaturationEnabled				= bool.Parse(r.GetAttribute("HighSaturationEnabled"));
				m_highSaturationLevel				= int.Parse(r.GetAttribute("HighSaturationLevel"), CultureInfo.InvariantCulture);
				m_highSaturationColor					= System.Drawing.Color.FromArgb(int.Parse(r.GetAttribute("HighSaturationColor"), System.Globalization.NumberStyles.AllowHexSpecifier));
				// Attributes are read first because the reader must still be on the element.
				// ReadStartElement then moves past the attribute-only element written by WriteXml.
				r.ReadStartElement(NodeName);
			}
			
			public void WriteXml(XmlWriter w)
			{
				w.WriteStartElement(NodeName);
				w.WriteAttributeString("SingleBand", m_singleBand.ToString(CultureInfo.InvariantCulture));
				w.WriteAttributeString("Band", m_band.ToString(CultureInfo.InvariantCulture));
				w.WriteAttributeString("HistogramRefreshEnabled", m_histogramRefreshEnabled.ToString(CultureInfo.InvariantCulture));
				w.WriteAttributeString("HistogramRefreshInterval", m_histogramRefreshInterval.ToString(CultureInfo.InvariantCulture));
				w.WriteAttributeString("LowSaturationEnabled", m_lowSaturationEnabled.ToString(CultureInfo.InvariantCulture));
				w.WriteAttributeString("LowSaturationLevel", m_lowSaturationLevel.ToString(CultureInfo.InvariantCulture));
				w.WriteAttributeString("LowSaturationColor", m_lowSaturationColor.ToArgb().ToString("X"));
				w.WriteAttributeString("HighSaturationEnabled", m_highSaturationEnabled.ToString(CultureInfo.InvariantCulture));
				w.WriteAttributeString("HighSaturationLevel", m_highSaturationLevel.ToString(CultureInfo.InvariantCulture));
				w.WriteAttributeString("HighSaturationColor", m_highSaturationColor.ToArgb().ToString("X"));
				w.WriteEndElement();
			}

			/// <summary>
			/// Pushes the stored values into the live capture tool.
			/// </summary>
			public void ApplySettings(CaptureTool captureTool)
			{
				captureTool.SingleBand				= m_singleBand;
				captureTool.Band						= m_band;
				captureTool.HistogramRefreshEnabled = m_histogramRefreshEnabled;
				captureTool.HistogramRefreshInterval= m_histogramRefreshInterval;
				captureTool.LowSaturationEnabled	= m_lowSaturationEnabled;
				captureTool.LowSaturationLevel		= m_lowSaturationLevel;
				captureTool.LowSaturationColor		= m_lowSaturationColor;
				captureTool.HighSaturationEnabled	= m_highSaturationEnabled;
				captureTool.HighSaturationLevel		= m_highSaturationLevel;
				captureTool.HighSaturationColor		= m_highSaturationColor;
			}

			/// <summary>
			/// Copies the live capture tool's values in. UpdateSettings does this before saving.
			/// </summary>
			public void ReadToolSettings(CaptureTool captureTool)
			{
				m_singleBand				= captureTool.SingleBand;
				m_band						= captureTool.Band;
				m_histogramRefreshEnabled	= captureTool.HistogramRefreshEnabled;
				m_histogramRefreshInterval	= captureTool.HistogramRefreshInterval;
				m_lowSaturationEnabled		= captureTool.LowSaturationEnabled;
				m_lowSaturationLevel		= captureTool.LowSaturationLevel;
				m_lowSaturationColor		= captureTool.LowSaturationColor;
				m_highSaturationEnabled		= captureTool.HighSaturationEnabled;
				m_highSaturationLevel		= captureTool.HighSaturationLevel;
				m_highSaturationColor		= captureTool.HighSaturationColor;
			}

			public const string NodeName = "CaptureTool";

			/// <summary>
			/// Defaults used when no CaptureTool element was read.
			/// </summary>
			bool m_singleBand			= false;
			int m_band					= 0;
			bool m_histogramRefreshEnabled = true;
			int m_histogramRefreshInterval	= 500;
			bool m_lowSaturationEnabled	= false;
			int m_lowSaturationLevel	= 0;
			System.Drawing.Color m_lowSaturationColor	= System.Drawing.Color.Blue;
			bool m_highSaturationEnabled= false;
			int m_highSaturationLevel	= 255;
			System.Drawing.Color m_highSaturationColor	= System.Drawing.Color.Red;	
		}

		#endregion

		/// <summary>
		/// Returns the entry for a device and moves it to the front of the list. An exact driver
		/// and internal-name match is reused. A match on the driver only is cloned for this device.
		/// With no match, a new entry is built from the device.
		/// </summary>
		public DeviceSettings GetSettings(IDevice device)
		{
			DeviceSettings settings = null;
			bool correctInternalName = false;

			LIString deviceName = DeviceSettings.GetDeviceInternalName(device);
			// Every entry with the same driver replaces the candidate, so without an exact name
			// match the last one with that driver is used.
			foreach(DeviceSettings ds in m_deviceSettings)
			{
				if(ds.DriverName == device.DriverName)
				{
					settings = ds;
					if(ds.DeviceName == deviceName)
					{
						correctInternalName = true;
						break;
					}
				}
			}
		
			// for microscope devices, make sure that the settings correspond exactly (because one driver has many underlying devices)
			// fix for ART-9373
			if(settings != null && correctInternalName == false && device.GetType().Name == "CompositeMicroscope")
				settings = null;
						
			// Composite microscope devices never fall back to a driver-only match, so they get a
			// fresh entry.
			if(settings != null)
			{
				if(correctInternalName)
				{
					// An exact match read from XML is bound here on first use, which replays its
					// configurations and mode. Failures are passed to the exception handler and
					// the entry is still returned.
					if(settings.Device == null)
					{
						settings.Device = device;
						try
						{
							settings.ReadConfigurationsAndCurrentMode();
						}
						catch(Exception e)
						{
							Jaltevio.Library.ExceptionHandler.HandleException(e);
						}
					}
				}
				else
				{
					// The clone copies the matched entry's control lists but has its own device,
					// so the matched entry stays in the list unchanged.
					settings = settings.PartialClone(device);
				}

				// An exact match is removed and reinserted at the front. A clone is not in the
				// list, so removing it has no effect, and it is then inserted.
				m_deviceSettings.Remove(settings);
			}
			else
				settings = new DeviceSettings(device);

			m_deviceSettings.Insert(0, settings);
			
			return settings;
		}

		//--------------------------------------------------------------
		// Public properties
		//--------------------------------------------------------------

		[Browsable(false)]
		public IDevice CurrentDevice
		{
			get {return m_currentDevice;}

			set
			{
				// The assignment and its events go through the helper. Afterwards the device's
				// name is remembered for saving, except for the AVI device type, so an AVI device
				// never becomes the saved current device.
				PropertyChangeEventsHelper.Assign(this, "CurrentDevice", "m_currentDevice", value, m_propertyChanging, m_propertyChanged);
				if(m_currentDevice != null && m_currentDevice.GetType().FullName != "Jaltevio.Images.Capture.AVI.Device")
					m_currentDeviceName = m_currentDevice.Name;
			}
		}

		[Description("Flag indicating whether the captured image should be automatically selected or not")]
		public bool SelectCapturedImage
		{
			get { return m_selectCapturedImage; }
			set { PropertyChangeEventsHelper.Assign(this, "SelectCapturedImage", "m_selectCapturedImage", value, m_propertyChanging, m_propertyChanged); }
		}

		[Description("Flag indicating whether the capture should be freezed when the window is no longer active")]
		public bool AutoFreeze
		{
			get { return m_autoFreeze; }
			set { PropertyChangeEventsHelper.Assign(this, "AutoFreeze", "m_autoFreeze", value, m_propertyChanging, m_propertyChanged); }
		}

		[Description("Flag indicating whether the stop all running captures when changing of task")]
		public bool AutoStop
		{
			get { return m_autoStop; }
			set { PropertyChangeEventsHelper.Assign(this, "AutoStop", "m_autoStop", value, m_propertyChanging, m_propertyChanged); }
		}

		//--------------------------------------------------------------
		// Public events
		//--------------------------------------------------------------

		public event Jaltevio.System.PropertyChangingEventHandler	PropertyChanging
		{
			add
			{
				if(m_propertyChanging == null)
					m_propertyChanging = new WeakMulticastDelegate();
				m_propertyChanging.Add(value);
			}
			remove
			{
				if(m_propertyChanging != null)
					m_propertyChanging.Remove(value);
			}
		}

		public event Jaltevio.System.PropertyChangedEventHandler	PropertyChanged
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

		//--------------------------------------------------------------
		// ISerializable implementation
		//--------------------------------------------------------------

		public void WriteXml(XmlWriter w)
		{
			// Current device
			w.WriteStartElement("Acquisition");
			// The attribute is written only once a non-AVI device has been current or a name was
			// read.
			if(m_currentDeviceName != null)
				Jaltevio.System.Xml.Helper.WriteAttributeLIString(w, "CurrentDevice", m_currentDeviceName);
			w.WriteElementString("SelectCapturedImage", m_selectCapturedImage.ToString(CultureInfo.InvariantCulture));
			w.WriteElementString("AutoFreeze", m_autoFreeze.ToString(CultureInfo.InvariantCulture));
			w.WriteElementString("AutoStop", m_autoStop.ToString(CultureInfo.InvariantCulture));

			// Saves the current device's live capture tool state into its entry first. This also
			// moves that entry to the front before the list is written.
			UpdateSettings(m_currentDevice);

			m_deviceSettings.WriteXml(w);
			w.WriteFullEndElement();
		}

		public void ReadXml(XmlReader r)
		{
			// The reader must be the XmlTextReader that exposes Version and IsDefaultSettings. Any
			// other reader type throws on the cast.
			Version trVersion = ((XmlTextReader)r).Version;
			bool isDefaultSettings = ((XmlTextReader)r).IsDefaultSettings;
			if(isDefaultSettings) m_currentDeviceName = Jaltevio.System.Xml.Helper.ReadAttributeLIString(r, "CurrentDevice");

			r.ReadStartElement("Acquisition");
			SelectCapturedImage = bool.Parse(r.ReadElementString("SelectCapturedImage"));
			// AutoFreeze and AutoStop exist only from version 4.1.1 on. Older files leave both at
			// their current values.
			if(trVersion >= Helper.m_version4_1_1)
			{
				AutoFreeze = bool.Parse(r.ReadElementString("AutoFreeze"));
				AutoStop = bool.Parse(r.ReadElementString("AutoStop"));
			}
			
			// Only default settings replace the device entries and the current device name.
			// Otherwise the device-settings XML is read and discarded.
			if(isDefaultSettings)
			{
				m_deviceSettings.Clear();
				m_deviceSettings.ReadXml(r);
			}
			else
				r.ReadInnerXml();

			r.ReadEndElement();
		}

		/// <summary>
		/// Step 1 gives every visible video-camera device its saved custom name, which creates or
		/// reorders entries through GetSettings. Step 2 selects the current device and subscribes
		/// to device-list events once.
		/// </summary>
		public void Apply(int step)
		{
			if(step == 1)
			{
				foreach(IDevice device in Globals.Devices)
				{						
					if(!IsHidden(device) && device.Facets.Find<IVideoCamera>() != null)
					{
						DeviceSettings settings = Aphelion4.Application.Settings.Acquisition.GetSettings(device);
						if(settings != null && settings.CustomName != null)
							Jaltevio.ExtensionMethods.SetName(device, settings.CustomName);
					}
				}
			}
			else if(step == 2)
			{
				ApplyCurrentDevice();

				// m_connected keeps repeated step-2 calls from adding the handlers again.
				if(m_connected == false)
				{
					ICollectionEvents events = Globals.Devices as ICollectionEvents;
					events.ItemAdded += new CollectionEventHandler(OnDeviceAdded);
					events.ItemRemoved += new CollectionEventHandler(OnDeviceRemoved);
					events.Cleared += new CollectionEventHandler(OnDevicesCleared);
					m_connected = true;
				}
			}
		}		
		#region Private methods/properties

		private void OnDeviceAdded(object sender, ICollectionEventArgs e)
		{
			IDevice device = e.Item as IDevice;
			if(device == null)
				return;
			if(device.Facets.Find<IVideoCamera>() == null)
				return;
			// During startup only the device with the remembered name becomes current. After
			// startup every newly added camera becomes current.
			if(Aphelion4.Application.IsInitializing)
			{
				if(device.Name == m_currentDeviceName)
					CurrentDevice = device;
			}
			else
			{
				CurrentDevice = device;
			}
		}

		private void OnDeviceRemoved(object sender, ICollectionEventArgs e)
		{
			// Clears the current device only if the removed item is that device.
			if(e.Item as IDevice == CurrentDevice)
			{
				CurrentDevice = null;
			}
		}

		private void OnDevicesCleared(object sender, ICollectionEventArgs e)
		{
			CurrentDevice = null;
		}

		private Jaltevio.Images.Capture.CaptureTool CaptureTool
		{
			get {return Aphelion4.Application.CaptureTool;}
		}

		/// <summary>
		/// A null device does nothing.
		/// </summary>
		public void UpdateSettings(IDevice device)
		{
			if(device != null)
			{
				CaptureToolSettings toolSettings = GetSettings(device).CaptureToolSettings;
				toolSettings.ReadToolSettings(this.CaptureTool);
			}
		}


		/// <summary>
		/// Returns empty text so the object has no summary string of its own.
		/// </summary>
		public override string ToString()
		{
			return "";
		}

		void ApplyCurrentDevice()
		{
			if(m_currentDeviceName != null)
			{
				try
				{
					// Clears the field directly, without change events, so the assignment below
					// starts from null.
					m_currentDevice = null;
					CurrentDevice = Globals.Devices[m_currentDeviceName];
					return;
				}
				catch
				{
					Jaltevio.Library.ErrorManager.Warn(new Exception(string.Format(CultureInfo.CurrentUICulture, Jaltevio.Library.LocalizedString("Warning.Device '{0}' was not detected at startup"), m_currentDeviceName)));
				}
			}
			// Used when no name is remembered or the lookup failed: the first visible device with
			// a camera facet becomes current. With none, the current device is left unchanged.
			foreach(IDevice device in Globals.Devices)
				if(!IsHidden(device) && device.Facets.Find<IVideoCamera>() != null)
				{
					CurrentDevice = device;
					return;
				}
		}

		bool IsHidden(IDevice device)
		{
			// Only a boxed true hides a device. A missing or non-bool value counts as visible.
			object o = ExtendedPropertiesHelper.Value[device, new LIString("Property.Device.Hidden")];
			return ((o is bool) && ((bool)o == true));
		} 

		#endregion

		/// <summary>
		/// Entries are ordered most recently used first.
		/// </summary>
		private DeviceSettingsCollection m_deviceSettings = new DeviceSettingsCollection();
		/// <summary>
		/// Name saved as the current device, and matched against devices that arrive during
		/// startup.
		/// </summary>
		private LIString				m_currentDeviceName;
		private IDevice				m_currentDevice;
		/// <summary>
		/// True once step 2 has subscribed to the device-list events.
		/// </summary>
		private bool				m_connected			= false;
		private bool				m_selectCapturedImage = true;
		private bool				m_autoFreeze = true;
		private bool				m_autoStop = true;

		private WeakMulticastDelegate				m_propertyChanging;
		private WeakMulticastDelegate				m_propertyChanged;
	}
}
