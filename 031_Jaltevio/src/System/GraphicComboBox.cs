/*
 * Shows the selected item's image in a picture box beside a drop-down button, while a
 * GraphicComboBoxPopup form holds the item list, the selection and one picture box per item. When
 * the popup's selection changes, OnPopup_SelectionChanged copies the chosen image, with
 * transparency applied, into the picture box and then raises this control's own SelectionChanged.
 * The button opens the popup beneath the control. Items, SelectedIndex, SelectedItem and
 * MaxVisibleItems pass straight through to the popup.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Jaltevio.System
{
    public partial class GraphicComboBox : UserControl
    {
        /// <summary>
        /// Created with the control, before the constructor body runs; the popup's own constructor
        /// briefly shows and hides it.
        /// </summary>
        private GraphicComboBoxPopup m_popup = new GraphicComboBoxPopup();
        /// <summary>
        /// Colour made transparent when the selected image is copied into the picture box; it
        /// starts as red, the same as the popup's default.
        /// </summary>
        private Color m_transparentColor = Color.Red;

        public GraphicComboBox()
        {
            InitializeComponent();

            // Handlers are attached after InitializeComponent because the designer creates the
            // button and picture box there.
            this.BackColorChanged += OnGraphicComboBox_BackColorChanged;
            m_popup.SelectionChanged += OnPopup_SelectionChanged;
            this.Resize += OnGraphicComboBox_Resize;
            this.EnabledChanged += OnGraphicComboBox_EnabledChanged;
            m_buttonDown.KeyUp += OnButtonDown_KeyUp;

            // Goes through the popup's list, so the popup's ListChanged handler rebuilds its
            // picture boxes and sets the selection to -1.
            Items.Clear();
        }

        ///////////////////////////////////////////////////////////////////////////////

        private void OnGraphicComboBox_EnabledChanged(object sender, EventArgs e)
        {
            // A disabled control shows a light gray background behind the image instead of its own
            // BackColor.
            m_pictureBox.BackColor = (this.Enabled ? this.BackColor : Color.LightGray);
        }

        ///////////////////////////////////////////////////////////////////////////////

        private void OnGraphicComboBox_BackColorChanged(object sender, EventArgs e)
        {
            m_popup.BackColor = this.BackColor;
        }

        ///////////////////////////////////////////////////////////////////////////////

        private void OnGraphicComboBox_Resize(object sender, EventArgs e)
        {
            // Controls shorter than 28 pixels get the small arrow image and a 24-pixel button;
            // taller ones get the 28-pixel button. At the designer size of 126 by 30, the button
            // is 28 wide at left 126 - 28 - 4 = 94, and the picture box fills the 94 pixels before
            // it.
            m_buttonDown.ImageIndex = (this.Height < 28 ? 1 : 0);
            m_buttonDown.Width = (this.Height < 28 ? 24 : 28);
            m_buttonDown.Left = this.Width - m_buttonDown.Width - 4;
            m_pictureBox.Width = m_buttonDown.Left;

            // Popup rows take the picture box's size, so each entry matches the displayed image;
            // the popup lays itself out again on this assignment.
            m_popup.ImageSize = ImageSize;
        }

        ///////////////////////////////////////////////////////////////////////////////

        private void OnButtonDown_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
            {
                // With no selection (-1), Down picks the first item; Up stops at 0. Each step
                // raises the popup's SelectionChanged, which updates the image here.
                if (SelectedIndex < Items.Count - 1)
                {
                    SelectedIndex += 1;
                }
            }
            if (e.KeyCode == Keys.Up)
            {
                if (SelectedIndex > 0)
                {
                    SelectedIndex -= 1;
                }
            }
        }

        ///////////////////////////////////////////////////////////////////////////////

        private void OnPopup_SelectionChanged(object sender, EventArgs e)
        {
            this.SuspendLayout();

            // Covers -1 and any index that no longer points into the list.
            if (m_popup.SelectedIndex < 0 || m_popup.SelectedIndex > Items.Count - 1)
            {
                m_pictureBox.Image = null;
            }
            else
            {
                // Works on a copy so that MakeTransparent leaves the item's own Image unchanged.
                Bitmap bm = new Bitmap(m_popup.Items[m_popup.SelectedIndex].Image);
                bm.MakeTransparent(m_transparentColor);
                m_pictureBox.Image = bm;
            }

            this.ResumeLayout();

            // Raised after the new image is in place, so handlers see the updated picture.
            if (SelectionChanged != null) SelectionChanged(this, new EventArgs());
        }

        ///////////////////////////////////////////////////////////////////////////////

        private void OnButtonDown_Click(object sender, EventArgs e)
        {
            this.SuspendLayout();

            // The popup stores the cursor's screen position when it loses focus. If that point
            // lies on the button, the popup was closed by this same click, so it is not reopened.
            Point pt = m_buttonDown.PointToClient(m_popup.CursorPosition);
            if (!(pt.X >= 0 && pt.X <= m_buttonDown.Width && pt.Y >= 0 && pt.Y <= m_buttonDown.Height))
            {
                // Screen point just below the control's bottom edge, one pixel to its left.
                m_popup.Location = this.PointToScreen(new Point(-1, this.Height));
                m_popup.Show();
            }

            this.ResumeLayout();

            // Reset to (-1, -1) so that an old position cannot block the next click.
            m_popup.CursorPosition = new Point(-1, -1);
        }


        ///////////////////////////////////////////////////////////////////////////////
        // PUBLIC
        ///////////////////////////////////////////////////////////////////////////////

        public event EventHandler SelectionChanged;

        public Size ImageSize
        {
            get
            {
                return m_pictureBox.Size;
            }
        }

        public Color TransparentColor
        {
            get
            {
                return m_transparentColor;
            }
            set
            {
                m_transparentColor = value;

                this.SuspendLayout();

                m_popup.UpdateTransparentColor(m_pictureBox);

                this.ResumeLayout();

                // The popup's setter applies transparency again to each of its picture boxes.
                m_popup.TransparentColor = value;
            }
        }

        /// <summary>
        /// The popup raises values below 1 to 1 and resizes itself.
        /// </summary>
        public int MaxVisibleItems
        {
            get
            {
                return m_popup.MaxVisibleItems;
            }
            set 
            {
                m_popup.MaxVisibleItems = value;
            }
        }

        /// <summary>
        /// Setting the current value again raises nothing; indexes past the last item become -1 in
        /// the popup.
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                return m_popup.SelectedIndex;
            }
            set
            {
                m_popup.SelectedIndex = value;
            }
        }

        public GraphicComboBoxItem SelectedItem
        {
            get
            {
                return m_popup.SelectedItem;
            }
        }

        /// <summary>
        /// This is the popup's live list: any change rebuilds every popup entry and clears the
        /// selection to -1.
        /// </summary>
        public BindingList<GraphicComboBoxItem> Items
        {
            get
            {
                return m_popup.Items;
            }
        }
    }

    // The GraphicComboBoxItem is the item class
    // for the GraphicComboBox which contains the
    // elements in its pictureboxes.

    public class GraphicComboBoxItem
    {
        // The image of the item
        public Image Image = null;
        // The string used for tooltip
        public string TooltipString = "";
        // The word tag of the item
        public string Name = "";

        /// <summary>
        /// Items whose Image is null get no entry in the popup.
        /// </summary>
        public GraphicComboBoxItem(Image image)
        {
            Image = image;
        }
        public GraphicComboBoxItem(Image image, string tooltipString)
        {
            Image = image;
            TooltipString = tooltipString;
        }
        public GraphicComboBoxItem(Image image, string tooltipString, string name)
        {
            Image = image;
            TooltipString = tooltipString;
            Name = name;
        }
    }
}
