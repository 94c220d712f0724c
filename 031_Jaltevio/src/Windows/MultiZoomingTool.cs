/*
 * Lets one shared ZoomingTool serve several image windows by switching its target window to
 * whichever view the mouse is over or that has focus. Windows added to Windows get their controls,
 * and any title bar beside them, hooked for mouse enter/leave, resize and focus, and the window's
 * PropertyChanged is hooked too. Those handlers pick the active window through SetActiveWindow,
 * which saves and restores each window's zooming mode. Windows in SynchronizedWindows copy the
 * active window's zoom rectangle and SuspendUpdate state whenever it changes. A per-window
 * fit-to-window flag, kept as an extended property, makes resizes and data-bound changes refit
 * that window.
 */
using System;
using System.Collections.Generic;
using Crownwood.DotNetMagic.Controls;
using System.Windows.Forms;

using Jaltevio.System;
using Jaltevio.Drawing;


namespace Jaltevio.Windows
{
    public class MultiZoomingTool : IPropertyChangeEvents
    {
        /// <summary>
        /// Key of a per-window extended property read as a bool fit-to-window flag: true makes
        /// OnResize and a DataBounds change refit the window, a missing property counts as false,
        /// and a manual zoom of a synchronized window sets it back to false.
        /// </summary>
        private static LIString m_tagPropertyName = new LIString("Internal.Window.ZoomingTool.Tag");
        /// <summary>
        /// Key under which SetActiveWindow keeps each window's zooming mode as an enum name while
        /// another window is active.
        /// </summary>
        private static LIString m_zoomingModePropertyName = new LIString("Internal.Window.ZoomingTool.ZoomingMode");

        /// <summary>
        /// The delegate list is created on the first subscription, so removing a handler before any
        /// was added does nothing; PropertyChanged below follows the same pattern.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                if (m_propertyChanging == null)
                {
                    m_propertyChanging = new WeakMulticastDelegate();
                }
                m_propertyChanging.Add(value);
            }
            remove
            {
                if (m_propertyChanging != null)
                {
                    m_propertyChanging.Remove(value);
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                if (m_propertyChanged == null)
                {
                    m_propertyChanged = new WeakMulticastDelegate();
                }
                m_propertyChanged.Add(value);
            }
            remove
            {
                if (m_propertyChanged != null)
                {
                    m_propertyChanged.Remove(value);
                }
            }
        }

        /// <summary>
        /// Last window control that got focus. It alone carries the MouseWheel hook, and MouseLeave
        /// falls back to its view as the active window.
        /// </summary>
        private Control m_focusControl;

        private WeakMulticastDelegate m_propertyChanging;
        private WeakMulticastDelegate m_propertyChanged;

        private ZoomingTool m_zoomingTool = new ZoomingTool();
        /// <summary>
        /// Kept apart from m_zoomingTool so that refitting windows on resize never changes which
        /// window the user's zooming commands target; its Window is set back to null after each
        /// fit.
        /// </summary>
        private ZoomingTool m_internalZoomingTool = new ZoomingTool();
        /// <summary>
        /// Refits a window whose DataBounds changed, again without touching the active tool's
        /// window.
        /// </summary>
        private ZoomingTool m_ftwZoomingTool = new ZoomingTool();

        private WindowCollection m_windows = new WindowCollection();
        private WindowCollection m_synchronizedWindows = new WindowCollection();

        private bool m_setWindowOnMouseEnter = true;
        /// <summary>
        /// Set while OnSynchronizedWindowPropertyChanged copies a rectangle, so the change events
        /// this raises on the other windows are ignored and do not recurse.
        /// </summary>
        private bool m_skipEvent = false;

        const int WM_MOUSEWHEEL = 0x20A;
        [global::System.Runtime.InteropServices.DllImport("user32.dll")]
        static extern IntPtr DispatchMessage([global::System.Runtime.InteropServices.In] ref Message lpmsg);

        public ZoomingTool ZoomingTool { get { return m_zoomingTool; } }
        public IWindowCollection Windows { get { return m_windows; } }
        public WindowCollection SynchronizedWindows { get { return m_synchronizedWindows; } }

        /// <summary>
        /// When false, hovering no longer moves the active window; focus still does through
        /// OnGotFocus.
        /// </summary>
        public bool SetWindowOnMouseEnter
        {
            get
            {
                return m_setWindowOnMouseEnter;
            }
            set
            {
                PropertyChangeEventsHelper.Assign<bool>(this, "SetWindowOnMouseEnter", "m_setWindowOnMouseEnter", value, m_propertyChanging, m_propertyChanged);
            }
        }

