/*
 * Displays an object set as a grid: row 0 holds attribute captions, each later row holds one
 * object key, and each column holds one attribute, with a Key column first and optional empty
 * trailing rows and a padding column at the right. Events from the data, its attributes and the
 * selection collections either patch single cells, rows and columns or set GridInvalidated.
 * GridInvalidated invalidates the control, so the next grid paint runs RefreshData and rebuilds
 * everything unless SuspendUpdate is on. Clicks become Command executions, whose handlers edit the
 * selected, hidden and expanded collections, and those collections' events then change column
 * selection and visibility. The object selection is stored on the data set as an extended
 * property, and the view also exports the visible grid to Excel or CSV and builds histogram and
 * scatter-plot results.
 */
namespace Jaltevio.ObjectSets
{
    using global::System;
    using global::System.Collections;
    using global::System.Collections.Generic;
    using global::System.ComponentModel;
    using global::System.Diagnostics;
    using global::System.Drawing;
    using global::System.IO;
    using global::System.Linq;
    using global::System.Windows.Forms;
    using Jaltevio.Charts;
    using Jaltevio.Commands;
    using Jaltevio.Drawing;
    using Jaltevio.Geometry;
    using Jaltevio.IO;
    using Jaltevio.Math;
    using Jaltevio.Measurements;
    using Jaltevio.ObjectSets.Measurements;
    using Jaltevio.System;
    using Jaltevio.System.Collections;
    using Jaltevio.System.Collections.Generic;
    using Jaltevio.Windows;
    using C1.Win.C1FlexGrid;
    using PropertyChangedEventHandler = Jaltevio.System.PropertyChangedEventHandler;
    using PropertyChangingEventHandler = Jaltevio.System.PropertyChangingEventHandler;
    using KeyEventArgs = global::System.Windows.Forms.KeyEventArgs;
    using MouseEventArgs = global::System.Windows.Forms.MouseEventArgs;

    /// <summary>
    /// Represents a control that represents a <see cref="Jaltevio.ObjectSets.IObjectSet"/> in a C1FlexGrid.
    /// </summary>
    [ToolboxBitmap(typeof(ObjectSetView))]
    public partial class ObjectSetView : UserControl, ICommandContainer, ISaveableContainer, ISuspendUpdate, IPropertyChangeEvents
    {
        /// <summary>
        /// One instance is shared by every ObjectSetView. The instance fields m_hideKeys and
        /// m_showTrailingRows copy HideKeys and ShowTrailingRows from it when a view is
        /// constructed, so later edits to these defaults affect only views created afterwards. The
        /// histogram values are read each time the Histogram command runs.
        /// </summary>
        private static DefaultValuesClass m_defaultValues = new DefaultValuesClass();

        /// <summary>
        /// Gets the default values used by the <see cref="ObjectSetView"/> instances.
        /// </summary>
        public static DefaultValuesClass DefaultValues { [DebuggerStepThrough()] get { return m_defaultValues; } }

        /// <summary>
        /// Static, so one delimiter applies to every view in the process. ExportToCSV writes it
        /// between neighbouring values on a line but not after the last value. The default is a
        /// tab.
        /// </summary>
        private static string m_csvDelimiter = "\t";
        /// <summary>
        /// Cell values of attributes whose AttributeInfo.IsAngle is true are converted from this
        /// unit to m_angleDisplayUnit in DisplayObjectAttributeInGrid. Stored values are therefore
        /// treated as radians.
        /// </summary>
        private static IUnit m_radianUnit = Jaltevio.Measurements.Globals.Units["rad"];
        /// <summary>
        /// Name of the extended property under which the object selection is stored on the data
        /// set. SetData reads it to reuse the selection kept with the new data, and
        /// SetSelectedObjects writes the current collection back under it. This lets the selection
        /// follow the data rather than the view.
        /// </summary>
        private static LIString m_selectionPropertyName = new LIString("Property.Object.Selection");

        /// <summary>
        /// Runs once, before the first instance is created or a static member is used.
        /// Library.Initialize is therefore called before any view exists.
        /// </summary>
        static ObjectSetView()
        {
            Library.Initialize();
        }

        /// <summary>
        /// Gets or sets the delimiter written between the values of an exported CSV file.
        /// </summary>
        public static string CSVDelimiter
        {
            [DebuggerStepThrough()]
            get { return m_csvDelimiter; }
            [DebuggerStepThrough()]
            set { m_csvDelimiter = value; }
        }

        /// <summary>
        /// Changed only through SetData, via the Data property. A null value leaves an empty grid,
        /// because RefreshData returns right after clearing rows and columns.
        /// </summary>
        private IObjectSet m_data;

        /// <summary>
        /// Gets or sets the object set displayed in this <see cref="ObjectSetView"/>.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IObjectSet Data
        {
            [DebuggerStepThrough()]
            get { return m_data; }
            // Goes through PropertyChangeEventsHelper.Assign, which is given the name of the
            // private SetData method and both weak listener lists. The unsubscribe, swap,
            // resubscribe and selection handover all happen in SetData.
            set { PropertyChangeEventsHelper.Assign(this, typeof(ObjectSetView), "Data", "SetData", value, m_propertyChanging, m_propertyChanged); }
        }

        /// <summary>
        /// May be null: the Count, Contains, IsKeySelected and Clear helpers check for it, but
        /// SelectedObjectsAdd and SelectedObjectsRemove do not. After SetData it is normally the
        /// collection stored on the data under m_selectionPropertyName. Rows whose key is in it get
        /// Row.Selected = true.
        /// </summary>
        private IKeyCollection m_selectedObjects; // Selected objects

        /// <summary>
        /// Gets or sets the collection of selected objects.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IKeyCollection SelectedObjects
        {
            [DebuggerStepThrough()]
            get { return m_selectedObjects; }
            set { PropertyChangeEventsHelper.Assign(this, typeof(ObjectSetView), "SelectedObjects", "SetSelectedObjects", value, m_propertyChanging, m_propertyChanged); }
        }

        /// <summary>
        /// ColumnCount subtracts this column, AllColumnNames skips it and UpdatePaddingColumn adds
        /// or removes it. RefreshData sets it to null after clearing Cols, so the reference never
        /// outlives the grid columns it points to.
        /// </summary>
        private Column m_paddingColumn = null; // C1FlexGrid adds a padding column and a ClientArea column at its right side, use this one to work as a look-alike.
        private bool m_hideKeys = DefaultValues.HideKeys; // Whether the "Key" column should be visible
        /// <summary>
        /// Holds the NativeWindowEx that subclasses the grid's handle. That subclass replaces the
        /// default wheel scrolling with a TopRow jump of twice the system's wheel-scroll line count
        /// per notch, clamped to the existing rows, and releases the handle on WM_DESTROY.
        /// </summary>
        private NativeWindowEx m_gridNativeWindow;

        /// <summary>
        /// Created lazily by the PropertyChanging and PropertyChanged add accessors, and null until
        /// the first subscriber arrives. Both are handed to PropertyChangeEventsHelper.Assign by
        /// every property setter that uses it.
        /// </summary>
        private WeakMulticastDelegate m_propertyChanging;
        private WeakMulticastDelegate m_propertyChanged;

        /// <summary>
        /// Window message numbers compared in NativeWindowEx.WndProc. A wheel message is consumed
        /// after moving TopRow, and the destroy message makes the subclass release the handle
        /// before the message goes on.
        /// </summary>
        private const int WM_MOUSEWHEEL = 0x020A;
        private const int WM_DESTROY = 0x0002;

        /// <summary>
        /// Gets the collection of hidden attributes to be hidden in this <see cref="Jaltevio.ObjectSets.ObjectSetView"/>.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public LIStringCollection HiddenAttributes { [DebuggerStepThrough()] get { return m_hiddenAttributes; } }
        /// <summary>
        /// Names of attributes whose columns are hidden. Adding a name hides its column and drops
        /// the attribute from the selection. Removing a name shows the column again unless the
        /// attribute is expanded. Clearing shows all hidden columns except expanded parents. These
        /// reactions are skipped or deferred to a rebuild while GridInvalidated or SuspendUpdate is
        /// set.
        /// </summary>
        private LIStringCollection m_hiddenAttributes = new LIStringCollection();

        /// <summary>
        /// Gets the collection of expanded attributes in this <see cref="Jaltevio.ObjectSets.ObjectSetView"/>.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public LIStringCollection ExpandedAttributes { [DebuggerStepThrough()] get { return m_expandedAttributes; } }
        /// <summary>
        /// Names of expanded attributes. Adding a name expands the first selected attribute rather
        /// than the named one, removing a name collapses the first selected attribute's parent, and
        /// clearing collapses each listed attribute. RefreshData also reads this list to hide
        /// parent columns and lay out sub-attribute columns.
        /// </summary>
        private LIStringCollection m_expandedAttributes = new LIStringCollection();

        /// <summary>
        /// Gets the collection of selected attributes.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Jaltevio.System.Collections.Generic.ICollection<IAttribute> SelectedAttributes { [DebuggerStepThrough()] get { return m_selectedAttributes; } }
        /// <summary>
        /// Order matters: many commands act on index 0, and ScatterPlot uses index 0 as X and index
        /// 1 as Y. Its add, remove and clear events set the matching columns' Selected flags and
        /// recompute command states through UpdateAttributesCommands.
        /// </summary>
        private WeakCollection<IAttribute> m_selectedAttributes = new WeakCollection<IAttribute>();

        /// <summary>
        /// Gets or sets a value that indicates whether the "Key" column is hidden.
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool HideKeys
        {
            [DebuggerStepThrough()]
            get { return m_hideKeys; }
            set
            {
                if (m_hideKeys == value) return;
                // Returning early for an unchanged value matters here because SetHideKeys also
                // shifts Cols.Frozen by one. Applying the same value twice would move the frozen
                // boundary twice.
                PropertyChangeEventsHelper.Assign(this, typeof(ObjectSetView), "HideKeys", "SetHideKeys", value, m_propertyChanging, m_propertyChanged);
            }
        }

        /// <summary>
        /// When true, UpdateTrailingRows pads the grid with rows that have no UserData until the
        /// rows fill the grid's height. Many handlers treat rows without UserData as empty and skip
        /// them.
        /// </summary>
        private bool m_showTrailingRows = DefaultValues.ShowTrailingRows; // Whether to show "inexistent" objects at the grid bottom.

        /// <summary>
        /// Gets or sets a value that indicates whether we want to show "inexistent" objects at the grid bottom.
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool ShowTrailingRows
        {
            [DebuggerStepThrough()]
            get { return m_showTrailingRows; }
            set { PropertyChangeEventsHelper.Assign(this, typeof(ObjectSetView), "ShowTrailingRows", "SetShowTrailingRows", value, m_propertyChanging, m_propertyChanged); }
        }

        /// <summary>
        /// Gets or sets the menu appearing on attribute title cells context menus.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IContextMenu AttributeMenu
        {
            [DebuggerStepThrough()]
            get { return m_attributeMenu; }
            set { m_attributeMenu = value; }
        }
        /// <summary>
        /// The constructor adds m_commands to this menu after casting it to ICommandCenter. A menu
        /// assigned later through the setter is not given m_commands by this class.
        /// </summary>
        private IContextMenu m_attributeMenu = new MenuAttribute();

        /// <summary>
        /// Gets or sets the menu appearing on object cells context menus.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IContextMenu ObjectMenu
        {
            [DebuggerStepThrough()]
            get { return m_objectMenu; }
            set { m_objectMenu = value; }
        }
        /// <summary>
        /// Shown on a right-click in the Key column of a row that holds an object. Like the
        /// attribute menu, it gets m_commands only once, in the constructor.
        /// </summary>
        private IContextMenu m_objectMenu = new MenuObject();

        /// <summary>
        /// Gets or sets the menu appearing on empty cells context menus.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IContextMenu CellMenu
        {
            [DebuggerStepThrough()]
            get { return m_cellMenu; }
            set { m_cellMenu = value; }
        }
        /// <summary>
        /// Shown on a right-click on an object's data cell. Its two items, freeze view and unfreeze
        /// view, act on the cell recorded in m_currentMouseRow and m_currentMouseCol.
        /// </summary>
        private IContextMenu m_cellMenu = new MenuCell();

        /// <summary>
        /// Controls if deleting attributes named "BITMAP" is allowed.
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool BITMAPDeletionAllowed
        {
            [DebuggerStepThrough()]
            get { return m_BITMAPDeletionAllowed; }
            set { m_BITMAPDeletionAllowed = value; }
        }
        /// <summary>
        /// Read only by PreventBITMAPDeletion. When false, DeleteSelectedAttributes is disabled
        /// while any selected attribute's default localized name is BITMAP. The executing handler
        /// itself does not check this flag.
        /// </summary>
        private bool m_BITMAPDeletionAllowed = true;

        /// <summary>
        /// Gets the collection of the save-able objects managed by this ISaveableContainer.
        /// </summary>
        public ISaveableCollection Saveables { [DebuggerStepThrough()] get { return m_saveables; } }
        /// <summary>
        /// Holds at most one entry, the current data cast to ISaveable. SetData clears and refills
        /// it on every data change.
        /// </summary>
        private SaveableCollection m_saveables = new SaveableCollection();

        /// <summary>
        /// Set from the grid's KeyDown modifiers. KeyUp clears both on any key release, so
        /// releasing an unrelated key also ends a Ctrl or Shift state. OnGridMouseClick uses these
        /// flags to choose between replacing the selection, toggling one item, or adding a range.
        /// </summary>
        private bool m_controlKeyDown = false, m_shiftKeyDown = false;

        /// <summary>
        /// OnGridBeforeMouseDown moves the current cell into the last cell and reads the new one,
        /// and OnGridMouseUp copies current into last. For example, a click on header column 2
        /// followed by a Shift-click on column 5 leaves last = 2 and current = 5, so columns 2 to 5
        /// are added. -1 means no cell has been recorded yet.
        /// </summary>
        private int m_currentMouseCol = -1;
        private int m_currentMouseRow = -1;
        private int m_lastMouseCol = -1;
        private int m_lastMouseRow = -1;

        /// <summary>
        /// Remembered so that OnObjectAdded, RefreshData and OnExpandAttributeExecuting can reapply
        /// the same order. SortDefault resets them to "Key" with SortFlags.None.
        /// </summary>
        private string m_sortColumnName = "Key";
        private SortFlags m_sortDirection = SortFlags.Ascending;
        /// <summary>
        /// Rebuilt in RefreshData, extended in OnObjectAdded and pruned in OnObjectRemoved.
        /// OnAttributePropertyChanged and OnObjectRemoved read it with the indexer, so the key of
        /// any changed or removed object must already be mapped.
        /// </summary>
        private global::System.Collections.Generic.Dictionary<Key, Row> m_keyRowMap = new global::System.Collections.Generic.Dictionary<Key, Row>();

        /// <summary>
        /// Set through PropertyRestore while DisplayAttributes records a default-expanded vector.
        /// OnExpandedAttributesItemAdded then returns early instead of calling Expand during a
        /// rebuild.
        /// </summary>
        private bool m_skipEvent = false;
        /// <summary>
        /// Set during RefreshData's bulk column building so UpdatePaddingColumn does nothing for
        /// each inserted column. RefreshData calls UpdatePaddingColumn once after the flag is
        /// restored.
        /// </summary>
        private bool m_skipUpdatePaddingColumn = false;
        /// <summary>
        /// Backing field of HandleSelectedObjectsEvents. The property's setter attaches or detaches
        /// the selection handlers, so this field is not assigned directly.
        /// </summary>
        private bool m_handleSelectedObjectsEvents = false;
        /// <summary>
        /// Captured once per instance from the global setting. A later change to
        /// Globals.AngleDisplayUnit does not reach an existing view.
        /// </summary>
        private IUnit m_angleDisplayUnit = Jaltevio.Measurements.Globals.AngleDisplayUnit;

        /// <summary>
        /// Gets or sets the value of a grid cell.
        /// </summary>
        public object this[int row, int col]
        {
            // Index-based access to the grid itself, including the header row 0, the Key column
            // and hidden columns. No mapping to keys or attribute names is applied.
            get { return m_c1FlexGrid[row, col]; }
            set { m_c1FlexGrid[row, col] = value; }
        }

