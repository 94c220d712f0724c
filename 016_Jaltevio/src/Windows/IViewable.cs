/*
 * Paintable content with data bounds and a free tag, where painting reports errors through a ref
 * exception and an invalidation event is exposed.
 */
using System.Drawing;
using Jaltevio.Drawing;
using Jaltevio.System;

namespace Jaltevio.Windows
{
    public interface IViewable
    {
        RectangleD DataBounds { get; }
        object Tag { get; set; }
        void Paint(IWindow window, Rectangle rectangle, ref IException exception);
        event InvalidateEventHandler Invalidated;

    }
}
