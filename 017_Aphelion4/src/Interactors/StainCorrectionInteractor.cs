using System;
using System.Drawing;
using System.Windows.Forms;

using Jaltevio.System.Functions;
using static Jaltevio.System.Functions.FunctionView;
using Jaltevio.System.Collections;
using Jaltevio.System;
using Jaltevio.Drawing;
using Jaltevio.Images.Color;
using Jaltevio.Images.Math;
using Jaltevio.Images.Arithmetic;
using Jaltevio.Geometry;
using Jaltevio.Geometry.TwoD;
using Jaltevio.Images;
using Jaltevio.Images.Measurements;
using Jaltevio.Images.Filtering;
using Jaltevio.Images.Geometry;
using Jaltevio.Windows;
using WeifenLuo.WinFormsUI.Docking;
using Aphelion4.Properties;
using Image = Jaltevio.Images.Image;
using PointF = System.Drawing.PointF;


namespace Aphelion4.Interactors
{
    public partial class StainCorrectionInteractor : System.Windows.Forms.UserControl, IMethodInteractor
    {
        /// <summary>
        /// Hosts a two-band log histogram of the method's image in a docked view, with a chain of
        /// three points (white point plus two direction vectors) tied to six consecutive method
        /// arguments starting at m_otherArgsFirstIndex: band1, band2, x white, y white, angle1,
        /// angle2.
        /// </summary>
        private Method m_method;
        private int m_imageArgIndex;
        private int m_otherArgsFirstIndex;
        private int m_band1;
        private int m_band2;
        /// <summary>
        /// Histogram pixel coordinates, not the raw argument values; UpdateWhiteCenter converts
        /// between the two.
        /// </summary>
        private double m_xWhite, m_yWhite;
        private double m_angle1, m_angle2;
        private IImage m_logImage;
        private IImage m_histImg;
        private ImageArgumentEditor m_imageEditor;
        private EnumArgumentEditor m_band1Editor;
        private EnumArgumentEditor m_band2Editor;
        private NumberArgumentEditor m_xWhiteEditor;
        private NumberArgumentEditor m_yWhiteEditor;
        private NumberArgumentEditor m_angle1Editor;
        private NumberArgumentEditor m_angle2Editor;
        private ImageView m_imageView;
        private ShapeSet m_shapeSet;
        private DockContent m_dockContent;
        private DrawingTool m_drawingTool;
        private bool m_isDockInitialized;
        /// <summary>
        /// These flags make UpdateHistogram and UpdateTriangleShape recompute their inputs lazily;
        /// CloseHistogram clears them so the next display starts from the current argument values.
        /// </summary>
        private bool m_isColorBandInitialized;
        private bool m_isImageInitialized;
        private bool m_isCenterInitialized;
        private bool m_isAngleinitialized;
        private bool m_isValidImage;
        /// <summary>
        /// Bin width on the log scale used both to build the histogram and to map the white point
        /// into it; both must stay equal to the values passed to MultiBandHistogram.
        /// </summary>
        private double m_xResolution;
        private double m_yResolution;
        
        public StainCorrectionInteractor(Method method, int imageArgIndex, int otherArgsFirstIndex)
        {
            InitializeComponent();
            // The control itself shows nothing in the method panel; its output is the docked
            // histogram view.
            Height = 0;
            Name = "";
            m_method = method;
            m_imageArgIndex = imageArgIndex;
            m_otherArgsFirstIndex = otherArgsFirstIndex;
            m_imageView = new ImageView();

            Palette palette = new Palette(256);
            // Only the first palette entry is set, so histogram bins holding zero show in this
            // colour as background.
            palette[0] = Color.DarkSlateGray;
            m_imageView.Palette = palette;
            m_imageView.SizeChanged += OnSizeChanged;
            m_shapeSet = new ShapeSet();
            m_imageView.Text = "Histogram";
            m_imageEditor = method.Editor(imageArgIndex) as ImageArgumentEditor;
            m_band1Editor = method.Editor(otherArgsFirstIndex) as EnumArgumentEditor;
            // The editors are found by fixed offset from otherArgsFirstIndex, so the method's
            // argument order must match this layout; a mismatch leaves the field null.
            m_band2Editor = method.Editor(otherArgsFirstIndex + 1) as EnumArgumentEditor;
            m_xWhiteEditor = method.Editor(otherArgsFirstIndex + 2) as NumberArgumentEditor;
            m_yWhiteEditor = method.Editor(otherArgsFirstIndex + 3) as NumberArgumentEditor;
            m_angle1Editor = method.Editor(otherArgsFirstIndex + 4) as NumberArgumentEditor;
            m_angle2Editor = method.Editor(otherArgsFirstIndex + 5) as NumberArgumentEditor;
            m_histImg = new Image();
            method.PropertyChanged += OnMethodPropertyChanged;
            m_drawingTool = new DrawingTool();
            m_drawingTool.Moved += OnDrawingToolMoved;
            m_xResolution = 0.01;
            m_yResolution = 0.01;
            m_isDockInitialized = false;
            m_isColorBandInitialized = false;
            m_isImageInitialized = false;
            m_isCenterInitialized = false;
            m_isAngleinitialized = false;
            m_isValidImage = false;
            // The method keeps a reference to this interactor and notifies it through
            // PropertyChanged.
            method.Interactors.Add(this);
        }

