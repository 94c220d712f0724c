#region Using directives

using System;
using System.ComponentModel;
using System.Globalization;
using System.Xml;
using Jaltevio.Images;
using Jaltevio.System;
using Jaltevio.System.Serialization.Xml;

#endregion

namespace Aphelion4.Settings
{
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class MultiThreading : SettingsCollectionItem, IPropertyChangeEvents, ISettingsCollectionItem, ISerializable
	{
		#region Event PropertyChanging

		/// <summary>Defines an event that is raised when a property value is about to change</summary>
		public event Jaltevio.System.PropertyChangingEventHandler PropertyChanging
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

		#endregion

		#region Event PropertyChanged

		/// <summary>Defines an event that is raised when a property value has changed</summary>
		public event Jaltevio.System.PropertyChangedEventHandler PropertyChanged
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

		#region ISerializable

		public void WriteXml(XmlWriter w)
		{
			w.WriteStartElement("MultiThreading");

			w.WriteElementString("ConversionThreadPoolThreadCount", ConversionThreadPoolThreadCount.ToString(CultureInfo.InvariantCulture));
			w.WriteElementString("ProcessingThreadPoolThreadCount", ProcessingThreadPoolThreadCount.ToString(CultureInfo.InvariantCulture));

			w.WriteFullEndElement();
		}

		public void ReadXml(XmlReader r)
		{
			// The value read into version is not used below.
			var version = ((XmlTextReader)r).Version;

			// Only the default settings load restores the thread counts. Any other reader discards
			// the element unread.
			if (((XmlTextReader)r).IsDefaultSettings)
			{
				r.ReadStartElement("MultiThreading");

				// Both counts are required and must appear in this order, as invariant-culture
				// integers.
				ConversionThreadPoolThreadCount = int.Parse(r.ReadElementString("ConversionThreadPoolThreadCount"), CultureInfo.InvariantCulture);
				ProcessingThreadPoolThreadCount = int.Parse(r.ReadElementString("ProcessingThreadPoolThreadCount"), CultureInfo.InvariantCulture);

				r.ReadEndElement();
			}
			else
			{
				// Read outer XML no useful information to store / retrieve for the application work session
				r.ReadOuterXml();
			}
		}

		#endregion

		#region ISettingsCollectionItem

		/// <summary>
		/// Thread counts are pushed to the global thread pools only at step 1, once the application
		/// has been initialized. Any other step does nothing here.
		/// </summary>
		public void Apply(int step)
		{
			// Application Settings are apply at second level
			// Since the application needs to be initialized (Log managers set default folders etc) to apply the settings
			if (step == 1)
			{
				SetConversionThreadPoolThreadCount(m_conversionThreadPoolThreadCount);
				SetProcessingThreadPoolThreadCount(m_processingThreadPoolThreadCount);
			}
		}

		#endregion

		#region Attribute ConversionThreadPoolThreadCount

		/// <summary>Number of threads used when performing conversions (set to 0 to use automatic settings)</summary>
		[Description("Number of threads used when performing conversions (set to 0 to use automatic settings)")]
		public int ConversionThreadPoolThreadCount
		{
			get { return m_conversionThreadPoolThreadCount; }
			// The setter routes the value through SetConversionThreadPoolThreadCount rather than
			// writing the field directly. The value is normalized and published globally the
			// moment it is assigned.
			set { PropertyChangeEventsHelper.Assign(this, "ConversionThreadPoolThreadCount", "SetConversionThreadPoolThreadCount", value, m_propertyChanging, m_propertyChanged); }
		}
		private int m_conversionThreadPoolThreadCount = 1;

		#endregion
		#region Attribute ProcessingThreadPoolThreadCount

		/// <summary>Number of threads used when performing Image / ObjectSet processing operations (set to 0 to use automatic settings)</summary>
		[Description("Number of threads used when performing Image / ObjectSet processing operations (set to 0 to use automatic settings)")]
		public int ProcessingThreadPoolThreadCount
		{
			get { return m_processingThreadPoolThreadCount; }
			set { PropertyChangeEventsHelper.Assign(this, "ProcessingThreadPoolThreadCount", "SetProcessingThreadPoolThreadCount", value, m_propertyChanging, m_propertyChanged); }
		}
		private int m_processingThreadPoolThreadCount = 1;

		#endregion

		#region Private attributes

		private WeakMulticastDelegate m_propertyChanging;
		private WeakMulticastDelegate m_propertyChanged;

		#endregion

		#region Methods

		/// <summary>Convert this object to String. Used to improve lisibility in PropertyGrid.</summary>
		public override string ToString()
		{
			return "";
		}

		/// <summary>Constructor</summary>
		public MultiThreading() : base(true, new LIString("Description.Multi-threading related settings"), new LIString("Category.Behavior")) 
		{
		
		}

		#endregion

		#region ConversionThreadPoolThreadCount

		private void SetConversionThreadPoolThreadCount(int value)
		{
			// Set our variable
			m_conversionThreadPoolThreadCount = value == 0 ? Environment.ProcessorCount : Math.Max(value, 1);

			// Update corresponding global parameter
			Jaltevio.System.Threading.Globals.ConversionThreadPoolThreadCount = m_conversionThreadPoolThreadCount;
		}

		#endregion
		#region ProcessingThreadPoolThreadCount

		private void SetProcessingThreadPoolThreadCount(int value)
		{
			// Set our variable
			m_processingThreadPoolThreadCount = value == 0 ? Environment.ProcessorCount : Math.Max(value, 1);

			// Update corresponding global parameter
			Jaltevio.System.Threading.Globals.ProcessingThreadPoolThreadCount = m_processingThreadPoolThreadCount;
		}

		#endregion
	}
}
