/*
 * Provides a button, tied to a function method, for drawing one shape on a 2D image and keeping
 * mirrored copies of it in the same shape set, as chosen by the flags from the symmetries editor.
 * When the method's Selected property turns true, the button subscribes to the main form, image
 * editor and symmetries editor events. Update then decides whether the shape tool is active for
 * the current image view, and EventsHandled hooks or unhooks the drawing tool and shape set
 * events. Each draw, move, resize or symmetry change goes through UpdateSymmetricalShapes. That
 * method keeps only the edited shape and inserts mirrored clones at index 0, so the edited shape
 * ends up last, which is why other code reads m_shapeSet[Count - 1].
 */
#region Using directives

using Jaltevio;
using Jaltevio.Geometry;
using Jaltevio.System;
using Jaltevio.System.Collections;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ICloneable = System.ICloneable;

#endregion

namespace Aphelion4.Interactors
{
  public class FrequencyFilterInteractor : Button, Jaltevio.System.Functions.IMethodInteractor
  {
    #region Public methods

    /// <summary>
    /// Later handlers use the three editors without null checks, so the arguments at these indices
    /// must use the image, shape and flags-enum editor types.
    /// </summary>
    public FrequencyFilterInteractor(Jaltevio.System.Functions.FunctionView.Method method, int imageArgIndex, int shapeArgIndex, int symmetriesArgIndex)
    {
      Height = 23;
      Enabled = false;
      Text = Library.LocalizedString("FrequencyFilterInteractor.Center Shape");

      m_method = method;
      m_imageArgIndex = imageArgIndex;
      m_shapeArgIndex = shapeArgIndex;
      m_symmetriesArgIndex = symmetriesArgIndex;
      m_imageEditor = method.Editor(imageArgIndex) as Jaltevio.Images.ImageArgumentEditor;
      m_shapeEditor = method.Editor(shapeArgIndex) as Jaltevio.Geometry.ShapeArgumentEditor;
      m_symmetriesEditor = method.Editor(symmetriesArgIndex) as Jaltevio.System.FlagsEnumArgumentEditor;
      m_imageCenter = new CoordinatesD(Jaltevio.Geometry.AxisEnum.XY);

      method.PropertyChanged += new Jaltevio.System.PropertyChangedEventHandler(OnMethodPropertyChanged);

      // Takes the first InteractiveShapesTools instance. m_shapeSet is that tool's shape set, so
      // shapes drawn with the shape argument tool land in it.
      m_interactiveShapesTools = Application.Instance.Get<Aphelion4.Tools.InteractiveShapesTools>(true)[0];
      m_shapeSet = m_interactiveShapesTools == null ? null : m_interactiveShapesTools.ShapeArgumentTool.ShapeSet as ShapeSet;

      // Registering with the method lets the method reach this interactor, for example to call
      // Clone.
      method.Interactors.Add(this);
    }

    /// <summary>
    /// Builds a fresh interactor on the cloned method with the same argument indices; its
    /// constructor adds it to the clone's Interactors.
    /// </summary>
    public Jaltevio.System.Functions.IMethodInteractor Clone(Jaltevio.System.Functions.FunctionView.Method clonedMethod)
    {
      return new FrequencyFilterInteractor(clonedMethod, m_imageArgIndex, m_shapeArgIndex, m_symmetriesArgIndex);
    }

    /// <summary>
    /// Moves the shape so its bounding-box centre sits on the image centre. Example: a 256x256
    /// image and a box with left 10, right 50, top 20, bottom 60 have centre (30,40), so the move
    /// is (98,88). The button is enabled only while the set holds exactly one shape, so index 0 is
    /// that shape.
    /// </summary>
    protected override void OnClick(EventArgs e)
    {
      base.OnClick(e);

      Jaltevio.Drawing.RectangleD bbox = (m_shapeSet[0] as Jaltevio.Geometry.TwoD.IShape).BoundingBox;
      float moveX = (Image.Size.X.Value / 2.0f) - ((float)(bbox.Left + bbox.Right) / 2.0f);
      float moveY = (Image.Size.Y.Value / 2.0f) - ((float)(bbox.Top + bbox.Bottom) / 2.0f);
      (m_shapeSet[0] as Jaltevio.Geometry.TwoD.IShape).Move(new Jaltevio.Drawing.SizeD(moveX, moveY));
    }
    #endregion

    #region Private methods

