/*
 * Declares a tool for editing a binary image laid over a background image in a window. It holds
 * the drawing tool, editing mode, ConnectivityGraph, opacity and colour, separate draw and erase
 * settings, and line width auto-scaling.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Jaltevio.Geometry;
using Jaltevio.Geometry.TwoD;
using Jaltevio.Drawing;
using Jaltevio.System.Collections;
using Jaltevio.Windows;

namespace Jaltevio.Images
{
    public interface IBinaryImageEditingTool
    {
        bool Enabled { get; set; }
        IDrawingTool DrawingTool { get;set; }
        IWindow Window { get; set; }
        IImage Background { get; set; }
        IImage BinaryImage { get;set; }


        BinaryImageEditingModeEnum EditingMode { get; set; }
        PredefinedNgbGraphEnum ConnectivityGraph { get; set; }

        double Opacity { get; set; }
        /// <summary>
        /// The global qualifier is needed here: inside Jaltevio.Images, System would resolve to
        /// Jaltevio.System and Color to the Jaltevio.Images.Color namespace.
        /// </summary>
        global::System.Drawing.Color Color { get; set; }

        DrawEraseProperties DrawProperties { get; }
        DrawEraseProperties EraseProperties { get; }

        bool LineWidthAutoScale { get; set; }

        void Merge(IImage image, bool erase);
    }
}
