namespace Jaltevio.Windows
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.ComponentModel;
    using global::System.Diagnostics.CodeAnalysis;
    using global::System.Drawing;
    using global::System.Reflection;
    using global::System.Windows.Forms;

    using Jaltevio.Drawing;
    using Jaltevio.Geometry;
    using Jaltevio.Images.ThreeD;
    using Jaltevio.ObjectSets;
    using Jaltevio.System;
    using Jaltevio.System.Collections;
    using Jaltevio.System.Collections.Generic;
    using Jaltevio.UI.One;

    using Crownwood.DotNetMagic.Controls;

    using TabControl = global::System.Windows.Forms.TabControl;
    using TabPage = global::System.Windows.Forms.TabPage;

    /// <summary>
    /// A user interface for viewing the features that are managed by the application.
    /// </summary>
    /// <remarks>
    /// This class requires an object that has the following public property:
    ///  - Data
    /// The tree view is refreshed when the Data property raises collection events.
    /// </remarks>
    [SuppressMessage("Microsoft.Maintainability", "CA1506", Justification = "Windows Forms Designer class.")]
    public class ViewersView : UserControl, ISuspendUpdate
    {
        /// <summary>
        /// Holds the name of the property page property.
        /// </summary>
        private static LIString m_propertyPagesPropertyName = new LIString("Property.PropertyPages");

        /// <summary>
        /// Holds the name of the image origin property.
        /// </summary>
        private static LIString m_imageOriginPropertyName = new LIString("Property.Image.Origin");

        /// <summary>
        /// Holds the name of the show in viewers view property.
        /// </summary>
        private static LIString m_showInViewersViewPropertyName = new LIString("Property.Object.ShowInViewersView");

        /// <summary>
        /// Holds the name of the selection property.
        /// </summary>
        private static LIString m_selectionPropertyName = new LIString("Property.Object.Selection");

        /// <summary>
        /// Determines whether updates are being suspended.
        /// </summary>
        /// <remarks>
        /// If this member contains true the ViewersView defers all GUI update operations.
        /// </remarks>
        private bool m_suspendUpdate = false;

        /// <summary>
        /// Holds the object with a user interface for viewing image data.
        /// </summary>
        private object m_imageView;

        /// <summary>
        /// Holds the selected viewable.
        /// </summary>
        private IViewable m_selectedViewable = null;

        /// <summary>
        /// Indicates whether the outline is initially visible.
        /// </summary>
        private bool m_initialOutlineVisible = false;

        /// <summary>
        /// Holds the selected node.
        /// </summary>
        private Node m_selectedNode = null;

        /// <summary>
        /// Holds the selected page.
        /// </summary>
        private TabPage m_selectedPage = null;

        /// <summary>
        /// Determines whether the current change is from the AfterSelect event.
        /// </summary>
        private bool m_fromAfterSelect = false;

        /// <summary>
        /// Indicated whether a GUI update shall be executed as the result of a ResumeUpdate call.
        /// </summary>
        private bool m_dirty = false;

        /// <summary>
        /// Holds the blink timer.
        /// </summary>
        private Jaltevio.System.Timer m_blinkTimer = new Jaltevio.System.Timer();

        /// <summary>
        /// Holds the current value of the blinking counter.
        /// </summary>
        private int m_blinkCount = 0;

        /// <summary>
        /// Holds the pages of the selected viewable.
        /// </summary>
        private WeakCollection<Control> m_pages = new WeakCollection<Control>();

        /// <summary>
        /// Holds the collection of viewables to dispose.
        /// </summary>
        ObjectCollection m_viewablesToDispose = new ObjectCollection();

        /// <summary>
        /// Holds current viewables.
        /// </summary>
        private ObjectCollection m_viewables;

        /// <summary>
        /// Holds the picker interactor.
        /// </summary>
        private IPickerInteractor m_pickerInteractor;

        /// <summary>
        /// Holds the split container.
        /// </summary>
        private SplitContainer m_splitContainer;

        /// <summary>
        /// Holds the tab control with the property pages.
        /// </summary>
        private TabControl m_tabControlViewers;

        /// <summary>
        /// Holds the context menu of the tree view.
        /// </summary>
        private ContextMenuStrip m_contextMenuStrip;

        /// <summary>
        /// Holds the visible menu item.
        /// </summary>
        private ToolStripMenuItem m_visibleToolStripMenuItem;

        /// <summary>
        /// Holds the remove menu item.
        /// </summary>
        private ToolStripMenuItem m_removeToolStripMenuItem;

        /// <summary>
        /// Holds the tree view with the viewers.
        /// </summary>
        private TreeControl m_treeControlViewers;

        /// <summary>
        /// Holds the separator of the context menu.
        /// </summary>
        private ToolStripSeparator m_toolStripSeparator1;

        /// <summary>
        /// Holds the focal point menu item.
        /// </summary>
        private ToolStripMenuItem m_focalPointToolStripMenuItem;

        /// <summary>
        /// Holds the components of the control.
        /// </summary>
        private global::System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Initializes a new instance of the ViewersView class.
        /// </summary>
        public ViewersView()
        {
            InitializeComponent();

            this.m_treeControlViewers.Nodes.Clear();
        }

        /// <summary>
        /// Initializes a new instance of the ViewersView class.
        /// </summary>
        /// <param name="imageView">The image view.</param>
        public ViewersView(object imageView)
        : this()
        {
            this.m_imageView = imageView;

            this.m_viewables= this.GetViewables(this.m_imageView);

            this.UpdateTreeView();

            ICollectionEvents dataEvents = this.GetData() as ICollectionEvents;

            if (dataEvents != null) {
                dataEvents.ItemAdded += this.OnDataChanged;
                dataEvents.ItemRemoved += this.OnDataChanged;
                dataEvents.ItemChanged += this.OnDataChanged;
                dataEvents.Cleared += this.OnDataChanged;
            }

            if (imageView is IImageView) {
                this.m_treeControlViewers.ContextMenuStrip = this.m_contextMenuStrip;
                this.m_treeControlViewers.CheckStates = Crownwood.DotNetMagic.Controls.CheckStates.TwoStateCheck;

                // An existing picker interactor on the view is reused; one is created and added
                // only if none is present.
                foreach (IInteractor interactor in (imageView as IImageView).Interactors)
                    if (interactor is IPickerInteractor) {
                        this.m_pickerInteractor = interactor as IPickerInteractor;
                        break;
                    }

                if (this.m_pickerInteractor == null) {
                    this.m_pickerInteractor = new PickerInteractor();
                    (imageView as IImageView).Interactors.Add(this.m_pickerInteractor);
                }

                this.m_pickerInteractor.Picked += this.OnPickerInteractorPicked;
            }

            this.m_blinkTimer.Tick += this.OnFlashTimerTick;

            this.m_contextMenuStrip.Opening += this.OnContextMenuStripOpening;
        }

        /// <summary>
        /// Determines whether updates are being suspended.
        /// </summary>
        /// <remarks>
        /// If this member contains true the ViewersView defers all GUI update operations.
        /// </remarks>
        public bool SuspendUpdate
        {
            get
            {
                return this.m_suspendUpdate;
            }
            
            set {
                if (this.m_suspendUpdate == value)
                    return;

                this.m_suspendUpdate = value;

                // Every open page follows the view's suspension state; the page control is
                // expected at Controls[0] of each tab.
                foreach(TabPage page in this.m_tabControlViewers.TabPages)
                    if (page.Controls[0] is ISuspendUpdate)
                        (page.Controls[0] as ISuspendUpdate).SuspendUpdate = value;

                // Only a rebuild that was deferred during suspension is carried out when updates
                // resume.
                if (!this.m_suspendUpdate && this.m_dirty) {
                    this.UpdateTreeView();
                }
            }
        }

        /// <summary>
        /// Gets the collection of property pages.
        /// </summary>
        public global::System.Collections.Generic.ICollection<Control> Pages
        {
            get { return this.m_pages; }
        }

        /// <summary>
        /// Finds a property page for a given type and viewable.
        /// </summary>
        /// <typeparam name="T">The type of viewer property page.</typeparam>
        /// <param name="viewable">The viewable.</param>
        /// <returns>The requested property page.</returns>
        public static T FindPage<T>(IViewable viewable) where T : class
        {
            return ViewersView.FindPage(typeof(T), viewable) as T;
        }

        /// <summary>
        /// Finds a property page for a given type and viewable.
        /// </summary>
        /// <param name="type">The type of viewer property page.</param>
        /// <param name="viewable">The viewable.</param>
        /// <returns>The requested property page.</returns>
        public static Control FindPage(Type type, IViewable viewable)
        {
            List<Control> pages = ViewersView.Find<List<Control>>(viewable.Tag as Jaltevio.System.Tags);

            if (pages == null)
                return null;

            foreach(Control page in pages) {
                if (page.GetType() == type)
                    return page;
            }

            return null;
        }

        /// <summary>
        /// Releases the resources used by the control.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Suspending first stops pages and deferred rebuilds from reacting while the control
            // is torn down.
            this.SuspendUpdate = true;

            if (disposing && this.components != null) {
                // Rebuilding on no viewables unhooks the handlers the last build put on the
                // viewables, which outlive this view; the tab handler goes first so the cleared
                // tabs do not drop the page remembered in the viewable's tags.
                this.m_tabControlViewers.SelectedIndexChanged -= this.OnTabControlViewersSelectedIndexChanged;
                this.m_viewables = new ObjectCollection();
                this.UpdateTreeView();

                // Only viewables that received a page list in AfterSelect are listed here; their
                // pages are disposed because no tab owns them once the tabs are cleared.
                foreach(IViewable viewable in this.m_viewablesToDispose) {
                    List<Control> pages = ViewersView.Find<List<Control>>(viewable.Tag as Jaltevio.System.Tags);

                    if (pages != null) {
                        foreach(Control page in pages)
                            page.Dispose();

                        pages.Clear();
                    }
                }

                ICollectionEvents dataEvents = this.GetData() as ICollectionEvents;

                if (dataEvents != null) {
                    dataEvents.ItemAdded -= this.OnDataChanged;
                    dataEvents.ItemRemoved -= this.OnDataChanged;
                    dataEvents.ItemChanged -= this.OnDataChanged;
                    dataEvents.Cleared -= this.OnDataChanged;
                }

                if (this.m_pickerInteractor != null)
                    this.m_pickerInteractor.Picked -= this.OnPickerInteractorPicked;

                this.m_viewablesToDispose.Clear();

                this.components.Dispose();
                this.components = null;
            }

            // Failures while detaching the tab handler and clearing the tabs are ignored so
            // base.Dispose always runs.
            try {
                this.m_tabControlViewers.SelectedIndexChanged -= this.OnTabControlViewersSelectedIndexChanged;
                this.m_tabControlViewers.TabPages.Clear();
            } catch {
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Executed when a node is selected in the tree view.
        /// </summary>
        /// <param name="tc">Tree view control where the event occurred.</param>
        /// <param name="e">Event data.</param>
        private void OnTreeControlViewersAfterSelect(TreeControl tc, NodeEventArgs e)
        {
            // PropertyRestore sets m_fromAfterSelect to true for the duration of the block, so the
            // SelectedIndexChanged events raised while tabs are cleared and rebuilt return early
            // and do not overwrite the viewable's remembered page.
            using(new Jaltevio.System.PropertyRestore(this, "m_fromAfterSelect", true)) {

                this.m_blinkTimer.Enabled = false;

                foreach(TabPage page in this.m_tabControlViewers.TabPages)
                    if (page.Controls[0] is ISuspendUpdate)
                        (page.Controls[0] as ISuspendUpdate).SuspendUpdate = true;

                this.m_tabControlViewers.TabPages.Clear();

                // The outline of the previously selected viewable is put back to the state it had
                // before blinking started, because a blink may have been stopped halfway with the
                // outline toggled.
                this.OutlineVisible = this.m_initialOutlineVisible;

                this.m_selectedViewable = e.Node.Tag as IViewable;
                // The new viewable's outline state is captured before any blinking begins, so the
                // next selection change can restore it.
                this.m_initialOutlineVisible = this.OutlineVisible;

                List<Control> list = ViewersView.Find<List<Control>>(this.m_selectedViewable.Tag as Jaltevio.System.Tags);
                Control selectedPage = ViewersView.Find<Control>(this.m_selectedViewable.Tag as Jaltevio.System.Tags);

                // The page list is created on the first selection of a viewable and stored as a
                // strong reference in its tags, which keeps the pages alive between selections;
                // the viewable is recorded so Dispose can dispose those pages.
                if (list == null) {
                    list = new List<Control>();

                    ((e.Node.Tag as IViewable).Tag as Tags).Add(new Reference<List<Control>>(list, false));

                    IViewable selectedViewable = e.Node.Tag as IViewable;

                    if (!this.m_viewablesToDispose.Contains(selectedViewable))
                        this.m_viewablesToDispose.Add(selectedViewable);
                }

                object[] pageAttributes = this.m_selectedViewable.GetType().GetCustomAttributes(typeof(PropertyPageAttribute), true);
                // Sorting relies on PropertyPageAttribute being comparable; the resulting order
                // decides the tab order and the index at which new pages are inserted.
                Array.Sort(pageAttributes);
                
                // i follows the attribute's position in the sorted list, so a newly created page
                // is inserted at the same index as its attribute while reused pages keep their
                // slots.
                int i = 0;
                foreach(PropertyPageAttribute page in pageAttributes) {
                    Type type = Type.GetType(page.PropertyPageTypeName);
                    Control control = ViewersView.FindPage(type, this.m_selectedViewable);

                    // A reused page is given a Reset call through reflection when it has a method
                    // of that name, so it starts fresh on each selection; its title is localised
                    // again.
                    if (control != null) {
                        MethodInfo methodInfo = control.GetType().GetMethod("Reset",
                            BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic |
                            BindingFlags.FlattenHierarchy);

                        if (methodInfo != null)
                            methodInfo.Invoke(control, null);

                        control.Text = Jaltevio.Library.LocalizedString(page.Title);
                    } else {
                        control = (Control)Activator.CreateInstance(type, this.m_selectedViewable);
                        control.Text = Jaltevio.Library.LocalizedString(page.Title);

                        // Palette pages on 3D viewers get a separate help topic ending in "3D".
                        if (this.m_selectedViewable is Jaltevio.Images.ThreeD.IViewer && control is PaletteSelectionView) {
                            Library.SetHelp(control, "Documentation." + control.GetType().FullName + "3D");
                        } else {
                            Library.SetHelp(control, "Documentation." + control.GetType().FullName);
                        }
                        
                        list.Insert(i, control);
                    }

                    i++;
                }

                // Clearing SelectedPage first suspends the old page and deactivates a
                // ThresholdView before the new pages are attached.
                this.SelectedPage = null;
                this.m_pages.Clear();
                
                foreach(Control control in list) {
                    if (control is ISuspendUpdate)
                        (control as ISuspendUpdate).SuspendUpdate = false;

                    // A page whose Tag is boolean false stays in the list but gets no tab.
                    if (false.Equals(control.Tag))
                        continue;

                    control.Dock = DockStyle.Fill;
                    this.m_tabControlViewers.TabPages.Add(control.Text, control.Text);
                    // Tabs are keyed by page text, so two pages with the same title resolve to the
                    // first tab of that name.
                    this.m_tabControlViewers.TabPages[control.Text].Controls.Add(control);

                    // selectedPage is the page remembered in the viewable's tags as
                    // Reference<Control>, so returning to a viewable reopens the tab that was last
                    // chosen.
                    if (control == selectedPage) {
                        this.SelectedPage = this.m_tabControlViewers.TabPages[this.m_tabControlViewers.TabPages.Count - 1];
                    }

                    this.m_pages.Add(control);
                }

                if (this.SelectedPage != null) {
                    this.m_tabControlViewers.SelectedTab = this.SelectedPage;
                } else {
                    this.SelectedPage = this.m_tabControlViewers.SelectedTab;
                }

                if (this.m_selectedNode != null)
                    this.m_selectedNode.BackColor = this.m_treeControlViewers.BackColor;

                this.m_selectedNode = e.Node;

                if (this.m_selectedNode != null)
                    this.m_selectedNode.BackColor = Color.FromKnownColor(KnownColor.GradientActiveCaption);

                // Blinking only applies to iso-surface viewers whose data is a shape, which are
                // the only ones whose OutlineVisible this view toggles.
                if (this.m_selectedViewable is IIsoSurfaceViewer &&
                    (this.m_selectedViewable as IIsoSurfaceViewer).Data is IShapeND) {
                    if (ViewersView.DefaultValues.BlinkEnabled) {
                        this.m_blinkCount = 0;
                        this.m_blinkTimer.Interval = ViewersView.DefaultValues.BlinkInterval;
                        this.m_blinkTimer.Enabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Executed after a node is checked (or unchecked) in the tree view.
        /// </summary>
        /// <param name="tc">Tree view control where the event occurred.</param>
        /// <param name="e">Event data.</param>
        private void OnTreeControlViewersAfterCheck(TreeControl tc, NodeEventArgs e)
        {
            Jaltevio.Images.ThreeD.IViewer viewer = e.Node.Tag as Jaltevio.Images.ThreeD.IViewer;
            if (viewer != null) viewer.Visible = e.Node.Checked;
        }

        /// <summary>
        /// Executed when the selected tab page in the page control is changed by the user.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event data.</param>
        private void OnTabControlViewersSelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.m_fromAfterSelect)
                return;

            // Without tags there is nowhere to remember the chosen page.
            if (this.m_selectedViewable.Tag == null)
                return;

            (this.m_selectedViewable.Tag as Tags).Remove(typeof(Reference<Control>));
            if (this.m_tabControlViewers.SelectedTab != null) {
                (this.m_selectedViewable.Tag as Tags).Add(
                    new Reference<Control>(this.m_tabControlViewers.SelectedTab.Controls[0], false));
            }

            this.SelectedPage = this.m_tabControlViewers.SelectedTab;

            if (this.m_tabControlViewers.SelectedTab != null) {
                foreach(Control control in this.m_tabControlViewers.SelectedTab.Controls)
                    if (control.CanFocus) {
                        control.Focus();
                    }
            }
        }

        private void OnTreeControlViewersDoubleClick(object sender, EventArgs e)
        {
            if (this.m_imageView is IImageView)
                this.OnFocalPointToolStripMenuItemClick(null, null);
        }

        /// <summary>
        /// Executed shortly before the context menu for the control is displayed.
        /// </summary>   
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event data.</param>
        private void OnContextMenuStripOpening(object sender, CancelEventArgs e)
        {
            // Without a selected viewable the menu items would have nothing to act on, so the menu
            // is not shown.
            if (this.m_selectedViewable == null) {
                e.Cancel = true;
                return;
            }

            this.m_visibleToolStripMenuItem.Checked = this.GetVisible(this.m_selectedViewable);
        }

        /// <summary>
        /// Executed when the visible menu item in the context menu is clicked.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event data.</param>
        private void OnVisibleToolStripMenuItemClick(object sender, EventArgs e)
        {
            this.SetVisible(this.m_selectedViewable, !this.m_visibleToolStripMenuItem.Checked);
        }

        /// <summary>
        /// Executed when the remove menu item in the context menu is clicked.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event data.</param>
        private void OnRemoveToolStripMenuItemClick(object sender, EventArgs e)
        {
            (this.m_imageView as IImageView).Data.Remove(this.m_selectedViewable);
        }

        /// <summary>
        /// Executed when the focal point menu item in the context menu is clicked.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event data.</param>
        private void OnFocalPointToolStripMenuItemClick(object sender, EventArgs e)
        {
            if (this.m_selectedViewable == null)
                return;

            IBoxD bounds = this.DataBounds(this.m_selectedViewable);

            // The focal point is the centre of the box; for example, x from 1 to 5 gives 3.
            if (bounds != null) {
                (this.m_imageView as IImageView).Camera.FocalPoint.X = (bounds.P1.X + bounds.P2.X) / 2;
                (this.m_imageView as IImageView).Camera.FocalPoint.Y = (bounds.P1.Y + bounds.P2.Y) / 2;
                (this.m_imageView as IImageView).Camera.FocalPoint.Z = (bounds.P1.Z + bounds.P2.Z) / 2;
            }
        }

        /// <summary>
        /// Executed when the managed data is changed.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event data.</param>
        private void OnDataChanged(object sender, ICollectionEventArgs e)
        {
            ObjectCollection viewables = this.GetViewables(this.m_imageView);

            // Data events that leave the list of named viewables unchanged, in the same order, do
            // not rebuild the tree, which keeps the selection and pages.
            if (this.Equal(viewables, this.m_viewables))
                return;

            this.m_viewables = viewables;

            // While updates are suspended the rebuild is only marked as pending; setting
            // SuspendUpdate back to false runs it.
            if (this.m_suspendUpdate) {
                this.m_dirty = true;
            } else {
                this.UpdateTreeView();
            }
        }

        /// <summary>
        /// Executed when the viewers is changed.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event data.</param>
        private void OnViewersChanged(object sender, ICollectionEventArgs e)
        {
            if (this.m_suspendUpdate) {
                this.m_dirty = true;
            } else {
                this.UpdateTreeView();
            }
        }

        /// <summary>
        /// Executed when a shape set is changed.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event data.</param>
        private void OnShapeSetChanged(object sender, ICollectionEventArgs e)
        {
            if (this.m_suspendUpdate) {
                this.m_dirty = true;
            } else {
                this.UpdateTreeView();
            }
        }

        /// <summary>
        /// Executed when a viewer property is changed.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event data.</param>
        private void OnViewerPropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Visible") {
                Node node = ViewersView.Find<Node>((sender as IViewable).Tag as Tags);

                if (node != null) {
                    node.Checked = this.GetVisible(sender as IViewable);
                    this.m_treeControlViewers.Invalidate();
                }
            } else if (e.PropertyName == "Color") {
                Node node = ViewersView.Find<Node>((sender as IViewable).Tag as Tags);

                if (node != null) {
                    node.ForeColor = this.GetNodeColor(this.GetColor(sender as IViewable));
                    this.m_treeControlViewers.Invalidate();
                }
            }  else if (e.PropertyName == "OutlineVisible") {
                if (sender == this.m_selectedViewable) {
                    this.m_initialOutlineVisible = (sender as Jaltevio.Images.ThreeD.IViewer).OutlineVisible;
                }
            }
        }

        /// <summary>
        /// Executed when an object is picked with the mouse.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The PickedEventArgs instance containing the event data.</param>
        private void OnPickerInteractorPicked(object sender, IPickedEventArgs e)
        {
            if (e.Objects.Count > 0) {
                this.m_treeControlViewers.SelectedNode =
                    ViewersView.Find<Node>((e.Objects[0] as IViewable).Tag as Tags);
            }
        }

        /// <summary>
        /// Executed on a timer interval when the tick event is fired.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event data.</param>
        private void OnFlashTimerTick(object sender, EventArgs e)
        {
            // Each tick toggles the outline, so 2 * BlinkCycles ticks make full on/off cycles;
            // with the defaults (2 cycles, 400 ms) that is 4 toggles over about 1.6 s, after which
            // the outline is back in its starting state.
            if (this.m_blinkCount < 2 * DefaultValues.BlinkCycles) {
                this.OutlineVisible = !this.OutlineVisible;
                this.m_blinkCount++;
            } else {
                this.m_blinkTimer.Enabled = false;
            }
        }

        /// <summary>
        /// Executed when an attribute selection is changed.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The CollectionEventArgs instance containing the event data.</param>
        private void OnAttributeSelectionChanged(object sender, ICollectionEventArgs e)
        {
            if (this.m_suspendUpdate)
                return;

            IKeyCollection keyCollection = sender as IKeyCollection;

            if (keyCollection.Count == 0)
                return;

            IAttribute attribute = null;

            foreach(IViewable viewable in this.m_viewables) {
                if (!(viewable as IViewable is IAttribute) || !(viewable as IAttribute != null))
                    continue;

                if (ExtendedPropertiesHelper.Value[(viewable as IAttribute).ObjectSet, m_selectionPropertyName]
                    as IKeyCollection == keyCollection) {
                    attribute = viewable as IAttribute;
                    break;
                }
            }

            if (attribute != null) {
                // The most recently added key in the selection picks the node to select.
                IViewable selectedViewable = attribute[keyCollection[keyCollection.Count - 1]]
                    as IViewable;

                if (selectedViewable != null && selectedViewable.Tag != null &&
                    selectedViewable.Tag is Tags) {
                    this.m_treeControlViewers.SelectedNode =
                    ViewersView.Find<Node>(selectedViewable.Tag as Tags);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value determining whether the outline is visible.
        /// </summary>
        private bool OutlineVisible
        {
            get
            {
                if (this.m_selectedViewable is IIsoSurfaceViewer &&
                    (this.m_selectedViewable as IIsoSurfaceViewer).Data is IShapeND) {
                    return (this.m_selectedViewable as IIsoSurfaceViewer).OutlineVisible;
                } else 
                    return false;
            }
            
            set
            {
                if (this.m_selectedViewable is IIsoSurfaceViewer &&
                    (this.m_selectedViewable as IIsoSurfaceViewer).Data is IShapeND) {
                    // PropertyRestore keeps m_initialOutlineVisible unchanged while the viewer
                    // raises its OutlineVisible change, so a blink toggle is not taken as the
                    // user's new setting.
                    using(new PropertyRestore(this, "m_initialOutlineVisible")) {
                        (this.m_selectedViewable as IIsoSurfaceViewer).OutlineVisible = value;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the selected page.
        /// </summary>
        public TabPage SelectedPage
        {
            get
            {
                return this.m_selectedPage;
            }

            set
            {
                if (this.m_selectedPage == value)
                    return;

                if (this.m_selectedPage != null && this.m_selectedPage.Controls.Count > 0 &&
                    (this.m_selectedPage.Controls[0] as Control) is ISuspendUpdate) {
                    (this.m_selectedPage.Controls[0] as ISuspendUpdate).SuspendUpdate = true;
                }

                if (this.m_selectedPage != null && this.m_selectedPage.Controls.Count > 0 &&
                    (this.m_selectedPage.Controls[0] as Control) is ThresholdView) {
                    (this.m_selectedPage.Controls[0] as ThresholdView).Activated = false;
                }

                this.m_selectedPage = value;

                if (this.m_selectedPage != null && this.m_selectedPage.Controls.Count > 0 &&
                    (this.m_selectedPage.Controls[0] as Control) is ThresholdView) {
                    (this.m_selectedPage.Controls[0] as ThresholdView).Activated = true;
                }

                if (this.m_selectedPage != null && this.m_selectedPage.Controls.Count > 0 &&
                    this.m_selectedPage.Controls[0] as Control is ISuspendUpdate) {
                    (this.m_selectedPage.Controls[0] as ISuspendUpdate).SuspendUpdate = false;
                    this.m_tabControlViewers.SelectedTab = this.m_selectedPage;
                }
            }
        }

        /// <summary>
        /// Determines whether the contents of two collections are equal.
        /// </summary>
        /// <param name="v1">Collection 1.</param>
        /// <param name="v2">Collection 2.</param>
        /// <returns>b.true if the collection contents are equal; otherwise, b.false.</returns>
        private bool Equal(ObjectCollection v1, ObjectCollection v2)
        {
            // Comparing the null checks means that when exactly one collection is null the result
            // is false; when both are null the Count access below is reached.
            if (v1 == null != (v2 == null))
                return false;
            
            if (v1.Count != v2.Count)
                return false;

            for(int i = 0; i < v1.Count; i++) {
                if (v1[i] != v2[i])
                    return false;
            }
            
            return true;
        }

        /// <summary>
        /// Updates the tree view.
        /// </summary>
        private void UpdateTreeView()
        {
            // Handlers attached during the last build are removed first, so rebuilding never
            // subscribes the same handler twice to one object.
            foreach(Node node in this.m_treeControlViewers.Nodes) {
                IViewable viewable = node.Tag as IViewable;

                this.HandleEvents(viewable, false);

                foreach(Node subNode in node.Nodes) {
                    this.HandleEvents(subNode.Tag as IViewable, false);
                }

                if (viewable is IsoSurfaceViewer) {
                    IViewerCollection viewers = (viewable as IsoSurfaceViewer).Viewers;

                    if (viewers is ICollectionEvents) {
                        (viewers as ICollectionEvents).ItemAdded -= this.OnViewersChanged;
                        (viewers as ICollectionEvents).ItemRemoved -= this.OnViewersChanged;
                        (viewers as ICollectionEvents).ItemChanged -= this.OnViewersChanged;
                        (viewers as ICollectionEvents).Cleared -= this.OnViewersChanged;
                    }
                } else if (viewable is IShapeSet) {
                    if (viewable is ICollectionEvents) {
                        (viewable as ICollectionEvents).ItemAdded -= this.OnShapeSetChanged;
                        (viewable as ICollectionEvents).ItemRemoved -= this.OnShapeSetChanged;
                        (viewable as ICollectionEvents).ItemChanged -= this.OnShapeSetChanged;
                        (viewable as ICollectionEvents).Cleared -= this.OnShapeSetChanged;
                    }

                    if (viewable is IAttribute) {
                        IAttribute attribute = viewable as IAttribute;

                        IKeyCollection selection =
                            ExtendedPropertiesHelper.Value[attribute.ObjectSet, m_selectionPropertyName] as IKeyCollection;

                        if (selection != null) {
                            (selection as ICollectionEvents).ItemAdded -= this.OnAttributeSelectionChanged;
                            (selection as ICollectionEvents).ItemRemoved -= this.OnAttributeSelectionChanged;
                            (selection as ICollectionEvents).ItemChanged -= this.OnAttributeSelectionChanged;
                            (selection as ICollectionEvents).Cleared -= this.OnAttributeSelectionChanged;
                        }
                    }
                }
            }

            this.m_treeControlViewers.Nodes.Clear();

            foreach(IViewable viewable in this.m_viewables) {
                string text = this.GetViewableName(viewable);
                Node node = new Node(text);

                node.Checked = this.GetVisible(viewable);
                node.Tag = viewable;
                node.ForeColor = this.GetNodeColor(this.GetColor(viewable));

                // Any earlier Node reference is replaced; the node is kept as a weak reference so
                // the tags do not keep removed nodes alive.
                if (viewable.Tag as Tags == null) {
                    viewable.Tag = new Tags();
                } else {
                    (viewable.Tag as Tags).Remove(typeof(Reference<Node>));
                }

                (viewable.Tag as Tags).Add(new Reference<Node>(node, true));

                this.HandleEvents(viewable, true);

                if (viewable is IsoSurfaceViewer) {
                    IViewerCollection viewers = (viewable as IsoSurfaceViewer).Viewers;

                    if (viewers != null) {
                        foreach(IViewer subViewers in viewers) {
                            Node subNode = new Node("#" + (subViewers.Data as IAttributeValue).Key.ToString());
                            subNode.Checked = this.GetVisible(subViewers);
                            subNode.Tag = subViewers;
                            subNode.ForeColor = this.GetNodeColor(this.GetColor(subViewers));

                            // Sub-viewers' tags are cleared completely, which also drops any
                            // remembered page list or selected page they held.
                            if (subViewers.Tag as Tags == null) {
                                subViewers.Tag = new Tags();
                            } else {
                                (subViewers.Tag as Tags).Clear();
                            }

                            (subViewers.Tag as Tags).Add(new Reference<Node>(subNode, true));

                            node.Nodes.Add(subNode);

                            this.HandleEvents(subViewers, true);
                        }

                        if (viewers is ICollectionEvents) {
                            (viewers as ICollectionEvents).ItemAdded += this.OnViewersChanged;
                            (viewers as ICollectionEvents).ItemRemoved += this.OnViewersChanged;
                            (viewers as ICollectionEvents).ItemChanged += this.OnViewersChanged;
                            (viewers as ICollectionEvents).Cleared += this.OnViewersChanged;
                        }
                    }
                } else if (viewable is IShapeSet) {
                    // A shape set marked with ShowInViewersView = false gets no node at all,
                    // because continue skips adding it to the tree.
                    if (false.Equals(ExtendedPropertiesHelper.Value[viewable, m_showInViewersViewPropertyName]))
                        continue;

                    int i = 0;
                    foreach(IShapeND viewer in viewable as IShapeSet) {                        
                        IViewable subViewable = viewer as IViewable;

                        if (subViewable == null)
                            continue;

                        Key key = (subViewable as IAttributeValue).Key;

                        // A key value of -1 falls back to the shape's position in the set, so a
                        // shape with key -1 at index 3 is shown as "#3".
                        Node subNode = new Node("#" + (key.Value != -1 ? key.ToString() : i.ToString()));
                        subNode.Tag = subViewable;

                        if (subViewable.Tag as Tags == null) {
                            subViewable.Tag = new Tags();
                        } else {
                            (subViewable.Tag as Tags).Clear();
                        }

                        (subViewable.Tag as Tags).Add(new Reference<Node>(subNode, true));

                        node.Nodes.Add(subNode);

                        i++;
                    }

                    if (viewable is ICollectionEvents) {
                        (viewable as ICollectionEvents).ItemAdded += this.OnShapeSetChanged;
                        (viewable as ICollectionEvents).ItemRemoved += this.OnShapeSetChanged;
                        (viewable as ICollectionEvents).ItemChanged += this.OnShapeSetChanged;
                        (viewable as ICollectionEvents).Cleared += this.OnShapeSetChanged;
                    }

                    if (viewable is IAttribute) {
                        IAttribute attribute = viewable as IAttribute;

                        IKeyCollection selection = ExtendedPropertiesHelper.Value[attribute.ObjectSet, m_selectionPropertyName]
                            as IKeyCollection;

                        // A missing selection collection is created and stored on the object set
                        // so there is always something to listen to for selection changes.
                        if (selection == null) {
                            selection = new KeyCollection(attribute.ObjectSet);
                            ExtendedPropertiesHelper.SetValue(attribute.ObjectSet, m_selectionPropertyName, selection);
                        }
                        
                        (selection as ICollectionEvents).ItemAdded += this.OnAttributeSelectionChanged;
                        (selection as ICollectionEvents).ItemRemoved += this.OnAttributeSelectionChanged;
                        (selection as ICollectionEvents).ItemChanged += this.OnAttributeSelectionChanged;
                        (selection as ICollectionEvents).Cleared += this.OnAttributeSelectionChanged;
                    }

                    // A shape set without shown shapes gets a hidden node.
                    node.Visible = node.Nodes.Count > 0;
                }

                this.m_treeControlViewers.Nodes.Add(node);
            }

            // Selecting the first node raises AfterSelect, which fills the tabs; with no nodes the
            // stale tabs are removed instead.
            if (this.m_treeControlViewers.Nodes.Count > 0) {
                this.m_treeControlViewers.Nodes[0].Select();
            } else {
                this.m_tabControlViewers.TabPages.Clear();
            }

            this.m_dirty = false;
        }

        /// <summary>
        /// Handles the events of a viewer.
        /// </summary>
        /// <param name="viewable">The viewable.</param>
        /// <param name="handle">Determines whether to handle the events.</param>
        private void HandleEvents(IViewable viewable, bool handle)
        {
            if (!(viewable as IPropertyChangeEvents is IPropertyChangeEvents))
                return;

            if (handle) {
                (viewable as IPropertyChangeEvents).PropertyChanged += this.OnViewerPropertyChanged;
            } else {
                (viewable as IPropertyChangeEvents).PropertyChanged -= this.OnViewerPropertyChanged;
            }
        }

        /// <summary>
        /// Gets the viewables from an image view.
        /// </summary>
        /// <param name="imageView">The image viewer.</param>
        /// <returns>The list of viewables.</returns>
        private ObjectCollection GetViewables(object imageView)
        {
            ObjectCollection viewables = new ObjectCollection();

            // Viewables without a display name are left out of the tree.
            if (imageView is Jaltevio.Images.IImageView) {
                foreach(IViewable viewable in (imageView as Jaltevio.Images.IImageView).Viewables()) {
                    if (this.GetViewableName(viewable) == null ||
                        this.GetViewableName(viewable) == String.Empty)
                        continue;

                    viewables.Add(viewable);
                }
            } else if (imageView is IImageView) {
                foreach(IViewable viewable in (imageView as IImageView).Data) {
                    if (this.GetViewableName(viewable) == null || this.GetViewableName(viewable) == String.Empty)
                        continue;

                    viewables.Add(viewable);
                }
            }

            return viewables;
        }

        /// <summary>
        /// Gets the view text of viewable.
        /// </summary>
        /// <param name="viewable">The viewable.</param>
        /// <returns>The display text of the viewable.</returns>
        private string GetViewableName(IViewable viewable)
        {
            string shortName = Jaltevio.Library.LocalizedString("ViewersView.ViewerTypeName." + viewable.GetType().Name);

            // The format joins the data name with the localised type name in parentheses; Trim
            // removes the gap left when either part is empty.
            string treeNodeText = String.Format(Jaltevio.Library.LocalizedString("ViewersView.TreeViewFormat.{0} {1}"),
                DataName(viewable), string.IsNullOrEmpty(shortName) ? String.Empty : "(" + shortName + ")");

            return treeNodeText.Trim();
        }

        /// <summary>
        /// Gets the data name.
        /// </summary>
        /// <param name="viewable">The viewable.</param>
        /// <returns>The data name.</returns>
        internal static string DataName(IViewable viewable)
        {
            object data = viewable is IViewer ? (viewable as IViewer).Data : viewable;

            if (data is IAttribute) {
                IAttribute attribute = data as IAttribute;

                LIString objectSetName = ExtendedPropertiesHelper.Name[attribute.ObjectSet];

                return String.Format("{0}{1}{2}", objectSetName != null ? objectSetName.LocalizedString : "",
                    objectSetName != null ? "." : "", attribute.Name.LocalizedString);
            } else if (data is Jaltevio.Images.IImageSource) {
                IDevice device = ViewersView.FindDevice(data as IDeviceFacet);
                return device != null ? device.Name.LocalizedString : null;
            } else {
                LIString name = ExtendedPropertiesHelper.Name[data];
                return name != null ? name.LocalizedString : null;
            }
        }

        /// <summary>
        /// Finds a device that contains the supplied facet.
        /// </summary>
        /// <param name="facet">The facet.</param>
        /// <returns>The device.</returns>
        private static IDevice FindDevice(IDeviceFacet facet)
        {
            if (facet == null)
                return null;

            foreach(IDevice device in Jaltevio.System.Globals.Devices) {
                if (device.Facets.Contains(facet))
                    return device;
            }

            return null;
        }

        /// <summary>
        /// Gets the box bounds of the data of a viewer.
        /// </summary>
        /// <param name="viewable">The viewable.</param>
        /// <returns>The box bounds of the data of the viewer.</returns>
        private IBoxD DataBounds(IViewable viewable)
        {
            object data = viewable is IViewer ? (viewable as IViewer).Data : viewable;
            ICoordinatesD scaleFactors = viewable is Jaltevio.Images.ThreeD.IViewer ? (viewable as Jaltevio.Images.ThreeD.IViewer).ScaleFactors : new CoordinatesD(1, 1, 1);

            if (data is IShapeSet) {
                IShapeSet shapeSet = data as IShapeSet;

                if (shapeSet.Count == 0)
                    return null;

                // The box starts inverted (MaxValue to MinValue) so the first shape's corners
                // always replace it; both corners of each shape are checked because P1 is not
                // assumed to be the minimum.
                IBoxD result = new BoxD(new CoordinatesD(double.MaxValue, double.MaxValue, double.MaxValue),
                    new CoordinatesD(double.MinValue, double.MinValue, double.MinValue));

                for(int i = 0; i < shapeSet.Count; i++) {
                    IBoxD boundingBox = shapeSet[i].BoundingBoxND;

                    if (result.P1.X > boundingBox.P1.X && boundingBox.P1.X != null) result.P1.X = boundingBox.P1.X;
                    if (result.P1.X > boundingBox.P2.X && boundingBox.P2.X != null) result.P1.X = boundingBox.P2.X;
                    if (result.P1.Y > boundingBox.P1.Y && boundingBox.P1.Y != null) result.P1.Y = boundingBox.P1.Y;
                    if (result.P1.Y > boundingBox.P2.Y && boundingBox.P2.Y != null) result.P1.Y = boundingBox.P2.Y;
                    if (result.P1.Z > boundingBox.P1.Z && boundingBox.P1.Z != null) result.P1.Z = boundingBox.P1.Z;
                    if (result.P1.Z > boundingBox.P2.Z && boundingBox.P2.Z != null) result.P1.Z = boundingBox.P2.Z;

                    if (result.P2.X < boundingBox.P1.X && boundingBox.P1.X != null) result.P2.X = boundingBox.P1.X;
                    if (result.P2.X < boundingBox.P2.X && boundingBox.P2.X != null) result.P2.X = boundingBox.P2.X;
                    if (result.P2.Y < boundingBox.P1.Y && boundingBox.P1.Y != null) result.P2.Y = boundingBox.P1.Y;
                    if (result.P2.Y < boundingBox.P2.Y && boundingBox.P2.Y != null) result.P2.Y = boundingBox.P2.Y;
                    if (result.P2.Z < boundingBox.P1.Z && boundingBox.P1.Z != null) result.P2.Z = boundingBox.P1.Z;
                    if (result.P2.Z < boundingBox.P2.Z && boundingBox.P2.Z != null) result.P2.Z = boundingBox.P2.Z;
                }

                // Scaling is applied after the union so the box is in scaled viewer coordinates;
                // for example, x from 2 to 10 with scale 0.5 becomes 1 to 5.
                result.P1.X *= scaleFactors.X;
                result.P2.X *= scaleFactors.X;
                result.P1.Y *= scaleFactors.Y;
                result.P2.Y *= scaleFactors.Y;
                result.P1.Z *= scaleFactors.Z;
                result.P2.Z *= scaleFactors.Z;

                return result;
            } else if (data is IShapeND) {
                // The box the shape hands out is scaled in place.
                IBoxD result = (data as IShapeND).BoundingBoxND;

                result.P1.X *= scaleFactors.X;
                result.P2.X *= scaleFactors.X;
                result.P1.Y *= scaleFactors.Y;
                result.P2.Y *= scaleFactors.Y;
                result.P1.Z *= scaleFactors.Z;
                result.P2.Z *= scaleFactors.Z;

                return result;
            } else if (data is Jaltevio.Images.IImage) {
                Jaltevio.Images.IImage image = data as Jaltevio.Images.IImage;
                ICoordinates origin = ExtendedPropertiesHelper.Value[image, m_imageOriginPropertyName] as ICoordinates;
                // With no stored origin the box begins at zero in every axis; its extent is the
                // image size multiplied by the scale factors, while the origin itself is not
                // scaled.
                ICoordinatesD originCoords = origin == null ? new CoordinatesD(image.Size.Axes) : Coordinates.ToCoordinatesD(origin);
                ICoordinatesD imageCoords = Coordinates.ToCoordinatesD(image.Size);

                imageCoords.X *= scaleFactors.X;
                imageCoords.Y *= scaleFactors.Y;
                imageCoords.Z *= scaleFactors.Z;

                return new BoxD(originCoords, CoordinatesD.Add(originCoords, imageCoords));
            } else {
                return null;
            }
        }

        /// <summary>            
        /// Gets the data of the ImageView.
        /// </summary>
        /// <returns>The data of the ImageView.</returns>
        private object GetData()
        {
            // Data is read through reflection, so any image view object with a public Data
            // property works.
            if (this.m_imageView == null)
                return null;
            else
                return this.m_imageView.GetType().InvokeMember("Data", BindingFlags.Public | BindingFlags.Instance | BindingFlags.GetProperty,
                    null, this.m_imageView, null);
        }

        /// <summary>
        /// Gets a value determining whether the viewer is visible.
        /// </summary>
        /// <param name="viewable">The viewable.</param>
        /// <returns>A value determining whether the viewer is visible.</returns>
        private bool GetVisible(IViewable viewable)
        {
            return viewable is Jaltevio.Images.ThreeD.IViewer ? (viewable as Jaltevio.Images.ThreeD.IViewer).Visible : false;
        }

        /// <summary>
        /// Gets the color of a viewer.
        /// </summary>
        /// <param name="viewable">The viewable.</param>
        /// <returns>The color of the viewer.</returns>
        private Color GetColor(IViewable viewable)
        {
            return viewable is IIsoSurfaceViewer ? (viewable as IIsoSurfaceViewer).Color : Color.White;
        }

        /// <summary>
        /// Gets the node color from a color.
        /// </summary>
        /// <param name="color">The color.</param>
        /// <returns>The node color.</returns>
        private Color GetNodeColor(Color color)
        {
            // Pure white would not show on the tree's background, so it is drawn as black.
            return color.R == 255 && color.G == 255 && color.B == 255 ? Color.Black : color;
        }

        /// <summary>
        /// Sets a value determining whether the viewer is visible.
        /// </summary>
        /// <param name="viewable">The viewable.</param>
        /// <param name="value">The new value.</param>
        private void SetVisible(IViewable viewable, bool value)
        {
            if (viewable is Jaltevio.Images.ThreeD.IViewer) {
                (viewable as Jaltevio.Images.ThreeD.IViewer).Visible = value;
            }
        }

        /// <summary>
        /// Finds a generic object of type T in a tags collection.
        /// </summary>
        /// <typeparam name="T">The generic type.</typeparam>
        /// <param name="tags">The tags collection to search.</param>
        /// <returns>The T object in the tags collection if present; otherwise, null (Nothing in Visual Basic).</returns>
        private static T Find<T>(Jaltevio.System.Tags tags) where T : class
        {
            if (tags == null)
                return null;

            Reference<T> reference = tags.Find<Reference<T>>();

            if (reference == null)
                return null;

            T result = reference.Target;

            // A weak reference whose target has been collected is removed from the tags, so later
            // lookups do not find it again.
            if (result != null) {
                return result;
            } else {
                tags.Remove(reference);

                return null;
            }
        }

        /// <summary>
        /// Initializes the controls of the user interface.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new global::System.ComponentModel.Container();
            this.m_splitContainer = new SplitContainer();
            this.m_treeControlViewers = new TreeControl();
            this.m_tabControlViewers = new TabControl();
            this.m_contextMenuStrip = new ContextMenuStrip(this.components);
            this.m_visibleToolStripMenuItem = new ToolStripMenuItem();
            this.m_removeToolStripMenuItem = new ToolStripMenuItem();
            this.m_toolStripSeparator1 = new ToolStripSeparator();
            this.m_focalPointToolStripMenuItem = new ToolStripMenuItem();
            this.m_splitContainer.Panel1.SuspendLayout();
            this.m_splitContainer.Panel2.SuspendLayout();
            this.m_splitContainer.SuspendLayout();
            this.m_contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_splitContainer
            // 
            this.m_splitContainer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.m_splitContainer.FixedPanel = FixedPanel.Panel1;
            this.m_splitContainer.Location = new global::System.Drawing.Point(3, 3);
            this.m_splitContainer.Name = "m_splitContainer";
            // 
            // m_splitContainer.Panel1
            // 
            this.m_splitContainer.Panel1.Controls.Add(this.m_treeControlViewers);
            // 
            // m_splitContainer.Panel2
            // 
            this.m_splitContainer.Panel2.Controls.Add(this.m_tabControlViewers);
            this.m_splitContainer.Size = new global::System.Drawing.Size(519, 402);
            this.m_splitContainer.SplitterDistance = 166;
            this.m_splitContainer.TabIndex = 1;
            this.m_splitContainer.TabStop = false;
            // 
            // m_treeControlViewers
            // 
            this.m_treeControlViewers.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.m_treeControlViewers.AutoEdit = false;
            this.m_treeControlViewers.FocusNode = null;
            this.m_treeControlViewers.HotBackColor = Color.Empty;
            this.m_treeControlViewers.HotForeColor = Color.Empty;
            this.m_treeControlViewers.IgnoreEnsureDisplayedH = true;
            this.m_treeControlViewers.LabelEdit = false;
            this.m_treeControlViewers.Location = new global::System.Drawing.Point(0, 1);
            this.m_treeControlViewers.Name = "m_treeControlViewers";
            this.m_treeControlViewers.SelectedNode = null;
            this.m_treeControlViewers.SelectedNoFocusBackColor = SystemColors.Highlight;
            this.m_treeControlViewers.Size = new global::System.Drawing.Size(165, 400);
            this.m_treeControlViewers.TabIndex = 0;
            this.m_treeControlViewers.Text = "treeControl1";
            this.m_treeControlViewers.DoubleClick += this.OnTreeControlViewersDoubleClick;
            this.m_treeControlViewers.AfterSelect += this.OnTreeControlViewersAfterSelect;
            this.m_treeControlViewers.AfterCheck += this.OnTreeControlViewersAfterCheck;
            // 
            // m_tabControlViewers
            // 
            this.m_tabControlViewers.Dock = DockStyle.Fill;
            this.m_tabControlViewers.Location = new global::System.Drawing.Point(0, 0);
            this.m_tabControlViewers.Name = "m_tabControlViewers";
            this.m_tabControlViewers.SelectedIndex = 0;
            this.m_tabControlViewers.Size = new global::System.Drawing.Size(349, 402);
            this.m_tabControlViewers.TabIndex = 0;
            this.m_tabControlViewers.SelectedIndexChanged += this.OnTabControlViewersSelectedIndexChanged;
            // 
            // m_contextMenuStrip
            // 
            this.m_contextMenuStrip.Items.AddRange(new ToolStripItem[] {
                this.m_visibleToolStripMenuItem,
                this.m_removeToolStripMenuItem,
                this.m_toolStripSeparator1,
                this.m_focalPointToolStripMenuItem});
            this.m_contextMenuStrip.Name = "m_contextMenuStrip";
            this.m_contextMenuStrip.Size = new global::System.Drawing.Size(146, 82);
            // 
            // m_visibleToolStripMenuItem
            // 
            this.m_visibleToolStripMenuItem.Name = "m_visibleToolStripMenuItem";
            this.m_visibleToolStripMenuItem.Size = new global::System.Drawing.Size(145, 24);
            this.m_visibleToolStripMenuItem.Text = "Visible";
            this.m_visibleToolStripMenuItem.Click += this.OnVisibleToolStripMenuItemClick;
            // 
            // m_removeToolStripMenuItem
            // 
            this.m_removeToolStripMenuItem.Name = "m_removeToolStripMenuItem";
            this.m_removeToolStripMenuItem.Size = new global::System.Drawing.Size(145, 24);
            this.m_removeToolStripMenuItem.Text = "Remove";
            this.m_removeToolStripMenuItem.Click += this.OnRemoveToolStripMenuItemClick;
            // 
            // m_toolStripSeparator1
            // 
            this.m_toolStripSeparator1.Name = "m_toolStripSeparator1";
            this.m_toolStripSeparator1.Size = new global::System.Drawing.Size(142, 6);
            // 
            // m_focalPointToolStripMenuItem
            // 
            this.m_focalPointToolStripMenuItem.Name = "m_focalPointToolStripMenuItem";
            this.m_focalPointToolStripMenuItem.Size = new global::System.Drawing.Size(145, 24);
            this.m_focalPointToolStripMenuItem.Text = "Focal Point";
            this.m_focalPointToolStripMenuItem.Click += this.OnFocalPointToolStripMenuItemClick;
            // 
            // ViewersView
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.m_splitContainer);
            this.Name = "ViewersView";
            this.Size = new global::System.Drawing.Size(525, 408);
            this.m_splitContainer.Panel1.ResumeLayout(false);
            this.m_splitContainer.Panel2.ResumeLayout(false);
            this.m_splitContainer.ResumeLayout(false);
            this.m_contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Holds a strong or weak reference to an object.
        /// </summary>
        /// <typeparam name="T">The type of the referenced object.</typeparam>
        public class Reference<T> where T : class
        {
            /// <summary>
            /// Holds the referenced object or a weak reference to it.
            /// </summary>
            private object m_value;

            /// <summary>
            /// Initializes a new instance of the Reference class.
            /// </summary>
            /// <param name="value">The referenced object.</param>
            /// <param name="weak">Determines whether the reference is weak.</param>
            public Reference(T value, bool weak)
            {
                // A weak reference lets the referenced node or control be collected; a strong one
                // keeps it alive for as long as the tags hold it.
                if (weak) {
                    this.m_value = new global::System.WeakReference(value);
                } else {
                    this.m_value = value;
                }
            }

            /// <summary>
            /// Gets the referenced object.
            /// </summary>
            internal T Target
            {
                get
                {
                    return this.m_value is global::System.WeakReference ?
                        (this.m_value as global::System.WeakReference).Target as T : this.m_value as T;
                }
            }
        }

        /// <summary>
        /// Holds the default values of the view.
        /// </summary>
        public class DefaultValues
        {
            /// <summary>
            /// Holds a value determining whether blinking is enabled.
            /// </summary>
            private static bool m_blinkEnabled = true;

            /// <summary>
            /// Holds the blink interval in milliseconds.
            /// </summary>
            private static int m_blinkInterval = 400;

            /// <summary>
            /// Holds the number of blink cycles.
            /// </summary>
            private static int m_blinkCycles = 2;

            /// <summary>
            /// Gets or sets a value determining whether blinking is enabled.
            /// </summary>
            public static bool BlinkEnabled
            {
                get { return m_blinkEnabled; }
                set { m_blinkEnabled = value; }
            }

            /// <summary>
            /// Gets or sets the blink interval in milliseconds.
            /// </summary>
            public static int BlinkInterval
            {
                get { return m_blinkInterval; }
                set { m_blinkInterval = value; }
            }

            /// <summary>
            /// Gets or sets the number of blink cycles.
            /// </summary>
            public static int BlinkCycles
            {
                get { return m_blinkCycles; }
                set { m_blinkCycles = value; }
            }
        }
    }
}