    private void OnMethodPropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
    {
      // Only Selected matters. Handlers are added on selection and removed on deselection;
      // removing works because the new delegates compare equal to the added ones when they share
      // the same target and method.
      if (e.PropertyName == "Selected")
      {
        if (m_method.Selected)
        {
          // The drawing tool is fetched once, on first selection, and its selection handlers are
          // attached only then.
          if (m_drawingTool == null)
          {
            m_drawingTool = Application.Instance.Get<Jaltevio.Drawing.IDrawingTool>(true)[0];
            (m_drawingTool.Selection as ICollectionEvents).ItemAdded += new CollectionEventHandler(OnSelectionChanged);
            (m_drawingTool.Selection as ICollectionEvents).ItemRemoved += new CollectionEventHandler(OnSelectionChanged);
            (m_drawingTool.Selection as ICollectionEvents).Cleared += new CollectionEventHandler(OnSelectionChanged);
          }

          Application.MainForm.PropertyChanging += new Jaltevio.System.PropertyChangingEventHandler(OnMainFormPropertyChanging);
          Application.MainForm.PropertyChanged += new Jaltevio.System.PropertyChangedEventHandler(OnMainFormPropertyChanged);
          m_imageEditor.ValueChanged += new EventHandler(OnImageEditorValueChanged);
          m_symmetriesEditor.ValueChanged += new EventHandler(OnSymmetriesEditorValueChanged);
          Image = m_imageEditor.Value as Jaltevio.Images.IImage;
          // The argument value becomes the last shape in the set, or null when the set is empty.
          m_shapeEditor.Value = m_shapeSet.Count > 0 ? m_shapeSet[m_shapeSet.Count - 1] : null;
        }
        else
        {
          Application.MainForm.PropertyChanging -= new Jaltevio.System.PropertyChangingEventHandler(OnMainFormPropertyChanging);
          Application.MainForm.PropertyChanged -= new Jaltevio.System.PropertyChangedEventHandler(OnMainFormPropertyChanged);
          m_imageEditor.ValueChanged -= new EventHandler(OnImageEditorValueChanged);
          m_symmetriesEditor.ValueChanged -= new EventHandler(OnSymmetriesEditorValueChanged);
          // Setting Image to null removes the shape set from the old image's view data.
          Image = null;
        }
        Update();
      }
    }

    private void OnSelectionChanged(object sender, ICollectionEventArgs e)
    {
    }

    /// <summary>
    /// Held through a WeakReference so the interactor does not keep the image alive; the getter
    /// returns null once the image is collected.
    /// </summary>
    Jaltevio.Images.IImage Image
    {
      get
      {
        return m_image.Target as Jaltevio.Images.IImage;
      }

      set
      {
        // Returns early when the image is unchanged. Otherwise it clears any 2D error, detaches
        // the shape set from the old image's view, stores the new image and raises the error again
        // if the new image is not 2D.
        var oldImage = Image;
        if (value == oldImage)
          return;

        m_errorProvider.SetError(this, "");
        if (oldImage != null)
        {
          if (Application.ImageView(oldImage) != null)
          {
            Application.ImageView(oldImage).Data.Remove(m_interactiveShapesTools.ShapeArgumentTool.ShapeSet);
          }
        }

        m_image.Target = value;
        if (value != null)
        {
          // This checks the view of the new image, so the view is switched only when the new
          // image is displayed.
          if (Application.ImageView(Image) != null)
          {
            Application.MainForm.CurrentImageView = Application.ImageView(Image);
          }
          if (Image.Size.SpatialDimension() != 2)
          {
            m_errorProvider.SetError(this, Library.LocalizedString("FrequencyFilterInteractor.Interactive drawing is only available for 2D images"));
          }
        }
      }
    }

    /// <summary>
    /// Before the current view changes, the shape argument tool is cleared as CurrentTool; Update
    /// after the change makes it current again only when the new view shows the input image.
    /// </summary>
    private void OnMainFormPropertyChanging(object sender, Jaltevio.System.IPropertyChangingEventArgs e)
    {
      if (e.PropertyName == "CurrentImageView")
      {
        if (m_interactiveShapesTools.CurrentTool == m_interactiveShapesTools.ShapeArgumentTool)
        {
          m_interactiveShapesTools.CurrentTool = null;
        }
      }
    }
 
    private void OnMainFormPropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
    {
      if (e.PropertyName == "CurrentImageView")
      {
        Update();
      }
    }

