using System.Runtime.InteropServices;

namespace Jaltevio.Geometry.TwoD
{
    /// <summary>
    /// A shape that can be converted to a bitmap shape.
    /// </summary>
    public interface IBitmapShapeConvertible
    {
        IBitmapShapeND BitmapShape(bool fill);
    }
}
