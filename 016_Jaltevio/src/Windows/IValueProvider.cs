/*
 * Returns the value at a window point, also passing data coordinates by reference.
 */
using Jaltevio.Drawing;
using Jaltevio.Geometry;

namespace Jaltevio.Windows
{
    public interface IValueProvider
    {
        object Value(PointD windowPoint, ref ICoordinatesD dataCoordinates);
    }
}
