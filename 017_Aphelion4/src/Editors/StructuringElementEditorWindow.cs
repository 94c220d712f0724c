/*
 * Edits the project's structuring elements in a hidden-on-close tool window. A combo box lists the
 * elements of Application.Project.StructuringElements by localized name. Selecting one loads it
 * into the m_seView checkbox grid through ShowStructuringElement; a name that matches no element,
 * or a change of size, rebuilds an empty grid through CreateNewSEView. OK runs
 * SaveStructuringElement, which replaces or adds an element. Cancel and closing both go through
 * CancelSE, which asks for confirmation when the grid differs from the saved element. Callers read
 * the result with GetStructuringElement, which returns m_se.
 */
using Jaltevio.UI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.ComponentModel.Design;

using Jaltevio.Geometry;
using Jaltevio.Images;
using Jaltevio.System;

namespace Aphelion4.Editors
{
    /// <summary>
    /// Structure Element Editor window
    /// </summary>
    public class StructuringElementEditorWindow : Form
    {
        IContainer components = null;

        /// <summary>
        /// The element last loaded from the project or built from the grid; stays null until one
        /// is loaded at construction, or the user picks, saves or restores one.
        /// </summary>
        StructuringElement m_se;
        /// <summary>
        /// The grid of checkboxes the user edits; it starts 3 by 3 and is rebuilt whenever the
        /// sizes or the loaded element change.
        /// </summary>
        StructuringElementView m_seView = new StructuringElementView(3, 3);

        private SplitContainer splitContainerHigh;
        private Label labelOrigin;
        private Label labelSize;
        private Label labelMultiply;
        private NumericUpDownEx numericUpDownSizeY;
        private NumericUpDownEx numericUpDownSizeX;
        private SplitContainer splitContainerLow;
        private Button buttonCancel;
        private ComboBox m_comboBoxName;
        private Button buttonOK;
        private Label labelName;
        private Button m_buttonDelete;

        /// <summary>
        /// Foreground color given to labelOrigin in the constructor.
        /// </summary>
        private Color m_originColor = Color.DarkOrange;
		
        #region Construction / Destruction

        /// <summary>
        /// Constructor
        /// </summary>
        public StructuringElementEditorWindow()
        {
            InitializeComponent();

            // The grid view is not created by the designer, so it is added to the lower split
            // panel here, after InitializeComponent.
            splitContainerLow.Panel1.Controls.Add(m_seView);
            labelOrigin.ForeColor = m_originColor;
			
			// The initial view is the 3X3 SE
			this.InitStructuringElementView();

            // Clear the combo box that manages the SE list
            m_comboBoxName.Items.Clear();
		
			// The structure elements list
            foreach (StructuringElement el in Application.Project.StructuringElements)
			{
				// The combo holds name strings, not elements; every later lookup matches elements
				// back by LocalizedString, and the first match wins.
				m_comboBoxName.Items.Add(ExtendedPropertiesHelper.Name[el].LocalizedString);
			}

            // In combo box select the first element of the structure element list
            if (Application.Project.StructuringElements.Count > 0)
            {
                // This selection happens before OnSelectedIndexChanged is attached below, so m_se
                // is loaded and shown by hand.
                m_comboBoxName.SelectedIndex = 0;
                m_se = (StructuringElement)Application.Project.StructuringElements[0];
                this.ShowStructuringElement(m_se);
            }
            else
            {
                m_comboBoxName.SelectedIndex = -1;
            }

            // The handler is attached only after the initial selection, so setting SelectedIndex
            // above does not run it.
            m_comboBoxName.SelectedIndexChanged += OnSelectedIndexChanged;

            // The window is hidden rather than closed; see SEEditorWindow_Closing.
            FormClosing += SEEditorWindow_Closing;

        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Handles the select item changed event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            // Finds the element whose localized name equals the combo text, makes it current and
            // shows it. If none matches, an empty grid is built at the current sizes, and m_se is
            // left unchanged.
            foreach (StructuringElement el in Application.Project.StructuringElements)
            {
                if (ExtendedPropertiesHelper.Name[el].LocalizedString == m_comboBoxName.Text)
                {
                    m_se = el;
                    this.ShowStructuringElement(m_se);
                    return;
                }
            }
            this.CreateNewSEView();
			
        }