        /// <summary>
        /// Recreate the grid contents (not the grid layout).
        /// </summary>
        public override void Refresh()
        {
            // Sets the field directly and leaves the repaint to base.Refresh. The repaint reaches
            // OnGridPaint, which rebuilds the grid unless updates are suspended.
            m_gridInvalidated = true;
            base.Refresh();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ObjectSetView"/> class.
        /// </summary>
        public ObjectSetView()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            //------ Magic to disable mouse wheel events

            m_gridNativeWindow = new NativeWindowEx(m_c1FlexGrid, m_c1FlexGrid.Handle);

            // If there are no rows displayed, still show the column's headers.
            m_c1FlexGrid.Cols.MinSize = 0;

            //------ Setup the ObjectSetView's state

            UpdateTrailingRows();

            // The selected, hidden and expanded collections live as long as the view, so their
            // handlers are attached here once and detached in OnDisposed.
            HandleSelectedAttributesEvents(true);
            HandleHiddenAttributesEvents(true);
            HandleExpandedAttributesEvents(true);
            // Setting this to true also subscribes OnSelectObjectExecuting. That is why
            // SelectObject is missing from the command subscriptions below. It attaches to
            // m_selectedObjects too, which is still null at this point.
            HandleSelectedObjectsEvents = true;

            //------ Setup commands

            ICommandCenter cc;

            // The default menus are cast to ICommandCenter and given the command collection. The
            // commands carry input event names made of a menu name plus an item name, for example
            // "Menu.ObjectSets.ObjectSetView.AttributeMenu" and "Expand", matching the items in
            // the menu templates.
            cc = (ICommandCenter)m_attributeMenu;
            cc.Add(m_commands);

            cc = (ICommandCenter)m_objectMenu;
            cc.Add(m_commands);

            cc = (ICommandCenter)m_cellMenu;
            cc.Add(m_commands);

            // Execute
            m_commands.ExpandAttribute.Executing += this.OnExpandAttributeExecuting;
            // Each command's Executing event is routed to a protected virtual handler, so a
            // subclass can override the behaviour of any menu or toolbar entry.
            m_commands.CollapseAttribute.Executing += this.OnCollapseAttributeExecuting;
            m_commands.SortAscending.Executing += this.OnSortAscendingExecuting;
            m_commands.SortDescending.Executing += this.OnSortDescendingExecuting;
            m_commands.SortDefault.Executing += this.OnSortDefaultExecuting;
            m_commands.SelectAttribute.Executing += this.OnSelectAttributeExecuting;
            m_commands.DeselectAttribute.Executing += this.OnDeselectAttributeExecuting;
            m_commands.DeselectAllAttributes.Executing += this.OnDeselectAllAttributesExecuting;
            m_commands.ShowHiddenAttributes.Executing += this.OnShowHiddenAttributesExecuting;
            m_commands.DeselectObject.Executing += this.OnDeselectObjectExecuting;
            m_commands.DeselectAllObjects.Executing += this.OnDeselectAllObjectsExecuting;
            m_commands.FreezeView.Executing += this.OnFreezeViewExecuting;
            m_commands.UnfreezeView.Executing += this.OnUnfreezeViewExecuting;
            m_commands.FreezeAttribute.Executing += this.OnFreezeAttributeExecuting;
            m_commands.UnfreezeAttribute.Executing += this.OnUnfreezeAttributeExecuting;
            m_commands.FreezeObject.Executing += this.OnFreezeObjectExecuting;
            m_commands.UnfreezeObject.Executing += this.OnUnfreezeObjectExecuting;
            m_commands.Hide.Executing += this.OnHideExecuting;
            m_commands.DeleteSelectedAttributes.Executing += this.OnDeleteSelectedAttributesExecuting;
            m_commands.DeleteSelectedObjects.Executing += this.OnDeleteSelectedObjectsExecuting;
            m_commands.KeepSelectedObjects.Executing += this.OnKeepSelectedObjectsExecuting;
            m_commands.ExportToExcel.Executing += this.OnExportToExcelExecuting;
            m_commands.ExportToCSV.Executing += this.OnExportToCSVExecuting;
            m_commands.ExportSelectionToExcel.Executing += this.OnExportSelectionToExcelExecuting;
            m_commands.ExportSelectionToCSV.Executing += this.OnExportSelectionToCSVExecuting;
            m_commands.Histogram.Executing += this.OnHistogramExecuting;
            m_commands.ScatterPlot.Executing += this.OnScatterPlotExecuting;

            //------ Setup handlers 

            m_c1FlexGrid.Paint += this.OnGridPaint;
            // OnDisposed detaches the collection handlers attached above. The data handlers have
            // usually been detached already by Dispose, which sets Data to null.
            this.Disposed += this.OnDisposed;
        }

        /// <summary>
        /// Handles paint events. Used for grid refreshing.
        /// </summary>
        private void OnGridPaint(object sender, PaintEventArgs e)
        {
            // Lazy rebuild: handlers that cannot patch the grid only set GridInvalidated, and the
            // whole grid is rebuilt here on the next paint. While SuspendUpdate is on, painting
            // keeps showing the old contents.
            if (m_gridInvalidated && !m_suspendUpdate) RefreshData();
        }

        #region ICommandCenter members

        /// <summary>
        /// Gets the command list supported by this source.
        /// </summary>
        ICommandCollection ICommandContainer.Commands { [DebuggerStepThrough()] get { return m_commands; } }

        /// <summary>
        /// Gets the set of commands supported by <see cref="ObjectSetView"/>.
        /// </summary>
        public CommandCollection Commands { [DebuggerStepThrough()] get { return m_commands; } }
        /// <summary>
        /// Field initializers run before the constructor body, so m_commands already exists when
        /// the constructor wires menus and handlers.
        /// </summary>
        private CommandCollection m_commands = new CommandCollection();

        #region public class CommandCollection

        /// <summary>
        /// Specifies the collection of <see cref="Jaltevio.Commands.ICommand"/> supported by <see cref="ObjectSetView"/>.
        /// </summary>
        public class CommandCollection : Jaltevio.Commands.CommandCollection
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="CommandCollection"/> class.
            /// </summary>
            public CommandCollection()
            {
                // Each command field is initialized before this body runs, so all commands exist
                // by the time they are added.
                this.Add(m_expandAttribute);
                this.Add(m_collapseAttribute);

                this.Add(m_sortAscending);
                this.Add(m_sortDescending);
                this.Add(m_sortDefault);

                this.Add(m_selectAttribute);
                this.Add(m_deselectAttribute);
                this.Add(m_deselectAllAttributes);
                this.Add(m_showHiddenAttributes);

                this.Add(m_selectObject);
                this.Add(m_deselectObject);
                this.Add(m_deselectAllObjects);

                this.Add(m_freezeView);
                this.Add(m_unfreezeView);
                this.Add(m_freezeAttribute);
                this.Add(m_unfreezeAttribute);
                this.Add(m_hideAttribute);
                this.Add(m_deleteSelectedAttributes);

                this.Add(m_freezeObject);
                this.Add(m_unfreezeObject);
                this.Add(m_deleteSelectedObjects);
                this.Add(m_keepSelectedObjects);

                this.Add(m_exportToExcel);
                this.Add(m_exportToCSV);
                this.Add(m_exportSelectionToExcel);
                this.Add(m_exportSelectionToCSV);

                this.Add(m_histogram);
                this.Add(m_scatterPlot);

                // Only the freeze and unfreeze commands are enabled here. The states of most of
                // the others are recomputed by UpdateAttributesCommands, UpdateObjectsCommands and
                // SetData whenever selection or data changes.
                m_freezeView.Enabled = true;
                m_unfreezeView.Enabled = true;

                m_freezeAttribute.Enabled = true;
                m_unfreezeAttribute.Enabled = true;

                m_freezeObject.Enabled = true;
                m_unfreezeObject.Enabled = true;

                // Starts checked. UpdateAttributesCommands later sets the Checked flags of all
                // three sort commands from m_sortColumnName and m_sortDirection.
                m_sortDefault.Checked = true;

                // Setup toolbar icons
                m_sortAscending.InputEvents.Add(new InputEvent("Toolbar.ObjectSets.ObjectSetView.Sort.Ascending"));
                // Toolbar input events are added here, after construction, in addition to each
                // command's menu input event.
                m_sortDescending.InputEvents.Add(new InputEvent("Toolbar.ObjectSets.ObjectSetView.Sort.Descending"));
                m_sortDefault.InputEvents.Add(new InputEvent("Toolbar.ObjectSets.ObjectSetView.Sort.Default"));
                m_deselectAllAttributes.InputEvents.Add(new InputEvent("Toolbar.ObjectSets.ObjectSetView.Deselect all attributes"));
                m_deselectAllObjects.InputEvents.Add(new InputEvent("Toolbar.ObjectSets.ObjectSetView.Deselect all objects"));
                m_hideAttribute.InputEvents.Add(new InputEvent("Toolbar.ObjectSets.ObjectSetView.Hide"));
                m_deleteSelectedAttributes.InputEvents.Add(new InputEvent("Toolbar.ObjectSets.ObjectSetView.Delete"));
                m_histogram.InputEvents.Add(new InputEvent("Toolbar.ObjectSets.ObjectSetView.Histogram"));
            }

            /// <summary>
            /// Gets the expand attribute command.
            /// </summary>
            public Command ExpandAttribute { [DebuggerStepThrough()] get { return m_expandAttribute; } }
            /// <summary>
            /// Each command gets a localized identifier and the input events that trigger it. A
            /// menu event name is the menu's name followed by an item name from that menu's
            /// template, so renaming an item breaks the link.
            /// </summary>
            private Command m_expandAttribute = new Command(new LIString("Command.ObjectSets.ObjectSetView.ExpandAttribute"),
                                                            new InputEvent("Menu.ObjectSets.ObjectSetView.AttributeMenu.Expand"));

            /// <summary>
            /// Gets the collapse attribute command.
            /// </summary>
            public Command CollapseAttribute { [DebuggerStepThrough()] get { return m_collapseAttribute; } }
            private Command m_collapseAttribute = new Command(new LIString("Command.ObjectSets.ObjectSetView.CollapseAttribute"),
                                                              new InputEvent("Menu.ObjectSets.ObjectSetView.AttributeMenu.Collapse"));

            /// <summary>
            /// Gets the sort ascending command.
            /// </summary>
            public Command SortAscending { [DebuggerStepThrough()] get { return m_sortAscending; } }
            private Command m_sortAscending = new Command(new LIString("Command.ObjectSets.ObjectSetView.SortAscending"),
                                                          new InputEvent("Menu.ObjectSets.ObjectSetView.AttributeMenu.Ascending sort"));

            /// <summary>
            /// Gets the sort descending command.
            /// </summary>
            public Command SortDescending { [DebuggerStepThrough()] get { return m_sortDescending; } }
            private Command m_sortDescending = new Command(new LIString("Command.ObjectSets.ObjectSetView.SortDescending"),
                                                           new InputEvent("Menu.ObjectSets.ObjectSetView.AttributeMenu.Descending sort"));

            /// <summary>
            /// Gets the sort default command.
            /// </summary>
            public Command SortDefault { [DebuggerStepThrough()] get { return m_sortDefault; } }
            private Command m_sortDefault = new Command(new LIString("Command.ObjectSets.ObjectSetView.SortDefault"),
                                                        new InputEvent("Menu.ObjectSets.ObjectSetView.AttributeMenu.Default sort"));

            /// <summary>
            /// Gets the select attribute command.
            /// </summary>
            public Command SelectAttribute { [DebuggerStepThrough()] get { return m_selectAttribute; } }
            /// <summary>
            /// Has no input event. It is executed only from code, for example in OnGridMouseClick,
            /// with the clicked IAttribute as argument.
            /// </summary>
            private Command m_selectAttribute = new Command(new LIString("Command.ObjectSets.ObjectSetView.SelectAttribute"));

            /// <summary>
            /// Gets the deselect attribute command.
            /// </summary>
            public Command DeselectAttribute { [DebuggerStepThrough()] get { return m_deselectAttribute; } }
            private Command m_deselectAttribute = new Command(new LIString("Command.ObjectSets.ObjectSetView.DeselectAttribute"));

            /// <summary>
            /// Gets the deselect all attributes command.
            /// </summary>
            public Command DeselectAllAttributes { [DebuggerStepThrough()] get { return m_deselectAllAttributes; } }
            private Command m_deselectAllAttributes = new Command(new LIString("Command.ObjectSets.ObjectSetView.DeselectAllAttributes"),
                                                                  new InputEvent("Menu.ObjectSets.ObjectSetView.AttributeMenu.Deselect all attributes"));

            /// <summary>
            /// Gets the show hidden attributes command.
            /// </summary>
            public Command ShowHiddenAttributes { [DebuggerStepThrough()] get { return m_showHiddenAttributes; } }
            private Command m_showHiddenAttributes = new Command(new LIString("Command.ObjectSets.ObjectSetView.DeleteSelectedAttributes"),
                                                                 new InputEvent("Menu.ObjectSets.ObjectSetView.AttributeMenu.Show hidden attributes"));

            /// <summary>
            /// Gets the freeze attribute command.
            /// </summary>
            public Command FreezeAttribute { [DebuggerStepThrough()] get { return m_freezeAttribute; } }
            private Command m_freezeAttribute = new Command(new LIString("Command.ObjectSets.ObjectSetView.FreezeAttribute"),
                                                            new InputEvent("Menu.ObjectSets.ObjectSetView.AttributeMenu.Freeze"));

            /// <summary>
            /// Gets the unfreeze attribute command.
            /// </summary>
            public Command UnfreezeAttribute { [DebuggerStepThrough()] get { return m_unfreezeAttribute; } }
            private Command m_unfreezeAttribute = new Command(new LIString("Command.ObjectSets.ObjectSetView.UnfreezeAttribute"),
                                                              new InputEvent("Menu.ObjectSets.ObjectSetView.AttributeMenu.Unfreeze"));

            /// <summary>
            /// Gets the select object command.
            /// </summary>
            public Command SelectObject { [DebuggerStepThrough()] get { return m_selectObject; } }
            private Command m_selectObject = new Command(new LIString("Command.ObjectSets.ObjectSetView.SelectObject"));

            /// <summary>
            /// Gets the deselect object command.
            /// </summary>
            public Command DeselectObject { [DebuggerStepThrough()] get { return m_deselectObject; } }
            private Command m_deselectObject = new Command(new LIString("Command.ObjectSets.ObjectSetView.DeselectObject"));

            /// <summary>
            /// Gets the deselect all objects command.
            /// </summary>
            public Command DeselectAllObjects { [DebuggerStepThrough()] get { return m_deselectAllObjects; } }
            private Command m_deselectAllObjects = new Command(new LIString("Command.ObjectSets.ObjectSetView.DeselectAllObjects"),
                                                               new InputEvent("Menu.ObjectSets.ObjectSetView.ObjectMenu.Deselect all objects"));

            /// <summary>
            /// Gets the freeze view command.
            /// </summary>
            public Command FreezeView { [DebuggerStepThrough()] get { return m_freezeView; } }
            private Command m_freezeView = new Command(new LIString("Command.ObjectSets.ObjectSetView.FreezeView"),
                                                       new InputEvent("Menu.ObjectSets.ObjectSetView.CellMenu.Freeze view"));

            /// <summary>
            /// Gets the unfreeze view command.
            /// </summary>
            public Command UnfreezeView { [DebuggerStepThrough()] get { return m_unfreezeView; } }
            private Command m_unfreezeView = new Command(new LIString("Command.ObjectSets.ObjectSetView.UnfreezeView"),
                                                         new InputEvent("Menu.ObjectSets.ObjectSetView.CellMenu.Unfreeze view"));

            /// <summary>
            /// Gets the hide command.
            /// </summary>
            public Command Hide { [DebuggerStepThrough()] get { return m_hideAttribute; } }
            private Command m_hideAttribute = new Command(new LIString("Command.ObjectSets.ObjectSetView.Hide"),
                                                          new InputEvent("Menu.ObjectSets.ObjectSetView.AttributeMenu.Hide"));

            /// <summary>
            /// Gets the delete selected command.
            /// </summary>
            public Command DeleteSelectedAttributes { [DebuggerStepThrough()] get { return m_deleteSelectedAttributes; } }
            private Command m_deleteSelectedAttributes = new Command(new LIString("Command.ObjectSets.ObjectSetView.DeleteSelectedAttributes"),
                                                                     new InputEvent("Menu.ObjectSets.ObjectSetView.AttributeMenu.Delete"));

            /// <summary>
            /// Gets the freeze object command.
            /// </summary>
            public Command FreezeObject { [DebuggerStepThrough()] get { return m_freezeObject; } }
            private Command m_freezeObject = new Command(new LIString("Command.ObjectSets.ObjectSetView.FreezeObject"),
                                                         new InputEvent("Menu.ObjectSets.ObjectSetView.ObjectMenu.Freeze"));

            /// <summary>
            /// Gets the unfreeze object command.
            /// </summary>
            public Command UnfreezeObject { [DebuggerStepThrough()] get { return m_unfreezeObject; } }
            private Command m_unfreezeObject = new Command(new LIString("Command.ObjectSets.ObjectSetView.UnfreezeObject"),
                                                           new InputEvent("Menu.ObjectSets.ObjectSetView.ObjectMenu.Unfreeze"));

            /// <summary>
            /// Gets the delete selected command.
            /// </summary>
            public Command DeleteSelectedObjects { [DebuggerStepThrough()] get { return m_deleteSelectedObjects; } }
            private Command m_deleteSelectedObjects = new Command(new LIString("Command.ObjectSets.ObjectSetView.DeleteSelectedObjects"),
                                                                  new InputEvent("Menu.ObjectSets.ObjectSetView.ObjectMenu.Delete"));

            /// <summary>
            /// Gets the keep selected command.
            /// </summary>
            public Command KeepSelectedObjects { [DebuggerStepThrough()] get { return m_keepSelectedObjects; } }
            private Command m_keepSelectedObjects = new Command(new LIString("Command.ObjectSets.ObjectSetView.DeleteSelectedObjects"),
                                                                new InputEvent("Menu.ObjectSets.ObjectSetView.ObjectMenu.Keep"));