        public IWindow ActiveWindow
        {
            get
            {
                return m_zoomingTool.Window;
            }
            set
            {
                // Names SetActiveWindow instead of a field, so changing the active window goes
                // through the mode save and restore there, with changing and changed events raised
                // around it.
                PropertyChangeEventsHelper.Assign<IWindow>(this, "ActiveWindow", "SetActiveWindow", value, m_propertyChanging, m_propertyChanged);
            }
        }

        public MultiZoomingTool()
        {
            // Key bindings fire on key up: NumPad1 or D1 for actual size, F for fit-to-window, and
            // the keypad plus and minus for increasing and decreasing the factor. Only the shared
            // tool gets them; the two internal tools have none.
            m_zoomingTool.Commands.ActualSize.InputEvents.Add(new InputEvent(new InputState(), true, KeyEventTypeEnum.ketUp, Keys.NumPad1));
            m_zoomingTool.Commands.ActualSize.InputEvents.Add(new InputEvent(new InputState(), true, KeyEventTypeEnum.ketUp, Keys.D1));
            m_zoomingTool.Commands.FitToWindow.InputEvents.Add(new InputEvent(new InputState(), true, KeyEventTypeEnum.ketUp, Keys.F));
            m_zoomingTool.Commands.IncreaseFactor.InputEvents.Add(new InputEvent(new InputState(), true, KeyEventTypeEnum.ketUp, Keys.Add));
            m_zoomingTool.Commands.DecreaseFactor.InputEvents.Add(new InputEvent(new InputState(), true, KeyEventTypeEnum.ketUp, Keys.Subtract));

            // Each collection gets its own add, remove and clear handlers, because a window in
            // Windows needs input hooks while a synchronized window only needs its PropertyChanged
            // hooked.
            m_windows.ItemAdded += new Jaltevio.System.Collections.CollectionEventHandler(OnWindowsItemAdded);
            m_windows.ItemRemoved += new Jaltevio.System.Collections.CollectionEventHandler(OnWindowsItemRemoved);
            m_windows.Clearing += new Jaltevio.System.Collections.CollectionEventHandler(OnWindowsClearing);

            m_synchronizedWindows.ItemAdded += new Jaltevio.System.Collections.CollectionEventHandler(OnSynchronizedWindowsItemAdded);
            m_synchronizedWindows.ItemRemoved += new Jaltevio.System.Collections.CollectionEventHandler(OnSynchronizedWindowsItemRemoved);
            m_synchronizedWindows.Clearing += new Jaltevio.System.Collections.CollectionEventHandler(OnSynchronizedWindowsClearing);
        }

        private void OnWindowsItemAdded(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            // Add event handlers for all relevant controls of the added window
            foreach (Control ctl in GetControlAndTitleBarSibling((Control)e.Item))
            {
                // Change the window that will recive the zooming commands
                ctl.MouseEnter += new EventHandler(OnMouseEnter);
                // The title bar beside the window gets only enter and leave, so that hovering its
                // caption also activates the view; GetImageView maps the title bar back to the
                // view.
                ctl.MouseLeave += new EventHandler(OnMouseLeave);
                if (!(ctl is TitleBar))
                {
                    // Set the fit-to-window zooming
                    ctl.Resize += new EventHandler(OnResize);
                    ctl.GotFocus += new EventHandler(OnGotFocus);
                }
                (e.Item as IPropertyChangeEvents).PropertyChanged += new PropertyChangedEventHandler(OnWindowPropertyChanged);
            }
        }

        private void OnWindowsItemRemoved(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            // Remove event handlers for all relevant controls of the removed window
            foreach (Control ctl in GetControlAndTitleBarSibling((Control)e.Item))
            {
                // Change the window that will recive the zooming commands
                ctl.MouseEnter -= new EventHandler(OnMouseEnter);
                ctl.MouseLeave -= new EventHandler(OnMouseLeave);
                if (!(ctl is TitleBar))
                {
                    // Restore the fit-to-window zooming
                    ctl.Resize -= new EventHandler(OnResize);
                    ctl.GotFocus -= new EventHandler(OnGotFocus);
                }
                (e.Item as IPropertyChangeEvents).PropertyChanged -= new PropertyChangedEventHandler(OnWindowPropertyChanged);
            }
        }

