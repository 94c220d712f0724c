using System;
using System.Drawing;
using System.Windows.Forms;
using Jaltevio.Commands;
using Jaltevio.Drawing;
using Jaltevio.Geometry;
using Jaltevio.Math;
using Jaltevio.System;
using Jaltevio.System.Collections;
using Jaltevio.Windows;

namespace Jaltevio.Images
{
	/// <summary>
	/// The members of ImageView that the engine's side of the control held: the viewers shown
	/// (Data), the data rectangle shown in the window (ZoomRectangle) and the mapping between window
	/// and data coordinates it gives, the viewing settings, and the painting of the viewers.
	/// </summary>
	public partial class ImageView
	{
		private Jaltevio.System.Collections.ICollection m_data;
		private RectangleD m_dataBounds;
		private bool m_dataBoundsSet;
		private RectangleD m_zoomRectangle;
		private bool m_zoomRectangleSet;
		private double m_pixelAspectRatio = 1.0;
		private AlignmentEnum m_zoomRectangleAlignment;
		private IPalette m_palette;
		private IRangeEstimator m_rangeEstimator;
		private IImageToScreenMap m_imageToScreenMap;
		private bool m_useImageBoundsOnly;
		private bool m_clip;
		private bool m_suspendUpdate;
		private ScrollBarVisibleEnum m_hScrollBarVisible;
		private ScrollBarVisibleEnum m_vScrollBarVisible;
		private readonly IRangeD m_zoomFactorRange = new RangeD(1.0 / 64, 64);
		private readonly InputEventsMap m_inputEventsMap = new InputEventsMap();
		private readonly ExtendedPropertyDictionary m_extendedProperties = new ExtendedPropertyDictionary();
		/// <summary>
		/// A viewer lives only as long as its image key, and the same image gets the same viewer on
		/// every paint.
		/// </summary>
		private readonly global::System.Runtime.CompilerServices.ConditionalWeakTable<IImage, IViewable> m_viewers = new global::System.Runtime.CompilerServices.ConditionalWeakTable<IImage, IViewable>();

		public ImageView()
		{
			// The handle is made now, so the events reach the engine through an empty proxy.
			Jaltevio.Interop.SafeProxyHandle handle = ProxyHandle;
			// Initialize must create the saveables before it sets Data, since the Data setter
			// clears and fills them.
			Initialize();
		}

		private void Initialize()
		{
			m_saveables = new Jaltevio.IO.SaveableCollection();
			// Painting is all done in OnPaint, double buffered, and redone on every resize.
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
			BackColor = global::System.Drawing.Color.Black;
			Data = new Jaltevio.System.Collections.Collection();
		}

		private unsafe void ReleaseProxy()
		{
			// KeepAlive keeps this view reachable until the handle has been cleared.
			ProxyHandle.Handle = null;
			GC.KeepAlive(this);
		}

		#region Data

		/// <summary>
		/// The data shown, painted in order by their viewers (an image's is made once). A collection
		/// with events keeps the saveables of its items listed and repaints the view when it changes.
		/// </summary>
		public virtual Jaltevio.System.Collections.ICollection Data
		{
			get { return m_data; }
			set
			{
				// The old collection is unhooked first, so its changes no longer repaint this
				// view.
				if (m_data is ICollectionEvents oldEvents)
				{
					oldEvents.ItemAdded -= OnDataItemAdded;
					oldEvents.ItemRemoved -= OnDataItemRemoved;
					oldEvents.ItemChanged -= OnDataItemChanged;
					oldEvents.Cleared -= OnDataCleared;
				}
				m_data = value;
				// The saveables are rebuilt from the new data, and an item held twice is listed
				// once.
				m_saveables.Clear();
				if (m_data != null)
				{
					foreach (object item in m_data)
					{
						if (item is Jaltevio.IO.ISaveable saveable && !m_saveables.Contains(saveable))
							m_saveables.Add(saveable);
					}
				}
				if (m_data is ICollectionEvents newEvents)
				{
					newEvents.ItemAdded += OnDataItemAdded;
					newEvents.ItemRemoved += OnDataItemRemoved;
					newEvents.ItemChanged += OnDataItemChanged;
					newEvents.Cleared += OnDataCleared;
				}
				Repaint();
			}
		}

		/// <summary>
		/// Each handler calls the overload taking only the args, then repaints.
		/// </summary>
		private void OnDataItemAdded(object sender, ICollectionEventArgs e) { OnDataItemAdded(e); Repaint(); }
		private void OnDataItemRemoved(object sender, ICollectionEventArgs e) { OnDataItemRemoved(e); Repaint(); }
		private void OnDataItemChanged(object sender, ICollectionEventArgs e) { OnDataItemChanged(e); Repaint(); }
		private void OnDataCleared(object sender, ICollectionEventArgs e) { OnDataCleared(e); Repaint(); }

