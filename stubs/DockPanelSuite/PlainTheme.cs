// Stand-in for a DockPanelSuite theme package (ThemeVS2005, VS2012, VS2015...), none of which is served:
// DockPanelSuite 3.1.1 shows no DockContent until DockPanel.Theme is set to a theme other than its own
// internal default. This plain theme takes the default theme's parts as they are (panes, windows,
// splitters, indicators), with an auto-hide strip that takes no room (no auto-hide tabs are drawn).
namespace WeifenLuo.WinFormsUI.Docking
{
    public class PlainTheme : ThemeBase
    {
        public PlainTheme()
        {
            DockPanelExtender defaults = ((ThemeBase)global::System.Activator.CreateInstance(
                typeof(ThemeBase).Assembly.GetType("WeifenLuo.WinFormsUI.Docking.DefaultTheme"), true)).Extender;

            Extender.AutoHideStripFactory = new PlainAutoHideStripFactory();
            Extender.AutoHideWindowFactory = defaults.AutoHideWindowFactory;
            Extender.WindowSplitterControlFactory = defaults.WindowSplitterControlFactory;
            Extender.DockWindowFactory = defaults.DockWindowFactory;
            Extender.DockPaneSplitterControlFactory = defaults.DockPaneSplitterControlFactory;
            Extender.DockPaneCaptionFactory = defaults.DockPaneCaptionFactory;
            Extender.DockPaneStripFactory = defaults.DockPaneStripFactory;
            Extender.DockIndicatorFactory = defaults.DockIndicatorFactory;
            Extender.DockOutlineFactory = defaults.DockOutlineFactory;
            Extender.PaneIndicatorFactory = defaults.PaneIndicatorFactory;
            Extender.PanelIndicatorFactory = defaults.PanelIndicatorFactory;
        }

        private class PlainAutoHideStripFactory : DockPanelExtender.IAutoHideStripFactory
        {
            public AutoHideStripBase CreateAutoHideStrip(DockPanel panel)
            {
                return new PlainAutoHideStrip(panel);
            }
        }

        /// <summary>
        /// The dock panel sizes its auto-hide strip over its whole client area and counts on the strip's
        /// region to let the docked windows through, which Mono does not honour for child windows: this
        /// strip keeps no size, so it never covers them.
        /// </summary>
        private class PlainAutoHideStrip : AutoHideStripBase
        {
            public PlainAutoHideStrip(DockPanel panel) : base(panel)
            {
            }

            protected override global::System.Drawing.Rectangle GetTabBounds(Tab tab)
            {
                return global::System.Drawing.Rectangle.Empty;
            }

            protected override IDockContent HitTest(global::System.Drawing.Point point)
            {
                return null;
            }

            protected override int MeasureHeight()
            {
                return 0;
            }

            protected override void SetBoundsCore(int x, int y, int width, int height, global::System.Windows.Forms.BoundsSpecified specified)
            {
                base.SetBoundsCore(x, y, 0, 0, specified);
            }
        }
    }
}
