// Stand-in for a DockPanelSuite theme package (ThemeVS2005, VS2012, VS2015...), none of which is served:
// DockPanelSuite 3.1.1 shows no DockContent until DockPanel.Theme is set to a theme other than its own
// internal default. This plain theme takes the default theme's parts as they are (panes, windows,
// splitters, indicators), with a pane strip of one row of plain tabs (the default one draws none) and
// an auto-hide strip that takes no room (no auto-hide tabs are drawn).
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
            Extender.DockPaneStripFactory = new PlainDockPaneStripFactory();
            Extender.DockIndicatorFactory = defaults.DockIndicatorFactory;
            Extender.DockOutlineFactory = defaults.DockOutlineFactory;
            Extender.PaneIndicatorFactory = defaults.PaneIndicatorFactory;
            Extender.PanelIndicatorFactory = defaults.PanelIndicatorFactory;
        }

        private class PlainDockPaneStripFactory : DockPanelExtender.IDockPaneStripFactory
        {
            public DockPaneStripBase CreateDockPaneStrip(DockPane pane)
            {
                return new PlainDockPaneStrip(pane);
            }
        }

        /// <summary>
        /// One row of tabs, each as wide as its panel's TabText, the active one lighter: a press on a
        /// tab brings its panel forward (the strip base does it through HitTest).
        /// </summary>
        private class PlainDockPaneStrip : DockPaneStripBase
        {
            public PlainDockPaneStrip(DockPane pane) : base(pane)
            {
                SetStyle(global::System.Windows.Forms.ControlStyles.ResizeRedraw, true);
            }

            protected override int MeasureHeight()
            {
                return Font.Height + 8;
            }

            protected override void EnsureTabVisible(IDockContent content)
            {
            }

            protected override int HitTest(global::System.Drawing.Point point)
            {
                for (int i = 0; i < Tabs.Count; i++)
                    if (GetTabBounds(Tabs[i]).Contains(point))
                        return i;
                return -1;
            }

            public override global::System.Drawing.Drawing2D.GraphicsPath GetOutline(int index)
            {
                return new global::System.Drawing.Drawing2D.GraphicsPath();
            }

            private int TabWidth(Tab tab)
            {
                return global::System.Windows.Forms.TextRenderer.MeasureText(tab.Content.DockHandler.TabText, Font).Width + 12;
            }

            /// <summary>Tabs wider together than the strip share its width.</summary>
            protected override global::System.Drawing.Rectangle GetTabBounds(Tab tab)
            {
                int total = 0, x = 0;
                foreach (Tab other in Tabs)
                    total += TabWidth(other);
                int room = global::System.Math.Max(total, Width);
                foreach (Tab other in Tabs)
                {
                    int left = x * Width / room;
                    x += TabWidth(other);
                    if (other == tab)
                        return new global::System.Drawing.Rectangle(left, 0, x * Width / room - left, Height - 1);
                }
                return global::System.Drawing.Rectangle.Empty;
            }

            protected override void OnRefreshChanges()
            {
                Invalidate();
            }

            protected override void OnPaint(global::System.Windows.Forms.PaintEventArgs e)
            {
                base.OnPaint(e);
                foreach (Tab tab in Tabs)
                {
                    global::System.Drawing.Rectangle bounds = GetTabBounds(tab);
                    if (tab.Content == DockPane.ActiveContent)
                        e.Graphics.FillRectangle(global::System.Drawing.SystemBrushes.Window, bounds);
                    e.Graphics.DrawRectangle(global::System.Drawing.SystemPens.ControlDark, bounds);
                    global::System.Windows.Forms.TextRenderer.DrawText(e.Graphics, tab.Content.DockHandler.TabText, Font, bounds,
                        global::System.Drawing.SystemColors.ControlText,
                        global::System.Windows.Forms.TextFormatFlags.HorizontalCenter | global::System.Windows.Forms.TextFormatFlags.VerticalCenter | global::System.Windows.Forms.TextFormatFlags.EndEllipsis);
                }
            }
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
