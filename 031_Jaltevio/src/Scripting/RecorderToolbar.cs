/*
 * Creates the recorder toolbar under the "Toolbar.Recorder" key and adds its default template.
 */
using static Jaltevio.Commands.CommandCenter;
using Jaltevio.System;

namespace Jaltevio.Scripting
{
    using Windows;
    using Properties;

    public partial class RecorderToolbar : Toolbar
    {
        public RecorderToolbar()
            : base(new LIString("Toolbar.Recorder"))
        {
            // The default template supplies three items, StartPauseResume, Stop and Cancel, each
            // with localized text and an icon.
            Add(new DefaultTemplate());
        }

    }
}
