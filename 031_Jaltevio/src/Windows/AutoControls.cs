/*
 * Supplies three WinForms controls. ArrowButton paints its own hover-aware triangle in place of
 * the normal button face. AutoHideButton is a flat button that shows only while the pointer is
 * over its area of the parent, or while its context menu is open. AutoSizeComboBox widens its
 * drop-down list to fit the longest item, up to the screen's working area. When a wider list would
 * run off the right edge, it moves the list window through the Win32 SetWindowPos call.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Jaltevio.Windows
{
    using Math = global::System.Math;

	/// <summary>
	/// Draws a filled triangle pointing in Direction. The hover colour is used only while the
	/// button is enabled, and ForeColor gives way to DisabledColor when it is disabled.
	/// </summary>
	public class ArrowButton : Button
	{
        #region Public
        [Category("Appearance")]
        [Description("The direction of the arrow")]
        public ArrowButtonDirection Direction
        {
            get 
            {
                return m_direction;
            }
            set 
            {
                m_direction = value;
                // Repaints at once, so the arrow turns as soon as the direction changes.
                Invalidate();
            }
        }

        [Category("Appearance")]
        [Description("The background color when the mouse cursor is inside the control")]
        public Color HoverColor
        {
            get 
            {
                return m_hoverColor; 
            }
            set 
            {
                // Takes effect on the next repaint, such as the one that entering or leaving the
                // button triggers.
                m_hoverColor = value; 
            }
        }

        [Category("Appearance")]
        [Description("The foreground color to use when the control is disabled")]
        public Color DisabledColor
        {
            get 
            {
                return m_disabledColor;
            }
            set 
            {
                m_disabledColor = value;
            }
        }
        #endregion

        #region Private
	    ArrowButtonDirection m_direction = ArrowButtonDirection.abdLeft;
        Color m_hoverColor = SystemColors.Info;
        Color m_disabledColor = SystemColors.InactiveCaption;
	    /// <summary>
	    /// Set by OnMouseEnter and cleared by OnMouseLeave, and read only by OnPaint.
	    /// </summary>
	    bool m_isHover = false;
        #endregion

        #region Public

        //Конструктор класса.
        public ArrowButton()
		{
            // The background fill and the polygon are drawn off-screen first, so the face does not
            // flicker between the two steps.
            DoubleBuffered = true;
            Text = "";
		}

        protected override void OnPaint(PaintEventArgs pevent)
        {
            Graphics g = pevent.Graphics;
            // Hovering over a disabled button keeps BackColor, so the button gives no hover
            // feedback while disabled.
            Color backgroundColor = m_isHover ? (Enabled ? HoverColor : BackColor) : BackColor;
            Color foreground = Enabled ? ForeColor : DisabledColor;
            // base.OnPaint is not called, so this fill replaces the standard button face over the
            // whole client area.
            g.FillRectangle(new SolidBrush(backgroundColor), 0, 0, Width, Height);
            g.SmoothingMode = global::System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            switch (m_direction)
            {
                // Points use integer division. For a 20x20 button they are (5,2), (5,18) and
                // (15,10): a vertical base at a quarter of the width, and the tip at three
                // quarters.
                case ArrowButtonDirection.abdRight:
                    g.FillPolygon(new SolidBrush(foreground), new Point[] { new Point(Width / 4, Height / 10),
                        new Point(Width / 4, 9 * Height / 10), new Point(3 * Width / 4, Height / 2) });
                    break;
                case ArrowButtonDirection.abdLeft:
                    g.FillPolygon(new SolidBrush(foreground), new Point[] { new Point(3 * Width / 4, Height / 10),
                        new Point(3 * Width / 4, 9 * Height / 10), new Point(Width / 4, Height / 2) });
                    break;
                // The base spans 10% to 90% of the width at three quarters of the height, with the
                // tip at the top quarter. abdDown mirrors this vertically.
                case ArrowButtonDirection.abdUp:
                    g.FillPolygon(new SolidBrush(foreground), new Point[] { new Point(Width / 10, 3 * Height / 4),
                        new Point(9 * Width / 10, 3 * Height / 4), new Point(Width / 2, Height / 4) });
                    break;
                case ArrowButtonDirection.abdDown:
                    g.FillPolygon(new SolidBrush(foreground), new Point[] { new Point(Width / 10, Height / 4),
                        new Point(9 * Width / 10, Height / 4), new Point(Width / 2, 3 * Height / 4) });
                    break;
            }
        }

        //Вызывается при входе указателя мыши в поле кнопки.
        protected override void OnMouseEnter(EventArgs e)
        {
            m_isHover = true;
            // The invalidate comes before the base call, so hover state is repainted even if
            // handlers of the base event throw.
            Invalidate(); 
            base.OnMouseEnter (e);
        }

        //Вызывается при выходе указателя мыши за пределы кнопки.
        protected override void OnMouseLeave(EventArgs e)
        {
            m_isHover = false;
            Invalidate(); 
            base.OnMouseLeave (e);
        }
        #endregion
	}

    /// <summary>
    /// Shown only while the pointer is inside its Bounds on the parent, or while a context menu
    /// opened from it is showing. AutoHide set to false keeps it permanently visible.
    /// </summary>
    public class AutoHideButton : Button
    {
        #region Public
        public bool AutoHide
        {
            get
            {
                return m_autoHide;
            }
            set
            {
                m_autoHide = value;
                // Turning AutoHide on hides the button until the parent's next mouse move over its
                // bounds.
                Visible = !m_autoHide;
            }
        }

        /// <summary>
        /// Hides the base property so that the menu's Opened and Closed events are moved to each
        /// new menu. Assignments made through a Button or Control reference skip this wiring,
        /// because the language binds them to the base property.
        /// </summary>
        public new ContextMenuStrip ContextMenuStrip
        {
            get
            {
                return base.ContextMenuStrip;
            }
            set
            {
                if (ContextMenuStrip != null)
                {
                    ContextMenuStrip.Opened -= OnContextMenuStripOpened;
                    ContextMenuStrip.Closed -= OnContextMenuStripClosed;
                }
                base.ContextMenuStrip = value;
                if (ContextMenuStrip != null)
                {
                    ContextMenuStrip.Opened += OnContextMenuStripOpened;
                    ContextMenuStrip.Closed += OnContextMenuStripClosed;
                }
            }
        }

        /// <summary>
        /// Set-only. A null or empty text disposes the ToolTip component, and the next non-empty
        /// text creates a new one.
        /// </summary>
        public string ToolTip
        {
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    if (m_toolTip != null)
                    {
                        m_toolTip.Dispose();
                        m_toolTip = null;
                    }
                }
                else
                {
                    if (m_toolTip == null)
                        m_toolTip = new ToolTip();
                    m_toolTip.SetToolTip(this, value);
                }
            }
        }
        #endregion

        #region Private
		bool m_autoHide = true;
        ToolTip m_toolTip;
        /// <summary>
        /// Keeps OnMouseLeave from hiding the button while its menu is open, since the pointer
        /// leaves the button to reach the menu.
        /// </summary>
        bool m_contextMenuOpened = false;
        #endregion

        #region Public
        public AutoHideButton(Control parent)
		{
            FlatAppearance.BorderSize = 0;
			FlatStyle = FlatStyle.Flat;
			// Parent must not be null. Mouse locations arrive in the parent's client coordinates,
			// the same coordinates as this button's Bounds when it is a child of that parent.
			parent.MouseMove += OnParentMouseMove;
		}

        //Вызывается при перемещении указателя мыши по управляющему элементу.
        void OnParentMouseMove(object sender, global::System.Windows.Forms.MouseEventArgs e)
        {
            // The parent gets no MouseMove while the pointer is over the button itself, so leaving
            // the button is handled by OnMouseLeave instead.
            if (m_autoHide) 
                Visible = Bounds.Contains(e.Location);
        }

        //Вызывается при выходе указателя мыши за пределы этого элемента управления.
        protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave (e);
            if (m_autoHide && !m_contextMenuOpened) 
                Visible = false;
		}

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            // The button's own menu wins. Otherwise the nearest ancestor that has a
            // ContextMenuStrip shows its menu at the cursor. If no ancestor has one, nothing
            // opens.
            if (ContextMenuStrip != null)
            {
                ContextMenuStrip.Show(Cursor.Position);
            }
            else
            {
                Control parent = Parent;
                while (parent != null && parent.ContextMenuStrip == null)
                {
                    parent = parent.Parent;
                }
                if (parent != null)
                {
                    parent.ContextMenuStrip.Show(Cursor.Position);
                }
            }
        }

        void OnContextMenuStripOpened(object sender, EventArgs e)
        {
            m_contextMenuOpened = true;
        }

        void OnContextMenuStripClosed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            m_contextMenuOpened = false;
            if (m_autoHide)
                Visible = Bounds.Contains(Parent.PointToClient(Cursor.Position));
        }
        #endregion
    }

    /// <summary>
    /// Widens the drop-down list to the measured width of the longest item plus scroll-bar room. It
    /// never narrows the list below the control's own width, and it clips the width at the right
    /// edge of the screen's working area.
    /// </summary>
    public class AutoSizeComboBox : ComboBox
    {
        /// <summary>
        /// Tracks the control's current Width, so the drop-down is widened only when the items need
        /// more than that.
        /// </summary>
        private int initialDropDownWidth = 0;
        private const int SWP_NOSIZE = 0x0001;
        /// <summary>
        /// Win32 constants. SWP_NOSIZE tells SetWindowPos to keep the window's size.
        /// WM_CTLCOLORLISTBOX reaches the combo box with the list window's handle in LParam.
        /// </summary>
        private const uint WM_CTLCOLORLISTBOX = 0x0134;

        // PInvoke
        [DllImport("user32.dll")]
        private static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

        public AutoSizeComboBox()
        {
            initialDropDownWidth = Width;
            // The first measurement waits for the handle, because CreateGraphics and PointToScreen
            // need a real window.
            HandleCreated += OnHandleCreated;
        }

        void OnHandleCreated(object sender, EventArgs e)
        {
            UpdateDropDownWidth();
        }

        private void UpdateDropDownWidth()
        {
            Graphics g = CreateGraphics();
            float maxStringWidth = 0.0F;
            foreach (object o in Items)
            {
                // Each item is measured through its ToString with the control's font. With no
                // items the width stays 0, and it is 10 after the padding.
                maxStringWidth = Math.Max(maxStringWidth, g.MeasureString(o.ToString(), Font).Width);
            }
            // Add room for the vertical scrollbar, considering it will almost always be shown.
            maxStringWidth += 10;

            // Uses banker's rounding: 87.6 gives 88, 87.5 gives 88 and 86.5 gives 86.
            int requestedWidth = (int)decimal.Round((decimal)maxStringWidth, 0);

            // Don't offer more space than is available.
            int leftPosition = PointToScreen(new Point(0, 0)).X;
            Rectangle rect = Screen.GetWorkingArea(this);
            // For example, with the control's left edge at 1800, a working area from 0 to 1920 and
            // a requested width of 200, the width becomes 120.
            if (leftPosition + requestedWidth > rect.Left + rect.Width)
            {
                requestedWidth = rect.Left + rect.Width - leftPosition;
            }

            // When the clipped width is not above the control width, DropDownWidth keeps whatever
            // value it already had.
            if (requestedWidth > initialDropDownWidth)
            {
                DropDownWidth = requestedWidth;
            }

            g.Dispose();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            initialDropDownWidth = Width;
        }

        protected override void OnDropDown(EventArgs e)
        {
            // Measures again just before opening, so items added since the last measurement are
            // taken into account.
            UpdateDropDownWidth();
            base.OnDropDown(e);
        }

        // Message handler to adjust the combobox' dropdown list position when it needs extra width.
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_CTLCOLORLISTBOX)
            {
                // The dropdown list window is displayed.
                int leftPosition = PointToScreen(new Point(0, 0)).X;
                Rectangle rect = Screen.GetWorkingArea(this);
                if (leftPosition + DropDownWidth > rect.Left + rect.Width)
                {
                    // Move the dropdown list window's left edge to align with the combobox left edge.
                    Rectangle r = RectangleToScreen(this.ClientRectangle);

                    int comboBoxDropDownWinX = 0;
                    int comboBoxDropDownWinY = 0;
                    int dropDownListHeight = 0;
                    // Estimates the list height as min(Items.Count, MaxDropDownItems) ×
                    // ItemHeight. For example, 20 items with MaxDropDownItems 8 and ItemHeight 15
                    // give 120.
                    for (int ii = 0; ii < Items.Count && ii < MaxDropDownItems; ii++)
                    {
                        dropDownListHeight += ItemHeight;
                    }
                    // Compares the estimated height with the space from the control's top edge
                    // down to the bottom of the primary screen's working area. If the list does
                    // not fit, it opens above the control.
                    if (dropDownListHeight > Screen.PrimaryScreen.WorkingArea.Height - PointToScreen(new Point(0, 0)).Y)
                    {
                        // Shows the list above the control's top border.
                        comboBoxDropDownWinY = (r.Top - dropDownListHeight) - 2;
                    }
                    else
                    {
                        // Show the list below the control's bottom border.
                        comboBoxDropDownWinY = r.Bottom;
                    }
                    // Places the list so that its right edge is flush with the working area's
                    // right edge, even though its width stays unchanged.
                    comboBoxDropDownWinX = (rect.Left + rect.Width) - DropDownWidth;
                    // Because of SWP_NOSIZE, the zero cx and cy arguments are ignored and only the
                    // position changes.
                    SetWindowPos((IntPtr)m.LParam, IntPtr.Zero, comboBoxDropDownWinX, comboBoxDropDownWinY, 0, 0, SWP_NOSIZE);
                }
            }

            // Every message, moved or not, still goes through the default handling.
            base.WndProc(ref m);
        }
    }
}