        public IMethodInteractor Clone(Method clonedMethod)
        {
            // Builds a fresh interactor for the cloned method so the clone's editors and events
            // are bound separately rather than shared.
            return new StainCorrectionInteractor(clonedMethod, m_imageArgIndex, m_otherArgsFirstIndex);
        }

        /// <summary>
        /// This event handler when the m_imageView display box is changed by
        /// changing size or adding more display box to the screen, this event
        /// change the position of the image to align with the center of the zoom
        /// box.
        /// </summary>
        private void OnSizeChanged(object sender, System.EventArgs e)
        {
            // Keeps the whole histogram, including its padding, in view after a resize.
            m_imageView.ZoomRectangle = new RectangleD(0, 0, m_histImg.Size.X.Value, m_histImg.Size.Y.Value);
        }

        /// <summary> 
        /// Fires if the method has changed its state, if it has become selected or 
        /// unselected perform the needed changes on the interface.
        /// </summary>
        private void OnMethodPropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Selected")
            {
                if (m_method.Selected)
                {
                    // Connect to value changed event handlers
                    m_imageEditor.ValueChanged += OnImageEditorValueChanged;
                    // Handlers are attached only while the method is selected and removed on
                    // deselection, so an unselected method does not redraw the shared dock area.
                    m_band1Editor.ValueChanged += OnBandEditorValueChanged;
                    m_band2Editor.ValueChanged += OnBandEditorValueChanged;
                    m_xWhiteEditor.ValueChanged += OnWhiteEditorValueChanged;
                    m_yWhiteEditor.ValueChanged += OnWhiteEditorValueChanged;
                    m_angle1Editor.ValueChanged += OnAngleEditorValueChanged;
                    m_angle2Editor.ValueChanged += OnAngleEditorValueChanged;

                    if (!m_isDockInitialized)
                    {
                        // The view is docked once into the second nested pane on the right; later
                        // selections only reactivate it, so repeated selection does not add more
                        // panes.
                        m_dockContent = Application.MainForm.DockControl(m_imageView, Application.MainForm.DockPanel.DockWindows[DockState.DockRight].NestedPanes[1], null);

                        // Hiding the close button keeps the user from disposing content that later
                        // selections reuse.
                        m_dockContent.CloseButton = false;
                        m_isDockInitialized = true;
                    }
                    else
                    {
                        m_dockContent.Activate();
                    }
                }
                else
                {
                    // Disconnect from value changed event handlers
                    m_imageEditor.ValueChanged -= OnImageEditorValueChanged;
                    m_band1Editor.ValueChanged -= OnBandEditorValueChanged;
                    m_band2Editor.ValueChanged -= OnBandEditorValueChanged;
                    m_xWhiteEditor.ValueChanged -= OnWhiteEditorValueChanged;
                    m_yWhiteEditor.ValueChanged -= OnWhiteEditorValueChanged;
                    m_angle1Editor.ValueChanged -= OnAngleEditorValueChanged;
                    m_angle2Editor.ValueChanged -= OnAngleEditorValueChanged;
                    // Clearing the flags makes the next selection reread bands, white point and
                    // angles from the editors.
                    CloseHistogram();
                    m_dockContent.Hide();
                }
            }
        }