        #endregion

        /// <summary>
        /// Centers the se view in the splitContainerLow panel
        /// </summary>
        private void InitStructuringElementView()
        {
            // Each axis keeps its current offset unless the panel is larger than the view. For
            // example, a panel 200 wide and a view 80 wide give an x offset of 100 - 40 = 60.
            int offsetXView = m_seView.Location.X;
            int offsetYView = m_seView.Location.Y;

            if (splitContainerLow.Panel1.Size.Width > m_seView.Size.Width)
            {
                offsetXView = splitContainerLow.Panel1.Size.Width / 2 - m_seView.Size.Width / 2;
            }

            if (splitContainerLow.Panel1.Size.Height > m_seView.Size.Height)
            {
                offsetYView = splitContainerLow.Panel1.Size.Height / 2 - m_seView.Size.Height / 2;
            }

            m_seView.Location = new Point(offsetXView, offsetYView);
        }

        /// <summary>
        /// Gets the Structuring element
        /// </summary>
        /// <returns>Returns created Structuring element</returns>
        public IStructuringElement GetStructuringElement()
        {
            return m_se;
        }


        /// <summary>
        /// Create a new structuring element view with the same size of the current StructuringElement
        /// </summary>
        public void CreateNewSEView()
        {
            // The origin is put at the grid's middle by integer division: a size of 5 gives 2, and
            // a size of 4 also gives 2.
            m_seView.Origin[0] = (int)numericUpDownSizeX.Value/2;
            m_seView.Origin[1] = (int)numericUpDownSizeY.Value/2;

            // The Y size is passed before the X size, the same order ShowStructuringElement uses.
            m_seView.CreateSECheckBoxes((int)numericUpDownSizeY.Value, (int)numericUpDownSizeX.Value);

            this.InitStructuringElementView();
        }

        /// <summary>
        /// Handles the numeric up down x size change event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numericUpDownXSize_ValueChanged(object sender, EventArgs e)
        {
            // Any size change rebuilds an empty grid, so cells checked before the change are
            // discarded.
            this.CreateNewSEView();
        }

        /// <summary>
        /// Handles the numeric up down y size change event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numericUpDownYSize_ValueChanged(object sender, EventArgs e)
        {
            this.CreateNewSEView();
        }

        /// <summary>
        /// Shows the current Structure Element in the user interface
        /// </summary>
        /// <param name="se">Structure element</param>
        public void ShowStructuringElement(StructuringElement se)
        {
            if (se != null)
            {
                int xSize;
                int ySize;

                // The grid dimensions come from the element's bounds.
                xSize = (int)se.Bounds.Size.X;
                ySize = (int)se.Bounds.Size.Y;

                // Setting these values raises the size-change handlers, which build a centered
                // empty grid; the lines below then replace its origin and rebuild it for this
                // element.
                numericUpDownSizeX.Value = xSize;
                numericUpDownSizeY.Value = ySize;


                // The origin is the negated first bounds corner, so element coordinates shift to
                // grid cells. For bounds starting at (-1,-1), the origin is (1,1), and the point
                // (-1,0) lands in column 0, row 1.
                m_seView.Origin[0] = (int)-se.Bounds.P1.X;
                m_seView.Origin[1] = (int)-se.Bounds.P1.Y;
                m_seView.CreateSECheckBoxes(ySize, xSize);

                TableLayoutPanel t_table = m_seView.GetTable();

                foreach (ICoordinates coord in se)
                {
                    int x = (int)coord.X;
                    int y = (int)coord.Y;
                    
                    // TableLayoutPanel.GetControlFromPosition takes the column first, so x selects
                    // the column and y the row.
                    CheckCrossControl seValue = t_table.GetControlFromPosition(x + m_seView.Origin[0], y + m_seView.Origin[1]) as CheckCrossControl;
                    seValue.Checked = true;
                }
            }
        }


        /// <summary>
        /// Handles the cancel button click event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // The window is hidden only when CancelSE allows it; otherwise it stays open with the
            // edits intact.
            bool canceled = this.CancelSE();

            if (canceled)
            {
                this.Hide();
            }
        }

        /// <summary>
        /// Handles form closing event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SEEditorWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            bool canceled = this.CancelSE();