            /// <summary>
            /// Gets the ExportToExcel command.
            /// </summary>
            public Command ExportToExcel { [DebuggerStepThrough()] get { return m_exportToExcel; } }
            /// <summary>
            /// Three triggers, one toolbar button and one entry in each of the attribute and object
            /// menus, all reach the same command. Its Enabled flag follows whether data is set.
            /// </summary>
            private Command m_exportToExcel = new Command(new LIString("Command.ObjectSets.ObjectSetView.ExportToExcel"), new InputEvent[] 
                { new InputEvent("Toolbar.ObjectSets.ObjectSetView.Export to Excel"),
                      new InputEvent("Menu.ObjectSets.ObjectSetView.AttributeMenu.Export to Excel"),
                      new InputEvent("Menu.ObjectSets.ObjectSetView.ObjectMenu.Export to Excel"), });

            /// <summary>
            /// Gets the ExportToCSV command.
            /// </summary>
            public Command ExportToCSV { [DebuggerStepThrough()] get { return m_exportToCSV; } }
            private Command m_exportToCSV = new Command(new LIString("Command.ObjectSets.ObjectSetView.ExportToCSV"), new InputEvent[] 
                { new InputEvent("Toolbar.ObjectSets.ObjectSetView.Export to CSV"),
                      new InputEvent("Menu.ObjectSets.ObjectSetView.AttributeMenu.Export to CSV"),
                      new InputEvent("Menu.ObjectSets.ObjectSetView.ObjectMenu.Export to CSV"), });

            /// <summary>
            /// Gets the ExportSelectionToExcel command.
            /// </summary>
            public Command ExportSelectionToExcel { [DebuggerStepThrough()] get { return m_exportSelectionToExcel; } }
            private Command m_exportSelectionToExcel = new Command(new LIString("Command.ObjectSets.ObjectSetView.ExportSelectionToExcel"), new InputEvent[] 
                { new InputEvent("Menu.ObjectSets.ObjectSetView.AttributeMenu.Export Selection to Excel"),
                      new InputEvent("Menu.ObjectSets.ObjectSetView.ObjectMenu.Export Selection to Excel"), });

            /// <summary>
            /// Gets the ExportSelectionToCSV command.
            /// </summary>
            public Command ExportSelectionToCSV { [DebuggerStepThrough()] get { return m_exportSelectionToCSV; } }
            private Command m_exportSelectionToCSV = new Command(new LIString("Command.ObjectSets.ObjectSetView.ExportSelectionToCSV"), new InputEvent[] 
                { new InputEvent("Menu.ObjectSets.ObjectSetView.AttributeMenu.Export Selection to CSV"),
                      new InputEvent("Menu.ObjectSets.ObjectSetView.ObjectMenu.Export Selection to CSV"), });

            /// <summary>
            /// Gets the Histogram command.
            /// </summary>
            public Command Histogram { [DebuggerStepThrough()] get { return m_histogram; } }
            /// <summary>
            /// Bound only to the attribute menu. It is enabled only when exactly one attribute is
            /// selected and it is an IScalarAttribute.
            /// </summary>
            private Command m_histogram = new Command(new LIString("Command.ObjectSets.ObjectSetView.Histogram"),
                new InputEvent("Menu.ObjectSets.ObjectSetView.AttributeMenu.Histogram"));

            /// <summary>
            /// Gets the ScatterPlot command.
            /// </summary>
            public Command ScatterPlot { [DebuggerStepThrough()] get { return m_scatterPlot; } }
            /// <summary>
            /// Triggered from the toolbar or the attribute menu. It is enabled only when exactly
            /// two scalar attributes are selected.
            /// </summary>
            private Command m_scatterPlot = new Command(new LIString("Command.ObjectSets.ObjectSetView.ScatterPlot"), new InputEvent[] 
                { new InputEvent("Toolbar.ObjectSets.ObjectSetView.ScatterPlot"),
                    new InputEvent("Menu.ObjectSets.ObjectSetView.AttributeMenu.Scatter Plot"),});
        }

        #endregion public class CommandCollection

        #region public class DefaultValuesClass

        /// <summary>
        /// Mutable defaults shared through the static DefaultValues. Setting a value affects every
        /// view read afterwards, since no copy is taken per view for the histogram values.
        /// </summary>
        public class DefaultValuesClass
        {
            private bool m_hideKeys = false;

            /// <summary>
            /// Gets or sets a value that indicates whether the "Key" column is hidden.
            /// </summary>
            public bool HideKeys
            {
                [DebuggerStepThrough()]
                get { return m_hideKeys; }
                [DebuggerStepThrough()]
                set { m_hideKeys = value; }
            }

            /// <summary>
            /// Number of classes passed to Functions.Histogram each time the Histogram command
            /// runs.
            /// </summary>
            private int m_histogramClassCount = 64;

            /// <summary>
            /// Gets or sets the class count used in <see cref="Jaltevio.ObjectSets.Measurements.Functions.Histogram"/>.
            /// </summary>
            public int HistogramClassCount
            {
                [DebuggerStepThrough()]
                get { return m_histogramClassCount; }
                [DebuggerStepThrough()]
                set { m_histogramClassCount = value; }
            }

            /// <summary>
            /// Passed unchanged to Functions.Histogram. It starts as null.
            /// </summary>
            private IRangeD m_histogramRange = null;

            /// <summary>
            /// Gets or sets the value range used in <see cref="Jaltevio.ObjectSets.Measurements.Functions.Histogram"/>.
            /// </summary>
            public IRangeD HistogramRange
            {
                [DebuggerStepThrough()]
                get { return m_histogramRange; }
                [DebuggerStepThrough()]
                set { m_histogramRange = value; }
            }

            /// <summary>
            /// Copied into each new view's m_showTrailingRows. It starts as true.
            /// </summary>
            private bool m_showTrailingRows = true;

            /// <summary>
            /// Gets or sets a value that indicates whether we want to show "inexistent" objects at the grid bottom.
            /// </summary>
            public bool ShowTrailingRows
            {
                [DebuggerStepThrough()]
                get { return m_showTrailingRows; }
                [DebuggerStepThrough()]
                set { m_showTrailingRows = value; }
            }
        };

        #endregion public class DefaultValuesClass

        #region private class MenuAttribute

        private class MenuAttribute : Jaltevio.Windows.ContextMenu
        {
            /// <summary>
            /// Localized by its LIString identifier. Its single template supplies the items whose
            /// names complete the commands' menu input events.
            /// </summary>
            public MenuAttribute() : base(new Jaltevio.System.LIString("Menu.ObjectSets.ObjectSetView.AttributeMenu"))
            {
                this.Add(new DefaultTemplate());
            }

            private class DefaultTemplate : MenuTemplate
            {
                /// <summary>
                /// Items named with the text "-" are separators. The other item names are the
                /// suffixes used by the matching commands' InputEvent names, such as "Ascending
                /// sort".
                /// </summary>
                public DefaultTemplate()
                    : base(new LIString("Menu.ObjectSets.ObjectSetView.AttributeMenu"), new Item[]
                        { 
                            new Item("Expand"),
                            new Item("Collapse"),
                            new Item("Separator1", "-"),
                            new Item("Ascending sort"),
                            new Item("Descending sort"),
                            new Item("Default sort"),
                            new Item("Histogram"),
                            new Item("Scatter Plot"),
                            new Item("Separator2", "-"),
                            new Item("Hide"),
                            new Item("Delete"),
                            new Item("Separator3", "-"),
                            new Item("Deselect all attributes"),
                            new Item("Show hidden attributes"),
                            new Item("Freeze"),
                            new Item("Unfreeze"),
		                    new Item("Separator4", "-"),
                            new Item("Export to Excel"),
                            new Item("Export to CSV"),
                            new Item("Separator5", "-"),
                            new Item("Export Selection to Excel"),
                            new Item("Export Selection to CSV"),
                        })
                { }
            }
        }

        #endregion private class MenuAttribute

        #region private class MenuObject

        /// <summary>
        /// Menu for the Key column cells. Its item names must match the "ObjectMenu" input events
        /// declared in CommandCollection.
        /// </summary>
        private class MenuObject : Jaltevio.Windows.ContextMenu
        {
            public MenuObject() : base(new LIString("Menu.ObjectSets.ObjectSetView.ObjectMenu"))
            {
                this.Add(new DefaultTemplate());
            }

            private class DefaultTemplate : MenuTemplate
            {
                public DefaultTemplate()
                    : base(new LIString("Menu.ObjectSets.ObjectSetView.ObjectMenu"), new Item[]
                        { 
                            new Item("Deselect all objects"),
                            new Item("Delete"),
                            new Item("Keep"),
                            new Item("Separator1", "-"),
                            new Item("Freeze"),
                            new Item("Unfreeze"),
		                    new Item("Separator2", "-"),
                            new Item("Export to Excel"),
                            new Item("Export to CSV"),
                            new Item("Export Selection to Excel"),
                            new Item("Export Selection to CSV"),
                        })
                { }
            }
        }

        #endregion private class MenuObject

        #region private class MenuCell

        private class MenuCell : Jaltevio.Windows.ContextMenu
        {
            /// <summary>
            /// Menu for data cells. Its two items map to FreezeView and UnfreezeView through the
            /// "CellMenu" input events.
            /// </summary>
            public MenuCell() : base(new LIString("Menu.ObjectSets.ObjectSetView.CellMenu"))
            {
                this.Add(new DefaultTemplate());
            }

            private class DefaultTemplate : MenuTemplate
            {
                public DefaultTemplate()
                    : base(new LIString("Menu.ObjectSets.ObjectSetView.CellMenu"), new Item[]
                        { 
                            new Item("Freeze view"),
                            new Item("Unfreeze view"),
                        })
                { }
            }
        }

        #endregion private class MenuCell

        #region private class LIStringComparer

        private class LIStringComparer : IComparer<LIString>
        {
            public int Compare(LIString x, LIString y)
            {
                return x.Value.CompareTo(y.Value);
            }
        }

        #endregion private class LIStringComparer

        #region private class GridColumnComparer

        /// <summary>
        /// Compares grid rows for C1FlexGrid.Sort. Rows that are null or have no UserData, the
        /// trailing rows, go after rows with keys whatever the direction. Key rows are compared
        /// either by their Key objects or by the cell values in the named column.
        /// </summary>
        private class GridColumnComparer : IComparer
        {
            /// <summary>
            /// Static instances shared by every comparer, because the two comparers hold no state.
            /// </summary>
            static AscendantComparer m_ascendantComparer = new AscendantComparer();
            static DescendantComparer m_descendantComparer = new DescendantComparer();

            private C1FlexGrid m_flexGrid;
            private string m_columnName;
            private IComparer m_comparer;

            public GridColumnComparer(C1FlexGrid flexGrid, string columnName, bool ascendant)
            {
                m_flexGrid = flexGrid;
                m_columnName = columnName;
                m_comparer = !ascendant ? m_descendantComparer : m_ascendantComparer;
            }

            /// <summary>
            /// Receives Row objects. The same row compared with itself gives 0 without any cell
            /// lookup.
            /// </summary>
            public int Compare(object row1, object row2)
            {
                // Worked cases: x with UserData and y a trailing row gives -1, so x comes first;
                // two trailing rows give 0; a trailing x against a keyed y gives 1. Only when both
                // rows have keys does the chosen direction decide.
                if (row1 == row2) return 0; else if (m_comparer != null)
                {
                    Row x = (Row)row1;
                    Row y = (Row)row2;

                    // Null are sorted to the back.
                    if (x == null)
                    {
                        if (y == null)
                            return 0;
                        else
                            return ((y).UserData == null ? 0 : 1);
                    }
                    else if (y == null)
                        return -1;
                    else if ((x).UserData == null)
                        return ((y).UserData == null ? 0 : 1);
                    else if ((y).UserData == null)
                        return -1;
                    
                    // The Key column compares the Key objects in UserData, not the cell text. The
                    // chosen comparer treats a value that does not implement IComparable as null.
                    if (m_columnName == "Key")
                    {
                        return m_comparer.Compare((x).UserData, (y).UserData);
                    }
                    else
                    {
                        // Other columns are compared by the displayed cell values, read by row
                        // index and column name. Angles are therefore compared after unit
                        // conversion, and non-primitive values are compared as their strings.
                        return m_comparer.Compare(m_flexGrid[(x).Index, m_columnName], m_flexGrid[(y).Index, m_columnName]);
                    }
                }
                else return 0;
            }
        }

        #endregion private class GridColumnComparer

        #region ICollectionComparer

        /// <summary>
        /// Values that are not IComparable sort first. For example, a null cell against 3 gives -1.
        /// </summary>
        private class AscendantComparer : IComparer
        {
            public int Compare(object x, object y)
            {
                IComparable x2 = x as IComparable;
                IComparable y2 = y as IComparable;

                // For example, comparing 2 with 5 uses 2.CompareTo(5) and gives a negative result,
                // so 2 comes first.
                if (x2 == null && y2 == null) return 0;
                else if (x2 == null || y2 == null) return x2 == null ? -1 : 1;
                else return x2.CompareTo(y2);
            }
        }

        /// <summary>
        /// Mirror of AscendantComparer: values that are not IComparable sort last, and comparable
        /// values compare y against x.
        /// </summary>
        private class DescendantComparer : IComparer
        {
            public int Compare(object x, object y)
            {
                IComparable x2 = x as IComparable;
                IComparable y2 = y as IComparable;

                // For example, comparing 2 with 5 uses 5.CompareTo(2) and gives a positive result,
                // so 5 comes before 2.
                if (x2 == null && y2 == null) return 0;
                else if (x2 == null || y2 == null) return x2 == null ? 1 : -1;
                else return y2.CompareTo(x2);
            }
        }

        #endregion ICollectionComparer

        #endregion ICommandCenter members

        #region public event PropertyChanging

        /// <summary>
        /// Occurs immediately before a property value changes.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging
        {
            // The weak list is created on the first subscription. Remove does nothing while no
            // list exists.
            add { (m_propertyChanging = m_propertyChanging ?? new WeakMulticastDelegate()).Add(value); }
            remove { if (m_propertyChanging != null) m_propertyChanging.Remove(value); }
        }

        #endregion public event PropertyChanging

        #region public event PropertyChanged

