/*
 * Zoom controller bound to a window that sets the mode, factor, center or target rectangle, steps
 * the factor up or down, fits or resets to actual size, and configures automatic panning with a
 * zone size and speed range.
 */
using Jaltevio.Drawing;
using Jaltevio.Math;
using System.Drawing;

namespace Jaltevio.Windows
{
    public interface IZoomingTool
    {
        IWindow Window { get; set; }
        ZoomingModeEnum ZoomingMode { get; set; }
        void ActualSize();
        void FitToWindow();
        void IncreaseFactor();
        void DecreaseFactor();
        double Factor { get; set; }
        double FactorInPercent { get; set; }
        PointD Center { get; set; }
        void ResetCenter();
        double Multiplier { get; set; }
        void SetRectangle(RectangleD rectangle);
        bool SmartFactors { get; set; }
        bool AutoPanEnabled { get; set; }
        Size AutoPanZoneSize { get; set; }
        IRangeD AutoPanSpeedRange { get; }
    }
}