        private void OnWindowsClearing(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            // The clearing handler unhooks every window still in m_windows in one pass, in the
            // same way OnWindowsItemRemoved does, but only when the event type is cetItemRemoved.
            if (e.EventType == Jaltevio.System.Collections.CollectionEventTypeEnum.cetItemRemoved)
            {
                // Remove event handlers from all windows of the removed collection
                foreach (IWindow window in m_windows)
                {
                    Control ctl = (Control)window;
                    foreach (Control ctl2 in GetControlAndTitleBarSibling(ctl))
                    {
                        // Change the window that will recive the zooming commands
                        ctl2.MouseEnter -= new EventHandler(OnMouseEnter);
                        ctl2.MouseLeave -= new EventHandler(OnMouseLeave);
                        if (!(ctl2 is TitleBar))
                        {
                            // Restore the fit-to-window zooming
                            ctl2.Resize -= new EventHandler(OnResize);
                            ctl2.GotFocus -= new EventHandler(OnGotFocus);
                        }
                    }
                    (window as IPropertyChangeEvents).PropertyChanged -= new PropertyChangedEventHandler(OnWindowPropertyChanged);
                }
            }
        }

        private void OnSynchronizedWindowsItemAdded(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            (e.Item as IPropertyChangeEvents).PropertyChanged += new PropertyChangedEventHandler(OnSynchronizedWindowPropertyChanged);
        }

        private void OnSynchronizedWindowsItemRemoved(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            (e.Item as IPropertyChangeEvents).PropertyChanged -= new PropertyChangedEventHandler(OnSynchronizedWindowPropertyChanged);
        }

        private void OnSynchronizedWindowsClearing(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            if (e.EventType == Jaltevio.System.Collections.CollectionEventTypeEnum.cetItemRemoved)
            {
                foreach (IPropertyChangeEvents window in m_synchronizedWindows)
                {
                    window.PropertyChanged -= new PropertyChangedEventHandler(OnSynchronizedWindowPropertyChanged);
                }
            }
        }

