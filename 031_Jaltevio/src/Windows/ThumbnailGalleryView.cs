using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;
using Jaltevio.Images;
using Jaltevio.System.Collections.Generic;
using Jaltevio.System;
using Jaltevio;
using Jaltevio.System.Collections;
using Timer = System.Windows.Forms.Timer;
using Exception = System.Exception;

namespace Jaltevio.Windows
{
    using Math = global::System.Math;
    /// <summary>
    /// View showing a grid of items with a scrollbar
    /// </summary>
    public class ThumbnailGalleryView : Panel
    {
        /// <summary>
        /// Provider of the items to show
        /// </summary>
        public interface IItemsProvider {
            /// <summary>
            /// List of items
            /// </summary>
            List<IItem> Items { get; }

            /// <summary>
            /// Thumbnail computation delegate
            /// </summary>
            Func<IImage, Size, ImageViewerInterpolationTypeEnum, IImage> ComputeThumbnailDelegate { get; set; }

            /// <summary>
            /// Occurs when the collection of items has changed
            /// </summary>
            event EventHandler ItemsChanged;
        }

        /// <summary>
        /// Item that can be shown in the view
        /// </summary>
        public interface IItem {
            /// <summary>
            /// Name of the item
            /// </summary>
            string Title { get; }

            /// <summary>
            /// If true, the item will be shown
            /// </summary>
            bool Visible { get; set; }

            /// <summary>
            /// Cell currently associated to this item (null if none)
            /// </summary>
            ICell Cell { get; set; }

            /// <summary>
            /// Get the thumbnail for the given size
            /// </summary>
            IImage Thumbnail(Size size, bool noDefault);

            /// <summary>
            /// Invalidate any thumbnail stored. This won't affect the displayed thumbnail.
            /// </summary>
            void InvalidateThumbnail();

            /// <summary>
            /// Event triggered when a property value changed
            /// </summary>
            event PropertyChangedEventHandler PropertyChanged;
        }

        /// <summary>
        /// Cell generation interface
        /// </summary>
        public interface ICellsGenerator {
            /// <summary>
            /// Get a new control to display the item
            /// </summary>
            ICell GetCell(Size thumbnailSize);
        }

        /// <summary>
        /// Interface for the controls used to display the items
        /// </summary>
        public interface ICell {
            /// <summary>
            /// Associated item
            /// </summary>
            IItem Item { get; set; }

            /// <summary>
            /// Set the title for the item
            /// </summary>
            string Title { set; }

            /// <summary>
            /// Bitmap for the thumbnail
            /// </summary>
            IImage Thumbnail { get; set; }

            /// <summary>
            /// Set to true to represent the item as being selected
            /// </summary>
            bool Selected { get; set; }
        }

        private class UpdatingVScrollBar : VScrollBar
        {
            protected override void OnValueChanged(EventArgs e)
            {
                base.OnValueChanged(e);
                // Raising Scroll on every value change means programmatic Value sets also reach
                // OnScrollBarScroll, not just user drags. This covers the mouse wheel,
                // ScrollItemIntoView and the layout code.
                this.OnScroll(new ScrollEventArgs(ScrollEventType.EndScroll, this.Value));
            }
        }

        /// <summary>
        /// Thumbnail size
        /// </summary>
        Size m_thumbnailSize = new Size(128, 128);

        /// <summary>
        /// Margin between cells
        /// </summary>
        Size m_cellsMargin = new Size(5, 5);

        /// <summary>
        /// Vertical scroll bar
        /// </summary>
        UpdatingVScrollBar m_scrollBar;

        /// <summary>
        /// Items provider
        /// </summary>
        IItemsProvider m_itemsProvider = null;

        /// <summary>
        /// Cell generator
        /// </summary>
        ICellsGenerator m_cellsGenerator = null;

        /// <summary>
        /// Size of a cell
        /// </summary>
        Size m_cellSize;

        /// <summary>
        /// Rows of cells currently displayed
        /// </summary>
        List<List<ICell>> m_cellRows;

        /// <summary>
        /// List of cells that can be reused (not visible but already initialized)
        /// </summary>
        List<ICell> m_cellStore = new List<ICell>();

        /// <summary>
        /// Cells that were newly created but not yet added to the list of controls
        /// </summary>
        List<ICell> m_cellsAdded = new List<ICell>();

        /// <summary>
        /// All cells that were created
        /// </summary>
        List<ICell> m_allCells = new List<ICell>();

        /// <summary>
        /// Informations about the items
        /// </summary>
        ItemsInfo m_itemsInfo = null;

        /// <summary>
        /// Number of visible items at the last layout
        /// </summary>
        int m_visibleCount;

        /// <summary>
        /// Update the cell positions
        /// </summary>
        void UpdateCellSize() {
            // A throwaway cell is created only to read its size, then disposed.
            if (m_cellsGenerator != null) {
                // Create a first cell to get the size
                using (Control c = m_cellsGenerator.GetCell(ThumbnailSize) as Control) {
                    m_cellSize = c.Size;
                }
            } else {
                m_cellSize = new Size(0, 0);
            }
        }

        /// <summary>
        /// Return a new or existing cell to add to the collection
        /// </summary>
        ICell GetCell() {
            ICell c = null;
            if (m_cellStore.Count > 0) {
                // Re-use last one
                c = m_cellStore.Last();
                // Cells are taken from the end of the store.
                m_cellStore.RemoveAt(m_cellStore.Count - 1);
            } else {
                // Create a new one
                c = m_cellsGenerator.GetCell(m_thumbnailSize);
                (c as Control).MouseDown += OnCellMouseDown;
                // New cells are added to Controls later, in one batch during layout.
                m_cellsAdded.Add(c);
                m_allCells.Add(c);
            }

            return c;
        }

