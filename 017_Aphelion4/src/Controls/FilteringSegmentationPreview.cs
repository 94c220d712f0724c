/*
 * Shows a live preview of the segmentation tool's result, or a "no preview" label when the tool's
 * PreviewVisible is off. Relevant property changes on the tool call UpdatePreview, which executes
 * the tool's ComputePreview command. The command's Executed event passes the result to
 * OnComputePreviewExecuted, which loads the image and an optional BITMAP attribute into the view
 * and zooms to the image bounds. Resizing reports the view's inner size back to the tool as
 * PreferredPreviewSize.
 */
using System;
using Jaltevio.System;
using System.Windows.Forms;
using Jaltevio.Drawing;
using Jaltevio.Images;
using Jaltevio.ObjectSets;
using Jaltevio.Preview;
using Aphelion4.Tools;
using Jaltevio.Windows;

namespace Aphelion4.Controls
{
    /// <summary>
    /// A class for viewing filtering segmentation preview.
    /// </summary>
    public partial class FilteringSegmentationPreview : UserControl
    {
        #region Class Members
        // Private Members
        private FilteringSegmentationTool m_filteringSegmentationTool = null;
        /// <summary>
        /// Added in the constructor to fill the control; it shows the computed preview image.
        /// </summary>
        private ImageView m_imageView = new ImageView();        
        #endregion

