/*
 * Declares a factory that builds one Cell for a given item in a GalleryView.
 */
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Timers;
using System.Windows.Forms;
using System.Security.Permissions;

namespace Jaltevio.Gallery
{
    public interface ICellProvider
    {
        Cell BuildCell(GalleryView gallery, object item);
    }
}
