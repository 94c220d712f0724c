/*
 * Renders a control into a new bitmap with DrawToBitmap, and can crop it to the control's client
 * size by copying its top-left part into a smaller bitmap.
 */
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Jaltevio.Windows
{
    /// <summary>
    /// Simplifies capturing screen content from Windows controls.
    /// </summary>
    public class ScreenCapture
    {
        public static Bitmap ControlToBitmap(Control control)
        {
            return ControlToBitmap(control, true);
        }

        /// <summary>
        /// DrawToBitmap renders the full control bounds, and with clientRectOnly only the top-left
        /// ClientSize area is kept: a 200x100 control with a 180x90 client area yields 180x90.
        /// </summary>
        public static Bitmap ControlToBitmap(Control control, bool clientRectOnly)
        {
            Bitmap bitmap = new Bitmap(control.Width, control.Height);
            control.DrawToBitmap(bitmap, new Rectangle(new Point(0, 0),
                control.Size));
            return clientRectOnly ? ResizeBitmap(bitmap, control.ClientSize) : bitmap;
        }

        private static Bitmap ResizeBitmap(Bitmap bitmap, Size size)
        {
            if (bitmap.Size == size)
                return bitmap; // no need to resize

            Bitmap result = new Bitmap(size.Width, size.Height);
            using (Graphics g = Graphics.FromImage(result))
            {
                g.DrawImage(bitmap, 0, 0, bitmap.Width, bitmap.Height);
            }
            return result;
        }
    }
}
