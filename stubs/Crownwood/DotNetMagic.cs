// Stand-in for Crownwood DotNetMagic (Crownwood.DotNetMagic.*; not served by any registry): plain tree, tab and title bar controls with only the members the project calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Crownwood.DotNetMagic.Common
{
    public enum VisualStyle { IDE, Plain, Office2003, IDE2005, Office2007Blue, Office2007Silver, Office2007Black, MediaPlayerBlue }

    /// <summary>Points and sizes to and from text, as "x,y" and "width,height" in invariant digits.</summary>
    public static class ConversionHelper
    {
        public static string PointToString(Point p) { return string.Format(global::System.Globalization.CultureInfo.InvariantCulture, "{0},{1}", p.X, p.Y); }
        public static string SizeToString(Size sz) { return string.Format(global::System.Globalization.CultureInfo.InvariantCulture, "{0},{1}", sz.Width, sz.Height); }
        public static Point StringToPoint(string s) { int[] v = Pair(s); return new Point(v[0], v[1]); }
        public static Size StringToSize(string s) { int[] v = Pair(s); return new Size(v[0], v[1]); }

        private static int[] Pair(string s)
        {
            string[] parts = s.Split(',');
            if (parts.Length != 2) throw new FormatException(s);
            return new[] { int.Parse(parts[0].Trim(), global::System.Globalization.CultureInfo.InvariantCulture), int.Parse(parts[1].Trim(), global::System.Globalization.CultureInfo.InvariantCulture) };
        }
    }
}

namespace Crownwood.DotNetMagic.Docking
{
    /// <summary>The docking part of DotNetMagic; the project names its namespace only.</summary>
    internal static class NamespaceHolder { }
}

namespace Crownwood.DotNetMagic.Controls
{
    using Crownwood.DotNetMagic.Common;

    public enum CheckStates { None, CheckBox, TwoStateCheck, ThreeStateCheck, Radio }
    public enum CheckState { Unchecked, Checked, Partial }
    public enum ScrollVisibility { Never, Always, Auto }
    public enum LineBoxVisibility { Nowhere, Everywhere, OnlyBelowRoot, OnlyAtRoot }
    public enum GradientColoring { None, Office, LightBackToBackground, BackgroundToLightBack }
    public enum GradientDirection { None, Easterly, Westerly, Northerly, Southerly }
    public enum OfficeStyle { None, Light, LightWhite, LightEnhanced, Dark, DarkWhite, DarkEnhanced, SoftWhite, SoftEnhanced }

    public class NodeEventArgs : EventArgs
    {
        public NodeEventArgs(Node node) { Node = node; }
        public Node Node { get; }
    }
    public delegate void NodeEventHandler(TreeControl tc, NodeEventArgs e);

    public class CancelNodeEventArgs : CancelEventArgs
    {
        public CancelNodeEventArgs(Node node) { Node = node; }
        public Node Node { get; }
    }
    public delegate void CancelNodeEventHandler(TreeControl tc, CancelNodeEventArgs e);

    public class NodeCollection : List<Node>
    {
        private readonly Node m_parent;
        internal TreeControl m_tree;
        internal NodeCollection(Node parent) { m_parent = parent; }
        public new void Add(Node node) { node.m_parent = m_parent; node.m_tree = m_tree ?? m_parent?.m_tree; base.Add(node); Changed(); }
        public new void AddRange(IEnumerable<Node> nodes) { foreach (Node n in nodes) Add(n); }
        public new void Insert(int index, Node node) { node.m_parent = m_parent; node.m_tree = m_tree ?? m_parent?.m_tree; base.Insert(index, node); Changed(); }
        public new void Clear() { base.Clear(); Changed(); }
        public new bool Remove(Node node) { bool removed = base.Remove(node); Changed(); return removed; }
        private void Changed() { (m_tree ?? m_parent?.m_tree)?.Invalidate(); }
    }

    public class Node
    {
        internal Node m_parent;
        internal TreeControl m_tree;
        private CheckState m_checkState;

        public Node() : this("") { }
        public Node(string text) { Text = text; Nodes = new NodeCollection(this); }

        public string Text { get; set; }
        public object Tag { get; set; }
        public object Key { get; set; }
        public Color ForeColor { get; set; } = Color.Empty;
        public Color BackColor { get; set; } = Color.Empty;
        public Font NodeFont { get; set; }
        public bool Visible { get; set; } = true;
        public bool Expanded { get; set; }
        public NodeCollection Nodes { get; }
        public Node Parent { get { return m_parent; } }
        public TreeControl TreeControl { get { return m_tree ?? m_parent?.TreeControl; } }
        public event EventHandler CheckStateChanged;