        #region Constructor & Destructor
        /// <summary>
        /// Instantiates an FilteringSegmentationPreview to its default setting.
        /// </summary>
        public FilteringSegmentationPreview()
        {
            InitializeComponent();


            // The label text is localized and the label starts hidden. UpdatePreview shows it only
            // when the tool has an image but previews are turned off.
            noPreviewLabel.Text = Jaltevio.Library.LocalizedString("FilteringSegmentationPreview.No preview available");
            noPreviewLabel.Visible = false;
            Controls.Add(m_imageView);
            m_imageView.Dock = DockStyle.Fill;
            // Scrollbars are never shown. The visible area is set by the zoom rectangle in
            // OnComputePreviewExecuted rather than by scrolling.
            m_imageView.VScrollBarVisible = ScrollBarVisibleEnum.sbvNever;
            m_imageView.HScrollBarVisible = ScrollBarVisibleEnum.sbvNever;
            m_imageView.ZoomRectangleAlignment = AlignmentEnum.aTop | AlignmentEnum.aLeft | AlignmentEnum.aCenterX | AlignmentEnum.aCenterY;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets or sets the FilteringSegmentation tool.
        /// </summary>
        /// <value>
        /// <para> 
        /// The value can be null.
        /// </para>
        /// </value>
        public FilteringSegmentationTool FilteringSegmentationTool
        {
            get { return m_filteringSegmentationTool; }
            set
            {
                // Reassigning the same tool returns early, so neither handler is attached twice.
                if (m_filteringSegmentationTool == value)
                    return;

                if (m_filteringSegmentationTool != null)
                {
                    // Both the property handler and the preview-result handler are removed from
                    // the old tool before switching.
                    m_filteringSegmentationTool.PropertyChanged -= m_filteringSegmentationTool_PropertyChanged;
                    m_filteringSegmentationTool.Commands.ComputePreview.Executed -= OnComputePreviewExecuted;
                }

                m_filteringSegmentationTool = value;

                Enabled = m_filteringSegmentationTool != null && m_filteringSegmentationTool.Data != null;

                if (m_filteringSegmentationTool != null)
                {                    
                    m_filteringSegmentationTool.PropertyChanged += m_filteringSegmentationTool_PropertyChanged;
                    m_filteringSegmentationTool.Commands.ComputePreview.Executed += OnComputePreviewExecuted;
                    // Sends the current view size to the new tool before UpdatePreview asks for
                    // the first preview.
                    FilteringSegmentationPreview_Resize(null, null);
                }

                UpdatePreview();
            }
        }
        #endregion

        #region Event handlers
        /// <summary>
        /// Any listed property can change the preview, so each one triggers a recompute;
        /// PreviewRectangle does the same in its own case.
        /// </summary>
        private void m_filteringSegmentationTool_PropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "Data":
                case "CurrentStep":
                case "FilterType":
                case "Inverse":
                case "BandThreshold":
                case "FillHoles":
                case "BandThresholdMin":
                case "BandThresholdMax":
                case "FilterImage":
                case "KillBorders":
                case "ExcludeFilteredObjects":
                case "FilterObjects":
                case "FilterMeasureMin":
                case "FilterMeasureMax":
                case "FilterMeasurerName":
                case "SplitObjects":
                case "SelectedBand":
                case "PreviewVisible":
                case "SingleBandColorSpace":
                case "FilterRadius":
                case "SplitFilledObjects":
                    UpdatePreview();
                    break;
                case "PreviewRectangle":
                    UpdatePreview();
                    break;
            }
        }
        /// <summary>
        /// A preview is requested only when the tool's Data is an Image; in any other case the view
        /// is cleared instead. The actual image arrives later through OnComputePreviewExecuted.
        /// </summary>
        private void UpdatePreview()
        {
            Enabled = m_filteringSegmentationTool != null && m_filteringSegmentationTool.Data != null;
            if (m_filteringSegmentationTool != null && m_filteringSegmentationTool.Data is Image)
            {
                if (m_filteringSegmentationTool.PreviewVisible)
                {
                    noPreviewLabel.Visible = false;
                    m_imageView.Visible = true;
                    m_filteringSegmentationTool.Commands.ComputePreview.Execute();
                    
                }
                else // dont preview
                {
                    noPreviewLabel.Visible = true;
                    m_imageView.Visible = false;
                }
            }
            else
                m_imageView.Data.Clear();
        }
        /// <summary>
        /// Expects the result to be a collection: item 0 is the image, and an optional item 1 is an
        /// ObjectSet whose BITMAP attribute is drawn over it. Updates are suspended so that the
        /// clear and the adds redraw only once. A non-collection or empty result leaves the view
        /// cleared.
        /// </summary>
        private void OnComputePreviewExecuted(object sender, Jaltevio.Commands.IExecutionEventArgs e)
        {
            using (new Jaltevio.System.SuspendUpdatePopper(m_imageView))
            {
                m_imageView.Data.Clear();
                Jaltevio.System.Collections.Collection result = e.Result as Jaltevio.System.Collections.Collection;
                if (result != null && result.Count >= 1)
                {
                    IImage image = result[0] as IImage;
                    m_imageView.Data.Add(image);
                    if (result.Count >= 2)
                    {
                        ObjectSet objectSet = result[1] as ObjectSet;
                        if (objectSet != null && objectSet.Attributes.ContainsKey(new Jaltevio.System.LIString("BITMAP")))
                        {
                            IAttribute attribute = objectSet.Attributes["BITMAP"];
                            m_imageView.Data.Add(attribute);
                        }
                    }
                    // A missing origin counts as (0,0). For example, origin (10,20) with a 100x50
                    // image gives a zoom rectangle at (10,20), 100 wide and 50 high. This assumes
                    // item 0 is an Image.
                    Jaltevio.Geometry.ICoordinates origin = (image as Image).Origin == null ? new Jaltevio.Geometry.Coordinates(0, 0) : (image as Image).Origin;
                    m_imageView.ZoomRectangle = new RectangleD(origin.X.Value, origin.Y.Value, image.Size.X.Value, image.Size.Y.Value);
                }
            }
        }
        #endregion

        /// <summary>
        /// Does nothing while the main form is minimized or the view is smaller than 1 pixel.
        /// Otherwise it takes 2 pixels off each dimension for the border and clamps to at least 1.
        /// For example, 251x233 becomes 249x231, and 2x2 becomes 1x1. The tool setter also calls
        /// this with null arguments.
        /// </summary>
        private void FilteringSegmentationPreview_Resize(object sender, EventArgs e)
        {
            if (Application.MainForm.WindowState == FormWindowState.Minimized)
                return;

            if (m_imageView.Size.Height < 1 || m_imageView.Size.Width < 1)
                return;

            int width = m_imageView.Size.Width - 2; // assume 1px border around the view
            width = width > 1 ? width : 1;
            int height = m_imageView.Size.Height - 2;
            height = height > 1 ? height : 1;

            if(m_filteringSegmentationTool != null)
                m_filteringSegmentationTool.PreferredPreviewSize = new System.Drawing.Size(width, height);
        }
    }
}
