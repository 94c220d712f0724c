/*
 * Hosts an ImageView with a horizontal and a vertical Ruler, placing them according to the two
 * position settings and a stored ruler thickness. UpdateLayout sizes the image view and rulers.
 * UpdateRulers gives each ruler a scale from the view's zoom and, optionally, the first data
 * item's resolution, and a start value from the data point under the view's top-left corner. Event
 * wiring is attached only once both rulers have a position. After that, size, paint, mouse and
 * property events from the view and rulers drive these updates. The m_skipEvent flag keeps the two
 * update paths from re-entering each other while bounds are being set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Jaltevio.Drawing;
using Jaltevio.Geometry;
using Jaltevio.Measurements;
using Jaltevio.Windows;
using Jaltevio.System;
using MouseEventArgs = System.Windows.Forms.MouseEventArgs;

namespace Jaltevio.Images
{
	public class ImageViewWithRulers : global::System.Windows.Forms.UserControl
	{
		#region Members
		private HRulerPositionEnum	m_hRulerPosition	= HRulerPositionEnum.hrpNone;
		private VRulerPositionEnum	m_vRulerPosition	= VRulerPositionEnum.vrpNone;

		private ImageView			m_imageView;
		private Jaltevio.Windows.Ruler	m_hRuler;
		private Jaltevio.Windows.Ruler	m_vRuler;
		/// <summary>
		/// Ruler thicknesses used by UpdateLayout. They are replaced by the rulers' actual sizes
		/// when a ruler resizes outside UpdateLayout.
		/// </summary>
		private int					m_hRulerHeight		= 35;
		private int					m_vRulerWidth		= 35;
	
		private bool				m_trackLineEnabled	= true;
		private global::System.Drawing.Color				m_trackLineColor	= global::System.Drawing.Color.Red;
		private bool				m_fullTrackLine		= true;
		private bool				m_synchronizeOrigin	= true;
		private bool				m_scaleToResolution	= false;
		/// <summary>
		/// Per-axis factor from data units to resolution units, kept at 1 unless resolution scaling
		/// applies.
		/// </summary>
		private SizeD				m_resolutionFactor	= new SizeD(1.0, 1.0);

		/// <summary>
		/// True after the mouse moves over the image view and false after it leaves the view or a
		/// ruler. The full-length track line is painted only while it is false, that is, while the
		/// mouse is over a ruler.
		/// </summary>
		private bool				m_mouseInWindow		= false;
		private bool				m_hasRulers			= false;
		/// <summary>
		/// While true, OnRulerSizeChanged and UpdateRulers return at once.
		/// </summary>
		private bool				m_skipEvent			= false;

		private global::System.ComponentModel.IContainer components = null;
		#endregion
		
		#region Properties
		public ImageView ImageView
		{
			get { return m_imageView; }
		}
		public HRulerPositionEnum HRulerPosition
		{
			get { return m_hRulerPosition; }
			set 
			{ 
				m_hRulerPosition = value;
				// Rulers count as present only when both positions are set. With just one,
				// HasRulers stays false and no event wiring is attached.
				HasRulers = (m_hRulerPosition != HRulerPositionEnum.hrpNone) && (m_vRulerPosition != VRulerPositionEnum.vrpNone);
				UpdateLayout();
			}
		}
		public VRulerPositionEnum VRulerPosition
		{
			get { return m_vRulerPosition; }
			set 
			{ 
				m_vRulerPosition = value;
				HasRulers = (m_hRulerPosition != HRulerPositionEnum.hrpNone) && (m_vRulerPosition != VRulerPositionEnum.vrpNone);
				UpdateLayout();
			}
		}

		public bool FullTrackLine
		{
			get { return m_fullTrackLine; }
			set { m_fullTrackLine = value; }
		}

		public Jaltevio.Windows.Ruler HRuler
		{
			get { return m_hRuler; }
		}
		public Jaltevio.Windows.Ruler VRuler
		{
			get { return m_vRuler; }
		}

		public bool TrackLineEnabled
		{
			get { return m_trackLineEnabled; }
			// The chained assignment stores the value and pushes the same value to both rulers.
			set { m_trackLineEnabled = m_hRuler.TrackLineEnabled = m_vRuler.TrackLineEnabled = value; }
		}
		public global::System.Drawing.Color TrackLineColor
		{
			get { return m_trackLineColor; }
			set { m_trackLineColor = m_hRuler.TrackLineColor = m_vRuler.TrackLineColor = value; }
		}
		public bool SynchronizeOrigin
		{
			get { return m_synchronizeOrigin; }
			set
			{
				m_synchronizeOrigin = value;
				// Turning synchronization off pins both rulers to start at 0. Turning it on takes
				// effect at the next UpdateRulers.
				if (!m_synchronizeOrigin) m_hRuler.StartValue = m_vRuler.StartValue = 0.0;
			}
		}
		public bool ScaleToResolution
		{
			get { return m_scaleToResolution; }
			set 
			{ 
				m_scaleToResolution = value;
				UpdateRulers();
			}
		}

		public override Font Font
		{
			get { return base.Font; }
			// The font is copied to both rulers along with this control.
			set { base.Font = m_hRuler.Font = m_vRuler.Font = value; }
		}
		#endregion

		#region Construction/Destruction
		public ImageViewWithRulers()
		{
			InitializeComponent();
		}
		#endregion
	
		#region Eventhandler
		protected override void OnLayout(global::System.Windows.Forms.LayoutEventArgs e)
		{
			base.OnLayout (e);
			UpdateLayout();
		}
		private void OnImageViewSizeChanged(object sender, EventArgs e)
		{
			UpdateRulers();
		}

		private void OnImageViewPaint(object sender, PaintEventArgs e)
		{
			// A track line is drawn across the image only while the mouse is outside the image
			// view. A ruler position of -1, set on mouse leave, means no line.
			if (!m_mouseInWindow && m_trackLineEnabled && m_fullTrackLine)
			{
				if (m_hRulerPosition != HRulerPositionEnum.hrpNone && m_hRuler.TrackLinePosition >= 0)
				{
					e.Graphics.DrawLine(new Pen(m_trackLineColor), m_hRuler.TrackLinePosition, 0, m_hRuler.TrackLinePosition, m_imageView.Height);
				}
				if (m_vRulerPosition != VRulerPositionEnum.vrpNone && m_vRuler.TrackLinePosition >= 0)
				{
					e.Graphics.DrawLine(new Pen(m_trackLineColor), 0, m_vRuler.TrackLinePosition, m_imageView.Width, m_vRuler.TrackLinePosition);
				}
			}
		}

		/// <summary>
		/// Picks up a ruler's new thickness when it resizes on its own and lays out again. Resizes
		/// made by UpdateLayout itself are skipped through m_skipEvent.
		/// </summary>
		private void OnRulerSizeChanged(object sender, EventArgs e)
		{
			if (m_skipEvent) return;

			m_hRulerHeight = m_hRuler.Height;
			m_vRulerWidth = m_vRuler.Width;

			UpdateLayout();
		}

		private void OnRulerMouseMove(object sender, MouseEventArgs e)
		{
			// Repaints the image view so the track line follows the mouse over the ruler.
			if (m_trackLineEnabled && m_fullTrackLine) m_imageView.Invalidate();
		}


		private void OnRulerGotFocus(object sender, EventArgs e)
		{
			// Passes focus straight back to the image view, so keyboard input keeps going to the
			// image.
			m_imageView.Focus();
		}

		private void OnImageViewPropertyChanged(object sender, IPropertyChangedEventArgs e)
		{
			// The rulers are refreshed only when the view leaves its suspended state.
			if (e.PropertyName == "SuspendUpdate" && !m_imageView.SuspendUpdate)
			{
				UpdateRulers();
			}
		}
		private void OnImageViewMouseMove(object sender, MouseEventArgs e)
		{
			m_mouseInWindow = true;
		}
		private void OnMouseLeave(object sender, EventArgs e)
		{
			// Clears both track lines and repaints the view and its children so the old lines
			// disappear.
			m_hRuler.TrackLinePosition = m_vRuler.TrackLinePosition = -1;
			m_mouseInWindow = false;
			m_imageView.Invalidate(true);
		}
		#endregion

		#region Private
		/// <summary>
		/// Attaches the handlers when this becomes true. Setting it to the value it already has
		/// does nothing.
		/// </summary>
		private bool HasRulers
		{
			set
			{
				if (m_hasRulers == value) return;

				m_hasRulers = value;
				if (m_hasRulers)
				{
					m_imageView.SizeChanged += new global::System.EventHandler(OnImageViewSizeChanged);
					m_imageView.Paint += new global::System.Windows.Forms.PaintEventHandler(OnImageViewPaint);
					m_imageView.PropertyChanged += new PropertyChangedEventHandler(OnImageViewPropertyChanged);
					m_imageView.MouseMove += new MouseEventHandler(OnImageViewMouseMove);
					m_imageView.MouseLeave += new EventHandler(OnMouseLeave);
                
					m_hRuler.MouseMove += new global::System.Windows.Forms.MouseEventHandler(OnRulerMouseMove);
					m_vRuler.MouseMove += new global::System.Windows.Forms.MouseEventHandler(OnRulerMouseMove);
					m_hRuler.MouseLeave += new EventHandler(OnMouseLeave); 
					m_vRuler.MouseLeave += new EventHandler(OnMouseLeave);
					m_hRuler.SizeChanged += new global::System.EventHandler(OnRulerSizeChanged);
					m_vRuler.SizeChanged += new global::System.EventHandler(OnRulerSizeChanged);
					m_hRuler.GotFocus += new EventHandler(OnRulerGotFocus);
					m_vRuler.GotFocus += new EventHandler(OnRulerGotFocus);
				}
				else
				{
					m_hRuler.SizeChanged -= new global::System.EventHandler(OnRulerSizeChanged);
					m_vRuler.SizeChanged -= new global::System.EventHandler(OnRulerSizeChanged);
					m_hRuler.MouseMove -= new global::System.Windows.Forms.MouseEventHandler(OnRulerMouseMove);
					m_vRuler.MouseMove -= new global::System.Windows.Forms.MouseEventHandler(OnRulerMouseMove);
					m_hRuler.MouseLeave -= new EventHandler(OnMouseLeave); 
					m_vRuler.MouseLeave -= new EventHandler(OnMouseLeave);
					m_hRuler.GotFocus -= new EventHandler(OnRulerGotFocus);
					m_vRuler.GotFocus -= new EventHandler(OnRulerGotFocus);
				}
			}
		}

		private void UpdateRulers()
		{
			// Does nothing on a thread that would need Invoke, instead of marshalling the call.
			if (m_skipEvent) return;
			if (this.InvokeRequired) return;

			PointD origin = new PointD();

			using (new PropertyRestore(this, "m_skipEvent", true))
			{
				// The origin is the data coordinate at window point (0,0). m_skipEvent is set
				// during the conversion so a resulting size change does not start a nested update.
				m_imageView.WindowToData(new PointD(0.0, 0.0), ref origin);
			}

			m_resolutionFactor = new SizeD(1.0, 1.0);
			if (m_scaleToResolution && m_imageView.Data.Count > 0)
			{
				IResolution resolution = GetResolution(m_imageView.Data[0]);
				// Resolution scaling is applied only when the first data item reports a resolution
				// whose X unit is not "px".
				if (resolution != null && resolution.Unit[AxisEnum.X].Symbol != "px")
				{
					m_resolutionFactor = new SizeD(resolution[AxisEnum.X], resolution[AxisEnum.Y]);
				}
			}

			// Each ruler's scale is resolution factor times zoom. For example, a factor of 0.5 at
			// zoom 2 gives a scale of 1.0.
			m_hRuler.ScaleFactor = m_resolutionFactor.Width * m_imageView.ZoomFactor.Width;
			m_vRuler.ScaleFactor = m_resolutionFactor.Height * m_imageView.ZoomFactor.Height;

			if (m_synchronizeOrigin)
			{
				// Start values are the origin, less the ruler offset, expressed in resolution
				// units. For example, origin.X 100, offset 0 and factor 0.5 give a start value of
				// 200.
				m_hRuler.StartValue = (origin.X - m_hRuler.Offset) / m_resolutionFactor.Width;
				m_vRuler.StartValue = (origin.Y - m_vRuler.Offset) / m_resolutionFactor.Height;
			}

			m_hRuler.Refresh();
			m_vRuler.Refresh();
		}

		private void UpdateControl()
		{
			UpdateLayout();
		}

		private void UpdateLayout()
		{
			this.SuspendLayout();

			// Starts with the whole client area for the image view and trims a ruler band from the
			// side each ruler sits on. For example, at 394x363 with top and left rulers of 35, the
			// view gets (35,35,359,328).
			int x = 0, y = 0, width = this.Width, height = this.Height;
			
			switch (m_hRulerPosition)
			{
				case HRulerPositionEnum.hrpTop:
					y = m_hRulerHeight;
					height = this.Height - y;
					break;
				case HRulerPositionEnum.hrpBottom:
					y = 0;
					height = this.Height - m_hRulerHeight;
					break;
			}

			switch (m_vRulerPosition)
			{
				case VRulerPositionEnum.vrpLeft:
					x = m_vRulerWidth;
					width = this.Width - x;
					break;
				case VRulerPositionEnum.vrpRight:
					x = 0;
					width = this.Width - m_vRulerWidth;
					break;
			}

			// A ruler whose position is none is hidden, and its band is not reserved.
			m_hRuler.Visible = (m_hRulerPosition != HRulerPositionEnum.hrpNone);
			m_vRuler.Visible = (m_vRulerPosition != VRulerPositionEnum.vrpNone);

			m_imageView.SetBounds(x, y, width, height);

			// m_skipEvent is set around these SetBounds calls. As a result OnRulerSizeChanged does
			// not read the sizes back and re-enter UpdateLayout.
			using (new PropertyRestore(this, "m_skipEvent", true))
			{
				switch (m_hRulerPosition)
				{
					case HRulerPositionEnum.hrpTop:
						// Rulers span only the image view's extent along their axis, so they line
						// up with the image and leave the corner free. With the example above the
						// top ruler is (35,0,359,35).
						m_hRuler.SetBounds(x, 0, width, m_hRulerHeight);
						break;
					case HRulerPositionEnum.hrpBottom:
						m_hRuler.SetBounds(x, this.Height - m_hRulerHeight, width, m_hRulerHeight);
						break;
				}

				switch (m_vRulerPosition)
				{
					case VRulerPositionEnum.vrpLeft:
						m_vRuler.SetBounds(0, y, m_vRulerWidth, height);
						break;
					case VRulerPositionEnum.vrpRight:
						m_vRuler.SetBounds(this.Width - m_vRulerWidth, y, m_vRulerWidth, height);
						break;
				}
			}

			this.ResumeLayout();
		}

		private IResolution GetResolution(object data)
		{
			// Images carry their own resolution, and devices have it looked up as an extended
			// property. Any other data yields null, and the factor stays at 1.
			if (data is Image)				return ((Image)data).Resolution;
			if (data is IDevice)			return ExtendedPropertiesHelper.Value[data, new LIString("Property.Device.Resolution")] as IResolution;
			return null;
		}
		#endregion
	
		#region Disposing
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
		
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			m_imageView = new Jaltevio.Images.ImageView();
			m_hRuler = new Jaltevio.Windows.Ruler();
			m_vRuler = new Jaltevio.Windows.Ruler();
			SuspendLayout();
			// 
			// m_imageView
			// 
			m_imageView.BackColor = global::System.Drawing.Color.Black;
			m_imageView.Clip = false;
			m_imageView.ImageToScreenMap = null;
			m_imageView.Location = new global::System.Drawing.Point(40, 40);
			m_imageView.Name = "m_imageView";
			m_imageView.Palette = null;
			m_imageView.RangeEstimator = null;
			m_imageView.Size = new global::System.Drawing.Size(354, 323);
			m_imageView.TabIndex = 0;
			m_imageView.UseImageBoundsOnly = false;
			m_imageView.ZoomRectangleAlignment = Jaltevio.Drawing.AlignmentEnum.aCenterX | Jaltevio.Drawing.AlignmentEnum.aCenterY;
			// 
			// m_hRuler
			// 
			m_hRuler.Alignment = Jaltevio.Windows.Ruler.AlignmentEnum.BottomOrRight;
			m_hRuler.AutoOrientation = true;
			m_hRuler.Location = new global::System.Drawing.Point(40, 0);
			m_hRuler.MiddleTicksEnabled = true;
			m_hRuler.MiddleTicksFactor = 0.6D;
			m_hRuler.MinimumTickInterval = 50;
			m_hRuler.Name = "m_hRuler";
			m_hRuler.Orientation = Jaltevio.Windows.Ruler.OrientationEnum.Horizontal;
			m_hRuler.ScaleFactor = 1D;
			m_hRuler.Size = new global::System.Drawing.Size(354, 40);
			m_hRuler.SmallTicksFactor = 0.3D;
			m_hRuler.SmallTicksFrequency = 10;
			m_hRuler.StartValue = 0D;
			m_hRuler.TabIndex = 1;
			m_hRuler.TrackLineColor = global::System.Drawing.Color.Red;
			m_hRuler.TrackLinePosition = -1;
			// 
			// m_vRuler
			// 
			m_vRuler.Alignment = Jaltevio.Windows.Ruler.AlignmentEnum.BottomOrRight;
			m_vRuler.AutoOrientation = true;
			m_vRuler.ForeColor = global::System.Drawing.Color.Black;
			m_vRuler.Location = new global::System.Drawing.Point(0, 40);
			m_vRuler.MiddleTicksEnabled = true;
			m_vRuler.MiddleTicksFactor = 0.6D;
			m_vRuler.MinimumTickInterval = 50;
			m_vRuler.Name = "m_vRuler";
			m_vRuler.Orientation = Jaltevio.Windows.Ruler.OrientationEnum.Vertical;
			m_vRuler.ScaleFactor = 1D;
			m_vRuler.Size = new global::System.Drawing.Size(40, 323);
			m_vRuler.SmallTicksFactor = 0.3D;
			m_vRuler.SmallTicksFrequency = 10;
			m_vRuler.StartValue = 0D;
			m_vRuler.TabIndex = 2;
			m_vRuler.TrackLineColor = global::System.Drawing.Color.Red;
			m_vRuler.TrackLinePosition = -1;
			// 
			// ImageViewWithRulersCtl
			// 
			AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.None;
			Controls.Add(m_vRuler);
			Controls.Add(m_hRuler);
			Controls.Add(m_imageView);
			Name = "ImageViewWithRulersCtl";
			Size = new global::System.Drawing.Size(394, 363);
			ResumeLayout(false);

		}
		#endregion
	}
}
