namespace Jaltevio.Drawing
{
  using global::System.Collections.Generic;
  using Jaltevio.Commands;
  using Jaltevio.Geometry;
  using Jaltevio.Geometry.TwoD;
  using Jaltevio.System;
  using Jaltevio.System.Collections;
  using Jaltevio.Windows;

  /// <summary>
  /// The commands of the drawing tool and what they do: a mode command switches the tool to its
  /// mode; BeginDrawing adds the mode's new shape to the current shape set, AddPoint moves its last
  /// point and EndDrawing ends it (an empty shape is discarded when DiscardEmptyShapes is set), then
  /// PostDrawingMode says whether the shape gets selected and the tool goes back to selecting.
  /// </summary>
  public partial class DrawingTool
  {
    private bool m_useShadow = true;
    private bool m_onTheFlySelectionEnabled;
    private bool m_forceFreeHand;
    private bool m_cycleThroughSelectionEnabled;
    private bool m_constrainedDrawingEnabled;
    private bool m_chainInterpolationEnabled;
    private bool m_discardEmptyShapes = true;
    private bool m_firstShapeSetAutoSelect = true;
    private bool m_shapeSetsAutoFill;
    private bool m_shapeSetAutoSelect;
    private ScrollToSelectionModeEnum m_scrollToSelectionMode = ScrollToSelectionModeEnum.DisplayComplete;
    private RotationModeEnum m_rotationMode = RotationModeEnum.rmAlways;
    private RotationCenterModeEnum m_rotationCenterMode = RotationCenterModeEnum.rcmShapeCenter;
    private SelectionModeEnum m_selectionMode = SelectionModeEnum.smEverything;
    private bool m_mixedSelectionEnabled;
    private bool m_overrideProperties;
    private float m_polygonQuality = 100.0f;
    private float m_hitDistance;
    private float m_rotationHandleDistance;
    private Jaltevio.Geometry.IHighGradientChainInterpolator m_chainInterpolator;
    /// <summary>
    /// Last position given to BeginDrawing, AddPoint or the CurrentPosition command; starts at
    /// (0,0).
    /// </summary>
    private global::System.Drawing.PointF m_currentPosition;
    /// <summary>
    /// Set together with m_drawnMode by OnBeginDrawing and cleared together with it by
    /// OnEndDrawing; dmNone means no drawing in progress.
    /// </summary>
    private IShapeND m_drawnShape;
    private DrawingModeEnum m_drawnMode = DrawingModeEnum.dmNone;
    private readonly Dictionary<DrawingModeEnum, IContourFinder> m_contourFinders = new Dictionary<DrawingModeEnum, IContourFinder>();

    /// <summary>
    /// A drawing tool of its own, selecting, with no window and no shape set yet.
    /// </summary>
    public unsafe DrawingTool()
      : this((Jaltevio.System.Template.NativeHandleReleaser03*)null)
    {
      m_contourFinderIndexer = new DrawingTool.ContourFinderIndexer(this);
    }

    /// <summary>
    /// The contour finder that an assisted drawing mode follows; null when the mode has none.
    /// </summary>
    internal IContourFinder GetContourFinder(DrawingModeEnum mode)
    {
      IContourFinder contourFinder;
      // A mode never given a finder and a mode given null both yield null.
      return m_contourFinders.TryGetValue(mode, out contourFinder) ? contourFinder : null;
    }

    internal void SetContourFinder(DrawingModeEnum mode, IContourFinder contourFinder)
    {
      // Replaces any finder the mode already had.
      m_contourFinders[mode] = contourFinder;
    }

    Jaltevio.Commands.ICommandCollection ICommandContainer.Commands
    {
      get
      {
        // Made on first use, so the commands are there whichever constructor made the tool.
        if (m_commands == null)
        {
          m_commands = new DrawingTool.CommandCollection(this);
        }
        return m_commands;
      }
    }

    public virtual bool UseShadow
    {
      get { return m_useShadow; }
      set { SetValue("UseShadow", ref m_useShadow, value); }
    }

    public virtual bool OnTheFlySelectionEnabled
    {
      get { return m_onTheFlySelectionEnabled; }
      set { SetValue("OnTheFlySelectionEnabled", ref m_onTheFlySelectionEnabled, value); }
    }

    public virtual bool ForceFreeHand
    {
      get { return m_forceFreeHand; }
      set { SetValue("ForceFreeHand", ref m_forceFreeHand, value); }
    }

    public virtual bool CycleThroughSelectionEnabled
    {
      get { return m_cycleThroughSelectionEnabled; }
      set { SetValue("CycleThroughSelectionEnabled", ref m_cycleThroughSelectionEnabled, value); }
    }

