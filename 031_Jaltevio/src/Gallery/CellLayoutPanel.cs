/*
 * Lays out gallery cells in a flow panel, building one Cell per item through the gallery's cell
 * provider and keeping a dictionary from item to cell beside the panel's child controls. Selection
 * flows both ways: clicks on cells edit the gallery's Selection collection, and that collection's
 * add, remove and clear events set each cell's Selected flag. Cell mouse-down, click and
 * double-click events are hooked when a cell is inserted and unhooked when it is removed or
 * cleared, then forwarded to the gallery view. A shift-click range is measured by child index from
 * a remembered anchor cell.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using Jaltevio.System.Collections;

namespace Jaltevio.Gallery
{
    using Math = global::System.Math;
//////////////////////////////////////////////////////////////////////////
// A panel class that adds the functionality to create cell with the GalleryView 
// cell provider.
//
public class CellLayoutPanel : FlowLayoutPanel, IGalleryLayout
{
#region Constructors 

    public CellLayoutPanel(GalleryView galleryView)
    {
        m_galleryView = galleryView;
        m_galleryView.Selection.ItemAdded += new CollectionEventHandler(OnSelectionItemAdded);
        m_galleryView.Selection.ItemRemoved += new CollectionEventHandler(OnSelectionItemRemoved);
        m_galleryView.Selection.Cleared += new CollectionEventHandler(OnSelectionCleared);
        InitializeComponent();
        this.AutoScroll = true;
    }
#endregion

#region IGalleryLayout Interface Members
    
    ///////////////////////////////////////////////////////////////////////
    /// <summary>
    /// The dictionary containing all the cells
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
    public Dictionary<object, Cell> Cells 
    {   get { return m_cells; }  }

    public Control  Control 
    { 
        get { return this; }  
    }

    ///////////////////////////////////////////////////////////////////////
    /// <summary>
    /// Indicates that this Layout uses cell providers.
    /// </summary>
    public bool UsesCellProvider
    {   get { return true; } }

    public void AddItem(object item)
    {   InsertItem(-1, item); }

    public void InsertItem(int index, object item)
    {    
        // The provider may return null, in which case the item gets no cell and no dictionary
        // entry.
        Cell cell = m_galleryView.CellProvider.BuildCell(m_galleryView, item);
        if (cell != null)
        {
            cell.SuspendLayout();
            // Registers the thumbnail size derived from the cell size in the required metadata, so
            // it must run before ReadLoadedMetaData and RequestUpdatePreview.
            cell.InitializeComponent2();  // Acts like ISupportInitialize.EndInit
            cell.ReadLoadedMetaData(m_galleryView.GetMetaData(item)); // Read any cached metadata.
            cell.ResumeLayout();

            // Dictionary.Add throws if the item already has a cell, before the new cell reaches
            // Controls.
            m_cells.Add(item, cell);
            Controls.Add(cell);
            // An index of -1 or past the end leaves the cell appended; for example, index 2 with 5
            // controls moves the new cell to position 2.
            if (index >= 0 && index < Controls.Count)
                Controls.SetChildIndex(cell, index);
            // Asynchronously request updated of the metadata.
            cell.RequestUpdatePreview();

            this.HandleCellEvents(cell, true);
        }
    }

    public void Clear()
    {
        m_cells.Clear();
        // Each cell is unhooked and cleaned up before the collection is emptied.
        foreach (var ctrl in Controls)
        {
            if (ctrl is Cell)
            {
                this.HandleCellEvents(ctrl as Cell, false);
                (ctrl as Cell).CleanUp();
            }
        }
        Controls.Clear();
        // The anchor is reset so a later shift-click does not measure from a removed cell.
        m_selectionStartCell = null;
    }

    public void RemoveItem(object item)
    {
        // The indexer throws KeyNotFoundException for an item that has no cell, such as one the
        // provider declined.
        Cell cell = m_cells[item];
        this.HandleCellEvents(cell, false);
        cell.CleanUp();
        Controls.Remove(cell);
        m_cells.Remove(item);
    }
#endregion 

#region Event Handlers

    //////////////////////////////////////////////////////////////////////////
    // Event handler to selectively update the cell based on changes of the 
    // item metadata's
    private void OnSelectionItemAdded(object sender, ICollectionEventArgs e) 
    {
        // The selection can hold items with no cell in this panel, so the lookup is guarded.
        if (m_cells.ContainsKey(e.Item))
            m_cells[e.Item].Selected = true;
    }
    //////////////////////////////////////////////////////////////////////////
    private void OnSelectionItemRemoved(object sender, ICollectionEventArgs e) 
    {
        if (m_cells.ContainsKey(e.Item))
            m_cells[e.Item].Selected = false;
    }
    //////////////////////////////////////////////////////////////////////////
    private void OnSelectionCleared(object sender, ICollectionEventArgs e) 
    {
        foreach (KeyValuePair<object, Cell> entry in m_cells)
            entry.Value.Selected = false;
        m_selectionStartCell = null;
    }
    //////////////////////////////////////////////////////////////////////////
    // Synchronize selection changes when a click occurs on any cell.
    //
    private void OnCellMouseDown(object sender, MouseEventArgs e)
    {
        object item = (sender as Cell).Item;
        if (e.Button == MouseButtons.Left) 
        {
            if (m_galleryView.MultiSelect && ((Control.ModifierKeys & Keys.Shift) != 0))
            {
                // Shift without Control replaces the selection with the range; Selection.Clear
                // fires OnSelectionCleared, which nulls the anchor, so it is saved and restored
                // around the call. Shift with Control adds the range to the existing selection.
                if ((Control.ModifierKeys & Keys.Control) == 0)
                {
                    Cell anchor = m_selectionStartCell;
                    m_galleryView.Selection.Clear();
                    m_selectionStartCell = anchor;
                }

                // With no anchor, or one no longer in the panel, the index is -1 and the clicked
                // cell becomes the anchor, so the range is that cell alone. Example: anchor at 3
                // and click at 7 adds items 3 to 7; click at 1 adds items 1 to 3.
                int indexStart = this.Controls.GetChildIndex(m_selectionStartCell, false);                
                int indexNew = this.Controls.GetChildIndex((sender as Cell), false);
                if (indexStart == -1)
                {
                    m_selectionStartCell = (sender as Cell);
                    indexStart = indexNew;
                }
                for (int i = Math.Min(indexStart, indexNew); i <= Math.Max(indexStart, indexNew); i++)
                {
                    Object currentItem = (this.Controls[i] as Cell).Item;
                    if (!m_galleryView.Selection.Contains(currentItem))
                        m_galleryView.Selection.Add(currentItem);
                }
            }
            else if (m_galleryView.MultiSelect && ((Control.ModifierKeys & Keys.Control) != 0))
            {
                // Ctrl-click toggles the clicked item and moves the anchor to it.
                if (m_galleryView.Selection.Contains(item))
                    m_galleryView.Selection.Remove(item);
                else
                    m_galleryView.Selection.Add(item);
                m_selectionStartCell = (sender as Cell);
            }
            else
            {
                m_galleryView.Selection.Clear();
                m_galleryView.Selection.Add(item);
                m_selectionStartCell = (sender as Cell);
            }
        }
        else if (e.Button == MouseButtons.Right) 
        {
            // Right-click keeps an existing selection that already holds the item; otherwise it
            // selects only that item and repaints at once.
            if (!m_galleryView.Selection.Contains(item))
            {
                m_galleryView.Selection.Clear();
                m_galleryView.Selection.Add(item);
                m_galleryView.Refresh();
                m_selectionStartCell = (sender as Cell);
            }
        }
        // The gallery is told of every mouse down, after the selection has been updated.
        m_galleryView.OnItemMouseDown(item, e);
    }

    //////////////////////////////////////////////////////////////////////////
    private void OnCellClick(object sender, EventArgs e) 
    {
        m_galleryView.OnItemClick((sender as Cell).Item, e);
    }

    //////////////////////////////////////////////////////////////////////////
    private void OnCellDoubleClick(object sender, EventArgs e) 
    {
        m_galleryView.OnItemDoubleClick((sender as Cell).Item, e);
    }

    //////////////////////////////////////////////////////////////////////////
    /// Process unselection when mouse is clicked outside of a cell
    protected override void OnMouseDown(MouseEventArgs e)
    {
        // A click on the panel background, outside any cell, clears the selection and reports a
        // mouse down with a null item.
        m_galleryView.Selection.Clear();

        m_galleryView.OnItemMouseDown(null, e);

        base.OnMouseDown(e);
    }
#endregion

#region Protected Methods

    //////////////////////////////////////////////////////////////////////////
    private void HandleCellEvents(Cell cell, bool handle) 
    {
        // Calls with true and false must pair so a removed cell keeps no handler pointing at this
        // panel.
        if (handle)
        {
            cell.MouseDown += this.OnCellMouseDown;
            cell.Click += this.OnCellClick;
            cell.DoubleClick += this.OnCellDoubleClick;
        }
        else
        {
            cell.MouseDown -= this.OnCellMouseDown;
            cell.Click -= this.OnCellClick;
            cell.DoubleClick -= this.OnCellDoubleClick;
        }
    }

    //////////////////////////////////////////////////////////////////////////
    // Clean up any resources being used.
    //
    protected override void Dispose( bool disposing )
    {
        if( disposing && components != null )
        {
            components.Dispose();
        }
        base.Dispose( disposing );
    }
#endregion 

#region Component Designer generated code

    /////////////////////////////////////////////////////////////////////////
    // Required method for Designer support - do not modify
    // the contents of this method with the code editor.
    //
    private void InitializeComponent()
    {
        components = new global::System.ComponentModel.Container();
    }
    #endregion

#region Private Data

    private GalleryView m_galleryView;
    /// <summary>
    /// Keyed by the item objects themselves, so lookups follow the items' equality.
    /// </summary>
    private Dictionary<object, Cell> m_cells = new Dictionary<object, Cell>();
    /// <summary>
    /// Anchor for shift-click ranges; null until a click sets it and again after the selection is
    /// cleared.
    /// </summary>
    private Cell m_selectionStartCell = null;

    private global::System.ComponentModel.IContainer components = null;
    #endregion
}
}
