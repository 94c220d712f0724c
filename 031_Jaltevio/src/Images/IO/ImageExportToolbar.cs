using static Jaltevio.Commands.CommandCenter;
using Jaltevio.System;
using Jaltevio.Windows;
using Jaltevio.Properties;

namespace Jaltevio.Images.IO
{
    /// <summary>
    /// Toolbar of the image export tool; the constructor attaches one default template under the
    /// same localized key.
    /// </summary>
    public class ImageExportToolbar : Jaltevio.Windows.Toolbar
    {
        public ImageExportToolbar() : base(new LIString("Toolbar.Images.IO.ImageExportTool"))
        {
            Add(new ImageExportToolbar.DefaultTemplate());
        }

        public class DefaultTemplate : Jaltevio.Windows.ToolbarTemplate
        {
            public DefaultTemplate()
                : base(new LIString("Toolbar.Images.IO.ImageExportTool"),
                    new Template.Item[]
                    {
                        new Template.Item("ExportWholeImage", Resources.ExportWholeImage),
                        new Template.Item("ExportWholeImageAndOS", Resources.ExportWholeImageWithOS)
                    })
            {
            }
        }
    }
}
