/*
 * Drives a live threshold preview on the image view that shows the method's image argument.
 * Activate turns the preview on only while the preview check box is checked and the method is
 * selected; it is called from the method's "Selected" change and from the check box. When on, it
 * subscribes to the interval editors and calls SetCurrentImage, which overrides the view's range
 * estimator, screen map and palette. It then rebuilds a 256-entry palette so display levels inside
 * the threshold interval are tinted. In one-interval mode that tint is red; in two-interval mode
 * the first interval is green, the second red and their overlap yellow. The image and view are
 * held only through weak references, and m_active records whether the editor subscriptions are in
 * place.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Jaltevio.Images;
using Jaltevio.Math;
using Jaltevio.System;
using Jaltevio.Geometry;
using Jaltevio.System.Functions;
using static Jaltevio.System.Functions.FunctionView;
using Jaltevio.Drawing;
using Jaltevio.Windows;
using Bitmap = System.Drawing.Bitmap;
using Color = System.Drawing.Color;
using Point = System.Drawing.Point;
using Rectangle = System.Drawing.Rectangle;
using Size = System.Drawing.Size;
using SizeF = System.Drawing.SizeF;
using Exception = System.Exception;

namespace Jaltevio.Images.Segmentation
{
    using Bitmap = global::System.Drawing.Bitmap;
    using Color = global::System.Drawing.Color;
    /// <summary>
    /// Throughout this class, a null m_interval2Editor selects one-interval mode and a non-null one
    /// selects two-interval mode.
    /// </summary>
    internal class ThresholdInteractor : UserControl, IMethodInteractor
    {
        /// <summary>
        /// InitializeComponent runs first so the preview check box exists before Activate or the
        /// image handler can read it.
        /// </summary>
        public ThresholdInteractor(Method method, int imageArgIndex, int intervalArgIndex)
        {
            InitializeComponent();
            Name = "";

            m_method = method;
            m_imageArgIndex = imageArgIndex;
            m_interval1ArgIndex = intervalArgIndex;

            // The editors are fetched with as, so an argument of the wrong editor type shows up as
            // null and is rejected by the checks below with a localized exception.
            m_imageEditor = method.Editor(imageArgIndex) as ImageArgumentEditor;
            m_interval1Editor = method.Editor(intervalArgIndex) as IntervalDArgumentEditor;

            if (m_imageEditor == null)
                throw new Exception(String.Format(Library.LocalizedString("Parameter '{0}' of method '{1}' is not of type IImage"), method.Parameters[imageArgIndex].Name, method));

            if (m_interval1Editor == null)
                throw new Exception(String.Format(Library.LocalizedString("Parameter '{0}' of method '{1}' is not of type IIntervalD"), method.Parameters[intervalArgIndex].Name, method));

            // Registers for the method's property changes so that selecting the method can start
            // or stop the preview.
            method.PropertyChanged += OnMethodPropertyChanged;
            (method.Interactors as ICollection<IMethodInteractor>).Add(this);
        }

        /// <summary>
        /// Chains to the one-interval constructor and then validates the second interval argument
        /// the same way, which switches the instance into two-interval mode.
        /// </summary>
        public ThresholdInteractor(Method method, int imageArgIndex, int interval1ArgIndex, int interval2ArgIndex)
            : this(method, imageArgIndex, interval1ArgIndex)
        {
            m_interval2ArgIndex = interval2ArgIndex;
            m_interval2Editor = method.Editor(interval2ArgIndex) as IntervalDArgumentEditor;

            if (m_interval2Editor == null)
                throw new Exception(String.Format(Library.LocalizedString("Parameter '{0}' of method '{1}' is not of type IIntervalD"), method.Parameters[interval2ArgIndex].Name, method));
        }

        /// <summary>
        /// Rebuilds the interactor for another method with the same argument indices, choosing the
        /// constructor by whether a second interval index was stored.
        /// </summary>
        public IMethodInteractor Clone(Method clonedMethod)
        {
            if (!m_interval2ArgIndex.HasValue)
                return new ThresholdInteractor(clonedMethod, m_imageArgIndex, m_interval1ArgIndex);
            else
                return new ThresholdInteractor(clonedMethod, m_imageArgIndex, m_interval1ArgIndex, m_interval2ArgIndex.Value);
        }

        /// <summary>
        /// Only the "Selected" property matters. On each such change it hooks the image editor and
        /// re-evaluates whether the preview should be active.
        /// </summary>
        private void OnMethodPropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Selected")
            {
                m_imageEditor.ValueChanged += OnImageEditorValueChanged;
                // The preview is active only when both conditions hold; for example, an unchecked
                // box keeps it off even while the method is selected.
                Activate(m_checkBoxPreview.Checked && m_method.Selected);
            }
        }

        /// <summary>
        /// Switches the preview on or off by adding or removing the interval-editor handlers and
        /// taking over or releasing the current image's view.
        /// </summary>
        private void Activate(bool value)
        {             
            // The early return keeps a second call with the same value from subscribing the
            // handlers twice.
            if (value == m_active)
                return;

            if (value)
            {
                if (m_interval2Editor == null)
                {
                    m_interval1Editor.ValueChanged += OnIntervalEditorValueChanged;
                }
                else
                {
                    // In two-interval mode both editors feed the same handler, because one palette
                    // shows both intervals at once.
                    m_interval1Editor.ValueChanged += OnInterval2EditorValueChanged;
                    m_interval2Editor.ValueChanged += OnInterval2EditorValueChanged;
                }

                // Takes over the view of the image currently in the image argument;
                // SetCurrentImage also draws the first threshold palette.
                SetCurrentImage(m_imageEditor.Value as Jaltevio.Images.Image);
            }
            else
            {
                if (m_interval2Editor == null)
                {
                    m_interval1Editor.ValueChanged -= OnIntervalEditorValueChanged;
                }
                else
                {
                    m_interval1Editor.ValueChanged -= OnInterval2EditorValueChanged;
                    m_interval2Editor.ValueChanged -= OnInterval2EditorValueChanged;
                }

                // Passing null releases the view overrides and clears the weakly held image.
                SetCurrentImage(null);
            }

            m_active = value;
        }

        /// <summary>
        /// Releases the overrides held on the previously captured view, then captures the view of
        /// the given image and installs preview settings on it. Finally it redraws the threshold
        /// palette for the new state.
        /// </summary>
        private void SetCurrentImage(Jaltevio.Images.Image image)
        {
            if (m_currentImageView.Target != null)
            {
                // The old restores are disposed while the old view is suspended from updating.
                using (new Jaltevio.System.SuspendUpdateRestorer(m_currentImageView.Target as ISuspendUpdate))
                {
                    m_imageViewPaletteRestore?.Dispose();
                    m_imageViewScreenMapRestore?.Dispose();
                    m_imageViewRangeEstimatorRestore?.Dispose();

                    m_imageViewerPaletteRestore?.Dispose();
                    m_imageViewerScreenMapRestore?.Dispose();
                    m_imageViewerRangeEstimatorRestore?.Dispose();

                    // The restore fields are cleared so a later call does not dispose the same
                    // objects again.
                    m_imageViewPaletteRestore = m_imageViewScreenMapRestore = m_imageViewRangeEstimatorRestore = null;
                    m_imageViewerPaletteRestore = m_imageViewerScreenMapRestore = m_imageViewerRangeEstimatorRestore = null;
                }
            }

            if (image != null)
            {
                if (Library.ScriptableApplication.ImageView(image) is IImageView imageView)
                {
                    // The viewer for an image sits at the same index in Viewables() as the image
                    // does in Data; a negative index means the view no longer holds the image.
                    int index = imageView.Data.IndexOf(image);
                    if (!(index < 0))
                    {
                        IImageViewer viewer = imageView.Viewables()[index] as IImageViewer;

                        m_currentImageView.Target = imageView;
                        using (new SuspendUpdateRestorer(imageView as ISuspendUpdate))
                        {
                            if (viewer != null)
                            {
                                // The viewer's own range estimator, screen map and palette are set
                                // to null. As a result, ImageToScreenMap below falls back to the
                                // view-level map installed next.
                                m_imageViewerRangeEstimatorRestore = new PropertyRestore(viewer, "RangeEstimator", null);
                                m_imageViewerScreenMapRestore = new PropertyRestore(viewer, "ImageToScreenMap", null);
                                m_imageViewerPaletteRestore = new PropertyRestore(viewer, "Palette", null);
                            }

                            // The view gets a standard range estimator, a linear screen map and a
                            // fresh 256-entry palette, and each replaced property is kept in a
                            // PropertyRestore.
                            m_imageViewRangeEstimatorRestore = new PropertyRestore(imageView, "RangeEstimator", new StandardRangeEstimator());
                            m_imageViewScreenMapRestore = new PropertyRestore(imageView, "ImageToScreenMap", new LinearImageToScreenMap());
                            m_imageViewPaletteRestore = new PropertyRestore(imageView, "Palette", new Palette(256));
                        }
                    }
                }
            }
            // The image is stored after the view so the palette handler below sees both. With a
            // null image the handler returns at its null check.
            m_currentImage.Target = image;

            // Calling the handler directly with null arguments draws the palette for the current
            // intervals without waiting for an editor change.
            if (m_interval2Editor == null)
                OnIntervalEditorValueChanged(null, null);
            else
                OnInterval2EditorValueChanged(null, null);
        }

        /// <summary>
        /// Keeps the preview check box visible only for a non-null two-dimensional XY image, and
        /// follows the new image only while the preview is active.
        /// </summary>
        private void OnImageEditorValueChanged(object sender, EventArgs e)
        {
            m_checkBoxPreview.Visible = m_imageEditor.Value != null && (m_imageEditor.Value as Jaltevio.Images.Image).Size.Axes == AxisEnum.XY;
            if (m_active)
                SetCurrentImage(m_imageEditor.Value as Jaltevio.Images.Image);
        }

        /// <summary>
        /// Builds the one-interval palette. The interval bounds are clamped to the image's numeric
        /// type, mapped to display levels through the screen map, and those levels become palette
        /// indices to tint. It returns early when the image or view is gone, the viewer is missing,
        /// or the interval has no dimensions.
        /// </summary>
        private void OnIntervalEditorValueChanged(object sender, EventArgs e)
        {
            Jaltevio.Images.IImage image = m_currentImage.Target as Jaltevio.Images.Image;
            IImageView imageView = m_currentImageView.Target as IImageView;

            if (image == null || imageView == null)
                return;

            int index = imageView.Data.IndexOf(image);
            if (index < 0)
                return;

            IImageViewer viewer = imageView.Viewables()[index] as IImageViewer;

            if (viewer == null)
                return;

            IntervalD interval = m_interval1Editor.Value as IntervalD;

            if (interval.Dimension == 0)
                return;

            Control control = imageView as Control;

            using (Bitmap b = new Bitmap(control.Width, control.Height))
            {
                control.DrawToBitmap(b, new Rectangle(new Point(0, 0), control.Size));
            }

            // A 2×1 scratch image with the source image's numeric type holds the lower bound at
            // (0,0) and the upper bound at (1,0), so both can be mapped to screen levels in one
            // Map call.
            Jaltevio.Images.IImage min = new Jaltevio.Images.Image(new Coordinates(2, 1, AxisEnum.XY));

            // Adjust threshold value to 'image' numeric type.
            min.Format.NumericType = image.Format.NumericType;
            // The runtime type of a pixel value is the target type for Convert.ChangeType, so the
            // written bounds match the pixel format.
            Type valueType = min[new Coordinates(0, 0)].GetType();
            IRangeD typeRange = System.Helper.NumericTypeRange(min.Format.NumericType);

            // A multiband viewer uses the threshold of its displayed band.
            int band = viewer is IMultiBandImageViewer ? (viewer as IMultiBandImageViewer).Band : 0;

            // A band of -1 is treated as band 0.
            if (band == -1)
                band = 0;

            // Each bound is clamped to the numeric type's range before conversion. For example,
            // with a range of 0..255 an interval of -10..300 is written as 0 and 255.
            if (interval.Range[band].Minimum < typeRange.Minimum)
                min[new Coordinates(0, 0)] = Convert.ChangeType(typeRange.Minimum, valueType);
            else
                min[new Coordinates(0, 0)] = Convert.ChangeType(Clip(interval.Range[band].Minimum, typeRange), valueType);

            if (interval.Range[band].Maximum > typeRange.Maximum)
                min[new Coordinates(1, 0)] = Convert.ChangeType(typeRange.Maximum, valueType);
            else
                min[new Coordinates(1, 0)] = Convert.ChangeType(Clip(interval.Range[band].Maximum, typeRange), valueType);

            // The mapped values are display levels; with a linear 0..255 mapping they stay 0 and
            // 255 and become the palette index limits minX and maxX.
            Jaltevio.Images.IImage screenMin = ImageToScreenMap(imageView, viewer).Map(min);
            uint minX = Convert.ToUInt32(screenMin[new Coordinates(0, 0)]); 
            uint maxX = Convert.ToUInt32(screenMin[new Coordinates(1, 0)]); 

            // Indices outside minX..maxX keep gray (i,i,i), and indices inside are tinted red. For
            // example, at i = 128 the red is 200 + 55*128/255 = 200 + 27 = 227 and the other
            // channels are 64, giving (227,64,64).
            Palette palette = new Palette(256);
            for (int i = 0; i < 256; ++i)
            {
                if (i < minX || i > maxX)
                    palette[i] = Color.FromArgb(i, i, i);
                else
                    palette[i] = Color.FromArgb(200 + 55 * i / 255, i / 2, i / 2);
            }
            // The palette is marked with the read-only extended property and given a localized
            // name before it replaces the view's palette.
            ExtendedPropertiesHelper.Value[palette, m_readOnlyPropertyName] = true;
            ExtendedPropertiesHelper.Name[palette] = new LIString("ThresholdInteractor.Palette.Threshold");

            imageView.Palette = palette;
        }

        /// <summary>
        /// Builds the two-interval palette. Each interval is clamped to the numeric type's range
        /// and mapped to screen levels, giving v1min..v1max and v2min..v2max. The palette is then
        /// coloured according to how the two level ranges lie relative to each other.
        /// </summary>
        private void OnInterval2EditorValueChanged(object sender, EventArgs e)
        {
            Jaltevio.Images.IImage image = m_currentImage.Target as Jaltevio.Images.Image;
            IImageView imageView = m_currentImageView.Target as IImageView;

            if (image == null || imageView == null)
                return;

            int index = imageView.Data.IndexOf(image);
            if (index < 0)
                return;

            IImageViewer viewer = imageView.Viewables()[index] as IImageViewer;

            if (viewer == null)
                return;

            Control control = imageView as Control;
            using (Bitmap b = new Bitmap(control.Width, control.Height))
            {
                control.DrawToBitmap(b, new Rectangle(new Point(0, 0), control.Size));
            }

            IntervalD interval1 = m_interval1Editor.Value as IntervalD;
            IntervalD interval2 = m_interval2Editor.Value as IntervalD;

            // The same 2×1 scratch image is reused: it is filled and mapped once for each
            // interval.
            Jaltevio.Images.IImage min = new Jaltevio.Images.Image(new Coordinates(2, 1, AxisEnum.XY));

            // Adjust threshold value to 'image' numeric type.
            min.Format.NumericType = image.Format.NumericType;
            Type valueType = min[new Coordinates(0, 0)].GetType();
            IRangeD typeRange = System.Helper.NumericTypeRange(min.Format.NumericType);

            // Out-of-range bounds are replaced by the type's limits; in-range bounds are converted
            // as they are.
            if (interval1.Range[0].Minimum < typeRange.Minimum)
                min[new Coordinates(0, 0)] = Convert.ChangeType(typeRange.Minimum, valueType);
            else
                min[new Coordinates(0, 0)] = Convert.ChangeType(interval1.Range[0].Minimum, valueType);

            if (interval1.Range[0].Maximum > typeRange.Maximum)
                min[new Coordinates(1, 0)] = Convert.ChangeType(typeRange.Maximum, valueType);
            else
                min[new Coordinates(1, 0)] = Convert.ChangeType(interval1.Range[0].Maximum, valueType);

            Jaltevio.Images.IImage scrmin = ImageToScreenMap(imageView, viewer).Map(min);
            uint v1min = Convert.ToUInt32(scrmin[new Coordinates(0, 0)]);
            uint v1max = Convert.ToUInt32(scrmin[new Coordinates(1, 0)]);

            if (interval2.Range[0].Minimum < typeRange.Minimum)
                min[new Coordinates(0, 0)] = Convert.ChangeType(typeRange.Minimum, valueType);
            else
                min[new Coordinates(0, 0)] = Convert.ChangeType(interval2.Range[0].Minimum, valueType);

            if (interval2.Range[0].Maximum > typeRange.Maximum)
                min[new Coordinates(1, 0)] = Convert.ChangeType(typeRange.Maximum, valueType);
            else
                min[new Coordinates(1, 0)] = Convert.ChangeType(interval2.Range[0].Maximum, valueType);

            // The second mapping overwrites scrmin only after the first interval's levels were
            // read into v1min and v1max.
            scrmin = ImageToScreenMap(imageView, viewer).Map(min);
            uint v2min = Convert.ToUInt32(scrmin[new Coordinates(0, 0)]);
            uint v2max = Convert.ToUInt32(scrmin[new Coordinates(1, 0)]);

            // The four branches cover every combination of v1min versus v2min and v1max versus
            // v2max. Levels in interval 1 only get green (i/2, 200+55*i/255, i/2), levels in
            // interval 2 only get red, and levels in both get yellow (200+55*i/255, 200+55*i/255,
            // i/4). For example, i = 128 in both gives (227,227,32).
            Palette palette = new Palette(256);
            if (v1min <= v2min && v1max <= v2max)   // 1234
            {
                // When v2min < v1max the intervals overlap and the shared levels v2min..v1max are
                // yellow. Otherwise the gap between them stays gray.
                if (v2min < v1max)                  // 1342
                {
                    for (int i = 0; i < 256; ++i)
                    {
                        if (i < v1min || i > v2max)
                            palette[i] = Color.FromArgb(i, i, i);
                        else if (i >= v1min && i < v2min)
                            palette[i] = Color.FromArgb(i / 2, 200 + 55 * i / 255, i / 2);
                        else if (i > v1max && i <= v2max)
                            palette[i] = Color.FromArgb(200 + 55 * i / 255, i / 2, i / 2);
                        else if (i >= v2min && i <= v1max)
                            palette[i] = Color.FromArgb(200 + 55 * i / 255, 200 + 55 * i / 255, i / 4);
                    }
                }
                else                                // 1324   
                {
                    for (int i = 0; i < 256; ++i)
                    {
                        if (i < v1min || i > v2max || (i > v1max && i < v2min))
                            palette[i] = Color.FromArgb(i, i, i);
                        else if (i >= v1min && i <= v1max)
                            palette[i] = Color.FromArgb(i / 2, 200 + 55 * i / 255, i / 2);
                        else if (i >= v2min && i <= v2max) 
                            palette[i] = Color.FromArgb(200 + 55 * i / 255, i / 2, i / 2);
                    }
                }
            }
            else if (v1min > v2min && v1max <= v2max)   // 3412 
            {
                // Interval 1 lies inside interval 2, so its levels are yellow and the rest of
                // interval 2 is red.
                for (int i = 0; i < 256; ++i)
                {
                    if (i < v2min || i > v2max)
                        palette[i] = Color.FromArgb(i, i, i);
                    else if (i >= v2min && i < v1min || (i > v1max && i <= v2max))
                        palette[i] = Color.FromArgb(200 + 55 * i / 255, i / 2, i / 2);
                    else if (i >= v1min && i <= v1max)
                        palette[i] = Color.FromArgb(200 + 55 * i / 255, 200 + 55 * i / 255, i / 4);
                }
            }
            else if (v1min <= v2min && v1max > v2max)   // 1243
            {
                // Interval 2 lies inside interval 1, so its levels are yellow and the rest of
                // interval 1 is green.
                for (int i = 0; i < 256; ++i)
                {
                    if (i < v1min || i > v1max)
                        palette[i] = Color.FromArgb(i, i, i);
                    else if (i >= v1min && i < v2min || (i > v2max && i <= v1max))
                        palette[i] = Color.FromArgb(i / 2, 200 + 55 * i / 255, i / 2);
                    else if (i >= v2min && i <= v2max)
                        palette[i] = Color.FromArgb(200 + 55 * i / 255, 200 + 55 * i / 255, i / 4);
                }
            }
            else if (v1min > v2min && v1max > v2max)    // 3421
            {
                // Interval 2 starts lower. If it ends after v1min, the shared levels v1min..v2max
                // are yellow; otherwise the gap between the intervals stays gray.
                if (v1min < v2max)                      // 3241
                {
                    for (int i = 0; i < 256; ++i)
                    {
                        if (i < v2min || i > v1max)
                            palette[i] = Color.FromArgb(i, i, i);
                        else if (i > v2max && i <= v1max)
                            palette[i] = Color.FromArgb(i / 2, 200 + 55 * i / 255, i / 2);
                        else if (i >= v2min && i < v1min)
                            palette[i] = Color.FromArgb(200 + 55 * i / 255, i / 2, i / 2);
                        else if (i >= v1min && i <= v2max)
                            palette[i] = Color.FromArgb(200 + 55 * i / 255, 200 + 55 * i / 255, i / 4);
                    }
                }
                else                                    // 3421
                {
                    for (int i = 0; i < 256; ++i)
                    {
                        if (i < v2min || i > v1max || (i > v2max && i < v1min))
                            palette[i] = Color.FromArgb(i, i, i);
                        else if (i >= v1min && i <= v1max)
                            palette[i] = Color.FromArgb(i / 2, 200 + 55 * i / 255, i / 2);
                        else if (i >= v2min && i <= v2max)
                            palette[i] = Color.FromArgb(200 + 55 * i / 255, i / 2, i / 2);
                    }
                }
            }

            ExtendedPropertiesHelper.Value[palette, m_readOnlyPropertyName] = true;
            ExtendedPropertiesHelper.Name[palette] = new LIString("ThresholdInteractor.Palette.Threshold");

            imageView.Palette = palette;
        }

        /// <summary>
        /// Toggling the check box applies the same rule as a selection change.
        /// </summary>
        private void OnCheckBoxPreviewCheckedChanged(object sender, EventArgs e)
        {
            Activate(m_checkBoxPreview.Checked && m_method.Selected);
        }

        /// <summary>
        /// Picks the screen map by priority: the viewer's own map, then the view's, then a shared
        /// linear default.
        /// </summary>
        private IImageToScreenMap ImageToScreenMap(IImageView imageView, IImageViewer viewer)
        {
            return viewer.ImageToScreenMap != null ? viewer.ImageToScreenMap :
                               imageView.ImageToScreenMap != null ? imageView.ImageToScreenMap : m_defaultImageToScreenMap;
        }

        /// <summary>
        /// Clamps value into range. For example, 300 in 0..255 gives 255 and -5 gives 0.
        /// </summary>
        private double Clip(double value, IRangeD range)
        {
            return global::System.Math.Max(range.Minimum, global::System.Math.Min(range.Maximum, value));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The check box starts checked, so the preview turns on as soon as the method is selected.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_checkBoxPreview = new CheckBox();
            this.SuspendLayout();
            // 
            // m_checkBoxPreview
            // 
            this.m_checkBoxPreview.AutoSize = true;
            this.m_checkBoxPreview.Checked = true;
            this.m_checkBoxPreview.CheckState = CheckState.Checked;
            this.m_checkBoxPreview.Location = new Point(3, 3);
            this.m_checkBoxPreview.Name = "m_checkBoxPreview";
            this.m_checkBoxPreview.Size = new Size(115, 17);
            this.m_checkBoxPreview.TabIndex = 0;
            this.m_checkBoxPreview.Text = "Real Time Preview";
            this.m_checkBoxPreview.UseVisualStyleBackColor = true;
            this.m_checkBoxPreview.CheckedChanged += new EventHandler(this.OnCheckBoxPreviewCheckedChanged);
            // 
            // ThresholdInteractor
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.m_checkBoxPreview);
            this.Name = "ThresholdInteractor";
            this.Size = new Size(193, 48);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Method m_method;
        private int m_imageArgIndex;
        private int m_interval1ArgIndex;
        /// <summary>
        /// This index has a value only when the four-argument constructor ran, and Clone uses it to
        /// pick the constructor.
        /// </summary>
        private int? m_interval2ArgIndex;
        private ImageArgumentEditor m_imageEditor;
        private IntervalDArgumentEditor m_interval1Editor;
        private IntervalDArgumentEditor m_interval2Editor;
        private CheckBox m_checkBoxPreview;

        private bool m_active = false;
        /// <summary>
        /// The image and view are held weakly, so the preview does not keep them alive; the
        /// handlers treat a collected target as null and return.
        /// </summary>
        private WeakReference m_currentImage = new WeakReference(null);
        private WeakReference m_currentImageView = new WeakReference(null);
        /// <summary>
        /// These six restores track the properties replaced on the view and its viewer;
        /// SetCurrentImage disposes them before capturing a new view.
        /// </summary>
        private Jaltevio.System.PropertyRestore m_imageViewRangeEstimatorRestore = null;
        private Jaltevio.System.PropertyRestore m_imageViewScreenMapRestore = null;
        private Jaltevio.System.PropertyRestore m_imageViewPaletteRestore = null;
        private Jaltevio.System.PropertyRestore m_imageViewerRangeEstimatorRestore = null;
        private Jaltevio.System.PropertyRestore m_imageViewerScreenMapRestore = null;
        private Jaltevio.System.PropertyRestore m_imageViewerPaletteRestore = null;
        private global::System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Shared by all instances and used only when neither the viewer nor the view has a screen
        /// map.
        /// </summary>
        private static Jaltevio.Images.IImageToScreenMap m_defaultImageToScreenMap = new Jaltevio.Images.LinearImageToScreenMap();
        private static Jaltevio.System.LIString m_readOnlyPropertyName = new LIString("Property.Object.ReadOnly");
    }
}