        /// <summary>
        /// Release given row
        /// </summary>
        void ReleaseCellRow(int row) {
            // Detach the items from the cells of that row
            foreach (ICell c in m_cellRows[row]) {
                // Both sides of the item–cell link are cleared, so the item no longer points at a
                // reused cell.
                if (c.Item != null) {
                    c.Item.Cell = null;
                    c.Item = null;
                }
            }
            m_cellStore.AddRange(m_cellRows[row]);
            m_cellRows.RemoveAt(row);
        }
        // Index of the first visible row
        int m_firstVisibleRow = -1;

        // Index of the last visible row
        int m_lastVisibleRow = -1;

        // Last scrollbar value
        int m_previousScrollValue = 0;

        // Number of columns
        int m_colCount = -1;

        // Number of rows
        int m_rowCount = -1;

        // True if the layout modification should be skipped
        bool m_skipLayout = false;

        // Flag set to true to update layout on next paint event (because of user action)
        int m_dirtyFlag = 0;

        // Same as above, but only used by background tasks. When the main thread reads it,
        // m_dirtyFlag is taken into account.
        int m_dirtyFlagBkg = 0;

        // Lock for m_dirtyflagBkg
        object m_dirtyFlagBkgLock = new object();

        // Number of background tasks used for image processing
        public int BackgroundTaskCount { get; set; } = 4;

        /// <summary>
        /// True if the small change of the scroll bar should be adapted automatically to the cell height
        /// </summary>
        public bool AutoSmallChange { get; set; } = true;

        /// <summary>
        /// True if the large change of the scroll bar should be adapted automatically to the view height
        /// </summary>
        public bool AutoLargeChange { get; set; } = true;

        /// <summary>
        /// Currently selected items
        /// </summary>
        public Collection<IItem> SelectedItems { get; } = new Collection<IItem>();

        /// <summary>
        /// Timer used to periodically update images when lock time has been reset by new image generations
        /// </summary>
        Timer m_delayLoadTimer = new Timer();

        /// <summary>
        /// Timer updating the display after new images have been computed in background
        /// </summary>
        Timer m_backgroundUpdatesTimer = new Timer();

        /// <summary>
        /// Number of unprocessed priority images
        /// </summary>
        int m_lastUnprocessedItemCount = 0;

        /// <summary>
        /// Occurs when the user started a selection range using ctrl
        /// </summary>
        public event EventHandler RangeSelectionStart;

        /// <summary>
        /// Occurs when the user ended a selection range using ctrl
        /// </summary>
        public event EventHandler RangeSelectionEnd;

        /// <summary>
        /// If true, multiple selections are allowed
        /// </summary>
        public bool MultipleSelectionEnabled { get; set; } = true;

        /// <summary>
        /// If true, images will only be loaded after 1 second of inactivity
        /// </summary>
        public bool DelayLoadEnabled { get; set; } = false;

        /// <summary>
        /// Refresh interval to use for background works such as image loading
        /// </summary>
        public int BackgroundUpdatesRefreshInterval { get; set; } = 1000;

        /// <summary>
        /// Constructor
        /// </summary>
        public ThumbnailGalleryView() {
            // Scroll bar on the right side
            m_scrollBar = new UpdatingVScrollBar();
            m_scrollBar.Top = 0;
            m_scrollBar.Left = this.Width - m_scrollBar.Width;
            m_scrollBar.Height = this.Height;
            m_scrollBar.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            m_scrollBar.Visible = false;
            this.Controls.Add(m_scrollBar);

            // Timers
            m_delayLoadTimer.Interval = 1000;
            m_delayLoadTimer.Tick += OnDelayLoadTimerTick;
            m_backgroundUpdatesTimer.Tick += OnBackgroundUpdatesTimerTick;

            m_scrollBar.Scroll += OnScrollBarScroll;

            SelectedItems.ItemAdded += OnSelectedItemsChanged;
            SelectedItems.ItemRemoved += OnSelectedItemsChanged;
            SelectedItems.Clearing += OnSelectedItemsChanged;

            CellsGenerator = new SimpleThumbnailGalleryCellsGenerator();
            this.DoubleBuffered = true;
        }

        /// <summary>
        /// Scroll the view so that the row of the given item is at the top
        /// </summary>
        public void ScrollItemIntoView(IItem item) {
            if (m_itemsInfo == null) return;
            if (m_itemsInfo.m_items == null) UpdateCells();
            if (m_itemsInfo.m_items == null) return;
            if (m_colCount <= 0) return;

            int index = m_itemsInfo.VisibleItems.IndexOf(item);
            // A missing item gives index -1, which integer division turns into row 0.
            int row = index / m_colCount;
            m_scrollBar.Value = row * CellHeightPlusMargin;
        }

        #region Events handlers
        protected override void Dispose(bool disposing) {
            if (m_itemsInfo != null) {
                m_itemsInfo.Release(true);
            }
            base.Dispose(disposing);
        }

        protected override void OnLayout(LayoutEventArgs levent) {
            base.OnLayout(levent);
        }

        protected override void OnSizeChanged(EventArgs e) {
            base.OnSizeChanged(e);
            SetDirtyFlag(3);
        }

        protected override void OnPaint(PaintEventArgs e) {
            int dirty = 0;
            lock (m_dirtyFlagBkgLock) {
                // The higher of the foreground and background levels decides how much relayout is
                // done.
                dirty = Math.Max(m_dirtyFlag, m_dirtyFlagBkg);
            }
            if (dirty != 0) UpdateCells();
            base.OnPaint(e);
        }

