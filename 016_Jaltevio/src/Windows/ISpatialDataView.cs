/*
 * Window that converts sizes, rectangles and points between window and data coordinates in both
 * directions, and reports the bounds of its data.
 */
using Jaltevio.Drawing;

namespace Jaltevio.Windows
{
    public interface ISpatialDataView : IWindow
    {
        RectangleD DataBounds { get; }
        /// <summary>
        /// Each conversion takes the source by value and the target by ref, so the target variable
        /// must be assigned before the call.
        /// </summary>
        void WindowToData(SizeD windowSize, ref SizeD dataSize);
        void WindowToData(RectangleD windowRectangle, ref RectangleD dataRectangle);
        void WindowToData(PointD windowPoint, ref PointD dataPoint);
        void DataToWindow(SizeD dataSize, ref SizeD windowSize);
        void DataToWindow(RectangleD dataRectangle, ref RectangleD windowRectangle);
        void DataToWindow(PointD dataPoint, ref PointD windowPoint);
    }
}