    /// <summary>
    /// Interaction is active only when the method is selected and the input image's view is the
    /// current one. Example: if the user switches to another image's view, the else branch disables
    /// the button and the tool.
    /// </summary>
    private void Update()
    {
      var inputImage = m_imageEditor.Value as Jaltevio.Images.IImage;
      var isCurrentImageView = inputImage != null && Application.ImageView(inputImage) == Application.MainForm.CurrentImageView;
      if (m_method.Selected && isCurrentImageView)
      {
        // Exactly one shape means no mirrors exist, and only then can the button centre it.
        Enabled = m_shapeSet.Count == 1;
        m_interactiveShapesTools.ShapeArgumentTool.Enabled = true;
        m_interactiveShapesTools.CurrentTool = m_interactiveShapesTools.ShapeArgumentTool;
        if (m_shapeSet.Count == 0)
        {
          // With no shape yet, the drawing mode is the last one used, or rectangle, so the user
          // can start drawing.
          m_drawingTool.DrawingMode = m_interactiveShapesTools.ShapeArgumentTool.LastDrawingMode ?? Jaltevio.Drawing.DrawingModeEnum.dmRectangle;
        }
        else
        {
          // With a shape present, the mirrors are rebuilt and the last shape is put in select mode
          // as the only selection.
          UpdateSymmetricalShapes(m_shapeSet[m_shapeSet.Count - 1]);
          m_drawingTool.DrawingMode = Jaltevio.Drawing.DrawingModeEnum.dmSelect;
          m_drawingTool.Selection.Clear();
          m_drawingTool.Selection.Add(m_shapeSet[m_shapeSet.Count - 1]);
        }
        EventsHandled = true;
      }
      else
      {
        Enabled = false;
        m_interactiveShapesTools.ShapeArgumentTool.Enabled = false;
        // The shape set is detached from the image view only when the method is deselected, not
        // when another view merely becomes current.
        if (!m_method.Selected && inputImage != null)
        {
          if (Application.ImageView(inputImage) != null)
          {
            Application.ImageView(inputImage).Data.Remove(m_interactiveShapesTools.ShapeArgumentTool.ShapeSet);
          }
        }
        // Setting EventsHandled to false while it is already false returns at once, so this branch
        // never touches m_drawingTool even if it was never fetched.
        EventsHandled = false;
      }
    }

    /// <summary>
    /// Write-only switch. Old handlers are removed before the flag changes, and setting the same
    /// value does nothing, so handlers are never attached twice.
    /// </summary>
    public bool EventsHandled
    {
      set
      {
        if (value == m_eventsHandled)
          return;
        if (m_eventsHandled)
        {
          m_drawingTool.Drawn -= new EventHandler(OnDrawingToolDrawn);
          m_drawingTool.Moved -= new EventHandler(OnDrawingToolMovedOrResized);
          m_drawingTool.Resized -= new EventHandler(OnDrawingToolMovedOrResized);
          m_shapeSet.ItemAdded -= new CollectionEventHandler(OnShapeSetItemAdded);
          m_shapeSet.ItemRemoved -= new CollectionEventHandler(OnShapeSetItemRemoved);
        }
        m_eventsHandled = value;
        if (m_eventsHandled)
        {
          m_drawingTool.Drawn += new EventHandler(OnDrawingToolDrawn);
          m_drawingTool.Moved += new EventHandler(OnDrawingToolMovedOrResized);
          m_drawingTool.Resized += new EventHandler(OnDrawingToolMovedOrResized);
          m_shapeSet.ItemAdded += new CollectionEventHandler(OnShapeSetItemAdded);
          m_shapeSet.ItemRemoved += new CollectionEventHandler(OnShapeSetItemRemoved);
        }
      }
    }

    private void OnImageEditorValueChanged(object sender, EventArgs e)
    {
      Image = m_imageEditor.Value as Jaltevio.Images.IImage;
      Update();
    }

    private void OnSymmetriesEditorValueChanged(object sender, EventArgs e)
    {
      if (m_shapeSet.Count > 0)
      {
        UpdateSymmetricalShapes(m_shapeSet[m_shapeSet.Count - 1]);
      }
    }

    /// <summary>
    /// Drawing a new shape rebuilds the mirrors from the last shape in the set.
    /// </summary>
    private void OnDrawingToolDrawn(object sender, EventArgs e)
    {
      if (m_drawingTool.CurrentShapeSet.Count == 0)
        return;
      UpdateSymmetricalShapes(m_shapeSet[m_shapeSet.Count - 1]);
    }