    public virtual bool ConstrainedDrawingEnabled
    {
      get { return m_constrainedDrawingEnabled; }
      set { SetValue("ConstrainedDrawingEnabled", ref m_constrainedDrawingEnabled, value); }
    }

    /// <summary>
    /// When set, a shape left empty when its drawing ends (a rectangle without width or height, a
    /// text without characters) is removed from its set instead of being kept.
    /// </summary>
    public virtual bool DiscardEmptyShapes
    {
      get { return m_discardEmptyShapes; }
      set { SetValue("DiscardEmptyShapes", ref m_discardEmptyShapes, value); }
    }

    /// <summary>
    /// When set, drawing with no current shape set draws in the first of ShapeSets.
    /// </summary>
    public virtual bool FirstShapeSetAutoSelect
    {
      get { return m_firstShapeSetAutoSelect; }
      set { SetValue("FirstShapeSetAutoSelect", ref m_firstShapeSetAutoSelect, value); }
    }

    public virtual bool ShapeSetsAutoFill
    {
      get { return m_shapeSetsAutoFill; }
      set { SetValue("ShapeSetsAutoFill", ref m_shapeSetsAutoFill, value); }
    }

    public virtual bool ShapeSetAutoSelect
    {
      get { return m_shapeSetAutoSelect; }
      set { SetValue("ShapeSetAutoSelect", ref m_shapeSetAutoSelect, value); }
    }

    public virtual ScrollToSelectionModeEnum ScrollToSelectionMode
    {
      get { return m_scrollToSelectionMode; }
      set { SetValue("ScrollToSelectionMode", ref m_scrollToSelectionMode, value); }
    }

    public virtual RotationModeEnum RotationMode
    {
      get { return m_rotationMode; }
      set { SetValue("RotationMode", ref m_rotationMode, value); }
    }

    public virtual RotationCenterModeEnum RotationCenterMode
    {
      get { return m_rotationCenterMode; }
      set { SetValue("RotationCenterMode", ref m_rotationCenterMode, value); }
    }

    /// <summary>
    /// Which shapes a press or a selection rectangle may select.
    /// </summary>
    public virtual SelectionModeEnum SelectionMode
    {
      get { return m_selectionMode; }
      set { SetValue("SelectionMode", ref m_selectionMode, value); }
    }

    /// <summary>
    /// Whether shapes of several shape sets may be selected together.
    /// </summary>
    public virtual bool MixedSelectionEnabled
    {
      get { return m_mixedSelectionEnabled; }
      set { SetValue("MixedSelectionEnabled", ref m_mixedSelectionEnabled, value); }
    }

    /// <summary>
    /// Whether a drawn shape gets graphic properties of its own instead of following its set's.
    /// </summary>
    public virtual bool OverrideProperties
    {
      get { return m_overrideProperties; }
      set { SetValue("OverrideProperties", ref m_overrideProperties, value); }
    }

    /// <summary>
    /// How closely, in percent, free-hand and assisted polygons keep the points drawn.
    /// </summary>
    public virtual float PolygonQuality
    {
      get { return m_polygonQuality; }
      set { SetValue("PolygonQuality", ref m_polygonQuality, value); }
    }

    /// <summary>
    /// How far, in screen pixels, a press may fall from a shape and still hit it.
    /// </summary>
    public virtual float HitDistance
    {
      get { return m_hitDistance; }
      set { SetValue("HitDistance", ref m_hitDistance, value); }
    }

    /// <summary>
    /// How far, in screen pixels, the rotation handle of a selection stands from it.
    /// </summary>
    public virtual float RotationHandleDistance
    {
      get { return m_rotationHandleDistance; }
      set { SetValue("RotationHandleDistance", ref m_rotationHandleDistance, value); }
    }

    /// <summary>
    /// What the assisted drawing modes follow between the points drawn; null draws straight
    /// segments.
    /// </summary>
    public virtual Jaltevio.Geometry.IHighGradientChainInterpolator ChainInterpolator
    {
      get { return m_chainInterpolator; }
      set { SetValue("ChainInterpolator", ref m_chainInterpolator, value); }
    }

    /// <summary>
    /// Stores a new value and tells it through PropertyChanged; the same value again does nothing.
    /// </summary>
    private void SetValue<T>(string propertyName, ref T field, T value)
    {
      // Reference values such as ChainInterpolator compare with Equals, so setting the same object
      // again raises nothing.
      if (EqualityComparer<T>.Default.Equals(field, value))
        return;
      T previous = field;
      field = value;
      // Check marks are updated only once the command collection exists, and before
      // PropertyChanged, so its handlers see marks that already match the new value.
      if (m_commands != null)
        ((DrawingTool.CommandCollection)m_commands).UpdateChecks();
      // The event carries the value from before the change.
      raise_PropertyChanged(this, new PropertyChangedEventArgs(propertyName, previous));
    }