		public virtual IViewable[] Viewables()
		{
			var viewables = new global::System.Collections.Generic.List<IViewable>();
			if (m_data != null)
			{
				foreach (object item in m_data)
				{
					// A viewable item is used as it is, and an image gets a MultiBandImageViewer.
					// Other items are left out of painting and bounds.
					if (item is IViewable viewable)
						viewables.Add(viewable);
					else if (item is IImage image)
						viewables.Add(m_viewers.GetValue(image, key => new MultiBandImageViewer(image)));
				}
			}
			return viewables.ToArray();
		}

		/// <summary>
		/// The bounds given by SetDataBounds; until then the union of the viewables' bounds.
		/// </summary>
		public virtual RectangleD DataBounds
		{
			get
			{
				// Bounds given by SetDataBounds win over the computed union.
				if (m_dataBoundsSet)
					return m_dataBounds;
				bool any = false;
				double left = 0, top = 0, right = 0, bottom = 0;
				foreach (IViewable viewable in Viewables())
				{
					RectangleD bounds = viewable.DataBounds;
					// Bounds with no width or height are skipped. If all are skipped the result is
					// (0, 0, 0, 0).
					if (bounds.Width <= 0 || bounds.Height <= 0)
						continue;
					// The first kept bounds are taken as they are, then widened. (0,0,100,50) with
					// (50,20,100,100) gives (0,0,150,120).
					left = any ? global::System.Math.Min(left, bounds.Left) : bounds.Left;
					top = any ? global::System.Math.Min(top, bounds.Top) : bounds.Top;
					right = any ? global::System.Math.Max(right, bounds.Right) : bounds.Right;
					bottom = any ? global::System.Math.Max(bottom, bounds.Bottom) : bounds.Bottom;
					any = true;
				}
				return new RectangleD(left, top, right - left, bottom - top);
			}
		}

		public virtual void SetDataBounds(RectangleD value)
		{
			m_dataBounds = value;
			m_dataBoundsSet = true;
			Repaint();
		}

		#endregion // Data

		#region Zoom and coordinates

		/// <summary>
		/// The data rectangle shown in the window; until set, the data bounds.
		/// </summary>
		public virtual RectangleD ZoomRectangle
		{
			// Until set, this follows DataBounds as the data changes.
			get { return m_zoomRectangleSet ? m_zoomRectangle : DataBounds; }
			set { SetZoomRectangle(value, false); }
		}

		public virtual void SetZoomRectangle(RectangleD value, bool clientRectOnly)
		{
			m_zoomRectangle = value;
			m_zoomRectangleSet = true;
			Repaint();
		}

		/// <summary>
		/// Window pixels a data unit, along each axis; 1 while the window or the data has no size.
		/// </summary>
		public virtual SizeD ZoomFactor
		{
			get
			{
				RectangleD zoom = ZoomRectangle;
				Size client = ClientSize;
				// An 800 pixel wide client showing 200 data units gives 4. A zero size on either
				// side gives 1, so the factor is never zero.
				double x = zoom.Width > 0 && client.Width > 0 ? client.Width / zoom.Width : 1.0;
				double y = zoom.Height > 0 && client.Height > 0 ? client.Height / zoom.Height : 1.0;
				return new SizeD(x, y);
			}
		}

		public virtual IRangeD ZoomFactorRange
		{
			get { return m_zoomFactorRange; }
		}

		public virtual void WindowToData(SizeD windowSize, ref SizeD dataSize)
		{
			SizeD factor = ZoomFactor;
			// ZoomFactor is never zero, so these divisions are defined.
			dataSize = new SizeD(windowSize.Width / factor.Width, windowSize.Height / factor.Height);
		}

		public virtual void WindowToData(RectangleD windowRectangle, ref RectangleD dataRectangle)
		{
			PointD topLeft = new PointD();
			SizeD size = new SizeD();
			// The corner maps as a point, with the zoom offset, and the size as a size, without
			// it.
			WindowToData(new PointD(windowRectangle.Left, windowRectangle.Top), ref topLeft);
			WindowToData(new SizeD(windowRectangle.Width, windowRectangle.Height), ref size);
			dataRectangle = new RectangleD(topLeft.X, topLeft.Y, size.Width, size.Height);
		}

		public virtual void WindowToData(PointD windowPoint, ref PointD dataPoint)
		{
			RectangleD zoom = ZoomRectangle;
			SizeD factor = ZoomFactor;
			// With the zoom left at 10 and a factor of 4, window x 20 gives data x 15.
			dataPoint = new PointD(zoom.Left + windowPoint.X / factor.Width, zoom.Top + windowPoint.Y / factor.Height);
		}

		public virtual void DataToWindow(SizeD dataSize, ref SizeD windowSize)
		{
			SizeD factor = ZoomFactor;
			windowSize = new SizeD(dataSize.Width * factor.Width, dataSize.Height * factor.Height);
		}

		public virtual void DataToWindow(RectangleD dataRectangle, ref RectangleD windowRectangle)
		{
			PointD topLeft = new PointD();
			SizeD size = new SizeD();
			DataToWindow(new PointD(dataRectangle.Left, dataRectangle.Top), ref topLeft);
			DataToWindow(new SizeD(dataRectangle.Width, dataRectangle.Height), ref size);
			windowRectangle = new RectangleD(topLeft.X, topLeft.Y, size.Width, size.Height);
		}

