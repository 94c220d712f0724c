/*
 * Shows a property grid for a 3D viewer's advanced settings: sub-sampling factors, scale factors
 * and the fit-to-resolution flag. The grid edits an Advanced wrapper whose nested wrappers forward
 * reads and writes to the viewer's coordinate objects. Change events from the viewer and its three
 * parts only set a dirty flag, and a one-second timer refreshes the grid when that flag is set, so
 * a burst of changes causes at most one refresh per tick. Dispose stops the timer and unsubscribes
 * from the viewer and from the parts captured at construction.
 */
using Jaltevio.Geometry;
using Jaltevio.System;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Jaltevio.Images.ThreeD
{
	public class AdvancedViewerPropertiesView : UserControl
	{
		private PropertyGrid m_propertyGrid;

		/// <summary>
		/// Held weakly so the view does not keep the viewer alive; Viewer returns null once the
		/// viewer has been collected.
		/// </summary>
		private WeakReference m_viewer = new WeakReference(null);

		private Jaltevio.System.Timer m_timer = new Jaltevio.System.Timer();

		/// <summary>
		/// The sub-sampling, scale and clip box objects subscribed to; the viewer may replace them
		/// later, so Dispose unsubscribes from these.
		/// </summary>
		private IPropertyChangeEvents[] m_parts;

		/// <summary>
		/// Set by any change event and cleared by the next timer tick after it refreshes the grid.
		/// </summary>
		private bool m_dirty = false;

		private IContainer components = null;

		public AdvancedViewerPropertiesView()
		{
			InitializeComponent();
		}

		public AdvancedViewerPropertiesView(IViewer viewer) : this()
		{
			m_viewer.Target = viewer;
			// Wrapping the viewer limits the grid to the properties Advanced exposes.
			m_propertyGrid.SelectedObject = new Advanced(viewer);
			(viewer as IPropertyChangeEvents).PropertyChanged += OnPropertyChanged;
			(viewer.SubSamplingFactors as IPropertyChangeEvents).PropertyChanged += OnPropertyChanged;
			(viewer.ScaleFactors as IPropertyChangeEvents).PropertyChanged += OnPropertyChanged;
			(viewer.ClipBox as IPropertyChangeEvents).PropertyChanged += OnPropertyChanged;
			m_parts = new IPropertyChangeEvents[] { viewer.SubSamplingFactors as IPropertyChangeEvents, viewer.ScaleFactors as IPropertyChangeEvents, viewer.ClipBox as IPropertyChangeEvents };

			// With a 1000 ms interval, ten changes within one second lead to a single refresh at
			// the next tick.
			m_timer.Interval = 1000;
			m_timer.Enabled = true;
			m_timer.Tick += OnTimerTick;
		}

		private void OnTimerTick(object sender, EventArgs e)
		{
			if (m_dirty)
			{
				m_propertyGrid.Refresh();
				m_dirty = false;
			}
		}

		private void OnPropertyChanged(object sender, IPropertyChangedEventArgs e)
		{
			m_dirty = true;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				m_timer.Enabled = false;
				m_timer.Tick -= OnTimerTick;
				IViewer viewer = Viewer;
				// The weak reference may already be empty, in which case there is no viewer to
				// unsubscribe from.
				if (viewer != null)
				{
					(viewer as IPropertyChangeEvents).PropertyChanged -= OnPropertyChanged;
				}
				if (m_parts != null)
				{
					// These are the objects subscribed in the constructor, even if the viewer has
					// since replaced them.
					foreach (IPropertyChangeEvents part in m_parts)
						part.PropertyChanged -= OnPropertyChanged;
				}
			}
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			m_propertyGrid = new PropertyGrid();
			SuspendLayout();
			m_propertyGrid.Dock = DockStyle.Fill;
			m_propertyGrid.Location = new global::System.Drawing.Point(0, 0);
			m_propertyGrid.Name = "m_propertyGrid";
			m_propertyGrid.Size = new global::System.Drawing.Size(282, 335);
			m_propertyGrid.TabIndex = 1;
			AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(m_propertyGrid);
			Name = "AdvancedViewerPropertiesView";
			Size = new global::System.Drawing.Size(282, 335);
			ResumeLayout(false);
		}

		/// <summary>
		/// Expandable grid row that reads and writes integer X, Y and Z straight through to the
		/// wrapped coordinates; its row text is the three values separated by commas.
		/// </summary>
		[TypeConverter(typeof(ExpandableObjectConverter))]
		private class Coordinates
		{
			private ICoordinates m_value;

			[Description("X coordinate")]
			[Category("Default")]
			public long X
			{
				get { return m_value.X.Value; }
				set { m_value.X = value; }
			}

			[Description("Y coordinate")]
			[Category("Default")]
			public long Y
			{
				get { return m_value.Y.Value; }
				set { m_value.Y = value; }
			}

			[Description("Z coordinate")]
			[Category("Default")]
			public long Z
			{
				get { return m_value.Z.Value; }
				set { m_value.Z = value; }
			}

			public override string ToString()
			{
				return string.Format("{0}, {1}, {2}", X, Y, Z);
			}

			public Coordinates(ICoordinates value)
			{
				m_value = value;
			}
		}

		/// <summary>
		/// Same as Coordinates but for double-valued coordinates, used here for the scale factors.
		/// </summary>
		[TypeConverter(typeof(ExpandableObjectConverter))]
		private class CoordinatesD
		{
			private ICoordinatesD m_value;

			[Description("X coordinate")]
			[Category("Default")]
			public double X
			{
				get { return m_value.X.Value; }
				set { m_value.X = value; }
			}

			[Description("Y coordinate")]
			[Category("Default")]
			public double Y
			{
				get { return m_value.Y.Value; }
				set { m_value.Y = value; }
			}

			[Description("Z coordinate")]
			[Category("Default")]
			public double Z
			{
				get { return m_value.Z.Value; }
				set { m_value.Z = value; }
			}

			public override string ToString()
			{
				return string.Format("{0}, {1}, {2}", X, Y, Z);
			}

			public CoordinatesD(ICoordinatesD value)
			{
				m_value = value;
			}
		}

		[TypeConverter(typeof(ExpandableObjectConverter))]
		private class Advanced
		{
			private Coordinates m_subSamplingFactors;
			private CoordinatesD m_scaleFactors;

			[Description("Sub-sampling factors")]
			[Category("Advanced")]
			public Coordinates SubSamplingFactors
			{
				get { return m_subSamplingFactors; }
			}

			[Description("Scale factors")]
			[Category("Advanced")]
			public CoordinatesD ScaleFactors
			{
				get { return m_scaleFactors; }
			}

			[Description("Flag defining whether scale factors should be automatically adjusted to the resolution")]
			[Category("Advanced")]
			public bool FitScaleFactorsToResolution
			{
				get { return Viewer.FitScaleFactorsToResolution; }
				set { Viewer.FitScaleFactorsToResolution = value;  }
			}

			private WeakReference m_viewer = new WeakReference(null);

			public Advanced(IViewer viewer)
			{
				m_viewer.Target = viewer;
				(viewer as IPropertyChangeEvents).PropertyChanged +=  OnViewerPropertyChanged;
				m_subSamplingFactors = new Coordinates(viewer.SubSamplingFactors);
				m_scaleFactors = new CoordinatesD(viewer.ScaleFactors);
			}

			/// <summary>
			/// When the viewer swaps in a new scale or sub-sampling object, the matching wrapper is
			/// rebuilt so later grid edits reach the current object rather than the replaced one.
			/// </summary>
			private void OnViewerPropertyChanged(object sender, IPropertyChangedEventArgs e)
			{
				if	(e.PropertyName == "ScaleFactors")
					{ m_scaleFactors = new CoordinatesD((sender as IViewer).ScaleFactors); }

				if (e.PropertyName == "SubSamplingFactors")
					{ m_subSamplingFactors = new Coordinates((sender as IViewer).SubSamplingFactors); }
			}

			private IViewer Viewer { get { return m_viewer.Target as IViewer; } }
		}

		private IViewer Viewer { get { return m_viewer.Target as IViewer; } }
	}
}