    /// <summary>
    /// The set drawing goes to: the current one, else the first of ShapeSets when
    /// FirstShapeSetAutoSelect is set.
    /// </summary>
    private IShapeSet TargetShapeSet()
    {
      // Side effect: the first set becomes the current one, so EndDrawing and the selection
      // commands then work on it too. Null is returned when there is no current set and either the
      // option is off or ShapeSets is empty.
      if (CurrentShapeSet == null && m_firstShapeSetAutoSelect && ShapeSets.Count > 0)
        CurrentShapeSet = ShapeSets[0];
      return CurrentShapeSet;
    }

    /// <summary>
    /// The new shape of a drawing mode, at the given point; null for the modes whose shapes the
    /// tool has no class for.
    /// </summary>
    private static IShapeND NewShape(DrawingModeEnum mode, global::System.Drawing.PointF at)
    {
      switch (mode)
      {
        case DrawingModeEnum.dmPoint:
          return new Jaltevio.Geometry.TwoD.PointF(at.X, at.Y);
        case DrawingModeEnum.dmRectangle:
          // Built from the press point alone; AddPoint then moves X2 and Y2, and IsEmpty compares
          // them with X1 and Y1.
          return new Jaltevio.Geometry.TwoD.RectangleF(at.X, at.Y, at.X, at.Y);
        case DrawingModeEnum.dmLine:
          LineF line = new LineF();
          // Two equal points: the first stays at the press, the second is the one AddPoint moves.
          line.Points = new PointFCollection();
          line.Points.Add(at);
          line.Points.Add(at);
          return line;
        case DrawingModeEnum.dmText:
          // A text takes no position here, and AddPoint leaves it alone.
          return new Text();
      }
      // Every other mode gets no shape, so BeginDrawing for it does nothing.
      return null;
    }

    /// <summary>
    /// Moves the last point of the shape being drawn.
    /// </summary>
    private static void MoveLastPoint(IShapeND shape, global::System.Drawing.PointF to)
    {
      Jaltevio.Geometry.TwoD.RectangleF rectangle = shape as Jaltevio.Geometry.TwoD.RectangleF;
      if (rectangle != null)
      {
        rectangle.X2 = to.X;
        rectangle.Y2 = to.Y;
        return;
      }
      // Shapes other than rectangles and lines are left unchanged.
      LineF line = shape as LineF;
      if (line != null)
      {
        // With the two-point line from NewShape, this is the end point.
        line.Points[line.Points.Count - 1] = to;
      }
    }

    private static bool IsEmpty(IShapeND shape)
    {
      Jaltevio.Geometry.TwoD.RectangleF rectangle = shape as Jaltevio.Geometry.TwoD.RectangleF;
      if (rectangle != null)
        return rectangle.X1 == rectangle.X2 || rectangle.Y1 == rectangle.Y2;
      LineF line = shape as LineF;
      // Only the first two points are compared; the line NewShape makes has exactly two.
      if (line != null)
        return line.Points[0].X == line.Points[1].X && line.Points[0].Y == line.Points[1].Y;
      Text text = shape as Text;
      if (text != null)
        return string.IsNullOrEmpty(text.String);
      // A point, or any shape of a type not tested above, is never empty.
      return false;
    }

    private static global::System.Drawing.PointF PositionOf(IExecutionEventArgs e, global::System.Drawing.PointF otherwise)
    {
      // Args that are not a PointF, null included, keep the previous position, so a BeginDrawing
      // without a point starts where the last position was.
      return e.Args is global::System.Drawing.PointF ? (global::System.Drawing.PointF)e.Args : otherwise;
    }

    private void OnDrawingMode(DrawingModeEnum mode)
    {
      DrawingMode = mode;
    }

    private void OnBeginDrawing(DrawingModeEnum mode, IExecutionEventArgs e)
    {
      // The position is kept even when nothing gets drawn, for the next AddPoint or BeginDrawing.
      m_currentPosition = PositionOf(e, m_currentPosition);
      IShapeSet shapeSet = TargetShapeSet();
      if (shapeSet == null)
        return;
      IShapeND shape = NewShape(mode, m_currentPosition);
      if (shape == null)
        return;
      m_drawnShape = shape;
      m_drawnMode = mode;
      // Added before FireDrawing so its handlers already find the shape in its set.
      shapeSet.Add(shape);
      FireDrawing();
    }

    private void OnAddPoint(IExecutionEventArgs e)
    {
      m_currentPosition = PositionOf(e, m_currentPosition);
      // The position moves even when no drawing is in progress, so the next BeginDrawing starts
      // there.
      if (m_drawnShape != null)
        MoveLastPoint(m_drawnShape, m_currentPosition);
    }