		public virtual void DataToWindow(PointD dataPoint, ref PointD windowPoint)
		{
			RectangleD zoom = ZoomRectangle;
			SizeD factor = ZoomFactor;
			// This inverts WindowToData: data x 15 with the zoom left at 10 and a factor of 4
			// gives window x 20.
			windowPoint = new PointD((dataPoint.X - zoom.Left) * factor.Width, (dataPoint.Y - zoom.Top) * factor.Height);
		}

		/// <summary>
		/// The value of the first image shown under the window point; dataCoordinates receives the
		/// data point. Null where no image has a value.
		/// </summary>
		public virtual object Value(PointD windowPoint, ref ICoordinatesD dataCoordinates)
		{
			PointD dataPoint = new PointD();
			WindowToData(windowPoint, ref dataPoint);
			// dataCoordinates is set even when null is returned.
			dataCoordinates = new CoordinatesD(dataPoint.X, dataPoint.Y);
			foreach (IViewable viewable in Viewables())
			{
				// Only viewers whose Data is an image are asked. The first in Data order with a
				// pixel there wins.
				IImage image = (viewable as IViewer)?.Data as IImage;
				if (image == null || image.Size == null)
					continue;
				// Floor rather than a cast, so -0.5 becomes -1 and is rejected instead of becoming
				// pixel 0.
				int x = (int)global::System.Math.Floor(dataPoint.X);
				int y = (int)global::System.Math.Floor(dataPoint.Y);
				if (x < 0 || y < 0 || x >= Convert.ToInt32(image.Size.X) || y >= Convert.ToInt32(image.Size.Y))
					continue;
				return image[new Coordinates(x, y)];
			}
			return null;
		}

		#endregion // Zoom and coordinates

		#region Settings

		public virtual double PixelAspectRatio
		{
			get { return m_pixelAspectRatio; }
			set { m_pixelAspectRatio = value; Repaint(); }
		}

		public virtual AlignmentEnum ZoomRectangleAlignment
		{
			get { return m_zoomRectangleAlignment; }
			set { m_zoomRectangleAlignment = value; Repaint(); }
		}

		public virtual IPalette Palette
		{
			get { return m_palette; }
			set { m_palette = value; Repaint(); }
		}

		public virtual IRangeEstimator RangeEstimator
		{
			get { return m_rangeEstimator; }
			set { m_rangeEstimator = value; Repaint(); }
		}

		public virtual IImageToScreenMap ImageToScreenMap
		{
			get { return m_imageToScreenMap; }
			set { m_imageToScreenMap = value; Repaint(); }
		}

		public virtual bool UseImageBoundsOnly
		{
			get { return m_useImageBoundsOnly; }
			set { m_useImageBoundsOnly = value; Repaint(); }
		}

		public virtual bool Clip
		{
			get { return m_clip; }
			set { m_clip = value; Repaint(); }
		}

		public virtual ScrollBarVisibleEnum HScrollBarVisible
		{
			get { return m_hScrollBarVisible; }
			// Scroll bar visibility is stored without a repaint.
			set { m_hScrollBarVisible = value; }
		}

		public virtual ScrollBarVisibleEnum VScrollBarVisible
		{
			get { return m_vScrollBarVisible; }
			set { m_vScrollBarVisible = value; }
		}

		/// <summary>
		/// While set, changes do not repaint the view; clearing it repaints once.
		/// </summary>
		public virtual bool SuspendUpdate
		{
			get { return m_suspendUpdate; }
			set
			{
				m_suspendUpdate = value;
				Repaint();
			}
		}

		public virtual IInputEventsMap InputEventsMap
		{
			get { return m_inputEventsMap; }
		}

		public virtual IExtendedPropertyDictionary ExtendedProperties
		{
			get { return m_extendedProperties; }
		}

		public virtual bool ExtendedPropertyExists(LIString name)
		{
			return m_extendedProperties.ContainsKey(name);
		}

		#endregion // Settings

		#region Painting

		private void Repaint()
		{
			// Invalidate only queues a paint, so many changes in a row paint once.
			if (!m_suspendUpdate)
				Invalidate();
		}

		/// <inheritdoc/>
		protected override void OnPaint(PaintEventArgs e)
		{
			// The background is painted here, with the viewers, since OnPaintBackground does not.
			using (var brush = new SolidBrush(BackColor))
				e.Graphics.FillRectangle(brush, e.ClipRectangle);
			// Viewables paint in Data order, later ones over earlier ones.
			foreach (IViewable viewable in Viewables())
			{
				IException exception = null;
				// Each viewer's reported exception is dropped, so one failing viewer does not stop
				// the rest.
				viewable.Paint(this, e.ClipRectangle, ref exception);
			}
			// The Paint event runs after the viewers, so its handlers draw above them.
			base.OnPaint(e);
		}

		#endregion // Painting
	}
}