        /// <summary>
        /// Occurs immediately after a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { (m_propertyChanged = m_propertyChanged ?? new WeakMulticastDelegate()).Add(value); }
            remove { if (m_propertyChanged != null) m_propertyChanged.Remove(value); }
        }

        #endregion public event PropertyChanged

        #region public bool SuspendUpdate

        /// <summary>
        /// Gets or sets whether we want to update the <see cref="ObjectSetView"/> immediately after a value changes.
        /// </summary>
        public bool SuspendUpdate
        {
            get { return m_suspendUpdate; }
            set { PropertyChangeEventsHelper.Assign(this, typeof(ObjectSetView), "SuspendUpdate", "SetSuspendUpdate", value, m_propertyChanging, m_propertyChanged); }
        }
        /// <summary>
        /// While true, handlers set GridInvalidated instead of editing the grid, UpdateTrailingRows
        /// returns early and OnGridPaint skips the rebuild. Turning it off invalidates the control,
        /// so any pending rebuild runs on the next paint.
        /// </summary>
        private bool m_suspendUpdate = false;

        #endregion public bool SuspendUpdate

        #region Ierarchycal editing

        /// <summary>
        /// Adds to the visual ierarchy the sub-attributes of an attribute.
        /// </summary>
        public void Expand(IAttribute attribute)
        {
            // An attribute without sub-attributes cannot expand, so nothing changes.
            if (attribute.SubAttributes == null) return;

            // Hide the attribute column
            int columnIndex = ColumnIndex(attribute);
            // A hidden parent column is treated as already expanded, which keeps repeated calls
            // from inserting sub-attribute columns twice.
            if (!m_c1FlexGrid.Cols[columnIndex].Visible) return;
            SetColumnVisible(m_c1FlexGrid.Cols[columnIndex], false);

            // Sub-attribute columns are inserted directly to the right of the parent. For example,
            // a parent at column 3 with two sub-attributes gets them at 4 and 5.
            // OnAttributePropertyChanged relies on this order when it updates sub-columns.
            columnIndex++;
            DisplayAttributes(attribute.SubAttributes, ref columnIndex);

            m_selectedAttributes.Remove(attribute);
            UpdateAttributesCommands();
        }

        /// <summary>
        /// Removes from the visual ierarchy the sub-attributes of an attribute.
        /// </summary>
        public void Collapse(IAttribute attribute)
        {
            // Only an attribute with sub-attributes has child columns to remove.
            if (attribute.SubAttributes == null) return;

            // Show the attribute column
            int attributeColumn = ColumnIndex(attribute);
            // A visible parent column means the attribute is not expanded, so there is nothing to
            // remove.
            if (m_c1FlexGrid.Cols[attributeColumn].Visible) return;
            SetColumnVisible(m_c1FlexGrid.Cols[attributeColumn], true);

            // Remove from the visual ierarchy the sub-attributes of attribute.
            int firstColumn = m_hideKeys ? 0 : 1;
            // Walks from right to left so that removing column i does not shift the indices still
            // to be visited. Only columns whose attribute's Parent is this attribute are removed
            // and deselected.
            for (int i = ColumnCount - 1; i >= firstColumn; i--)
            {
                IAttribute columnAttribute = GetAttribute(i);
                if (columnAttribute != null && columnAttribute.Parent == attribute)
                {
                    m_selectedAttributes.Remove(columnAttribute);
                    RemoveColumn(i);
                }
            }
            m_selectedAttributes.Remove(attribute);
            UpdateAttributesCommands();
        }

        #endregion Ierarchycal editing

        ////-------------------------------------------------------------------------------------
        #region Overrides

        #region public overrides

        /// <summary>
        /// Called when the control is disposed.
        /// </summary>
        /// <param name="disposing">Determines if managed resources should be released.</param>
        protected override void Dispose(bool disposing)
        {
            // Assigning null detaches all data event handlers. Any exception is ignored so
            // disposal still finishes. From the finalizer nothing is detached: the view's commands
            // would reach the menus' controls from the finalizer's thread.
            if (disposing)
            {
                try { Data = null; }
                catch { }
            }

            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        #endregion public overrides

        #endregion Overrides

        ////-------------------------------------------------------------------------------------
        #region Event handlers

        #region Main

        /// <summary>
        /// Handles the event that occurs after the instance is disposed.
        /// </summary>
        private void OnDisposed(object sender, EventArgs e)
        {
            // When disposal goes through Dispose(true), Data has already been set to null, so this
            // call finds no data and returns.
            HandleEvents(m_data, false);

            HandleSelectedAttributesEvents(false);
            HandleHiddenAttributesEvents(false);
            HandleExpandedAttributesEvents(false);
            HandleSelectedObjectsEvents = false;
        }

        #endregion Main

        #region Grid

        /// <summary>
        /// Handles resize events.
        /// </summary>
        private void OnGridResize(object sender, EventArgs e)
        {
            try
            {
                // The trailing-row count depends on the grid height. Exceptions go to the library
                // handler instead of escaping the resize event.
                UpdateTrailingRows();
            }
            catch (global::System.Exception ex)
            {
                Library.ExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Handles key up events.
        /// </summary>
        private void OnGridKeyUp(object sender, KeyEventArgs e)
        {
            // Clears both flags on any key release, not only on the release of Ctrl or Shift.
            m_controlKeyDown = false;
            m_shiftKeyDown = false;
        }

        /// <summary>
        /// Handles key down events.
        /// </summary>
        private void OnGridKeyDown(object sender, KeyEventArgs e)
        {
            // Records the modifiers of the latest key press. OnGridMouseClick reads them later to
            // decide between plain, toggle and range selection.
            m_controlKeyDown = e.Control;
            m_shiftKeyDown = e.Shift;
        }

        /// <summary>
        /// Handles mouse down events.
        /// </summary>
        private void OnGridMouseDown(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Handles mouse up events.
        /// </summary>
        private void OnGridMouseUp(object sender, MouseEventArgs e)
        {
            // Makes the cell just released the anchor for the next Shift-click range.
            m_lastMouseCol = m_currentMouseCol;
            m_lastMouseRow = m_currentMouseRow;
        }

        /// <summary>
        /// Handles the layout event that occurs when the grid changes its size.
        /// </summary>
        private void OnGridLayout(object sender, LayoutEventArgs e)
        {
            // Layout changes can move the last visible column's right edge, which decides whether
            // the padding column is needed.
            UpdatePaddingColumn();
        }

        /// <summary>
        /// Handles the after resize column that occurs after a column resizing.
        /// </summary>
        private void OnGridAfterResizeColumn(object sender, RowColEventArgs e)
        {
            UpdatePaddingColumn();
        }

        /// <summary>
        /// Handles the before mouse down event that occurs before a grid's row or column is selected.
        /// </summary>
        private void OnGridBeforeMouseDown(object sender, BeforeMouseDownEventArgs e)
        {
            // Runs before the grid changes its own selection, so the cell under the mouse is
            // recorded first. OnGridMouseClick reads the recorded cell instead of querying the
            // grid again.
            m_lastMouseCol = m_currentMouseCol;
            m_lastMouseRow = m_currentMouseRow;
            m_currentMouseCol = m_c1FlexGrid.MouseCol;
            m_currentMouseRow = m_c1FlexGrid.MouseRow;
        }

        /// <summary>
        /// Handles mouse clic events.
        /// </summary>
        private void OnGridMouseClick(object sender, MouseEventArgs e)
        {
            // Clicks do nothing while there is no data, no objects, no attributes or an empty key
            // set. This also keeps context menus from opening on an empty grid.
            if (m_data == null || m_data.Objects == null || m_data.Attributes == null || m_data.Keys.Length < 1 || m_data.Attributes.Count < 1)
                return;

            try
            {
                // Right clicks only open menus. The three checks are independent, so a right click
                // on a cell that holds an object matches only the cell menu.
                if (e.Button == MouseButtons.Right)
                {
                    // The context menu doesn't take changes in the ClientRectangle into account so we eed to manually adjust it.
                    global::System.Drawing.Point p = e.Location;
                    p.Offset(this.ClientRectangle.Location);

                    // Attribute title
                    if (m_currentMouseCol > 0 && m_currentMouseRow == 0)
                    {
                        // Opened in header row 0 over any column except column 0.
                        m_attributeMenu.Show(m_c1FlexGrid.PointToScreen(e.Location));
                    }

                    // Object title
                    if (m_currentMouseCol == 0 && m_currentMouseRow > 0 && m_c1FlexGrid.Rows[m_currentMouseRow].UserData != null)
                    {
                        // Opened only in column 0 and only on rows holding a key, so trailing rows
                        // get no menu.
                        m_objectMenu.Show(m_c1FlexGrid.PointToScreen(e.Location));
                    }

                    // Cell menu
                    if (m_currentMouseRow > 0 && m_c1FlexGrid.Rows[m_currentMouseRow].UserData != null && m_currentMouseCol > 0)
                    {
                        // Opened on data cells of rows that hold a key.
                        m_cellMenu.Show(m_c1FlexGrid.PointToScreen(e.Location));
                    }
                }
                else
                {
                    // Attribute name

                    if (m_currentMouseCol > 0 && m_currentMouseRow == 0)
                    {
                        // A plain click on a header replaces the attribute selection with the
                        // clicked attribute.
                        if (!m_controlKeyDown && !m_shiftKeyDown)
                        {
                            m_commands.DeselectAllAttributes.Execute();
                            m_commands.SelectAttribute.Execute(GetAttribute(m_currentMouseCol));
                        }

                        // Ctrl-click toggles the clicked attribute in or out of the selection and
                        // leaves the other selected attributes alone.
                        if (m_controlKeyDown && !m_shiftKeyDown)
                        {
                            IAttribute attribute = GetAttribute(m_currentMouseCol);

                            if (m_selectedAttributes.Contains(attribute))
                            {
                                m_commands.DeselectAttribute.Execute(attribute);
                            }
                            else
                            {
                                m_commands.SelectAttribute.Execute(attribute);
                            }
                        }

                        // Shift-click adds every column between the anchor and the clicked column,
                        // inclusive, without deselecting anything.
                        if (!m_controlKeyDown && m_shiftKeyDown)
                        {
                            int minCol = global::System.Math.Min(m_currentMouseCol, m_lastMouseCol);
                            int maxCol = global::System.Math.Max(m_currentMouseCol, m_lastMouseCol);

                            // minCol > 0 excludes column 0 and an anchor of -1, and maxCol >
                            // minCol needs two different columns. For example, an anchor of 4 and
                            // a click on 2 adds columns 2, 3 and 4.
                            if (minCol > 0 && maxCol > minCol)
                            {
                                for (int col = minCol; col <= maxCol; col++)
                                {
                                    IAttribute attribute = GetAttribute(col);

                                    if (!m_selectedAttributes.Contains(attribute))
                                    {
                                        m_commands.SelectAttribute.Execute(attribute);
                                    }
                                }
                            }
                        }
                    }

                    // Object name

                    if (m_currentMouseCol == 0 && m_currentMouseRow > 0)
                    {
                        // Trailing rows have no key, so clicks on them are ignored.
                        if (m_c1FlexGrid.Rows[m_currentMouseRow].UserData == null) return;

                        // The SelectObject execution reaches OnSelectObjectExecuting only while
                        // HandleSelectedObjectsEvents is true, which it is outside the Shift-range
                        // path.
                        if (!m_controlKeyDown && !m_shiftKeyDown)
                        {
                            m_commands.DeselectAllObjects.Execute();
                            m_commands.SelectObject.Execute(m_c1FlexGrid.Rows[m_currentMouseRow].UserData);
                        }

                        // Ctrl-click toggles the clicked key in or out of the selection and leaves
                        // the other selected keys alone.
                        if (m_controlKeyDown && !m_shiftKeyDown)
                        {
                            Key key = (Key)m_c1FlexGrid.Rows[m_currentMouseRow].UserData;

                            if (SelectedObjectsContains(key))
                            {
                                m_commands.DeselectObject.Execute(key);
                            }
                            else
                            {
                                m_commands.SelectObject.Execute(key);
                            }
                        }

                        if (!m_controlKeyDown && m_shiftKeyDown)
                        {
                            // The using blocks are disposed in reverse order: the
                            // CurrentShapeSetRestorer puts back the drawing tool's shape set
                            // first, then the selection handlers are reattached, and SuspendUpdate
                            // is restored last.
                            using (new PropertyRestore(this, "SuspendUpdate", true))
                            using (new PropertyRestore(this, "HandleSelectedObjectsEvents", false))

                            #region m_drawingTool.CurrentShapeSet save-restore, it HAS to be disabled while changing the selection

                            // The drawing tool's CurrentShapeSet has to be disabled while changing the selection, or the application might crash.

                            using (new CurrentShapeSetRestorer(Data))
                            #endregion m_drawingTool.CurrentShapeSet save-restore

                            #region Code using m_selectedObjects
                            {
                                // For example, an anchor on row 3 and a Shift-click on row 7 adds
                                // the keys of rows 3 to 7. Keys already selected are skipped so
                                // none is added twice.
                                int minRow = global::System.Math.Min(m_currentMouseRow, m_lastMouseRow);
                                int maxRow = global::System.Math.Max(m_currentMouseRow, m_lastMouseRow);

                                // minRow > 0 excludes the header row and an anchor of -1. maxRow >
                                // minRow needs two different rows.
                                if (minRow > 0 && maxRow > minRow)
                                {
                                    Key key;

                                    // For better peformance, do NOT notify changes
                                    using (new PropertyRestore(m_selectedObjects, "DisableEvents", true))
                                    {
                                        for (int row = minRow; row <= maxRow; row++)
                                        {
                                            key = (Key)m_c1FlexGrid.Rows[row].UserData;

                                            if (!SelectedObjectsContains(key))
                                            {
                                                m_selectedObjects.Add(key);
                                            }
                                        }
                                    }
                                }
                            }
                            #endregion Code using m_selectedObjects

                            // The selection handlers were detached for the bulk add, so neither
                            // per-item events nor the DisableEvents change reached
                            // OnSelectedObjects*. The rows' Selected flags are therefore set here
                            // from the collection itself.
                            foreach (Row row in m_c1FlexGrid.Rows)
                            {
                                if (row.UserData != null)
                                {
                                    if (IsKeySelected((Key)row.UserData)) row.Selected = true;
                                    else row.Selected = false;
                                }
                                else row.Selected = false;
                            }
                            // Returns so the cursor and focus-rectangle logic below does not run
                            // after a range selection.
                            return;
                        }
                    }

                    // The grid cursor moves only to cells inside rows that hold keys, whose
                    // indices run from 1 to Keys.Length. A click on a trailing row leaves the
                    // cursor where it was, and a header click clears it to -1.
                    if (m_currentMouseCol > 0 && m_currentMouseRow > 0)
                    {
                        // Row indices above Keys.Length are trailing rows, so the cursor stays
                        // where it was.
                        if (m_currentMouseRow > m_data.Keys.Length)
                        {
                        }
                        else
                        {
                            m_c1FlexGrid.Col = m_currentMouseCol;
                            m_c1FlexGrid.Row = m_currentMouseRow;
                        }
                    }
                    else
                    {
                        m_c1FlexGrid.Col = -1;
                        m_c1FlexGrid.Row = -1;
                    }

                    // A solid focus rectangle is drawn only when the clicked data cell lies in a
                    // selected row or a selected column. Every other click turns the rectangle
                    // off.
                    if (m_currentMouseCol > 0 && m_currentMouseRow > 0 && m_currentMouseRow <= m_data.Keys.Length)
                    {
                        if (m_c1FlexGrid.Rows[m_currentMouseRow].Selected || m_c1FlexGrid.Cols[m_currentMouseCol].Selected)
                        {
                            m_c1FlexGrid.FocusRect = FocusRectEnum.Solid;
                        }
                        else
                        {
                            m_c1FlexGrid.FocusRect = FocusRectEnum.None;
                        }
                    }
                    else
                    {
                        m_c1FlexGrid.FocusRect = FocusRectEnum.None;
                    }
                }
            }
            catch (global::System.Exception ex)
            {
                Library.ExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Handles mouse double clic events.
        /// </summary>
        private void OnGridMouseDoubleClick(object sender, MouseEventArgs e)
        {

        }
        #endregion Grid

        #region Data object and all it's sub-elements

        /// <summary>
        /// Handles the attribute's properties changement.
        /// </summary>
        private void OnAttributePropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            // Dispatches on the property name. Value and Item changes update single cells, Name
            // changes retitle columns, and DisableEvents changes may request a full rebuild.
            switch (e.PropertyName)
            {
                case "Value":
                case "Item":
                    {
                        // Forwarded notifications carry the inner arguments, which hold the object
                        // key of the changed value.
                        if (e.ForwardedArgs != null)
                        {
                            e = e.ForwardedArgs as IPropertyChangedEventArgs;
                            if (e == null) return; // This should NOT happen.
                        }

                        // A full rebuild is already pending, so patching single cells would be
                        // wasted work.
                        if (GridInvalidated) return;

                        // While updates are suspended, the change is recorded as a pending rebuild
                        // instead of editing the grid.
                        if (m_suspendUpdate)
                        {
                            GridInvalidated = true;
                            break;
                        }

                        // The key must be in m_keyRowMap, because the row is looked up with the
                        // dictionary indexer.
                        Key key = (Key)e.Key;
                        IAttribute attribute = sender as IAttribute;

                        DisplayObjectAttributeInGrid(m_keyRowMap[key], key, attribute, attribute.DataType.IsPrimitive);

                        // Also do sub-attributes
                        if (attribute.SubAttributes != null)
                        {
                            // Sub-attribute columns sit directly to the right of the parent, so
                            // the walk stops at the first column whose attribute is not a child of
                            // this one.
                            int index = ColumnIndex(attribute) + 1;

                            while (index < this.ColumnCount)
                            {
                                IAttribute subAttribute = GetAttribute(index++);
                                // Reaching a column that belongs to another attribute ends the run
                                // of child columns.
                                if (subAttribute.Parent != attribute) break;

                                DisplayObjectAttributeInGrid(m_keyRowMap[key], key, subAttribute, subAttribute.DataType.IsPrimitive);
                            }
                        }
                        break;
                    }
                // Renames the matching column and updates its caption. Lookups by column name,
                // such as ColumnIndex, then use the new name.
                case "Name":
                    {
                        IAttribute attribute = sender as IAttribute;

                        for (int columnIndex = 0; columnIndex < this.ColumnCount; columnIndex++)
                        {
                            if (GetAttribute(columnIndex) == attribute)
                            {
                                Column column = m_c1FlexGrid.Cols[columnIndex];
                                column.Name = ColumnName(attribute);
                                column.Caption = ColumnCaption(attribute);
                            }
                        }
                        break;
                    }
                case "DisableEvents":
                    {
                        // Requests a rebuild when the attribute's events are switched back on and
                        // the data's events are off as well. A sender that does not implement
                        // IDisableEvents always requests one. The |= means this never clears a
                        // pending rebuild.
                        GridInvalidated |= (sender as IDisableEvents == null ? true : !(sender as IDisableEvents).DisableEvents &&
                                                                                      !(m_data as IDisableEvents).DisableEvents);
                        break;
                    }
            }
        }

        /// <summary>
        /// Handles the attributes added.
        /// </summary>
        private void OnAttributeAdded(object sender, ICollectionEventArgs e)
        {
            // The new attribute is subscribed at once, but its column appears only through a
            // rebuild, using the same DisableEvents rule as the attribute handler.
            HandleEvents(e.Item as IAttribute, true);
            GridInvalidated |= (sender as IDisableEvents == null ? true : !(sender as IDisableEvents).DisableEvents &&
                                                                          !(m_data as IDisableEvents).DisableEvents);
        }

        /// <summary>
        /// Handles the attributes removed.
        /// </summary>
        private void OnAttributeRemoved(object sender, ICollectionEventArgs e)
        {
            // The attribute is unsubscribed before the early returns, so a removed attribute never
            // keeps sending changes to the view.
            HandleEvents(e.Item as IAttribute, false);
            if (GridInvalidated) return;

            if (m_suspendUpdate)
            {
                GridInvalidated = true;
                return;
            }

            // When no rebuild is pending, the column is removed in place by name, and the
            // attribute is dropped from the selection first.
            IAttribute attribute = e.Item as IAttribute;
            string columnName = ColumnName(attribute);

            m_selectedAttributes.Remove(attribute);
            RemoveColumn(columnName);
        }

        /// <summary>
        /// Handles the objects added.
        /// </summary>
        private void OnObjectAdded(object sender, ICollectionEventArgs e)
        {
            // Adds a single row in place unless a rebuild is pending or updates are suspended.
            if (GridInvalidated) return;

            if (m_suspendUpdate)
            {
                GridInvalidated = true;
                return;
            }

            Key key = (Key)e.Key;

            // Get a new row.
            Row row = null;
            // Keys.Length is taken to include the new object. For example, with five objects
            // before the add it is 6, and row 6, the first trailing row, is reused. Without
            // trailing rows a new row is appended.
            if (m_data.Keys.Length < m_c1FlexGrid.Rows.Count) row = m_c1FlexGrid.Rows[m_data.Keys.Length];
            else row = m_c1FlexGrid.Rows.Add();
            // Dictionary.Add throws if the key is already mapped.
            m_keyRowMap.Add(key, row);

            // Edit the row

            row.UserData = key;
            row["Key"] = key.ToString();

            row.AllowDragging = false;
            row.AllowEditing = false;
            row.AllowMerging = false;
            row.AllowResizing = true;

            // An attribute named Key is skipped, because the Key column is filled from the key's
            // own ToString.
            foreach (IAttribute attribute in m_data.Attributes.Values)
            {
                if (attribute.Name.Value == "Key") continue;
                DisplayObjectAttributeInGrid(row, key, attribute, attribute.DataType.IsPrimitive);
            }

            // Hax: Resorting the grid
            m_c1FlexGrid.Sort(new GridColumnComparer(m_c1FlexGrid, m_sortColumnName, m_sortDirection == SortFlags.Descending ? false : true));
            // The re-sort moves the new row to its place in the current order, and keyed rows come
            // before the trailing rows.
            UpdateAttributesCommands();
        }

        /// <summary>
        /// Handles the objects removed.
        /// </summary>
        private void OnObjectRemoved(object sender, ICollectionEventArgs e)
        {
            // Removes the object's row in place unless a rebuild is pending or updates are
            // suspended.
            if (GridInvalidated) return;

            if (m_suspendUpdate)
            {
                GridInvalidated = true;
                return;
            }

            // Remove the row
            Key key = (Key)e.Key;
            // The key leaves the selection before its row goes, so the selection never refers to a
            // missing row.
            SelectedObjectsRemove(key);

            Row row = m_keyRowMap[key];
            m_c1FlexGrid.Rows.Remove(row);
            m_keyRowMap.Remove(key);

            // Restores the trailing-row padding, and the scroll-bar choice, after the row count
            // shrank.
            UpdateTrailingRows();
        }

        /// <summary>
        /// Handles the objects cleared.
        /// </summary>
        private void OnObjectsCleared(object sender, ICollectionEventArgs e)
        {
            // It's more efficient to recreate then to call OnObjectRemoved with grid.Rows.Remove(i) for every row.
            GridInvalidated = true;
        }

        /// <summary>
        /// Handles the data's properties changement.
        /// </summary>
        private void OnDataPropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "DisableEvents":
                    {
                        // When the data set turns its events back on, the grid is rebuilt once.
                        // The delete and keep commands set DisableEvents on the data through
                        // PropertyRestore, and the rebuild follows when that flag is restored.
                        GridInvalidated |= !(m_data as IDisableEvents).DisableEvents;
                        break;
                    }
            }
        }

        #endregion Attributes and objects

        #region Export and ExportSelection

        #region ExportToExcel

        /// <summary>
        /// Exports the grid to an xls file.
        /// </summary>
        /// <param name="selectionOnly">Whether to export the view (false) or the selected rows and columns (true).</param>
        /// <param name="outputPath">The path for the output file.</param>
        public void ExportToExcel(bool selectionOnly, string outputPath)
        {
            // Export reads the grid, so the grid is first rebuilt if a rebuild is pending.
            // Exported values are the displayed ones, such as converted angles and strings for
            // non-primitive types.
            if (m_data == null) return;

            // Without this, a pending rebuild would leave stale or missing cells in the file.
            if (GridInvalidated) RefreshData();

            LIString name = ExtendedPropertiesHelper.Name[m_data];
            if (name == null || name.Value == "") name = new LIString("ObjectSet");

            #region Query output path

            // Only a null path enables the "open now?" prompt. An empty string still shows the
            // save dialog but skips the prompt, and a given path writes silently.
            bool verbose = outputPath == null;

            // Cancelling the dialog leaves outputPath empty, so no file is written.
            if (string.IsNullOrEmpty(outputPath))
            {
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.OverwritePrompt = true;
                dlg.FileName = name + ".xls";

                DialogResult result = dlg.ShowDialog();
                if (result == DialogResult.OK)
                {
                    outputPath = dlg.FileName;
                }
            }

            #endregion Query output path

            if (!string.IsNullOrEmpty(outputPath))
            {
                ExcelWriter writer = new ExcelWriter();
                writer.CreateFile(outputPath);

                // For a selection export with attributes selected, the selected columns are used;
                // otherwise all columns are used, without Key when keys are hidden. The row filter
                // uses the selected keys, or every key when the export is not limited to a
                // selection or nothing is selected.
                string[] columns = selectionOnly ? m_selectedAttributes.Count > 0 ? SelectedColumnNames : AllColumnNames(m_hideKeys) : AllColumnNames(m_hideKeys);
                //Get objects for export
                global::System.Collections.Generic.ICollection<Key> filter = selectionOnly ? SelectedObjectsCount > 0 ? (global::System.Collections.Generic.ICollection<Key>)m_selectedObjects : ToList(m_data.Objects.Keys) : ToList(m_data.Objects.Keys);

                // The sheet is transposed: each visible grid column becomes a sheet row, and the
                // header cell followed by the exported object rows runs across sheet columns from
                // 1.
                int row = 1, col = 1;
                foreach (string columnName in columns)
                {
                    // Hidden columns, meaning hidden attributes, expanded parents and Key when
                    // hidden, are left out of the file.
                    if (m_c1FlexGrid.Cols[columnName].Visible)
                    {
                        col = 1;
                        for (int r = 0; r < m_c1FlexGrid.Rows.Count; r++)
                        {
                            // && binds tighter than ||, so only header row 0 and key rows that
                            // pass the filter are written. Trailing rows are never exported.
                            if (m_c1FlexGrid.Rows[r].UserData == null && r == 0 || m_c1FlexGrid.Rows[r].UserData != null && filter.Contains((Key)m_c1FlexGrid.Rows[r].UserData))
                            {

                                object value = m_c1FlexGrid[r, columnName];
                                // A null value leaves its sheet cell empty, but col still advances
                                // so later values stay in line with the other sheet rows.
                                if (value != null) writer.WriteValue(col, row, value);

                                col++;
                            }
                        }
                        row++;
                    }
                }

                writer.CloseFile();

                // Prompt for opening
                if (verbose)
                {
                    // Opening uses Process.Start with the file path, which hands the file to the
                    // program associated with it. A failure only shows a message.
                    DialogResult answer = MessageBox.Show("Export to file \"" + outputPath + "\" completed successfully. Open it now?", "Export successful", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (answer == DialogResult.Yes)
                    {
                        try
                        {
                            Process.Start(outputPath);
                        }
                        catch (global::System.Exception ex)
                        {
                            MessageBox.Show("Could not open file \"" + outputPath + "\":\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                }
            }
        }

        #endregion ExportToExcel

        #region ExportToCSV

        /// <summary>
        /// Exports the grid to csv file.
        /// </summary>
        /// <param name="selectionOnly">Whether to export the view (false) or the selected rows and columns (true).</param>
        /// <param name="outputPath">The path for the output file.</param>
        public void ExportToCSV(bool selectionOnly, string outputPath)
        {
            if (m_data == null) return;

            if (GridInvalidated) RefreshData();

            LIString name = ExtendedPropertiesHelper.Name[m_data];
            if (name == null || name.Value == "") name = new LIString("ObjectSet");

            #region Query output path

            bool verbose = outputPath == null;

            if (string.IsNullOrEmpty(outputPath))
            {
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.OverwritePrompt = true;
                dlg.FileName = name + ".csv";

                DialogResult result = dlg.ShowDialog();
                if (result == DialogResult.OK)
                {
                    outputPath = dlg.FileName;
                }
            }

            #endregion Query output path

            if (!string.IsNullOrEmpty(outputPath))
            {
                // Same column and row filtering rules as ExportToExcel.
                string[] columns = selectionOnly ? m_selectedAttributes.Count > 0 ? SelectedColumnNames : AllColumnNames(m_hideKeys) : AllColumnNames(m_hideKeys);
                //Get objects for export
                global::System.Collections.Generic.ICollection<Key> filter = selectionOnly ? SelectedObjectsCount > 0 ? (global::System.Collections.Generic.ICollection<Key>)m_selectedObjects : ToList(m_data.Objects.Keys) : ToList(m_data.Objects.Keys);

                // Despite the names, col counts the values gathered per grid column plus one, and
                // row counts the gathered grid columns plus one.
                int row = 1, col = 1;
                // One list per visible grid column. Writing reads them across, so the file has the
                // grid's orientation: one line per exported grid row.
                ArrayList cols = new ArrayList(columns.Length);
                int rowCount = 0;
                foreach (string columnName in columns)
                {
                    if (m_c1FlexGrid.Cols[columnName].Visible)
                    {
                        ArrayList rows = new ArrayList(m_c1FlexGrid.Rows.Count);
                        cols.Add(rows);

                        col = 1;
                        for (int r = 0; r < m_c1FlexGrid.Rows.Count; r++)
                        {
                            if (m_c1FlexGrid.Rows[r].UserData == null && r == 0 || m_c1FlexGrid.Rows[r].UserData != null && filter.Contains((Key)m_c1FlexGrid.Rows[r].UserData))
                            {
                                rows.Add(m_c1FlexGrid[r, columnName]);
                                col++;
                            }
                        }
                        // For example, three visible columns with the header and three objects
                        // leave col = 5, so rowCount = 5 and row = 4. Four lines of three values
                        // are then written.
                        rowCount = col > rowCount ? col : rowCount;
                        row++;
                    }
                }

                using (StreamWriter sw = global::System.IO.File.CreateText(outputPath))
                {
                    // The loops stop at rowCount - 1 lines and row - 1 values because both
                    // counters start at one.
                    for (int i = 0; i < rowCount - 1; i++)
                    {
                        for (int j = 0; j < row - 1; j++)
                        {
                            // Guards against a column holding fewer values than the longest one.
                            // An empty field is then written.
                            if (i < ((ArrayList)cols[j]).Count)
                            {
                                object value = ((ArrayList)cols[j])[i];
                                if (value != null) sw.Write(value.ToString());
                            }
                            // No delimiter follows the last value on a line. Values are written as
                            // their ToString text.
                            if (j < row - 2) sw.Write(m_csvDelimiter);
                        }
                        sw.WriteLine();
                    }

                    sw.Close();
                }

                // Prompt for opening
                if (verbose)
                {
                    DialogResult answer = MessageBox.Show("Export to file \"" + outputPath + "\" completed successfully. Open it now?", "Export successful", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (answer == DialogResult.Yes)
                    {
                        try
                        {
                            Process.Start(outputPath);
                        }
                        catch (global::System.Exception ex)
                        {
                            MessageBox.Show("Could not open file \"" + outputPath + "\":\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                }
            }
        }

        #endregion ExportToCSV

        private KeyCollection ToList(Key[] keys)
        {
            // Wraps the data's keys in a collection tied to the data set, so the export filter can
            // test membership with Contains.
            KeyCollection list = new KeyCollection(m_data);
            foreach (Key key in keys) list.Add(key);
            return list;
        }

        #endregion Export and ExportSelection

        #endregion Event handlers

        #region Commands

        #region ExpandAttribute

        /// <summary>
        /// Called when the 'ExpandAttribute' command is executing. 
        /// </summary>
        protected virtual void OnExpandAttributeExecuting(object sender, IExecutionEventArgs e)
        {
            // Before expanding, rows are sorted back into Key order with the sort glyph kept.
            // DisplayAttributes fills new sub-attribute columns row by row in m_data.Keys order,
            // so the rows must not stay in a value-sorted order while it runs.
            if (m_sortDirection != SortFlags.None)
            {
                // Hax: Restore the 'Key' sorting to avoid problems with hierarchycal sorting when they have null values.
                m_c1FlexGrid.Sort(new GridColumnComparer(m_c1FlexGrid, "Key", true));
                m_c1FlexGrid.ShowSortAt(m_sortDirection, m_c1FlexGrid.Cols[m_sortColumnName].Index);
            }

            // Adding the name fires OnExpandedAttributesItemAdded, which expands the first
            // selected attribute. The name added here is that same attribute's, so both refer to
            // one column.
            m_expandedAttributes.Add(m_selectedAttributes[0].Name);

            if (m_sortDirection != SortFlags.None)
            {
                // After the new columns are filled, the earlier sort order is reapplied.
                m_c1FlexGrid.Sort(new GridColumnComparer(m_c1FlexGrid, this.m_sortColumnName, m_sortDirection == SortFlags.Ascending ? true : false));
                m_c1FlexGrid.ShowSortAt(m_sortDirection, m_c1FlexGrid.Cols[m_sortColumnName].Index);
            }
        }

        #endregion ExpandAttribute

        protected virtual void OnCollapseAttributeExecuting(object sender, IExecutionEventArgs e)
        {
            // Removing the parent's name fires OnExpandedAttributesItemRemoved, which collapses
            // that parent. The command is enabled only when exactly one attribute is selected and
            // it has a Parent.
            m_expandedAttributes.Remove(m_selectedAttributes[0].Parent.Name);
        }

        protected virtual void OnSortAscendingExecuting(object sender, IExecutionEventArgs e)
        {
            // The wait cursor is restored when the using block ends, even if sorting throws.
            using (new PropertyRestore(this, "Cursor", Cursors.WaitCursor))
            {
                m_commands.SortDefault.Checked = false;
                m_commands.SortDescending.Checked = false;
                m_commands.SortAscending.Checked = true;
                // The sort column is taken from the single selected attribute. The command is
                // enabled only when exactly one sortable attribute is selected.
                m_sortColumnName = ColumnName(m_selectedAttributes[0]);
                m_sortDirection = SortFlags.Ascending;
                m_c1FlexGrid.Sort(new GridColumnComparer(m_c1FlexGrid, m_sortColumnName, true));
                m_c1FlexGrid.ShowSortAt(m_sortDirection, m_c1FlexGrid.Cols[m_sortColumnName].Index);
            }
        }

        protected virtual void OnSortDescendingExecuting(object sender, IExecutionEventArgs e)
        {
            using (new PropertyRestore(this, "Cursor", Cursors.WaitCursor))
            {
                m_commands.SortDefault.Checked = false;
                m_commands.SortDescending.Checked = true;
                m_commands.SortAscending.Checked = false;
                m_sortColumnName = ColumnName(m_selectedAttributes[0]);
                m_sortDirection = SortFlags.Descending;
                m_c1FlexGrid.Sort(new GridColumnComparer(m_c1FlexGrid, m_sortColumnName, false));
                m_c1FlexGrid.ShowSortAt(m_sortDirection, m_c1FlexGrid.Cols[m_sortColumnName].Index);
            }
        }

        protected virtual void OnSortDefaultExecuting(object sender, IExecutionEventArgs e)
        {
            using (new PropertyRestore(this, "Cursor", Cursors.WaitCursor))
            {
                m_commands.SortDefault.Checked = true;
                m_commands.SortDescending.Checked = false;
                m_commands.SortAscending.Checked = false;
                // The direction is set to None before ShowSortAt, so the glyph on the previous
                // sort column is cleared. Only then is the name reset to Key.
                m_sortDirection = SortFlags.None;
                m_c1FlexGrid.Sort(new GridColumnComparer(m_c1FlexGrid, "Key", true));
                // Uses the old m_sortColumnName on purpose: the glyph to clear sits on the
                // previously sorted column.
                m_c1FlexGrid.ShowSortAt(m_sortDirection, m_c1FlexGrid.Cols[m_sortColumnName].Index);
                m_sortColumnName = "Key";
            }
        }

        #region SelectAttribute

        /// <summary>
        /// Called when the 'SelectAttribute' command is executing. 
        /// </summary>
        protected virtual void OnSelectAttributeExecuting(object sender, IExecutionEventArgs e)
        {
            // Arguments that are not an IAttribute are ignored. Adding an attribute raises
            // ItemAdded, which selects its column and updates command states.
            if (e.Args != null && e.Args is IAttribute)
            {
                m_selectedAttributes.Add(e.Args as IAttribute);
            }
        }

        #endregion SelectAttribute

        #region DeselectAttribute

        /// <summary>
        /// Called when the 'DeselectAttribute' command is executing. 
        /// </summary>
        protected virtual void OnDeselectAttributeExecuting(object sender, IExecutionEventArgs e)
        {
            if (e.Args != null && e.Args is IAttribute)
            {
                m_selectedAttributes.Remove(e.Args as IAttribute);
            }
        }

        #endregion DeselectAttribute

        #region DeselectAllAttributes

        /// <summary>
        /// Called when the 'DeselectAllAttributes' command is executing. 
        /// </summary>
        protected virtual void OnDeselectAllAttributesExecuting(object sender, IExecutionEventArgs e)
        {
            // Clearing raises Cleared, which deselects every column and recomputes command states.
            m_selectedAttributes.Clear();
        }

        protected virtual void OnShowHiddenAttributesExecuting(object sender, IExecutionEventArgs e)
        {
            // Clearing raises Cleared, which shows every hidden column except Key and expanded
            // parents.
            m_hiddenAttributes.Clear();
        }

        #endregion DeselectAllAttributes

        protected virtual void OnSelectObjectExecuting(object sender, IExecutionEventArgs e)
        {
            // Only an argument of exactly type Key is accepted; a subclass instance is ignored.
            // Duplicate keys are skipped by SelectedObjectsAdd.
            if (e.Args == null || e.Args.GetType() != typeof(Key)) return;
            SelectedObjectsAdd((Key)e.Args);
        }

        #region DeselectObject

        /// <summary>
        /// Called when the 'DeselectObject' command is executing. 
        /// </summary>
        protected virtual void OnDeselectObjectExecuting(object sender, IExecutionEventArgs e)
        {
            if (e.Args == null || e.Args.GetType() != typeof(Key)) return;
            SelectedObjectsRemove((Key)e.Args);
        }

        #endregion DeselectObject

        #region DeselectAllObjects

        /// <summary>
        /// Called when the 'DeselectAllObjects' command is executing. 
        /// </summary>
        protected virtual void OnDeselectAllObjectsExecuting(object sender, IExecutionEventArgs e)
        {
            SelectedObjectsClear();
        }

        #endregion DeselectAllObjects

        protected virtual void OnFreezeAttributeExecuting(object sender, IExecutionEventArgs e)
        {
            // The count comes from the right-clicked column, plus one when keys are hidden. For
            // example, a right click on column 3 with keys hidden sets Frozen to 4. SetHideKeys
            // later shifts this by one when the Key column's visibility changes.
            m_c1FlexGrid.Cols.Frozen = m_currentMouseCol + (m_hideKeys ? 1 : 0);
        }

        protected virtual void OnUnfreezeAttributeExecuting(object sender, IExecutionEventArgs e)
        {
            m_c1FlexGrid.Cols.Frozen = 0;
        }

        protected virtual void OnUnfreezeObjectExecuting(object sender, IExecutionEventArgs e)
        {
            m_c1FlexGrid.Rows.Frozen = 0;
        }

        protected virtual void OnFreezeObjectExecuting(object sender, IExecutionEventArgs e)
        {
            // Uses the row under the last mouse press. For example, a right click on row 5 sets
            // Rows.Frozen to 5.
            m_c1FlexGrid.Rows.Frozen = m_currentMouseRow;
        }

        #region FreezeView

        /// <summary>
        /// Called when the 'FreezeView' command is executing. 
        /// </summary>
        protected virtual void OnFreezeViewExecuting(object sender, IExecutionEventArgs e)
        {
            // Avoid freezing the 'Key' column when it's hidden.
            m_c1FlexGrid.Cols.Frozen = m_currentMouseCol + (m_hideKeys ? 1 : 0);

            m_c1FlexGrid.Rows.Frozen = m_currentMouseRow;
        }

        #endregion FreezeView

        #region UnfreezeView

        /// <summary>
        /// Called when the 'UnfreezeView' command is executing. 
        /// </summary>
        protected virtual void OnUnfreezeViewExecuting(object sender, IExecutionEventArgs e)
        {
            m_c1FlexGrid.Cols.Frozen = 0;
            m_c1FlexGrid.Rows.Frozen = 0;
        }

        #endregion UnfreezeView


        #region DeleteSelectedAttributes

        /// <summary>
        /// Called when the 'DeleteSelectedAttributes' command is executing. 
        /// </summary>
        protected virtual void OnDeleteSelectedAttributesExecuting(object sender, IExecutionEventArgs e)
        {
            // Does nothing without a selection. Read-only attributes are skipped, and the data set
            // is marked unsaved after each removal.
            if (this.m_selectedAttributes.Count == 0) return;

            // Iterates a copy because each removal raises OnAttributeRemoved, which removes the
            // attribute from m_selectedAttributes while the loop would still be running over it.
            WeakCollection<IAttribute> hiddenCopy = ((global::System.ICloneable)m_selectedAttributes).Clone() as WeakCollection<IAttribute>;
            foreach (IAttribute attribute in hiddenCopy)
            {
                // Read-only attributes stay in the data set even when selected.
                if (attribute.ReadOnly) continue;

                m_data.Attributes.Remove(attribute.Name);
                if (m_data is ISaveable)
                {
                    (m_data as ISaveable).Saved = false;
                }
            }
        }

        #endregion DeleteSelectedAttributes

        #region DeleteSelectedObjects

        /// <summary>
        /// Called when the 'DeleteSelectedObjects' command is executing. 
        /// </summary>
        protected virtual void OnDeleteSelectedObjectsExecuting(object sender, IExecutionEventArgs e)
        {
            // Nothing is deleted when no selection collection exists or it is empty.
            if (m_selectedObjects == null) return;
            if (m_selectedObjects.Count == 0) return;

            // For performance purpose, notify only once

            using (new PropertyRestore(m_data, "DisableEvents", true))
            {
                // Removals run while the data's DisableEvents is true, and the flag change later
                // triggers one rebuild through OnDataPropertyChanged. The selection is then
                // cleared, and the set is marked unsaved.
                foreach (Key key in m_selectedObjects)
                {
                    m_data.Objects.Remove(key);
                }
                m_selectedObjects.Clear();
                (m_data as ISaveable).Saved = false;
            }
        }

        #endregion DeleteSelectedObjects

        #region KeepSelectedObjects

        /// <summary>
        /// Called when the 'KeepSelectedObjects' command is executing. 
        /// </summary>
        protected virtual void OnKeepSelectedObjectsExecuting(object sender, IExecutionEventArgs e)
        {
            // For performance purpose, notify only once
            using (new PropertyRestore(m_data, "DisableEvents", true))
            {
                // Removes every object whose row is not Selected. Header and trailing rows have no
                // UserData and are skipped. The rows' Selected flags are the ones kept in step
                // with m_selectedObjects by the selection handlers.
                for (int r = 0; r < m_c1FlexGrid.Rows.Count; r++)
                {
                    // The grid rows' Selected flags, not m_selectedObjects, decide which objects
                    // survive.
                    if (!m_c1FlexGrid.Rows[r].Selected && m_c1FlexGrid.Rows[r].UserData != null)
                    {
                        m_data.Objects.Remove((Key)m_c1FlexGrid.Rows[r].UserData);
                    }
                }
            }
        }

        #endregion KeepSelectedObjects

        #region Hide

        /// <summary>
        /// Called when the 'Hide' command is executing. 
        /// </summary>
        protected virtual void OnHideExecuting(object sender, IExecutionEventArgs e)
        {
            if (m_selectedAttributes.Count == 0) return;

            // Iterates a copy because adding a hidden name makes OnHiddenAttributesItemAdded
            // remove that attribute from m_selectedAttributes.
            WeakCollection<IAttribute> hiddenCopy = ((global::System.ICloneable)m_selectedAttributes).Clone() as WeakCollection<IAttribute>;
            foreach (IAttribute attribute in hiddenCopy)
            {
                m_hiddenAttributes.Add(attribute.Name);
            }
        }

        #endregion Hide

        #region ExportToExcel

        /// <summary>
        /// Called when the 'ExportToExcel' command is executing. 
        /// </summary>
        protected virtual void OnExportToExcelExecuting(object sender, IExecutionEventArgs e)
        {
            // The command argument, when it is a string, is the output path. Without one, the save
            // dialog and the open prompt are shown.
            ExportToExcel(false, e.Args as string);
        }

        #endregion ExportToExcel

        #region ExportToCSV

        /// <summary>
        /// Called when the 'ExportToCSV' command is executing. 
        /// </summary>
        protected virtual void OnExportToCSVExecuting(object sender, IExecutionEventArgs e)
        {
            ExportToCSV(false, e.Args as string);
        }

        #endregion ExportToCSV

        #region ExportSelectionToExcel

        /// <summary>
        /// Called when the 'Export Selection to Excel' command is executing. 
        /// </summary>
        protected virtual void OnExportSelectionToExcelExecuting(object sender, IExecutionEventArgs e)
        {
            ExportToExcel(true, e.Args as string);
        }

        #endregion ExportSelectionToExcel

        #region ExportSelectionToCSV

        /// <summary>
        /// Called when the 'Export Selection to CSV' command is executing. 
        /// </summary>
        protected virtual void OnExportSelectionToCSVExecuting(object sender, IExecutionEventArgs e)
        {
            ExportToCSV(true, e.Args as string);
        }

        #endregion ExportSelectionToCSV

        protected virtual void OnHistogramExecuting(object sender, IExecutionEventArgs e)
        {
            // Filled by Functions.Histogram through its out parameter and returned to the
            // command's caller through e.Result.
            IHistogram hy = null;

            // The command is enabled only when exactly one scalar attribute is selected, so index
            // 0 is that attribute.
            var attrib = m_selectedAttributes[0] as IScalarAttribute;
            Functions.Histogram(attrib, out hy, DefaultValues.HistogramClassCount, DefaultValues.HistogramRange);

            // The command's Tag gets a weak reference to the attribute's object set, so the result
            // can be traced to its source without keeping the set alive.
            e.Result = hy;
            (sender as ICommand).Tag = new WeakReference(attrib.ObjectSet);
        }

        protected virtual void OnScatterPlotExecuting(object sender, IExecutionEventArgs e)
        {
            // The first selected attribute supplies X values and the second supplies Y values, so
            // the selection order decides the axes.
            var attrib_X = m_selectedAttributes[0] as IScalarAttribute;
            var attrib_Y = m_selectedAttributes[1] as IScalarAttribute;

            Key[] objects = this.m_data.Keys;
            // One pair per key, in m_data.Keys order, independent of how the grid is currently
            // sorted.
            Pair<double, double>[] dataPairs = new Pair<double, double>[m_data.Keys.Length];
            int i = 0;

            foreach (Key k in objects)
            {
                dataPairs[i] = new Pair<double, double>(Convert.ToDouble(attrib_X[k]),
                    Convert.ToDouble(attrib_Y[k]));
                ++i;
            }

            IScatterData2D scattata = new ScatterData2D(new[] { dataPairs });
            // The shared default style is cloned before the titles are set, so other charts keep
            // their own titles.
            IChartStyle style = (ScatterData2D.DefaultChartStyle as global::System.ICloneable).Clone() as IChartStyle;
            style.XSeriesTitle[0] = this.ColumnCaption(attrib_X);
            style.SeriesTitle[0] = this.ColumnCaption(attrib_Y);
            style.ChartTitle = this.ColumnCaption(attrib_Y) + " / " + this.ColumnCaption(attrib_X);
            IChartable2D chartit = (scattata as IChartable2D);

            chartit.ChartStyle = style;
            e.Result = scattata;
            (sender as ICommand).Tag = new WeakReference(attrib_X.ObjectSet);
        }

        #endregion Commands

        #region Helpers

        #region Attributes

        /// <summary>
        /// Columns are named by the attribute's Value, and all lookups by attribute go through this
        /// name.
        /// </summary>
        private string ColumnName(IAttribute attribute)
        {
            return attribute.Name.Value;
        }

        private string ColumnCaption(IAttribute attribute)
        {
            return attribute.Name.LocalizedString;
        }

        /// <summary>
        /// Linear scan over every column, including the padding column. It returns -1 when no
        /// column carries the name.
        /// </summary>
        private int ColumnIndex(IAttribute attribute)
        {
            string columnName = ColumnName(attribute);

            int index = 0;
            foreach (Column column in m_c1FlexGrid.Cols)
            {
                if (column.Name == columnName) return index;
                index++;
            }
            return -1;
        }

        /// <summary>
        /// Returns null for the Key column and the padding column, which carry no AttributeInfo. It
        /// also returns null once the weakly referenced attribute has been collected.
        /// </summary>
        private IAttribute GetAttribute(int columnIndex)
        {
            AttributeInfo attributeInfo = m_c1FlexGrid.Cols[columnIndex].UserData as AttributeInfo;

            return attributeInfo == null ? null : attributeInfo.Attribute;
        }

        /// <summary>
        /// Finds the first column with the given name and returns its attribute through the index
        /// overload, or null if no column matches.
        /// </summary>
        private IAttribute GetAttribute(LIString attributeName)
        {
            foreach (Column column in m_c1FlexGrid.Cols)
            {
                if (column.Name == attributeName.Value) return GetAttribute(column.Index);
            }
            return null;
        }

        #endregion Attributes

        #region Objects

        private bool IsKeySelected(Key key)
        {
            // False when no selection collection exists. Otherwise membership is tested with
            // IndexOf.
            return m_selectedObjects == null ? false : m_selectedObjects.IndexOf(key) < 0 ? false : true;
        }

        private void SelectedObjectsClear()
        {
            if (m_selectedObjects == null) return;
            m_selectedObjects.Clear();
        }

        private void SelectedObjectsRemove(Key key)
        {
            m_selectedObjects.Remove(key);
        }

        private void SelectedObjectsAdd(Key key)
        {
            if (SelectedObjectsContains(key)) return;
            m_selectedObjects.Add(key);
        }

        /// <summary>
        /// A missing selection collection counts as zero.
        /// </summary>
        private int SelectedObjectsCount { get { return m_selectedObjects == null ? 0 : m_selectedObjects.Count; } }

        private bool SelectedObjectsContains(Key key)
        {
            return m_selectedObjects == null ? false : m_selectedObjects.Contains(key);
        }

        #endregion Objects

        #region ColumnNames

        /// <summary>
        /// The array is sized by the selected attribute count and filled from columns flagged
        /// Selected. The selected-attribute handlers keep the flags and the collection in step.
        /// </summary>
        private string[] SelectedColumnNames
        {
            get
            {
                // Each selected attribute should match exactly one column flagged Selected, so the
                // array has one slot per selected column.
                string[] res = new string[this.m_selectedAttributes.Count];
                int i = 0;
                foreach (Column column in m_c1FlexGrid.Cols)
                {
                    if (column.Selected)
                    {
                        res[i++] = column.Name;
                    }
                }
                return res;
            }
        }

        /// <summary>
        /// Returns every column name except the padding column, and except Key when noKeys is true.
        /// </summary>
        private string[] AllColumnNames(bool noKeys)
        {
            // ColumnCount already excludes the padding column, and one more slot is dropped for
            // Key when keys are left out.
            string[] res = new string[this.ColumnCount - (noKeys ? 1 : 0)];
            int i = 0;
            foreach (Column column in m_c1FlexGrid.Cols)
            {
                if (noKeys && column.Name == "Key" || column == m_paddingColumn) continue;
                res[i++] = column.Name;
            }
            return res;
        }

        #endregion ColumnNames

        #region Commands

        private void UpdateAttributesCommands()
        {
            // Sorting needs exactly one selected attribute that reports itself as sortable.
            bool sortable = m_selectedAttributes.Count == 1 && m_selectedAttributes[0].IsSortable;

            // Expand needs one selected attribute with at least one sub-attribute. Collapse needs
            // one selected attribute that has a parent.
            m_commands.ExpandAttribute.Enabled = m_selectedAttributes.Count == 1 && m_selectedAttributes[0].SubAttributes != null && m_selectedAttributes[0].SubAttributes.Count > 0;
            m_commands.CollapseAttribute.Enabled = m_selectedAttributes.Count == 1 && m_selectedAttributes[0].Parent != null;
            m_commands.SortAscending.Enabled = sortable;
            m_commands.SortDescending.Enabled = sortable;
            m_commands.SortDefault.Enabled = sortable;
            m_commands.DeselectAllAttributes.Enabled = m_selectedAttributes.Count > 0;
            m_commands.ShowHiddenAttributes.Enabled = m_hiddenAttributes.Count > 0;

            m_commands.DeleteSelectedAttributes.Enabled = m_selectedAttributes.Count > 0 && !PreventBITMAPDeletion();
            m_commands.Hide.Enabled = m_selectedAttributes.Count > 0;

            // Count <= 1 together with a scalar among the selection means exactly one scalar
            // attribute is selected.
            m_commands.Histogram.Enabled = m_selectedAttributes.Count <= 1 && m_selectedAttributes.FirstOrDefault(item => item is IScalarAttribute) != null;
            // Exactly two attributes must be selected, and neither may be non-scalar.
            m_commands.ScatterPlot.Enabled = m_selectedAttributes.Count == 2 && m_selectedAttributes.FirstOrDefault(item => !(item is IScalarAttribute)) == null;

            // Ascending sort state management

            m_commands.SortAscending.Checked = sortable && m_sortColumnName == ColumnName(m_selectedAttributes[0]) && m_sortDirection == SortFlags.Ascending;
            // Indexing m_selectedAttributes[0] is safe here because sortable, evaluated first
            // through &&, needs a count of exactly one.
            m_commands.SortDescending.Checked = sortable && m_sortColumnName == ColumnName(m_selectedAttributes[0]) && m_sortDirection == SortFlags.Descending;
            m_commands.SortDefault.Checked = sortable && m_sortColumnName == "Key" && m_sortDirection == SortFlags.None;

            m_commands.ExportSelectionToExcel.Enabled = SelectedObjectsCount > 0 || m_selectedAttributes.Count > 0;
            m_commands.ExportSelectionToCSV.Enabled = m_commands.ExportSelectionToExcel.Enabled;
        }

        private bool PreventBITMAPDeletion()
        {
            // Deletion is blocked only when the flag is false and a selected attribute's default
            // localized name, not its Value, is BITMAP.
            if (m_BITMAPDeletionAllowed)
                return false;
            // Any one selected BITMAP attribute disables deleting the whole selection.
            return (m_selectedAttributes.FirstOrDefault(item => item.Name.DefaultLocalizedString == "BITMAP") != null);
        }

        private void UpdateObjectsCommands()
        {
            // Deselect, delete and keep all need at least one selected object, so they share one
            // enabled state.
            m_commands.DeselectAllObjects.Enabled = SelectedObjectsCount > 0;
            m_commands.DeleteSelectedObjects.Enabled = m_commands.DeselectAllObjects.Enabled;
            m_commands.KeepSelectedObjects.Enabled = m_commands.DeselectAllObjects.Enabled;

            m_commands.ExportSelectionToExcel.Enabled = SelectedObjectsCount > 0 || m_selectedAttributes.Count > 0;
            m_commands.ExportSelectionToCSV.Enabled = m_commands.ExportSelectionToExcel.Enabled;
        }

        #endregion Commands

        #region Grid

        private void UpdateTrailingRows()
        {
            // Row counts are left alone while updates are suspended, and a later rebuild sets
            // them.
            if (m_suspendUpdate) return;

            // Row 0 always stays for the attribute captions, even with no data.
            int newCount = 1; // Top row is reserved for attribute names.

            if (m_data != null && m_data.Objects != null)
            {
                newCount = m_data.Keys.Length + 1;
            }
            // Trims the grid to the header and one row per key before any trailing rows are added
            // back.
            m_c1FlexGrid.Rows.Count = newCount;

            // For example, with height 309 and a row size of 17, five objects give newCount 6, and
            // 102 < 309. The grid then gets max(6, 309 / 17 + 1) = 19 rows, 13 of them trailing.
            if (m_showTrailingRows)
            {
                if (newCount * m_c1FlexGrid.Rows.DefaultSize < m_c1FlexGrid.Height)
                {
                    // The + 1 adds a row past the last whole row, so a partly visible row at the
                    // bottom is filled too.
                    int actualCount = global::System.Math.Max(newCount, m_c1FlexGrid.Height / m_c1FlexGrid.Rows.DefaultSize + 1);
                    // When trailing rows fill the view, only the horizontal scroll bar is shown,
                    // since keyed rows alone cannot need vertical scrolling.
                    m_c1FlexGrid.ScrollBars = actualCount - 1 >= newCount ? ScrollBars.Horizontal : ScrollBars.Both;
                    m_c1FlexGrid.Rows.Count = actualCount;
                }
                else
                {
                    m_c1FlexGrid.ScrollBars = ScrollBars.Both;
                }
            }
            else
            {
                m_c1FlexGrid.ScrollBars = ScrollBars.Both;
            }
        }

        /// <summary>
        /// The padding column is excluded so callers see only the Key column and attribute columns.
        /// </summary>
        private int ColumnCount { get { return m_c1FlexGrid.Cols.Count - (m_paddingColumn == null ? 0 : 1); } }

        /// <summary>
        /// A visibility change can change where the last visible column ends, so the padding column
        /// is rechecked at once.
        /// </summary>
        private void SetColumnVisible(Column column, bool visible)
        {
            column.Visible = visible;
            UpdatePaddingColumn();
        }

        private void RemoveColumn(int column)
        {
            m_c1FlexGrid.Cols.Remove(column);
            UpdatePaddingColumn();
        }

        private void RemoveColumn(string column)
        {
            // Removing a name that has no column is a no-op.
            if (!m_c1FlexGrid.Cols.Contains(column)) return;
            m_c1FlexGrid.Cols.Remove(column);
            UpdatePaddingColumn();
        }

        /// <summary>
        /// Clears the grid and fills it again from the data.
        /// </summary>
        private void RefreshData()
        {
            // Resets everything, including fixed counts, the padding column reference and the
            // key-to-row map, before rebuilding from m_data.
            m_c1FlexGrid.Cols.Count = 0;
            m_c1FlexGrid.Cols.Fixed = 0;
            m_paddingColumn = null;
            m_c1FlexGrid.Rows.Count = 0;
            m_c1FlexGrid.Rows.Fixed = 0;
            // The map is refilled below as rows are assigned to keys.
            m_keyRowMap.Clear();

            // Do not refresh if there is no data
            if (this.m_data == null)
            {
                return;
            }

            Column keyColumn;

            // The header row
            Row headerRow = m_c1FlexGrid.Rows.Add();
            // Row 0 holds the captions and cannot be edited, dragged, merged or resized.
            headerRow.AllowEditing = false;
            headerRow.AllowDragging = false;
            headerRow.AllowMerging = false;
            headerRow.AllowResizing = false;
            // Fixing row 0 keeps the captions visible while the object rows scroll.
            m_c1FlexGrid.Rows.Fixed = 1;

            #region Add columns and rows

            // Do not refresh
            using (new PropertyRestore(m_c1FlexGrid, "Redraw", false))
            // Do not update the padding column
            using (new PropertyRestore(this, typeof(ObjectSetView), "m_skipUpdatePaddingColumn", true))
            {
                // Sizes the rows, including trailing rows, before any key is assigned to a row.
                UpdateTrailingRows();

                // The Key column

                keyColumn = m_c1FlexGrid.Cols.Add();
                // The column named Key holds each key's ToString. Attributes named Key are skipped
                // so they do not duplicate it.
                keyColumn.Name = "Key";
                keyColumn.Caption = new LIString("Key").LocalizedString;
                SetColumnVisible(keyColumn, !m_hideKeys);
                // The Key column is fixed only while it is visible, so it stays on screen when
                // scrolling horizontally.
                m_c1FlexGrid.Cols.Fixed = m_hideKeys ? 0 : 1;

                int rowIndex = 0;
                //update the Grid
                foreach (Key key in this.m_data.Keys)
                {
                    rowIndex++;

                    Row row;

                    // UpdateTrailingRows above has already created at least Keys.Length + 1 rows,
                    // so existing rows are reused instead of added.
                    // Rows are added only when missing, since UpdateTrailingRows returns early
                    // while SuspendUpdate is on.
                    if (rowIndex < m_c1FlexGrid.Rows.Count) row = m_c1FlexGrid.Rows[rowIndex];
                    else row = m_c1FlexGrid.Rows.Add();

                    // A key seen twice keeps the later row instead of failing on Dictionary.Add.
                    if (!m_keyRowMap.ContainsKey(key)) m_keyRowMap.Add(key, row);
                    else m_keyRowMap[key] = row;

                    row.UserData = key;
                    row[keyColumn.Name] = key.ToString();

                    row.AllowDragging = false;
                    row.AllowEditing = false;
                    row.AllowMerging = false;
                    row.AllowResizing = true;
                }

                //Display previously selected object profiles
                if (m_selectedObjects != null)
                {
                    // Selected keys with no row in the new data are pruned from the selection.
                    global::System.Collections.Generic.List<Key> notFoundKeys = new global::System.Collections.Generic.List<Key>();

                    foreach (Key key in m_selectedObjects)
                    {
                        if (m_keyRowMap.ContainsKey(key))
                        {
                            m_keyRowMap[key].Selected = true;
                        }
                        else
                        {
                            notFoundKeys.Add(key);
                        }
                    }
                    // Removing from the selection raises ItemRemoved, which updates the object
                    // commands.
                    foreach (Key key in notFoundKeys) m_selectedObjects.Remove(key);
                }

                // Other attributes

                int columnIndex = m_c1FlexGrid.Cols.Count;
                // Attribute columns are inserted after the Key column, in sorted order, with
                // expanded sub-attributes placed next to their parents.
                DisplayAttributes(m_data.Attributes, ref columnIndex);
                m_c1FlexGrid.AutoSizeCol(keyColumn.Index);

                // The remembered sort is reapplied only when a sort command is enabled, which
                // needs exactly one sortable attribute to be selected.
                if (m_commands.SortAscending.Enabled || m_commands.SortDescending.Enabled)
                    m_c1FlexGrid.Sort(new GridColumnComparer(m_c1FlexGrid, m_sortColumnName, m_sortDirection == SortFlags.Descending ? false : true));
            }

            #endregion Add columns and rows

            // Cleared only after the using blocks have restored Redraw and the padding flag, so
            // the next paint does not rebuild again.
            GridInvalidated = false;
            m_c1FlexGrid.AllowFreezing = AllowFreezingEnum.Both;

            // The single padding check skipped during the bulk build above.
            UpdatePaddingColumn();

            // Syncs the Selected flags of the rows and scrolls so the first selected row is at the
            // top.
            if (m_selectedObjects != null && m_selectedObjects.Count > 0)
            {
                int row = -1;
                foreach (Row r in m_c1FlexGrid.Rows)
                {
                    if (r.UserData != null)
                    {
                        if (IsKeySelected((Key)r.UserData))
                        {
                            r.Selected = true;
                            if (row == -1) row = r.Index;
                        }
                        else r.Selected = false;
                    }
                    else r.Selected = false;
                }

                if (row != -1)
                {
                    // Brings the first selected row to the top of the view.
                    m_c1FlexGrid.TopRow = row;
                }
            }
        }

        private void DisplayAttributes(IAttributeDictionary attributes, ref int columnIndex)
        {
            // Display sorted attributes

            LIString[] names = new LIString[attributes.Count];
            // Names are sorted with LIString's own comparison, so column order does not depend on
            // the dictionary's order.
            attributes.Keys.CopyTo(names, 0);
            Array.Sort<LIString>(names);

            foreach (LIString attributeName in names)
            {
                // Key is skipped, with a case-sensitive comparison only when
                // Globals.CaseSensitiveAttributes is set.
                if (String.Compare(attributeName.Value, "Key", !Globals.CaseSensitiveAttributes) == 0)
                {
                    continue;
                }

                IAttribute attribute = attributes[attributeName];

                #region XYZ hide

                // Inside a fixed-length vector whose sub-attribute dictionary has exactly two
                // entries, the Length sub-attribute gets no column.
                if (attribute.Parent is IVectorAttribute && (attribute.Parent as IVectorAttribute).IsFixedLength &&
                    attributes.Count == 2 &&
                    attribute == attributes[new LIString("Length", false)])      // Hide Length
                {
                    continue;
                }
                #endregion XYZ hide

                // Inserts at the running index, and the ref parameter lets recursive calls for
                // sub-attributes continue right after their parent.
                Column column = m_c1FlexGrid.Cols.Insert(columnIndex++);
                column.UserData = new AttributeInfo(attribute);
                column.Name = ColumnName(attribute);
                column.Caption = ColumnCaption(attribute);
                column.AllowEditing = false;
                column.AllowMerging = false;
                column.AllowSorting = false;

                // Columns of hidden attributes and of expanded parents start hidden.
                SetColumnVisible(column, !(m_hiddenAttributes.Contains(attributeName) || m_expandedAttributes.Contains(attributeName)));

                // Column selection is restored from m_selectedAttributes, so it survives a
                // rebuild.
                column.Selected = m_selectedAttributes.Contains(attribute);

                // Read-only attributes use the grid's "ReadOnly" style; the others use the default
                // style.
                column.Style = attribute.ReadOnly ? m_c1FlexGrid.Styles["ReadOnly"] : null;

                bool isPrimitive = attribute.DataType.IsPrimitive;
                // Rows are filled by position, assuming row i holds the i-th key of m_data.Keys.
                // RefreshData builds rows that way before sorting, and the expand command restores
                // Key order before calling here.
                int rowIndex = 1;

                foreach (Key key in m_data.Keys)
                {
                    DisplayObjectAttributeInGrid(m_c1FlexGrid.Rows[rowIndex++], key, attribute, isPrimitive);
                }

                // Fixed-length vectors with two sub-attributes are expanded by default
                if (attribute.SubAttributes != null)
                {
                    // A fixed-length vector with two sub-attributes is expanded by default.
                    // m_skipEvent keeps the ItemAdded handler from calling Expand in the middle of
                    // the rebuild.
                    if (!m_expandedAttributes.Contains(attributeName) && attribute is IVectorAttribute && (attribute as IVectorAttribute).IsFixedLength &&
                        attribute.SubAttributes.Count == 2)
                    {
                        using (new PropertyRestore(this, typeof(ObjectSetView), "m_skipEvent", true))
                        {
                            m_expandedAttributes.Add(attributeName);
                        }
                    }

                    // Expanded attributes hide their own column and lay out their sub-attributes
                    // right after it, recursively.
                    if (m_expandedAttributes.Contains(attributeName))
                    {
                        // Expanded: hide the attribute and show its sub-attributes
                        SetColumnVisible(column, false);
                        DisplayAttributes(attribute.SubAttributes, ref columnIndex);
                    }
                }
            }
        }

        /// <summary>
        /// Displays an object's attribute in the grid.
        /// </summary>
        private void DisplayObjectAttributeInGrid(Row objectRow, Key objectKey, IAttribute attribute, bool isPrimitive)
        {
            // Reads the attribute's value for one key and writes it into that key's row, in the
            // column found by attribute name.
            object value = attribute[objectKey];
            // The column is found by name, so the attribute's column must exist before this runs.
            int columnIndex = m_c1FlexGrid.Cols.IndexOf(ColumnName(attribute));

            AttributeInfo ai = m_c1FlexGrid.Cols[columnIndex].UserData as AttributeInfo;
            // Angle attributes are converted from radians to the display unit. For example, with a
            // degree display unit a stored 3.14159 shows as about 180.
            if (value != null && ai != null && ai.IsAngle && m_angleDisplayUnit != null)
            {
                value = m_radianUnit.Convert(Convert.ToSingle(value), m_angleDisplayUnit);
            }

            // Primitive values are stored as they are, so the grid and the comparers see numbers.
            // Other values are turned into strings first.
            objectRow[columnIndex] = isPrimitive ? value : StringConversionHelper.ToString(value);
        }

        #region GridInvalidated

        private bool GridInvalidated
        {
            get { return m_gridInvalidated; }
            // Setting true invalidates the control and its children, so OnGridPaint rebuilds on
            // the next paint. Setting false does not repaint.
            set
            {
                if (m_gridInvalidated == value) return;
                m_gridInvalidated = value;
                if (m_gridInvalidated) this.Invalidate(true);
            }
        }
        /// <summary>
        /// Starts true so that the first paint builds the grid.
        /// </summary>
        private bool m_gridInvalidated = true;

        #endregion GridInvalidated
        #endregion Grid

        #region Setters

        private void SetData(IObjectSet value)
        {
            // Any data change ends in a full rebuild on the next paint.
            GridInvalidated = true;
            IKeyCollection newSelection = null;

            // The selection stored on the old data is remembered to tell whether the current
            // selection belongs to that data or was supplied from outside.
            IKeyCollection oldCurrentSelection = m_data == null ? null :
                ExtendedPropertiesHelper.Value[m_data, m_selectionPropertyName] as IKeyCollection;

            // Unsubscribes from the old data before the swap, because HandleEvents walks m_data's
            // attributes.
            HandleEvents(m_data, false);

            m_data = value;

            HandleEvents(m_data, true);

            m_selectedAttributes.Clear();
            // A missing selection, or the one stored with the old data, is replaced by the new
            // data's stored selection, which is created and stored if absent. A selection set from
            // outside, or any selection when the new data is null, is cleared and then replaced by
            // null below.
            if ((m_data != null) && (m_selectedObjects == null || m_selectedObjects == oldCurrentSelection))
            {
                newSelection = ExtendedPropertiesHelper.Value[m_data, m_selectionPropertyName] as IKeyCollection;
                if (newSelection == null)
                {
                    newSelection = new KeyCollection(m_data);
                    ExtendedPropertiesHelper.SetValue(m_data, m_selectionPropertyName, newSelection);
                }
            }
            else
            {
                // Clearing empties the collection in place, so anyone else holding it sees it
                // emptied.
                SelectedObjectsClear();
            }

            // The saveables list mirrors the current data only.
            m_saveables.Clear();
            if (m_data != null)
            {
                m_saveables.Add(m_data as ISaveable);
            }

            // Full exports need data, while the selection exports depend on selection counts.
            m_commands.ExportToExcel.Enabled = m_data != null;
            m_commands.ExportToCSV.Enabled = m_data != null;

            // Runs last, after m_data changed, so the selection is stored on the new data.
            SetSelectedObjects(newSelection);
        }

        private void SetSelectedObjects(IKeyCollection value)
        {
            #region Update m_selectedObjects contents and Data property

            if (m_selectedObjects != value)
            {
                // The setter acts on m_selectedObjects, so switching it off before the swap
                // detaches the old collection and switching it on afterwards attaches the new one.
                HandleSelectedObjectsEvents = false;
                m_selectedObjects = value;
                HandleSelectedObjectsEvents = true;

                if (m_data != null)
                {
                    // Keeps the data set's stored selection the same instance as the view's.
                    ExtendedPropertiesHelper.SetValue(m_data, m_selectionPropertyName, m_selectedObjects);
                }
            }

            #endregion Update m_selectedObjects contents and Data property

            #region Update grid
            // During a pending rebuild or suspension, RefreshData syncs the rows later instead.
            if (GridInvalidated) return;

            if (m_suspendUpdate)
            {
                GridInvalidated = true;
                return;
            }

            // The first selected row found becomes the new top row.
            int targetRow = -1;
            foreach (Row r in m_c1FlexGrid.Rows)
            {
                if (r.UserData != null)
                {
                    if (IsKeySelected((Key)r.UserData))
                    {
                        r.Selected = true;
                        if (targetRow == -1) targetRow = r.Index;
                    }
                    else r.Selected = false;
                }
                else r.Selected = false;
            }

            if (targetRow != -1)
            {
                m_c1FlexGrid.TopRow = targetRow;
            }
            #endregion Update grid
        }

        private void SetHideKeys(bool value)
        {
            m_hideKeys = value;

            if (GridInvalidated) return;

            if (m_suspendUpdate)
            {
                GridInvalidated = true;
                return;
            }

            // Hide the Key column
            if (this.ColumnCount > 0 && m_data != null && m_data.Attributes.Count > 0)
            {
                // Changes the grid only when it holds columns and the data has attributes.
                // Otherwise the next rebuild applies the flag.
                SetColumnVisible(m_c1FlexGrid.Cols["Key"], !m_hideKeys);
                m_c1FlexGrid.Cols.Fixed = m_hideKeys ? 0 : 1;    // Unfixed columns don't show when scrolling.

                if (m_c1FlexGrid.Cols.Frozen > 0)
                {
                    // For example, Frozen = 3 with keys visible becomes 4 when keys are hidden,
                    // matching the +1 used by the freeze commands.
                    m_c1FlexGrid.Cols.Frozen += m_hideKeys ? 1 : -1;    // Make 'freezed' columns hide/appear too.
                }
            }
        }

        private void SetShowTrailingRows(bool value)
        {
            // The flag is stored first, so a deferred rebuild uses the new value.
            m_showTrailingRows = value;

            if (GridInvalidated) return;
            if (m_suspendUpdate)
            {
                GridInvalidated = true;
                return;
            }

            // Show or hide the bottom rows
            UpdateTrailingRows();
        }

        private void SetSuspendUpdate(bool value)
        {
            // The field is set directly, and the invalidation lets OnGridPaint run a pending
            // rebuild once updates resume.
            m_suspendUpdate = value;
            // Update the grid
            this.Invalidate(true);
        }

        #endregion Setters

        #region Handlers

        private void HandleEvents(IObjectSet data, bool handle)
        {
            // Null data has nothing to subscribe to or unsubscribe from.
            if (data == null) return;

            // The data's attribute and object collections are taken to raise collection events.
            ICollectionEvents attributes = data.Attributes as ICollectionEvents;
            ICollectionEvents objects = data.Objects as ICollectionEvents;

            if (handle)
            {
                attributes.ItemAdded += new CollectionEventHandler(this.OnAttributeAdded);
                attributes.ItemRemoved += new CollectionEventHandler(this.OnAttributeRemoved);
                objects.ItemAdded += new CollectionEventHandler(this.OnObjectAdded);
                objects.ItemRemoved += new CollectionEventHandler(this.OnObjectRemoved);
                objects.Cleared += new CollectionEventHandler(this.OnObjectsCleared);

                (data as IPropertyChangeEvents).PropertyChanged += new PropertyChangedEventHandler(this.OnDataPropertyChanged);
            }
            else
            {
                attributes.ItemAdded -= new CollectionEventHandler(this.OnAttributeAdded);
                attributes.ItemRemoved -= new CollectionEventHandler(this.OnAttributeRemoved);
                objects.ItemAdded -= new CollectionEventHandler(this.OnObjectAdded);
                objects.ItemRemoved -= new CollectionEventHandler(this.OnObjectRemoved);
                objects.Cleared -= new CollectionEventHandler(this.OnObjectsCleared);

                (data as IPropertyChangeEvents).PropertyChanged -= new PropertyChangedEventHandler(this.OnDataPropertyChanged);
            }

            // Walks m_data's top-level attributes, not those of the data argument. Callers pass
            // m_data, and SetData calls before and after the swap.
            foreach (IAttribute a in m_data.Attributes.Values)
            {
                HandleEvents(a, handle);
            }
        }

        private void HandleEvents(IAttribute attribute, bool handle)
        {
            if (handle)
            {
                (attribute as IPropertyChangeEvents).PropertyChanged += new PropertyChangedEventHandler(this.OnAttributePropertyChanged);
            }
            else
            {
                (attribute as IPropertyChangeEvents).PropertyChanged -= new PropertyChangedEventHandler(this.OnAttributePropertyChanged);
            }
        }

        private bool HandleSelectedObjectsEvents
        {
            get { return m_handleSelectedObjectsEvents; }
            set
            {
                // Also subscribes or unsubscribes OnSelectObjectExecuting. While false,
                // SelectObject executions do not add keys through this view.
                m_handleSelectedObjectsEvents = value;

                if (m_handleSelectedObjectsEvents)
                {
                    // Subscribing here, and not in the constructor's list, lets the Shift-range
                    // path switch SelectObject off together with the selection events.
                    m_commands.SelectObject.Executing += this.OnSelectObjectExecuting;
                }
                else
                {
                    m_commands.SelectObject.Executing -= this.OnSelectObjectExecuting;
                }

                // A null selection, or one without collection events, gets only the command
                // subscription.
                ICollectionEvents selectedObjects = m_selectedObjects as ICollectionEvents;
                if (selectedObjects == null) return;

                if (m_handleSelectedObjectsEvents)
                {
                    selectedObjects.ItemAdded += new CollectionEventHandler(this.OnSelectedObjectsItemAdded);
                    selectedObjects.ItemRemoved += new CollectionEventHandler(this.OnSelectedObjectsItemRemoved);
                    selectedObjects.Cleared += new CollectionEventHandler(this.OnSelectedObjectsCleared);

                    (m_selectedObjects as IPropertyChangeEvents).PropertyChanged += new PropertyChangedEventHandler(this.OnSelectedObjectsPropertyChanged);
                }
                else
                {
                    selectedObjects.ItemAdded -= new CollectionEventHandler(this.OnSelectedObjectsItemAdded);
                    selectedObjects.ItemRemoved -= new CollectionEventHandler(this.OnSelectedObjectsItemRemoved);
                    selectedObjects.Cleared -= new CollectionEventHandler(this.OnSelectedObjectsCleared);

                    (m_selectedObjects as IPropertyChangeEvents).PropertyChanged -= new PropertyChangedEventHandler(this.OnSelectedObjectsPropertyChanged);
                }
            }
        }

        private void HandleSelectedAttributesEvents(bool handle)
        {
            // The collection is created with the view, so this cast is not expected to fail.
            ICollectionEvents selectedAttributes = m_selectedAttributes as ICollectionEvents;

            if (handle)
            {
                selectedAttributes.ItemAdded += new CollectionEventHandler(this.OnSelectedAttributesItemAdded);
                selectedAttributes.ItemRemoved += new CollectionEventHandler(this.OnSelectedAttributesItemRemoved);
                selectedAttributes.Cleared += new CollectionEventHandler(this.OnSelectedAttributesCleared);
            }
            else
            {
                selectedAttributes.ItemAdded -= new CollectionEventHandler(this.OnSelectedAttributesItemAdded);
                selectedAttributes.ItemRemoved -= new CollectionEventHandler(this.OnSelectedAttributesItemRemoved);
                selectedAttributes.Cleared -= new CollectionEventHandler(this.OnSelectedAttributesCleared);
            }
        }

        private void HandleHiddenAttributesEvents(bool handle)
        {
            ICollectionEvents hiddenAttributes = m_hiddenAttributes;

            if (handle)
            {
                hiddenAttributes.Cleared += new CollectionEventHandler(OnHiddenAttributesCleared);
                hiddenAttributes.ItemRemoved += new CollectionEventHandler(OnHiddenAttributesItemRemoved);
                hiddenAttributes.ItemAdded += new CollectionEventHandler(OnHiddenAttributesItemAdded);
            }
            else
            {
                hiddenAttributes.Cleared -= new CollectionEventHandler(OnHiddenAttributesCleared);
                hiddenAttributes.ItemRemoved -= new CollectionEventHandler(OnHiddenAttributesItemRemoved);
                hiddenAttributes.ItemAdded -= new CollectionEventHandler(OnHiddenAttributesItemAdded);
            }
        }

        private void HandleExpandedAttributesEvents(bool handle)
        {
            ICollectionEvents hiddenAttributes = m_expandedAttributes;

            if (handle)
            {
                // Subscribes to Clearing, raised before the names are removed, so the handler can
                // still read them to collapse each attribute.
                hiddenAttributes.Clearing += OnExpandedAttributesClearing;
                hiddenAttributes.ItemRemoved += new CollectionEventHandler(OnExpandedAttributesItemRemoved);
                hiddenAttributes.ItemAdded += new CollectionEventHandler(OnExpandedAttributesItemAdded);
            }
            else
            {
                hiddenAttributes.Clearing -= OnExpandedAttributesClearing;
                hiddenAttributes.ItemRemoved -= new CollectionEventHandler(OnExpandedAttributesItemRemoved);
                hiddenAttributes.ItemAdded -= new CollectionEventHandler(OnExpandedAttributesItemAdded);
            }
        }

        /// <summary>
        /// Handles the selection of an object.
        /// </summary>
        private void OnSelectedObjectsItemAdded(object sender, ICollectionEventArgs e)
        {
            // Linear scan for the key's row. The row is marked Selected and scrolled into view at
            // the current left column.
            Key key = (Key)e.Item;

            for (int i = 0; i < m_c1FlexGrid.Rows.Count; i++)
            {
                if (m_c1FlexGrid.Rows[i].UserData != null && (Key)m_c1FlexGrid.Rows[i].UserData == key)
                {
                    m_c1FlexGrid.Rows[i].Selected = true;
                    // ShowCell scrolls only as far as needed to make the row visible.
                    m_c1FlexGrid.ShowCell(i, m_c1FlexGrid.LeftCol);
                    break;
                }
            }
            UpdateObjectsCommands();
        }

        /// <summary>
        /// Handles the deselection of an object.
        /// </summary>
        private void OnSelectedObjectsItemRemoved(object sender, ICollectionEventArgs e)
        {
            Key key = (Key)e.Item;

            for (int i = 0; i < m_c1FlexGrid.Rows.Count; i++)
            {
                if (m_c1FlexGrid.Rows[i].UserData != null && (Key)m_c1FlexGrid.Rows[i].UserData == key)
                {
                    m_c1FlexGrid.Rows[i].Selected = false;
                    break;
                }
            }

            UpdateObjectsCommands();
        }

        /// <summary>
        /// Every row, trailing rows included, is deselected.
        /// </summary>
        private void OnSelectedObjectsCleared(object sender, ICollectionEventArgs e)
        {
            foreach (Row r in m_c1FlexGrid.Rows)
            {
                r.Selected = false;
            }
            UpdateObjectsCommands();
        }

        private void OnSelectedObjectsPropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            if (e.PropertyName == "DisableEvents")
            {
                // When the selection turns its events back on, the whole grid selection is
                // resynced, because per-item changes made while events were off were not reported.
                if (!(m_selectedObjects as IDisableEvents).DisableEvents)
                {
                    // Update the grid
                    SetSelectedObjects(m_selectedObjects);
                }
            }
        }

        /// <summary>
        /// Handels selection.
        /// </summary>
        private void OnSelectedAttributesItemAdded(object sender, ICollectionEventArgs e)
        {
            // The attribute needs a column under its name, because the grid indexer looks the
            // column up by name.
            m_c1FlexGrid.Cols[ColumnName(e.Item as IAttribute)].Selected = true;
            UpdateAttributesCommands();
        }

        private void OnSelectedAttributesItemRemoved(object sender, ICollectionEventArgs e)
        {
            m_c1FlexGrid.Cols[ColumnName(e.Item as IAttribute)].Selected = false;
            UpdateAttributesCommands();
        }

        private void OnSelectedAttributesCleared(object sender, ICollectionEventArgs e)
        {
            foreach (Column c in m_c1FlexGrid.Cols)
            {
                c.Selected = false;
            }
            UpdateAttributesCommands();
        }

        /// <summary>
        /// Handels hiding.
        /// </summary>
        private void OnHiddenAttributesItemAdded(object sender, ICollectionEventArgs e)
        {
            // A hidden column stays out of the selection, and its attribute is removed from
            // m_selectedAttributes below.
            if (GridInvalidated) return;

            if (m_suspendUpdate)
            {
                GridInvalidated = true;
                return;
            }

            // Names without a column in the grid are ignored.
            string name = (e.Item as LIString).Value;
            if (!m_c1FlexGrid.Cols.Contains(name)) return;

            SetColumnVisible(m_c1FlexGrid.Cols[name], false);
            // Deselect the column, at least temporarily
            m_selectedAttributes.Remove(GetAttribute(e.Item as LIString));
        }

        /// <summary>
        /// Handels showing (reverse hiding).
        /// </summary>
        private void OnHiddenAttributesItemRemoved(object sender, ICollectionEventArgs e)
        {
            if (GridInvalidated) return;
            if (m_suspendUpdate)
            {
                GridInvalidated = true;
                return;
            }

            // The column is shown again only if the grid has it.
            string name = (e.Item as LIString).Value;
            if (!m_c1FlexGrid.Cols.Contains(name)) return;
            // An expanded parent stays hidden while its sub-attribute columns show.
            if (m_expandedAttributes.Contains(e.Item as LIString)) return;

            SetColumnVisible(m_c1FlexGrid.Cols[name], true);

            UpdateAttributesCommands();
        }

        private void OnHiddenAttributesCleared(object sender, ICollectionEventArgs e)
        {
            if (GridInvalidated) return;
            if (m_suspendUpdate)
            {
                GridInvalidated = true;
                return;
            }

            foreach (Column column in m_c1FlexGrid.Cols)
            {
                if (column.Name == "Key") continue;
                if (column.Visible) continue;
                // Columns of expanded parents stay hidden when all hidden attributes are shown.
                if (m_expandedAttributes.Contains(GetAttribute(column.Index).Name) == true) continue;
                SetColumnVisible(column, true);
            }
            UpdateAttributesCommands();
        }

        private void OnExpandedAttributesItemAdded(object sender, ICollectionEventArgs e)
        {
            // Set during RefreshData's default expansion, where the columns are already being laid
            // out.
            if (m_skipEvent) return;

            using (new PropertyRestore(m_c1FlexGrid, "Redraw", false))
            {
                using (new PropertyRestore(this, "Cursor", Cursors.WaitCursor))
                {
                    // Expands the first selected attribute; the expand command adds that
                    // attribute's name, so the two agree.
                    Expand(m_selectedAttributes[0]);
                }
            }
        }

        private void OnExpandedAttributesItemRemoved(object sender, ICollectionEventArgs e)
        {
            using (new PropertyRestore(m_c1FlexGrid, "Redraw", false))
            {
                // Collapses the parent of the first selected attribute, the same attribute whose
                // name the collapse command removed.
                Collapse(m_selectedAttributes[0].Parent);
            }
        }

        private void OnExpandedAttributesClearing(object sender, ICollectionEventArgs e)
        {
            // The handler acts only on the clearing notification itself.
            if (e.EventType != CollectionEventTypeEnum.cetClearing) return;

            using (new PropertyRestore(m_c1FlexGrid, "Redraw", false))
            {
                // Collapse returns early for an attribute whose column is already visible.
                foreach (LIString name in m_expandedAttributes)
                {
                    Collapse(GetAttribute(name));
                }
            }
        }

        #endregion Handlers

        #endregion Helpers

        private void UpdatePaddingColumn()
        {
            // Skipped during RefreshData's bulk build, which calls this once at the end.
            if (m_skipUpdatePaddingColumn) return;

            // First find the last visible column.

            Column targetColumn = null;

            // Searches from the right for the last visible column, ignoring the padding column.
            for (int i = ColumnCount - 1; i >= 0; i--)
            {
                Column column = m_c1FlexGrid.Cols[i];
                if (column.Visible)
                {
                    targetColumn = column;
                    break;
                }
            }

            if (targetColumn != null)
            {
                // When the columns end short of the client width, one padding column is added.
                // With ExtendLastCol set, the padding column stretches to fill the rest, so the
                // last real column keeps its width.
                if (targetColumn.Right < m_c1FlexGrid.ClientSize.Width)
                {
                    // At most one padding column exists at a time.
                    if (m_paddingColumn == null) m_paddingColumn = m_c1FlexGrid.Cols.Add();
                }
                else
                {
                    if (m_paddingColumn != null)
                    {
                        m_c1FlexGrid.Cols.Remove(m_paddingColumn);
                        m_paddingColumn = null;
                    }
                }
            }
        }

        /// <summary>
        /// Stored in each attribute column's UserData. It links the column to its attribute and
        /// caches whether the column shows an angle.
        /// </summary>
        private class AttributeInfo
        {
            public bool IsAngle { get { return m_isAngle; } }
            private bool m_isAngle;

            public IAttribute Attribute { get { return m_attribute.Target as IAttribute; } }
            /// <summary>
            /// A weak reference, so grid columns do not keep removed attributes alive. Attribute
            /// returns null once the attribute has been collected.
            /// </summary>
            private WeakReference m_attribute = new WeakReference(null);

            internal AttributeInfo(IAttribute attribute)
            {
                m_attribute.Target = attribute;
                // The angle flag is decided once, when the column is created, from whether the
                // attribute has the IsAngle extended property.
                m_isAngle = ExtendedPropertiesHelper.Find(attribute, new LIString("Property.Internal.Attribute.IsAngle")) != null;
            }
        }
    }
}