    private void OnEndDrawing(DrawingModeEnum mode)
    {
      IShapeND shape = m_drawnShape;
      // An EndDrawing for a mode other than the one begun is ignored, and the drawing goes on.
      if (shape == null || mode != m_drawnMode)
        return;
      // The drawing state is cleared before any event runs, so a handler of Drawn or of a mode
      // change finds no shape in progress.
      m_drawnShape = null;
      m_drawnMode = DrawingModeEnum.dmNone;
      IShapeSet shapeSet = CurrentShapeSet;
      // A discarded shape is neither reported through Drawn nor selected, and the drawing mode
      // stays as it is.
      if (m_discardEmptyShapes && IsEmpty(shape))
      {
        if (shapeSet != null)
          shapeSet.Remove(shape);
        return;
      }
      FireDrawn();
      // pdmSelect selects the shape and returns to dmSelect. pdmSelectThenDraw selects it and
      // stays in the same mode. ReturnToPreviousMode goes back to m_previousDrawingMode without
      // selecting. Any other value changes neither.
      if (PostDrawingMode == PostDrawingModeEnum.pdmSelect || PostDrawingMode == PostDrawingModeEnum.pdmSelectThenDraw)
      {
        Selection.Clear();
        // The previous selection is replaced, not extended.
        Selection.Add(shape);
      }
      if (PostDrawingMode == PostDrawingModeEnum.pdmSelect)
        DrawingMode = DrawingModeEnum.dmSelect;
      else if (PostDrawingMode == PostDrawingModeEnum.ReturnToPreviousMode)
        DrawingMode = m_previousDrawingMode;
    }

    /// <summary>
    /// Removes the selected shapes from the current shape set.
    /// </summary>
    private void OnDeleteSelection()
    {
      IShapeSet shapeSet = CurrentShapeSet;
      // Copied before the clear, so removal runs over the shapes that were selected, not over the
      // emptied selection.
      List<IShapeND> selected = new List<IShapeND>(Selection);
      Selection.Clear();
      // The selection is emptied even when there is no current set to remove from.
      if (shapeSet == null)
        return;
      foreach (IShapeND shape in selected)
        shapeSet.Remove(shape);
    }

    /// <summary>
    /// Removes from the current shape set every shape that is not selected.
    /// </summary>
    private void OnKeepSelection()
    {
      IShapeSet shapeSet = CurrentShapeSet;
      if (shapeSet == null)
        return;
      // Runs backwards so that RemoveAt never shifts a shape not yet visited; the selection itself
      // is left as it is.
      for (int i = shapeSet.Count - 1; i >= 0; i--)
      {
        if (!Selection.Contains(shapeSet[i]))
          shapeSet.RemoveAt(i);
      }
    }

    /// <summary>
    /// Gives the selected shapes the edits the mode allows.
    /// </summary>
    private void OnEditingMode(EditingModeEnum mode)
    {
      foreach (IShapeND shape in Selection)
      {
        IEditableShape editable = shape as IEditableShape;
        if (editable != null)
          editable.EditingMode = mode;
      }
    }

    public partial class CommandCollection
    {
      private readonly List<ICommand> m_items = new List<ICommand>();
      private readonly Dictionary<DrawingModeEnum, Command> m_drawingModes = new Dictionary<DrawingModeEnum, Command>();
      private readonly List<ExecutionEventHandler> m_handlers = new List<ExecutionEventHandler>();
      private readonly Dictionary<PostDrawingModeEnum, Command> m_postDrawingModes = new Dictionary<PostDrawingModeEnum, Command>();
      private readonly Dictionary<EditingModeEnum, Command> m_editingModes = new Dictionary<EditingModeEnum, Command>();
      private readonly Dictionary<DrawingModeEnum, Command> m_beginDrawings = new Dictionary<DrawingModeEnum, Command>();
      private readonly Dictionary<DrawingModeEnum, Command> m_endDrawings = new Dictionary<DrawingModeEnum, Command>();
      private DrawingTool m_tool;
      private Command m_addPoint;
      private Command m_currentPosition;
      private Command m_multipleSelectionEnabled;
      private Command m_selectionModeInclusion;
      private Command m_selectionModePartialInclusion;
      private Command m_onTheFlySelectionEnabled;
      private Command m_forceFreeHandOn;
      private Command m_forceFreeHandOff;
      private Command m_multipleSelectionOn;
      private Command m_multipleSelectionOff;
      private Command m_cycleThroughSelectionOn;
      private Command m_cycleThroughSelectionOff;
      private Command m_constrainedDrawingOn;
      private Command m_constrainedDrawingOff;
      private Command m_chainInterpolationOn;
      private Command m_chainInterpolationOff;
      private Command m_useShadow;
      private Command m_deleteSelection;
      private Command m_keepSelection;
      private Command m_selectPoint;
      private Command m_removePoint;
      private Command m_insertPoint;
      private Command m_editText;
      private Command m_rotateSelection;
      private Command m_resetRotationCenter;

