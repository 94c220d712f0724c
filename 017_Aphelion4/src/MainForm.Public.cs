/*
 * Exposes the main form's public surface: PropertyChanging and PropertyChanged events held in weak
 * multicast delegates, a redraw switch that uses WM_SETREDRAW, accessors for the menus, toolbars,
 * galleries and views built in MainForm.cs, and helpers that wrap controls into DockPanel
 * contents. The current multi-image-view item is the central piece of state. Setting it
 * deactivates the previous item and retargets command input, the context menu, the 3D selection
 * tool, the status bar and the help key, then raises change events for both the item and its
 * window. CurrentImageView and CurrentImage are derived from that item. DockControl links each
 * wrapped control to its DockContent through Control.Tag, and ActivatePanel, SetPanelVisible and
 * the activity switching in MainForm.cs read that link back.
 */
namespace Aphelion4
{
	public partial class MainForm : System.Windows.Forms.Form, Jaltevio.System.IPropertyChangeEvents, Jaltevio.System.ISuspendUpdate
	{
        /// <summary>
        /// The delegate store is created on the first subscription, and removal before any
        /// subscription does nothing. Handlers go into a WeakMulticastDelegate, and the
        /// PropertyChangeEventsHelper calls below receive this store, which may still be null if
        /// nobody has subscribed. PropertyChanged follows the same pattern.
        /// </summary>
        public event Jaltevio.System.PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                if (m_propertyChanging == null)
                    m_propertyChanging = new Jaltevio.System.WeakMulticastDelegate();
                m_propertyChanging.Add(value);
            }
            remove
            {
                if (m_propertyChanging != null)
                    m_propertyChanging.Remove(value);
            }
        }

        public event Jaltevio.System.PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                if (m_propertyChanged == null)
                    m_propertyChanged = new Jaltevio.System.WeakMulticastDelegate();
                m_propertyChanged.Add(value);
            }
            remove
            {
                if (m_propertyChanged != null)
                    m_propertyChanged.Remove(value);
            }
        }

        /// <summary>
        /// The integer result is treated as bit flags by the constructor in MainForm.cs, which
        /// calls this with -1 and tests the bits 1 and 4.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("Jaltevio.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern int _Dummy(int i);

        /// <summary>
        /// Writes a Unicode string into the caller's StringBuilder; the constructor passes one with
        /// a capacity of 256 characters.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("Jaltevio.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern void GetUsageRestrictionData1(System.Text.StringBuilder str);

        /// <summary>
        /// Win32 message that turns a window's redrawing off (wParam 0) or back on (wParam 1).
        /// </summary>
        const int WM_SETREDRAW = 0x000B;
        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int SendMessage(nint hwnd, int wMsg, uint wParam, uint lParam);

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern System.IntPtr SetFocus(
            System.IntPtr hwnd
        );

        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "MessageBox")]
        public static extern int RawMessageBox(nint hWnd, string text, string caption, int options);

        /// <summary>
        /// Keeps the cameras of the selected 3D views in step; windows are added and removed by the
        /// multi-image-view selection handlers in MainForm.cs.
        /// </summary>
        private Jaltevio.Images.ThreeD.CameraPositionSynchronizationTool m_cameraSynchronisationTool = new Jaltevio.Images.ThreeD.CameraPositionSynchronizationTool();

        private bool m_suspendUpdate;
        /// <summary>
        /// Implements ISuspendUpdate for the whole form. Assigning the value it already holds
        /// returns early, so WM_SETREDRAW is sent only on a real transition.
        /// </summary>
        public bool SuspendUpdate
        {
            get
            {
                return m_suspendUpdate;
            }
            set
            {
                if (m_suspendUpdate == value)
                    return;

                m_suspendUpdate = value;

                if (m_suspendUpdate)
                    SendMessage(this.Handle, WM_SETREDRAW, 0, 0);
                else
                {
                    // Redrawing is turned back on first, and Refresh then repaints everything that
                    // was skipped while updates were suspended.
                    SendMessage(this.Handle, WM_SETREDRAW, 1, 0);
                    this.Refresh();
                }
            }
        }

        /// <summary>
        /// Raised by OnDockPanelActiveContentChanged in MainForm.cs, which forwards the dock
        /// panel's own ActiveContentChanged event.
        /// </summary>
        internal event System.EventHandler ActiveContentChanged;
        public WeifenLuo.WinFormsUI.Docking.DockPanel DockPanel
        {
            get
            {
                return m_dockPanel;
            }
        }

        private Jaltevio.Images.MultiImageView.Item m_currentMultiImageViewItem;
        /// <summary>
        /// Setting the same item returns at once and fires no events. Otherwise the old item is
        /// detached before PropertyChanging fires and the new item is attached afterwards. Both
        /// PropertyChanged notifications come last, after the status bar and help have been
        /// updated. A null value clears the current item; in that case the status bar is cleared
        /// and the 2D help key is used.
        /// </summary>
        public Jaltevio.Images.MultiImageView.Item CurrentMultiImageViewItem
        {
            get
            {
                return m_currentMultiImageViewItem;
            }
            set
            {
                if (value == m_currentMultiImageViewItem)
                    return;

                // Detaching undoes exactly what is attached below: the active flag, the
                // ImageViewWindow change subscription, and the Application.Commands entry in the
                // window's input events map.
                if (m_currentMultiImageViewItem != null)
                {
                    m_currentMultiImageViewItem.IsActive = false;
                    m_currentMultiImageViewItem.PropertyChanged -= OnCurrentMultiImageViewItemPropertyChanged;
                    if (m_currentMultiImageViewItem.ImageViewWindow is Jaltevio.Commands.IInputEventsSource)
                    {
                        (m_currentMultiImageViewItem.ImageViewWindow as Jaltevio.Commands.IInputEventsSource).InputEventsMap.Remove(Application.Commands);
                    }
                }

                // The old item and its window are captured before the field changes, because the
                // events fired at the end report them as the previous values.
                Jaltevio.Images.MultiImageView.Item previousMultiImageViewItem = m_currentMultiImageViewItem;
                Jaltevio.Windows.IWindow oldMultiImageViewItem = (m_currentMultiImageViewItem == null ? null : m_currentMultiImageViewItem.ImageViewWindow);
                Jaltevio.Windows.IWindow newMultiImageViewItem = (value == null ? null : value.ImageViewWindow);
                // Defaults to 2, so a null value or a non-3D window selects the 2D context menu
                // and the plain help key.
                int newDimension = 2;

                // Only the window change is announced in advance; the item change is reported
                // through PropertyChanged alone.
                Jaltevio.System.PropertyChangeEventsHelper.FirePropertyChanging(m_propertyChanging, this, "CurrentImageView", oldMultiImageViewItem, newMultiImageViewItem);

                m_currentMultiImageViewItem = value;

                if (m_currentMultiImageViewItem != null)
                {
                    // Switches the tab to the page holding the item, so an item chosen from
                    // another page becomes visible.
                    if (m_currentMultiImageViewItem.MultiImageView != m_multiImageViewTab.CurrentMultiImageView)
                    {
                        m_multiImageViewTab.CurrentMultiImageView = m_currentMultiImageViewItem.MultiImageView;
                    }

                    m_currentMultiImageViewItem.IsActive = true;
                    m_currentMultiImageViewItem.PropertyChanged += OnCurrentMultiImageViewItemPropertyChanged;

                    // For example, a ThreeD.IImageView window sets the dimension to 3, which picks
                    // the 3D context menu and the help key "Documentation.VisualizationWindow3D".
                    if (m_currentMultiImageViewItem.ImageViewWindow is Jaltevio.Images.ThreeD.IImageView)
                        newDimension = 3;

                    if (m_currentMultiImageViewItem.ImageViewWindow is Jaltevio.Commands.IInputEventsSource)
                    {
                        (m_currentMultiImageViewItem.ImageViewWindow as Jaltevio.Commands.IInputEventsSource).InputEventsMap.Add(Application.Commands);
                    }

                    m_currentMultiImageViewItem.ContextMenu = 
                        newDimension == 3 ? (Jaltevio.Windows.IContextMenu)m_threeDImageViewContextMenu : m_twoDImageViewContextMenu;

                    if (newDimension == 3)
                    {
                        // The shared selection tool is pointed at the new 3D window only while the
                        // SynchronizeThreeDSelection setting is on.
                        if (Application.Settings.ObjectSets.SynchronizeThreeDSelection)
                        {
                            Application.SelectionTool.Window =
                                m_currentMultiImageViewItem.ImageViewWindow as Jaltevio.Images.ThreeD.IImageView;
                        }
                    }

                    // Any exception from moving focus is swallowed, so a focus failure never stops
                    // the rest of the switch.
                    try
                    {
                        ActiveControl = m_currentMultiImageViewItem.ImageViewControl;
                    }
                    catch { }
                }
                // Shows the first data object of the new view, or clears the labels when there is
                // no view or the view holds no data.
                UpdateNameAndResolutionInStatusBar(CurrentImageView != null && CurrentImageView.Data.Count > 0 ? CurrentImageView.Data[0] : null);
                Helper.SetHelp(Application.HelpProvider, m_multiImageViewTab,
                    "Documentation.VisualizationWindow" + (newDimension == 3 ? "3D" : ""));
                // Listeners get two notifications, one for the item and one for its window, each
                // carrying the old value captured above.
                Jaltevio.System.PropertyChangeEventsHelper.FirePropertyChanged(m_propertyChanged, this, "CurrentMultiImageViewItem", previousMultiImageViewItem);
                Jaltevio.System.PropertyChangeEventsHelper.FirePropertyChanged(m_propertyChanged, this, "CurrentImageView", oldMultiImageViewItem);
            }
        }

        /// <summary>
        /// Derived from CurrentMultiImageViewItem and returns null when there is no current item.
        /// </summary>
        public Jaltevio.Windows.IWindow CurrentImageView
        {
            get
            {
                if (CurrentMultiImageViewItem == null)
                    return null;
                return CurrentMultiImageViewItem.ImageViewWindow;
            }
            set
            {
                if (value == CurrentImageView)
                    return;

                // Every item is scanned without stopping, so if several items show the same window
                // the last match becomes current. When nothing matches, the current item is left
                // as it was.
                foreach (Jaltevio.Images.MultiImageView.Item multiImageViewItem in m_multiImageViewTab.Items)
                {
                    if (multiImageViewItem.ImageViewWindow == value)
                    {
                        CurrentMultiImageViewItem = multiImageViewItem;
                    }
                }
            }
        }

        /// <summary>
        /// Null when there is no current view or its data list is empty.
        /// </summary>
        public Jaltevio.Images.IImage CurrentImage
        {
            get
            {
                if (CurrentImageView == null)
                    return null;
                if (CurrentImageView.Data.Count == 0)
                    return null;
                // Only the first data entry is considered; if it is not an IImage, the result is
                // null.
                return CurrentImageView.Data[0] as Jaltevio.Images.IImage;
            }
        }

        public Jaltevio.Images.MultiImageViewTab MultiImageViewTab
        {
            get
            {
                return m_multiImageViewTab;
            }
        }

        public Jaltevio.Gallery.GalleryView ImageGallery
        {
            get
            {
                return m_imageGallery;
            }
        }

        public Jaltevio.Windows.MultiZoomingTool MultiZoomingTool
        {
            get
            {
                return m_multiZoomingTool;
            }
        }

        public Jaltevio.Gallery.GalleryView ObjectSetGallery
        {
            get
            {
                return m_objectSetGallery;
            }
        }


        public Jaltevio.Gallery.GalleryView PointCloudGallery
        {
            get
            {
                return m_pointCloudGallery;
            }
        }

        public Jaltevio.Gallery.GalleryView MiscObjectsGallery
        {
            get
            {
                return m_miscObjectsGallery;
            }
        }

        public Jaltevio.Windows.Menu Menu
        {
            get
            {
                return m_mainMenu;
            }
        }

        public Jaltevio.Windows.Toolbar MainToolbar
        {
            get
            {
                return m_mainToolbar;
            }
        }

        public System.Windows.Forms.ToolStripPanel RightToolStripPanel
        {
            get
            {
                return m_toolStripContainer.RightToolStripPanel;
            }
        }

        public Aphelion4.Menus.TwoDImageViewContextMenu TwoDImageViewContextMenu
        {
            get
            {
                return m_twoDImageViewContextMenu;
            }
        }

        public Aphelion4.Menus.ThreeDImageViewContextMenu ThreeDImageViewContextMenu
        {
            get
            {
                return m_threeDImageViewContextMenu;
            }
        }

        public Aphelion4.Toolbars.InteractiveShapesToolbar InteractiveShapesToolbar
        {
            get
            {
                return m_interactiveShapesToolbar;
            }
        }

        public Aphelion4.Controls.ImageViewPropertiesView ImageViewPropertiesView
        {
            get
            {
                return m_imageViewPropertiesView;
            }
        }

        /// <summary>
        /// Setting the current stack is a no-op. Otherwise the old stack's commands are taken off
        /// the menu, the toolbar and Application before the new stack's commands are added, so the
        /// two stacks never both have commands present.
        /// </summary>
        public Jaltevio.System.IUndoableActionStack UndoableActionStack
        {
            get
            {
                return m_undoableActionStack;
            }
            set
            {
                if (m_undoableActionStack == value)
                    return;

                if (m_undoableActionStack != null)
                {
                    m_mainMenu.Remove(m_undoableActionStack.Commands);
                    m_mainToolbar.Remove(m_undoableActionStack.Commands);
                    Application.Remove(m_undoableActionStack);
                }

                m_undoableActionStack = value;

                if (m_undoableActionStack != null)
                {
                    m_mainMenu.Add(m_undoableActionStack.Commands);
                    m_mainToolbar.Add(m_undoableActionStack.Commands);
                    // The stack is registered with Application under the "General" LIString.
                    Application.Add(new Jaltevio.System.LIString("General"), m_undoableActionStack);
                }
            }
        }

        /// <summary>
        /// Allows floating and all four docked edges but not the document area; the content is
        /// placed in the given pane when one is passed.
        /// </summary>
        public WeifenLuo.WinFormsUI.Docking.DockContent DockControl(System.Windows.Forms.Control control,
            WeifenLuo.WinFormsUI.Docking.DockPane pane, string persistentName)
        {
            return DockControl(control, WeifenLuo.WinFormsUI.Docking.DockAreas.Float |
                WeifenLuo.WinFormsUI.Docking.DockAreas.DockLeft |
                WeifenLuo.WinFormsUI.Docking.DockAreas.DockRight |
                WeifenLuo.WinFormsUI.Docking.DockAreas.DockTop |
                WeifenLuo.WinFormsUI.Docking.DockAreas.DockBottom, pane, persistentName);
        }

        /// <summary>
        /// Same as the overload above with a null persistent name.
        /// </summary>
        public WeifenLuo.WinFormsUI.Docking.DockContent DockControl(System.Windows.Forms.Control control, WeifenLuo.WinFormsUI.Docking.DockPane pane)
        {
            return DockControl(control, pane, null);
        }

        /// <summary>
        /// Returns null for a null control. When pane is null the content is created but not shown,
        /// and the caller shows it later. A null dockAreas leaves DockContent's default areas
        /// unchanged.
        /// </summary>
        public WeifenLuo.WinFormsUI.Docking.DockContent DockControl(System.Windows.Forms.Control control, WeifenLuo.WinFormsUI.Docking.DockAreas? dockAreas, WeifenLuo.WinFormsUI.Docking.DockPane pane, string persistentName)
        {
            if (control == null)
                return null;
            WeifenLuo.WinFormsUI.Docking.DockContent dockContent = new WeifenLuo.WinFormsUI.Docking.DockContent();
            // The control's Name is always overwritten, even with null. The DockHandler created
            // next copies that name, and its GetPersistString callback returns it for layout
            // persistence.
            control.Name = persistentName;
            dockContent.DockHandler.GetPersistStringCallback = new DockHandler(dockContent, control).GetPersistStringCallback;
            dockContent.Name = control.Name + " (DockContent embedder)";
            dockContent.TabText = control.Text;
            dockContent.Controls.Add(control);
            control.Dock = System.Windows.Forms.DockStyle.Fill;
            // This Tag link is how ActivatePanel, SetPanelVisible and the activity view switching
            // find a control's DockContent. A control whose Tag is null is treated as not yet
            // docked.
            control.Tag = dockContent;
            if (dockAreas.HasValue)
                dockContent.DockAreas = dockAreas.Value;
            if (pane != null)
                dockContent.Show(pane, null);

            return dockContent;
        }

        /// <summary>
        /// Same wrapping as the overload above, but the content is always shown on m_dockPanel in
        /// the given dock state.
        /// </summary>
        public WeifenLuo.WinFormsUI.Docking.DockContent DockControl(System.Windows.Forms.Control control, WeifenLuo.WinFormsUI.Docking.DockAreas? dockAreas, WeifenLuo.WinFormsUI.Docking.DockState dockState, string persistentName)
        {
            if (control == null)
                return null;
            WeifenLuo.WinFormsUI.Docking.DockContent dockContent = new WeifenLuo.WinFormsUI.Docking.DockContent();
            control.Name = persistentName;
            dockContent.DockHandler.GetPersistStringCallback = new DockHandler(dockContent, control).GetPersistStringCallback;
            dockContent.Name = control.Name + " (DockContent embedder)";
            dockContent.TabText = control.Text;
            dockContent.Controls.Add(control);
            control.Dock = System.Windows.Forms.DockStyle.Fill;
            control.Tag = dockContent;
            if (dockAreas.HasValue)
                dockContent.DockAreas = dockAreas.Value;
            dockContent.Show(m_dockPanel, dockState);

            return dockContent;
        }

        /// <summary>
        /// FindControl throws for every string, so this call ends with that exception before
        /// DockControl is reached.
        /// </summary>
        private WeifenLuo.WinFormsUI.Docking.IDockContent GetContentFromPersistString(string persistString)
        {
            return DockControl(FindControl(persistString),
                null, null, persistString);
        }

        private System.Windows.Forms.Control FindControl(string persistString)
        {
            throw new System.Exception(string.Format(Jaltevio.Library.LocalizedString("Unknown window: {0}"), persistString));
        }

        /// <summary>
        /// Brings the control's DockContent to the front of its pane. It does nothing when the
        /// control was never wrapped by DockControl, and any exception, including one from a null
        /// control, is swallowed.
        /// </summary>
        public void ActivatePanel(System.Windows.Forms.Control control)
        {
            try
            {
                WeifenLuo.WinFormsUI.Docking.DockContent dockContent = control.Tag as WeifenLuo.WinFormsUI.Docking.DockContent;
                if (dockContent != null && dockContent.Pane != null)
                {
                    dockContent.Pane.ActiveContent = dockContent;
                }
            }
            catch { }
        }

        /// <summary>
        /// Show is called only when the content is hidden, so visible content is not re-shown or
        /// moved. Hiding is unconditional.
        /// </summary>
        public void SetPanelVisible(System.Windows.Forms.Control control, bool visible)
        {
            if (control == null)
                return;
            WeifenLuo.WinFormsUI.Docking.DockContent dockContent = control.Tag as WeifenLuo.WinFormsUI.Docking.DockContent;
            if (dockContent == null)
                return;

            if (visible)
            {
                if (dockContent.IsHidden)
                    dockContent.Show();
            }
            else
            {
                dockContent.Hide();
            }
        }

        /// <summary>
        /// Only the GetPersistStringCallback of this handler is used by DockControl. It returns the
        /// control's Name as it was when the handler was built.
        /// </summary>
        internal class DockHandler : WeifenLuo.WinFormsUI.Docking.DockContentHandler
        {
            public DockHandler(WeifenLuo.WinFormsUI.Docking.DockContent dockContent, System.Windows.Forms.Control control)
                : base(dockContent)
            {
                m_persistentName = control.Name;

                GetPersistStringCallback = GetPersistString;
            }

            private string m_persistentName;

            protected virtual string GetPersistString()
            {
                return m_persistentName;
            }
        }
    }
}