        /// <summary>
        /// This event handler is for whenever any of the angle editors had a
        /// value change.
        /// </summary>
        private void OnAngleEditorValueChanged(object sender, System.EventArgs e)
        {
            UpdateAngles();
            UpdateTriangleShape();
            UpdateImgView();
        }

        /// <summary>
        /// This event handler is for whenever any of the white point editors had a
        /// value change.
        /// </summary>
        private void OnWhiteEditorValueChanged(object sender, System.EventArgs e)
        {
            UpdateWhiteCenter();
            UpdateTriangleShape();
            UpdateImgView();
        }

        /// <summary>
        /// This event handler is for whenever the image editor has changed
        /// its value.
        /// </summary>
        private void OnImageEditorValueChanged(object sender, System.EventArgs e)
        {
            // A null image means no input, so the histogram is hidden instead of computed.
            if (m_imageEditor.Value != null)
            {
                m_dockContent.Activate();
                // Order matters: the histogram needs the log image, and the triangle needs the
                // histogram origin stored on the new histogram.
                UpdateLogImg();
                UpdateHistogram();
                UpdateTriangleShape();
                UpdateImgView();
            }
            else
            {
                CloseHistogram();
                m_dockContent.Hide();
            }
        }

        /// <summary>
        /// This event handler is for whenever either of the band editors had
        /// a value change.
        /// </summary>
        private void OnBandEditorValueChanged(object sender, System.EventArgs e)
        {
            // The triangle is rebuilt because the new histogram has another origin, to which
            // UpdateHistogram remaps the white point; the angles stay unchanged.
            UpdateColorBands();
            UpdateHistogram();
            UpdateTriangleShape();
            UpdateImgView();
        }

        /// <summary>
        /// This mutates the flags when something changes with 
        /// the triangle shape but maintains the overall view of
        /// the interactor view.
        /// </summary>
        private void OnTrianglePointsItemChanged(object sender, ICollectionEventArgs e)
        {
            UpdateInterface();
        }


        /// <summary>
        /// This evaluates whenever the drawing tool is moved which may imply if the shape
        /// was moved then to reset the flags but if the shape was not moved then this event
        /// is redundant
        /// </summary>
        private void OnDrawingToolMoved(object sender, EventArgs e)
        {
            UpdateInterface();
        }

        /// <summary>
        /// This event handle is for if the selection is empty because of the the 
        /// shapedrawing tool's original implementation this module keeps a limited
        /// amount of arguments for the shapedrawing tool to fill.
        /// </summary>
        private void OnSelectionCleared(object sender, ICollectionEventArgs e)
        {
            // Keeps the last shape selected whenever the tool clears its selection, so the vectors
            // stay draggable; nothing is selected if the set is empty.
            if (m_shapeSet.Count > 0)
            {
                m_drawingTool.Selection.Clear();
                m_drawingTool.Selection.Add(m_shapeSet[m_shapeSet.Count - 1]);
            }
        }

        /// <summary>
        /// This event handler is for when the triangle shape is in 
        /// the process of changing then to keep the view in Translate Mode
        /// to insure that the user can manipulate the triangle after each
        /// change.
        /// </summary>
        private void OnTrianglePropertyChanging(object sender, IPropertyChangingEventArgs e)
        {
            if (e.PropertyName == "EditingMode")
            {
                // Forces every editing mode change back to the same fixed mode so the chain stays
                // in the drag mode described above.
                e.NewValue = (byte)4;
            }
        }

        /// <summary>
        /// This updates the white points from the histogram-image toward the 
        /// logarithmic image.
        /// </summary>
        private void UpdateWhiteCenter()
        {
            //Since all than the RGB points have extended properties to store the center
            //the gray band must setting its own origin.
            ICoordinatesD histOrigin = ExtendedPropertiesHelper.Value[m_histImg, new LIString("Property.Image.MultiBandHistogramOrigin")] as ICoordinatesD;
            
            // Without a stored origin the histogram is taken to start at log value zero on both
            // axes.
            if (histOrigin == null)
                histOrigin = new CoordinatesD(0, 0, AxisEnum.X | AxisEnum.Y);

            m_xWhite = (double)m_method.Editor(m_otherArgsFirstIndex + 2).Value;
            m_yWhite = (double)m_method.Editor(m_otherArgsFirstIndex + 3).Value;

            // Maps an argument value v to a histogram column: (ln(v+1) - origin) / resolution.
            // With v = 100, origin 0 and resolution 0.01: ln(101) is about 4.615, giving column
            // about 461.5. Values at or below the origin clamp to 0.
            if (System.Math.Log(m_xWhite + 1) > histOrigin.X.Value)
                m_xWhite = (System.Math.Log(m_xWhite + 1) - histOrigin.X.Value) / m_xResolution;
            else
                m_xWhite = 0;

            if (System.Math.Log(m_yWhite + 1) > histOrigin.Y.Value)
                m_yWhite = (System.Math.Log(m_yWhite + 1) - histOrigin.Y.Value) / m_yResolution;
            else
                m_yWhite = 0;

            m_isCenterInitialized = true;
        }

