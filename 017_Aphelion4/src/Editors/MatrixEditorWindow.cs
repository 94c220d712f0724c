/*
 * Edits the project's named matrices in a form: a combo box lists the names found in
 * Application.Project.Matrices, and choosing one copies its values into a KernelView grid of text
 * boxes. OK parses the grid row by row into a MatrixD, then either adds it under a new name or
 * replaces the stored matrix of the same name. Cancel and the window's close box compare the grid
 * with the stored matrix, or with an all-zero one, and ask before discarding edits. The window is
 * hidden rather than closed, so one instance keeps its m_matrix and m_close state between
 * showings.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Jaltevio.System;
using Jaltevio.UI.One;
using Jaltevio.Math;
using Jaltevio.Geometry;

namespace Aphelion4.Editors
{
    public class MatrixEditorWindow : System.Windows.Forms.Form
    {
        /// <summary>
        /// Matrix last shown from the list or built from the grid by SaveMatrix; the Matrix
        /// property reads and sets it.
        /// </summary>
        IMatrixD m_matrix;
        /// <summary>
        /// Grid editor placed in the lower split panel; it starts at 3 by 3, and ShowMatrix
        /// rebuilds it to the size of the matrix shown.
        /// </summary>
        KernelView m_matrixView = new KernelView(3, 3);

        private System.Windows.Forms.SplitContainer m_splitContainerHigh;
        private System.Windows.Forms.SplitContainer m_splitContainerLow;
        private System.Windows.Forms.Button m_buttonOK;
        private System.Windows.Forms.ComboBox m_comboBoxName;
        private System.Windows.Forms.Button m_buttonDelete;
        private Button m_buttonCancel;
        private System.Windows.Forms.Label m_labelName;
        /// <summary>
        /// When true, OnFormClosing routes the close through CancelMatrix and cancels it. OK and
        /// Cancel set it false after hiding, so the next closing event passes through once, after
        /// which it returns to true.
        /// </summary>
        private bool m_close = true;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public MatrixEditorWindow()
        {
            InitializeComponent();

            // The grid must be in its panel before CreateNewKernelView, since InitMatrixView
            // centres it against that panel's size.
            m_splitContainerLow.Panel1.Controls.Add(m_matrixView);
            CreateNewKernelView ();

            // Fill combo box
            foreach (IMatrixD matrix in Application.Project.Matrices)
            {
                m_comboBoxName.Items.Add(ExtendedPropertiesHelper.Name[matrix].LocalizedString);
            }

            // Attached only after the names are added; no item is selected yet, so the grid stays
            // at zeros until the user or ShowFirstElement picks one.
            this.m_comboBoxName.SelectedIndexChanged += new EventHandler(this.OnComboBoxName_SelectedIndexChanged);            

        }

        /// <summary>
        /// Fills every cell with value, then centres the grid in its panel on each axis where the
        /// panel is larger. For a panel 300 wide and a grid 120 wide, dimX = 150 - 60 = 90; a
        /// smaller panel leaves that coordinate as it was.
        /// </summary>
        private void InitMatrixView (double value)
        {
            m_matrixView.ValuesInit(value);

            if (m_splitContainerLow.Panel1.Size.Width > m_matrixView.Size.Width)
            {
                // en width
                int dimX = m_splitContainerLow.Panel1.Size.Width / 2 - m_matrixView.Size.Width / 2;
                m_matrixView.Location = new System.Drawing.Point(dimX, m_matrixView.Location.Y);
            }
            if (m_splitContainerLow.Panel1.Size.Height > m_matrixView.Size.Height)
            {
                // en height
                int dimY = m_splitContainerLow.Panel1.Size.Height / 2 - m_matrixView.Size.Height / 2;
                m_matrixView.Location = new System.Drawing.Point(m_matrixView.Location.X, dimY);
            }
        }

        private Jaltevio.Math.MatrixD GetMatrix()
        {
            TableLayoutPanel table = m_matrixView.GetTable();
            int cols = table.ColumnCount;
            int rows = table.RowCount;
            double[] values = new double[cols * rows];
            int index = 0;
            for (int i = 0; i < rows; ++i)
            {
                for (int j = 0; j < cols; ++j)
                {
                    values[index++] = Convert.ToDouble(table.GetControlFromPosition(j, i).Text);
                }
            }
            return new MatrixD(cols, rows, values);
        }

        /// <summary>
        /// Always rebuilds m_matrix from the grid first, so a parse failure throws before the
        /// project is touched. A name not yet in the combo box is attached to the new matrix, which
        /// is appended to the project list.
        /// </summary>
        private void SaveMatrix(string matrixName)
        {
            m_matrix = GetMatrix();
            if (m_comboBoxName.Items.Contains(matrixName) == false)
            {
                ExtendedPropertiesHelper.Name[m_matrix] = new LIString(matrixName);
                Application.Project.Matrices.Add(m_matrix);
            }
            else
            {
                // The loop does not stop at the first hit. Every stored matrix with this name
                // whose values differ from the grid is replaced by a fresh named copy, while equal
                // ones are left as they are.
                for (int i = 0; i < Application.Project.Matrices.Count; ++i)
                {
                    IMatrixD matrix = Application.Project.Matrices[i];
                    if (ExtendedPropertiesHelper.Name[matrix].LocalizedString == matrixName)
                    {
                        if (m_matrixView.IsEqualToMatrix(matrix) == false)
                        {
                            MatrixD m = new MatrixD(m_matrix.ColCount, m_matrix.RowCount, m_matrix.Values);
                            ExtendedPropertiesHelper.Name[m] = new LIString(matrixName);
                            Application.Project.Matrices[i] = m;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Selecting index 0 fires OnComboBoxName_SelectedIndexChanged, which shows that matrix;
        /// with an empty list the editor falls back to an unnamed zero grid labelled Custom Matrix.
        /// </summary>
        private void ShowFirstElement()
        {
            if (m_comboBoxName.Items.Count > 0)
            {
                m_comboBoxName.SelectedIndex = 0;
            }
            else
            {
                // Show a empty matrix
                m_comboBoxName.SelectedIndex = -1;
                m_comboBoxName.Text = "Custom Matrix";
                InitMatrixView(0);
            }
        }

        /// <summary>
        /// Returns true when the window may hide, false when the user chose to keep editing. An
        /// unlisted name is compared with a 3 by 3 zero matrix, a listed name with its stored
        /// matrix. Equal grids return true at once; otherwise a Yes answer discards the edits by
        /// resetting to the first element or reloading the stored values.
        /// </summary>
        private bool CancelMatrix()
        {
            string name = m_comboBoxName.Text;
            // Combobox has no matrix name 
            if (m_comboBoxName.Items.Contains(name) == false)
            {
                // default image
                double[] tabDefaultValue = { 0, 0, 0, 0, 0, 0, 0, 0, 0 };
                MatrixD defaultMatrix = new MatrixD(3, 3, tabDefaultValue);

                if (m_matrixView.IsEqualToMatrix(defaultMatrix) == true)
                {
                    return true;
                }
                else
                {
                    DialogResult dlg = MessageBox.Show ("Some modifications have not been saved, do you really want to cancel?", "Info", MessageBoxButtons.YesNo);
                    if (dlg == DialogResult.Yes)
                    {
                        ShowFirstElement();
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            else
            {
                for (int i = 0; i < Application.Project.Matrices.Count; ++i)
                {
                    IMatrixD matrix = Application.Project.Matrices[i];
                    if (ExtendedPropertiesHelper.Name[matrix].LocalizedString == name)
                    {
                        if (m_matrixView.IsEqualToMatrix(matrix) == true)
                        {
                            return true;
                        }
                        else
                        {
                            DialogResult dlg = MessageBox.Show ("Some modifications have not been saved, do you want really to cancel?", "Info", MessageBoxButtons.YesNo);
                            if (dlg == DialogResult.Yes)
                            {
                                m_matrix = GetMatrix(m_comboBoxName.Text);
                                ShowMatrix(m_matrix);
                                return true;
                            }
                            return false;                            
                        }
                    }
                }
                // Also reached when a listed name has no stored matrix behind it; nothing is
                // compared and hiding is allowed.
                return true;
            }
        }

        // Need to use this method instead of the 'Closed' event because Closing event
        // is only fired if you close the form 'normally' (i.e., clicking on 'x'), without any 
        // Hide() or Close() calls involved !
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);

            // Use m_close to prevent, when click on Ok button to call form.Hide(), that infinite loop is produced (calling OnFormClosing...)
            if (m_close == true)
            {  
                // e.Cancel is set even when the user agrees, so the form is only hidden and can be
                // shown again with its state.
                bool cancel = CancelMatrix();
                if (cancel == true)
                {
                    Hide();
                }
                e.Cancel = true;
            }
            m_close = true;
        }

        private void OnButtonOK_Click(object sender, EventArgs e)
        {
            // Surrounding spaces are trimmed before the name is stored with the matrix.
            string matrixName = m_comboBoxName.Text.Trim();

            try
            {
                SaveMatrix(matrixName);
            }
            catch (FormatException)
            {
                MessageBox.Show("Every cell must contain a number.", "Info", MessageBoxButtons.OK);
                return;
            }
            if (m_comboBoxName.Items.Contains(m_comboBoxName.Text) == false)
            {
                m_comboBoxName.Items.Add(m_comboBoxName.Text);
                // Changing the selection fires OnComboBoxName_SelectedIndexChanged, which looks
                // the name up and shows the stored matrix.
                m_comboBoxName.SelectedIndex = m_comboBoxName.Items.IndexOf(m_comboBoxName.Text);
            }
            Hide();
            // Set after Hide so the next closing event is let through without the unsaved-changes
            // check.
            m_close = false;
        }

        private void OnButtonCancel_Click(object sender, EventArgs e)
        {
            bool cancel = CancelMatrix();
            if (cancel == true)
            {
                Hide();
                m_close = false;
            }
        }

        private void OnComboBoxName_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each list entry is cast to MatrixD. The first whose name equals the combo text is
            // shown, and a name with no match gives a zero grid.
            foreach (MatrixD mat in Application.Project.Matrices)
            {
                if (ExtendedPropertiesHelper.Name[mat].LocalizedString == m_comboBoxName.Text)
                {
                    m_matrix = mat;
                    ShowMatrix(m_matrix);
                    return;
                }
            }
            CreateNewKernelView();
        }

        private void OnButtonDelete_Click(object sender, EventArgs e)
        {
            // Nothing happens unless an item is selected. Cancelling the prompt leaves both the
            // project and the list untouched; a name with no stored matrix is dropped from the
            // list without asking.
            if (m_comboBoxName.SelectedIndex >= 0) // If at least an item is selected
            {
                Jaltevio.Math.MatrixD matrix = GetMatrix(m_comboBoxName.Text);
                if (matrix != null)
                {

                    if (MessageBox.Show(Jaltevio.Library.LocalizedString("MatrixEditorWindow.Delete this matrix ?"), Application.AssemblyProduct, MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                        return;
                    Application.Project.Matrices.Remove(matrix);
                }

                m_comboBoxName.Items.Remove(m_comboBoxName.Text);                    
                // Shows the new first entry, or the Custom Matrix zero grid when the list is now
                // empty.
                ShowFirstElement();
            }
        }

        /// <summary>
        /// Returns the first project matrix with this name, or null when none matches or the list
        /// is empty; each entry is cast to MatrixD.
        /// </summary>
        public MatrixD GetMatrix (string matrixName)
        {
            if (Application.Project.Matrices.Count == 0) return null;

            foreach (MatrixD mat in Application.Project.Matrices)
            {
                if (ExtendedPropertiesHelper.Name[mat].LocalizedString == matrixName)
                {
                    return mat;
                }
            }
            return null;
        }

        public void CreateNewKernelView()
        {                       
            // Default image
            InitMatrixView(0);
        }
        /// <summary>
        /// Recreates the text boxes at the matrix's size and writes its values row by row, the same
        /// order GetMatrix reads; a null matrix leaves the grid unchanged.
        /// </summary>
        public void ShowMatrix(IMatrixD matrix)
        {
            if (matrix != null)
            {
                int cols = (int)matrix.ColCount;
                int rows = (int)matrix.RowCount;
                m_matrixView.CreateWeightsTextbox (rows, cols);
                TableLayoutPanel table = m_matrixView.GetTable();
                double[] kernel = matrix.Values;
                int index = 0;
                for (int i = 0; i < rows; ++i)
                {
                    for (int j = 0; j < cols; ++j)
                    {
                        table.GetControlFromPosition(j, i).Text = Convert.ToString(kernel[index++]);
                    }
                }
            }
        }

        public IMatrixD Matrix
        {
            get
            {
                return m_matrix;
            }
            set 
            {
                // Compares references, so assigning the current object again skips the redraw.
                if (value == m_matrix ) return; // avoid recursions
                m_matrix = value;
                ShowMatrix (m_matrix);                
            }
        }

        /// <summary>
        /// Exposes the live name list so other code can read or change the names and the selection.
        /// </summary>
        public ComboBox GetMatrixCombo()
        {
            return m_comboBoxName;
        }
      
        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MatrixEditorWindow));
            this.m_splitContainerLow = new System.Windows.Forms.SplitContainer();
            this.m_buttonCancel = new System.Windows.Forms.Button();
            this.m_buttonOK = new System.Windows.Forms.Button();
            this.m_splitContainerHigh = new System.Windows.Forms.SplitContainer();
            this.m_labelName = new System.Windows.Forms.Label();
            this.m_buttonDelete = new System.Windows.Forms.Button();
            this.m_comboBoxName = new System.Windows.Forms.ComboBox();
            this.m_splitContainerLow.Panel2.SuspendLayout();
            this.m_splitContainerLow.SuspendLayout();
            this.m_splitContainerHigh.Panel1.SuspendLayout();
            this.m_splitContainerHigh.Panel2.SuspendLayout();
            this.m_splitContainerHigh.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_splitContainerLow
            // 
            resources.ApplyResources(this.m_splitContainerLow, "m_splitContainerLow");
            this.m_splitContainerLow.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.m_splitContainerLow.Name = "m_splitContainerLow";
            resources.ApplyResources(this.m_splitContainerLow.Panel1, "m_splitContainerLow.Panel1");
            // 
            // m_splitContainerLow.Panel2
            // 
            this.m_splitContainerLow.Panel2.Controls.Add(this.m_buttonCancel);
            this.m_splitContainerLow.Panel2.Controls.Add(this.m_buttonOK);
            // 
            // m_buttonCancel
            // 
            resources.ApplyResources(this.m_buttonCancel, "m_buttonCancel");
            this.m_buttonCancel.Name = "m_buttonCancel";
            this.m_buttonCancel.UseVisualStyleBackColor = true;
            this.m_buttonCancel.Click += new System.EventHandler(this.OnButtonCancel_Click);
            // 
            // m_buttonOK
            // 
            resources.ApplyResources(this.m_buttonOK, "m_buttonOK");
            this.m_buttonOK.Name = "m_buttonOK";
            this.m_buttonOK.UseVisualStyleBackColor = true;
            this.m_buttonOK.Click += new System.EventHandler(this.OnButtonOK_Click);
            // 
            // m_splitContainerHigh
            // 
            resources.ApplyResources(this.m_splitContainerHigh, "m_splitContainerHigh");
            this.m_splitContainerHigh.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.m_splitContainerHigh.Name = "m_splitContainerHigh";
            // 
            // m_splitContainerHigh.Panel1
            // 
            this.m_splitContainerHigh.Panel1.Controls.Add(this.m_labelName);
            this.m_splitContainerHigh.Panel1.Controls.Add(this.m_buttonDelete);
            this.m_splitContainerHigh.Panel1.Controls.Add(this.m_comboBoxName);
            // 
            // m_splitContainerHigh.Panel2
            // 
            this.m_splitContainerHigh.Panel2.Controls.Add(this.m_splitContainerLow);
            this.m_splitContainerHigh.TabStop = false;
            // 
            // m_labelName
            // 
            resources.ApplyResources(this.m_labelName, "m_labelName");
            this.m_labelName.Name = "m_labelName";
            // 
            // m_buttonDelete
            // 
            this.m_buttonDelete.Image = ((System.Drawing.Image)(Jaltevio.UI.One.Library.ResourceManager.GetObject("Object_Delete")));
            resources.ApplyResources(this.m_buttonDelete, "m_buttonDelete");
            this.m_buttonDelete.Name = "m_buttonDelete";
            this.m_buttonDelete.UseVisualStyleBackColor = true;
            this.m_buttonDelete.Click += new System.EventHandler(this.OnButtonDelete_Click);
            // 
            // m_comboBoxName
            // 
            this.m_comboBoxName.FormattingEnabled = true;
            resources.ApplyResources(this.m_comboBoxName, "m_comboBoxName");
            this.m_comboBoxName.Name = "m_comboBoxName";
            // 
            // MatrixEditorWindow
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_splitContainerHigh);
            this.Name = "MatrixEditorWindow";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.m_splitContainerLow.Panel2.ResumeLayout(false);
            this.m_splitContainerLow.ResumeLayout(false);
            this.m_splitContainerHigh.Panel1.ResumeLayout(false);
            this.m_splitContainerHigh.Panel1.PerformLayout();
            this.m_splitContainerHigh.Panel2.ResumeLayout(false);
            this.m_splitContainerHigh.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