            if (canceled)
            {
                this.Hide();
            }

            // Cancel the closing event to hide the window only
            e.Cancel = true;
        }

        /// <summary>
        /// Handles ok button click event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // An empty name is refused, and nothing is saved or hidden.
            if (m_comboBoxName.Text == "")
            {
                MessageBox.Show("Please Enter a Valid name");
            }
            else
            {
                // m_se is set from the grid here. When an existing name is replaced,
                // SaveStructuringElement adds a separate instance built from the grid, and m_se is
                // not the one stored.
                this.m_se = m_seView.GetStructuringElement();
                string seName = m_comboBoxName.Text;

                bool save = this.SaveStructuringElement(seName);

                // A new name is appended and selected. The selection change runs
                // OnSelectedIndexChanged, which finds the element saved just above and redraws it.
                if (!m_comboBoxName.Items.Contains(m_comboBoxName.Text))
                {
                    m_comboBoxName.Items.Add(m_comboBoxName.Text);
                    m_comboBoxName.SelectedIndex = m_comboBoxName.Items.IndexOf(m_comboBoxName.Text);
                }


                // Save returns false only when the user chose Cancel in the overwrite prompt, and
                // then the window stays open.
                if (save)
                {
                    this.Hide();
                }
            }
        }

        /// <summary>
        /// Handles if the structuring element is canceled
        /// </summary>
        /// <returns>Return if cancel is posible</returns>
        private bool CancelSE()
        {
            // Returns whether the window may be hidden. A name outside the combo is allowed when
            // the grid is empty, or after confirmation, in which case the first element is shown.
            // A listed name is allowed when the grid matches the saved element, or after
            // confirmation, in which case the saved version is reloaded.
            string seName = m_comboBoxName.Text;

            //If it's not one of the combo box items...
            if (!m_comboBoxName.Items.Contains(seName))
            {
                if (m_seView.isEmpty())
                {
                    return true;
                }
                else
                {
                    DialogResult dialogresult = MessageBox.Show("Some modifications have not been saved, do you really want to cancel?", "Info", MessageBoxButtons.YesNo);

                    if (dialogresult == DialogResult.Yes)
                    {
                        // Discards the unsaved grid by moving to the first listed element, or to a
                        // blank "Custom SE" when the list is empty.
                        ShowFirstElement();
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }



            for (int l_index = 0; l_index < Application.Project.StructuringElements.Count; l_index++)
            {
                IStructuringElement el = Application.Project.StructuringElements[l_index];

                if (ExtendedPropertiesHelper.Name[el].LocalizedString == seName)
                {
                    if (m_seView.CompareStructuringElement((StructuringElement)el))
                    {
                        return true;
                    }
                    else
                    {
                        DialogResult dialogresult = MessageBox.Show("Some modifications have not been saved, do you want really to cancel?", "Info", MessageBoxButtons.YesNo);

                        if (dialogresult == DialogResult.Yes)
                        {
                            // Reloads the saved version so that the discarded edits do not remain
                            // in the grid.
                            this.m_se = GetSEFromName(m_comboBoxName.Text);
                            this.ShowStructuringElement(m_se);
                            return true;
                        }

                        return false;
                    }
                }
            }
            // A listed name with no project element left under it needs no confirmation.
            return true;
        }

        /// <summary>
        /// Handles the button delete click event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnButtonDeleteClick(object sender, EventArgs e)
        {
            // SelectedIndex is -1 for a typed name that is not in the list, so nothing is deleted
            // then. Otherwise the first project element with that name and the combo entry with
            // that text are both removed.
            if (m_comboBoxName.SelectedIndex >= 0)
            {
                StructuringElement se = GetSEFromName(m_comboBoxName.Text);

		        if (se != null) Application.Project.StructuringElements.Remove(se);

                m_comboBoxName.Items.Remove(m_comboBoxName.Text);

                ShowFirstElement();
            }
        }

        /// <summary>
        /// Shows first element in the combobox, if there is any
        /// </summary>
        private void ShowFirstElement()
        {
            // With elements left, index 0 is selected, and OnSelectedIndexChanged loads it when
            // the index actually changes. With none left, the combo shows "Custom SE" over a fresh
            // empty grid.
            if (m_comboBoxName.Items.Count > 0)
            {
                m_comboBoxName.SelectedIndex = 0;
            }
            else
            {
                m_comboBoxName.SelectedIndex = -1;
                m_comboBoxName.Text = "Custom SE";
                this.CreateNewSEView();
            }
        }


        /// <summary>
        /// Save structure element.
        /// </summary>
        /// <param name="seName">Name of Structure element</param>
        /// <returns>Returns true if structure element saved correctly</returns>
        private bool SaveStructuringElement(string seName)
        {
            // For an existing name whose grid differs, the user is asked. Yes removes the old
            // element and appends a new one built from the grid, so it moves to the end of the
            // list, and m_se is not updated. No reloads the saved version and still returns true.
            // Cancel returns false. An identical grid returns true with no change.
            for (int l_index = 0; l_index < Application.Project.StructuringElements.Count; l_index++)
            {
                IStructuringElement el = Application.Project.StructuringElements[l_index];
                if (ExtendedPropertiesHelper.Name[el].LocalizedString == seName)
                {
                    if (!m_seView.CompareStructuringElement((StructuringElement)el))
                    {
                        DialogResult dialogresult = MessageBox.Show(seName + " already exists, do you want to save the changes?", "Info", MessageBoxButtons.YesNoCancel);

                        if (dialogresult == DialogResult.Yes)
                        {
                            Application.Project.StructuringElements.Remove(el);
                            StructuringElement t_se = m_seView.GetStructuringElement();
                            ExtendedPropertiesHelper.Name[t_se] = new LIString(seName);
                            Application.Project.StructuringElements.Add(t_se);
                            return true;
                        }
                        else if (dialogresult == DialogResult.No)
                        {
                            this.ShowStructuringElement(GetSEFromName(m_comboBoxName.Text));
                            return true;
                        }

                        return false;
                    }
                    return true;
                }
            }

            //If seName doesn't already exist, create a new SE
            m_se = m_seView.GetStructuringElement();
            ExtendedPropertiesHelper.Name[m_se] = new LIString(seName);
            Application.Project.StructuringElements.Add(m_se);

            return true;
        }

        /// <summary>
        /// Gets structuring element from string name.
        /// </summary>
        /// <param name="seName"> Name of structure element</param>
        /// <returns>The structure element </returns>
        public StructuringElement GetSEFromName(string seName)
        {
            // An empty project list returns null, the same result the loop gives when no name
            // matches; otherwise the first element with an equal localized name is returned.
            if (Application.Project.StructuringElements.Count == 0) return null;
            foreach (StructuringElement el in Application.Project.StructuringElements)
            {
                if (ExtendedPropertiesHelper.Name[el].LocalizedString == seName)
                {
                    return el;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the structure element combo box
        /// </summary>
        /// <returns></returns>
        public ComboBox GetStructuringElementCombo()
        {
            // Returns the live combo box, so callers see and can change the same list this window
            // uses.
            return m_comboBoxName;
        }



        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">Disposing flag.</param>
        protected override void Dispose(bool disposing)
        {
            // Standard disposal of the component container before the base form is disposed.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);

        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StructuringElementEditorWindow));
            this.splitContainerHigh = new System.Windows.Forms.SplitContainer();
            this.m_buttonDelete = new System.Windows.Forms.Button();
            this.labelName = new System.Windows.Forms.Label();
            this.m_comboBoxName = new System.Windows.Forms.ComboBox();
            this.labelOrigin = new System.Windows.Forms.Label();
            this.labelSize = new System.Windows.Forms.Label();
            this.labelMultiply = new System.Windows.Forms.Label();
            this.numericUpDownSizeY = new System.Windows.Forms.NumericUpDownEx();
            this.numericUpDownSizeX = new System.Windows.Forms.NumericUpDownEx();
            this.splitContainerLow = new System.Windows.Forms.SplitContainer();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.splitContainerHigh.Panel1.SuspendLayout();
            this.splitContainerHigh.Panel2.SuspendLayout();
            this.splitContainerHigh.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSizeY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSizeX)).BeginInit();
            this.splitContainerLow.Panel2.SuspendLayout();
            this.splitContainerLow.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerHigh
            // 
            resources.ApplyResources(this.splitContainerHigh, "splitContainerHigh");
            this.splitContainerHigh.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerHigh.Name = "splitContainerHigh";
            // 
            // splitContainerHigh.Panel1
            // 
            this.splitContainerHigh.Panel1.Controls.Add(this.m_buttonDelete);
            this.splitContainerHigh.Panel1.Controls.Add(this.labelName);
            this.splitContainerHigh.Panel1.Controls.Add(this.m_comboBoxName);
            this.splitContainerHigh.Panel1.Controls.Add(this.labelOrigin);
            this.splitContainerHigh.Panel1.Controls.Add(this.labelSize);
            this.splitContainerHigh.Panel1.Controls.Add(this.labelMultiply);
            this.splitContainerHigh.Panel1.Controls.Add(this.numericUpDownSizeY);
            this.splitContainerHigh.Panel1.Controls.Add(this.numericUpDownSizeX);
            // 
            // splitContainerHigh.Panel2
            // 
            this.splitContainerHigh.Panel2.Controls.Add(this.splitContainerLow);
            this.splitContainerHigh.TabStop = false;
            // 
            // m_buttonDelete
            // 
            this.m_buttonDelete.Image = (Jaltevio.UI.One.Library.ResourceManager.GetObject("Object_Delete") as System.Drawing.Bitmap);
            resources.ApplyResources(this.m_buttonDelete, "m_buttonDelete");
            this.m_buttonDelete.Name = "m_buttonDelete";
            this.m_buttonDelete.UseVisualStyleBackColor = true;
            this.m_buttonDelete.Click += new System.EventHandler(this.OnButtonDeleteClick);
            // 
            // labelName
            // 
            resources.ApplyResources(this.labelName, "labelName");
            this.labelName.Name = "labelName";
            // 
            // m_comboBoxName
            // 
            this.m_comboBoxName.FormattingEnabled = true;
            resources.ApplyResources(this.m_comboBoxName, "m_comboBoxName");
            this.m_comboBoxName.Name = "m_comboBoxName";
            // 
            // labelOrigin
            // 
            resources.ApplyResources(this.labelOrigin, "labelOrigin");
            this.labelOrigin.Name = "labelOrigin";
            // 
            // labelSize
            // 
            resources.ApplyResources(this.labelSize, "labelSize");
            this.labelSize.Name = "labelSize";
            // 
            // labelMultiply
            // 
            resources.ApplyResources(this.labelMultiply, "labelMultiply");
            this.labelMultiply.Name = "labelMultiply";
            // 
            // numericUpDownSizeY
            // 
            resources.ApplyResources(this.numericUpDownSizeY, "numericUpDownSizeY");
            this.numericUpDownSizeY.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownSizeY.Name = "numericUpDownSizeY";
            this.numericUpDownSizeY.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.numericUpDownSizeY.ValueChanged += new System.EventHandler(this.numericUpDownYSize_ValueChanged);
            // 
            // numericUpDownSizeX
            // 
            resources.ApplyResources(this.numericUpDownSizeX, "numericUpDownSizeX");
            this.numericUpDownSizeX.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownSizeX.Name = "numericUpDownSizeX";
            this.numericUpDownSizeX.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.numericUpDownSizeX.ValueChanged += new System.EventHandler(this.numericUpDownXSize_ValueChanged);
            // 
            // splitContainerLow
            // 
            resources.ApplyResources(this.splitContainerLow, "splitContainerLow");
            this.splitContainerLow.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainerLow.Name = "splitContainerLow";
            // 
            // splitContainerLow.Panel1
            // 
            resources.ApplyResources(this.splitContainerLow.Panel1, "splitContainerLow.Panel1");
            // 
            // splitContainerLow.Panel2
            // 
            this.splitContainerLow.Panel2.Controls.Add(this.buttonOK);
            this.splitContainerLow.Panel2.Controls.Add(this.buttonCancel);
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // StructuringElementEditorWindow
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerHigh);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "StructuringElementEditorWindow";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.splitContainerHigh.Panel1.ResumeLayout(false);
            this.splitContainerHigh.Panel1.PerformLayout();
            this.splitContainerHigh.Panel2.ResumeLayout(false);
            this.splitContainerHigh.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSizeY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSizeX)).EndInit();
            this.splitContainerLow.Panel2.ResumeLayout(false);
            this.splitContainerLow.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
