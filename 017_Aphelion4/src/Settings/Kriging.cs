#region Using directives

using System;
using System.ComponentModel;
using System.Globalization;
using System.Xml;
using Jaltevio.Geometry;
using Jaltevio.System;
using Jaltevio.System.Serialization.Xml;

#endregion

namespace Aphelion4.Settings
{
	/// <summary>
	/// This group is shown as an expandable node in a PropertyGrid. ToString returns an empty
	/// string so that the node header stays blank.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class Kriging : SettingsCollectionItem, IPropertyChangeEvents, ISettingsCollectionItem, ISerializable
	{
		#region Event PropertyChanging

		/// <summary>Defines an event that is raised when a property value is about to change</summary>
		public event Jaltevio.System.PropertyChangingEventHandler PropertyChanging
		{
			add
			{
				// Handlers are held through a WeakMulticastDelegate, which is created only when
				// the first handler subscribes. Until then, null is passed to the assignment
				// helper.
				if (m_propertyChanging == null) m_propertyChanging = new WeakMulticastDelegate();
				m_propertyChanging.Add(value);
			}
			remove
			{
				// Removing a handler before any has been added does nothing.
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

		#region Attribute DefaultMaximumOffset

		/// <summary>The default value of the maximum offset used when computing variograms</summary>
		[Description("The default value of the maximum offset used when computing variograms")]
		public int DefaultMaximumOffset
		{
			get { return m_defaultMaximumOffset; }
			set { PropertyChangeEventsHelper.Assign(this, "DefaultMaximumOffset", nameof(m_defaultMaximumOffset), value, m_propertyChanging, m_propertyChanged); }
		}
		private int m_defaultMaximumOffset = 30;

		#endregion
		#region Attribute ModelAutoFill

		/// <summary>Defines whether the functions a newly created model should be automatically populated to fit the computed variograms</summary>
		[Description("Defines whether the functions a newly created model should be automatically populated to fit the computed variograms")]
		public bool ModelAutoFill
		{
			get { return m_modelAutoFill; }
			set { PropertyChangeEventsHelper.Assign(this, "ModelAutoFill", nameof(m_modelAutoFill), value, m_propertyChanging, m_propertyChanged); }
		}
		private bool m_modelAutoFill = true;

		#endregion
		#region Attribute ModelAutoFillMaximumFunctionCount

		/// <summary>Defines the maximum number of functions to insert the model when ModelAutoFill is set</summary>
		[Description("Defines the maximum number of functions to insert the model when ModelAutoFill is set")]
		public int ModelAutoFillMaximumFunctionCount
		{
			get { return m_modelAutoFillMaximumFunctionCount; }
			set { PropertyChangeEventsHelper.Assign(this, "ModelAutoFillMaximumFunctionCount", nameof(m_modelAutoFillMaximumFunctionCount), value, m_propertyChanging, m_propertyChanged); }
		}
		private int m_modelAutoFillMaximumFunctionCount = 10;

		#endregion
		#region Attribute ModelAutoFillMinimumErrorVariation

		/// <summary>Defines the minimum error variation below which the automatic model filling stops (when ModelAutoFill is set)</summary>
		[Description("Defines the minimum error variation below which the automatic model filling stops (when ModelAutoFill is set)")]
		public double ModelAutoFillMinimumErrorVariation
		{
			get { return m_modelAutoFillMinimumErrorVariation; }
			set { PropertyChangeEventsHelper.Assign(this, "ModelAutoFillMinimumErrorVariation", nameof(m_modelAutoFillMinimumErrorVariation), value, m_propertyChanging, m_propertyChanged); }
		}
		private double m_modelAutoFillMinimumErrorVariation = 0.1;

		#endregion
		#region Attribute SillAutoFitLocked

		/// <summary>Defines whether sill auto fit should always be activated (no manual fit possible)</summary>
		[Description("Defines whether sill auto fit should always be activated (no manual fit possible)")]
		public bool SillAutoFitLocked
		{
			get { return m_sillAutoFitLocked; }
			set { PropertyChangeEventsHelper.Assign(this, "SillAutoFitLocked", nameof(m_sillAutoFitLocked), value, m_propertyChanging, m_propertyChanged); }
		}
		private bool m_sillAutoFitLocked = true;

		#endregion
		#region Attribute IncludeSinusCardinal

		/// <summary>Defines whether to include Sinus Cardinal functions when ModelAutoFill is activated</summary>
		[Description("Defines whether to include Sinus Cardinal functions when ModelAutoFill is activated")]
		public bool IncludeSinusCardinal
		{
			get { return m_includeSinusCardinal; }
			set { PropertyChangeEventsHelper.Assign(this, "IncludeSinusCardinal", nameof(m_includeSinusCardinal), value, m_propertyChanging, m_propertyChanged); }
		}
		private bool m_includeSinusCardinal = false;

		#endregion
		#region Attribute KernelSize

		/// <summary>Defines the default size of the kernel used when applying the kriging filter</summary>
		[Description("Defines the default size of the kernel used when applying the kriging filter")]
		public ICoordinates KernelSize
		{
			get
			{
				// The kernel is created lazily on first access, so the getter never returns null.
				// If the setter is given null, the next read brings back a fresh 5 x 5 default.
				if (m_kernelSize == null) m_kernelSize = new Coordinates(5, 5, AxisEnum.XY);
				return m_kernelSize;
			}
			set { PropertyChangeEventsHelper.Assign(this, "KernelSize", nameof(m_kernelSize), value, m_propertyChanging, m_propertyChanged); }
		}
		private ICoordinates m_kernelSize;

		#endregion
		#region Attribute OverwriteImages

		/// <summary>Defines whether to overwrite input images when applying the kriging filter (else new images are created)</summary>
		[Description("Defines whether to overwrite input images when applying the kriging filter (else new images are created)")]
		public bool OverwriteImages
		{
			get { return m_overwriteImages; }
			set { PropertyChangeEventsHelper.Assign(this, "OverwriteImages", nameof(m_overwriteImages), value, m_propertyChanging, m_propertyChanged); }
		}
		private bool m_overwriteImages = false;

		#endregion

		#region Private attributes

		private WeakMulticastDelegate m_propertyChanging;
		private WeakMulticastDelegate m_propertyChanged;

		#endregion

		#region ISerializable

		/// <summary>
		/// The element names and their order here must stay in step with ReadXml, which reads them
		/// back in sequence.
		/// </summary>
		public void WriteXml(XmlWriter w)
		{
			w.WriteStartElement("Kriging");

			w.WriteElementString("DefaultMaximumOffset", DefaultMaximumOffset.ToString(CultureInfo.InvariantCulture));
			w.WriteElementString("ModelAutoFill", ModelAutoFill.ToString(CultureInfo.InvariantCulture));
			w.WriteElementString("ModelAutoFillMaximumFunctionCount", ModelAutoFillMaximumFunctionCount.ToString(CultureInfo.InvariantCulture));
			w.WriteElementString("ModelAutoFillMinimumErrorVariation", ModelAutoFillMinimumErrorVariation.ToString(CultureInfo.InvariantCulture));
			w.WriteElementString("SillAutoFitLocked", SillAutoFitLocked.ToString(CultureInfo.InvariantCulture));
			w.WriteElementString("IncludeSinusCardinal", IncludeSinusCardinal.ToString(CultureInfo.InvariantCulture));
			Jaltevio.System.Serialization.Xml.Helper.Write(w, KernelSize, "KernelSize", CultureInfo.InvariantCulture);
			w.WriteElementString("OverwriteImages", OverwriteImages.ToString(CultureInfo.InvariantCulture));

			w.WriteFullEndElement();
		}

		public void ReadXml(XmlReader r)
		{
			// Only a reader flagged as holding default settings restores these values; any other
			// reader skips the whole element, so the fields keep their current values. The cast
			// means the reader passed in must be an XmlTextReader that exposes IsDefaultSettings.
			if (((XmlTextReader)r).IsDefaultSettings)
			{
				r.ReadStartElement("Kriging");

				// The kernel size is read through a local copy that the helper fills by ref.
				// Calling the getter here first creates the 5 x 5 XY default if none exists yet.
				var kernelSize = KernelSize;

				// Elements are read strictly in the order WriteXml writes them. A missing or
				// reordered element throws, and so does text that is not in invariant culture.
				DefaultMaximumOffset = int.Parse(r.ReadElementString("DefaultMaximumOffset"), CultureInfo.InvariantCulture);
				ModelAutoFill = bool.Parse(r.ReadElementString("ModelAutoFill"));
				ModelAutoFillMaximumFunctionCount = int.Parse(r.ReadElementString("ModelAutoFillMaximumFunctionCount"), CultureInfo.InvariantCulture);
				ModelAutoFillMinimumErrorVariation = double.Parse(r.ReadElementString("ModelAutoFillMinimumErrorVariation"), CultureInfo.InvariantCulture);

				// Backward compatible
				if (r.Name == "SillAutoFitLocked")
					SillAutoFitLocked = bool.Parse(r.ReadElementString("SillAutoFitLocked"));

				// SillAutoFitLocked is optional on read because older files lack it. Every other
				// element here is still required.
				IncludeSinusCardinal = bool.Parse(r.ReadElementString("IncludeSinusCardinal"));
				Jaltevio.System.Serialization.Xml.Helper.Read(r, ref kernelSize, "KernelSize", CultureInfo.InvariantCulture);
				OverwriteImages = bool.Parse(r.ReadElementString("OverwriteImages"));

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
		/// Nothing in this group needs to be applied at any step.
		/// </summary>
		public void Apply(int step) 
		{
		
		}

		#endregion

		#region Methods

		/// <summary>Convert this object to String to improve lisibility in PropertyGrid</summary>
		/// <returns>An empty string</returns>
		public override string ToString()
		{
			return "";
		}

		#endregion

		/// <summary>
		/// The first base argument and the two localization keys are passed through to
		/// SettingsCollectionItem unchanged.
		/// </summary>
		public Kriging() : base(true, new LIString("Description.Define the behavior of the Kriging task"), new LIString("Category.Behavior")) 
		{
			
		}
	}
}