        /// <summary>
        /// Mouse down on the background: clear selection
        /// </summary>
        protected override void OnMouseDown(global::System.Windows.Forms.MouseEventArgs e) {
            base.OnMouseDown(e);
            // Mouse down on the background, outside any cell, empties the selection.
            SelectedItems.Clear();
        }

        /// <summary>
        /// Mouse wheel: scroll the view
        /// </summary>
        protected override void OnMouseWheel(global::System.Windows.Forms.MouseEventArgs e) {
            base.OnMouseWheel(e);
            int direction = e.Delta > 0 ? -1 : 1;
            // With automatic small change the wheel moves one row per notch; otherwise it moves by
            // the raw wheel delta in pixels.
            int step = AutoSmallChange ? m_scrollBar.SmallChange : Math.Abs(e.Delta);
            // The same clamp as the scroll bar range: Value stays between 0 and Maximum -
            // LargeChange + 1.
            ScrollBar.Value = Math.Max(0, Math.Min(ScrollBar.Maximum - (ScrollBar.LargeChange - 1), ScrollBar.Value + direction * step));
            SetDirtyFlag(2);
        }

        /// <summary>
        /// Scroll bar moved: update layout
        /// </summary>
        void OnScrollBarScroll(object sender, ScrollEventArgs e) {
            if (m_skipLayout) return;
            // Only a value different from the last laid-out one triggers a layout.
            if (m_scrollBar.Value != m_previousScrollValue) {
                SetDirtyFlag(2);
            }
        }

        /// <summary>
        /// Cell mouse down: change selection
        /// </summary>
        void OnCellMouseDown(object sender, global::System.Windows.Forms.MouseEventArgs e) {
            IItem item = (sender as ICell).Item;
            if ((ModifierKeys & Keys.Control) != 0 && MultipleSelectionEnabled)
            {
                if (!SelectedItems.Contains(item))
                {
                    SelectedItems.Add(item);
                }
                else
                {
                    SelectedItems.Remove(item);
                }
            } else if ((ModifierKeys & Keys.Shift) != 0 && MultipleSelectionEnabled && SelectedItems.Count > 0) {
                // The most recently added selection is the anchor of the range.
                IItem startItem = SelectedItems.Last();
                IItem endItem = item;

                if (m_itemsInfo != null)
                {
                    List<IItem> items = m_itemsInfo.VisibleItems;
                    // Keeps the items from the first of the two ends to the last, inclusive, in
                    // display order, whichever end comes first.
                    var range = items
                        .SkipWhile(itm => itm != startItem && itm != endItem)
                        .Reverse()
                        .SkipWhile(itm => itm != startItem && itm != endItem)
                        .Reverse();

                    // The range events bracket the batch of additions, so listeners can handle it
                    // as one change.
                    RangeSelectionStart?.Invoke(this, EventArgs.Empty);
                    foreach (IItem itm in range)
                    {
                        if (!SelectedItems.Contains(itm)) SelectedItems.Add(itm);
                    }
                    RangeSelectionEnd?.Invoke(this, EventArgs.Empty);
                }
            }else
            {
                // Clicking the only selected item again does nothing, so no clear-and-add events
                // are raised.
                if (SelectedItems.Count == 1 && SelectedItems[0] == item) return;

                SelectedItems.Clear();
                SelectedItems.Add(item);
            }
        }

        /// <summary>
        /// Delayed update of cells, used to load the images after the time defined by ImageLoadDelay passed
        /// </summary>
        private void OnDelayLoadTimerTick(object sender, EventArgs e) {
            if (m_itemsInfo == null) return;

            lock (m_itemsInfo.m_prioritaryItemsLock)
            {
                // A change in the count means some priority thumbnails arrived since the last
                // tick.
                if (m_itemsInfo.m_prioritaryUnprocessedItems.Count() != m_lastUnprocessedItemCount)
                {
                    m_lastUnprocessedItemCount = m_itemsInfo.m_prioritaryUnprocessedItems.Count();
                    // Some updates: invalidate to display them
                    SetDirtyFlag(1);
                    Invalidate(true);
                }
            }
        }

        /// <summary>
        /// Used to refresh display every 'refreshInterval' milliseconds when background tasks are running (after new image computed or deleted)
        /// </summary>
        private void OnBackgroundUpdatesTimerTick(object sender, EventArgs e) {
            Invalidate(true);
        }

        /// <summary>
        /// Triggered when selected items collection changed
        /// </summary>
        private void OnSelectedItemsChanged(object sender, ICollectionEventArgs e) {
            switch (e.EventType) {
                case CollectionEventTypeEnum.cetItemAdded:
                    if ((e.Item as IItem).Cell != null) (e.Item as IItem).Cell.Selected = true;
                    break;
                case CollectionEventTypeEnum.cetItemRemoved:
                    if ((e.Item as IItem).Cell != null) (e.Item as IItem).Cell.Selected = false;
                    break;
                case CollectionEventTypeEnum.cetCleared:
                    foreach (IItem itm in SelectedItems) {
                        if (itm.Cell != null) itm.Cell.Selected = false;
                    }
                    break;
            }
        }

        /// <summary>
        /// Triggered when the list of items changed
        /// </summary>
        void OnItemsChanged(object sender, EventArgs e) {
            if (m_itemsInfo != null)
            {
                // The old ItemsInfo is released, cancelling its tasks, and every cell is detached.
                // The next layout builds from the new item list.
                SelectedItems.Clear();
                m_itemsInfo.Release();
                m_itemsInfo = null;
                m_rowCount = -1;

                while (m_cellRows.Count > 0) ReleaseCellRow(0);
            }

            SetDirtyFlag(3);
        }
        #endregion