      /// <summary>
      /// The commands of a drawing tool, each executing on that tool.
      /// </summary>
      internal unsafe CommandCollection(DrawingTool tool)
        : this((Jaltevio_.System.Template.Block8Part05*)null)
      {
        m_tool = tool;
        foreach (DrawingModeEnum mode in global::System.Enum.GetValues(typeof(DrawingModeEnum)))
        {
          // The copy gives every closure its own mode; under C# before 5 the foreach variable is
          // shared by all iterations, and every closure would see the last value.
          DrawingModeEnum m = mode;
          // A mode command gets a toolbar input event unless ToolbarItem returns null; begin and
          // end commands never get one.
          m_drawingModes[mode] = New(DrawingModeName(mode), ToolbarItem(mode), delegate { m_tool.OnDrawingMode(m); });
          // Each enum value gets three commands named after its ToString: dmLine gives
          // "BeginDrawing[dmLine]" and the text key "Command.DrawingTool.BeginDrawing[dmLine]".
          m_beginDrawings[mode] = New("BeginDrawing[" + mode + "]", null, delegate(object sender, IExecutionEventArgs e) { m_tool.OnBeginDrawing(m, e); });
          m_endDrawings[mode] = New("EndDrawing[" + mode + "]", null, delegate { m_tool.OnEndDrawing(m); });
        }
        foreach (PostDrawingModeEnum mode in global::System.Enum.GetValues(typeof(PostDrawingModeEnum)))
        {
          PostDrawingModeEnum m = mode;
          m_postDrawingModes[mode] = New("PostDrawingMode[" + mode + "]", null, delegate { m_tool.PostDrawingMode = m; });
        }
        foreach (EditingModeEnum mode in global::System.Enum.GetValues(typeof(EditingModeEnum)))
        {
          EditingModeEnum m = mode;
          m_editingModes[mode] = New("EditingMode[" + mode + "]", null, delegate { m_tool.OnEditingMode(m); });
        }
        m_addPoint = New("AddPoint", null, delegate(object sender, IExecutionEventArgs e) { m_tool.OnAddPoint(e); });
        // Only records the position; nothing is drawn or moved.
        m_currentPosition = New("CurrentPosition", null, delegate(object sender, IExecutionEventArgs e) { m_tool.m_currentPosition = PositionOf(e, m_tool.m_currentPosition); });
        m_multipleSelectionEnabled = New("MultipleSelectionEnabled", null, delegate { m_tool.MultipleSelectionEnabled = !m_tool.MultipleSelectionEnabled; });
        // The two inclusion commands only swap their check marks; the tool's SelectionMode is
        // untouched, and UpdateChecks never resets them.
        m_selectionModeInclusion = New("SelectionModeInclusion", null, delegate { SelectOne(m_selectionModeInclusion, m_selectionModePartialInclusion); });
        m_selectionModePartialInclusion = New("SelectionModePartialInclusion", null, delegate { SelectOne(m_selectionModePartialInclusion, m_selectionModeInclusion); });
        m_onTheFlySelectionEnabled = New("OnTheFlySelectionEnabled", null, delegate { m_tool.OnTheFlySelectionEnabled = !m_tool.OnTheFlySelectionEnabled; });
        m_forceFreeHandOn = New("ForceFreeHandOn", null, delegate { m_tool.ForceFreeHand = true; });
        m_forceFreeHandOff = New("ForceFreeHandOff", null, delegate { m_tool.ForceFreeHand = false; });
        m_multipleSelectionOn = New("MultipleSelectionOn", null, delegate { m_tool.MultipleSelectionEnabled = true; });
        m_multipleSelectionOff = New("MultipleSelectionOff", null, delegate { m_tool.MultipleSelectionEnabled = false; });
        m_cycleThroughSelectionOn = New("CycleThroughSelectionOn", null, delegate { m_tool.CycleThroughSelectionEnabled = true; });
        m_cycleThroughSelectionOff = New("CycleThroughSelectionOff", null, delegate { m_tool.CycleThroughSelectionEnabled = false; });
        m_constrainedDrawingOn = New("ConstrainedDrawingOn", null, delegate { m_tool.ConstrainedDrawingEnabled = true; });
        m_constrainedDrawingOff = New("ConstrainedDrawingOff", null, delegate { m_tool.ConstrainedDrawingEnabled = false; });
        // The flag is set directly and raises no PropertyChanged, hence the explicit UpdateChecks.
        m_chainInterpolationOn = New("ChainInterpolationOn", null, delegate { m_tool.m_chainInterpolationEnabled = true; UpdateChecks(); });
        m_chainInterpolationOff = New("ChainInterpolationOff", null, delegate { m_tool.m_chainInterpolationEnabled = false; UpdateChecks(); });
        m_useShadow = New("UseShadow", null, delegate { m_tool.UseShadow = !m_tool.UseShadow; });
        m_deleteSelection = New("DeleteSelection", "Delete_selection", delegate { m_tool.OnDeleteSelection(); });
        m_keepSelection = New("KeepSelection", "Keep_selection", delegate { m_tool.OnKeepSelection(); });
        // Picking, removing and inserting a point of a shape, editing a text and rotating the
        // selection are done by whoever handles these commands' Executing (the prompt text dialog
        // for EditText); the tool itself only offers them.
        m_selectPoint = New("SelectPoint", null, null);
        m_removePoint = New("RemovePoint", null, null);
        m_insertPoint = New("InsertPoint", null, null);
        m_editText = New("EditText", null, null);
        m_rotateSelection = New("RotateSelection", null, null);
        m_resetRotationCenter = New("ResetRotationCenter", null, null);
        // Inclusion starts checked; after this only SelectOne moves these two marks.
        m_selectionModeInclusion.Checked = true;
        // Runs once every command exists, so the marks match the tool from the start.
        UpdateChecks();
      }

