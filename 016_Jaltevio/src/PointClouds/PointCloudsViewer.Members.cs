using System.Collections.Generic;
using System.Drawing;
using Jaltevio.Drawing;
using Jaltevio.Geometry;
using Jaltevio.Images.Geometry;
using Jaltevio.Images.ThreeD;
using Jaltevio.System;
using Jaltevio.Windows;

namespace Jaltevio.PointClouds
{
	using Color = global::System.Drawing.Color;

	/// <summary>
	/// The held part of PointCloudsViewer: the point cloud it shows and the viewing settings it is
	/// given, handed back as given and told through PropertyChanged. Rendering is the engine's.
	/// </summary>
	public partial class PointCloudsViewer
	{
		private object m_data;
		private double m_pointSize = 1.0;
		private bool m_usePointData;
		private Color m_color = Color.White;
		private IPalette m_palette;
		private IPointCloudsShader m_shader;
		private InterpolationTypeEnum m_interpolationType = InterpolationTypeEnum.itBilinear;
		private bool m_visible = true;
		private double m_opacity = 1.0;
		private bool m_outlineVisible;
		private Color m_outlineColor = Color.White;
		private bool m_pickable = true;
		private ICoordinates m_subSamplingFactors = new Coordinates(1, 1, 1);
		private ICoordinatesD m_scaleFactors = new CoordinatesD(1.0, 1.0, 1.0);
		private bool m_fitScaleFactorsToResolution;
		private ClipModeEnum m_clipMode = ClipModeEnum.cmNone;
		private bool m_clipBoxVisible;
		private bool m_clipBoxInteractorEnabled;
		// The engine's clip box before it is placed around the data: its corners at zero.
		private IBoxD m_clipBox = new BoxD(0, 0, 0, 0, 0, 0, AxisEnum.XYZ);
		private readonly ExtendedPropertyDictionary m_extendedProperties = new ExtendedPropertyDictionary();

		/// <summary>
		/// Shows a point cloud. The engine gives the native viewer; here the proxy is made over
		/// none.
		/// </summary>
		public unsafe PointCloudsViewer(IPointCloud pointCloud)
			: this((Jaltevio.Interop.Template.NativeBlock32*)null)
		{
			m_data = pointCloud;
		}

		public virtual object Data
		{
			get { return m_data; }
		}

		/// <summary>
		/// The plane extent of the point cloud's bounds; empty without a cloud or bounds.
		/// </summary>
		public virtual RectangleD DataBounds
		{
			get
			{
				IPointCloud cloud = m_data as IPointCloud;
				IBoxD bounds = cloud != null ? cloud.Bounds : null;
				if (bounds == null || bounds.P1 == null || bounds.P2 == null)
					return new RectangleD();
				double x = bounds.P1.X ?? 0, y = bounds.P1.Y ?? 0;
				return new RectangleD(x, y, (bounds.P2.X ?? x) - x, (bounds.P2.Y ?? y) - y);
			}
		}

		/// <summary>
		/// Rendering the scene is the engine's; nothing is drawn here.
		/// </summary>
		public virtual void Paint(IWindow window, Rectangle rectangle, ref IException exception)
		{
		}

		public virtual double PointSize
		{
			get { return m_pointSize; }
			set { SetValue("PointSize", ref m_pointSize, value); }
		}

		public virtual bool UsePointData
		{
			get { return m_usePointData; }
			set { SetValue("UsePointData", ref m_usePointData, value); }
		}

		public virtual Color Color
		{
			get { return m_color; }
			set { SetValue("Color", ref m_color, value); }
		}

		public virtual IPalette Palette
		{
			get { return m_palette; }
			set { SetValue("Palette", ref m_palette, value); }
		}

		public virtual IPointCloudsShader Shader
		{
			get { return m_shader; }
			set { SetValue("Shader", ref m_shader, value); }
		}

		public virtual InterpolationTypeEnum InterpolationType
		{
			get { return m_interpolationType; }
			set { SetValue("InterpolationType", ref m_interpolationType, value); }
		}

		public virtual bool Visible
		{
			get { return m_visible; }
			set { SetValue("Visible", ref m_visible, value); }
		}

		public virtual double Opacity
		{
			get { return m_opacity; }
			set { SetValue("Opacity", ref m_opacity, value); }
		}

		public virtual bool OutlineVisible
		{
			get { return m_outlineVisible; }
			set { SetValue("OutlineVisible", ref m_outlineVisible, value); }
		}

		public virtual Color OutlineColor
		{
			get { return m_outlineColor; }
			set { SetValue("OutlineColor", ref m_outlineColor, value); }
		}

		public virtual bool Pickable
		{
			get { return m_pickable; }
			set { SetValue("Pickable", ref m_pickable, value); }
		}

		public virtual ICoordinates SubSamplingFactors
		{
			get { return m_subSamplingFactors; }
			set { SetValue("SubSamplingFactors", ref m_subSamplingFactors, value); }
		}

		public virtual ICoordinatesD ScaleFactors
		{
			get { return m_scaleFactors; }
			set { SetValue("ScaleFactors", ref m_scaleFactors, value); }
		}

		public virtual bool FitScaleFactorsToResolution
		{
			get { return m_fitScaleFactorsToResolution; }
			set { SetValue("FitScaleFactorsToResolution", ref m_fitScaleFactorsToResolution, value); }
		}

		public virtual ClipModeEnum ClipMode
		{
			get { return m_clipMode; }
			set { SetValue("ClipMode", ref m_clipMode, value); }
		}

		public virtual bool ClipBoxVisible
		{
			get { return m_clipBoxVisible; }
			set { SetValue("ClipBoxVisible", ref m_clipBoxVisible, value); }
		}

		public virtual bool ClipBoxInteractorEnabled
		{
			get { return m_clipBoxInteractorEnabled; }
			set { SetValue("ClipBoxInteractorEnabled", ref m_clipBoxInteractorEnabled, value); }
		}

		public virtual IBoxD ClipBox
		{
			get { return m_clipBox; }
			set { SetValue("ClipBox", ref m_clipBox, value); }
		}

		public virtual IExtendedPropertyDictionary ExtendedProperties
		{
			get { return m_extendedProperties; }
		}

		public virtual bool ExtendedPropertyExists(LIString name)
		{
			return m_extendedProperties.ContainsKey(name);
		}

		/// <summary>
		/// Stores a new value and tells it through PropertyChanging and PropertyChanged; the same
		/// value again does nothing.
		/// </summary>
		private void SetValue<T>(string propertyName, ref T field, T value)
		{
			if (EqualityComparer<T>.Default.Equals(field, value))
				return;
			raise_PropertyChanging(this, new PropertyChangingEventArgs(propertyName, value));
			T previous = field;
			field = value;
			raise_PropertyChanged(this, new PropertyChangedEventArgs(propertyName, previous));
		}
	}
}