        public bool Checked { get { return m_checkState == CheckState.Checked; } set { CheckState = value ? CheckState.Checked : CheckState.Unchecked; } }
        public CheckState CheckState
        {
            get { return m_checkState; }
            set
            {
                if (m_checkState == value) return;
                TreeControl tree = TreeControl;
                if (tree != null && !tree.RaiseBeforeCheck(this)) return;
                m_checkState = value;
                CheckStateChanged?.Invoke(this, EventArgs.Empty);
                tree?.RaiseAfterCheck(this);
                tree?.Invalidate();
            }
        }

        public void Select() { TreeControl tree = TreeControl; if (tree != null) tree.SelectedNode = this; }
        public void Expand() { Expanded = true; TreeControl?.Invalidate(); }
        public void Collapse() { Expanded = false; TreeControl?.Invalidate(); }
    }

    /// <summary>A plain tree: nodes drawn one a line, indented by level, with check boxes when asked; a click selects, a click on the box checks.</summary>
    public class TreeControl : Control
    {
        private const int RowHeight = 18, Indent = 16, BoxSize = 12;
        private Node m_selectedNode;

        public TreeControl()
        {
            Nodes = new NodeCollection(null) { m_tree = this };
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.Selectable, true);
            BackColor = SystemColors.Window;
        }

        public NodeCollection Nodes { get; }
        public CheckStates CheckStates { get; set; }
        public ScrollVisibility HorizontalScrollbar { get; set; }
        public ScrollVisibility VerticalScrollbar { get; set; }
        public LineBoxVisibility LineVisibility { get; set; }
        public LineBoxVisibility BoxVisibility { get; set; }
        public bool AutoEdit { get; set; }
        public bool CanUserExpandCollapse { get; set; } = true;
        public short ColumnWidth { get; set; }
        public bool IgnoreEnsureDisplayedH { get; set; }
        /// <summary>
        /// LabelEdit is only stored in this stub, which never lets the user edit a node's text in
        /// place, unlike the DotNetMagic tree.
        /// </summary>
        public bool LabelEdit { get; set; }
        public Node FocusNode { get; set; }
        public Color HotBackColor { get; set; }
        public Color HotForeColor { get; set; }
        public Color SelectedNoFocusBackColor { get; set; }
        public VisualStyle Style { get; set; }
        public List<Node> SelectedNodes { get; } = new List<Node>();
        public event NodeEventHandler AfterSelect;
        public event NodeEventHandler AfterCheck;
        public event CancelNodeEventHandler BeforeCheck;

        public Node SelectedNode
        {
            get { return m_selectedNode; }
            set
            {
                if (m_selectedNode == value) return;
                m_selectedNode = value;
                SelectedNodes.Clear();
                if (value != null) SelectedNodes.Add(value);
                Invalidate();
                if (value != null) AfterSelect?.Invoke(this, new NodeEventArgs(value));
            }
        }

        internal bool RaiseBeforeCheck(Node node)
        {
            CancelNodeEventArgs e = new CancelNodeEventArgs(node);
            BeforeCheck?.Invoke(this, e);
            return !e.Cancel;
        }

        internal void RaiseAfterCheck(Node node) { AfterCheck?.Invoke(this, new NodeEventArgs(node)); }

        public void ExpandAll() { Walk(Nodes, 0, (n, l) => n.Expanded = true); Invalidate(); }
        public void CollapseAll() { Walk(Nodes, 0, (n, l) => n.Expanded = false); Invalidate(); }

        private static void Walk(NodeCollection nodes, int level, Action<Node, int> visit)
        {
            foreach (Node n in nodes)
            {
                visit(n, level);
                Walk(n.Nodes, level + 1, visit);
            }
        }