        private void UpdateAngles()
        {
            // Used by RotatePoint as radians.
            m_angle1 = (double)m_method.Editor(m_otherArgsFirstIndex + 4).Value;
            m_angle2 = (double)m_method.Editor(m_otherArgsFirstIndex + 5).Value;
            m_isAngleinitialized = true;
        }

        private void UpdateColorBands()
        {
            // Defaults used when a band value is none of B, R or G.
            m_band1 = 0;
            m_band2 = 1;

            ColorBandEnum b1 = (ColorBandEnum) m_method.Editor(m_otherArgsFirstIndex).Value;
            ColorBandEnum b2 = (ColorBandEnum) m_method.Editor(m_otherArgsFirstIndex + 1).Value;
            
            //Encode Red,Green and Blue
            if (b1 == ColorBandEnum.Blue)
                m_band1 = 0;
            else if (b1 == ColorBandEnum.Red)
                m_band1 = 2;
            else if (b1 == ColorBandEnum.Green)
                m_band1 = 1;

            if (b2 == ColorBandEnum.Blue)
                m_band2 = 0;
            else if (b2 == ColorBandEnum.Red)
                m_band2 = 2;
            else if (b2 == ColorBandEnum.Green)
                m_band2 = 1;
            m_isColorBandInitialized = true;
        }

        /// <summary>
        /// This method computes a logarithmic image from the original based off of user
        /// requirements.
        /// </summary>
        private void UpdateLogImg()
        {
            // Only colour images have the bands the histogram needs; anything else marks the image
            // invalid and shows nothing.
            if (((IImage)m_imageEditor.Value).Format is IColorFormat)
            {
                m_logImage = GetLogImg();
                m_isImageInitialized = true;
                // The image also counts as invalid while the method reports an error on its image
                // argument.
                m_isValidImage = string.IsNullOrEmpty(m_method.Error(m_imageArgIndex));
            }
            else
            {
                m_isValidImage = false;
                CloseHistogram();
            }
        }

        /// <summary>
        /// This method taksa the transformed image and calculates the multibands in order to 
        /// make a better resolution when zoomed in while rotating the triangle shape. Also
        /// the Resize function adds spacing to the image so that
        /// the shape can be moved beyond the loaded image and to add padding to the loaded
        /// image to give the white point a little space from the edge of the display box.
        /// </summary>
        private void UpdateHistogram()
        {
            if (m_isValidImage)
            {
                // The log image and bands are recomputed if CloseHistogram has cleared them.
                if(!m_isImageInitialized) UpdateLogImg();
                if(!m_isColorBandInitialized) UpdateColorBands();
                m_histImg = new Image();
                Jaltevio.Images.Measurements.Functions.MultiBandHistogram(m_logImage, m_histImg, m_band1, m_xResolution, m_band2, m_yResolution);
                // Grows the histogram by 10 percent on each axis with zero padding, e.g. 400x300
                // bins become 440x330, so the white point and vectors near the edge remain visible
                // and draggable.
                m_histImg.Resize((Coordinates.Multiply(m_histImg.Size, 1.1)), ReformatOptionsEnum.InitializeNew, new Jaltevio.Images.Padding(PaddingTypeEnum.ptConstant, 0));
                // The white point's histogram coordinates depend on the new histogram's origin.
                UpdateWhiteCenter();
            }
        }

