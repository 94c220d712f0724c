/*
 * Interactive tool that computes a histogram of the image region covered by the current shape and
 * reports it through HistogramChanged. The current shape follows the drawing tool: it is the
 * newest drawn shape, or the last item of the selection. Update narrows the image's ROI to that
 * shape, runs the histogram function and then notifies subscribers with the histogram and the
 * shape. Hooks on the drawing tool act only while it works on this tool's shape set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Jaltevio.Drawing;
using Jaltevio.Geometry;
using Jaltevio.Geometry.TwoD;
using Jaltevio.Images;
using Jaltevio.Images.Measurements;
using Jaltevio.System;
using Jaltevio.System.Collections;

namespace Jaltevio.Measurements
{
    public class HistogramTool : InteractiveShapesToolBase
    {
        #region Events

        /// <summary>
        /// Subscribers are held in a WeakMulticastDelegate created on the first add; Update skips
        /// the notification while none has been created.
        /// </summary>
        public event HistogramChangedEventHandler HistogramChanged
        {
            add
            {
                if (m_histogramChanged == null)
                {
                    m_histogramChanged = new WeakMulticastDelegate();
                }

                m_histogramChanged.Add(value);
            }
            remove
            {
                if (m_histogramChanged != null)
                {
                    m_histogramChanged.Remove(value);
                }
            }
        }

        #endregion

        #region Constructors

        public HistogramTool()
        {
            m_lastDrawingMode = DrawingModeEnum.dmRepeat;
        }

        #endregion
        
        #region Protected Methods

        protected override LIString ShapeSetPropertyName()
        {
            return m_shapeSetPropertyName;
        }

        protected override LIString ShapeSetName()
        {
            return m_shapeSetName;
        }

        protected override void OnDrawingToolPropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            base.OnDrawingToolPropertyChanged(sender, e);

            // Ignores notifications while the drawing tool works on another shape set.
            if (DrawingTool.CurrentShapeSet != ShapeSet)
            {
                return;
            }

            if (e.PropertyName == "CurrentShapeSet")
            {
                // When this tool's set becomes current, the drawing tool gets X coordinate
                // alignment and the edit post-drawing mode.
                DrawingTool.CoordinatesAlignment = CoordinatesAlignmentEnum.caX;
                DrawingTool.PostDrawingMode = PostDrawingModeEnum.pdmEdit;
            }
        }

        protected override void OnDrawingToolDrawn(object sender, EventArgs e)
        {
            // The shape just drawn is the last one in the set and becomes current.
            CurrentShape = ShapeSet[ShapeSet.Count - 1];
        }

        protected override void OnSelectionChanged(object sender, ICollectionEventArgs e)
        {
            if (DrawingTool.Selection.Count > 0)
            {
                // The last selected item becomes current; an empty selection clears it.
                CurrentShape = DrawingTool.Selection[DrawingTool.Selection.Count - 1];
            }
            else
            {
                CurrentShape = null;
            }
        }

        /// <summary>
        /// Works on m_currentShape, not the shape argument. The ROI holds a set containing only the
        /// current shape, and the Saved property is held by a PropertyRestore, while the histogram
        /// is computed.
        /// </summary>
        protected override void Update(IShapeND shape)
        {
            IHistogram histogram = null;

            if (m_currentShape != null)
            {
                Images.Image image = Image as Images.Image;
                using (new PropertyRestore(image, "ROI", new ShapeSet(m_currentShape)))
                {
                    using (new PropertyRestore(image, "Saved"))
                    {
                        Images.Measurements.Functions.Histogram(image, ref histogram);
                    }
                }

                if (m_histogramChanged != null)
                {
                    m_histogramChanged.Invoke(new object[] { this, new HistogramChangedEventArgs(histogram, m_currentShape) });
                }
            }
        }

        protected override IShapeND Paste(IShapeND shape)
        {
            IShapeND result = base.Paste(shape);

            // After a paste the tool switches to selection and selects only the pasted shape.
            DrawingTool.DrawingMode = DrawingModeEnum.dmSelect;

            DrawingTool.Selection.Clear();
            DrawingTool.Selection.Add(result);

            return result;
        }

        #endregion

        #region Protected Fields

        protected static LIString m_shapeSetPropertyName = new LIString("Internal.Property.Image.InteractiveHistograms", false);
        protected static LIString m_shapeSetName = new LIString("ShapeSet.Name.Histograms");

        #endregion

        #region Private Fields

        private WeakMulticastDelegate m_histogramChanged;

        #endregion
    }
}
