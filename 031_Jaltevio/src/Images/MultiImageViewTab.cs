#define LOGGER_LOCATION_ENABLED
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

using Crownwood.DotNetMagic.Controls;

using Jaltevio.Commands;
using Jaltevio.System;
using Jaltevio.Windows;
using Jaltevio.Images.ThreeD;
using Jaltevio.System.Collections;
using Jaltevio.System.Collections.Generic;

using TabControl = Crownwood.DotNetMagic.Controls.TabControl;
using TabPage = Crownwood.DotNetMagic.Controls.TabPage;

namespace Jaltevio.Images
{
    /// <summary>
    /// Tab based multiple imafe viewing
    /// To display multiple images (both 2D or 3D) on it.
    /// ImageViewer allows display of only one image (either a single IImageView window or Jaltevio.Images.ThreeD.Viewer window).
    /// </summary>
    public class MultiImageViewTab : TabControl, ICommandContainer, IPropertyChangeEvents, ISuspendUpdate
    {
        #region Default Values

        public class DefaultValues
        {
            public static int RowCount { get { return m_rowCount; } set { m_rowCount = value; } }
            public static int ColumnCount { get { return m_columnCount; } set { m_columnCount = value; } }
            public static bool SelectOnAdd { get { return m_selectOnAdd; } set { m_selectOnAdd = value; } }
            public static bool AutoSelect { get { return m_autoSelect; } set { m_autoSelect = value; } }
            public static bool AutoTitle { get { return m_autoTitle; } set { m_autoTitle = value; } }
            public static string TitleSeparator { get { return m_titleSeparator; } set { m_titleSeparator = value; } }
            public static bool TitleBarsVisible { get { return m_titleBarsVisible; } set { m_titleBarsVisible = value; } }
            public static int SplitterWidth { get { return m_splitterWidth; } set { m_splitterWidth = value; } }
            public static global::System.Drawing.Color SelectionBackColor { get { return m_selectionBackColor; } set { m_selectionBackColor = value; } }
            public static bool MultipleSelectionEnabled { get { return m_multipleSelectionEnabled; } set { m_multipleSelectionEnabled = value; } }
            public static int CustomColumnCount { get { return m_customColumnCount; } set { m_customColumnCount = value; } }
            public static int CustomRowCount { get { return m_customRowCount; } set { m_customRowCount = value; } }

            public static int RulerSize { get { return m_rulerSize; } set { m_rulerSize = value; } }

            public static Font RulerFont { get { return m_rulerFont; } set { m_rulerFont = value; } }

            public static HRulerPositionEnum HRulerPosition { get { return m_hRulerPosition; } set { m_hRulerPosition = value; } }

            public static VRulerPositionEnum VRulerPosition { get { return m_vRulerPosition; } set { m_vRulerPosition = value; } }

            public static bool ScaleRulersToResolution { get { return m_scaleRulersToResolution; } set { m_scaleRulersToResolution = value; } }

            public DefaultValues() { }

            private static int m_rowCount = 1;
            private static int m_columnCount = 1;
            private static bool m_selectOnAdd = true;
            private static bool m_autoTitle = true;
            private static string m_titleSeparator = " + ";
            private static bool m_autoSelect = true;
            private static bool m_titleBarsVisible = true;
            private static int m_splitterWidth = 1;
            private static global::System.Drawing.Color m_selectionBackColor = global::System.Drawing.Color.White;
            private static bool m_multipleSelectionEnabled = false;
            private static int m_customColumnCount = 3;
            private static int m_customRowCount = 3;

            private static int m_rulerSize = 35;

            private static Font m_rulerFont = new Font ("Microsoft Sans Serif", 6.792453F, FontStyle.Regular, GraphicsUnit.Point, 0);

            private static HRulerPositionEnum m_hRulerPosition = HRulerPositionEnum.hrpNone;
            private static VRulerPositionEnum m_vRulerPosition = VRulerPositionEnum.vrpNone;
            private static bool m_scaleRulersToResolution = false;
        }

        #endregion

        #region Commands and Events

        /// <summary>
        /// A <see cref="Jaltevio.Commands.Command"/> class for setting a MultiImageView in CurrentMultiImageView to have its page set to 
        /// ColumnCount columns and RowCount rows.
        /// </summary>
        public class CustomCommand : Command
        {
            #region Properties

            /// <summary>
            /// The column count.
            /// </summary>
            public int ColumnCount
            {
                get { return m_columnCount; }
                set
                {
                    // Setting the same value does not re-execute.
                    if (m_columnCount == value) return;

                    m_columnCount = value;

                    // A checked command reapplies its new size straight away, so the active layout
                    // tracks edits made while custom is in use.
                    if (Checked) Execute ();
                }
            }

            /// <summary>
            /// The row count.
            /// </summary>
            public int RowCount
            {
                get { return m_rowCount; }
                set
                {
                    if (m_rowCount == value) return;

                    m_rowCount = value;

                    if (Checked) Execute ();
                }
            }

            #endregion

            #region Implementation

            private int m_columnCount = MultiImageViewTab.DefaultValues.CustomColumnCount;
            private int m_rowCount = MultiImageViewTab.DefaultValues.CustomRowCount;

            #endregion

            /// <see cref="Command ()" />
            public CustomCommand ()
                : base (
#pragma warning disable 1587
                               /// <summary>
                               /// Toolbar and Menu resource strings for CustomCommand.
                               /// "Toolbar.Images.MultiImageView.Custom" for MultiImageViewToolbar, "Menu.Application.Window.Multiple Image Display" for Application's main menu.
                               /// </summary>
#pragma warning restore 1587
                               new LIString ("Command.Images.MultiImageViewTab.Custom", true),
                               new InputEvent ("Toolbar.Images.MultiImageView.Custom"),
                               new InputEvent ("Menu.Application.Window.Multiple Image Display")
                       )
            {
            }
        }

        /// <summary>
        /// Commands and events collection for MultiImageViewTab.
        /// </summary>
        public class CommandCollection : Commands.CommandCollection
        {
            [Description ("Switch to single image view")]
            public Command OnexOne
            {
                get { return m_onexOne; }
            }

            /// <summary>
            /// A <see cref="Command"/> class for setting a MultiImageView in CurrentMultiImageView to have its page set to 
            /// 2 columns by 2 rows.
            /// </summary>
            public Command TwoxTwo
            {
                get { return m_twoxTwo; }
            }

            /// <summary>
            /// A <see cref="Command"/> class for navigating to the previous page.
            /// </summary>
            public Command PreviousPage
            {
                get { return m_previousPage; }
            }

            /// <summary>
            /// A <see cref="Command"/> class for navigating to the next page.
            /// </summary>
            public Command NextPage
            {
                get { return m_nextPage; }
            }

            /// <summary>
            /// A <see cref="CustomCommand"/> class for toggling between custom ColumnCount, RowCount and those other than it for 
            /// a MultiImageView in CurrentMultiImageView.
            /// </summary>
            [ExcludeFromShortcutsAttribute]
            public CustomCommand Custom
            {
                get { return m_custom; }
            }