        // The nodes shown, in drawing order, with their level.
        private List<KeyValuePair<Node, int>> Shown()
        {
            List<KeyValuePair<Node, int>> shown = new List<KeyValuePair<Node, int>>();
            Action<NodeCollection, int> add = null;
            add = (nodes, level) =>
            {
                foreach (Node n in nodes)
                {
                    if (!n.Visible) continue;
                    shown.Add(new KeyValuePair<Node, int>(n, level));
                    if (n.Expanded) add(n.Nodes, level + 1);
                }
            };
            add(Nodes, 0);
            return shown;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            List<KeyValuePair<Node, int>> shown = Shown();
            int i = e.Y / RowHeight;
            if (i < shown.Count)
            {
                Node node = shown[i].Key;
                int left = shown[i].Value * Indent;
                // A click on a parent's indent toggles it even when CanUserExpandCollapse is
                // false, because nothing in this stub reads that flag.
                if (e.X >= left && e.X < left + Indent && node.Nodes.Count > 0) { node.Expanded = !node.Expanded; Invalidate(); }
                else if (CheckStates != CheckStates.None && e.X >= left + Indent && e.X < left + Indent + BoxSize) node.Checked = !node.Checked;
                else SelectedNode = node;
            }
            base.OnMouseDown(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            List<KeyValuePair<Node, int>> shown = Shown();
            for (int i = 0; i < shown.Count; i++)
            {
                Node node = shown[i].Key;
                int x = shown[i].Value * Indent, y = i * RowHeight;
                if (node.Nodes.Count > 0) e.Graphics.DrawString(node.Expanded ? "-" : "+", Font, Brushes.Black, x + 2, y + 2);
                x += Indent;
                if (CheckStates != CheckStates.None)
                {
                    ControlPaint.DrawCheckBox(e.Graphics, x, y + 3, BoxSize, BoxSize, node.Checked ? ButtonState.Checked : ButtonState.Normal);
                    x += BoxSize + 4;
                }
                Rectangle text = new Rectangle(x, y, ClientSize.Width - x, RowHeight);
                bool selected = SelectedNodes.Contains(node);
                if (selected) e.Graphics.FillRectangle(SystemBrushes.Highlight, text);
                TextRenderer.DrawText(e.Graphics, node.Text, node.NodeFont ?? Font, text, selected ? SystemColors.HighlightText : node.ForeColor.IsEmpty ? ForeColor : node.ForeColor, TextFormatFlags.VerticalCenter);
            }
            base.OnPaint(e);
        }
    }

    public class TabPage : Panel
    {
        private Control m_control;
        public TabPage() : this("") { }
        public TabPage(string title) : this(title, null) { }
        public TabPage(string title, Control control) { Title = title; Control = control; }
        public string Title { get { return Text; } set { Text = value; Parent?.Invalidate(); } }
        public Control Control
        {
            get { return m_control; }
            set
            {
                if (m_control != null) Controls.Remove(m_control);
                m_control = value;
                if (value != null) { value.Dock = DockStyle.Fill; Controls.Add(value); }
            }
        }
    }

    public class TabPageCollection : IEnumerable<TabPage>
    {
        private readonly List<TabPage> m_pages = new List<TabPage>();
        private readonly TabControl m_owner;
        internal TabPageCollection(TabControl owner) { m_owner = owner; }
        public int Count { get { return m_pages.Count; } }
        public TabPage this[int index] { get { return m_pages[index]; } }
        public void Add(TabPage page) { Insert(m_pages.Count, page); }
        public void Insert(int index, TabPage page) { m_pages.Insert(index, page); m_owner.OnPagesChanged(page, true); }
        public void Remove(TabPage page) { if (m_pages.Remove(page)) m_owner.OnPagesChanged(page, false); }
        public void RemoveAt(int index) { Remove(m_pages[index]); }
        public void Clear() { while (m_pages.Count > 0) RemoveAt(m_pages.Count - 1); }
        public bool Contains(TabPage page) { return m_pages.Contains(page); }
        public int IndexOf(TabPage page) { return m_pages.IndexOf(page); }
        public IEnumerator<TabPage> GetEnumerator() { return m_pages.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return m_pages.GetEnumerator(); }
    }

    public delegate void SelectTabHandler(TabControl sender, TabPage oldPage, TabPage newPage);

    /// <summary>A plain tab control: a strip of page titles on top, the selected page below it.</summary>
    public class TabControl : Control
    {
        private const int StripHeight = 22, TabWidth = 100;
        private int m_selectedIndex = -1;

