using System;
using System.Windows.Forms;

namespace Jaltevio.Windows
{
    /// <summary>
    /// A ToolStrip that can support click-through, and that can avoid
    /// highlighting the current item if the parent window is inactive.
    /// </summary>
    public class ToolStripEx : ToolStrip
    {
        /// <summary>
        /// Win32 message numbers for mouse movement and mouse activation, and the activation
        /// replies that either keep or swallow the click that activated the window.
        /// </summary>
        private const uint WM_MOUSEMOVE = 0x0200;
        private const uint WM_MOUSEACTIVATE = 0x0021;
        private const uint MA_ACTIVATE = 1;
        private const uint MA_ACTIVATEANDEAT = 2;

        protected override void
        WndProc(ref Message m)
        {
            // Ignore mouse moves while the top level window does not hold the
            // focus, so that no item gets highlighted in an inactive window.
            if (Toolbar.SuppressHighlighting && m.Msg == WM_MOUSEMOVE && !TopLevelControl.ContainsFocus) return;

            // Runs first so the base handler sets the activation reply before it is read and
            // possibly rewritten below.
            base.WndProc(ref m);

            // .NET ignores mouse clicks that reactivate a toolstrip. Turn the
            // activation into one that also passes the click on.
            if (Toolbar.ClickThrough && m.Msg == WM_MOUSEACTIVATE &&
                m.Result == (IntPtr)MA_ACTIVATEANDEAT)
                m.Result = (IntPtr)MA_ACTIVATE;
        }
    }
}