        private void UpdateTriangleShape()
        {
            // The set only ever holds one chain; it is replaced on each update, and the drawing
            // tool and OnSelectionCleared rely on it being the last item.
            m_shapeSet.Clear();
            if(!m_isAngleinitialized) UpdateAngles();
            if(!m_isCenterInitialized) UpdateWhiteCenter();

            PointFCollection points = new PointFCollection();
            PointF refp = new PointF((float)(m_xWhite), (float)(m_yWhite));
            // Each vector is a 100-pixel horizontal segment from the white point, turned by its
            // angle; only the direction carries meaning.
            PointF from = new PointF((float)(m_xWhite) + 100, (float)(m_yWhite));
            // Point order is vector 1 end, white point, vector 2 end; AngleBetween takes its
            // arguments in this same order.
            points.Add(RotatePoint(from, refp, m_angle1));
            points.Add(refp);
            points.Add(RotatePoint(from, refp, m_angle2));
            ChainF whitePointVectors = new ChainF(points, AxisEnum.X | AxisEnum.Y);
            m_shapeSet.Add(whitePointVectors);
            (m_shapeSet[m_shapeSet.Count - 1] as IPropertyChangeEvents).PropertyChanging += OnTrianglePropertyChanging;
        }


        /// <summary>
        /// This method relates the m_imageView display box when the methodchanges 
        /// or error presents itself.
        /// </summary>
        private void UpdateImgView()
        {
            // Cleared first so an invalid image leaves the view empty rather than showing a stale
            // histogram.
            m_imageView.Data.Clear();
            
            if (m_isValidImage)
            {
                // Log mapping from bin counts to screen intensity, so sparse bins stay visible
                // next to dense ones.
                m_imageView.ImageToScreenMap = new LogImageToScreenMap();
                m_imageView.Data.Add(m_histImg);
                m_imageView.Data.Add(m_shapeSet);
                m_drawingTool.Window = m_imageView;
                m_drawingTool.CurrentShapeSet = m_shapeSet;
                // Detached while the selection is reset, because the Clear below would otherwise
                // re-enter OnSelectionCleared.
                m_drawingTool.Selection.Cleared -= OnSelectionCleared;
                m_drawingTool.Selection.Clear();
                m_drawingTool.Selection.Add(m_shapeSet[m_shapeSet.Count - 1]);
                // The mode is set after the chain is selected so the drawn chain is the one that
                // gets moved.
                m_drawingTool.DrawingMode = DrawingModeEnum.Translate;
                m_drawingTool.Selection.Cleared += OnSelectionCleared;
                (m_shapeSet[m_shapeSet.Count - 1] as IPolyPointsF).Points.ItemChanged += OnTrianglePointsItemChanged;
                m_imageView.ZoomRectangle = new RectangleD(0, 0, m_histImg.Size.X.Value, m_histImg.Size.Y.Value);
            }

        }

        /// <summary>
        /// This method halts the interactive view from being changed or observing any 
        /// change.
        /// </summary>
        private void CloseHistogram()
        {
            // Only the flags are reset; the view and its data stay until UpdateImgView runs again.
            m_isImageInitialized = false;
            m_isColorBandInitialized = false;
            m_isCenterInitialized = false;
            m_isAngleinitialized = false;
        }

        /// <summary>
        /// This method is not in use.
        /// </summary>
        private void ResetValues()
        {
            m_angle1Editor.Value = -180;
            m_angle2Editor.Value = -90;
            m_xWhiteEditor.Value = 100;
            m_yWhiteEditor.Value = 100;
        }

        /// <summary>
        /// This method creates a smoothed logarithmic image from the input image.
        /// </summary>
        private Image GetLogImg()
        {

            // Converted to UInt16 so that adding 1 below cannot overflow 8-bit pixels at 255; the
            // +1 keeps log away from zero, matching the log(v+1) mapping in UpdateWhiteCenter.
            Image newImage = new Image((IImage)m_imageEditor.Value, NumericTypeEnum.ntUInt16, true);

            (newImage.Format as IColorFormat).ColorSpace = Jaltevio.Images.Color.Globals.ColorSpaces["BGR"];
            Jaltevio.Images.Arithmetic.Functions.Add(newImage, 1, newImage);
            Jaltevio.Images.Math.Functions.Log(newImage, newImage);
            // Smooths the log image before the histogram is taken.
            Jaltevio.Images.Filtering.Functions.Convolve(newImage, newImage, (PredefinedKernelEnum)8);
            return newImage;
        }

