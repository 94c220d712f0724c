/*
 * Gives scripts the host's image, object set and point cloud collections. It also offers a window
 * per image, a settable current image view, Activate for a Windows Forms control, and Output for
 * text.
 */
using System;
using System.Windows.Forms;
using Jaltevio.Images;
using Jaltevio.ObjectSets;
using Jaltevio.PointClouds;
using Jaltevio.System;
using Jaltevio.Windows;

namespace Jaltevio.Scripting
{
    public interface IScriptableApplication : Jaltevio.System.IApplication
    {
        IImageCollection Images { get; }

        IObjectSetCollection ObjectSets { get; }
        
        IPointCloudCollection PointClouds { get; }

        IWindow ImageView(IImage image);

        IWindow CurrentImageView { get; set; }
        
        void Activate(Control control);

        void Output(global::System.String text);
    }
}
