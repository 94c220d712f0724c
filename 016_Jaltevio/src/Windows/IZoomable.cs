/*
 * Zoom state made up of a settable zoom rectangle, the current factor and its allowed range.
 */
using Jaltevio.Drawing;
using Jaltevio.Math;

namespace Jaltevio.Windows
{
    public interface IZoomable
    {
        RectangleD ZoomRectangle { get; set; }
        SizeD ZoomFactor { get; }
        IRangeD ZoomFactorRange { get; }
        void SetZoomRectangle(RectangleD value, bool clientRectOnly);
    }
}