    /// <summary>
    /// A move or resize rebuilds the mirrors from the first selected shape.
    /// </summary>
    private void OnDrawingToolMovedOrResized(object sender, EventArgs e)
    {
      if (m_drawingTool.Selection.Count == 0)
        return;
      UpdateSymmetricalShapes(m_drawingTool.Selection[0]);
    }

    /// <summary>
    /// Enabled is recalculated even during internal edits, but the argument value is left alone
    /// while m_skipEvent is set, so inserted mirrors never become the value.
    /// </summary>
    private void OnShapeSetItemAdded(object sender, ICollectionEventArgs e)
    {
      Enabled = m_shapeSet.Count == 1;
      if (m_skipEvent)
        return;
      m_shapeEditor.Value = m_shapeSet[m_shapeSet.Count - 1];
    }

    /// <summary>
    /// Outside internal edits, removing any shape empties the whole set and clears the argument
    /// value.
    /// </summary>
    private void OnShapeSetItemRemoved(object sender, ICollectionEventArgs e)
    {
      Enabled = false;
      if (m_skipEvent)
        return;
      m_shapeSet.Clear();
      m_shapeEditor.Value = null;
    }

    /// <summary>
    /// Does nothing without an image. The ItemAdded and ItemRemoved handlers read m_skipEvent,
    /// which is passed to PropertyRestore with true around these edits.
    /// </summary>
    private void UpdateSymmetricalShapes(IShapeND shape)
    {
      if (Image == null)
        return;

      var symmetries = (Jaltevio.Images.Frequency.SymmetriesEnum)m_symmetriesEditor.Value;
      using (new Jaltevio.System.PropertyRestore(this, "m_skipEvent", true))
      {
        // The centre is half of each image size. Example: for a 256x256 image the centre is
        // (128,128), and central symmetry maps the point (30,40) to (226,216).
        m_imageCenter.X = Image.Size.X.Value / 2;
        m_imageCenter.Y = Image.Size.Y.Value / 2;
        // After RemoveAt, i-- keeps the index on the element that moved into the freed slot.
        // Example: for [a, s, b], where s is the kept shape, a and b are removed and s stays.
        for (int i = 0; i < m_shapeSet.Count; ++i)
        {
          if (m_shapeSet[i] != shape)
            m_shapeSet.RemoveAt(i--);
        }

        if (symmetries != 0)
        {
          // Central symmetry mirrors both coordinates. Polygons are rebuilt point by point as a
          // new PolygonF. Other shapes move the clone to the bounding-box corner P2 mirrored
          // through the centre; for example, P2 (50,60) in a 256x256 image gives (206,196).
          if ((symmetries & Jaltevio.Images.Frequency.SymmetriesEnum.sCentral) == Jaltevio.Images.Frequency.SymmetriesEnum.sCentral)
          {
            IShapeND symmetricalConjugate = ((shape as ICloneable).Clone() as IShapeND);
            (symmetricalConjugate as Jaltevio.Geometry.TwoD.IEditableShape).EditingMode = Jaltevio.Geometry.TwoD.EditingModeEnum.emMove;
            if (shape is Jaltevio.Geometry.TwoD.IPolyPointsF)
            {
              var newPoints = new Jaltevio.Drawing.PointFCollection();
              foreach (var point in (shape as Jaltevio.Geometry.TwoD.IPolyPointsF).Points)
                newPoints.Add(new PointF(2.0f * (float)m_imageCenter.X.Value - point.X, 2.0f * (float)m_imageCenter.Y.Value - point.Y));
              symmetricalConjugate = new Jaltevio.Geometry.TwoD.PolygonF(newPoints, Jaltevio.Geometry.AxisEnum.XY);
            }
            else
            {
              var topLeft = shape.BoundingBoxND.P2;
              var newTopLeft = new CoordinatesD(2.0 * m_imageCenter.X.Value - topLeft.X.Value, 2.0 * m_imageCenter.Y.Value - topLeft.Y.Value);
              symmetricalConjugate.MoveTo(newTopLeft);
            }
            // Mirrors are inserted at index 0, so with all flags set the order is the X mirror,
            // the Y mirror, the central mirror, then the original.
            m_shapeSet.Insert(0, symmetricalConjugate);
          }
          // sY mirrors only Y; non-polygon shapes keep P1.X and mirror P2.Y.
          if ((symmetries & Jaltevio.Images.Frequency.SymmetriesEnum.sY) == Jaltevio.Images.Frequency.SymmetriesEnum.sY)
          {
            IShapeND symmetricalVerStatic = ((shape as ICloneable).Clone() as IShapeND);
            (symmetricalVerStatic as Jaltevio.Geometry.TwoD.IEditableShape).EditingMode = Jaltevio.Geometry.TwoD.EditingModeEnum.emMove;
            if (shape is Jaltevio.Geometry.TwoD.IPolyPointsF)
            {
              var newPoints = new Jaltevio.Drawing.PointFCollection();
              foreach (var point in (shape as Jaltevio.Geometry.TwoD.IPolyPointsF).Points)
                newPoints.Add(new PointF(point.X, 2.0f * (float)m_imageCenter.Y.Value - point.Y));
              symmetricalVerStatic = new Jaltevio.Geometry.TwoD.PolygonF(newPoints, Jaltevio.Geometry.AxisEnum.XY);
            }
            else
            {
              var topLeft = shape.BoundingBoxND.P2;
              var newTopLeft = new CoordinatesD(shape.BoundingBoxND.P1.X.Value, 2.0 * m_imageCenter.Y.Value - topLeft.Y.Value);
              symmetricalVerStatic.MoveTo(newTopLeft);
            }
            m_shapeSet.Insert(0, symmetricalVerStatic);
          }
          // sX mirrors only X; non-polygon shapes keep P1.Y and mirror P2.X.
          if ((symmetries & Jaltevio.Images.Frequency.SymmetriesEnum.sX) == Jaltevio.Images.Frequency.SymmetriesEnum.sX)
          {
            IShapeND symmetricalHorStatic = ((shape as ICloneable).Clone() as IShapeND);
            (symmetricalHorStatic as Jaltevio.Geometry.TwoD.IEditableShape).EditingMode = Jaltevio.Geometry.TwoD.EditingModeEnum.emMove;
            if (shape is Jaltevio.Geometry.TwoD.IPolyPointsF)
            {
              var newPoints = new Jaltevio.Drawing.PointFCollection();
              foreach (var point in (shape as Jaltevio.Geometry.TwoD.IPolyPointsF).Points)
                newPoints.Add(new PointF(2.0f * (float)m_imageCenter.X.Value - point.X, point.Y));
              symmetricalHorStatic = new Jaltevio.Geometry.TwoD.PolygonF(newPoints, Jaltevio.Geometry.AxisEnum.XY);
            }
            else
            {
              var topLeft = shape.BoundingBoxND.P2;
              var newTopLeft = new CoordinatesD(2.0 * m_imageCenter.X.Value - topLeft.X.Value, shape.BoundingBoxND.P1.Y.Value);
              symmetricalHorStatic.MoveTo(newTopLeft);
            }
            m_shapeSet.Insert(0, symmetricalHorStatic);
          }
        }
        // With any symmetry flag set, the set holds more than one shape and the centring button
        // stays disabled.
        Enabled = m_shapeSet.Count == 1;
      }
    }

