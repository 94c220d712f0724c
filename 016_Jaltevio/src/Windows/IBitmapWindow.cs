/*
 * Spatial data view that can return its contents as a bitmap, optionally upside down.
 */
using Jaltevio.Drawing;
using System.Drawing;

namespace Jaltevio.Windows
{
    public interface IBitmapWindow : ISpatialDataView
    {
        int Depth { get; }
        Bitmap GetBits(bool upsideDown);
    }
}
