namespace Jaltevio.Drawing
{
	using Jaltevio.Geometry;

	/// <summary>
	/// What the drawing tool works on and how: its window, its mode, the shape sets it draws in,
	/// the set it draws in now and the shapes selected. A change is told through PropertyChanged.
	/// </summary>
	public partial class DrawingTool
	{
		private Jaltevio.Windows.IWindow m_window;
		private DrawingModeEnum m_drawingMode = DrawingModeEnum.dmSelect;
		private DrawingModeEnum m_previousDrawingMode = DrawingModeEnum.dmSelect;
		private PostDrawingModeEnum m_postDrawingMode = PostDrawingModeEnum.pdmNone;
		private CoordinatesAlignmentEnum m_coordinatesAlignment = CoordinatesAlignmentEnum.caStandard;
		private IShapeSetCollection m_shapeSets = new ShapeSetCollection();
		private IShapeSet m_currentShapeSet;
		private readonly ShapeCollection m_selection = new ShapeCollection();
		private bool m_multipleSelectionEnabled;
		private bool m_allowMove = true;
		private bool m_allowResize = true;

		public virtual Jaltevio.Windows.IWindow Window
		{
			get { return m_window; }
			set { SetValue("Window", ref m_window, value); }
		}

		public virtual DrawingModeEnum DrawingMode
		{
			get { return m_drawingMode; }
			set
			{
				// The mode left is kept for PostDrawingModeEnum.ReturnToPreviousMode.
				if (value != m_drawingMode)
					m_previousDrawingMode = m_drawingMode;
				SetValue("DrawingMode", ref m_drawingMode, value);
			}
		}

		public virtual PostDrawingModeEnum PostDrawingMode
		{
			get { return m_postDrawingMode; }
			set { SetValue("PostDrawingMode", ref m_postDrawingMode, value); }
		}

		public virtual CoordinatesAlignmentEnum CoordinatesAlignment
		{
			get { return m_coordinatesAlignment; }
			set { SetValue("CoordinatesAlignment", ref m_coordinatesAlignment, value); }
		}

		public virtual IShapeSetCollection ShapeSets
		{
			get { return m_shapeSets; }
			set { SetValue("ShapeSets", ref m_shapeSets, value); }
		}

		/// <summary>
		/// The set new shapes go to. Changing it empties the selection, whose shapes belong to the
		/// set left.
		/// </summary>
		public virtual IShapeSet CurrentShapeSet
		{
			get { return m_currentShapeSet; }
			set
			{
				if (m_currentShapeSet == value)
					return;
				m_selection.Clear();
				SetValue("CurrentShapeSet", ref m_currentShapeSet, value);
			}
		}

		public virtual IShapeCollection Selection
		{
			get { return m_selection; }
		}

		public virtual bool MultipleSelectionEnabled
		{
			get { return m_multipleSelectionEnabled; }
			set { SetValue("MultipleSelectionEnabled", ref m_multipleSelectionEnabled, value); }
		}

		public virtual bool AllowMove
		{
			get { return m_allowMove; }
			set { SetValue("AllowMove", ref m_allowMove, value); }
		}

		public virtual bool AllowResize
		{
			get { return m_allowResize; }
			set { SetValue("AllowResize", ref m_allowResize, value); }
		}
	}
}