            private Command m_onexOne = new Command (
#pragma warning disable 1587
                /// <summary>
                /// Toolbar and Menu resource strings for OnexOne.
                /// "Toolbar.Images.MultiImageView.OnexOne" for MultiImageViewToolbar, "Menu.Application.Window.Single Image Display" for Application's main menu.
                /// </summary>
#pragma warning restore 1587
                new LIString ("Command.Images.MultiImageViewTab.OnexOne", true),
                new InputEvent ("Toolbar.Images.MultiImageView.OnexOne"),
                new InputEvent ("Menu.Application.Window.Single Image Display")
            );

            private Command m_twoxTwo = new Command (
#pragma warning disable 1587
                /// <summary>
                /// Toolbar and Menu resource strings for TwoxTwo.
                /// "Toolbar.Images.MultiImageView.TwoxTwo" for MultiImageViewToolbar, "Menu.Application.Window.2by2 Image Display" for Application's main menu.
                /// </summary>
#pragma warning restore 1587
                new LIString ("Command.Images.MultiImageViewTab.TwoxTwo", true),
                new InputEvent ("Toolbar.Images.MultiImageView.TwoxTwo"),
                new InputEvent ("Menu.Application.Window.2by2 Image Display")
            );

            private Command m_previousPage = new Command (new LIString ("Command.Images.MultiImageViewTab.PreviousPage", true),
                                                          new InputEvent ("Command.Images.MultiImageViewTab.PreviousPage"),
                                                          new InputEvent (new InputState (), true, KeyEventTypeEnum.ketDown, Keys.Left)
                                                      );

            private Command m_nextPage = new Command (new LIString ("Command.Images.MultiImageViewTab.NextPage", true),
                                                       new InputEvent ("Command.Images.MultiImageViewTab.NextPage"),
                                                       new InputEvent (new InputState (), true, KeyEventTypeEnum.ketDown, Keys.Right)
                                                  );

            private CustomCommand m_custom = new CustomCommand ();

            /// <see cref="CommandCollection()"/>
            public CommandCollection ()
            {
                Add (m_onexOne);
                Add (m_twoxTwo);
                Add (m_custom);
                Add (m_previousPage);
                Add (m_nextPage);

                m_onexOne.Enabled = true;
                m_twoxTwo.Enabled = true;
                m_previousPage.Enabled = true;
                m_nextPage.Enabled = true;
                m_custom.Enabled = true;
            }
        }

        /// <summary>
        /// The delegate for putting a message out on what the register <see cref="System.EventHandler"/> should do
        /// when (window form released) drag and drop(ed).
        /// </summary>
        /// <param name="e"><see cref="System.Windows.Forms.DragEventArgs"/> of the drag and drop event.</param>
        public delegate bool DoDragDropDelegate (DragEventArgs e);
        #endregion

        /// <summary>
        /// Allows drag and drop through DoDragOver and DoDragDrop event handlers.
        /// </summary>
        public DoDragDropDelegate DoDragOver;

        /// <summary>
        /// Allows drag and drop through DoDragOver and DoDragDrop event handlers.
        /// </summary>
        public DoDragDropDelegate DoDragDrop;

        /// <see cref="Jaltevio.System.IPropertyChangeEvents.PropertyChanging"/>
        public event Jaltevio.System.PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                // The delegate list is created lazily. Handlers are held through a weak multicast
                // delegate.
                if (m_propertyChanging == null) m_propertyChanging = new WeakMulticastDelegate ();