      /// <summary>
      /// The command name part of a drawing mode, as the drawing toolbar's items name them.
      /// </summary>
      private static string DrawingModeName(DrawingModeEnum mode)
      {
        // Names must match the drawing toolbar's items. dmRectangle gives
        // "DrawingModeClosed.Rectangle", so the text key is
        // "Command.DrawingTool.DrawingModeClosed.Rectangle" and the input event is
        // "Toolbar.DrawingTool.DrawingModeClosed.Rectangle".
        switch (mode)
        {
          case DrawingModeEnum.dmSelect: return "DrawingModeSelect";
          case DrawingModeEnum.dmPoint: return "DrawingModePoint";
          case DrawingModeEnum.dmText: return "DrawingModeText";
          case DrawingModeEnum.dmAngle90: return "DrawingModeAngle";
          case DrawingModeEnum.dmCaliper: return "DrawingModeCaliper";
          case DrawingModeEnum.dmCaliper1: return "DrawingModeCaliper1";
          case DrawingModeEnum.dmCaliper2: return "DrawingModeCaliper2";
          case DrawingModeEnum.dmRectangle: return "DrawingModeClosed.Rectangle";
          case DrawingModeEnum.dmEllipse: return "DrawingModeClosed.Ellipse";
          case DrawingModeEnum.dmCircle3Points: return "DrawingModeClosed.Circle3Points";
          case DrawingModeEnum.dmCircleRadius: return "DrawingModeClosed.CircleRadius";
          case DrawingModeEnum.dmCircleDiameter: return "DrawingModeClosed.CircleDiameter";
          case DrawingModeEnum.dmPolygon: return "DrawingModeClosed.Polygon";
          case DrawingModeEnum.dmPolygonFreeHand: return "DrawingModeClosed.PolygonFreeHand";
          case DrawingModeEnum.dmAssistedPolygon: return "DrawingModeClosed.AssistedPolygon";
          case DrawingModeEnum.dmPolygonsFromRectangles: return "DrawingModeClosed.EasyPolygonFromRectangle";
          case DrawingModeEnum.dmLine: return "DrawingModeOpen.Line";
          case DrawingModeEnum.dmPolyline: return "DrawingModeOpen.Polyline";
          case DrawingModeEnum.dmPolylineFreeHand: return "DrawingModeOpen.PolylineFreeHand";
          case DrawingModeEnum.dmAssistedPolyline: return "DrawingModeOpen.AssistedPolyline";
          case DrawingModeEnum.dmArc3Points: return "DrawingModeOpen.Arc3Points";
          case DrawingModeEnum.dmArcRadius: return "DrawingModeOpen.ArcRadius";
          case DrawingModeEnum.dmArrow: return "DrawingModeOpen.Arrow";
          case DrawingModeEnum.dmDoubleArrow: return "DrawingModeOpen.DoubleArrow";
        }
        // Modes not listed, dmNone among them, fall back to a name such as "DrawingMode[dmNone]".
        return "DrawingMode[" + mode + "]";
      }

