// Stand-in for ComponentOne C1.Win.C1FlexGrid (not served by any registry): a plain grid control with only the members the project calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid
{
    public enum FocusRectEnum { None, Light, Heavy, Solid, Raised, Inset }
    public enum SelectionModeEnum { Default, Cell, CellRange, Row, Column, ListBox, RowRange, ColumnRange, MultiRange }
    public enum AllowFreezingEnum { None, Columns, Rows, Both }
    [Flags] public enum SortFlags { None = 0, Ascending = 1, Descending = 2, AsDisplayed = 4, IgnoreCase = 8, UseColSort = 16 }

    public class CellStyle
    {
        public string Name { get; set; }
        public Color ForeColor { get; set; } = SystemColors.WindowText;
        public Color BackColor { get; set; } = SystemColors.Window;
    }

    public class CellStyleCollection
    {
        private readonly Dictionary<string, CellStyle> m_styles = new Dictionary<string, CellStyle>();
        /// <summary>Named styles are made on first use, like the grid's custom styles.</summary>
        public CellStyle this[string name]
        {
            get
            {
                CellStyle style;
                if (!m_styles.TryGetValue(name, out style)) m_styles[name] = style = new CellStyle { Name = name };
                return style;
            }
        }
    }

    /// <summary>A row or column of the grid.</summary>
    public abstract class RowCol
    {
        internal C1FlexGrid m_grid;
        public object UserData { get; set; }
        public bool Visible { get; set; } = true;
        public bool Selected { get; set; }
        public bool AllowEditing { get; set; } = true;
        public bool AllowMerging { get; set; }
        public bool AllowDragging { get; set; } = true;
        public bool AllowResizing { get; set; } = true;
        public bool AllowSorting { get; set; } = true;
        public CellStyle Style { get; set; }
        public abstract int Index { get; }
    }

    public class Row : RowCol
    {
        public override int Index { get { return m_grid.Rows.IndexOf(this); } }
        public object this[int col]
        {
            get { return m_grid[Index, col]; }
            set { m_grid[Index, col] = value; }
        }
        public object this[string col]
        {
            get { return m_grid[Index, col]; }
            set { m_grid[Index, col] = value; }
        }
    }

    public class Column : RowCol
    {
        private int m_width = -1;
        public string Name { get; set; }
        /// <summary>The column's cell in the first fixed row, its header, as the grid's data there.</summary>
        public string Caption
        {
            get { return m_grid.Rows.Fixed > 0 && m_grid.Rows.Count > 0 ? m_grid[0, Index] as string : null; }
            set { if (m_grid.Rows.Fixed > 0 && m_grid.Rows.Count > 0) m_grid[0, Index] = value; }
        }
        public Type DataType { get; set; }
        public override int Index { get { return m_grid.Cols.IndexOf(this); } }
        public int Width { get { return m_width < 0 ? m_grid.Cols.DefaultSize : m_width; } set { m_width = value; } }
        /// <summary>Right edge in client pixels of the visible columns up to this one.</summary>
        public int Right
        {
            get
            {
                int x = 0;
                for (int i = 0; i <= Index; i++) if (m_grid.Cols[i].Visible) x += m_grid.Cols[i].Width;
                return x;
            }
        }
    }

    public abstract class RowColCollection<T> : IEnumerable<T> where T : RowCol, new()
    {
        internal readonly List<T> m_items = new List<T>();
        internal readonly C1FlexGrid m_grid;
        internal RowColCollection(C1FlexGrid grid, int defaultSize) { m_grid = grid; DefaultSize = defaultSize; }
        public int DefaultSize { get; set; }
        public int MinSize { get; set; }
        public int Fixed { get; set; }
        public int Frozen { get; set; }
        public int Count
        {
            get { return m_items.Count; }
            set
            {
                while (m_items.Count > value) RemoveAt(m_items.Count - 1);
                while (m_items.Count < value) Add();
            }
        }
        public T this[int index] { get { return m_items[index]; } }
        public T Add() { return Insert(m_items.Count); }
        public T Insert(int index)
        {
            T item = new T { m_grid = m_grid };
            m_items.Insert(index, item);
            m_grid.OnInserted(this is RowCollection, index);
            m_grid.Invalidate();
            return item;
        }
        public void Remove(T item) { int i = m_items.IndexOf(item); if (i >= 0) RemoveAt(i); }
        public void Remove(int index) { RemoveAt(index); }
        internal void RemoveAt(int index)
        {
            m_items.RemoveAt(index);
            m_grid.OnRemoved(this is RowCollection, index);
            m_grid.Invalidate();
        }
        public bool Contains(T item) { return m_items.Contains(item); }
        public int IndexOf(T item) { return m_items.IndexOf(item); }
        public IEnumerator<T> GetEnumerator() { return m_items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return m_items.GetEnumerator(); }
    }

    public class RowCollection : RowColCollection<Row>
    {
        internal RowCollection(C1FlexGrid grid) : base(grid, 17) { }
    }

    public class ColumnCollection : RowColCollection<Column>
    {
        internal ColumnCollection(C1FlexGrid grid) : base(grid, 85) { }
        public Column this[string name] { get { int i = IndexOf(name); return i < 0 ? null : m_items[i]; } }
        public bool Contains(string name) { return IndexOf(name) >= 0; }
        public int IndexOf(string name) { return m_items.FindIndex(c => c.Name == name); }
        public void Remove(string name) { int i = IndexOf(name); if (i >= 0) RemoveAt(i); }
    }

    public class RowColEventArgs : EventArgs
    {
        public RowColEventArgs(int row, int col) { Row = row; Col = col; }
        public int Row { get; }
        public int Col { get; }
        public bool Cancel { get; set; }
    }
    public delegate void RowColEventHandler(object sender, RowColEventArgs e);

    public class BeforeMouseDownEventArgs : EventArgs
    {
        public BeforeMouseDownEventArgs(MouseButtons button, int clicks, int x, int y, int delta) { Button = button; Clicks = clicks; X = x; Y = y; Delta = delta; }
        public MouseButtons Button { get; }
        public int Clicks { get; }
        public int X { get; }
        public int Y { get; }
        public int Delta { get; }
        public bool Cancel { get; set; }
    }
    public delegate void BeforeMouseDownEventHandler(object sender, BeforeMouseDownEventArgs e);

    /// <summary>A plain grid: rows and columns of values, drawn as text cells, with the mouse cell tracked.</summary>
    public class C1FlexGrid : Control, ISupportInitialize
    {
        // Cell values, one list a row, one entry a column.
        private readonly List<List<object>> m_cells = new List<List<object>>();

        public C1FlexGrid()
        {
            Rows = new RowCollection(this);
            Cols = new ColumnCollection(this);
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint, true);
            BackColor = SystemColors.Window;
        }

        public RowCollection Rows { get; }
        public ColumnCollection Cols { get; }
        public CellStyleCollection Styles { get; } = new CellStyleCollection();
        /// <summary>
        /// ColumnInfo and StyleInfo are only stored in this stub, while C1FlexGrid reads these
        /// strings to set up its columns and styles.
        /// </summary>
        public string ColumnInfo { get; set; }
        public string StyleInfo { get; set; }
        public bool ExtendLastCol { get; set; }
        public FocusRectEnum FocusRect { get; set; }
        public SelectionModeEnum SelectionMode { get; set; }
        public AllowFreezingEnum AllowFreezing { get; set; }
        public bool ShowErrors { get; set; }
        public bool ShowSort { get; set; } = true;
        /// <summary>Whether the grid redraws as it changes (ObjectSetView turns it off while it fills the grid).</summary>
        public bool Redraw { get; set; } = true;
        public ScrollBars ScrollBars { get; set; } = ScrollBars.Both;
        public int Row { get; set; } = -1;
        public int Col { get; set; } = -1;
        public int MouseRow { get; private set; } = -1;
        public int MouseCol { get; private set; } = -1;
        /// <summary>The index of the first scrollable row shown (the rows before it, past the fixed ones, are scrolled out).</summary>
        public int TopRow { get; set; }
        public int LeftCol { get; set; }

        public event BeforeMouseDownEventHandler BeforeMouseDown;
        public event RowColEventHandler AfterResizeColumn;

        public void BeginInit() { }
        public void EndInit() { }

        internal void OnInserted(bool row, int index)
        {
            if (row) m_cells.Insert(index, new List<object>());
            else foreach (List<object> r in m_cells) if (index <= r.Count) r.Insert(index, null);
        }

        internal void OnRemoved(bool row, int index)
        {
            if (row) m_cells.RemoveAt(index);
            else foreach (List<object> r in m_cells) if (index < r.Count) r.RemoveAt(index);
        }

        public object this[int row, int col]
        {
            get { List<object> r = m_cells[row]; return col < r.Count ? r[col] : null; }
            set
            {
                List<object> r = m_cells[row];
                while (r.Count <= col) r.Add(null);
                r[col] = value;
                Invalidate();
            }
        }

        public object this[int row, string col]
        {
            get { return this[row, Cols.IndexOf(col)]; }
            set { this[row, Cols.IndexOf(col)] = value; }
        }

        public void AutoSizeCol(int col)
        {
            using (Graphics g = CreateGraphics())
            {
                int width = 20;
                for (int r = 0; r < Rows.Count; r++)
                    width = global::System.Math.Max(width, (int)g.MeasureString(Convert.ToString(this[r, col]) ?? "", Font).Width + 6);
                Cols[col].Width = width;
            }
            AfterResizeColumn?.Invoke(this, new RowColEventArgs(-1, col));
        }

        public void ShowCell(int row, int col)
        {
            int visibleRows = global::System.Math.Max(1, ClientSize.Height / global::System.Math.Max(1, Rows.DefaultSize));
            if (row < TopRow) TopRow = row;
            else if (row >= TopRow + visibleRows) TopRow = row - visibleRows + 1;
            Invalidate();
        }

        /// <summary>
        /// This stub only repaints and draws no sort glyph, whereas C1FlexGrid marks the column's
        /// header with the sort direction.
        /// </summary>
        public void ShowSortAt(SortFlags order, int col) { Invalidate(); }

        /// <summary>Sorts the scrollable rows (those past the fixed ones) with the comparer, keeping their values.</summary>
        public void Sort(IComparer comparer)
        {
            int first = Rows.Fixed;
            List<Row> rows = Rows.m_items.GetRange(first, Rows.Count - first);
            List<List<object>> cells = new List<List<object>>();
            foreach (Row r in rows) cells.Add(m_cells[r.Index]);
            Dictionary<Row, List<object>> map = new Dictionary<Row, List<object>>();
            for (int i = 0; i < rows.Count; i++) map[rows[i]] = cells[i];
            // Stable: equal rows keep their order.
            List<Row> sorted = new List<Row>(rows);
            sorted = new List<Row>(global::System.Linq.Enumerable.OrderBy(sorted, r => r, Comparer<Row>.Create((a, b) => comparer.Compare(a, b))));
            for (int i = 0; i < sorted.Count; i++)
            {
                Rows.m_items[first + i] = sorted[i];
                m_cells[first + i] = map[sorted[i]];
            }
            Invalidate();
        }

        private void HitTest(int x, int y, out int row, out int col)
        {
            row = -1; col = -1;
            int r = y / global::System.Math.Max(1, Rows.DefaultSize);
            r = r < Rows.Fixed ? r : r + global::System.Math.Max(TopRow, Rows.Fixed) - Rows.Fixed;
            if (r >= 0 && r < Rows.Count) row = r;
            int left = 0;
            for (int c = 0; c < Cols.Count; c++)
            {
                if (!Cols[c].Visible) continue;
                if (x >= left && x < left + Cols[c].Width) { col = c; break; }
                left += Cols[c].Width;
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            int row, col;
            HitTest(e.X, e.Y, out row, out col);
            MouseRow = row; MouseCol = col;
            BeforeMouseDownEventArgs args = new BeforeMouseDownEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta);
            BeforeMouseDown?.Invoke(this, args);
            if (args.Cancel) return;
            Row = row; Col = col;
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            int row, col;
            HitTest(e.X, e.Y, out row, out col);
            MouseRow = row; MouseCol = col;
            base.OnMouseMove(e);
        }

        /// <summary>The Paint event comes first, so the cells that its handlers set are those drawn.</summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int h = global::System.Math.Max(1, Rows.DefaultSize);
            int y = 0;
            for (int r = 0; r < Rows.Count && y < ClientSize.Height; r++)
            {
                if (r >= Rows.Fixed && r < TopRow) continue;
                if (!Rows[r].Visible) continue;
                int x = 0;
                for (int c = 0; c < Cols.Count; c++)
                {
                    Column column = Cols[c];
                    if (!column.Visible) continue;
                    Rectangle cell = new Rectangle(x, y, column.Width, h);
                    bool header = r < Rows.Fixed;
                    object value = header && this[r, c] == null ? column.Caption : this[r, c];
                    bool selected = Rows[r].Selected || column.Selected;
                    e.Graphics.FillRectangle(header ? SystemBrushes.Control : selected ? SystemBrushes.Highlight : SystemBrushes.Window, cell);
                    e.Graphics.DrawRectangle(SystemPens.ControlDark, cell);
                    TextRenderer.DrawText(e.Graphics, Convert.ToString(value), Font, cell, selected && !header ? SystemColors.HighlightText : (column.Style ?? Rows[r].Style)?.ForeColor ?? ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                    x += column.Width;
                }
                y += h;
            }
        }
    }
}
