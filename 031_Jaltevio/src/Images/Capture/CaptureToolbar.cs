/*
 * Builds the capture toolbar. The constructor passes a localized title key to the base toolbar and
 * adds one nested default template. That template lists seven entries, each pairing a command name
 * string with an image from the resources, under the same title key.
 */
using static Jaltevio.Commands.CommandCenter;
using Jaltevio.System;
using Jaltevio.Windows;
using Jaltevio.Properties;

namespace Jaltevio.Images.Capture
{
    public class CaptureToolbar : Jaltevio.Windows.Toolbar
    {
        public CaptureToolbar() : base(new LIString("Toolbar.Images.Capture.CaptureTool"))
        {
            // The toolbar itself only holds the title. Its entries come from this template, so
            // adding or reordering buttons means editing the item array in DefaultTemplate below.
            Add(new CaptureToolbar.DefaultTemplate());
        }

        public class DefaultTemplate : Jaltevio.Windows.ToolbarTemplate
        {
            public DefaultTemplate()
                : base(new LIString("Toolbar.Images.Capture.CaptureTool"),
                    new Template.Item[]
                    {
                        new Template.Item("Live", Resources.Images_Capture_CaptureToolbar_Live),
                        new Template.Item("Pause", Resources.Images_Capture_CaptureToolbar_Pause),
                        new Template.Item("Stop", Resources.Images_Capture_CaptureToolbar_Stop),
                        new Template.Item("Snap", Resources.Images_Capture_CaptureToolbar_Snap),
                        new Template.Item("FlatField", Resources.Images_Capture_CaptureToolbar_FlatField),
                        new Template.Item("DarkCurrent", Resources.Images_Capture_CaptureToolbar_DarkCurrent),
                        new Template.Item("LiveShadingCorrection", Resources.Images_Capture_CaptureToolbar_ShadingCorrection)
                    })
            {
            }
        }
    }
}