    #endregion

    #region Private fields

    WeakReference m_image = new WeakReference(null);
    private Jaltevio.System.Functions.FunctionView.Method m_method;
    private int m_imageArgIndex;
    private int m_shapeArgIndex;
    private int m_symmetriesArgIndex;
    private Jaltevio.Images.ImageArgumentEditor m_imageEditor;
    private Jaltevio.Geometry.ShapeArgumentEditor m_shapeEditor;
    private Jaltevio.System.FlagsEnumArgumentEditor m_symmetriesEditor;
    private Jaltevio.Drawing.IDrawingTool m_drawingTool;
    private Tools.InteractiveShapesTools m_interactiveShapesTools;
    /// <summary>
    /// Shared with the shape argument tool; null if no InteractiveShapesTools instance was found.
    /// </summary>
    private ShapeSet m_shapeSet = null;
    /// <summary>
    /// Reused on each call and overwritten from the current image size.
    /// </summary>
    private CoordinatesD m_imageCenter = null;
    private ErrorProvider m_errorProvider = new ErrorProvider();
    private bool m_eventsHandled = false;
    /// <summary>
    /// True only during UpdateSymmetricalShapes edits; it keeps the shape set handlers from
    /// changing the argument value or clearing the set.
    /// </summary>
    private bool m_skipEvent = false;
    #endregion
  }
}
