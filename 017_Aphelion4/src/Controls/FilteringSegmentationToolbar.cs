/*
 * Defines the toolbar for the filtering segmentation tool. Its default template holds one
 * "Compute" item that uses the Run image from the resources.
 */
using Jaltevio.Windows;
using Jaltevio.System;
using Aphelion4;
using Jaltevio.Commands;

namespace Aphelion4.Controls
{
    /// <summary>
    /// Initializes a new instance of the <see cref="FilteringSegmentationToolbar" /> class.
    /// </summary>
    public class FilteringSegmentationToolbar : Toolbar
    {
        /// <summary>
        /// The toolbar and its template share one localized key, and the constructor registers the
        /// default template as the toolbar's content.
        /// </summary>
        public FilteringSegmentationToolbar()
            : base(new LIString("Toolbar.FilteringSegmentationTool"))
        {
            Add(new DefaultTemplate());
        }

        public class DefaultTemplate : ToolbarTemplate
        {
            public DefaultTemplate()
                : base(new LIString("Toolbar.FilteringSegmentationTool"),
                       new CommandCenter.Template.Item("Compute", Properties.Resources.Run))
            {
            }
        }
    }
}