        #region Drawing logic
        /// <summary>
        /// Mark view as needed to be updated
        /// </summary>
        void SetDirtyFlag(int value) {
            if (this.InvokeRequired)
            {
                // Called from background task: the display is refreshed periodically by a timer
                lock (m_dirtyFlagBkgLock)
                {
                    // Max keeps a pending higher level from being lowered. The refresh timer is
                    // started on the UI thread.
                    m_dirtyFlagBkg = Math.Max(m_dirtyFlagBkg, value);
                    BeginInvoke(new Action(() => {
                        m_backgroundUpdatesTimer.Interval = BackgroundUpdatesRefreshInterval;
                        m_backgroundUpdatesTimer.Enabled = true;
                    }));
                }
            } else
            {
                m_dirtyFlag = Math.Max(m_dirtyFlag, value);
                Invalidate(true);
            }
        }

        /// <summary>
        /// Update display
        /// </summary>
        void UpdateCells() {
            if (m_skipLayout) return;

            // m_skipLayout stays true until this block exits. Setting the scroll bar value below
            // raises Scroll, which would call SetDirtyFlag, and OnScrollBarScroll ignores it while
            // this flag is set. The early return at the top also blocks re-entrant layout.
            using (new PropertyRestore(this, "m_skipLayout", true)) {
                int dirty = 0;
                lock (m_dirtyFlagBkgLock) {
                    dirty = Math.Max(m_dirtyFlag, m_dirtyFlagBkg);
                    // Reset underlying flag
                    if (m_dirtyFlagBkg != 0) BeginInvoke(new Action(() => {
                        m_backgroundUpdatesTimer.Enabled = false;
                    }));
                    // Both flags are cleared inside the lock. A background SetDirtyFlag that runs
                    // after this point is kept for the next paint.
                    m_dirtyFlag = m_dirtyFlagBkg = 0;
                }

                if (m_cellSize.Width == 0) return;
                if (m_itemsProvider == null) return;

                if (dirty == 1) {
                    // 1 = Just update possible invalidated thumbnails
                    for (int r = m_firstVisibleRow, i = 0; r <= m_lastVisibleRow; r++ , i++) {
                        for (int c = 0; c < m_colCount; c++) {
                            UpdateCell(m_cellRows[i][c], r, c, null);
                        }
                    }
                    return;
                }

                List<IItem> delayedItems = new List<IItem>();

                // Get recomputation level
                //2 -> cell size didn't changed => compute visible range
                //3 -> cell size changed => recompute also scroll bar
                //1 used for recompute delayed images only

                if (m_itemsInfo == null) m_itemsInfo = new ItemsInfo(m_itemsProvider.Items, this);

                // Save previous values
                int previousColCount = m_colCount;
                int previousRowCount = m_rowCount;
                int previousVisibleCount = m_visibleCount;
                bool scrollToBottom = false;

                // Recompute all:
                if (dirty > 2)
                {
                    // Columns that fit with a leading margin, at least one. For example, width
                    // 700, margin 5 and cell 128 give a pitch of 133, so (700 - 5) / 133 = 5
                    // columns.
                    int newColCount = Math.Max((Width - CellsMargin.Width) / CellWidthPlusMargin, 1);
                    // Ceiling division. For example, 23 items in 5 columns gives (23 + 4) / 5 = 5
                    // rows.
                    int newRowCount = (m_itemsInfo.VisibleItems.Count + newColCount - 1) / newColCount;

                    // Limit the number of column to increase the height
                    int newHeight = CellsMargin.Height + newRowCount * CellHeightPlusMargin;
                    // The content is taller than the view, so the scroll bar will take space on
                    // the right. Column and row counts are recomputed with that width removed.
                    // newHeight is recomputed with the new row count.
                    if (newHeight > this.Height)
                    {
                        // This time we will need scroll bars, check with scroll bar width reduced
                        newColCount = Math.Max((Width - m_scrollBar.Width - CellsMargin.Width) / CellWidthPlusMargin, 1);
                        newRowCount = (m_itemsInfo.VisibleItems.Count + newColCount - 1) / newColCount;
                        newHeight = CellsMargin.Height + newRowCount * CellHeightPlusMargin;
                    }

                    // Update row and col count
                    m_colCount = newColCount;
                    m_rowCount = newRowCount;
                    m_visibleCount = m_itemsInfo.VisibleItems.Count;

                    bool mustShowScrollBar = newHeight > this.Height;
                    int smallChange = AutoSmallChange ? CellHeightPlusMargin : m_scrollBar.SmallChange;
                    // The large change is a whole number of rows, at least one. For example,
                    // height 400 with a row pitch of 133 gives 3 * 133 = 399.
                    int largeChange = AutoLargeChange ? CellHeightPlusMargin * Math.Max(Height / CellHeightPlusMargin, 1) : m_scrollBar.LargeChange;

                    int newValue = 0;

                    if (mustShowScrollBar && m_firstVisibleRow >= 0)
                    {
                        // Scroll bar should remain visible, scroll to the same row and keep the pixel offset
                        int y0 = m_firstVisibleRow * Math.Max(0, previousColCount);
                        int yOffset = m_scrollBar.Value % CellHeightPlusMargin;

                        newValue = (y0 / m_colCount) * CellHeightPlusMargin + yOffset;

                        // If the computed value would scroll down farther than the last item, limit it
                        // to the bottom
                        int diff = newValue + Height - newHeight;
                        // Clamp so the view never scrolls past the bottom of the content.
                        if (diff > 0) newValue -= diff;
                    }

                    // Update scroll bar
                    m_scrollBar.Maximum = Math.Max(newHeight - Height + largeChange - 1, 0);
                    m_scrollBar.SmallChange = smallChange;
                    m_scrollBar.LargeChange = largeChange;
                    m_scrollBar.Value = newValue;
                    m_scrollBar.Visible = mustShowScrollBar;
                }

                // Get indices of first and last row
                int firstRow = m_scrollBar.Value / CellHeightPlusMargin;
                // The last row partly visible at the bottom, limited to the last existing row. For
                // example, value 270, height 400 and pitch 133 give min(rows - 1, 669 / 133 = 5).
                int lastRow = Math.Min(m_rowCount - 1, (m_scrollBar.Value + ClientRectangle.Height - 1) / CellHeightPlusMargin);

                // 2 = Layout only: if scroll value unchanged, skip
                if (dirty == 2)
                {
                    // With dirty level 2 and an unchanged scroll value, the cell repositioning
                    // below is skipped. A scroll-only update must keep the column and row counts,
                    // and a change throws.
                    if (m_scrollBar.Value == m_previousScrollValue) scrollToBottom = true;
                    else if (m_colCount != previousColCount || m_rowCount != previousRowCount) throw new Exception("Assertion failed: row count and col count should remain unchanged");
                } else // dirty == 3: Full layout update: if none of them changed, skip
                {
                    // Full update with nothing changed: returns before any cell work. In this case
                    // invalidated items are not collected and background tasks are not started
                    // either.
                    if (m_colCount == previousColCount &&
                        m_rowCount == previousRowCount &&
                        firstRow == m_firstVisibleRow &&
                        lastRow == m_lastVisibleRow &&
                        m_previousScrollValue == m_scrollBar.Value &&
                        m_visibleCount == previousVisibleCount) return;
                }

                

                // Position/resize cells
                if (!scrollToBottom)
                {
                    this.SuspendLayout();
                    SuspendDrawing(this);

                    // No previous layout, so every visible row is built from scratch.
                    if (previousColCount <= 0 || previousRowCount <= 0)
                    {
                        // No cell, create
                        int count = lastRow - firstRow + 1;
                        m_cellRows = new List<List<ICell>>();
                        for (int r = firstRow; r <= lastRow; r++) {
                            // Get columns
                            List<ICell> cells = Enumerable.Range(0, m_colCount).Select(n => GetCell()).ToList();

                            for (int c = 0; c < m_colCount; c++) {
                                UpdateCell(cells[c], r, c, null);
                            }

                            m_cellRows.Add(cells);
                        }
                    }
                    else
                    {
                        if (m_colCount == previousColCount) {
                            // Same column count (scrolling)
                            int count = lastRow - firstRow + 1;
                            // The new range does not overlap the old one, or the visible item
                            // count changed. Existing rows are reused by position and every cell
                            // is rebound, instead of shifting rows.
                            if (lastRow < m_firstVisibleRow ||
                                firstRow > m_lastVisibleRow ||
                                m_visibleCount != previousVisibleCount) {
                                for (int r = firstRow, i = 0; r <= lastRow; r++, i++) {
                                    // Get columns
                                    List<ICell> cells = i < m_cellRows.Count ? m_cellRows[i] : Enumerable.Range(0, m_colCount).Select(n => GetCell()).ToList();

                                    for (int c = 0; c < m_colCount; c++) {
                                        UpdateCell(cells[c], r, c, null);
                                    }

                                    if (i >= m_cellRows.Count) {
                                        m_cellRows.Add(cells);
                                    }
                                }

                                // Trim rows
                                while (count < m_cellRows.Count) ReleaseCellRow(m_cellRows.Count - 1);
                            }
                            else
                            {
                                int intersectMin = Math.Max(m_firstVisibleRow, firstRow);
                                int intersectMax = Math.Min(m_lastVisibleRow, lastRow);

                                // The top row is unchanged, so only the bottom edge moves. Rows
                                // are released or added at the end of m_cellRows.
                                if (firstRow == m_firstVisibleRow)
                                {
                                    // Scrolling down
                                    
                                    // Remove bottom rows
                                    if (lastRow < m_lastVisibleRow)
                                    {
                                        // Releases m_lastVisibleRow - lastRow rows from the end.
                                        for (int i = lastRow; i < m_lastVisibleRow; i++) ReleaseCellRow(m_cellRows.Count - 1);
                                    } else
                                    {
                                        // Add bottom rows
                                        AddBottomRows(lastRow, delayedItems);
                                    }

                                    
                                } else if (lastRow == m_lastVisibleRow)
                                { // Scrolling up
                                    // Remove top rows
                                    if (firstRow > m_firstVisibleRow) {
                                        // Releases firstRow - m_firstVisibleRow rows from the
                                        // front.
                                        for (int i = m_firstVisibleRow; i < firstRow; i++) ReleaseCellRow(0);

                                    } else
                                    {
                                        // Add top rows
                                        AddTopRows(firstRow, delayedItems);
                                    }
                                } else
                                {
                                    // Doesn't include any element?
                                    if (firstRow > m_firstVisibleRow)
                                    {
                                        for (int i = m_firstVisibleRow; i < firstRow; i++) ReleaseCellRow(0);
                                    }

                                    if (lastRow < m_lastVisibleRow)
                                    {
                                        for (int i = lastRow; i < m_lastVisibleRow; i++) ReleaseCellRow(m_cellRows.Count - 1);
                                    }

                                    // AddTopRows and AddBottomRows read m_firstVisibleRow and
                                    // m_lastVisibleRow as the old bounds. Those fields must not be
                                    // updated until after this step.
                                    AddTopRows(firstRow, delayedItems);
                                    AddBottomRows(lastRow, delayedItems);
                                }
                            }
                        }
                        else
                        {
                            // Reset
                            while (m_cellRows.Count > 0) ReleaseCellRow(0);

                            int count = lastRow - firstRow + 1;
                            m_cellRows = new List<List<ICell>>();
                            for (int r = firstRow; r <= lastRow; r++) {
                                // Get columns
                                List<ICell> cells = Enumerable.Range(0, m_colCount).Select(n => GetCell()).ToList();

                                for (int c = 0; c < m_colCount; c++) {
                                    UpdateCell(cells[c], r, c, null);
                                }

                                m_cellRows.Add(cells);
                            }
                        }
                    }

                    // Add new cells
                    if (m_cellsAdded.Count > 0) {
                        // New cells join Controls in one batch while drawing is suspended, rather
                        // than one at a time.
                        this.Controls.AddRange(m_cellsAdded.Cast<Control>().ToArray());
                        m_cellsAdded.Clear();
                    }

                    // Hide unused cells
                    foreach (Control c in m_cellStore) {
                        // Stored cells stay in Controls and are only hidden, so they can be reused
                        // without being added again.
                        if (c.Visible) c.Visible = false;
                    }

                    // Update cells
                    int row = firstRow;
                    int iRow = 0;
                    while (row <= lastRow) {
                        // Update cells in row
                        if (iRow < 0 || iRow > m_cellRows.Count - 1)
                        {
                            // Shouldn't be possible
                        } else
                        {
                            List<ICell> cells = m_cellRows[iRow];
                            for (int col = 0; col < m_colCount; col++) {
                                // positionOnly moves cells to follow the scroll value without
                                // rebinding items. Items whose cell still has no thumbnail are
                                // collected for background processing.
                                UpdateCell(cells[col], row, col, delayedItems, true);
                            }
                        }
                        
                        row++;
                        iRow++;
                    }

                    // The new bounds and scroll value become the reference for the next
                    // incremental update.
                    m_firstVisibleRow = firstRow;
                    m_lastVisibleRow = lastRow;
                    m_previousScrollValue = m_scrollBar.Value;

                    ResumeDrawing(this);
                    this.ResumeLayout();
                }
                

                // Determine the invalidated items (requiring an update)
                List<IItem> delayedItems2 = new List<IItem>();
                // Items whose thumbnail changed are taken under their lock and the list is
                // emptied, so each one is queued once.
                lock (m_itemsInfo.m_invalidatedItemsLock)
                {
                    if (m_itemsInfo.m_invalidatedItems.Count > 0)
                    {
                        delayedItems2 = m_itemsInfo.m_invalidatedItems.ToList();
                        m_itemsInfo.m_invalidatedItems.Clear();
                    }
                }

                // Trigger a future update only if there are any items that are missing an image (unprocessed)
                m_delayLoadTimer.Enabled = (delayedItems.Count > 0) || (delayedItems2.Count > 0);

                // Assign delayedItems and delayedItems2 to the background task queue, and run
                // background tasks if needed
                lock (m_itemsInfo.m_prioritaryItemsLock)
                {
                    // The priority set is replaced, not merged. Only what is shown now counts as
                    // priority.
                    m_itemsInfo.m_prioritaryUnprocessedItems.Clear();
                    m_itemsInfo.m_prioritaryUnprocessedItems.AddRange(delayedItems2);
                    m_itemsInfo.m_prioritaryUnprocessedItems.AddRange(delayedItems);

                    // Insert at the front so on-screen items are computed before the rest of the
                    // queue. delayedItems is inserted last, so it ends up ahead of delayedItems2.
                    lock (m_itemsInfo.m_processQueueLock)
                    {
                        m_itemsInfo.m_processQueue.InsertRange(0, delayedItems2);
                        m_itemsInfo.m_processQueue.InsertRange(0, delayedItems);
                    }
                }

                // Tasks are started only when none are running. Each task exits when the queue is
                // empty, so a later update restarts them.
                if (m_itemsInfo.m_backgroundTasks.Count() == 0 && BackgroundTaskCount > 0)
                {
                    m_itemsInfo.m_cancellationTokenSource = new CancellationTokenSource();
                    for (int i = 0; i < BackgroundTaskCount; i++)
                    {
                        Task t = Task.Factory.StartNew(obj => ComputeThumbnails(obj, m_itemsInfo.m_cancellationTokenSource.Token), m_itemsInfo);
                        lock (m_itemsInfo.m_backgroundTasksLock)
                        {
                            m_itemsInfo.m_backgroundTasks.Add(t);
                        }

                        // The continuation removes the finished task from whatever ItemsInfo is
                        // current when it runs.
                        t.ContinueWith((tt) => {
                            ItemsInfo ii = m_itemsInfo;
                            if (ii != null)
                            {
                                lock (ii.m_backgroundTasksLock)
                                {
                                    if (ii.m_backgroundTasks.Contains(tt)) ii.m_backgroundTasks.Remove(tt);
                                }
                            }
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Add and release cells from top rows
        /// </summary>
        void AddTopRows(int newFirstVisibleRow, List<IItem> delayedItems)
        {
            // Compute new rows at top
            for (int r = m_firstVisibleRow - 1; r >= newFirstVisibleRow; r--)
            {
                List<ICell> cells = Enumerable.Range(0, m_colCount).Select(n => GetCell()).ToList();

                for (int c = 0; c < m_colCount; c++)
                {
                    UpdateCell(cells[c], r, c, delayedItems);
                }
                m_cellRows.Insert(0, cells);
            }
        }

        /// <summary>
        /// Add rows from bottom
        /// </summary>
        void AddBottomRows(int newLastVisibleRow, List<IItem> delayedItems)
        {
            for (int r = m_lastVisibleRow + 1; r <= newLastVisibleRow; r++)
            {
                // Get columns
                List<ICell> cells = Enumerable.Range(0, m_colCount).Select(n => GetCell()).ToList();

                for (int c = 0; c < m_colCount; c++)
                {
                    UpdateCell(cells[c], r, c, delayedItems);
                }
                m_cellRows.Add(cells);
            }
        }

        /// <summary>
        /// Compute the width between 2 cells x coordinates
        /// </summary>
        int CellWidthPlusMargin { get => m_cellSize.Width + CellsMargin.Width; }

        /// <summary>
        /// Compute the height between 2 cells y coordinates
        /// </summary>
        int CellHeightPlusMargin { get => m_cellSize.Height + CellsMargin.Height; }
        /// <summary>
        /// Update this cells location at given row and col
        /// </summary>
        void UpdateCell(ICell cell, int row, int col, List<IItem> delayedItems, bool positionOnly = false) {
            // Linear index of the visible item. For example, row 2, column 1 with 5 columns gives
            // 11.
            int i = row * m_colCount + col;
            Control c = cell as Control;

            // Update the cell location
            if (i < m_itemsInfo.VisibleItems.Count)
            {
                IItem it = m_itemsInfo.VisibleItems[i];

                // Determine the cell position/size
                c.Location = new Point(CellsMargin.Width + col * CellWidthPlusMargin, CellsMargin.Height + row * CellHeightPlusMargin - m_scrollBar.Value);

                if (!positionOnly)
                {
                    // Check for a thumbnail
                    IImage img = it.Thumbnail(m_thumbnailSize, !DelayLoadEnabled);

                    // The item and the cell are linked both ways. ReleaseCellRow clears both
                    // sides.
                    it.Cell = cell;
                    cell.Item = it;
                    cell.Title = it.Title;
                    cell.Selected = SelectedItems.Contains(it);
                    cell.Thumbnail = img;
                }

                if (delayedItems != null && cell.Thumbnail == null)
                {
                    delayedItems.Add(it);
                }
            }
            // Cells past the last visible item, in the final row, are hidden.
            c.Visible = i < m_itemsInfo.VisibleItems.Count;
        }

        /// <summary>
        /// Thread func to compute the thumbnails for some items in the background
        /// </summary>
        void ComputeThumbnails(Object obj, CancellationToken cancellationToken) {
            ItemsInfo ii = obj as ItemsInfo;

            while (true)
            {
                if (cancellationToken.IsCancellationRequested)
                {
                    return;
                }

                // Get the next unprocessed item
                // It is expected to contain a cell (already mapped to an item)
                IItem it = null;
                lock (ii.m_processQueueLock)
                {
                    // An empty queue ends the task; it is not kept waiting.
                    if (ii.m_processQueue.Count == 0) return;
                    it = ii.m_processQueue[0];
                    ii.m_processQueue.RemoveAt(0);
                }

                // Process
                it.Thumbnail(m_thumbnailSize, true);

                // Check if we still have any unprocessed items
                bool noUnprocessedItem = false;
                lock (ii.m_prioritaryItemsLock)
                {
                    // Only priority items are counted. The display refreshes once, when the last
                    // one finishes.
                    if (ii.m_prioritaryUnprocessedItems.Contains(it))
                    {
                        ii.m_prioritaryUnprocessedItems.Remove(it);
                        noUnprocessedItem = ii.m_prioritaryUnprocessedItems.Count == 0;
                    }
                }

                if (noUnprocessedItem)
                {
                    // Refresh display if there are no more prioritary items to process
                    this.UIThread(() => {
                        SetDirtyFlag(1);
                        Invalidate(true);
                        m_delayLoadTimer.Enabled = false;
                    });
                }
            }
        }

        #endregion
        #region Properties
        /// <summary>
        /// Thumbnail size
        /// </summary>
        public Size ThumbnailSize {
            get => m_thumbnailSize;
            set {
                // Changing the size recomputes the cell size only; no relayout is requested here.
                m_thumbnailSize = value;
                UpdateCellSize();
            }
        }

        /// <summary>
        /// Margin between cells
        /// </summary>
        public Size CellsMargin { 
            get => m_cellsMargin;
            set {
                m_cellsMargin = value;
            }
        }

        /// <summary>
        /// Cells themselves
        /// </summary>
        public ICellsGenerator CellsGenerator {
            get => m_cellsGenerator; 
            set { 
                m_cellsGenerator = value;
                UpdateCellSize();
            }
        }

        /// <summary>
        /// Items provider
        /// </summary>
        public IItemsProvider ItemsProvider {
            get => m_itemsProvider;
            set {
                // Check if a real change occured, return otherwise
                if (m_itemsProvider == value) return;

                if (m_itemsProvider != null)
                {
                    // The current items and cells are detached before switching providers.
                    m_itemsProvider.ItemsChanged -= OnItemsChanged;
                    OnItemsChanged(null, null);
                    m_colCount = -1;
                }

                m_itemsProvider = value;

                if (m_itemsProvider != null)
                {
                    m_itemsProvider.ItemsChanged += OnItemsChanged;
                } else
                {
                    // No more provider, hide cells
                    foreach (Control c in m_cellStore) c.Visible = false;
                    m_scrollBar.Visible = false;
                }

                SetDirtyFlag(3);
            }
        }

        /// <summary>
        /// Get the items in current order. Null if no items.
        /// </summary>
        public List<IItem> Items { get => m_itemsProvider?.Items; }

        /// <summary>
        /// The scroll bar of this view
        /// </summary>
        public VScrollBar ScrollBar { get => m_scrollBar; }

        /// <summary>
        /// Set the order of the items
        /// </summary>
        public Int32[] Order {
            get => m_itemsInfo?.m_order;
            set
            {
                if (m_itemsInfo != null)
                {
                    if (value != null)
                    {
                        // An order must have one entry per item. Each entry is an index into the
                        // item list.
                        if (value.Length != m_itemsInfo.m_items.Count)
                        {
                            throw new Exception(Library.LocalizedString("The array length does not match the number of items"));
                        }
                    }
                    m_itemsInfo.m_order = value;
                    // Cleared so VisibleItems is rebuilt lazily with the new order. m_visibleCount
                    // 0 makes the full update see a change.
                    m_itemsInfo.m_visibleItems = null;
                    m_visibleCount = 0;

                    if (value != null && m_itemsInfo.m_items != null)
                    {
                        // Update process queue
                        List<IItem> items = new List<IItem>();
                        for (int i = 0; i < value.Length; i++)
                        {
                            // Queue order follows the display order.
                            items.Add(m_itemsInfo.m_items[value[i]]);
                        }

                        // Assume items are sorted
                        lock (m_itemsInfo.m_processQueueLock)
                        {
                            m_itemsInfo.m_processQueue.Clear();
                            m_itemsInfo.m_processQueue.AddRange(items);
                        }
                    }

                    // Update display
                    SetDirtyFlag(3);
                }
            }
        }

        #endregion

        #region Items info

        /// <summary>
        /// Class holding infos for items
        /// </summary>
        class ItemsInfo {
            // Owner view
            internal ThumbnailGalleryView m_owner;

            // Item list
            internal List<IItem> m_items;

            // Items to be processed
            internal List<IItem> m_processQueue;

            // Optional order
            internal Int32[] m_order = null;

            // Visible items; null if not up to date
            internal List<IItem> m_visibleItems;

            // Priority tasks to be processed later
            internal List<IItem> m_prioritaryUnprocessedItems = new List<IItem>();

            // List of items that are requiring an update later
            internal List<IItem> m_invalidatedItems = new List<IItem>();

            // List of background task used for this items info
            internal List<Task> m_backgroundTasks = new List<Task>();

            // Cancellation token source used for the cancellation for the other tasks
            internal CancellationTokenSource m_cancellationTokenSource;

            internal object m_processQueueLock = new object();
            internal object m_prioritaryItemsLock = new object();
            internal object m_invalidatedItemsLock = new object();
            internal object m_backgroundTasksLock = new object();

            public ItemsInfo(List<IItem> items, ThumbnailGalleryView owner) {
                m_owner = owner;
                // Copies, so changes to the provider's list are only picked up through
                // ItemsChanged.
                m_items = items != null ? items.ToList() : null;
                m_processQueue = items != null ? items.ToList() : null;

                foreach (IItem it in m_items)
                {
                    it.PropertyChanged += OnItemPropertyChanged;
                }
            }

            // Get visible items
            internal List<IItem> VisibleItems
            {
                get
                {
                    if (m_visibleItems == null)
                    {
                        m_visibleItems = new List<IItem>();
                        if (m_order == null)
                        {
                            foreach (IItem itm in m_items)
                            {
                                if (itm.Visible) m_visibleItems.Add(itm);
                            }
                        }
                        else
                        {
                            for (int i = 0; i < m_items.Count; i++)
                            {
                                // Position i shows item m_order[i], filtered by visibility.
                                if (m_items[m_order[i]].Visible) m_visibleItems.Add(m_items[m_order[i]]);
                            }
                        }
                    }

                    return m_visibleItems;
                }
            }

            /// <summary>
            /// Release this items info
            /// </summary>
            /// <param name="waitForTermination">If true, the current thread will wait till the background tasks terminate</param>
            internal void Release(bool waitForTermination = false) 
            {
                // Unsubscribe
                foreach (IItem it in m_items)
                {
                    it.PropertyChanged -= OnItemPropertyChanged;
                }

                CancelBackgroundTasks(waitForTermination);

                m_items = m_processQueue = m_visibleItems = null;
            }

            /// <summary>
            /// Cancel all background tasks
            /// </summary>
            /// <param name="waitForTermination">If true, the current thread will wait till the background tasks terminate</param>
            internal void CancelBackgroundTasks(bool waitForTermination)
            {
                if (m_cancellationTokenSource != null)
                {
                    // Cancel first, then snapshot the tasks under the lock, so waiting does not
                    // hold the lock.
                    m_cancellationTokenSource.Cancel();
                    Task[] tasks = null;
                    lock (m_backgroundTasksLock)
                    {
                        tasks = m_backgroundTasks.ToArray();
                    }

                    if (waitForTermination)
                    {
                        Task.WaitAll(tasks.ToArray());
                    }

                    lock (m_backgroundTasksLock)
                    {
                        m_backgroundTasks.Clear();
                    }
                }
            }

            void OnItemPropertyChanged(object sender, IPropertyChangedEventArgs e) {
                if (e.PropertyName == "Visible")
                {
                    m_visibleItems = null;
                    // Resetting the count makes the next full update relayout even if rows and
                    // columns are the same.
                    m_owner.m_visibleCount = 0;
                    m_owner.SetDirtyFlag(3);
                }
                else if (e.PropertyName == "Thumbnail")
                {
                    // The item is requiring an update
                    lock (m_invalidatedItemsLock)
                    {
                        // The item is queued ahead of others at the next layout.
                        m_invalidatedItems.Add(sender as IItem);
                    }

                    // Refresh
                    m_owner.SetDirtyFlag(2);
                }
            }
        }
        #endregion

        #region Win32 calls
        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int wMsg, bool wParam, int lParam);

        public void SuspendDrawing(Control parent, bool on = false)
        {
            // The message is sent with wParam set to on: false when suspending, true when
            // resuming.
            SendMessage(parent.Handle, 11, on, 0);
        }

        public void ResumeDrawing(Control parent)
        {
            SuspendDrawing(parent, true);
            // Once drawing is back on, the whole control is repainted.
            parent.Refresh();
        }
        #endregion
    }
}