        /// <summary>
        /// This method takes the given point and rotates it around the
        /// center point by the given angle in radians.
        /// </summary>
        private PointF RotatePoint(PointF pointToRotate, PointF centerPoint, double angleInRadians)
        {
            double cosTheta = System.Math.Cos(angleInRadians);
            double sinTheta = System.Math.Sin(angleInRadians);
            // Standard 2D rotation about the centre: with theta = pi/2, the point (c+100, c) moves
            // to (c, c+100).
            return new PointF((float)(cosTheta * (pointToRotate.X - centerPoint.X) - sinTheta * (pointToRotate.Y - centerPoint.Y) + centerPoint.X),
                (float)(sinTheta * (pointToRotate.X - centerPoint.X) + cosTheta * (pointToRotate.Y - centerPoint.Y) + centerPoint.Y));
        }


        /// <summary>
        /// Writes the triangle chain back to the method's arguments: its white point, from
        /// histogram columns to argument values (the inverse of UpdateWhiteCenter), and the angle
        /// of each vector from the horizontal, as UpdateTriangleShape draws them. The editors'
        /// handlers are detached meanwhile, so the chain being moved is not rebuilt.
        /// </summary>
        private void UpdateInterface()
        {
            IPolyPointsF chain = m_shapeSet[m_shapeSet.Count - 1] as IPolyPointsF;
            PointF refp = chain.Points[1];
            PointF from = new PointF(refp.X + 100, refp.Y);

            ICoordinatesD histOrigin = ExtendedPropertiesHelper.Value[m_histImg, new LIString("Property.Image.MultiBandHistogramOrigin")] as ICoordinatesD;
            if (histOrigin == null)
                histOrigin = new CoordinatesD(0, 0, AxisEnum.X | AxisEnum.Y);

            m_xWhite = refp.X;
            m_yWhite = refp.Y;
            m_angle1 = AngleBetween(from, refp, chain.Points[0]);
            m_angle2 = AngleBetween(from, refp, chain.Points[2]);
            m_isCenterInitialized = true;
            m_isAngleinitialized = true;

            if (m_method.Selected)
            {
                m_xWhiteEditor.ValueChanged -= OnWhiteEditorValueChanged;
                m_yWhiteEditor.ValueChanged -= OnWhiteEditorValueChanged;
                m_angle1Editor.ValueChanged -= OnAngleEditorValueChanged;
                m_angle2Editor.ValueChanged -= OnAngleEditorValueChanged;
            }
            m_xWhiteEditor.Value = System.Math.Exp(m_xWhite * m_xResolution + histOrigin.X.Value) - 1;
            m_yWhiteEditor.Value = System.Math.Exp(m_yWhite * m_yResolution + histOrigin.Y.Value) - 1;
            m_angle1Editor.Value = m_angle1;
            m_angle2Editor.Value = m_angle2;
            if (m_method.Selected)
            {
                m_xWhiteEditor.ValueChanged += OnWhiteEditorValueChanged;
                m_yWhiteEditor.ValueChanged += OnWhiteEditorValueChanged;
                m_angle1Editor.ValueChanged += OnAngleEditorValueChanged;
                m_angle2Editor.ValueChanged += OnAngleEditorValueChanged;
            }
        }

        private double AngleBetween(PointF point1, PointF center, PointF point2)
        {
            // Scaled back from histogram pixels to log units so the angle does not depend on
            // per-axis bin widths.
            double[] ptb = { (point1.X - center.X) * m_xResolution, (point1.Y - center.Y) * m_yResolution };
            double[] ptg = { (point2.X - center.X) * m_xResolution, (point2.Y - center.Y) * m_yResolution };
            double dot = ptb[0] * ptg[0] + ptb[1] * ptg[1];
            double det = ptb[0] * ptg[1] - ptb[1] * ptg[0];
            double vector_b_length = System.Math.Sqrt(ptb[0] * ptb[0] + ptb[1] * ptb[1]);
            double vector_g_length = System.Math.Sqrt(ptg[0] * ptg[0] + ptg[1] * ptg[1]);
            // A zero-length vector gives angle 0 rather than dividing by zero.
            double cos = vector_b_length * vector_g_length == 0 ? 1 : dot / (vector_b_length * vector_g_length);
            double sin = vector_b_length * vector_g_length == 0 ? 0 : det / (vector_b_length * vector_g_length);
            // Atan2 of the sine and cosine gives a signed angle in (-pi, pi], from the first
            // vector to the second.
            return System.Math.Atan2(sin, cos);
        }


    }
}
