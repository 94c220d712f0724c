/*
 * Edits a kernel as a grid of text boxes, one weight per cell, with the origin cell marked in dark
 * orange. CreateWeightsTextbox builds the grid and sizes the control. Weights come from typing or
 * from SetWeight and ValuesInit, and double-clicking a cell moves the origin there. Each box's
 * Name holds its last accepted text, which validation puts back when a new entry fails to parse.
 * GetKernel reads the grid row by row into a Kernel whose bounds put the origin cell at (0, 0),
 * and the IsEqualTo methods compare the grid with an existing kernel or matrix.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Jaltevio.Geometry
{
    public class KernelView : UserControl
    {
        /// <summary>
        /// Per-cell sizes in pixels, from which CreateWeightsTextbox derives both the panel size
        /// and the control size.
        /// </summary>
        int m_margin = 3;
        int m_valueWidth = 35;
        int m_valueHeight = 20;

        TableLayoutPanel m_tableLayoutPanel;
        Color m_kernelOriginColor = Color.DarkOrange;

        /// <summary>
        /// Origin as {column, row}; -1 in either entry leaves no cell highlighted.
        /// </summary>
        int[] m_origin = new int[2];

        private IContainer components = null;

        public bool IntegerOnly { get; set; } = false;

        /// <summary>
        /// Creates the Kernel View with unset boundaries and weights
        /// </summary>
        public KernelView()
        {
            InitializeComponent();
            // The parameterless form builds no cells and does not add the panel to Controls; the
            // origin defaults to cell (1, 1).
            m_tableLayoutPanel = new TableLayoutPanel();
            m_origin[0] = 1;
            m_origin[1] = 1;
        }

        /// <summary>
        /// Creates the weights textbox with received dimensions, without any Kernel origin
        /// </summary>
        /// <param name="row">Rows of weights</param>
        /// <param name="col">Columns of weights</param>
        public KernelView(int row, int col) : this(row, col, -1, -1)
        {
        }

        /// <param name="row">Rows of weights</param>
        /// <param name="col">Columns of weights</param>
        /// <param name="origX">Kernel x origin</param>
        /// <param name="origY">Kernel y origin</param>
        public KernelView(int row, int col, int origX, int origY)
        {
            InitializeComponent();
            m_tableLayoutPanel = new TableLayoutPanel();
            m_origin[0] = origX;
            m_origin[1] = origY;
            // The panel is added before the cells are built, so the grid shows inside this
            // control.
            Controls.Add(m_tableLayoutPanel);
            CreateWeightsTextbox(row, col);
        }

        /// <summary>
        /// Creates the TableLayoutPanel with the received dimensions, poulates the panel with TextBoxes and colors the Origin given.
        /// </summary>
        /// <param name="row">Rows of weights</param>
        /// <param name="col">Columns of weights</param>
        public void CreateWeightsTextbox(int row, int col)
        {

            // Rebuilding removes the old boxes and their text, so weights must be set again
            // afterwards.
            m_tableLayoutPanel.Controls.Clear();

            m_tableLayoutPanel.RowCount = row;
            m_tableLayoutPanel.ColumnCount = col;
            // Each cell takes the value size plus a margin on both sides, plus one outer margin: 3
            // columns give 3 × (35 + 6) + 6 = 129 pixels and 3 rows give 3 × (20 + 6) + 6 = 84.
            Size = new Size(col * (m_valueWidth + 2 * m_margin) + 2 * m_margin, row * (m_valueHeight + 2 * m_margin) + 2 * m_margin);

            m_tableLayoutPanel.Size = new global::System.Drawing.Size(
                    col * (m_valueWidth + 2 * m_margin) + 2 * m_margin,
                    row * (m_valueHeight + 2 * m_margin) + 2 * m_margin
                    );
            m_tableLayoutPanel.Margin = new Padding(m_margin);

            m_tableLayoutPanel.RowStyles.Clear();
            for (int r = 0; r < row; r++)
            {
                m_tableLayoutPanel.RowStyles.Add(
                    new RowStyle(
                        SizeType.Absolute,
                        m_valueHeight + 2 * m_margin
                        )
                    );
            }


            m_tableLayoutPanel.ColumnStyles.Clear();
            for (int c = 0; c < col; c++)
            {
                m_tableLayoutPanel.ColumnStyles.Add(
                    new ColumnStyle(
                        SizeType.Absolute,
                        m_valueWidth + 2 * m_margin
                        )
                    );
            }

            for (int r = 0; r < row; r++)
            {
                for (int c = 0; c < col; c++)
                {
                    TextBox tb = new TextBox();
                    tb.Size = new global::System.Drawing.Size(m_valueWidth, m_valueHeight);
                    m_tableLayoutPanel.Controls.Add(tb, c, r);
                    // Tag is the row-major cell index that the double-click handler decodes; an
                    // empty Name means there is no accepted value to restore yet.
                    tb.Tag = r * col + c;
                    tb.Name = String.Empty;
                    tb.DoubleClick += OnWeigthBoxDoubleClick;
                    tb.Validating += OnWeigthTextBoxValidating;
                    tb.Validated += OnWeigthTextBoxValidated;
                }
            }

            // The origin is colored only when GetControlFromPosition finds a text box there, and
            // the null check covers positions outside the new grid.
            if (m_origin[0] > -1 && m_origin[0] < m_tableLayoutPanel.ColumnCount + 1 && m_origin[1] > -1 && m_origin[1] < m_tableLayoutPanel.RowCount + 1)
            {
                TextBox tb = m_tableLayoutPanel.GetControlFromPosition(m_origin[0], m_origin[1]) as TextBox;
                if (tb != null)
                {
                    tb.BackColor = m_kernelOriginColor;
                }
            }
        }

        /// <summary>
        /// Initiates the kernel weights with the received value
        /// </summary>
        /// <param name="value">Value to assign</param>
        public void ValuesInit(double value)
        {
            for (int r = 0; r < m_tableLayoutPanel.RowCount; r++)
            {
                for (int c = 0; c < m_tableLayoutPanel.ColumnCount; c++)
                {
                    SetWeight(c, r, value);
                }
            }
        }

        /// <summary>
        /// Assign the value to the weight number (j,i)
        /// </summary>
        /// <param name="j">x coordinate in the grid [0, nCol[</param>
        /// <param name="i">y coordinate in the grid [0, nRow[</param>
        /// <param name="value">Value to assign</param>
        public void SetWeight(int j, int i, double value)
        {
            // Takes column j then row i and expects the cell to exist, so the grid must be built
            // first; Name is set too, so validation can fall back to this value.
            TextBox tb = m_tableLayoutPanel.GetControlFromPosition(j, i) as TextBox;
            tb.Text = tb.Name = value.ToString();
        }

        /// <summary>
        /// Validates the textbox input leaving only numbers
        /// </summary>
        private void OnWeigthTextBoxValidating(object sender, CancelEventArgs e)
        {
            TextBox tb = sender as TextBox;
            // In integer mode, text that is not an integer but parses as a double is truncated
            // toward zero, so "2.7" becomes 2 and "-2.7" becomes -2; text that fails both is
            // rejected.
            if (IntegerOnly)
            {
                if (!int.TryParse(tb.Text, out _))
                {
                    try
                    {
                        double d = double.Parse(tb.Text);
                        tb.Text = tb.Name = ((int)d).ToString();
                    }
                    catch
                    {
                        // Cancelling keeps focus in the box; the last accepted text is put back,
                        // or the bad text stays if nothing has been accepted yet.
                        e.Cancel = true;
                        if (!string.IsNullOrWhiteSpace(tb.Name)) tb.Text = tb.Name;
                    }
                }
            }
            else
            {
                if (!double.TryParse(tb.Text, out _))
                {
                    e.Cancel = true;
                    if (!string.IsNullOrWhiteSpace(tb.Name)) tb.Text = tb.Name;
                }
            }
        }

        /// <summary>
        /// Records the accepted text so that a later failed entry can be rolled back to it.
        /// </summary>
        private void OnWeigthTextBoxValidated(object sender, EventArgs e)
        {
            (sender as TextBox).Name = (sender as TextBox).Text;
        }

        /// <summary>
        /// When a weightBox is double clicked, resets the SelectedWeightCenter 
        /// and changes its color, changes the SelectedWeightCenter to the clicked one and changes its color
        /// </summary>
        /// <param name="sender">WeigthBox clicked</param>
        public void OnWeigthBoxDoubleClick(object sender, EventArgs e)
        {
            TextBox tb;
            // The old highlight is cleared only when the stored origin lies inside the grid, so an
            // origin of -1 is skipped.
            if (m_origin[0] > -1 && m_origin[0] < m_tableLayoutPanel.ColumnCount && m_origin[1] > -1 && m_origin[1] < m_tableLayoutPanel.RowCount)
            {
                TextBox tbp = m_tableLayoutPanel.GetControlFromPosition(m_origin[0], m_origin[1]) as TextBox;
                tbp.BackColor = SystemColors.Window;
            }

            tb = (TextBox)sender;
            tb.BackColor = m_kernelOriginColor;
            // Decodes the row-major Tag: with 3 columns, Tag 5 gives column 5 % 3 = 2 and row 5 /
            // 3 = 1.
            m_origin[0] = (int)tb.Tag % m_tableLayoutPanel.ColumnCount;
            m_origin[1] = (int)tb.Tag / m_tableLayoutPanel.ColumnCount;
        }

        public bool IsEqualToKernel(Kernel kernel)
        {
            // Bounds must match in size and start at minus the origin, as GetKernel builds them;
            // only then are the weights compared row-major with the parsed text.
            if (kernel.Bounds.Size.X != m_tableLayoutPanel.ColumnCount || kernel.Bounds.Size.Y != m_tableLayoutPanel.RowCount)
            {
                return false;
            }
            else if (kernel.Bounds.P1.X != -m_origin[0] || kernel.Bounds.P1.Y != -m_origin[1])
            {
                return false;
            }

            double[] kernelWeights = kernel.Weights;

            for (int i = 0; i < m_tableLayoutPanel.RowCount; i++)
            {
                for (int j = 0; j < m_tableLayoutPanel.ColumnCount; j++)
                {
                    if (kernelWeights[(i * m_tableLayoutPanel.ColumnCount + j)] != Convert.ToDouble(m_tableLayoutPanel.GetControlFromPosition(j, i).Text))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        public bool IsEqualToMatrix(Math.IMatrixD matrix)
        {
            // Only shape and values are compared; the origin plays no part.
            if(matrix.ColCount != m_tableLayoutPanel.ColumnCount || matrix.RowCount != m_tableLayoutPanel.RowCount)
            {
                return false;
            }

            double[] matrixValues = matrix.Values;

            for (int i=0; i< m_tableLayoutPanel.RowCount; i++)
            {
                for (int j = 0; j < m_tableLayoutPanel.ColumnCount; j++)
                {
                    if (matrixValues[(i * m_tableLayoutPanel.ColumnCount + j)] != Convert.ToDouble(m_tableLayoutPanel.GetControlFromPosition(j,i).Text))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Getter for the Kernel with the set weights, plus given origin and y boundaries dimensions
        /// </summary>
        /// <returns>The kernel for the View</returns>
        public Kernel GetKernel()
        {
            TableLayoutPanel tbl = m_tableLayoutPanel;
            int nCol = tbl.ColumnCount, nRow = tbl.RowCount;
            double[] weights = new double[nCol * nRow];
            int i = 0;
            for (int r = 0; r < nRow; r++)
            {
                for (int c = 0; c < nCol; c++)
                {
                    // Text is parsed with invariant culture formatting, and a cell that is empty
                    // or not a number makes Parse throw.
                    weights[i++] = double.Parse(tbl.GetControlFromPosition(c, r).Text, global::System.Globalization.NumberFormatInfo.InvariantInfo);
                }
            }
            int xOrigin = m_origin[0];
            int yOrigin = m_origin[1];
            // Bounds run from minus the origin to the size minus the origin: a 3×3 grid with
            // origin (1, 1) gives Box(-1, -1, 2, 2).
            return new Kernel(new Box(-xOrigin, -yOrigin, nCol - xOrigin, nRow - yOrigin, AxisEnum.XY), weights);
        }

        /// <summary>
        /// Getter for the TableLayoutPanel containing the weightsBox grid of the kernel
        /// </summary>
        /// <returns>The TableLayoutPanel with the kernel</returns>
        public TableLayoutPanel GetTable()
        {
            return m_tableLayoutPanel;
        }

        /// <summary>
        /// Returns the stored array itself, not a copy; assigning a new array recolors no cell
        /// until the grid is rebuilt or a cell is double-clicked.
        /// </summary>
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
            this.Name = "KernelView";
            this.ResumeLayout(false);
        }
    }
}