        public TabControl()
        {
            TabPages = new TabPageCollection(this);
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        public TabPageCollection TabPages { get; }
        public VisualStyle Style { get; set; }
        public OfficeStyle OfficeStyle { get; set; }
        public bool OfficeDockSides { get; set; }
        public bool ShowDropSelect { get; set; }
        public bool TextTips { get; set; }
        public bool HideTabsMode { get; set; }
        public bool BoldSelectedPage { get; set; }
        public bool ShowArrows { get; set; }
        public bool ShrinkPagesToFit { get; set; }
        public event SelectTabHandler SelectionChanged;

        public TabPage SelectedTab { get { return m_selectedIndex >= 0 && m_selectedIndex < TabPages.Count ? TabPages[m_selectedIndex] : null; } }

        public int SelectedIndex
        {
            get { return m_selectedIndex; }
            set
            {
                if (value < -1 || value >= TabPages.Count || value == m_selectedIndex) return;
                TabPage old = SelectedTab;
                m_selectedIndex = value;
                foreach (TabPage page in TabPages) page.Visible = page == SelectedTab;
                Invalidate();
                OnSelectionChanged(old, SelectedTab);
            }
        }

        protected virtual void OnSelectionChanged(TabPage oldPage, TabPage newPage)
        {
            SelectionChanged?.Invoke(this, oldPage, newPage);
        }

        /// <summary>Called after a page was moved to another place in the strip (this plain control moves none itself).</summary>
        protected virtual void OnPageMoved(TabPage page, int newIndex)
        {
        }

        internal void OnPagesChanged(TabPage page, bool added)
        {
            if (added)
            {
                page.Visible = false;
                page.SetBounds(0, StripHeight, ClientSize.Width, global::System.Math.Max(0, ClientSize.Height - StripHeight));
                page.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                Controls.Add(page);
                if (m_selectedIndex < 0) SelectedIndex = 0;
            }
            else
            {
                Controls.Remove(page);
                TabPage selected = null;
                foreach (TabPage p in TabPages) if (p.Visible) selected = p;
                m_selectedIndex = -1;
                if (selected != null) m_selectedIndex = TabPages.IndexOf(selected);
                else if (TabPages.Count > 0) SelectedIndex = 0;
            }
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Y < StripHeight && e.X / TabWidth < TabPages.Count) SelectedIndex = e.X / TabWidth;
            base.OnMouseDown(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            for (int i = 0; i < TabPages.Count; i++)
            {
                Rectangle tab = new Rectangle(i * TabWidth, 0, TabWidth, StripHeight);
                e.Graphics.FillRectangle(i == m_selectedIndex ? SystemBrushes.Window : SystemBrushes.Control, tab);
                e.Graphics.DrawRectangle(SystemPens.ControlDark, tab);
                TextRenderer.DrawText(e.Graphics, TabPages[i].Title, Font, tab, ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
            base.OnPaint(e);
        }
    }

    /// <summary>A button shown on a title bar.</summary>
    public class TitleButton : Button
    {
        public TitleButton()
        {
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderSize = 0;
            Size = new Size(18, 18);
            Dock = DockStyle.Right;
        }
    }

    public class TitleButtonCollection : IEnumerable<TitleButton>
    {
        private readonly List<TitleButton> m_buttons = new List<TitleButton>();
        private readonly TitleBar m_owner;
        internal TitleButtonCollection(TitleBar owner) { m_owner = owner; }
        public int Count { get { return m_buttons.Count; } }
        public TitleButton this[int index] { get { return m_buttons[index]; } }
        public void Add(TitleButton button) { Insert(m_buttons.Count, button); }
        /// <summary>The button is itself the control the bar shows for it: its Tag names it, as the bar's controls' Tags do.</summary>
        public void Insert(int index, TitleButton button) { m_buttons.Insert(index, button); button.Tag = button; m_owner.Controls.Add(button); }
        public void Remove(TitleButton button) { if (m_buttons.Remove(button)) m_owner.Controls.Remove(button); }
        public bool Contains(TitleButton button) { return m_buttons.Contains(button); }
        public IEnumerator<TitleButton> GetEnumerator() { return m_buttons.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return m_buttons.GetEnumerator(); }
    }

    /// <summary>A plain title bar: image, text, and title buttons on the right; shaded when active.</summary>
    public class TitleBar : Control
    {
        private bool m_active;
        private global::System.Drawing.Image m_image;

        public TitleBar()
        {
            TitleButtons = new TitleButtonCollection(this);
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            Height = 20;
        }

        public TitleButtonCollection TitleButtons { get; }
        public VisualStyle Style { get; set; }
        public GradientDirection GradientDirection { get; set; }
        public GradientColoring GradientColoring { get; set; }
        public Color MouseOverColor { get; set; }
        public bool Active { get { return m_active; } set { m_active = value; Invalidate(); } }
        public global::System.Drawing.Image Image { get { return m_image; } set { m_image = value; Invalidate(); } }

        protected override void OnTextChanged(EventArgs e) { Invalidate(); base.OnTextChanged(e); }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.FillRectangle(m_active ? SystemBrushes.ActiveCaption : SystemBrushes.InactiveCaption, ClientRectangle);
            int x = 2;
            if (m_image != null) { e.Graphics.DrawImage(m_image, x, (Height - m_image.Height) / 2, m_image.Width, m_image.Height); x += m_image.Width + 2; }
            TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(x, 0, Width - x, Height), m_active ? SystemColors.ActiveCaptionText : SystemColors.InactiveCaptionText, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            base.OnPaint(e);
        }
    }
}
