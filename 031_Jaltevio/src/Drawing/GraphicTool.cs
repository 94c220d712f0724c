/*
 * Ties a drawing tool to the image shown in its window and to a shape set stored as an extended
 * property of that image. UpdateImage takes the last image in the window's data, subscribes to it,
 * and fetches or creates the shape set, which SetShapeSet then subscribes to. Events from the
 * drawing tool and the shape set reach the overridable handlers only while the drawing tool's
 * current shape set is this tool's set. GraphicTool supplies the property key and set name, keeps
 * pasted shapes' own settings, and sets alignment and post-drawing mode when its set becomes
 * current.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;


using Jaltevio.Images;

using Jaltevio.Drawing;

using Jaltevio.System;
using Jaltevio.System.Collections;
using PropertyChangingEventHandler = Jaltevio.System.PropertyChangingEventHandler;
using PropertyChangedEventHandler = Jaltevio.System.PropertyChangedEventHandler;

using Jaltevio.Geometry;



namespace Jaltevio.Drawing
{
  #region class GraphicTool
  
  /// <summary>
  /// Class encapsulating IDrawingTool for proper functioning with Jaltevio.
  /// </summary>
  public class GraphicTool : InteractiveShapesToolBase
  {
    #region GraphicTool

    public GraphicTool()
    {
      // Unlike the base, which leaves the value null, this tool starts with a last drawing mode
      // already set.
      m_lastDrawingMode = DrawingModeEnum.dmPolygonsFromRectangles;
    }
    #endregion

    #region Overridden

    protected override LIString ShapeSetPropertyName()
    {
      return m_shapeSetPropertyName;
    }
    protected override LIString ShapeSetName()
    {
      return m_shapeSetName;
    }
    /// <summary>
    /// The base call runs first, so the drawing mode is recorded before the early return. The rest
    /// applies only while this tool's set is the drawing tool's current set.
    /// </summary>
    protected override void OnDrawingToolPropertyChanged(object sender, IPropertyChangedEventArgs e)
    {
      base.OnDrawingToolPropertyChanged(sender, e);
      if (DrawingTool.CurrentShapeSet != ShapeSet)
        return;
      // When the drawing tool switches to this set, it gets standard coordinate alignment and
      // returns to selection after each drawing.
      if (e.PropertyName == "CurrentShapeSet")
      {
        DrawingTool.CoordinatesAlignment = CoordinatesAlignmentEnum.caStandard;
        DrawingTool.PostDrawingMode = PostDrawingModeEnum.pdmSelect;
      }
    }
    /// <summary>
    /// Unlike the base Paste, this keeps the shape's own graphic properties. It returns the set's
    /// last item rather than the argument.
    /// </summary>
    protected override IShapeND Paste(IShapeND shape)
    {
      m_shapeSet.Add(shape);
      return m_shapeSet[m_shapeSet.Count - 1];
    }
    #endregion

    #region ShapeSetName

    /// <summary>
    /// Extended property key under which the shape set is stored on the image; one value shared by
    /// every GraphicTool.
    /// </summary>
    protected static LIString m_shapeSetPropertyName = new LIString(@"Internal.Property.Image.InteractiveGraphics", false);
    /// <summary>
    /// Name given to a shape set created for an image that has none.
    /// </summary>
    protected static LIString m_shapeSetName = new LIString(@"ShapeSet.Name.Graphics");
    #endregion
  }

  #endregion

  #region class InteractiveShapesToolBase

  /// <summary>
  /// Base class for Interactive tools
  /// </summary>
  public abstract class InteractiveShapesToolBase : Component, IInteractiveShapesTool, IPropertyChangeEvents
  {
    /// <summary>
    /// Creates a tool
    /// </summary>
    public InteractiveShapesToolBase()
    {
      // One settings object of each kind. This collection is assigned as the graphic properties of
      // every shape set that GetShapeSet creates.
      m_graphicProperties.Add(new StandardProperties());
      m_graphicProperties.Add(new TextProperties());
      m_graphicProperties.Add(new ArrowProperties());
      m_graphicProperties.Add(new PointProperties());
      m_graphicProperties.Add(new CenterProperties());
      m_graphicProperties.Add(new EllipseProperties());
    }

    /// <summary>
    /// Gets the name of the image property holding the shape set.
    /// </summary>
    protected abstract LIString ShapeSetPropertyName();
    /// <summary>
    /// Gets the name given to a new shape set.
    /// </summary>
    protected abstract LIString ShapeSetName();

    #region Events

    /// <summary>
    /// Occurs when property changing.
    /// </summary>
    public event PropertyChangingEventHandler PropertyChanging
    {
      // The handler list is created on the first subscription. Removing a handler before any has
      // been added does nothing.
      add { if (m_propertyChanging == null) m_propertyChanging = new WeakMulticastDelegate(); m_propertyChanging.Add(value); }
      remove { if (m_propertyChanging != null) m_propertyChanging.Remove(value); }
    }

    /// <summary>
    /// Ocuurs when property changed.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged
    {
      add { if (m_propertyChanged == null) m_propertyChanged = new WeakMulticastDelegate(); m_propertyChanged.Add(value); }
      remove { if (m_propertyChanged != null) m_propertyChanged.Remove(value); }
    }

    #endregion

    #region Properties

    /// <summary>
    /// Gets the shape set.
    /// </summary>
    public IShapeSet ShapeSet
    {
      get { return m_shapeSet; }
    }

    /// <summary>
    /// Gets or sets the current shape.
    /// </summary>
    public IShapeND CurrentShape
    {
      get { return m_currentShape; }
      // The string names SetCurrentShapeInternal, so renaming that method needs this literal
      // changed too.
      set { PropertyChangeEventsHelper.Assign(this, "CurrentShape", "SetCurrentShapeInternal", value, m_propertyChanging, m_propertyChanged); }
    }

    /// <summary>
    /// Gets or sets graphic properties.
    /// </summary>
    /// <value>Graphic properties.</value>
    public IGraphicPropertiesCollection GraphicProperties
    {
      get { return m_graphicProperties; }
      // The string names the backing field m_graphicProperties and must follow any rename of it.
      set { PropertyChangeEventsHelper.Assign(this, "GraphicProperties", "m_graphicProperties", value, m_propertyChanging, m_propertyChanged); }
    }

    /// <summary>
    /// Gets or sets the last drawing mode.
    /// </summary>
    public DrawingModeEnum? LastDrawingMode
    {
      get { return m_lastDrawingMode; }
    }

    /// <summary>
    /// Gets ot sets whether image is enabled for drawing.
    /// </summary>
    public bool Enabled
    {
      get { return m_enabled; }
      // The string names the backing field m_enabled.
      set { PropertyChangeEventsHelper.Assign(this, "Enabled", "m_enabled", value, m_propertyChanging, m_propertyChanged); }
    }
    #endregion

    #region Drawing Interface

    /// <summary>
    /// Pastes shapes to attached shape set
    /// </summary>
    /// <param name="shapes">collection of shape to paste to shape set</param>
    public void Paste(IShapeCollection shapes)
    {
      // Nothing is pasted while no image, and so no shape set, is attached. Each shape goes
      // through the overridable single-shape Paste.
      if (m_shapeSet != null)
      {
        foreach (IShapeND shape in shapes)
        {
          Paste(shape);
        }
      }
    }

    /// <summary>
    /// Gets attached image.
    /// </summary>
    /// <value>Attached image.</value>
    public IImage Image
    {
      // The image is held through a WeakReference, so this is null when none is attached or after
      // the image has been collected.
      get { return m_image.Target as IImage; }
    }

    #endregion

    #region Methods

    #region Overridable

    /// <summary>
    /// On DrawingToolDrawing event
    /// </summary>
    protected virtual void OnDrawingToolDrawing(object sender, EventArgs e)
    {
    }
    /// <summary>
    /// On DrawingToolDrawn event
    /// </summary>
    protected virtual void OnDrawingToolDrawn(object sender, EventArgs e)
    {
    }
    /// <summary>
    /// On drawing tool selection changed event
    /// </summary>
    protected virtual void OnSelectionChanged(object sender, ICollectionEventArgs e)
    {
    }
    /// <summary>
    /// Update shape display
    /// </summary>
    protected virtual void Update(IShapeND shape)
    {
    }
    /// <summary>
    /// Paste shape
    /// </summary>
    /// <param name="shape">shape to paste</param>
    /// <returns><see cref="IShapeND"/> pasted shape.</returns>
    protected virtual IShapeND Paste(IShapeND shape)
    {
      (shape as IDrawable).GraphicPropertiesCollection = null;
      // The shape's own settings were cleared just before, so the pasted shape carries none of its
      // own. The set's last item is returned rather than the argument.
      m_shapeSet.Add(shape);
      return m_shapeSet[m_shapeSet.Count - 1];
    }
    #endregion

    #region Set Drawing Tool, Set Shape Set, Set Current Shape, On Image Property Changed

    /// <summary>
    /// Gets or sets the associated drawing tool.
    /// </summary>
    /// <value>The associated drawing tool.</value>
    public IDrawingTool DrawingTool
    {
      get 
      {
        // A tool created here by the getter receives no event subscriptions; only SetDrawingTool
        // attaches them and looks up the image.
        if (m_drawingTool == null)
          m_drawingTool = new DrawingTool()
          {
            RotationMode = RotationModeEnum.rmpAngle,
            RotationCenterMode = RotationCenterModeEnum.rcmRotationBox
          };
        return m_drawingTool; 
      }
      // Routed through the helper to SetDrawingTool by name, so that method must keep this name.
      set { PropertyChangeEventsHelper.Assign(this, "DrawingTool", "SetDrawingTool", value, m_propertyChanging, m_propertyChanged); }
    }

    /// <summary>
    /// Sets drawing tool
    /// </summary>
    /// <param name="value"><see cref="Jaltevio.Geometry.IDrawingTool"/>.</param>
    protected void SetDrawingTool(IDrawingTool value)
    {
      // Unsubscribe old drawing tool
      if (m_drawingTool != null)
      {
        (m_drawingTool as IPropertyChangeEvents).PropertyChanged -= new PropertyChangedEventHandler(OnDrawingToolPropertyChangedInternal);
        m_drawingTool.Drawing -= new EventHandler(OnDrawingToolDrawingInternal);
        m_drawingTool.Drawn -= new EventHandler(OnDrawingToolDrawnInternal);
        (m_drawingTool.Selection as ICollectionEvents).ItemAdded -= new CollectionEventHandler(OnSelectionChangedInternal);
        (m_drawingTool.Selection as ICollectionEvents).ItemRemoved -= new CollectionEventHandler(OnSelectionChangedInternal);
        (m_drawingTool.Selection as ICollectionEvents).ItemChanged -= new CollectionEventHandler(OnSelectionChangedInternal);
        (m_drawingTool.Selection as ICollectionEvents).Cleared -= new CollectionEventHandler(OnSelectionChangedInternal);
        // The window handler is detached only when a window exists, matching the conditional
        // attach below.
        if (m_drawingTool.Window != null) (m_drawingTool.Window as IPropertyChangeEvents).PropertyChanged -= new PropertyChangedEventHandler(OnWindowPropertyChanged);
      }
      // Create default drawing tool
      if (value == null)
        value = new DrawingTool()
        {
          RotationMode = RotationModeEnum.rmpAngle,
          RotationCenterMode = RotationCenterModeEnum.rcmRotationBox
        };
      // Assigment
      m_drawingTool = value;
      // Subscribe new drawing
      (m_drawingTool as IPropertyChangeEvents).PropertyChanged += new PropertyChangedEventHandler(OnDrawingToolPropertyChangedInternal);
      // A null value has already been replaced by a default tool above, so m_drawingTool is never
      // null from here on.
      m_drawingTool.Drawing += new EventHandler(OnDrawingToolDrawingInternal);
      m_drawingTool.Drawn += new EventHandler(OnDrawingToolDrawnInternal);
      (m_drawingTool.Selection as ICollectionEvents).ItemAdded += new CollectionEventHandler(OnSelectionChangedInternal);
      (m_drawingTool.Selection as ICollectionEvents).ItemRemoved += new CollectionEventHandler(OnSelectionChangedInternal);
      (m_drawingTool.Selection as ICollectionEvents).ItemChanged += new CollectionEventHandler(OnSelectionChangedInternal);
      (m_drawingTool.Selection as ICollectionEvents).Cleared += new CollectionEventHandler(OnSelectionChangedInternal);
      // The window handler lets a change of the window's Data re-resolve the image. UpdateImage
      // then runs for the new tool, its window and image.
      if (m_drawingTool.Window != null) (m_drawingTool.Window as IPropertyChangeEvents).PropertyChanged += new PropertyChangedEventHandler(OnWindowPropertyChanged);
      // Set image
      UpdateImage();
    }
    /// <summary>
    /// Sets shape set.
    /// </summary>
    /// <param name="value">Shape set to set</param>
    protected virtual void SetShapeSet(IShapeSet value)
    {
      // Re-assigning the current set is a no-op, which keeps the handlers from being attached
      // twice.
      if (m_shapeSet == value)
        return;
      if (m_shapeSet != null)
      {
        (m_shapeSet as ICollectionEvents).ItemAdded -= new CollectionEventHandler(OnShapeSetChangedInternal);
        (m_shapeSet as ICollectionEvents).ItemRemoved -= new CollectionEventHandler(OnShapeSetChangedInternal);
        (m_shapeSet as ICollectionEvents).ItemChanged -= new CollectionEventHandler(OnShapeSetChangedInternal);
        (m_shapeSet as ICollectionEvents).Cleared -= new CollectionEventHandler(OnShapeSetChangedInternal);
      }
      // Selection of drawing tool can not contain shapes from old set
      if (m_shapeSet != null && m_drawingTool.CurrentShapeSet == m_shapeSet) m_drawingTool.Selection.Clear();
      // The selection is cleared above only when the old set is the drawing tool's current set. In
      // that case m_drawingTool must already be non-null.
      m_shapeSet = value;
      if (m_shapeSet != null)
      {
        (m_shapeSet as ICollectionEvents).ItemAdded += new CollectionEventHandler(OnShapeSetChangedInternal);
        (m_shapeSet as ICollectionEvents).ItemRemoved += new CollectionEventHandler(OnShapeSetChangedInternal);
        (m_shapeSet as ICollectionEvents).ItemChanged += new CollectionEventHandler(OnShapeSetChangedInternal);
        (m_shapeSet as ICollectionEvents).Cleared += new CollectionEventHandler(OnShapeSetChangedInternal);
      }
    }
    /// <summary>
    /// Sets current shape.
    /// </summary>
    /// <param name="value">Shape to set</param>
    protected void SetCurrentShapeInternal(IShapeND value)
    {
      // Setting the same shape again does nothing; otherwise handlers move from the old shape to
      // the new one.
      if (value == m_currentShape)
        return;
      if (m_currentShape != null)
      {
        (m_currentShape as IPropertyChangeEvents).PropertyChanged -= new PropertyChangedEventHandler(OnCurrentShapePropertyChanged);
        m_currentShape.Moved -= new MoveEventHandler(OnCurrentShapeMovedOrResized);
      }
      m_currentShape = value;
      if (m_currentShape != null)
      {
        (m_currentShape as IPropertyChangeEvents).PropertyChanged += new PropertyChangedEventHandler(OnCurrentShapePropertyChanged);
        m_currentShape.Moved += new MoveEventHandler(OnCurrentShapeMovedOrResized);
        // Only a non-null new shape triggers an immediate Update. Clearing the current shape does
        // not.
        Update(m_currentShape);
      }
    }
    /// <summary>
    /// On drawing tool property changed internal
    /// </summary>
    protected virtual void OnDrawingToolPropertyChangedInternal(object sender, IPropertyChangedEventArgs e)
    {
      // On a window change, the handler moves from the previous window, taken from the event's
      // previous value, to the new one. The image is then re-resolved because it comes from the
      // window's data.
      if (e.PropertyName == "Window")
      {
        if (e.PreviousValue != null)
        {
          (e.PreviousValue as IPropertyChangeEvents).PropertyChanged -= new PropertyChangedEventHandler(OnWindowPropertyChanged);
        }
        if (m_drawingTool.Window != null)
        {
          (m_drawingTool.Window as IPropertyChangeEvents).PropertyChanged += new PropertyChangedEventHandler(OnWindowPropertyChanged);
        }
        UpdateImage();
      }
      // Every property change, including Window, reaches the overridable handler.
      OnDrawingToolPropertyChanged(sender, e);
    }
    /// <summary>
    /// On drawing tool property changed
    /// </summary>
    protected virtual void OnDrawingToolPropertyChanged(object sender, IPropertyChangedEventArgs e)
    {
      // Only modes other than dmNone are recorded, and only while this set is current. Example:
      // switching from a polygon mode to dmNone leaves LastDrawingMode on the polygon mode.
      if (DrawingTool.CurrentShapeSet == ShapeSet && e.PropertyName == "DrawingMode" && DrawingTool.DrawingMode != DrawingModeEnum.dmNone)
      {
        m_lastDrawingMode = DrawingTool.DrawingMode;
      }
    }
    /// <summary>
    /// On shape set changed.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e"><see cref="Jaltevio.System.Collections.ICollectionEventArgs"/> 
    /// instance containing the event data.</param>
    protected virtual void OnShapeSetChanged(object sender, ICollectionEventArgs e)
    {
    }
    /// <summary>
    /// On image property changed
    /// </summary>
    protected virtual void OnImagePropertyChanged(IPropertyChangedEventArgs e)
    {
      // Changes to ExtendedProperties, Saved, ROI and DisableEvents are ignored. Any other image
      // change refreshes the current shape, and Update may receive null.
      if (e.PropertyName == "ExtendedProperties")
        return;
      if (e.PropertyName == "Saved")
        return;
      if (e.PropertyName == "ROI")
        return;
      if (e.PropertyName == "DisableEvents")
        return;
      Update(m_currentShape);
    }
    /// <summary>
    /// Gets shape set.
    /// </summary>
    /// <param name="im">Image <see cref="Jaltevio.Images.IImage"/>.</param>
    /// <returns> <see cref="Jaltevio.Geometry.IShapeSet"/></returns>
    protected virtual IShapeSet GetShapeSet(IImage im)
    {
      IImage wi = im;
      if (wi != null)
      {
        IShapeSet ss;
        // A first call for an image creates the set, gives it the tool's graphic properties and
        // name, hides it from the title bar, and stores it on the image. Later calls read back
        // that stored set and set the flag again.
        if (ExtendedPropertiesHelper.Find(wi, ShapeSetPropertyName()) == null)
        {
          ss = new ShapeSet();
          (ss as IDrawable).GraphicPropertiesCollection = GraphicProperties;
          ExtendedPropertiesHelper.Name[ss] = ShapeSetName();
          ExtendedPropertiesHelper.SetValue(ss, m_showInTitleBarPropertyName, false);
          ExtendedPropertiesHelper.SetValue(wi, ShapeSetPropertyName(), ss);
        }
        else
        {
          ss = ExtendedPropertiesHelper.Value[wi, ShapeSetPropertyName()] as IShapeSet;
          ExtendedPropertiesHelper.SetValue(ss, m_showInTitleBarPropertyName, false);
        }
        return ss;
      }
      // No image means no shape set.
      return null;
    }

    #endregion

    #endregion

    private void OnDrawingToolDrawingInternal(object sender, EventArgs e)
    {
      // A drawing tool's events are forwarded only while its current shape set is this tool's set;
      // the same filter applies to the handlers below.
      if (m_drawingTool.CurrentShapeSet != m_shapeSet)
        return;
      OnDrawingToolDrawing(sender, e);
    }
    private void OnDrawingToolDrawnInternal(object sender, EventArgs e)
    {
      if (m_drawingTool.CurrentShapeSet != m_shapeSet)
        return;
      OnDrawingToolDrawn(sender, e);
    }
    private void OnSelectionChangedInternal(object sender, ICollectionEventArgs e)
    {
      if (m_drawingTool.CurrentShapeSet != m_shapeSet)
        return;
      OnSelectionChanged(sender, e);
    }
    private void OnWindowPropertyChanged(object sender, IPropertyChangedEventArgs e)
    {
      if (e.PropertyName == "Data")
      {
        // Only a change of the window's Data can change which image is shown.
        UpdateImage();
      }
    }
    private void OnShapeSetChangedInternal(object sender, ICollectionEventArgs e)
    {
      // Shape set changes can arrive before any drawing tool is set, so the handler returns early
      // in that case.
      if (m_drawingTool == null)
        return;
      if (m_drawingTool.CurrentShapeSet != m_shapeSet)
        return;
      IExtendedProperty ep = ExtendedPropertiesHelper.Find(m_image.Target, ShapeSetPropertyName());
      if (ep != null)
      {
        // Example: after the last shape is removed the count is 0 and the property is set to
        // epfNone. Adding one shape makes it epfVisible again.
        ep.ExtendedPropertyFeatures = (m_shapeSet as ICollection<IShapeND>).Count > 0 ? ExtendedPropertyFeaturesEnum.epfVisible : ExtendedPropertyFeaturesEnum.epfNone;
      }
      OnShapeSetChanged(sender, e);
    }
    private void OnCurrentShapePropertyChanged(object sender, IPropertyChangedEventArgs e)
    {
      // EditingMode changes skip the refresh. Any other property change, move or resize updates
      // the shape.
      if (e.PropertyName == "EditingMode")
        return;
      Update(m_currentShape);
    }
    private void OnCurrentShapeMovedOrResized(object sender, IMoveEventArgs e)
    {
      Update(m_currentShape);
    }
    private void OnImagePropertyChangedInternal(object sender, IPropertyChangedEventArgs e)
    {
      OnImagePropertyChanged(e);
    }

    /// <summary>
    /// Updates image.
    /// Searchs for image in shared data.
    /// </summary>
    private void UpdateImage()
    {
      IImage im = null;
      if (m_drawingTool.Window != null)
      {
        // The loop scans from the end, so the last IImage in the window's data wins.
        for (int i = m_drawingTool.Window.Data.Count - 1; i >= 0; i--)
        {
          object item = m_drawingTool.Window.Data[i];
          if (item is IImage)
          {
            im = item as IImage;
            break;
          }
        }
      }

      // Work happens only when the image actually changes. The handler moves to the new image, the
      // weak reference is updated, and the shape set is fetched or created, becoming null with no
      // image.
      if (im != m_image.Target)
      {
        if (m_image.Target != null)
        {
          (m_image.Target as IPropertyChangeEvents).PropertyChanged -= new PropertyChangedEventHandler(OnImagePropertyChangedInternal);
        }
        m_image.Target = im;
        if (m_image.Target != null)
        {
          (im as IPropertyChangeEvents).PropertyChanged += new PropertyChangedEventHandler(OnImagePropertyChangedInternal);
        }
        SetShapeSet(im != null ? GetShapeSet(im) : null);
      }
    }

    /// <summary>
    /// Key of the flag that GetShapeSet sets to false on every shape set it returns.
    /// </summary>
    protected static LIString m_showInTitleBarPropertyName = new LIString(@"Property.Object.ShowInTitleBar");
    #region Data Members

    private IDrawingTool m_drawingTool;
    /// <summary>
    /// Holds the image without keeping it alive. Read it through Target, which may be null.
    /// </summary>
    protected WeakReference m_image = new WeakReference(null);
    /// <summary>
    /// Null while no image is attached.
    /// </summary>
    protected IShapeSet m_shapeSet = null;

    protected IShapeND m_currentShape;
    protected bool m_enabled = true;
    /// <summary>
    /// Stays null in the base class until a drawing mode other than dmNone is recorded.
    /// </summary>
    protected DrawingModeEnum? m_lastDrawingMode;
    private IGraphicPropertiesCollection m_graphicProperties = new GraphicPropertiesCollection();

    protected WeakMulticastDelegate m_propertyChanging;
    protected WeakMulticastDelegate m_propertyChanged;
    #endregion
  }
  #endregion
}