      /// <summary>
      /// The drawing toolbar's item of a mode: the command's own name where the toolbar has it.
      /// </summary>
      private static string ToolbarItem(DrawingModeEnum mode)
      {
        switch (mode)
        {
          // These modes get a command with no toolbar input event.
          case DrawingModeEnum.dmNone:
          case DrawingModeEnum.dmPoint:
          case DrawingModeEnum.dmCaliper:
          case DrawingModeEnum.dmCaliper2:
          case DrawingModeEnum.dmArc3Points:
          case DrawingModeEnum.dmArcRadius:
          case DrawingModeEnum.dmArrow:
          case DrawingModeEnum.dmDoubleArrow:
            return null;
        }
        return DrawingModeName(mode);
      }

      private Command New(string name, string toolbarItem, ExecutionEventHandler onExecuting)
      {
        Command command = toolbarItem == null
          ? new Command(new LIString("Command.DrawingTool." + name, true))
          : new Command(new LIString("Command.DrawingTool." + name, true), new InputEvent("Toolbar.DrawingTool." + toolbarItem));
        // Every command starts enabled, including those with no handler.
        command.Enabled = true;
        if (onExecuting != null)
        {
          // A command holds its handlers weakly: the collection keeps these closures alive.
          m_handlers.Add(onExecuting);
          command.Executing += onExecuting;
        }
        // m_items keeps creation order, which is the order Count and the indexer see.
        m_items.Add(command);
        return command;
      }

      private void SelectOne(Command selected, Command other)
      {
        selected.Checked = true;
        other.Checked = false;
      }

      /// <summary>
      /// Checks the commands that show the tool's present state.
      /// </summary>
      internal void UpdateChecks()
      {
        // Returns early until m_useShadow exists; it is the last of the commands set here to be
        // made, so none below is null.
        if (m_tool == null || m_useShadow == null)
          return;
        // Exactly one mode command is checked: the one for the tool's current mode.
        foreach (KeyValuePair<DrawingModeEnum, Command> entry in m_drawingModes)
          entry.Value.Checked = entry.Key == m_tool.DrawingMode;
        foreach (KeyValuePair<PostDrawingModeEnum, Command> entry in m_postDrawingModes)
          entry.Value.Checked = entry.Key == m_tool.PostDrawingMode;
        m_multipleSelectionEnabled.Checked = m_tool.MultipleSelectionEnabled;
        m_multipleSelectionOn.Checked = m_tool.MultipleSelectionEnabled;
        m_multipleSelectionOff.Checked = !m_tool.MultipleSelectionEnabled;
        m_onTheFlySelectionEnabled.Checked = m_tool.OnTheFlySelectionEnabled;
        m_forceFreeHandOn.Checked = m_tool.ForceFreeHand;
        m_forceFreeHandOff.Checked = !m_tool.ForceFreeHand;
        m_cycleThroughSelectionOn.Checked = m_tool.CycleThroughSelectionEnabled;
        m_cycleThroughSelectionOff.Checked = !m_tool.CycleThroughSelectionEnabled;
        m_constrainedDrawingOn.Checked = m_tool.ConstrainedDrawingEnabled;
        m_constrainedDrawingOff.Checked = !m_tool.ConstrainedDrawingEnabled;
        m_chainInterpolationOn.Checked = m_tool.m_chainInterpolationEnabled;
        m_chainInterpolationOff.Checked = !m_tool.m_chainInterpolationEnabled;
        m_useShadow.Checked = m_tool.UseShadow;
      }

      /// <summary>
      /// The constructor fills each map for every defined enum value; only a value outside the enum
      /// throws KeyNotFoundException.
      /// </summary>
      internal ICommand GetDrawingMode(DrawingModeEnum index) { return m_drawingModes[index]; }
      internal ICommand GetPostDrawingMode(PostDrawingModeEnum index) { return m_postDrawingModes[index]; }
      internal ICommand GetEditingMode(EditingModeEnum index) { return m_editingModes[index]; }
      internal ICommand GetBeginDrawing(DrawingModeEnum index) { return m_beginDrawings[index]; }
      internal ICommand GetEndDrawing(DrawingModeEnum index) { return m_endDrawings[index]; }

