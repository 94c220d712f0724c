/*
 * Holds the object extraction defaults edited in a property grid and saved as one XML element.
 * Every setter hands its value to PropertyChangeEventsHelper.Assign together with the two lazily
 * created delegate lists. ColorSpace is validated and the two size settings clamped before that
 * call. PartitionMaximumRegionCount passes the name of a private method that clamps the count and
 * copies it into the ObjectExtraction activity's partition tool view. ReadXml restores values
 * through the same setters, and Apply at step 2 copies the stored region count into that view
 * again.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Xml;
using Jaltevio.Images;
using Jaltevio.Images.Color;
using Jaltevio.Images.Color.Segmentation;
using Jaltevio.System;
using Jaltevio.System.Serialization.Xml;
using Exception = System.Exception;

#endregion

namespace Aphelion4.Settings
{
	/// <summary>
	/// ExpandableObjectConverter lets a property grid show these settings as child rows under one
	/// entry; with the empty ToString, that entry's own value cell stays blank.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class ObjectExtraction : SettingsCollectionItem, IPropertyChangeEvents, ISettingsCollectionItem, ISerializable
	{
		#region Event PropertyChanging

		/// <summary>Defines an event that is raised when a property value is about to change</summary>
		public event Jaltevio.System.PropertyChangingEventHandler PropertyChanging
		{
			add
			{
				// The list is created on the first subscription only, so until someone subscribes
				// the field is null, and that null is what every setter passes to Assign.
				if (m_propertyChanging == null) m_propertyChanging = new WeakMulticastDelegate();
				m_propertyChanging.Add(value);
			}
			remove
			{
				// Removing a handler before any was added is ignored instead of dereferencing
				// null.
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
				// Same lazy creation as for PropertyChanging; the two lists are independent, so
				// subscribing to one leaves the other null.
				if (m_propertyChanged == null) m_propertyChanged = new WeakMulticastDelegate();
				m_propertyChanged.Add(value);
			}
			remove
			{
				if (m_propertyChanged != null) m_propertyChanged.Remove(value);
			}
		}

		#endregion

		#region Attribute ColorSpace

		/// <summary>Default color space to use when extracting objects</summary>
		[Description("Default color space to use when extracting objects")]
		public string ColorSpace
		{
			get { return m_colorSpace; }
			set 
			{
				// Null and empty names skip the lookup and are accepted; any other name must be a
				// key of Jaltevio.Images.Color.Globals.ColorSpaces. An unknown name throws before
				// Assign runs, so the field keeps its old value. The initializer's "BGR" bypasses
				// this setter and is not checked here.
				if (!string.IsNullOrEmpty(value) && !Jaltevio.Images.Color.Globals.ColorSpaces.ContainsKey(value))
				{
					throw new Exception(string.Format(Jaltevio.Library.LocalizedString("Invalid color space name '{0}'"), value));
				}

				PropertyChangeEventsHelper.Assign(this, "ColorSpace", nameof(m_colorSpace), value, m_propertyChanging, m_propertyChanged);
			}
		}
		private string m_colorSpace = "BGR";

		#endregion
		#region Attribute Opacity

		/// <summary>Default opacity value to use when performing user assisted object extraction</summary>
		[Description("Default opacity value to use when performing user assisted object extraction")]
		public double Opacity
		{
			get { return m_opacity; }
			set { PropertyChangeEventsHelper.Assign(this, "Opacity", nameof(m_opacity), value, m_propertyChanging, m_propertyChanged); }
		}
		private double m_opacity = 0.5;

		#endregion
		#region Attribute TransparentColor

		/// <summary>Default color used to display the extracted objects when performing user assisted object extraction</summary>
		[Description("Default color used to display the extracted objects when performing user assisted object extraction")]
		public Color TransparentColor
		{
			get { return m_transparentColor; }
			set { PropertyChangeEventsHelper.Assign(this, "TransparentColor", nameof(m_transparentColor), value, m_propertyChanging, m_propertyChanged); }
		}
		private Color m_transparentColor = Color.Red;

		#endregion
		#region Attribute Connectivity

		/// <summary>Connectivity used when extracting objects</summary>
		[Description("Connectivity used when extracting objects")]
		[TypeConverter(typeof(LocalizedEnumConverter))]
		public ConnectivityEnum Connectivity
		{
			get { return m_connectivity; }
			set { PropertyChangeEventsHelper.Assign(this, "Connectivity", nameof(m_connectivity), value, m_propertyChanging, m_propertyChanged); }
		}
		private ConnectivityEnum m_connectivity = ConnectivityEnum.pngSquare8;

		#endregion
		#region Attribute FillHoles

		/// <summary>Flag indicating whether holes should be automatically filled when performing user assisted object extraction</summary>
		[Description("Flag indicating whether holes should be automatically filled when performing user assisted object extraction")]
		public bool FillHoles
		{
			get { return m_fillHoles; }
			set { PropertyChangeEventsHelper.Assign(this, "FillHoles", nameof(m_fillHoles), value, m_propertyChanging, m_propertyChanged); }
		}
		private bool m_fillHoles = false;

		#endregion
		#region Attribute ConnectedToSeedsOnly

		/// <summary>Flag indicating whether to keep only the objects connected to the seeds when performing user assisted object extraction</summary>
		[Description("Flag indicating whether to keep only the objects connected to the seeds when performing user assisted object extraction")]
		public bool ConnectedToSeedsOnly
		{
			get { return m_connectedToSeedsOnly; }
			set { PropertyChangeEventsHelper.Assign(this, "ConnectedToSeedsOnly", nameof(m_connectedToSeedsOnly), value, m_propertyChanging, m_propertyChanged); }
		}
		private bool m_connectedToSeedsOnly = false;

		#endregion
		#region Attribute ColorEstimationMethod

		/// <summary>Method used to estimate the color at the seed location when performing user assisted object extraction</summary>
		[Description("Method used to estimate the color at the seed location when performing user assisted object extraction")]
		[TypeConverter(typeof(LocalizedEnumConverter))]
		public ColorEstimationMethodEnum ColorEstimationMethod
		{
			get { return m_colorEstimationMethod; }
			set { PropertyChangeEventsHelper.Assign(this, "ColorEstimationMethod", nameof(m_colorEstimationMethod), value, m_propertyChanging, m_propertyChanged); }
		}
		/// <summary>
		/// No initializer, so the default is whichever ColorEstimationMethodEnum member has the
		/// value 0, or plain 0 if none does.
		/// </summary>
		private ColorEstimationMethodEnum m_colorEstimationMethod;

		#endregion
		#region Attribute ColorEstimationWindowSize

		/// <summary>Size of the window used to estimate the color at the seed location when performing user assisted object extraction</summary>
		[Description("Size of the window used to estimate the color at the seed location when performing user assisted object extraction")]
		public int ColorEstimationWindowSize
		{
			get { return m_colorEstimationWindowSize; }
			set
			{
				// Values below 1 are raised to 1 before Assign sees them: 0 or -3 is stored as 1,
				// while 7 stays 7. Values loaded by ReadXml pass through this too.
				value = Math.Max(value, 1);

				PropertyChangeEventsHelper.Assign(this, "ColorEstimationWindowSize", nameof(m_colorEstimationWindowSize), value, m_propertyChanging, m_propertyChanged);
			}
		}
		private int m_colorEstimationWindowSize = 1;

		#endregion
		#region Attribute RegionGrowingSeedSize

		/// <summary>Size of the seeds when performing Region Growing user assisted object extraction</summary>
		[Description("Size of the seeds when performing Region Growing user assisted object extraction")]
		public int RegionGrowingSeedSize
		{
			get { return m_regionGrowingSeedSize; }
			set
			{
				// Same lower bound of 1 as ColorEstimationWindowSize; the default is 3.
				value = Math.Max(value, 1);

				PropertyChangeEventsHelper.Assign(this, "RegionGrowingSeedSize", nameof(m_regionGrowingSeedSize), value, m_propertyChanging, m_propertyChanged);
			}
		}
		private int m_regionGrowingSeedSize = 3;

		#endregion
		#region Attribute RegionGrowingSeedsVisible

		/// <summary>Flag indicating whether seeds should be displayed when performing Region Growing user assisted object extraction</summary>
		[Description("Flag indicating whether seeds should be displayed when performing Region Growing user assisted object extraction")]
		public bool RegionGrowingSeedsVisible
		{
			get { return m_regionGrowingSeedsVisible; }
			set { PropertyChangeEventsHelper.Assign(this, "RegionGrowingSeedsVisible", nameof(m_regionGrowingSeedsVisible), value, m_propertyChanging, m_propertyChanged); }
		}
		private bool m_regionGrowingSeedsVisible = true;

		#endregion
		#region Attribute RegionGrowingAdaptiveColors

		/// <summary>Flag indicating whether to use the adaptive colors method when performing Region Growing user assisted object extraction</summary>
		[Description("Flag indicating whether to use the adaptive colors method when performing Region Growing user assisted object extraction")]
		public bool RegionGrowingAdaptiveColors
		{
			get { return m_regionGrowingAdaptiveColors; }
			set { PropertyChangeEventsHelper.Assign(this, "RegionGrowingAdaptiveColors", nameof(m_regionGrowingAdaptiveColors), value, m_propertyChanging, m_propertyChanged); }
		}
		private bool m_regionGrowingAdaptiveColors = false;

		#endregion
		#region Attribute PartitionMaximumRegionCount

		/// <summary>
		/// Unlike the other properties it has no Description attribute. Its setter gives Assign the
		/// name of SetPartitionMaximumRegionCount instead of a field name, and the clamp and view
		/// update live in that method.
		/// </summary>
		public int PartitionMaximumRegionCount
		{
			get { return m_partitionMaximumRegionCount; }
			set { PropertyChangeEventsHelper.Assign(this, "PartitionMaximumRegionCount", "SetPartitionMaximumRegionCount", value, m_propertyChanging, m_propertyChanged); }
		}
		private int m_partitionMaximumRegionCount = 1000;

		#endregion

		#region Private attributes

		private WeakMulticastDelegate m_propertyChanging;
		private WeakMulticastDelegate m_propertyChanged;

		/// <summary>
		/// Clamps the count to at least 1 (0 becomes 1, 2500 stays 2500) and stores it. It then
		/// looks up the ObjectExtraction activity and copies the stored count into its
		/// morphological partition tool view's MaximumRegionCount, so the open view gets the value
		/// at once.
		/// </summary>
		private void SetPartitionMaximumRegionCount(int value)
		{
			m_partitionMaximumRegionCount = Math.Max(1, value);

			// Update all PartitionToolView instances
			var objectExtraction = Application.Activities.Find<Aphelion4.Activities.ObjectExtraction>();
			// When no ObjectExtraction activity is found, only the field changes; Apply with step
			// 2 performs the same copy into the view.
			if (objectExtraction != null)
			{
				objectExtraction.FilteringSegmentationOptionsView.ColorSegmentationView.MorphologicalPartitionToolView.MaximumRegionCount = m_partitionMaximumRegionCount;
			}
		}

		#endregion

		#region ISerializable

		/// <summary>
		/// ReadXml consumes these elements one by one in this exact order, so adding, removing or
		/// reordering one here needs the same change there. Enums are written as member names,
		/// numbers and flags with the invariant culture.
		/// </summary>
		public void WriteXml(XmlWriter w)
		{
			w.WriteStartElement("ObjectExtraction");

			w.WriteElementString("ColorSpace", ColorSpace);
			w.WriteElementString("Opacity", m_opacity.ToString(CultureInfo.InvariantCulture));
			Aphelion4.Helper.WriteXml(w, this.TransparentColor, "TransparentColor");
			// The enum's ToString writes the member name, such as pngSquare8, which Enum.Parse in
			// ReadXml turns back into the value.
			w.WriteElementString("Connectivity", m_connectivity.ToString());
			w.WriteElementString("FillHoles", m_fillHoles.ToString(CultureInfo.InvariantCulture));
			w.WriteElementString("ConnectedToSeedsOnly", m_connectedToSeedsOnly.ToString(CultureInfo.InvariantCulture));
			w.WriteElementString("ColorEstimationMethod", m_colorEstimationMethod.ToString());
			w.WriteElementString("ColorEstimationWindowSize", m_colorEstimationWindowSize.ToString(CultureInfo.InvariantCulture));
			w.WriteElementString("RegionGrowingSeedSize", m_regionGrowingSeedSize.ToString(CultureInfo.InvariantCulture));
			w.WriteElementString("RegionGrowingSeedsVisible", m_regionGrowingSeedsVisible.ToString(CultureInfo.InvariantCulture));
			w.WriteElementString("RegionGrowingAdaptiveColors", m_regionGrowingAdaptiveColors.ToString(CultureInfo.InvariantCulture));
			w.WriteElementString("PartitionMaximumRegionCount", m_partitionMaximumRegionCount.ToString(CultureInfo.InvariantCulture));

			w.WriteFullEndElement();
		}

		/// <summary>
		/// ReadElementString with a name throws when the current element has another name, so the
		/// input must follow WriteXml's order. Values go through the public setters, so the color
		/// space check and the clamps apply to loaded data as well.
		/// </summary>
		public void ReadXml(XmlReader r)
		{
			r.ReadStartElement("ObjectExtraction");

			// An empty stored element yields an empty string, which the setter accepts. An unknown
			// color space name throws here and aborts the read, leaving every later property at
			// its previous value.
			ColorSpace = r.ReadElementString("ColorSpace");
			Opacity = double.Parse(r.ReadElementString("Opacity"), CultureInfo.InvariantCulture);
			// TransparentColor is read straight into the field, bypassing the setter and its
			// Assign call.
			Aphelion4.Helper.ReadXml(r, out m_transparentColor, "TransparentColor");

			// Backward compatible
			if (r.Name == "ConnectivityGraph") Connectivity = (ConnectivityEnum)Enum.Parse(typeof(ConnectivityEnum), r.ReadElementString("ConnectivityGraph"));

			// The element may be named ConnectivityGraph, handled just above, or Connectivity.
			// With neither, the current value stays; with both, this one wins.
			if (r.Name == "Connectivity") Connectivity = (ConnectivityEnum)Enum.Parse(typeof(ConnectivityEnum), r.ReadElementString("Connectivity"));
			FillHoles = bool.Parse(r.ReadElementString("FillHoles"));
			ConnectedToSeedsOnly = bool.Parse(r.ReadElementString("ConnectedToSeedsOnly"));
			// Enum.Parse throws when the stored text is neither a member name nor a number of
			// ColorEstimationMethodEnum.
			ColorEstimationMethod = (ColorEstimationMethodEnum)Enum.Parse(typeof(ColorEstimationMethodEnum), r.ReadElementString("ColorEstimationMethod"));
			ColorEstimationWindowSize = int.Parse(r.ReadElementString("ColorEstimationWindowSize"), CultureInfo.InvariantCulture);
			RegionGrowingSeedSize = int.Parse(r.ReadElementString("RegionGrowingSeedSize"), CultureInfo.InvariantCulture);
			RegionGrowingSeedsVisible = bool.Parse(r.ReadElementString("RegionGrowingSeedsVisible"));
			RegionGrowingAdaptiveColors = bool.Parse(r.ReadElementString("RegionGrowingAdaptiveColors"));
			PartitionMaximumRegionCount = int.Parse(r.ReadElementString("PartitionMaximumRegionCount"), CultureInfo.InvariantCulture);

			// ReadEndElement needs the closing ObjectExtraction tag next, so any extra child
			// element left unread makes it throw.
			r.ReadEndElement();
		}
		#endregion

		#region ISettingsCollectionItem

		/// <summary>
		/// Only step 2 does anything. It repeats the copy from SetPartitionMaximumRegionCount using
		/// the stored field, so the view gets the count even if the activity was missing when the
		/// value was set.
		/// </summary>
		public void Apply(int step)
		{
			if (step == 2)
			{
				// PartitionMaximumRegionCount
				var objectExtraction = Application.Activities.Find<Aphelion4.Activities.ObjectExtraction>();
				if (objectExtraction != null) objectExtraction.FilteringSegmentationOptionsView.ColorSegmentationView.MorphologicalPartitionToolView.MaximumRegionCount = m_partitionMaximumRegionCount;
			}
		}

		#endregion

		#region Methods

		/// <summary>Convert this object to String. Used to improve lisibility in PropertyGrid.</summary>
		public override string ToString()
		{
			return "";
		}

		/// <summary>Constructor</summary>
		public ObjectExtraction() : base(true, new LIString("Description.Define the behavior of the Object Extraction task"), new LIString("Category.Behavior")) 
		{
		}
		#endregion

		#region Sub-types

		/// <summary>
		/// Settings are stored by member name through ToString and Enum.Parse, so renaming a member
		/// breaks existing saved data while changing its number does not.
		/// </summary>
		public enum ConnectivityEnum : int
		{
			pngSquare4 = 513,
			pngSquare8 = 514,
		}

		#endregion
	}
}
