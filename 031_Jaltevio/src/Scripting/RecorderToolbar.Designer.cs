namespace Jaltevio.Scripting
{
    using static Jaltevio.Commands.CommandCenter;
    using Jaltevio.System;
    using Jaltevio.Windows;

    public partial class RecorderToolbar : Jaltevio.Windows.Toolbar
    {
        public class DefaultTemplate : ToolbarTemplate
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="RecorderToolbar.DefaultTemplate"/>.
            /// </summary>
            public DefaultTemplate()
                : base(
                new LIString("Toolbar.Recorder"),
                new Template.Item[]{
					new Template.Item(
					"StartPauseResume",
					Library.LocalizedString("Toolbar.Recorder.Start Recording"),
					Properties.Resources.Recorder_Start,
					null),
					new Template.Item(
					"Stop",
					Library.LocalizedString("Toolbar.Recorder.Stop Recording"),
					Properties.Resources.Recorder_Stop,
					null),
					new Template.Item(
					"Cancel",
					Library.LocalizedString("Toolbar.Recorder.Cancel Recording"),
					Properties.Resources.Recorder_Cancel,
					null),
				})
            {
            }
        }
    }
}
