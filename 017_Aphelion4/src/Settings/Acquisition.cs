/*
 * Keeps the acquisition task's settings: three behaviour flags, the chosen capture device, and a
 * list of per-device records that are saved as XML. GetSettings finds or builds the record for a
 * device by matching driver name and then internal device name, and moves it to the front of the
 * list. Each DeviceSettings record holds control name lists and capture tool options. It also
 * holds either a live device, whose configurations and mode are written directly, or the raw XML
 * read at load time, which ReadConfigurationsAndCurrentMode replays once a device is attached.
 * Apply runs in two steps: step 1 applies saved custom names, and step 2 picks the current device
 * and subscribes to device collection events that keep CurrentDevice up to date.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using Jaltevio;
using Jaltevio.System;
using Jaltevio.System.Collections.Generic;
using Jaltevio.System.Serialization.Xml;
using Jaltevio.Geometry;
using Jaltevio.Images;
using Jaltevio.Images.Capture;
using Jaltevio.Microscopy;
using ICollectionEvents = Jaltevio.System.Collections.ICollectionEvents;
using PropertyChangedEventArgs = Jaltevio.System.PropertyChangedEventArgs;
using PropertyChangedEventHandler = Jaltevio.System.PropertyChangedEventHandler;
using PropertyChangingEventHandler = Jaltevio.System.PropertyChangingEventHandler;
using Exception = System.Exception;

namespace Aphelion4.Settings
{
	[TypeConverter( typeof( ExpandableObjectConverter ) )]
	public class Acquisition : SettingsCollectionItem, IPropertyChangeEvents, ISettingsCollectionItem
	{
		/// <summary>
		/// Flag indicating whether the captured image should be automatically selected or not
		/// </summary>
		[Description( "Flag indicating whether the captured image should be automatically selected or not" )]
		public bool SelectCapturedImage
		{
			get { return m_selectCapturedImage; }
			// The backing field is passed by name as a string, so renaming m_selectCapturedImage
			// (or the fields of the two flags below) also means changing this literal.
			set { PropertyChangeEventsHelper.Assign( this, "SelectCapturedImage", "m_selectCapturedImage", value, m_propertyChanging, m_propertyChanged ); }
		}

		/// <summary>
		/// Flag indicating whether the capture should be freezed when the window is no longer active
		/// </summary>
		[Description( "Flag indicating whether the capture should be freezed when the window is no longer active" )]
		public bool AutoFreeze
		{
			get { return m_autoFreeze; }
			set { PropertyChangeEventsHelper.Assign( this, "AutoFreeze", "m_autoFreeze", value, m_propertyChanging, m_propertyChanged ); }
		}

		/// <summary>
		/// Flag indicating whether the  stop all running captures when changing of task
		/// </summary>
		[Description( "Flag indicating whether the stop all running captures when changing of task" )]
		public bool AutoStop
		{
			get { return m_autoStop; }
			set { PropertyChangeEventsHelper.Assign( this, "AutoStop", "m_autoStop", value, m_propertyChanging, m_propertyChanged ); }
		}

		/// <summary>
		/// One record per capture device, identified by DriverName plus DeviceName. It is built
		/// either from a live device or from XML, and it carries the control name lists, the
		/// capture tool options and the device's saved configuration state.
		/// </summary>
		public class DeviceSettings : ISerializable, IPropertyChangeEvents
		{

			/// <summary>
			/// Initialize runs first so the four lists get their XML element names. Assigning
			/// Device copies the device's driver and name, so the DriverName tests below see the
			/// device's own driver. The device must be non-null, because the setter reads its
			/// driver name.
			/// </summary>
			public DeviceSettings( IDevice device )
			{
				Initialize();

				Device = device;

				if ( DriverName == DirectShowDriverName )
				{
					m_adminStandardControlNames.Add( new LIString( "Control.DirectShow.Contrast" ) );
					m_adminStandardControlNames.Add( new LIString( "Control.DirectShow.Brightness" ) );
					m_adminStandardControlNames.Add( new LIString( "Control.DirectShow.Zoom" ) );
					m_adminStandardControlNames.Add( new LIString( "Control.DirectShow.Focus" ) );

					m_adminAdvancedControlNames.Add( new LIString( "Control.DirectShow.Exposure" ) );
					m_adminAdvancedControlNames.Add( new LIString( "Control.DirectShow.WhiteBalance" ) );

					m_userStandardControlNames.Add( new LIString( "Control.DirectShow.Contrast" ) );
					m_userStandardControlNames.Add( new LIString( "Control.DirectShow.Brightness" ) );
					m_userStandardControlNames.Add( new LIString( "Control.DirectShow.Zoom" ) );
					m_userStandardControlNames.Add( new LIString( "Control.DirectShow.Focus" ) );
				}
				else if ( DriverName == IEEE1394DriverName )
				{
					m_adminStandardControlNames.Add( new LIString( "Control.IEEE1394.Gain" ) );
					m_adminStandardControlNames.Add( new LIString( "Control.IEEE1394.Brightness" ) );
					m_adminStandardControlNames.Add( new LIString( "Control.IEEE1394.Zoom" ) );
					m_adminStandardControlNames.Add( new LIString( "Control.IEEE1394.Focus" ) );

					m_adminAdvancedControlNames.Add( new LIString( "Control.IEEE1394.AutoExposure" ) );
					m_adminAdvancedControlNames.Add( new LIString( "Control.IEEE1394.WhiteBalance" ) );

					m_userStandardControlNames.Add( new LIString( "Control.IEEE1394.Gain" ) );
					m_userStandardControlNames.Add( new LIString( "Control.IEEE1394.Brightness" ) );
					m_userStandardControlNames.Add( new LIString( "Control.IEEE1394.Zoom" ) );
					m_userStandardControlNames.Add( new LIString( "Control.IEEE1394.Focus" ) );
				}
				else
				{
					// For Device based in Metadata Qi-2 (Logitec like)
					IVideoCamera camera = device.Facets.Find<IVideoCamera>();
					if ( camera != null )
					{
						if ( camera.Mode != null )
						{
							IDeviceControlDictionary deviceAndVendorControls = camera.Mode.Controls;
							foreach ( IDeviceControl control in deviceAndVendorControls.Values )
							{
								if ( ( control.ExtendedPropertyFeatures & ExtendedPropertyFeatures.StandardControl ) != 0 )
								{
									m_adminStandardControlNames.Add( control.Name );
									m_userStandardControlNames.Add( control.Name );
								}
							}
						}
					}
				}
			}

			/// <summary>
			/// A record read from XML has no device, so m_device stays null and WriteXml writes
			/// back the raw configuration and mode XML captured by ReadXml until a device is
			/// attached.
			/// </summary>
			public DeviceSettings( XmlReader r )
			{
				Initialize();
				ReadXml( r );
			}

			/// <summary>
			/// The constructor builds default lists for the new device, which are then replaced by
			/// this record's lists. The capture tool settings and the saved configuration XML are
			/// not carried over, so the clone starts with default CaptureToolSettings.
			/// </summary>
			public DeviceSettings PartialClone( IDevice device )
			{
				DeviceSettings clone = new DeviceSettings( device );
				if ( device.DriverName.Value != AviDriverName )
				{
					clone.m_adminStandardControlNames = m_adminStandardControlNames.Clone() as LIStringCollection;
					clone.m_adminAdvancedControlNames = m_adminAdvancedControlNames.Clone() as LIStringCollection;
					clone.m_userStandardControlNames = m_userStandardControlNames.Clone() as LIStringCollection;
					clone.m_userAdvancedControlNames = m_userAdvancedControlNames.Clone() as LIStringCollection;
				}
				// For AVI device driver, don't clone the settings because we want the same instance
				else
				{
					clone.m_adminStandardControlNames = m_adminStandardControlNames;
					clone.m_adminAdvancedControlNames = m_adminAdvancedControlNames;
					clone.m_userStandardControlNames = m_userStandardControlNames;
					clone.m_userAdvancedControlNames = m_userAdvancedControlNames;
				}
				clone.Device = device;
				return clone;
			}

			/// <summary>
			/// Element order here must match ReadXml: DriverName, DeviceName, optional CustomName,
			/// the four name lists, optional Configurations, CurrentMode, and then CaptureTool.
			/// </summary>
			public void WriteXml( XmlWriter w )
			{
				Jaltevio.System.Xml.Helper.WriteElementLIString( w, "DriverName", m_driverName );
				// DeviceInternalName is written rather than m_deviceName, so the saved name is the
				// same one GetSettings later compares through GetDeviceInternalName.
				Jaltevio.System.Xml.Helper.WriteElementLIString( w, "DeviceName", DeviceInternalName );
				if ( m_customName != null )
					Jaltevio.System.Xml.Helper.WriteElementLIString( w, "CustomName", m_customName );

				m_adminStandardControlNames.WriteXml( w );
				m_adminAdvancedControlNames.WriteXml( w );

				m_userStandardControlNames.WriteXml( w );
				m_userAdvancedControlNames.WriteXml( w );

				// With no device attached, the XML read earlier is written unchanged; an
				// XmlDocument that never loaded anything writes nothing, which leaves the optional
				// Configurations element out.
				if ( m_device == null )
				{
					// we write the previous state
					m_serializedConfigurations.WriteTo( w );
					m_serializedCurrentMode.WriteTo( w );
				}
				else
				{
					// we write the current state
					DeviceConfigurationCollection configurations = ExtendedPropertiesHelper.Value[m_device, m_configurationsPropertyName] as DeviceConfigurationCollection;
					DeviceConfiguration config = CurrentConfiguration;
					// A device with no stored configurations still gets an empty collection
					// written, so reading back finds the same layout.
					if ( configurations == null )
						configurations = new DeviceConfigurationCollection( m_device );
					configurations.CurrentConfigurationName = config == null ? ( String ) null : config.Name.Value;
					configurations.WriteXml( w );
					// Modified is cleared only when writing to the config file, after every
					// configuration has been serialized above.
					if ( Settings.m_writeToConfigFile )
					{
						// As all configuration have been saved in settings, we clear the modified flag
						foreach ( DeviceConfiguration c in configurations )
						{
							c.Modified = false;
						}
					}

					// This branch needs the device to have an IVideoCamera facet with a non-null
					// Mode, since both are dereferenced without checks.
					IVideoCamera camera = m_device.Facets.Find<IVideoCamera>();
					LIString modeName = ExtendedPropertiesHelper.Name[camera.Mode];
					// When a configuration is current, CurrentMode is written empty, and
					// ReadConfigurationsAndCurrentMode treats an empty CurrentMode as "leave the
					// camera mode unchanged".
					if ( config != null )
					{
						w.WriteStartElement( "CurrentMode" );
						w.WriteEndElement();
					}
					else
					{
						w.WriteStartElement( "CurrentMode" );
						Jaltevio.System.Xml.Helper.WriteElementLIString( w, "Name", modeName );
						// Size is written only for custom modes; the reader only takes a Size
						// element when the camera's chosen mode is also an ICustomMode.
						if ( camera.Mode is ICustomMode )
							Jaltevio.System.Serialization.Xml.Helper.Write( w, camera.Mode.Size, "Size", CultureInfo.InvariantCulture );
						( ( ISerializable ) ( camera.Mode.Controls ) ).WriteXml( w );
						w.WriteFullEndElement();
					}
				}

				m_captureToolSettings.WriteXml( w );
			}

			/// <summary>
			/// The reader must sit on the DriverName element. Optional elements are detected by
			/// peeking at r.Name, and the configurations and mode are kept as raw XML because no
			/// device exists yet to apply them to.
			/// </summary>
			public void ReadXml( XmlReader r )
			{
				m_driverName = Jaltevio.System.Xml.Helper.ReadElementLIString( r, "DriverName" );
				m_deviceName = Jaltevio.System.Xml.Helper.ReadElementLIString( r, "DeviceName" );
				if ( r.Name == "CustomName" )
					m_customName = Jaltevio.System.Xml.Helper.ReadElementLIString( r, "CustomName" );

				m_adminStandardControlNames.ReadXml( r );
				m_adminAdvancedControlNames.ReadXml( r );

				m_userStandardControlNames.ReadXml( r );
				m_userAdvancedControlNames.ReadXml( r );

				if ( r.Name == "Configurations" )
					m_serializedConfigurations.LoadXml( r.ReadOuterXml() );
				// CurrentMode is read without a name check, so every saved record must contain it;
				// ReadOuterXml also moves the reader past the element.
				m_serializedCurrentMode.LoadXml( r.ReadOuterXml() );

				// Files without a CaptureTool element keep the default capture tool values.
				if ( r.Name == CaptureToolSettings.NodeName )
					m_captureToolSettings.ReadXml( r );
			}

			internal DeviceConfiguration CurrentConfiguration => ExtendedPropertiesHelper.Value[m_device, m_currentConfigurationPropertyName] as DeviceConfiguration;

			/// <summary>
			/// Replays the XML captured by ReadXml onto the attached device, so Device must already
			/// be set. GetSettings calls this only for records built from XML, which guarantees
			/// m_serializedCurrentMode holds a CurrentMode element.
			/// </summary>
			internal void ReadConfigurationsAndCurrentMode()
			{
				IVideoCamera camera = m_device.Facets.Find<IVideoCamera>();

				if ( !String.IsNullOrEmpty( m_serializedConfigurations.OuterXml ) )
				{
					XmlReader configurationsReader = XmlReader.Create( new StringReader( m_serializedConfigurations.OuterXml ) );
					configurationsReader.MoveToContent();
					// The CurrentConfiguration attribute is read before ReadXml moves the reader
					// off the Configurations element.
					string currentConfigurationName = configurationsReader.GetAttribute( "CurrentConfiguration" );
					DeviceConfigurationCollection configurations = new DeviceConfigurationCollection( m_device );
					if ( configurationsReader.Name == "Configurations" )
					{
						// Camera work runs inside a PropertyRestore scope on the camera's Open
						// property with the value true.
						using ( new PropertyRestore( camera, "Open", true ) )
						{
							configurations.ReadXml( configurationsReader );
						}
						// Configurations are installed only if at least one was read, and the
						// current one is set only when its saved name is found in that collection.
						if ( configurations.Count != 0 )
						{
							ExtendedPropertiesHelper.Value[m_device, m_configurationsPropertyName] = configurations;
							DeviceConfiguration currentConfiguration = configurations.Find( currentConfigurationName );
							if ( currentConfiguration != null )
								ExtendedPropertiesHelper.Value[m_device, m_currentConfigurationPropertyName] = currentConfiguration;
						}
					}
				}

				XmlReader modeReader = XmlReader.Create( new StringReader( m_serializedCurrentMode.OuterXml ) );
				modeReader.MoveToContent();
				if ( modeReader.IsEmptyElement )
				{
					modeReader.ReadStartElement( "CurrentMode" );
				}
				else
				{
					modeReader.ReadStartElement( "CurrentMode" );
					LIString modeName = Jaltevio.System.Xml.Helper.ReadElementLIString( modeReader, "Name" );
					using ( new PropertyRestore( camera, "Open", true ) )
					{
						// The mode is looked up by its saved name; any exception from here reaches
						// GetSettings, which reports it and continues.
						camera.Mode = camera.AvailableModes[modeName];
						if ( camera.Mode is ICustomMode && modeReader.Name == "Size" )
						{
							ICoordinates size = camera.Mode.Size;
							Jaltevio.System.Serialization.Xml.Helper.Read( modeReader, ref size, "Size", CultureInfo.InvariantCulture );
						}
						( ( ISerializable ) ( camera.Mode.Controls ) ).ReadXml( modeReader );
					}
					modeReader.ReadEndElement();
				}
			}

			/// <summary>
			/// Prefers the device's InternalName extended property and falls back to m_deviceName,
			/// which the Device setter fills with the device's Name.
			/// </summary>
			private LIString DeviceInternalName
			{
				get
				{
					if ( m_device != null )
					{
						LIString deviceName = ExtendedPropertiesHelper.Value[m_device, m_deviceInternalPropertyName] as LIString;
						if ( deviceName != null )
							return deviceName;
					}
					return m_deviceName;
				}
			}

			/// <summary>
			/// Turns a change of the device's CurrentConfiguration extended property into a
			/// CurrentConfiguration change event on this record, passing on the previous value.
			/// </summary>
			private void OnDeviceExtendedPropertiesPropertyChanged( object sender, IPropertyChangedEventArgs e )
			{
				if ( e.ForwardedArgsSender is IExtendedProperty
						&& ( e.ForwardedArgsSender as IExtendedProperty ).Name.Value == "Property.Device.CurrentConfiguration" )
				{
					// we fire event CurrentConfiguration property changed
					// the PreviousValue is the previous CurrentConfiguration LIString
					if ( ( bool ) m_propertyChanged )
						m_propertyChanged.Invoke( this, new PropertyChangedEventArgs( "CurrentConfiguration", ( e.ForwardedArgs as IPropertyChangedEventArgs ).PreviousValue ) );
				}
			}

			/// <summary>
			/// Sets the element names each list uses for its XML, so the names written and expected
			/// for the four lists stay distinct.
			/// </summary>
			private void Initialize()
			{
				m_adminStandardControlNames.ItemsName = "AdminStandardControlNames";
				m_adminStandardControlNames.ItemName = "ControlName";

				m_adminAdvancedControlNames.ItemsName = "AdminAdvancedControlNames";
				m_adminAdvancedControlNames.ItemName = "ControlName";

				m_userStandardControlNames.ItemsName = "UserStandardControlNames";
				m_userStandardControlNames.ItemName = "ControlName";

				m_userAdvancedControlNames.ItemsName = "UserAdvancedControlNames";
				m_userAdvancedControlNames.ItemName = "ControlName";
			}

			/// <summary>
			/// Same lookup as DeviceInternalName, but for any device, falling back to device.Name;
			/// GetSettings uses it to match saved DeviceName values.
			/// </summary>
			internal static LIString GetDeviceInternalName( IDevice device )
			{
				LIString deviceName = ExtendedPropertiesHelper.Value[device, m_deviceInternalPropertyName] as LIString;
				return deviceName != null ? deviceName : device.Name;
			}

			/// <summary>
			/// Keys into each device's extended properties, where the configurations, current
			/// configuration and internal name are kept.
			/// </summary>
			private static LIString m_configurationsPropertyName = new LIString( "Property.Device.Configurations" );
			private static LIString m_currentConfigurationPropertyName = new LIString( "Property.Device.CurrentConfiguration" );
			private static LIString m_deviceInternalPropertyName = new LIString( "Property.Device.InternalName" );

			/// <summary>
			/// Assigning the same device does nothing. Otherwise the stored driver and device names
			/// are overwritten with the device's, and this record starts listening to the device's
			/// extended property changes.
			/// </summary>
			public IDevice Device
			{
				get
				{
					return m_device;
				}
				set
				{
					if ( m_device == value )
						return;

					m_device = value;
					m_driverName = Device.DriverName;
					m_deviceName = Device.Name;

					( ( m_device as IExtendedPropertiesContainer ).ExtendedProperties as IPropertyChangeEvents ).PropertyChanged += OnDeviceExtendedPropertiesPropertyChanged;
				}
			}

			public LIString DriverName
			{
				get
				{
					return m_driverName;
				}
				set
				{
					m_driverName = value;
				}
			}

			public LIString DeviceName
			{
				get
				{
					return m_deviceName;
				}
				set
				{
					m_deviceName = value;
				}
			}

			public LIString CustomName
			{
				get
				{
					return m_customName;
				}
				set
				{
					m_customName = value;
				}
			}

			/// <summary>
			/// The lists are returned by reference, so edits made through them change the stored
			/// record directly; AVI clones share these same instances.
			/// </summary>
			public LIStringCollection AdminStandardControlNames => m_adminStandardControlNames;

			public LIStringCollection AdminAdvancedControlNames => m_adminAdvancedControlNames;

			public LIStringCollection UserStandardControlNames => m_userStandardControlNames;

			public LIStringCollection UserAdvancedControlNames => m_userAdvancedControlNames;

			public CaptureToolSettings CaptureToolSettings => m_captureToolSettings;

			/// <summary>
			/// Matched against device driver names in the constructor, PartialClone and
			/// DeviceSettingsCollection.WriteXml.
			/// </summary>
			public const string AviDriverName = "Driver.AVI Device Driver";
			public const string DirectShowDriverName = "DirectShow Device Driver";
			public const string IEEE1394DriverName = "IEEE1394 Device Driver";

			private IDevice m_device;

			private LIString m_driverName;
			private LIString m_deviceName;
			private LIString m_customName;

			private LIStringCollection m_adminStandardControlNames = new LIStringCollection();
			private LIStringCollection m_adminAdvancedControlNames = new LIStringCollection();
			private LIStringCollection m_userStandardControlNames = new LIStringCollection();
			private LIStringCollection m_userAdvancedControlNames = new LIStringCollection();

			private CaptureToolSettings m_captureToolSettings = new CaptureToolSettings();

			/// <summary>
			/// Raw XML captured by ReadXml; it is written back only while no device is attached,
			/// and it is replayed by ReadConfigurationsAndCurrentMode.
			/// </summary>
			private XmlDocument m_serializedCurrentMode = new XmlDocument();
			private XmlDocument m_serializedConfigurations = new XmlDocument();

			#region Events IPropertyChangeEvents
			/// <summary>
			/// Subscribers are kept in a WeakMulticastDelegate created on first subscription;
			/// removing before any subscription does nothing.
			/// </summary>
			public event PropertyChangingEventHandler PropertyChanging
			{
				add
				{
					if ( m_propertyChanging == null ) m_propertyChanging = new WeakMulticastDelegate();
					m_propertyChanging.Add( value );
				}
				remove
				{
					if ( m_propertyChanging != null ) m_propertyChanging.Remove( value );
				}
			}
			public event PropertyChangedEventHandler PropertyChanged
			{
				add
				{
					if ( m_propertyChanged == null ) m_propertyChanged = new WeakMulticastDelegate();
					m_propertyChanged.Add( value );
				}
				remove
				{
					if ( m_propertyChanged != null ) m_propertyChanged.Remove( value );
				}
			}
			#endregion
			#region Fields IPropertyChangeEvents
			private WeakMulticastDelegate m_propertyChanging;
			private WeakMulticastDelegate m_propertyChanged;
			#endregion
		}

		public class DeviceSettingsCollection : StrongCollection<DeviceSettings>
		{
			public DeviceSettingsCollection()
			{
				ItemsName = "DeviceSettingsCollection";
				ItemName = "DeviceSettings";
			}

			/// <summary>
			/// Records are read until the collection's end tag. A record whose DriverName and
			/// DeviceName match one already added is parsed but dropped, so the first occurrence
			/// wins. For example, two entries for the same IEEE1394 camera keep only the earlier
			/// one.
			/// </summary>
			public override void ReadXml( XmlReader r )
			{
				r.ReadStartElement( ItemsName );
				while ( r.NodeType != XmlNodeType.EndElement )
				{
					r.ReadStartElement( ItemName );
					{
						DeviceSettings item = new DeviceSettings( r );
						var itm = this.FirstOrDefault( it => it.DriverName == item.DriverName && it.DeviceName == item.DeviceName );
						if ( itm == null )
							Add( item );
						r.ReadEndElement();
					}
				}
				r.ReadEndElement();
			}

			/// <summary>
			/// Only the first AVI record in list order is written and later ones are skipped.
			/// Because GetSettings puts the most recently used record at index 0, the AVI record
			/// saved is the most recently used one.
			/// </summary>
			public override void WriteXml( XmlWriter w )
			{
				bool aviDriver = false;
				w.WriteStartElement( ItemsName );
				foreach ( var item in this )
				{
					if ( item.DriverName.Value == DeviceSettings.AviDriverName )
					{
						if ( aviDriver )
							continue;
						aviDriver = true;
					}

					w.WriteStartElement( ItemName );
					item.WriteXml( w );
					w.WriteFullEndElement();
				}

				// A full end tag is written even for an empty list, giving the start and end tags
				// that ReadXml's loop walks.
				w.WriteFullEndElement();
			}

		}

		/// <summary>
		/// Snapshot of the capture tool's band, histogram and saturation options: ReadToolSettings
		/// copies from a tool, ApplySettings pushes back to it, and the XML stores the values as
		/// attributes of a CaptureTool element.
		/// </summary>
		public class CaptureToolSettings : ISerializable
		{
			public const string NodeName = "CaptureTool";

			public CaptureToolSettings()
			{
			}

			/// <summary>
			/// Attributes are read before ReadStartElement, which then moves past the element.
			/// Every attribute is required, because a missing one gives null and the Parse calls
			/// throw.
			/// </summary>
			public void ReadXml( XmlReader r )
			{
				m_singleBand = Boolean.Parse( r.GetAttribute( "SingleBand" ) );
				m_band = Int32.Parse( r.GetAttribute( "Band" ), CultureInfo.InvariantCulture );

				m_histogramRefreshEnabled = Boolean.Parse( r.GetAttribute( "HistogramRefreshEnabled" ) );
				m_histogramRefreshInterval = Int32.Parse( r.GetAttribute( "HistogramRefreshInterval" ), CultureInfo.InvariantCulture );

				m_lowSaturationEnabled = Boolean.Parse( r.GetAttribute( "LowSaturationEnabled" ) );
				m_lowSaturationLevel = Int32.Parse( r.GetAttribute( "LowSaturationLevel" ), CultureInfo.InvariantCulture );
				// Colors are stored as ARGB hex. For example, Color.Blue is written as FF0000FF,
				// and parsing that with AllowHexSpecifier gives -16776961, which FromArgb turns
				// back into the same color.
				m_lowSaturationColor = Color.FromArgb( Int32.Parse( r.GetAttribute( "LowSaturationColor" ), NumberStyles.AllowHexSpecifier ) );

				m_highSaturationEnabled = Boolean.Parse( r.GetAttribute( "HighSaturationEnabled" ) );
				m_highSaturationLevel = Int32.Parse( r.GetAttribute( "HighSaturationLevel" ), CultureInfo.InvariantCulture );
				m_highSaturationColor = Color.FromArgb( Int32.Parse( r.GetAttribute( "HighSaturationColor" ), NumberStyles.AllowHexSpecifier ) );

				r.ReadStartElement( NodeName );
			}

			public void WriteXml( XmlWriter w )
			{
				w.WriteStartElement( NodeName );

				w.WriteAttributeString( "SingleBand", m_singleBand.ToString( CultureInfo.InvariantCulture ) );
				w.WriteAttributeString( "Band", m_band.ToString( CultureInfo.InvariantCulture ) );

				w.WriteAttributeString( "HistogramRefreshEnabled", m_histogramRefreshEnabled.ToString( CultureInfo.InvariantCulture ) );
				w.WriteAttributeString( "HistogramRefreshInterval", m_histogramRefreshInterval.ToString( CultureInfo.InvariantCulture ) );

				w.WriteAttributeString( "LowSaturationEnabled", m_lowSaturationEnabled.ToString( CultureInfo.InvariantCulture ) );
				w.WriteAttributeString( "LowSaturationLevel", m_lowSaturationLevel.ToString( CultureInfo.InvariantCulture ) );
				w.WriteAttributeString( "LowSaturationColor", m_lowSaturationColor.ToArgb().ToString( "X" ) );

				w.WriteAttributeString( "HighSaturationEnabled", m_highSaturationEnabled.ToString( CultureInfo.InvariantCulture ) );
				w.WriteAttributeString( "HighSaturationLevel", m_highSaturationLevel.ToString( CultureInfo.InvariantCulture ) );
				w.WriteAttributeString( "HighSaturationColor", m_highSaturationColor.ToArgb().ToString( "X" ) );

				w.WriteEndElement();
			}

			public void ApplySettings( CaptureTool captureTool )
			{
				captureTool.SingleBand = m_singleBand;
				captureTool.Band = m_band;

				captureTool.HistogramRefreshEnabled = m_histogramRefreshEnabled;
				captureTool.HistogramRefreshInterval = m_histogramRefreshInterval;

				captureTool.LowSaturationEnabled = m_lowSaturationEnabled;
				captureTool.LowSaturationLevel = m_lowSaturationLevel;
				captureTool.LowSaturationColor = m_lowSaturationColor;

				captureTool.HighSaturationEnabled = m_highSaturationEnabled;
				captureTool.HighSaturationLevel = m_highSaturationLevel;
				captureTool.HighSaturationColor = m_highSaturationColor;
			}


			public void ReadToolSettings( CaptureTool captureTool )
			{
				m_singleBand = captureTool.SingleBand;
				m_band = captureTool.Band;

				m_histogramRefreshEnabled = captureTool.HistogramRefreshEnabled;
				m_histogramRefreshInterval = captureTool.HistogramRefreshInterval;

				m_lowSaturationEnabled = captureTool.LowSaturationEnabled;
				m_lowSaturationLevel = captureTool.LowSaturationLevel;
				m_lowSaturationColor = captureTool.LowSaturationColor;

				m_highSaturationEnabled = captureTool.HighSaturationEnabled;
				m_highSaturationLevel = captureTool.HighSaturationLevel;
				m_highSaturationColor = captureTool.HighSaturationColor;
			}

			/// <summary>
			/// Defaults used when no CaptureTool element was read: one band off, histogram refresh
			/// on at 500, saturation marks off with thresholds 0 and 255 in blue and red.
			/// </summary>
			private bool m_singleBand = false;
			private int m_band = 0;

			private bool m_histogramRefreshEnabled = true;
			private int m_histogramRefreshInterval = 500;

			private bool m_lowSaturationEnabled = false;
			private int m_lowSaturationLevel = 0;
			private Color m_lowSaturationColor = Color.Blue;

			private bool m_highSaturationEnabled = false;
			private int m_highSaturationLevel = 255;
			private Color m_highSaturationColor = Color.Red;
		}

		#region Properties
		/// <summary>
		/// After assignment, the remembered startup name follows the new device unless it is an AVI
		/// device or null, in which case the previous name is kept for saving.
		/// </summary>
		[Browsable( false )]
		public IDevice CurrentDevice
		{
			get
			{
				return m_currentDevice;
			}
			set
			{
				PropertyChangeEventsHelper.Assign( this, "CurrentDevice", "m_currentDevice", value, m_propertyChanging, m_propertyChanged );
				if ( m_currentDevice != null && m_currentDevice.GetType().FullName != "Jaltevio.Images.Capture.AVI.Device" )
				{
					m_currentDeviceName = m_currentDevice == null ? null : m_currentDevice.Name;
				}
			}
		}
		#endregion

		public Acquisition() : base( true, new LIString( "Description.Define the behavior of the Acquisition tasks" ), new LIString( "Category.Behavior" ) )
		{
		}

		/// <summary>
		/// Scans records in list order, tracking the last one with the same driver until one also
		/// matches the internal name. For example, with records (X,"Cam1") and (X,"Cam2") and a
		/// device (X,"Cam3"), there is no exact match, so a partial clone of (X,"Cam2") is made.
		/// The result never comes back null and always ends up at index 0.
		/// </summary>
		public DeviceSettings GetSettings( IDevice device )
		{
			DeviceSettings idSettings = null;
			bool foundPerfectMatchingDevice = false;
			LIString deviceName = DeviceSettings.GetDeviceInternalName( device );
			foreach ( DeviceSettings item in m_deviceSettings )
			{
				if ( item.DriverName == device.DriverName )
				{
					// According to the configuration file, the current will be currently used (idSettings)
					idSettings = item;
					if ( item.DeviceName == deviceName )
					{
						foundPerfectMatchingDevice = true;
						break;
					}
				}
			}

			// Composite microscopes, detected by runtime type name, get a fresh record instead of
			// one cloned from a driver-only match.
			if ( idSettings != null && !foundPerfectMatchingDevice && device.GetType().Name == "CompositeMicroscope" )
			{
				// Don't apply a DeviceSettings based on partial match (Driver + Vendor)
				idSettings = null;
			}

			if ( idSettings != null )
			{
				if ( foundPerfectMatchingDevice )
				{
					// Settings found, we need to initialize controls names collection
					if ( idSettings.Device == null )
					{
						idSettings.Device = device;
						try
						{
							// If replay throws, the exception is reported and the device stays
							// attached, so replay is not tried again.
							idSettings.ReadConfigurationsAndCurrentMode();
						}
						catch ( Exception ex )
						{
							// Currently, not critical, but because we don't need to use the code in exception below, we display the exception
							Jaltevio.Library.ExceptionHandler.HandleException( ex );
						}
					}
				}
				else
				{
					// Settings not found, we need to partially clone the settings, reusing the device names collection because the device driver is probably same
					idSettings = idSettings.PartialClone( device );
				}
				// Remove idSettings, in order to keep it for future update and insert it first in the collection
				m_deviceSettings.Remove( idSettings );
			}
			else
			{
				idSettings = new DeviceSettings( device );
			}
			// Insert the settings first in the list
			m_deviceSettings.Insert( 0, idSettings );
			return idSettings;
		}

		#region Events IPropertyChangeEvents
		public event PropertyChangingEventHandler PropertyChanging
		{
			add
			{
				if ( m_propertyChanging == null ) m_propertyChanging = new WeakMulticastDelegate();
				m_propertyChanging.Add( value );
			}
			remove
			{
				if ( m_propertyChanging != null ) m_propertyChanging.Remove( value );
			}
		}
		public event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				if ( m_propertyChanged == null ) m_propertyChanged = new WeakMulticastDelegate();
				m_propertyChanged.Add( value );
			}
			remove
			{
				if ( m_propertyChanged != null ) m_propertyChanged.Remove( value );
			}
		}
		#endregion

		#region Serialization
		/// <summary>
		/// UpdateSettings copies the capture tool state into the current device's record and moves
		/// it to the front before the records are written. Element order matches ReadXml.
		/// </summary>
		public void WriteXml( XmlWriter w )
		{
			w.WriteStartElement( "Acquisition" );

			if ( m_currentDeviceName != null )
			{
				Jaltevio.System.Xml.Helper.WriteAttributeLIString( w, "CurrentDevice", m_currentDeviceName );
			}
			w.WriteElementString( "SelectCapturedImage", m_selectCapturedImage.ToString( CultureInfo.InvariantCulture ) );
			w.WriteElementString( "AutoFreeze", m_autoFreeze.ToString( CultureInfo.InvariantCulture ) );
			w.WriteElementString( "AutoStop", m_autoStop.ToString( CultureInfo.InvariantCulture ) );

			UpdateSettings( m_currentDevice );

			m_deviceSettings.WriteXml( w );

			w.WriteFullEndElement();
		}

		public void ReadXml( XmlReader r )
		{
			// The reader must be the XmlTextReader type exposing Version and IsDefaultSettings;
			// any other reader fails these casts.
			Version version = ( ( XmlTextReader ) r ).Version;
			bool isDefaultSettings = ( ( XmlTextReader ) r ).IsDefaultSettings;

			// The startup device name and device records are taken only from default settings;
			// other sources still apply the flags.
			if ( isDefaultSettings )
			{
				m_currentDeviceName = Jaltevio.System.Xml.Helper.ReadAttributeLIString( r, "CurrentDevice" );
			}

			r.ReadStartElement( "Acquisition" );

			SelectCapturedImage = Boolean.Parse( r.ReadElementString( "SelectCapturedImage" ) );
			// AutoFreeze and AutoStop exist only in files at or above Helper.m_version4_1_1; older
			// files leave them at their current values.
			if ( version >= Helper.m_version4_1_1 )
			{
				AutoFreeze = Boolean.Parse( r.ReadElementString( "AutoFreeze" ) );
				AutoStop = Boolean.Parse( r.ReadElementString( "AutoStop" ) );
			}

			if ( isDefaultSettings )
			{
				// Clearing first makes the file's records replace the in-memory list instead of
				// adding to it.
				m_deviceSettings.Clear();
				m_deviceSettings.ReadXml( r );
			}
			else
			{
				// Read but discard the settings of current user
				var discard = r.ReadInnerXml();
			}
			r.ReadEndElement();
		}

		#endregion


		/// <summary>
		/// Step 1 gives every visible camera a record through Application.Settings.Acquisition and
		/// applies its custom name. Step 2 selects the current device and subscribes to device list
		/// events. Other step values do nothing.
		/// </summary>
		public void Apply( int step )
		{
			if ( step == 1 )
			{
				foreach ( IDevice device in Jaltevio.System.Globals.Devices )
				{
					if ( IsHidden( device ) )
						continue;
					if ( device.Facets.Find<IVideoCamera>() == null )
						continue;
					DeviceSettings settings = Application.Settings.Acquisition.GetSettings( device );
					if ( settings != null && settings.CustomName != null )
					{
						device.SetName( settings.CustomName );
					}
				}
			}

			else if ( step == 2 )
			{
				ApplyCurrentDevice();
				// m_connected stops repeated step 2 calls from subscribing the handlers more than
				// once.
				if ( !m_connected )
				{
					ICollectionEvents deviceCollectionEvent = Jaltevio.System.Globals.Devices as ICollectionEvents;
					deviceCollectionEvent.ItemAdded += OnDeviceAdded;
					deviceCollectionEvent.ItemRemoved += OnDeviceRemoved;
					deviceCollectionEvent.Cleared += OnDevicesCleared;
					m_connected = true;
				}
			}
		}

		/// <summary>
		/// Only camera devices are handled. While the application initializes, only the device
		/// matching the remembered name becomes current; after that, any newly added camera becomes
		/// current.
		/// </summary>
		private void OnDeviceAdded( object sender, Jaltevio.System.Collections.ICollectionEventArgs e )
		{
			if ( ( e.Item as IDevice ) == null )
				return;

			if ( ( e.Item as IDevice ).Facets.Find<IVideoCamera>() == null )
				return;

			if ( Application.IsInitializing )
			{
				if ( ( e.Item as IDevice ).Name == m_currentDeviceName )
				{
					CurrentDevice = e.Item as IDevice;
				}
			}
			else
			{
				CurrentDevice = e.Item as IDevice;
			}
		}

		/// <summary>
		/// Clearing CurrentDevice leaves m_currentDeviceName alone, so the remembered name is still
		/// saved.
		/// </summary>
		private void OnDeviceRemoved( object sender, Jaltevio.System.Collections.ICollectionEventArgs e )
		{
			if ( ( e.Item as IDevice ) == CurrentDevice )
			{
				CurrentDevice = null;
			}
		}

		private void OnDevicesCleared( object sender, Jaltevio.System.Collections.ICollectionEventArgs e )
		{
			CurrentDevice = null;
		}

		private CaptureTool CaptureTool => Application.CaptureTool;

		private DeviceSettingsCollection m_deviceSettings = new DeviceSettingsCollection();

		private IDevice m_currentDevice = null;

		private bool m_selectCapturedImage = true;
		private bool m_autoFreeze = true;
		private bool m_autoStop = true;

		private bool m_connected = false;
		private LIString m_currentDeviceName;

		#region Fields IPropertyChangeEvents
		private WeakMulticastDelegate m_propertyChanging;
		private WeakMulticastDelegate m_propertyChanged;
		#endregion

		/// <summary>
		/// A null device is ignored. Otherwise GetSettings may create the record and moves it to
		/// the front before the tool's state is copied in.
		/// </summary>
		public void UpdateSettings( IDevice device )
		{
			if ( device != null )
			{
				DeviceSettings deviceSettings = GetSettings( device );
				deviceSettings.CaptureToolSettings.ReadToolSettings( CaptureTool );
			}
		}

		public override string ToString()
		{
			// Returns an empty string, so the object has no display text of its own.
			return "";
		}

		/// <summary>
		/// Tries the remembered device first and falls back to the first visible camera. The return
		/// skips the fallback once the lookup succeeds.
		/// </summary>
		private void ApplyCurrentDevice()
		{
			if ( m_currentDeviceName != null )
			{
				try
				{
					// We assign to null, if there is not change
					m_currentDevice = null;
					// Detect if the device exists
					CurrentDevice = Jaltevio.System.Globals.Devices[m_currentDeviceName];
					return;
				}
				catch
				{
					// Warning - Device not found
					Jaltevio.Library.ErrorManager.Warn( new Exception( String.Format( Jaltevio.Library.LocalizedString( "Warning.Device '{0}' was not detected at startup" ), m_currentDeviceName ) ), WarningLevelEnum.wlMedium );
				}
			}
			foreach ( IDevice device in Jaltevio.System.Globals.Devices )
			{
				if ( IsHidden( device ) )
					continue;

				if ( device.Facets.Find<IVideoCamera>() != null )
				{
					CurrentDevice = device;
					break;
				}
			}
		}

		/// <summary>
		/// A device counts as hidden only when its Hidden extended property holds the boolean true;
		/// a missing or non-bool value means visible.
		/// </summary>
		private bool IsHidden( IDevice device )
		{
			object value = ExtendedPropertiesHelper.Value[device, new LIString( "Property.Device.Hidden" )];
			return value is bool && ( bool ) value;
		}
	}
}
