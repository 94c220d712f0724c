/*
 * A borderless, topmost form that lists items as a vertical stack of picture boxes inside a panel
 * that scrolls by whole rows. Every change to Items rebuilds all the boxes, and each add or remove
 * calls RefreshAll, which sizes the form, panels and scroll bar from ImageSize and
 * MaxVisibleItems. Clicking a box hides the form and sets SelectedIndex, which raises
 * SelectionChanged. Losing focus records the cursor position in CursorPosition and hides the form.
 * The owning control reads that position to tell a closing click from an opening one.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Jaltevio.System
{
    public partial class GraphicComboBoxPopup : Form
    {
        ///////////////////////////////////////////////////////////////////////////////

        // Internal variables
        private int m_maxVisibleItems = 4;
        /// <summary>
        /// -1 means no selection.
        /// </summary>
        private int m_selectedIndex = -1;
        /// <summary>
        /// Height and width of each row; the constructor sets 80 by 28, and the owner replaces this
        /// when it resizes.
        /// </summary>
        private Size m_imageSize;
        /// <summary>
        /// Handed out as-is through Items, so callers edit this list directly.
        /// </summary>
        private BindingList<GraphicComboBoxItem> m_items = 
            new BindingList<GraphicComboBoxItem>();
        private Color m_transparentColor = Color.Red;

        /// <summary>
        /// Screen position of the cursor when the form last lost focus; the owner reads it and
        /// resets it.
        /// </summary>
        public Point CursorPosition;

        ///////////////////////////////////////////////////////////////////////////////

        public GraphicComboBoxPopup()
        {
            InitializeComponent();
            m_imageSize.Height = 28;
            m_imageSize.Width = 80;

            this.LostFocus += OnGraphicComboPopup_LostFocus;
            m_items.ListChanged += OnItems_ListChanged;

            // With manual start position, the form is moved far left before this Show and Hide
            // pair, which creates the form and its window handle.
            this.Left = -1000;
            Show();
            Hide();
        }

        private void OnItems_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Any kind of change, whether an add, a remove, an item change or a reset, leads to a
            // full rebuild.
            ReloadPictureBoxes();
        }

        private void OnPictureBox_Click(object sender, EventArgs e)
        {
            // Hides first, then selects. Tag holds the item index; clicking the already selected
            // row raises no event.
            this.Hide();
            SelectedIndex = (int)((PictureBox)sender).Tag;
        }

        ///////////////////////////////////////////////////////////////////////////////

        private void OnGraphicComboPopup_LostFocus(object sender, EventArgs e)
        {
            // Cursor.Position is in screen coordinates, which the owner converts to button
            // coordinates.
            CursorPosition = Cursor.Position;
            this.Hide();
        }

        ///////////////////////////////////////////////////////////////////////////////

        private void OnPictureBox_MouseLeave(object sender, EventArgs e)
        {
            ((PictureBox)sender).BackColor = this.BackColor;
        }

        ///////////////////////////////////////////////////////////////////////////////

        private void OnPictureBox_MouseEnter(object sender, EventArgs e)
        {
            ((PictureBox)sender).BackColor = Color.LightGray;
        }

        ///////////////////////////////////////////////////////////////////////////////

        private void OnVScrollBar_ValueChanged(object sender, EventArgs e)
        {
            // Value counts whole rows scrolled: with rows 28 tall, Value 2 puts the panel's top at
            // -56.
            m_panelDown.Top = -m_vScrollBar.Value * ImageSize.Height;
        }

        ///////////////////////////////////////////////////////////////////////////////

        private void ReloadPictureBoxes()
        {
            // Raises SelectionChanged if something was selected, so the owner clears its image.
            SelectedIndex = -1;

            if (m_panelDown.Controls.Count > 0)
            {
                // Removes from the end so that the remaining indexes stay valid.
                for (int i = m_panelDown.Controls.Count - 1; i >= 0; --i)
                    RemovePictureBox(i);
            }

            // Each AddPictureBox also calls RefreshAll, so the layout is recomputed once per item.
            for (int i = 0; i < m_items.Count; i++)
            {
                AddPictureBox(i);
            }
        }

        ///////////////////////////////////////////////////////////////////////////////

        private void RemovePictureBox(int index)
        {
            // Out-of-range indexes are ignored.
            if (index < 0 || index > m_panelDown.Controls.Count - 1) return;

            PictureBox pb = m_panelDown.Controls[index] as PictureBox;
            pb.Click -= OnPictureBox_Click;
            pb.MouseEnter -= OnPictureBox_MouseEnter;
            pb.MouseLeave -= OnPictureBox_MouseLeave;

            // The box's bitmap is the copy made in AddPictureBox, so disposing it leaves the
            // item's Image alone.
            m_panelDown.Controls.RemoveAt(index);
            m_toolTip.SetToolTip(pb, null);
            if (pb.Image != null) pb.Image.Dispose();
            pb.Dispose();
            pb = null;

            RefreshAll();
        }

        ///////////////////////////////////////////////////////////////////////////////

        private void AddPictureBox(int index)
        {
            // An item that is null or has no Image gets no box; later boxes still keep their own
            // item index in Tag, so clicks select the right item.
            if (index < 0 || index > m_items.Count - 1) return;

            GraphicComboBoxItem item = m_items[index];
            if (item == null) return;
            if (item.Image == null) return;

            PictureBox pb = new PictureBox();
            pb.BackColor = this.BackColor;
            pb.Left = 0;
            pb.Size = ImageSize;
            pb.SizeMode = PictureBoxSizeMode.Zoom;
            // Stores the item index, which is read back on click.
            pb.Tag = index;

            // Makes a copy so that MakeTransparent does not change the item's Image; the box owns
            // the copy.
            Bitmap bm = new Bitmap(item.Image);
            bm.MakeTransparent(m_transparentColor);
            pb.Image = bm;

            m_panelDown.Controls.Add(pb);

            m_toolTip.SetToolTip(pb, item.TooltipString);

            pb.Click += OnPictureBox_Click;
            pb.MouseEnter += OnPictureBox_MouseEnter;
            pb.MouseLeave += OnPictureBox_MouseLeave;

            RefreshAll();
        }

        ///////////////////////////////////////////////////////////////////////////////

        private void RefreshAll()
        {
            // The scroll bar is 22 wide for rows shorter than 22 pixels, otherwise 26.
            m_vScrollBar.Width = (ImageSize.Height < 22 ? 22 : 26);

            // Example with rows of 80 by 28, MaxVisibleItems 4 and 6 boxes: the main panel is 80 +
            // 26 + 1 = 107 wide and 28 * 4 = 112 high, and the form is 109 by 113. With no boxes,
            // the heights fall to 1.
            m_panelMain.Width = ImageSize.Width + m_vScrollBar.Width + 1;
            m_panelMain.Height = (
                m_panelDown.Controls.Count > 0 ? 
                    ImageSize.Height * (m_panelDown.Controls.Count < MaxVisibleItems ?
                        m_panelDown.Controls.Count : MaxVisibleItems) :
                    1);
            m_panelMain.BackColor = this.BackColor;

            // Places the scroll bar right after the image column: 107 - 26 - 1 = 80.
            m_vScrollBar.Left = m_panelMain.Width - m_vScrollBar.Width - 1;

            this.Width = m_panelMain.Width + 2;
            this.Height = m_panelMain.Height + 1;

            // The inner panel holds all rows: 6 boxes of 28 make it 168 high, while only 112 show.
            m_panelDown.Height = (m_panelDown.Controls.Count > 0 ? ImageSize.Height * m_panelDown.Controls.Count : 1);
            m_panelDown.Width = ImageSize.Width;

            m_vScrollBar.Visible = m_panelDown.Controls.Count > MaxVisibleItems;

            // Boxes are stacked by their position in the panel, not by Tag.
            for (int i = 0; i < m_panelDown.Controls.Count; i++)
            {
                (m_panelDown.Controls[i] as PictureBox).Top = ImageSize.Height * i;
            }

            RefreshPanelDown();
        }

        ///////////////////////////////////////////////////////////////////////////////

        private void RefreshPanelDown()
        {
            this.SuspendLayout();

            // When all rows fit, the panel is pinned to the top.
            if (MaxVisibleItems >= m_panelDown.Controls.Count)
            {
                m_panelDown.Top = 0;
            }
            else
            {
                m_vScrollBar.Minimum = 0;
                // With 6 boxes and 4 visible, Maximum is 2. Because the designer sets LargeChange
                // to 1, Value can reach 2, giving tops of 0, -28 and -56.
                m_vScrollBar.Maximum = m_panelDown.Controls.Count - MaxVisibleItems;
                m_vScrollBar.Value = 0;
            }

            this.ResumeLayout();
        }

        ///////////////////////////////////////////////////////////////////////////////

        internal void UpdateTransparentColor(PictureBox pb)
        {
            // Replaces the box's image with a copy made transparent in the current colour.
            if (pb.Image != null)
            {
                Bitmap bm = new Bitmap(pb.Image);
                bm.MakeTransparent(m_transparentColor);
                pb.Image = bm;
            }
        }

        ///////////////////////////////////////////////////////////////////////////////
        // PUBLIC
        ///////////////////////////////////////////////////////////////////////////////
        
        // Events
        public event EventHandler SelectionChanged;

        // Properties

        public Color TransparentColor
        {
            get
            {
                return m_transparentColor;
            }
            set
            {
                // Stored first so that UpdateTransparentColor uses the new colour.
                m_transparentColor = value;

                this.SuspendLayout();

                for (int i = 0; i < m_panelDown.Controls.Count; i++)
                {
                    UpdateTransparentColor(m_panelDown.Controls[i] as PictureBox);
                }

                this.ResumeLayout();
            }
        }

        public Size ImageSize
        {
            get
            {
                return m_imageSize;
            }
            set
            {
                m_imageSize = value;

                // Lays everything out again for the new row size.
                RefreshAll();
            }
        }

        public int MaxVisibleItems
        {
            get
            {
                return m_maxVisibleItems;
            }
            set
            {
                m_maxVisibleItems = value;
                // Values below 1 become 1; for example, 0 shows one row.
                if (m_maxVisibleItems < 1) m_maxVisibleItems = 1;

                RefreshAll();
            }
        }

        public int SelectedIndex
        {
            get
            {
                return m_selectedIndex;
            }
            set
            {
                // Repeating the current index raises no event.
                if (m_selectedIndex == value) return;

                m_selectedIndex = value;
                // Indexes past the last item become -1. The bound is Items.Count, not the box
                // count.
                if (m_selectedIndex > m_items.Count - 1) m_selectedIndex = -1;

                // Raised after the value is stored; negative values other than -1 are kept as they
                // are, and SelectedItem returns null for them.
                if (SelectionChanged != null) SelectionChanged(this, new EventArgs());
            }
        }

        public GraphicComboBoxItem SelectedItem
        {
            get
            {
                // Returns null for -1 or any other index outside the list.
                if (SelectedIndex < 0 || SelectedIndex > Items.Count - 1) return null;
                else return Items[SelectedIndex];
            }
        }

        public BindingList<GraphicComboBoxItem> Items
        {
            get
            {
                // The live list; changing it rebuilds every box and resets the selection.
                return m_items;
            }
        }
    }
}
