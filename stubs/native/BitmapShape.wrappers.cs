// Stand-in half of the engine's 2D bitmap shape (Jaltevio.Geometry.TwoD.BitmapShape): the pixels
// it covers, held as they are given (by the stand-in's clusters).
namespace Jaltevio.Geometry.TwoD
{
    public partial class BitmapShape
    {
        private global::System.Collections.Generic.List<global::System.Drawing.Point> m_pixels = new global::System.Collections.Generic.List<global::System.Drawing.Point>();

        /// <summary>
        /// The pixels the shape covers.
        /// </summary>
        internal global::System.Collections.Generic.List<global::System.Drawing.Point> Pixels
        {
            get { return m_pixels; }
            set { m_pixels = value; }
        }
    }
}