        /// <summary>
        /// A window whose data bounds change is refitted only if its fit-to-window flag is true;
        /// any other property change is ignored here.
        /// </summary>
        private void OnWindowPropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            // Handle data bounds changed
            if (e.PropertyName == "DataBounds")
            {
                IWindow window = sender as IWindow;
                IExtendedProperty p = ExtendedPropertiesHelper.Find(window, m_tagPropertyName);
                bool enableFTW = (p != null) ? (bool)p.Value : false;
                if (enableFTW)
                {
                    m_ftwZoomingTool.Window = window;
                    m_ftwZoomingTool.FitToWindow();
                }
            }
        }

        private void OnSynchronizedWindowPropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            // The first check drops the events raised by this handler's own writes; the second
            // means only changes on the active window spread to the others.
            if (m_skipEvent) return;
            if (sender != m_zoomingTool.Window) return;

            if (e.PropertyName == "ZoomRectangle")
            {
                if (m_zoomingTool.Window == null) return;

                using (new PropertyRestore(this, "m_skipEvent", true))
                {
                    IWindow activeWindow = m_zoomingTool.Window;

                    // If the zoom rectangle is changed by this event handler later we have to unhook the fit-to-window in order not to unsynchronize
                    IExtendedProperty p = ExtendedPropertiesHelper.Find(activeWindow, m_tagPropertyName);
                    // A manual zoom on the active window cancels its fit-to-window flag. Otherwise
                    // a later resize would refit it alone and it would fall out of step with the
                    // others.
                    if (p != null && (bool)p.Value)
                    {
                        p.Value = false;
                    }

                    // One rectangle is read from the active window and written to every other
                    // synchronized window, whose fit-to-window flag is cleared first for the same
                    // reason.
                    RectangleD rect = (activeWindow as IZoomable).ZoomRectangle;
                    foreach (IWindow window in m_synchronizedWindows)
                    {
                        if (window != activeWindow)
                        {
                            // If the zoom rectangle is changed by this event handler later we have to unhook the fit-to-window in order not to unsynchronize
                            p = ExtendedPropertiesHelper.Find(window, m_tagPropertyName);
                            bool enableFTW = (p != null) ? (bool)p.Value : false;
                            if (enableFTW)
                            {
                                p.Value = false;
                            }

                            (window as IZoomable).ZoomRectangle = rect;
                        }
                    }
                }
            }
            else if (e.PropertyName == "SuspendUpdate")
            {
                // The active window's SuspendUpdate value is copied as it is to each other
                // synchronized window, so updates are suspended and resumed together.
                IWindow activeWindow = m_zoomingTool.Window;

                foreach (IWindow window in m_synchronizedWindows)
                {
                    if (window != activeWindow)
                    {
                        (window as ISuspendUpdate).SuspendUpdate = (activeWindow as ISuspendUpdate).SuspendUpdate;
                    }
                }
            }
        }

        private void OnMouseEnter(object sender, EventArgs e)
        {
            if (m_setWindowOnMouseEnter)
                ActiveWindow = GetImageView((Control)sender);
        }

        private void OnMouseLeave(object sender, EventArgs e)
        {
            // Leaving a view hands the zooming tool back to the focused window's view. With no
            // focused control, GetImageView gets null and the active window becomes null.
            if (m_setWindowOnMouseEnter)
                ActiveWindow = GetImageView(m_focusControl);
        }

        /// <summary>
        /// Moves the single MouseWheel hook from the previous focused control to this one, then
        /// makes it the active window. Only window controls, not title bars, get this handler, so
        /// the cast holds for them.
        /// </summary>
        private void OnGotFocus(object sender, EventArgs e)
        {
            if (m_focusControl != null)
            {
                m_focusControl.MouseWheel -= new MouseEventHandler(OnFocusControlMouseWheel);
            }

            m_focusControl = sender as Control;
            ActiveWindow = (IWindow)sender;

            if (m_focusControl != null)
            {
                m_focusControl.MouseWheel += new MouseEventHandler(OnFocusControlMouseWheel);
            }
        }

        private void OnFocusControlMouseWheel(object sender, global::System.Windows.Forms.MouseEventArgs e)
        {
            // Wheel turns arrive at the focused control; when the hovered active window is a
            // different control, the turn is sent to that window as a new WM_MOUSEWHEEL message.
            if (m_focusControl != m_zoomingTool.Window as Control)
            {
                // Pass the event on to the zooming tool
                int wParam = (e.Delta << 16);
                Message m = Message.Create((m_zoomingTool.Window as Control).Handle,
                   WM_MOUSEWHEEL, (IntPtr)(wParam), IntPtr.Zero);
                DispatchMessage(ref m);
            }
        }

        private void OnResize(object sender, EventArgs e)
        {
            // A resize of any one registered window refits every registered window whose flag is
            // true, not just the one that was resized.
            foreach (IWindow window in Windows)
            {
                IExtendedProperty p = ExtendedPropertiesHelper.Find(window, m_tagPropertyName);
                bool enableFTW = (p != null) ? (bool)p.Value : false;
                if (enableFTW)
                {
                    m_internalZoomingTool.Window = window;
                    m_internalZoomingTool.FitToWindow();
                    m_internalZoomingTool.Window = null;
                }
            }
        }

        /// <summary>
        /// Before switching, the outgoing window's mode is saved; after switching, the incoming
        /// window's mode is restored. For example, going from A to a new window B stores A's mode
        /// and gives B zmNone; going back to A parses A's stored name. A null window clears the
        /// target and restores nothing.
        /// </summary>
        private void SetActiveWindow(IWindow window)
        {
            if (m_zoomingTool.Window != null)
            {
                // The mode is stored as the enum name so that Enum.Parse below can read it back. A
                // view with no stored string falls back to zmNone.
                ExtendedPropertiesHelper.Value[m_zoomingTool.Window, m_zoomingModePropertyName] = m_zoomingTool.ZoomingMode.ToString();
            }
            m_zoomingTool.Window = window;
            if (m_zoomingTool.Window != null)
            {
                object val = ExtendedPropertiesHelper.Value[m_zoomingTool.Window, m_zoomingModePropertyName];
                if (val is string)
                {
                    m_zoomingTool.ZoomingMode = (ZoomingModeEnum)Enum.Parse(typeof(ZoomingModeEnum), (string)val);
                }
                else
                {
                    m_zoomingTool.ZoomingMode = ZoomingModeEnum.zmNone;
                }
            }
        }

        /// <summary>
        /// Returns the control alone, or the control followed by the first TitleBar found among its
        /// parent's children. A control with no parent, or no such sibling, yields a one-item
        /// array.
        /// </summary>
        private Control[] GetControlAndTitleBarSibling(Control ctl)
        {
            Control titleBar = null;
            if (ctl.Parent != null)
            {
                foreach (Control other in ctl.Parent.Controls)
                {
                    if (other is Crownwood.DotNetMagic.Controls.TitleBar)
                    {
                        titleBar = other;
                        break;
                    }
                }
            }
            return (titleBar != null) ? new Control[] { ctl, titleBar } : new Control[] { ctl };
        }

        /// <summary>
        /// A window control maps to itself, and a title bar maps to the first IWindow among its
        /// siblings; anything else, including null, gives null.
        /// </summary>
        private IWindow GetImageView(Control ctl)
        {
            if (ctl is IWindow)
                return ctl as IWindow;

            if (ctl is Crownwood.DotNetMagic.Controls.TitleBar)
            {
                foreach (Control other in ctl.Parent.Controls)
                {
                    if (other is IWindow)
                        return other as IWindow;
                }
            }
            return null;
        }
    }
}
