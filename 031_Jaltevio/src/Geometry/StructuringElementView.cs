using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Jaltevio.Geometry
{
    /// <summary>
    /// Grid of check-cross boxes for a structuring element, as KernelView is for kernel weights: a
    /// click checks or clears a cell, a double-click moves the origin, drawn in orange.
    /// </summary>
    public class StructuringElementView : UserControl
    {
        int m_margin = 3;
        int m_valueWidth = 21;
        int m_valueHeight = 16;

        TableLayoutPanel m_tableLayoutPanel;
        Color m_originColor = Color.DarkOrange;

        int[] m_origin = new int[2];

        private IContainer components = null;

        /// <param name="row">Rows of the grid</param>
        /// <param name="col">Columns of the grid</param>
        public StructuringElementView(int row, int col)
        {
            InitializeComponent();
            m_tableLayoutPanel = new TableLayoutPanel();
            // The origin defaults to the middle cell.
            m_origin[0] = col / 2;
            m_origin[1] = row / 2;
            Controls.Add(m_tableLayoutPanel);
            CreateSECheckBoxes(row, col);
        }

        /// <summary>
        /// Fills the grid with unchecked boxes of the given dimensions and colours the origin.
        /// </summary>
        /// <param name="row">Rows of the grid</param>
        /// <param name="col">Columns of the grid</param>
        public void CreateSECheckBoxes(int row, int col)
        {
            m_tableLayoutPanel.Controls.Clear();

            m_tableLayoutPanel.RowCount = row;
            m_tableLayoutPanel.ColumnCount = col;
            Size = new Size(col * (m_valueWidth + 2 * m_margin) + 2 * m_margin, row * (m_valueHeight + 2 * m_margin) + 2 * m_margin);
            m_tableLayoutPanel.Size = Size;
            m_tableLayoutPanel.Margin = new Padding(m_margin);

            m_tableLayoutPanel.RowStyles.Clear();
            for (int r = 0; r < row; r++)
            {
                m_tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, m_valueHeight + 2 * m_margin));
            }

            m_tableLayoutPanel.ColumnStyles.Clear();
            for (int c = 0; c < col; c++)
            {
                m_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, m_valueWidth + 2 * m_margin));
            }

            for (int r = 0; r < row; r++)
            {
                for (int c = 0; c < col; c++)
                {
                    CheckCrossControl box = new CheckCrossControl();
                    box.Size = new Size(m_valueWidth, m_valueHeight);
                    m_tableLayoutPanel.Controls.Add(box, c, r);
                    // The tag is the row-major index of the cell, as in KernelView.
                    box.Tag = r * col + c;
                    box.Click += OnBoxClick;
                    box.DoubleClick += OnBoxDoubleClick;
                }
            }

            CheckCrossControl origin = m_tableLayoutPanel.GetControlFromPosition(m_origin[0], m_origin[1]) as CheckCrossControl;
            if (origin != null)
            {
                origin.BackColor = m_originColor;
            }
        }

        private void OnBoxClick(object sender, EventArgs e)
        {
            CheckCrossControl box = (CheckCrossControl)sender;
            box.Checked = !box.Checked;
        }

        /// <summary>
        /// Moves the origin to the double-clicked cell.
        /// </summary>
        private void OnBoxDoubleClick(object sender, EventArgs e)
        {
            CheckCrossControl previous = m_tableLayoutPanel.GetControlFromPosition(m_origin[0], m_origin[1]) as CheckCrossControl;
            if (previous != null)
            {
                previous.BackColor = SystemColors.Window;
            }

            CheckCrossControl box = (CheckCrossControl)sender;
            box.BackColor = m_originColor;
            m_origin[0] = (int)box.Tag % m_tableLayoutPanel.ColumnCount;
            m_origin[1] = (int)box.Tag / m_tableLayoutPanel.ColumnCount;
        }

        /// <summary>
        /// True when no cell is checked.
        /// </summary>
        public bool isEmpty()
        {
            foreach (Control control in m_tableLayoutPanel.Controls)
            {
                if (((CheckCrossControl)control).Checked)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// True when the element holds exactly the checked cells, taken relative to the origin.
        /// </summary>
        public bool CompareStructuringElement(StructuringElement se)
        {
            StructuringElement current = GetStructuringElement();
            if (current.Count != se.Count)
            {
                return false;
            }
            foreach (ICoordinates coord in se)
            {
                CheckCrossControl box = m_tableLayoutPanel.GetControlFromPosition((int)coord.X + m_origin[0], (int)coord.Y + m_origin[1]) as CheckCrossControl;
                if (box == null || !box.Checked)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The element made of the checked cells, as offsets from the origin, row by row.
        /// </summary>
        public StructuringElement GetStructuringElement()
        {
            CoordinatesCollection coordinates = new CoordinatesCollection();
            for (int r = 0; r < m_tableLayoutPanel.RowCount; r++)
            {
                for (int c = 0; c < m_tableLayoutPanel.ColumnCount; c++)
                {
                    if (((CheckCrossControl)m_tableLayoutPanel.GetControlFromPosition(c, r)).Checked)
                    {
                        coordinates.Add(new Coordinates(c - m_origin[0], r - m_origin[1]));
                    }
                }
            }
            return new StructuringElement(coordinates);
        }

        /// <summary>
        /// Getter for the TableLayoutPanel holding the boxes
        /// </summary>
        public TableLayoutPanel GetTable()
        {
            return m_tableLayoutPanel;
        }

        public int[] Origin
        {
            get { return m_origin; }
            set { m_origin = value; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "StructuringElementView";
            this.ResumeLayout(false);
        }
    }
}
