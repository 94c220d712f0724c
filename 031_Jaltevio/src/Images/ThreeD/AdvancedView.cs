/*
 * Shows an image view's axes and camera in a property grid and keeps the grid current. The
 * constructor gives the grid one wrapper object and subscribes to change events from both the axes
 * and the camera. A change only marks the view dirty, and a timer tick refreshes the grid when it
 * is marked, so a burst of changes costs at most one refresh per tick. Dispose stops the timer and
 * removes both subscriptions.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Jaltevio.Images.ThreeD
{
	public class AdvancedView : UserControl
	{
		private IImageView m_imageView;
		private PropertyGrid m_propertyGrid;
		private Jaltevio.System.Timer m_timer = new Jaltevio.System.Timer();
		/// <summary>
		/// Set by any axes or camera change and cleared once the grid has been refreshed on a tick.
		/// </summary>
		private bool m_dirty = false;
		private IContainer components = null;

		/// <summary>
		/// The grid's selected object. Its properties read through the image view on every get, so
		/// a refresh shows the view's current axes and camera.
		/// </summary>
		[TypeConverter(typeof(ExpandableObjectConverter))]
		private class Advanced
		{
			private IImageView m_imageView;

			[Description("Advanced Axes Properties")]
			[Category("Advanced")]
			public Drawing.ThreeD.IAxes Axes
			{
				get { return m_imageView.Axes; }
			}
			[Description("Advanced Camera Properties")]
			[Category("Advanced")]
			public ICamera Camera
			{
				get { return m_imageView.Camera; }
			}

			public Advanced(IImageView imageView)
			{
				m_imageView = imageView;
			}
		}

		public AdvancedView()
		{
			InitializeComponent();
		}
		public AdvancedView(IImageView imageView)
			: this()
		{
			m_imageView = imageView;

			m_propertyGrid.SelectedObject = new Advanced(m_imageView);
			(m_imageView.Camera as System.IPropertyChangeEvents).PropertyChanged +=
				new Jaltevio.System.PropertyChangedEventHandler(OnPropertyChanged);
			(m_imageView.Axes as System.IPropertyChangeEvents).PropertyChanged +=
				new Jaltevio.System.PropertyChangedEventHandler(OnPropertyChanged);
			// However many changes arrive within this interval, the grid is refreshed at most
			// once.
			m_timer.Interval = 1000;
			m_timer.Enabled = true;
			m_timer.Tick += new EventHandler(OnTimerTick);
		}

		void OnTimerTick(object sender, EventArgs e)
		{
			if (m_dirty)
			{
				m_propertyGrid.Refresh();
				m_dirty = false;
			}
		}
		void OnPropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
		{
			m_dirty = true;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			if (disposing)
			{
				m_timer.Enabled = false;
				m_timer.Tick -= new EventHandler(OnTimerTick);
				// The image view is null when the parameterless constructor was used, and in that
				// case no subscriptions were made.
				if (m_imageView != null)
				{
					(m_imageView.Camera as System.IPropertyChangeEvents).PropertyChanged -=
						new Jaltevio.System.PropertyChangedEventHandler(OnPropertyChanged);
					(m_imageView.Axes as System.IPropertyChangeEvents).PropertyChanged -=
						new Jaltevio.System.PropertyChangedEventHandler(OnPropertyChanged);
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.m_propertyGrid = new global::System.Windows.Forms.PropertyGrid();
			this.SuspendLayout();
			//
			// m_propertyGrid
			//
			this.m_propertyGrid.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.m_propertyGrid.Location = new global::System.Drawing.Point(0, 0);
			this.m_propertyGrid.Name = "m_propertyGrid";
			this.m_propertyGrid.Size = new global::System.Drawing.Size(282, 335);
			this.m_propertyGrid.TabIndex = 0;
			//
			// AdvancedView
			//
			this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_propertyGrid);
			this.Name = "AxesView";
			this.Size = new global::System.Drawing.Size(282, 335);
			this.ResumeLayout(false);

		}
	}
}
