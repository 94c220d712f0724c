/*
 * Declares a gallery layout that exposes its host Control, tells whether it uses a cell provider,
 * and adds, inserts, removes and clears items.
 */
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Timers;
using System.Windows.Forms;
using System.Security.Permissions;

namespace Jaltevio.Gallery
{
    public interface IGalleryLayout
    {
        Control Control{get;}
        bool UsesCellProvider{get;}

        void AddItem(object item);
        void InsertItem(int index,object item);
        void RemoveItem(object item);
        void Clear();
    }
}
