/*
 * DeviceConfiguration holds a named set of device control values tied to one imager mode, plus an
 * optional custom width, height, resolution name and band, and tracks whether they differ from a
 * snapshot. When DeviceConfigurationCollection builds one from XML, it keeps only the raw element
 * and the Name attribute. The first read of Controls, Mode or ResolutionName then runs ReadXml,
 * which checks the mode against the imager, loads the mode's controls and takes the snapshot.
 * Edits to the controls reach Modified through collection and property events, and
 * RestoreInitialState replays the snapshot XML. The collection writes unloaded items back as their
 * stored XML and loaded ones through WriteXmlStartElement and WriteXml.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections.Generic;

using Jaltevio.System.Collections.Generic;
using Jaltevio.Images.Capture;
using Jaltevio.System.Xml;

namespace Jaltevio.System
{
	public class DeviceConfiguration : Jaltevio.System.Serialization.Xml.ISerializable, IPropertyChangeEvents
	{
		#region Fields

		/// <summary>
		/// Null until controls are set or the stored XML is deserialized; code here and in the
		/// collection reads null as "only raw XML so far".
		/// </summary>
		internal IDeviceControlDictionary m_controls;

		private LIString m_name;
		private IMode m_mode;
		private int? m_width;
		private int? m_height;
		private int? m_band;
		private LIString m_resolutionName;
		/// <summary>
		/// Weak reference, so a configuration does not keep its device alive; Device yields null
		/// once the device has been collected.
		/// </summary>
		private WeakReference m_device = new WeakReference(null);
		/// <summary>
		/// Raw item element, set only by the internal XML constructor; DeserializeXml reads it, and
		/// WriteXml writes it while m_controls is null.
		/// </summary>
		private XmlDocument m_xml;
		/// <summary>
		/// The snapshot of the controls, together with the full and attributes-only XML strings
		/// below it. All three are taken when ReadXml finishes and whenever Modified is set back to
		/// false. Modified compares against them, and RestoreInitialState replays the full string.
		/// </summary>
		private IDeviceControlDictionary m_initialState;
		private string m_initialStateXmlString;
		private string m_initialStateXmlPartialString;
		private bool m_modified;
		/// <summary>
		/// Whether the change handlers are attached to m_controls; the HandleEvents setter keeps it
		/// in step.
		/// </summary>
		private bool m_handleEvents = false;

		private WeakMulticastDelegate m_propertyChanging;
		private WeakMulticastDelegate m_propertyChanged;

		#endregion

		#region Events

		/// <summary>
		/// Handlers live in a WeakMulticastDelegate created on the first subscription; removing
		/// before any add does nothing.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging
		{
			add
			{
				if (m_propertyChanging == null) m_propertyChanging = new WeakMulticastDelegate();
				m_propertyChanging.Add(value);
			}
			remove
			{
				if (m_propertyChanging != null) m_propertyChanging.Remove(value);
			}
		}

		public event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				if (m_propertyChanged == null) m_propertyChanged = new WeakMulticastDelegate();
				m_propertyChanged.Add(value);
			}
			remove
			{
				if (m_propertyChanged != null) m_propertyChanged.Remove(value);
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Starts with an empty dictionary; SetControls attaches the change handlers and marks the
		/// configuration modified.
		/// </summary>
		public DeviceConfiguration(IDevice device)
		{
			m_device.Target = device;

			// By default, empty controls
			SetControls(new DeviceControlDictionary());
		}

		/// <summary>
		/// Copies the other configuration's controls through Clone(true), plus its mode and band;
		/// name, width, height and resolution name start unset. SetControls marks the result
		/// modified.
		/// </summary>
		public DeviceConfiguration(DeviceConfiguration configuration)
			: this(configuration.Device)
		{
			SetControls(configuration.Controls.Clone(true) as IDeviceControlDictionary);
			m_mode = configuration.m_mode;
			m_band = configuration.m_band;
		}

		/// <summary>
		/// The Controls setter stores Clone(true) of the given dictionary, not the caller's
		/// instance.
		/// </summary>
		public DeviceConfiguration(IDeviceControlDictionary controls, IDevice device)
			: this(device)
		{
			Controls = controls;
		}

		/// <summary>
		/// Lazy form used by the collection: it parses the item element and reads only its Name
		/// attribute. m_controls stays null, so mode checking and control loading wait for the
		/// first Controls, Mode or ResolutionName read. It does not chain to this(device), so no
		/// handlers are attached yet.
		/// </summary>
		internal DeviceConfiguration(IDevice device, string xml)
		{
			m_device.Target = device;
			m_xml = new XmlDocument();
			m_xml.LoadXml(xml);

			// ReadAttributeLIString works on a reader positioned on the element, which
			// MoveToContent provides.
			using (var r = XmlReader.Create(new StringReader(m_xml.OuterXml)))
			{
				r.MoveToContent();

				m_name = Xml.Helper.ReadAttributeLIString(r, "Name");
			}
		}

		/// <summary>
		/// Writes the item's content. When controls were never loaded, the stored raw element is
		/// written whole, start tag included, because the collection skips the start tag in that
		/// case. Otherwise it writes the live controls if Modified reports a difference, and the
		/// snapshot if not. Reading Modified here recomputes the flag and may raise
		/// PropertyChanged.
		/// </summary>
		public void WriteXml(XmlWriter w)
		{
			if (m_controls == null)
			{
				// Write string
				m_xml.WriteTo(w);
			}
			else if (Modified)
			{
				(m_controls as Serialization.Xml.ISerializable).WriteXml(w);
			}
			else
			{
				(m_initialState as Serialization.Xml.ISerializable).WriteXml(w);
			}
		}

		/// <summary>
		/// XmlPartialString uses this method alone, so every attribute written here takes part in
		/// change detection. For a custom mode, an unset Width or Height falls back to the mode's
		/// current size: with m_width null and a mode width of 640, it writes Width="640".
		/// </summary>
		internal void WriteXmlStartElement(string itemName, XmlWriter w)
		{
			w.WriteStartElement(itemName);

			if (m_name != null && !string.IsNullOrEmpty(m_name.Value)) Xml.Helper.WriteAttributeLIString(w, "Name", m_name);

			if (m_mode != null) w.WriteAttributeString("Mode", m_mode.Name().Value);
			if (m_mode is ICustomMode)
			{
				w.WriteAttributeString("Width", m_width.HasValue ? m_width.Value.ToString() : m_mode.Size.X.ToString());
				w.WriteAttributeString("Height", m_height.HasValue ? m_height.Value.ToString() : m_mode.Size.Y.ToString());
			}
			if (m_resolutionName != null && !string.IsNullOrEmpty(m_resolutionName.Value)) w.WriteAttributeString("Resolution", m_resolutionName.Value);
			if (m_band.HasValue) w.WriteAttributeString("Band", m_band.Value.ToString());
		}

		/// <summary>
		/// Expects the reader on the configuration element. Throws when Mode names no entry in the
		/// imager's AvailableModes. A missing Resolution or Band clears the stored value, and a
		/// Band that is not an integer makes int.Parse throw.
		/// </summary>
		public void ReadXml(XmlReader r)
		{
			m_name = Xml.Helper.ReadAttributeLIString(r, "Name");

			string modeName = r.GetAttribute("Mode");
			string resolutionName = r.GetAttribute("Resolution");
			string bandString = r.GetAttribute("Band");
			var modeName2 = new LIString(modeName, true);

			if (!Imager.AvailableModes.ContainsKey(modeName2))
			{
				throw new Exception(string.Format("DeviceConfigurationCollection.Invalid mode name '{0}' for device '{1}'".LocalizedString(), modeName, Device.Name().LocalizedString));
			}

			m_mode = Imager.AvailableModes[modeName2];

			if (!string.IsNullOrEmpty(resolutionName))
			{
				m_resolutionName = new LIString(resolutionName, true);
			}
			else
			{
				m_resolutionName = null;
			}

			if (!string.IsNullOrEmpty(bandString))
			{
				m_band = int.Parse(bandString);
			}
			else
			{
				m_band = null;
			}

			// PropertyRestore sets the imager's Grabbing to false and its Mode to this mode around
			// the rest of the read, so the mode's size and controls are filled in while that mode
			// is set.
			using (new PropertyRestore(Imager, "Grabbing", false))
			using (new PropertyRestore(Imager, "Mode", m_mode))
			{
				if (m_mode is ICustomMode)
				{
					string widthString = r.GetAttribute("Width");
					string heightString = r.GetAttribute("Height");

					if (!string.IsNullOrEmpty(widthString))
					{
						// Parse failures are swallowed: a non-numeric Width leaves m_width and the
						// mode's width as they were.
						try
						{
							m_width = int.Parse(widthString);
							m_mode.Size.X = m_width.Value;
						}
						catch { }
					}
					else
					{
						m_width = null;
					}

					if (!string.IsNullOrEmpty(heightString))
					{
						try
						{
							m_height = int.Parse(heightString);
							m_mode.Size.Y = m_height.Value;
						}
						catch { }
					}
					else
					{
						m_height = null;
					}
				}
				else
				{
					// Fixed modes keep no custom size.
					m_width = null;
					m_height = null;
				}

				// Steps into the element's content so the mode's controls read their child
				// elements. HandleEvents is off meanwhile so events from the current dictionary
				// cannot mark the configuration modified.
				r.ReadStartElement();
				using (new PropertyRestore(this, "HandleEvents", false))
				{
					(m_mode.Controls as Serialization.Xml.ISerializable).ReadXml(r);
				}
				// The Controls setter stores Clone(true) of the mode's dictionary and marks the
				// configuration modified, which the lines below reset.
				Controls = m_mode.Controls;
			}

			// Setup initial state
			m_initialState = m_controls.Clone(true) as IDeviceControlDictionary;
			m_initialStateXmlString = XmlString;
			m_initialStateXmlPartialString = XmlPartialString;

			// SetControls left m_modified true, so this assignment takes the snapshot again and
			// raises PropertyChanged for Modified.
			Modified = false;
		}

		private void OnControlsChanged(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
		{
			Modified = true;
		}

		/// <summary>
		/// Only changes to the Item property count; other property names are ignored.
		/// </summary>
		private void OnControlsPropertyChanged(object sender, IPropertyChangedEventArgs e)
		{
			if (e.PropertyName == "Item")
			{
				Modified = true;
			}
		}

		#endregion

		#region Properties

		public LIString Name
		{
			get
			{
				return m_name;
			}
			set
			{
				m_name = value;
			}
		}

		public IMode Mode
		{
			get
			{
				if (m_controls == null) DeserializeXml();
				return m_mode;
			}
			// Switching mode clears Width and Height, so WriteXmlStartElement falls back to the
			// new mode's size.
			set
			{
				if (m_mode == value) return;
				m_mode = value;
				m_width = null;
				m_height = null;
			}
		}

		/// <summary>
		/// Width, Height, Band and Name read their fields directly and, unlike Mode, never trigger
		/// deserialization.
		/// </summary>
		public int? Width
		{
			get
			{
				return m_width;
			}
			set
			{
				m_width = value;
			}
		}

		public int? Height
		{
			get
			{
				return m_height;
			}
			set
			{
				m_height = value;
			}
		}

		public int? Band
		{
			get
			{
				return m_band;
			}
			set
			{
				m_band = value;
			}
		}

		public LIString ResolutionName
		{
			get
			{
				if (m_controls == null) DeserializeXml();
				return m_resolutionName;
			}
			set
			{
				m_resolutionName = value;
			}
		}

		/// <summary>
		/// Recomputes the flag on every read. It compares the attribute XML first, then each
		/// control's state and value against the snapshot, and stops at the first difference. A key
		/// missing from the snapshot counts as a difference.
		/// </summary>
		public bool Modified
		{
			// Returns false while controls are unloaded. Reading it passes the fresh result to the
			// setter, so a false result on a flagged configuration retakes the snapshot and raises
			// PropertyChanged.
			get
			{
				if (m_controls == null) return false;
				else
				{
					bool modified = m_initialStateXmlPartialString != XmlPartialString;
					if (!modified)
					{
						foreach (var key in m_controls.Keys)
						{
							if (Array.IndexOf(m_initialState.Keys, key) < 0)
							{
								modified = true;
							}
							else if (m_controls[key].State != m_initialState[key].State)
							{
								modified = true;
							}
							else if (m_controls[key] is ICompositeDeviceControl)
							{
								var control = m_controls[key] as ICompositeDeviceControl;
								var initialControl = m_initialState[key] as ICompositeDeviceControl;

								// Composite children are compared by index up to the current
								// control's Count; the break leaves only this loop, and the check
								// at the end of the outer body stops the key scan.
								for (int i = 0; i < control.Count; i++)
								{
									if (!control[i].Value.Equals(initialControl[i].Value))
									{
										modified = true;
										break;
									}
								}
							}
							else if (m_controls[key].State != DeviceControlStateEnum.dcsNoValue && !m_controls[key].Value.Equals(m_initialState[key].Value))
							{
								// Values are compared only when the control has one; a dcsNoValue
								// control whose state matches counts as unchanged.
								modified = true;
							}

							if (modified) break;
						}
					}

					Modified = modified;
					return m_modified;
				}
			}
			// Setting false makes the current controls and attributes the new baseline; the event
			// fires only when the flag actually changes.
			set
			{
				if (m_modified == value) return;
				m_modified = value;
				if (!m_modified)
				{
					// We cloned, otherwise Device would happen to reference the same as us, and Device would not change
					m_initialState = m_controls.Clone(true) as IDeviceControlDictionary;
					m_initialStateXmlString = XmlString;
					m_initialStateXmlPartialString = XmlPartialString;
				}
				if (m_propertyChanged != null) m_propertyChanged.Invoke(this, new PropertyChangedEventArgs("Modified", null));
			}
		}

		public IDeviceControl this[LIString name]
		{
			get
			{
				return m_controls[name];
			}
		}

		public LIString[] Keys
		{
			get
			{
				return m_controls.Keys;
			}
		}

		/// <summary>
		/// Replays the full snapshot XML through ReadXml, which re-checks the mode and reloads the
		/// controls, then clears the flag. With no snapshot string yet, it only clears the flag,
		/// which makes the current state the baseline.
		/// </summary>
		public void RestoreInitialState()
		{
			if (!string.IsNullOrEmpty(m_initialStateXmlString))
			{
				using (var xmlReader = XmlReader.Create(new StringReader(m_initialStateXmlString)))
				{
					xmlReader.MoveToContent();
					ReadXml(xmlReader);
				}
			}
			Modified = false;
		}

		public IDeviceControlDictionary Controls
		{
			get
			{
				if (m_controls == null) DeserializeXml();
				return m_controls;
			}
			// Goes through SetControls, which moves the handlers to the clone and marks the
			// configuration modified.
			set
			{
				SetControls(value.Clone(true) as IDeviceControlDictionary);
			}
		}

        #endregion

        #region Others

        public override string ToString()
		{
			return m_name == null ? null : m_name.LocalizedString;
		}

		/// <summary>
		/// Handlers are detached from the old dictionary before it is replaced and attached to the
		/// new one, so none stays on a dictionary no longer held. Setting Modified true afterwards
		/// raises PropertyChanged if the flag was clear.
		/// </summary>
		private void SetControls(IDeviceControlDictionary controls)
		{
			HandleEvents = false;
			m_controls = controls;
			HandleEvents = true;
			Modified = true;
		}

		/// <summary>
		/// Does nothing while m_controls is null or the value is unchanged, so handlers are never
		/// attached twice to one dictionary.
		/// </summary>
		private bool HandleEvents
		{
			get
			{
				return m_handleEvents;
			}
			set
			{
				if (m_controls == null) return;
				if (m_handleEvents == value) return;
				m_handleEvents = value;
				if (m_handleEvents)
				{
					(m_controls as Collections.ICollectionEvents).ItemAdded += OnControlsChanged;
					(m_controls as Collections.ICollectionEvents).ItemRemoved += OnControlsChanged;
					(m_controls as Collections.ICollectionEvents).ItemChanged += OnControlsChanged;
					(m_controls as Collections.ICollectionEvents).Cleared += OnControlsChanged;
					(m_controls as IPropertyChangeEvents).PropertyChanged += OnControlsPropertyChanged;
				}
				else
				{
					(m_controls as Collections.ICollectionEvents).ItemAdded -= OnControlsChanged;
					(m_controls as Collections.ICollectionEvents).ItemRemoved -= OnControlsChanged;
					(m_controls as Collections.ICollectionEvents).ItemChanged -= OnControlsChanged;
					(m_controls as Collections.ICollectionEvents).Cleared -= OnControlsChanged;
					(m_controls as IPropertyChangeEvents).PropertyChanged -= OnControlsPropertyChanged;
				}
			}
		}

		/// <summary>
		/// Runs ReadXml over the stored raw element; afterwards m_controls is set, so later reads
		/// skip this.
		/// </summary>
		private void DeserializeXml()
		{
			using (var r = XmlReader.Create(new StringReader(m_xml.OuterXml)))
			{
				r.MoveToContent();
				ReadXml(r);
			}
		}

		#endregion

		#region Properties

		private IDevice Device
		{
			get
			{
				return m_device.Target as IDevice;
			}
		}

		/// <summary>
		/// Looks up the IImager facet on the device each time it is read.
		/// </summary>
		private IImager Imager
		{
			get
			{
				return Device.Facets.Find<IImager>();
			}
		}

		/// <summary>
		/// Full element for the snapshot: the start tag with attributes, the content from WriteXml,
		/// then the end tag.
		/// </summary>
		private string XmlString
		{
			get
			{
				using (var stringWriter = new StringWriter())
				{
					using (var xmlWriter = new XmlTextWriter(stringWriter))
					{
						WriteXmlStartElement("Configuration", xmlWriter);
						WriteXml(xmlWriter);
						xmlWriter.WriteEndElement();
					}
					return stringWriter.ToString();
				}
			}
		}

		/// <summary>
		/// Start tag and attributes only, closed at once; Modified compares it to detect attribute
		/// changes.
		/// </summary>
		private string XmlPartialString
		{
			get
			{
				using (var stringWriter = new StringWriter())
				{
					using (var xmlWriter = new XmlTextWriter(stringWriter))
					{
						WriteXmlStartElement("Configuration", xmlWriter);
						xmlWriter.WriteEndElement();
					}
					return stringWriter.ToString();
				}
			}
		}

		private string XmlString1
		{
			get
			{
				using (var stringWriter = new StringWriter())
				{
					using (var xmlWriter = new XmlTextWriter(stringWriter))
					{
						(m_controls as Jaltevio.System.Serialization.Xml.ISerializable).WriteXml(xmlWriter);
					}
					return stringWriter.ToString();
				}
			}
		}

		private string XmlString2
		{
			get
			{
				using (var stringWriter = new StringWriter())
				{
					using (var xmlWriter = new XmlTextWriter(stringWriter))
					{
						(m_initialState as Jaltevio.System.Serialization.Xml.ISerializable).WriteXml(xmlWriter);
					}
					return stringWriter.ToString();
				}
			}
		}

		#endregion
	}

	/// <summary>
	/// Reads each item by capturing its element as a string and building a lazy DeviceConfiguration
	/// from it; loaded items are written through their own start element.
	/// </summary>
	public class DeviceConfigurationCollection : StrongCollection<DeviceConfiguration>
	{
		#region Fields

		private WeakReference m_device = new WeakReference(null);
		private string m_currentConfigurationName;
		private string m_itemXml;

		#endregion

		#region Methods

		public DeviceConfigurationCollection(IDevice device)
		{
			MinimizeEvents = false;

			m_device.Target = device;
			// Element name for each item, the same name DeviceConfiguration uses for its snapshot
			// XML.
			ItemName = "Configuration";
		}

		/// <summary>
		/// m_itemXml must already hold the current item's element, as captured by
		/// ReadXmlItemStartElement. readXmlRequired is false because that element has already been
		/// consumed, and the configuration parses it lazily.
		/// </summary>
		protected override DeviceConfiguration GetNewItem(Type type, XmlReader r, out bool readXmlRequired)
		{
			readXmlRequired = false;
			return new DeviceConfiguration(Device, m_itemXml);
		}

		/// <summary>
		/// Adds the CurrentConfiguration attribute only when a name is set.
		/// </summary>
		protected override void WriteXmlStartElement(string itemsName, XmlWriter w)
		{
			w.WriteStartElement(itemsName);
			if (!string.IsNullOrEmpty(m_currentConfigurationName))
			{
				w.WriteAttributeString("CurrentConfiguration", m_currentConfigurationName);
			}
			m_lastType = typeof(DeviceConfiguration);
		}

		/// <summary>
		/// Unloaded items write their stored raw element whole through WriteXml, tags included, so
		/// their start and end tags are skipped here.
		/// </summary>
		protected override void WriteXmlItemStartElement(DeviceConfiguration item, string itemName, XmlWriter w)
		{
			if (item.m_controls != null) item.WriteXmlStartElement(itemName, w);
		}

		protected override void WriteXmlItemEndElement(DeviceConfiguration item, string itemName, XmlWriter w)
		{
			if (item.m_controls != null) base.WriteXmlItemEndElement(item, itemName, w);
		}

		protected override void ReadXmlItemStartElement(DeviceConfiguration item, string itemName, XmlReader r)
		{
			// ReadOuterXml consumes the whole item element including its end tag, which is why
			// ReadXmlItemEndElement reads nothing.
			m_itemXml = r.ReadOuterXml();
		}

		protected override void ReadXmlItemEndElement(DeviceConfiguration item, string itemName, XmlReader r)
		{
		}

		/// <summary>
		/// Returns the first item whose Name value equals name exactly, comparing the stored Value
		/// rather than the localized text. Unnamed items are skipped, and null is returned when
		/// nothing matches. Reading Name does not force deserialization, so lazy items stay
		/// unloaded.
		/// </summary>
		public DeviceConfiguration Find(string name)
		{
			foreach (var item in this)
			{
				var itemName = item.Name;
				if (itemName != null && itemName.Value == name)
				{
					return item;
				}
			}
			return null;
		}

		#endregion

		#region Properties

		private IDevice Device
		{
			get
			{
				return m_device.Target as IDevice;
			}
		}

		private IImager Imager
		{
			get
			{
				return Device.Facets.Find<IImager>();
			}
		}

		/// <summary>
		/// Written as the CurrentConfiguration attribute when it is neither null nor empty.
		/// </summary>
		public string CurrentConfigurationName
		{
			get
			{
				return m_currentConfigurationName;
			}
			set
			{
				m_currentConfigurationName = value;
			}
		}

		#endregion
	}
}