      public virtual ICommand AddPoint { get { return m_addPoint; } }
      public virtual ICommand CurrentPosition { get { return m_currentPosition; } }
      public virtual ICommand MultipleSelectionEnabled { get { return m_multipleSelectionEnabled; } }
      public virtual ICommand SelectionModeInclusion { get { return m_selectionModeInclusion; } }
      public virtual ICommand SelectionModePartialInclusion { get { return m_selectionModePartialInclusion; } }
      public virtual ICommand OnTheFlySelectionEnabled { get { return m_onTheFlySelectionEnabled; } }
      public virtual ICommand ForceFreeHandOn { get { return m_forceFreeHandOn; } }
      public virtual ICommand ForceFreeHandOff { get { return m_forceFreeHandOff; } }
      public virtual ICommand MultipleSelectionOn { get { return m_multipleSelectionOn; } }
      public virtual ICommand MultipleSelectionOff { get { return m_multipleSelectionOff; } }
      public virtual ICommand CycleThroughSelectionOn { get { return m_cycleThroughSelectionOn; } }
      public virtual ICommand CycleThroughSelectionOff { get { return m_cycleThroughSelectionOff; } }
      public virtual ICommand ConstrainedDrawingOn { get { return m_constrainedDrawingOn; } }
      public virtual ICommand ConstrainedDrawingOff { get { return m_constrainedDrawingOff; } }
      public virtual ICommand ChainInterpolationOn { get { return m_chainInterpolationOn; } }
      public virtual ICommand ChainInterpolationOff { get { return m_chainInterpolationOff; } }
      public virtual ICommand UseShadow { get { return m_useShadow; } }
      public virtual ICommand DeleteSelection { get { return m_deleteSelection; } }
      public virtual ICommand KeepSelection { get { return m_keepSelection; } }
      public virtual ICommand SelectPoint { get { return m_selectPoint; } }
      public virtual ICommand RemovePoint { get { return m_removePoint; } }
      public virtual ICommand InsertPoint { get { return m_insertPoint; } }
      public virtual ICommand EditText { get { return m_editText; } }
      public virtual ICommand RotateSelection { get { return m_rotateSelection; } }
      public virtual ICommand ResetRotationCenter { get { return m_resetRotationCenter; } }

      public virtual int Count
      {
        get { return m_items.Count; }
      }

      public virtual ICommand this[int index]
      {
        get { return m_items[index]; }
        set
        {
          // Replacing an item changes only this list; AddPoint and the other named properties keep
          // returning the commands the constructor made.
          ICommand previous = m_items[index];
          CollectionEventArgs e = new CollectionEventArgs(CollectionEventTypeEnum.cetItemChanging, (long)index, value, previous);
          raise_ItemChanging(this, e);
          m_items[index] = value;
          m_dirty = true;
          // The same event args object goes to both events, with its type switched from changing
          // to changed.
          e.EventType = CollectionEventTypeEnum.cetItemChanged;
          raise_ItemChanged(this, e);
        }
      }

      public virtual int IndexOf(ICommand item)
      {
        return m_items.IndexOf(item);
      }

      public virtual bool Contains(ICommand item)
      {
        return m_items.Contains(item);
      }

      public virtual void Add(ICommand item)
      {
        // Inserting at Count appends.
        Insert(m_items.Count, item);
      }

      public virtual void Insert(int index, ICommand item)
      {
        CollectionEventArgs e = new CollectionEventArgs(CollectionEventTypeEnum.cetItemAdding, (long)index, item);
        raise_ItemAdding(this, e);
        m_items.Insert(index, item);
        m_dirty = true;
        e.EventType = CollectionEventTypeEnum.cetItemAdded;
        raise_ItemAdded(this, e);
      }

      public virtual bool Remove(ICommand item)
      {
        int index = m_items.IndexOf(item);
        // An absent item raises no events.
        if (index < 0)
          return false;
        RemoveAt(index);
        return true;
      }

      public virtual void RemoveAt(int index)
      {
        ICommand item = m_items[index];
        CollectionEventArgs e = new CollectionEventArgs(CollectionEventTypeEnum.cetItemRemoving, (long)index, item);
        raise_ItemRemoving(this, e);
        m_items.RemoveAt(index);
        m_dirty = true;
        e.EventType = CollectionEventTypeEnum.cetItemRemoved;
        raise_ItemRemoved(this, e);
      }

      public virtual void Clear()
      {
        // Clearing raises one pair of events, not one per item.
        CollectionEventArgs e = new CollectionEventArgs(CollectionEventTypeEnum.cetClearing);
        raise_Clearing(this, e);
        m_items.Clear();
        m_dirty = true;
        e.EventType = CollectionEventTypeEnum.cetCleared;
        raise_Cleared(this, e);
      }
    }
  }

  /// <summary>
  /// How the drawing tool selects shapes.
  /// </summary>
  public enum SelectionModeEnum
  {
    smEverything,
    smListMode,
  }

  /// <summary>
  /// When a selected shape may be rotated: always, or by an angle given (rmpAngle).
  /// </summary>
  public enum RotationModeEnum
  {
    rmAlways,
    rmpAngle,
  }

  /// <summary>
  /// The point a selection turns about: the shape's center, or the center of its rotation box.
  /// </summary>
  public enum RotationCenterModeEnum
  {
    rcmShapeCenter,
    rcmRotationBox,
  }
}