                m_propertyChanging.Add (value);
            }
            remove { if (m_propertyChanging != null) m_propertyChanging.Remove (value); }
        }

        /// <see cref="IPropertyChangeEvents.PropertyChanged"/>
        public event Jaltevio.System.PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                if (m_propertyChanged == null) m_propertyChanged = new WeakMulticastDelegate ();

                m_propertyChanged.Add (value);
            }
            remove { if (m_propertyChanged != null) m_propertyChanged.Remove (value); }
        }

        /// <summary>
        /// Signals when a property is about to change.
        /// </summary>
        private WeakMulticastDelegate m_propertyChanging = null;

        /// <summary>
        /// Signals when the property changed.
        /// </summary>
        private WeakMulticastDelegate m_propertyChanged = null;

        #region MultiImageViewTab Properties

        /// <summary>
        /// Sets/Gets whether updates of the control and its image views are suspended.
        /// </summary>
        /// <include file="PropertyDocs.xml" path="PropertyDocs/Property[@name='SuspendUpdate']/*" />
        public bool SuspendUpdate
        {
            get { return m_suspendUpdate; }
            set { PropertyChangeEventsHelper.Assign (this, "SuspendUpdate", "SetSuspendUpdate", value, m_propertyChanging, m_propertyChanged); }
        }

        /// <include file="ICommandContainer.xml" path="CommandContainerDocs/Commands/*" />
        ICommandCollection ICommandContainer.Commands
        {
            get { return m_commands; }
        }

        /// <summary>
        /// The collection of commands and events for MultiImageViewTab.
        /// </summary>
        public CommandCollection Commands
        {
            get { return m_commands; }
        }

        /// <summary>
        /// The row count for each of MultiImageView.
        /// </summary>
        public int RowCount
        {
            get { return m_rowCount; }
            set { PropertyChangeEventsHelper.Assign (this, "RowCount", "SetRowCount", value, m_propertyChanging, m_propertyChanged); }
        }

        /// <summary>
        /// The column count for each of MultiImageView.
        /// </summary>
        public int ColumnCount
        {
            get { return m_columnCount; }
            set { PropertyChangeEventsHelper.Assign (this, "ColumnCount", "SetColumnCount", value, m_propertyChanging, m_propertyChanged); }
        }

        /// <summary>
        /// The selection on add flag.
        /// </summary>
        public bool SelectOnAdd
        {
            get { return m_selectOnAdd; }
            set { PropertyChangeEventsHelper.Assign (this, "SelectOnAdd", "m_selectOnAdd", value, m_propertyChanging, m_propertyChanged); }
        }

        /// <summary>
        /// The auto title flag.
        /// </summary>
        public bool AutoTitle
        {
            get { return m_autoTitle; }
            set { PropertyChangeEventsHelper.Assign (this, "AutoTitle", "m_autoTitle", value, m_propertyChanging, m_propertyChanged); }
        }

        /// <summary>
        /// The title separator.
        /// </summary>
        public string TitleSeparator
        {
            get { return m_titleSeparator; }
            set { PropertyChangeEventsHelper.Assign (this, "TitleSeparator", "m_titleSeparator", value, m_propertyChanging, m_propertyChanged); }
        }

        /// <summary>
        /// The auto select flag.
        /// </summary>
        public bool AutoSelect
        {
            get { return m_autoSelect; }
            set { PropertyChangeEventsHelper.Assign (this, "AutoSelect", "m_autoSelect", value, m_propertyChanging, m_propertyChanged); }
        }

        /// <summary>
        /// The title bars visible flag.
        /// </summary>
        public bool TitleBarsVisible
        {
            get { return m_titleBarsVisible; }
            set { PropertyChangeEventsHelper.Assign (this, "TitleBarsVisible", "m_titleBarsVisible", value, m_propertyChanging, m_propertyChanged); }
        }

        /// <summary>
        /// The spliter width.
        /// </summary>
        public int SplitterWidth
        {
            get { return m_splitterWidth; }
            set { PropertyChangeEventsHelper.Assign (this, "SplitterWidth", "m_splitterWidth", value, m_propertyChanging, m_propertyChanged); }
        }

        /// <summary>
        /// The selection back color.
        /// </summary>
        public global::System.Drawing.Color SelectionBackColor
        {
            get { return m_selectionBackColor; }
            set { PropertyChangeEventsHelper.Assign (this, "SelectionBackColor", "m_selectionBackColor", value, m_propertyChanging, m_propertyChanged); }
        }

        /// <summary>
        /// The multiple selection flag.
        /// </summary>
        public bool MultipleSelectionEnabled
        {
            get { return m_multipleSelectionEnabled; }
            set { PropertyChangeEventsHelper.Assign (this, "MultipleSelectionEnabled", "SetMultipleSelectionEnabled", value, m_propertyChanging, m_propertyChanged); }
        }

        /// <summary>
        /// This parameter sets the thickness of rulers around the images.
        /// </summary>
        public int RulerSize
        {
            get { return m_rulerSize; }
            set { PropertyChangeEventsHelper.Assign (this, "RulerSize", "m_rulerSize", value, m_propertyChanging, m_propertyChanged); }
        }

        /// <summary>
        /// The ruler font.
        /// </summary>
        public Font RulerFont
        {
            get { return m_rulerFont; }
            set { PropertyChangeEventsHelper.Assign (this, "RulerFont", "m_rulerFont", value, m_propertyChanging, m_propertyChanged); }
        }

        /// <summary>
        /// This parameter sets the location of the horizontal ruler.
        /// It is set in all ImageViewer in this control.
        /// </summary>
        public HRulerPositionEnum HRulerPosition
        {
            get { return m_hRulerPosition; }
            set { PropertyChangeEventsHelper.Assign (this, "HRulerPosition", "m_hRulerPosition", value, m_propertyChanging, m_propertyChanged); }
        }

        /// <summary>
        /// This parameter sets the location of the vertical ruler.
        /// It is set in all ImageViewer in this control.
        /// </summary>
        public VRulerPositionEnum VRulerPosition
        {
            get { return m_vRulerPosition; }
            set { PropertyChangeEventsHelper.Assign (this, "VRulerPosition", "m_vRulerPosition", value, m_propertyChanging, m_propertyChanged); }
        }

        /// <summary>
        /// This flag setting determines if the rulers scale to the resolution of the image(s).
        /// </summary>
        public bool ScaleRulersToResolution
        {
            get { return m_scaleRulersToResolution; }
            set { PropertyChangeEventsHelper.Assign (this, "ScaleRulersToResolution", "m_scaleRulersToResolution", value, m_propertyChanging, m_propertyChanged); }
        }

        /// <summary>
        /// Sets or gets true if added a empty page.
        /// </summary>
        public bool AddEmptyPage
        {
            get { return m_addEmptyPage; }
            set { PropertyChangeEventsHelper.Assign (this, "AddEmptyPage", "m_addEmptyPage", value, m_propertyChanging, m_propertyChanged); }
        }

        /// <summary>
        /// Accessor for the back color for items.
        /// </summary>
        public global::System.Drawing.Color ItemBackColor
        {
            get { return m_itemBackColor; }
            set { PropertyChangeEventsHelper.Assign (this, "ItemBackColor", "SetItemBackColor", value, m_propertyChanging, m_propertyChanged); }
        }

        /// <summary>
        /// The collection of MultiImageView.ItemCollection that are selected.
        /// </summary>
        public MultiImageView.ItemCollection Selection
        {
            get { return m_selection; }
        }

        /// <summary>
        /// The collection of MultiImageView.Item in this MultiImageViewTab.
        /// </summary>
        public MultiImageView.ItemCollection Items
        {
            get { return m_items; }
        }

        /// <summary>
        /// The strong collection of IWindow.
        /// </summary>
        public Jaltevio.System.Collections.Generic.ICollection<IWindow> ImageViews
        {
            get { return m_imageViews; }
        }

        /// <summary>
        /// Gets the MultiImageView at the i'th page.
        /// </summary>
        public MultiImageView this [int index]
        {
            get
            {
                if (index < 0 || index >= TabPages.Count)
                {
                    throw new global::System.Exception(string.Format (Library.LocalizedString ("Index is out of range: {0}"), index));
                }

                return TabPages[index].Control as MultiImageView;
            }
        }

        /// <summary>
        /// The number of MultiImageView in this MultiImageViewTab.
        /// </summary>
        public int MultiImageViewCount
        {
            get { return TabPages.Count; }
        }

        /// <summary>
        /// The MultiImageView at the current tab selection index.
        /// </summary>
        public MultiImageView CurrentMultiImageView
        {
            // Throws when no page is selected, since SelectedIndex is then out of range.
            get { return this[SelectedIndex]; }
            set { SelectedIndex = GetTabIndex (value); }
        }
        #endregion

        #region MultiVideoViewTab Methods
        /// <summary>
        /// Function adds a new IWindow to MultiImageViewTab when a Image file is loaded.
        /// </summary>
        /// <param name="obj">The added IWindow.</param>
        /// <param name="fitToWindow">The flag tells whether to Fit Image to window when new Image load occurs. </param>
        /// <returns>New MultiImageView.Item objects if the object is added successfully</returns>
        public MultiImageView.Item Add (object obj, bool fitToWindow)
        {
            // Read before the new item exists, so a lazily rebuilt sorted list is built from the
            // existing pages only. The new item is then appended exactly once, from sortedItems
            // here and from m_addedItems on later rebuilds.
            MultiImageView.ItemCollection sortedItems = SortedItems;

            MultiImageView.Item item = new MultiImageView.Item ();
            item.SetDimension (GetItemDimension (obj));
            item.ImageViewWindow.Data.Add (obj);

            // The new window takes the control's current suspension state, so it does not redraw
            // during a suspended batch.
            if (item.ImageViewWindow is ISuspendUpdate) (item.ImageViewWindow as ISuspendUpdate).SuspendUpdate = m_suspendUpdate;

            m_items.Add (item);
            m_addedItems.Add (item);
            sortedItems.Add (item);

            if (fitToWindow)
            {
                m_windowsToFit.Add (item.ImageViewWindow);
            }

            if (m_selectOnAdd)
            {
                // Stores the index of the last item in m_items, but UpdateControl resolves it
                // against m_sortedItems. The two orders can differ after a drag and drop.
                m_selectedMIVItemIndex = m_items.Count - 1;
            }

            if (!m_suspendUpdate) UpdateControl ();

            return item;
        }

        /// <summary>
        /// Function adds a new IWindow to MultiImageViewTab when a Image file is loaded.
        /// </summary>
        /// <param name="obj">The added IWindow.</param>
        /// <returns>New MultiImageView.Item objects if the object is added successfully</returns>
        public MultiImageView.Item Add (object obj)
        {
            return Add (obj, false);
        }

        /// <summary>
        /// Removes an item from this instance, optionally clearing the item's Window.Data collection.
        /// </summary>
        /// <param name="obj">The IWindow to remove.</param>
        /// <param name="clearImageViewData">Sets whether to clear the Image's Data collection when obj is removed.</param>
        public void Remove (object obj, bool clearImageViewData)
        {
            // Suspension is held for the whole removal, and restored when the block ends, so the
            // control is updated once rather than for each data change.
            using (new SuspendUpdateRestorer (this))
            {
                // The selected item is kept by reference so its index can be looked up again after
                // removals shift the sorted list.
                MultiImageView.Item currentItem = m_selectedMIVItemIndex.HasValue ? m_sortedItems[m_selectedMIVItemIndex.Value] : null;

                // Remove the window(s) from the control

                List<Pair<ICollection, object>> dataToRemove = new List<Pair<ICollection, object>> ();

                foreach (MultiImageView.Item item in Items)
                {
                    ICollection data = item.ImageViewWindow.Data;

                    for (int index = data.Count - 1; index >= 0; index--)
                    {
                        // Matches the object itself, or a 3D viewer that wraps it.
                        if (data[index] == obj || (data[index] is ThreeD.IViewer && (data[index] as ThreeD.IViewer).Data == obj))
                        {
                            if (clearImageViewData)
                            {
                                dataToRemove.Add (new Pair<ICollection, object> (data, null));
                            }
                            else
                            {
                                dataToRemove.Add (new Pair<ICollection, object> (data, data[index]));
                            }

                            // Data has not been changed yet at this point, so this only holds for
                            // an item whose collection was already empty. Only items added through
                            // Add are dropped here. Items built from page cells leave through
                            // OnDataEmpty.
                            if (data.Count == 0 && m_addedItems.Contains (item))
                            {
                                m_addedItems.Remove (item);
                                m_items.Remove (item);
                                m_sortedItems.Remove (item);
                                m_selection.Remove (item);
                                m_windowsToFit.Remove (item.ImageViewWindow);
                            }
                        }
                    }
                }

                foreach (Pair<ICollection, object> pair in dataToRemove)
                {
                    if (pair.Second == null) pair.First.Clear ();
                    else pair.First.Remove (pair.Second);
                }

                if (currentItem != null)
                {
                    m_selectedMIVItemIndex = m_sortedItems.IndexOf (currentItem);
                    // An item that was itself removed is no longer found, so the pending selection
                    // is dropped instead of left holding -1.
                    if (m_selectedMIVItemIndex == -1) m_selectedMIVItemIndex = null;
                }
            }
        }

        /// <summary>
        /// Searches the items for objects that match the supplied criteria.
        /// It is assumed that an item can only display one object of each type in its Window.Data collection.
        /// </summary>
        /// <param name="obj">The object to search for.</param>
        /// <returns>A list of matching MultiImageView.Items</returns>
        public MultiImageView.ItemCollection Find (object obj)
        {
            return Find (obj, null);
        }

        public MultiImageView.Item FindFirst (object obj)
        {
            MultiImageView.ItemCollection items = Find (obj, null);
            return items.Count == 0 ? null : items[0];
        }

        /// <summary>
        /// Searches the items for objects that match the supplied criteria.
        /// It is assumed that an item can only display one object of each type in its Window.Data collection.
        /// </summary>
        /// <param name="obj">The object to search for.</param>
        /// <param name="viewerType">When set, viewers derived from this type are skipped in the search</param>
        /// <returns>A list of matching MultiImageView.Items</returns>
        public MultiImageView.ItemCollection Find (object obj, Type viewerType)
        {
            MultiImageView.ItemCollection items = new MultiImageView.ItemCollection ();

            foreach (MultiImageView.Item item in Items)
            {
                foreach (object data in item.ImageViewWindow.Data)
                {
                    if (data == obj)
                    {
                        items.Add (item);
                    }
                    else if (data is Windows.IViewer && (data as Windows.IViewer).Data == obj)
                    {
                        if (viewerType != null)
                        {
                            if (Jaltevio.System.Helper.IsDerivedFrom (data.GetType (), viewerType))
                            {
                                continue;
                            }
                        }
                        items.Add (item);
                    }
                }
            }

            return items;
        }
        #endregion

        #region Implementation

        /// <summary>
        /// Tab name format.
        /// </summary>
        private static string m_tabNameFormat;

        /// <summary>
        /// Row count in MultiImageView.
        /// </summary>
        private int m_rowCount = DefaultValues.RowCount;

        /// <summary>
        /// Column count in MultiImageView.
        /// </summary>
        private int m_columnCount = DefaultValues.ColumnCount;

        /// <summary>
        /// Selection flag on add.
        /// </summary>
        private bool m_selectOnAdd = DefaultValues.SelectOnAdd;

        /// <summary>
        /// Auto title flag.
        /// </summary>
        private bool m_autoTitle = DefaultValues.AutoTitle;

        /// <summary>
        /// Title text separator.
        /// </summary>
        private string m_titleSeparator = DefaultValues.TitleSeparator;

        /// <summary>
        /// Automatic selection flag.
        /// </summary>
        private bool m_autoSelect = DefaultValues.AutoSelect;

        /// <summary>
        /// Title bars visibility flag.
        /// </summary>
        private bool m_titleBarsVisible = DefaultValues.TitleBarsVisible;

        /// <summary>
        /// Splitter width in pixel.
        /// </summary>
        private int m_splitterWidth = DefaultValues.SplitterWidth;

        /// <summary>
        /// Selection background color.
        /// </summary>
        private global::System.Drawing.Color m_selectionBackColor = DefaultValues.SelectionBackColor;

        /// <summary>
        /// The multiple selection flag.
        /// </summary>
        private bool m_multipleSelectionEnabled = DefaultValues.MultipleSelectionEnabled;

        /// <summary>
        /// Ruler size in pixels.
        /// </summary>
        private int m_rulerSize = 35; //There is a default value in DefaultValues

        /// <summary>
        /// Ruler font.
        /// </summary>
        private Font m_rulerFont = new Font ("Microsoft Sans Serif", 6.792453F, FontStyle.Regular, GraphicsUnit.Point, 0); //There is a default value in DefaultValues

        /// <summary>
        /// The location of the horizontal ruler - if there is one.
        /// </summary>
        private HRulerPositionEnum m_hRulerPosition = HRulerPositionEnum.hrpNone; //There is a default value in DefaultValues

        /// <summary>
        /// The location of the vertical ruler - if there is one.
        /// </summary>
        private VRulerPositionEnum m_vRulerPosition = VRulerPositionEnum.vrpNone; //There is a default value in DefaultValues

        /// <summary>
        /// Flag that manage the scaling of rulers to the resolution.
        /// </summary>
        private bool m_scaleRulersToResolution = false; //There is a default value in DefaultValues

        /// <summary>
        /// Add empty page flag.
        /// </summary>
        private bool m_addEmptyPage = true;

        /// <summary>
        /// Image view back color.
        /// </summary>
        private global::System.Drawing.Color m_itemBackColor;

        /// <summary>
        /// Collection of selected MultiImageView.Items.
        /// </summary>
        private MultiImageView.ItemCollection m_selection = new MultiImageView.ItemCollection ();

        /// <summary>
        /// Strong collection of IView.
        /// </summary>
        private StrongCollection<IWindow> m_imageViews = new StrongCollection<IWindow> ();

        /// <summary>
        /// Collection of MultiImageView.Items handled by this window.
        /// </summary>
        private MultiImageView.ItemCollection m_items = new MultiImageView.ItemCollection ();

        /// <summary>
        /// MultiImageView.Items sorted according to sorting options of the behavior.
        /// </summary>
        private MultiImageView.ItemCollection m_sortedItems = new MultiImageView.ItemCollection ();

        /// <summary>
        /// MultiImageView.Items that have been added by the user.
        /// </summary>
        private MultiImageView.ItemCollection m_addedItems = new MultiImageView.ItemCollection ();

        /// <summary>
        /// MultiImageView.Items removed by the user.
        /// </summary>
        private MultiImageView.ItemCollection m_removedItems = new MultiImageView.ItemCollection ();

        /// <summary>
        /// Windows to fit.
        /// </summary>
        private List<IWindow> m_windowsToFit = new List<IWindow> ();

        /// <summary>
        /// Layout suspended flag.
        /// </summary>
        private bool m_layoutSuspended = false;

        /// <summary>
        /// Rebuild required flag.
        /// </summary>
        private bool m_rebuildRequired = false;

        /// <summary>
        /// Property suspension flag.
        /// </summary>
        private bool m_suspendUpdate = false;

        /// <summary>
        /// Commands and events collection of MultiImageViewTab.
        /// </summary>
        private CommandCollection m_commands = new CommandCollection ();

        static MultiImageViewTab ()
        {
            m_tabNameFormat = Library.LocalizedString ("MultiImageViewTab.Panel #{0}");

            // Runs once per AppDomain, before the first instance is created.
            UI.One.Library.Initialize ();
        }


        /// <see cref="TabControl()" />
        public MultiImageViewTab ()
        {
            BoldSelectedPage = true;
            ShowArrows = true;
            ShrinkPagesToFit = false;

            m_itemBackColor = BackColor;

            AllowDrop = true;

            m_items.ItemAdded += OnItemsChanged;
            m_items.ItemRemoved += OnItemsChanged;
            m_items.Cleared += OnItemsChanged;

            m_commands.OnexOne.Executing += OnOnexOne;
            m_commands.TwoxTwo.Executing += OnTwoxTwo;
            m_commands.PreviousPage.Executing += OnPreviousPage;
            m_commands.NextPage.Executing += OnNextPage;
            m_commands.Custom.Executing += OnCustom;

            m_selection.MinimizeEvents = true;
            HandleEvents (m_selection, true);

            // Builds the initial state. With AddEmptyPage set, that is one empty 1×1 page.
            UpdateControl ();
        }

        /// <see cref="TabControl.Dispose(bool)" />
        protected override void Dispose (bool disposing)
        {
            // Selection handlers are unhooked so the selection collection no longer refers back to
            // this control once disposed.
            HandleEvents (m_selection, false);

            base.Dispose (disposing);
        }

        /// <summary>
        /// Raises the <see cref="OnPageMoved"/> event.
        /// </summary>
        /// <param name="page">Reference to the instance.</param>
        /// <param name="newIndex"></param>
        protected override void OnPageMoved (TabPage page, int newIndex)
        {
            base.OnPageMoved (page, newIndex);

            // Moving a page changes the cell order, so the cached sorted list is cleared and
            // rebuilt on the next read from the new page order.
            m_sortedItems.Clear ();

            // With a multi-cell grid, empty cells left by the move are closed up by a full rebuild
            // that keeps the moved page selected. A 1×1 layout needs no repacking.
            if ((RowCount != 1 || ColumnCount != 1) && HasHoles)
            {
                m_rebuildRequired = true;
                m_selectedPageIndex = newIndex;
                UpdateControl ();
            }

            if ((RowCount != 1 || ColumnCount != 1) && m_autoTitle && !m_suspendUpdate)
            {
                UpdateTabPagesTitles ();
            }
        }

        /// <summary>
        /// Raises the <see cref="OnSelectionChanged"/> event.
        /// </summary>
        /// <param name="oldPage"></param>
        /// <param name="newPage"></param>
        protected override void OnSelectionChanged (TabPage oldPage, TabPage newPage)
        {
            // Page changes made while a rebuild has suspended layout are not passed on to the base
            // class.
            if (LayoutSuspended) return;

            base.OnSelectionChanged (oldPage, newPage);
        }
        
        /// <see cref="Control.OnDragOver(DragEventArgs)" />
        protected override void OnDragOver (DragEventArgs e)
        {
            base.OnDragOver (e);

            if (DoDragOver != null)
            {
                // An external handler returning true takes over the event completely.
                if (DoDragOver (e)) return;
            }

            MultiImageView miv = TabPages[SelectedIndex].Control as MultiImageView;

            TableLayoutPanelCellPosition pos = miv.GetPositionFromControl (miv.GetChildAtPoint (PointToClient (new Point (e.X, e.Y))));
            // Item drags over a grid cell are accepted as a move. Anything else goes to the shared
            // helper.
            if (pos.Row != -1 && pos.Column != -1)
            {
                object dropped = e.Data.GetData (typeof (MultiImageView.Item));
                if (dropped != null)
                {
                    e.Effect = DragDropEffects.Move;
                    return;
                }
            }

            DragDropHelper.OnDragOver (this, e);
        }

        /// <see cref="Control.OnDragDrop(DragEventArgs)" />
        protected override void OnDragDrop (DragEventArgs e)
        {
            base.OnDragDrop (e);

            if (DoDragDrop != null)
            {
                if (DoDragDrop (e)) return;
            }

            // Dropping while suspended is ignored, since a rebuild could not run.
            if (m_suspendUpdate) return;

            MultiImageView miv = (MultiImageView)TabPages[SelectedIndex].Control;

            TableLayoutPanelCellPosition pos = miv.GetPositionFromControl (miv.GetChildAtPoint (PointToClient (new Point (e.X, e.Y))));

            MultiImageView.Item destination = miv[pos.Row, pos.Column];

            MultiImageView.Item dropped = e.Data.GetData (typeof (MultiImageView.Item)) as MultiImageView.Item;
            
            if (dropped != null)
            {
                MultiImageView.ItemCollection sortedItems = SortedItems;

                // With Ctrl held, the dragged and target items swap places. Without Ctrl, the
                // dragged item is moved in front of the target.
                if ((ModifierKeys & Keys.Control) != 0)
                {
                    int droppedIndex = sortedItems.IndexOf (dropped);
                    int destinationIndex = sortedItems.IndexOf (destination);

                    // Dropping on an empty cell, which has no index, moves the dragged item to the
                    // end.
                    if (destinationIndex < 0)
                    {
                        sortedItems.Remove (dropped);
                        sortedItems.Add (dropped);
                    }
                    else
                    {
                        int leftItemIndex = global::System.Math.Min (droppedIndex, destinationIndex);
                        int rightItemIndex = global::System.Math.Max (droppedIndex, destinationIndex);

                        MultiImageView.Item leftItem = sortedItems[leftItemIndex];
                        MultiImageView.Item rightItem = sortedItems[rightItemIndex];

                        // Both items are removed before reinserting, and the lower index goes back
                        // first, so neither insert shifts the other. Example: indices 1 and 4 give
                        // rightItem at 1 and leftItem at 4.
                        sortedItems.Remove (leftItem);
                        sortedItems.Remove (rightItem);

                        sortedItems.Insert (leftItemIndex, rightItem);
                        sortedItems.Insert (rightItemIndex, leftItem);
                    }
                }
                else
                {
                    sortedItems.Remove (dropped);

                    // The target's index is taken after the removal, because removing the dragged
                    // item may have shifted it.
                    int insertIndex = sortedItems.IndexOf (destination);

                    if (insertIndex < 0) insertIndex = sortedItems.Count;

                    sortedItems.Insert (insertIndex, dropped);
                }

                m_rebuildRequired = true;
                UpdateControl ();
            }
            else
            {
                DragDropHelper.OnDragDrop (this, e);
            }
        }

        /// <summary>
        /// Called when an item is added to or removed from the collection.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnItemsChanged (object sender, ICollectionEventArgs e)
        {
            switch (e.EventType)
            {
                case CollectionEventTypeEnum.cetItemAdded:
                    m_imageViews.Add (((MultiImageView.Item)e.Item).ImageViewWindow);
                    break;
                case CollectionEventTypeEnum.cetItemRemoved:
                    m_imageViews.Remove (((MultiImageView.Item)e.Item).ImageViewWindow);
                    break;
                case CollectionEventTypeEnum.cetCleared:
                    m_imageViews.Clear ();
                    break;
            }
        }

        /// <summary>
        /// Called when the OnexOne command is executed.
        /// </summary>
        /// <param name="sender">Reference to the command.</param>
        /// <param name="e">Event arguments.</param>
        private void OnOnexOne (object sender, IExecutionEventArgs e)
        {
            using (new SuspendUpdateRestorer (this))
            {
                // Both assignments happen under one suspension, so the grid is rebuilt once rather
                // than once per property.
                ColumnCount = RowCount = 1;
            }
        }

        /// <summary>
        /// Called when the TwoxTwo command is executed.
        /// </summary>
        /// <param name="sender">Reference to the command.</param>
        /// <param name="e">Event arguments.</param>
        private void OnTwoxTwo (object sender, IExecutionEventArgs e)
        {
            using (new SuspendUpdateRestorer (this))
            {
                ColumnCount = RowCount = 2;
            }
        }

        /// <summary>
        /// Called when the PreviousPage command is executed.
        /// </summary>
        /// <param name="sender">Reference to the command.</param>
        /// <param name="e">Event arguments.</param>
        private void OnPreviousPage (object sender, IExecutionEventArgs e)
        {
            // No bounds check is made here. Range handling is left to the base TabControl.
            SelectedIndex--;
        }

        /// <summary>
        /// Called when the NextPage command is executed.
        /// </summary>
        /// <param name="sender">Reference to the command.</param>
        /// <param name="e">Event arguments.</param>
        private void OnNextPage (object sender, IExecutionEventArgs e)
        {
            SelectedIndex++;
        }

        /// <summary>
        /// Called when the Custom command is executed.
        /// </summary>
        /// <param name="sender">Reference to the command.</param>
        /// <param name="e">Event arguments.</param>
        private void OnCustom (object sender, IExecutionEventArgs e)
        {
            using (new SuspendUpdateRestorer (this))
            {
                ColumnCount = Commands.Custom.ColumnCount;
                RowCount = Commands.Custom.RowCount;
            }
        }

        /// <summary>
        /// Called when the selection is being cleared.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSelectionClearing (object sender, ICollectionEventArgs e)
        {
            if (e.EventType == CollectionEventTypeEnum.cetClearing)
            {
                foreach (MultiImageView.Item item in m_selection)
                {
                    item.IsSelected = false;
                }
            }
        }

        /// <summary>
        /// Called when the selection has an item added.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSelectionItemAdded (object sender, ICollectionEventArgs e)
        {
            (e.Item as MultiImageView.Item).IsSelected = true;
        }

        /// <summary>
        /// Called when the selection has an item removed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSelectionItemRemoved (object sender, ICollectionEventArgs e)
        {
            (e.Item as MultiImageView.Item).IsSelected = false;
        }

        /// <summary>
        /// Called when the item's data collection becomes empty, removing the item from the control.
        /// </summary>
        /// <param name="item">The item whose data collection has become empty.</param>
        internal void OnDataEmpty (MultiImageView.Item item)
        {
            // Recorded so the next rebuild of SortedItems skips this item's cell, even while the
            // page still holds it.
            m_removedItems.Add (item);
            m_items.Remove (item);
            m_sortedItems.Remove (item);
            m_selection.Remove (item);
            m_windowsToFit.Remove (item.ImageViewWindow);

            // A full rebuild is forced, because removing an item shifts all later items back by
            // one cell.
            m_rebuildRequired = true;
            if (!m_suspendUpdate) UpdateControl ();
        }

        /// <summary>
        /// Called when the title of an item changes.
        /// </summary>
        /// <param name="item">The item whose title has changed.</param>
        internal void OnTitleChanged (MultiImageView.Item item)
        {
            // Titles follow an item only in single-item layouts. noThrow is used because the
            // item's view may already be detached.
            if (RowCount == 1 || ColumnCount == 1)
            {
                UpdateTabPageTitle (GetTabIndex (item.MultiImageView, true));
            }
        }

        /// <summary>
        /// Sets the row count.
        /// </summary>
        /// <param name="value"></param>
        private void SetRowCount (int value)
        {
            m_rowCount = value;
            m_rebuildRequired = true;

            if (!m_suspendUpdate) UpdateControl ();
        }

        /// <summary>
        /// Sets the column count.
        /// </summary>
        /// <param name="value"></param>
        private void SetColumnCount (int value)
        {
            m_columnCount = value;
            m_rebuildRequired = true;

            if (!m_suspendUpdate) UpdateControl ();
        }

        /// <summary>
        /// Sets the property suspension flag
        /// </summary>
        /// <param name="value">The new suspension flag.</param>
        private void SetSuspendUpdate (bool value)
        {
            m_suspendUpdate = value;

            // Leaving suspension applies all deferred changes at once.
            if (!m_suspendUpdate)               // When property goes from suspension to enabled
            {
                UpdateControl ();
            }

            // Propagate the suspension flag to the image views

            if (m_imageViews.Count > 0)
            {
                foreach (IWindow window in m_imageViews)
                {
                    if (window is ISuspendUpdate) (window as ISuspendUpdate).SuspendUpdate = value;
                }
            }
            else
            {
                // With no tracked views, the first cell of the first page, which may be the
                // placeholder empty page, still receives the flag.
                if (TabPages.Count > 0 && TabPages[0].Control != null && TabPages[0].Control.Controls.Count > 0)
                {
                    MultiImageView.Item item = TabPages[0].Control.Controls[0] as MultiImageView.Item;

                    if (item.ImageViewControl is ISuspendUpdate) (item.ImageViewControl as ISuspendUpdate).SuspendUpdate = value;
                }
            }

            // Refresh the display

            if (!m_suspendUpdate)
            {
                Refresh ();
            }
        }

        /// <summary>
        /// Accessor for item BackColor
        /// </summary>
        /// <param name="value">The back color.</param>
        private void SetItemBackColor (global::System.Drawing.Color value)
        {
            // Throws while suspended, because this setter applies its change to every page
            // straight away.
            CheckNoSuspendUpdate ("ItemBackColor");

            m_itemBackColor = value;

            for (int imageViewIndex = 0; imageViewIndex < MultiImageViewCount; imageViewIndex++)
            {
                this[imageViewIndex].ItemBackColor = value;
            }

            foreach (TabPage item in TabPages)
            {
                item.BackColor = value;
            }
        }

        /// <summary>
        /// Sets the multiple selection property.
        /// </summary>
        /// <param name="value">The new multiple selection flag.</param>
        private void SetMultipleSelectionEnabled (bool value)
        {
            CheckNoSuspendUpdate ("MultipleSelectionEnabled");

            m_multipleSelectionEnabled = value;

            for (int imageViewIndex = 0; imageViewIndex < MultiImageViewCount; imageViewIndex++)
            {
                this[imageViewIndex].MultipleSelectionEnabled = m_multipleSelectionEnabled;
            }
        }

        /// <summary>
        /// Gets the items sorted according to the sorting options of the behavior.
        /// </summary>
        private MultiImageView.ItemCollection SortedItems
        {
            get
            {
                // An empty cache is rebuilt in page order, row by row from top left. Then items
                // added since the last update are appended, so they land after all the existing
                // ones.
                if (0 == m_sortedItems.Count && TabPages.Count > 0)
                {
                    foreach (TabPage tabPage in TabPages)
                    {
                        MultiImageView miv = (MultiImageView)tabPage.Control;

                        // Iterate from top-left of each MultiImageView to bottom-right

                        for (int row = 0; row < miv.RowCount; row++)
                        {
                            for (int column = 0; column < miv.ColumnCount; column++)
                            {
                                MultiImageView.Item item = miv[row, column];

                                if (m_removedItems.Contains (item))
                                {
                                    continue;
                                }
                                else if (!IsEmpty (item))
                                {
                                    m_sortedItems.Add (item);
                                }
                            }
                        }
                    }

                    foreach (MultiImageView.Item item in m_addedItems)
                    {
                        m_sortedItems.Add (item);
                    }
                }

                return m_sortedItems;
            }
        }

        /// <summary>
        /// Gets the item's dimension, 2 or 3 depending on the type of item.
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private int GetItemDimension (object item)
        {
            return item is ThreeD.IViewer ? 3 : 2;
        }

        /// <summary>
        /// Checks whether the item has zero items in its data collection.
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private bool IsEmpty (MultiImageView.Item item)
        {
            return item.ImageViewWindow.Data.Count == 0;
        }

        /// <summary>
        /// Gets the layout suspension flag
        /// </summary>
        private bool LayoutSuspended
        {
            get { return m_layoutSuspended; }
            set
            {
                // Guarded so the calls to SuspendLayout and ResumeLayout on pages and control
                // always stay paired.
                if (m_layoutSuspended == value) return;

                m_layoutSuspended = value;

                foreach (TabPage page in TabPages)
                {
                    if (m_layoutSuspended)
                    {
                        ((MultiImageView)page.Control).SuspendLayout ();
                    }
                    else
                    {
                        ((MultiImageView)page.Control).ResumeLayout ();
                    }
                }

                if (m_layoutSuspended) SuspendLayout (); else ResumeLayout ();
            }
        }

        /// <summary>
        /// Gets the hole occurence flag.
        /// </summary>
        private bool HasHoles
        {
            get
            {
                foreach (TabPage tabPage in TabPages)
                {
                    MultiImageView miv = (MultiImageView)tabPage.Control;

                    for (int row = 0; row < miv.RowCount; row++)
                    {
                        for (int column = 0; column < miv.ColumnCount; column++)
                        {
                            // Any empty cell on any page counts, including a partial last page, so
                            // a multi-cell layout with a short final page always reports true
                            // here.
                            if (IsEmpty (miv[row, column])) return true;
                        }
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Updates the imageviewer to reflect the current state.
        /// </summary>
        private void UpdateControl ()
        {
            // Update the tabbed file views - those that have been removed or don't exist yet

            using (new PropertyRestore (this, "LayoutSuspended", true))
            {
                // Captured before m_addedItems is cleared below, because the start index of the
                // incremental update depends on how many items were appended since the last
                // update.
                int addedCount = m_addedItems.Count;

                // SortedItems must be read before m_removedItems and m_addedItems are cleared,
                // since rebuilding the sorted list uses both collections to skip removed cells and
                // append newly added items.
                MultiImageView.ItemCollection sortedItems = SortedItems;

                m_removedItems.Clear ();
                m_addedItems.Clear ();

                // A page holds RowCount * ColumnCount cells. A zero row or column count makes this
                // zero and the divisions below then throw.
                int itemCount = RowCount * ColumnCount;

                // When no rebuild is pending, pagination restarts at the page holding the first
                // newly added item, so earlier pages are not rebuilt. Example: 2×2 grid (itemCount
                // 4), 9 sorted items of which 2 were just added gives (9 - 2) / 4 * 4 = 4, so
                // filling starts at item 4 on page 1. Integer division does the rounding down to a
                // page boundary.
                int startItemIndex = m_rebuildRequired ? 0 : (sortedItems.Count - addedCount) / itemCount * itemCount;
                int volumeIndex = startItemIndex / itemCount;

                // itemIndex advances inside the inner copy loop, not in this header. Each pass
                // consumes one page worth of items, or fewer on the last page, and volumeIndex
                // counts the pages written.
                for (int itemIndex = startItemIndex; itemIndex < sortedItems.Count; volumeIndex++)
                {
                    int startIndex = itemIndex / itemCount;
                    // The last page may be partial. Example: 9 items with itemCount 4 gives page
                    // lengths 4, 4 and 1.
                    int length = global::System.Math.Min (sortedItems.Count - itemIndex, itemCount);

                    MultiImageView.Item[] itemsSubset = new MultiImageView.Item[length];
                    for (int i = 0; i < length; i++)
                    {
                        itemsSubset[i] = sortedItems[itemIndex++];
                    }

                    // Add or update a tab page that will hold this subset of items

                    if (startIndex >= TabPages.Count)
                    {
                        // A page beyond the existing ones is created. An existing page is refilled
                        // in place and resized to the current grid.
                        TabPage tabPage = new TabPage ("", new MultiImageView (this, itemsSubset));

                        tabPage.BackColor = ItemBackColor;

                        TabPages.Add (tabPage);
                    }
                    else
                    {
                        ((MultiImageView)TabPages[startIndex].Control).SetItems (itemsSubset, RowCount, ColumnCount);
                    }

                    // Update the title

                    UpdateTabPageTitle (startIndex);
                }

                // Remove spare tabbed file view

                if (volumeIndex < TabPages.Count)
                {
                    int minPageNumber = m_addEmptyPage ? 1 : 0;

                    // Pages past the last filled one are dropped, except that one page is kept
                    // when m_addEmptyPage is set, so the control never ends up with zero pages in
                    // that mode.
                    while (TabPages.Count > global::System.Math.Max (volumeIndex, minPageNumber))
                    {
                        // Removing at the same index repeatedly shifts the next spare page into
                        // place, so every trailing page is removed.
                        TabPages.RemoveAt (volumeIndex);
                    }
                }

                if (m_selectedPageIndex.HasValue)
                {
                    // Clamped because the page count may have shrunk during the rebuild.
                    SelectedIndex = global::System.Math.Min (m_selectedPageIndex.Value, TabPages.Count - 1);
                    m_selectedPageIndex = null;
                }

                if (m_rebuildRequired) UpdateCommands ();

                // With no items at all, the single remaining page is reshaped to the current grid,
                // or one empty page is created, so the chosen layout still shows.
                if (m_addEmptyPage && Items.Count == 0)            // When Add (IWindow) is not executed
                {
                    if (TabPages.Count > 0)
                    {
                        MultiImageView miv = (MultiImageView)TabPages[0].Control;

                        if (miv.ColumnCount != ColumnCount || miv.RowCount != RowCount)
                        {
                            miv.SetItems (null, RowCount, ColumnCount);
                        }
                    }
                    else
                    {
                        TabPage tabPage = new TabPage ("", new MultiImageView (this, null));

                        tabPage.BackColor = ItemBackColor;

                        TabPages.Add (tabPage);
                    }

                    UpdateTabPageTitle (0);
                }
            }

            // Fitting happens after the layout block ends, so each window has its final size
            // before its zoom is set to the data bounds.
            foreach (IWindow window in m_windowsToFit)
            {
                if (!(window is IImageView)) continue;
                (window as IImageView).ZoomRectangle = (window as IImageView).DataBounds;
            }
            m_windowsToFit.Clear ();

            // Update selected page after the itemcollections have been updated

            if (m_selectedMIVItemIndex.HasValue)
            {
                // m_selectedMIVItemIndex indexes m_sortedItems, so it must be resolved after
                // pagination has finished reordering that collection.
                MultiImageView.Item item = m_sortedItems[m_selectedMIVItemIndex.Value];

                m_selectedMIVItemIndex = null;

                SelectedIndex = GetTabIndex (item.MultiImageView);

                // Selecting a newly added item replaces the whole selection. Clear fires Clearing
                // first, so the old items get IsSelected reset.
                m_selection.Clear ();
                m_selection.Add (item);
            }
            else
            {
                if (m_selection.Count > 0)
                {
                    SelectedIndex = GetTabIndex (m_selection[m_selection.Count - 1].MultiImageView);
                }
            }

            // Reset last, because UpdateCommands and the start index above both read this flag
            // during the pass.
            m_rebuildRequired = false;
        }

        /// <summary>
        /// Hooks or unhooks events for the specified selection.
        /// </summary>
        /// <param name="selection"></param>
        /// <param name="handle"></param>
        private void HandleEvents (MultiImageView.ItemCollection selection, bool handle)
        {
            if (handle)
            {
                selection.Clearing += OnSelectionClearing;
                selection.ItemAdded += OnSelectionItemAdded;
                selection.ItemRemoved += OnSelectionItemRemoved;
            }
            else
            {
                selection.Clearing -= OnSelectionClearing;
                selection.ItemAdded -= OnSelectionItemAdded;
                selection.ItemRemoved -= OnSelectionItemRemoved;
            }
        }

        /// <summary>
        /// Updates the titles of all the tab pages.
        /// </summary>
        private void UpdateTabPagesTitles ()
        {
            if (!m_autoTitle) return;

            for (int index = 0; index < TabPages.Count; index++)
            {
                UpdateTabPageTitle (index);
            }
        }

        /// <summary>
        /// Updates a particular tab page's title.
        /// </summary>
        /// <param name="pageIndex">The index of the tab page to be updated.</param>
        private void UpdateTabPageTitle (int pageIndex)
        {
            if (!m_autoTitle) return;

            // GetTabIndex with noThrow passes -1 for an unknown view, which makes this a no-op.
            if (pageIndex < 0) return;

            TabPage tabPage = TabPages[pageIndex];
            MultiImageView miv = (MultiImageView)tabPage.Control;
            // A 1×1 page is titled after its single item, and falls back to the localized empty
            // label. Grid pages are numbered from 1.
            if (miv.RowCount == 1 && miv.ColumnCount == 1)
            {
                MultiImageView.Item item = miv[0, 0];
                if (item != null)
                {
                    if (!string.IsNullOrEmpty (item.ShortTitle))
                    {
                        tabPage.Title = item.ShortTitle;
                    }
                    else
                    {
                        tabPage.Title = Library.LocalizedString ("MultiImageViewTab.Empty");
                    }
                }
            }
            else
            {
                tabPage.Title = string.Format (m_tabNameFormat, pageIndex + 1); //Tab name - m_tabNameFormat = MultiImageViewTab.Panel #{0}
            }
        }

        /// <summary>
        /// Gets the tab index of the specified MultiImageView
        /// </summary>
        /// <param name="miv"></param>
        /// <param name="noThrow">Whether to throw an exception if specified MultiImageView not in this MultiImageViewTab</param>
        /// <returns></returns>
        private int GetTabIndex (MultiImageView miv, bool noThrow)
        {
            for (int index = 0; index < TabPages.Count; index++)
            {
                if (miv == this[index]) return index;
            }

            if (noThrow) return -1;
            else throw new global::System.Exception(Library.LocalizedString ("MultiImageViewTab.The MultiImageView instance does not belong to this MultiImageViewTab"));
        }

        /// <summary>
        /// Updates the commands collection.
        /// </summary>
        private void UpdateCommands ()
        {
            m_commands.OnexOne.Checked = ColumnCount == 1 && RowCount == 1;
            m_commands.TwoxTwo.Checked = ColumnCount == 2 && RowCount == 2;
            // Custom may be checked together with OnexOne or TwoxTwo when its counts are 1×1 or
            // 2×2.
            m_commands.Custom.Checked = ColumnCount == m_commands.Custom.ColumnCount && RowCount == m_commands.Custom.RowCount;
        }

        /// <summary>
        /// Check whether the property has updated from suspension state.
        /// </summary>
        /// <param name="propertyName">The name of the property being updated.</param>
        private void CheckNoSuspendUpdate (string propertyName)
        {
            // Some properties are rejected during suspension instead of being deferred.
            if (m_suspendUpdate)
            {
                throw new global::System.Exception(string.Format (Library.LocalizedString ("MultiImageViewTab.Property '{0}' is read-only while SuspendUpdate is set to true"), propertyName));
            }
        }

        #endregion
        private int? m_selectedPageIndex;

        private int? m_selectedMIVItemIndex;

        private int GetTabIndex (MultiImageView miv)
        {
            return GetTabIndex (miv, false);
        }
    }
}
