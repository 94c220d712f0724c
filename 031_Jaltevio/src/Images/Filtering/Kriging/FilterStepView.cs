using System;
using System.Drawing;
using System.Windows.Forms;
using Jaltevio.Geometry;
using Jaltevio.System;
using Jaltevio.Windows;
using NumericUpDownEx = Jaltevio.Windows.NumericUpDownEx;

namespace Jaltevio.Images.Filtering.Kriging
{
    /// <summary>
    /// Filter step view.
    /// </summary>
    public class FilterStepView : UserControl
    {
        #region Variables

        /// <summary>
        /// Kernel size.
        /// </summary>
        private ICoordinates m_kernelSize = new Coordinates(5, 5, AxisEnum.XY);
        /// <summary>
        /// Model step view.
        /// </summary>
        private ModelStepView m_modelStepView;
        /// <summary>
        /// Variogram step view.
        /// </summary>
        private VariogramStepView m_variogramStepView;
        /// <summary>
        /// Output name postfix.
        /// </summary>
        private string m_outputNamePostfix = Library.LocalizedString("FilterStepView.(filtered)");
        /// <summary>
        /// Model.
        /// </summary>
        private IModel m_model;

        private Label m_labelNeighborhood;
        private NumericUpDownEx m_numericUpDownKernelXSize;
        private NumericUpDownEx m_numericUpDownKernelYSize;
        private Label m_labelX;
        private GroupBox m_groupBox;
        private Button m_buttonFilter;
        private VariableHeightCheckedListBox m_checkedListBoxFunctions;
        private CheckBox m_checkBoxOverwriteImages;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private global::System.ComponentModel.IContainer components = null;
        
        #endregion

        #region Properties

        /// <summary>
        /// Get Kernel size.
        /// </summary>
        public ICoordinates KernelSize
        {
            get
            {
                // Returns the live instance rather than a copy. Changes made through it raise
                // PropertyChanged, and OnKernelSizePropertyChanged then pushes them into the
                // up-down controls.
                return m_kernelSize;
            }
        }

        /// <summary>
        /// Spocefies whether to overwrite the diffuse images.
        /// </summary>
        public bool OverwriteImages
        {
            get
            {
                // Read straight from the check box, so the filter step sees the UI state at the
                // moment of the click.
                return m_checkBoxOverwriteImages.Checked;
            }
            set
            {
                m_checkBoxOverwriteImages.Checked = value;
            }
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// CheckedListBox (functions) SelectedIndexChanged event handler.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">EventArgs.</param>
        private void OnCheckedListBoxFunctionsSelectedIndexChanged(object sender, EventArgs e)
        {
            // Is there a legal selected index?
            if (m_checkedListBoxFunctions.SelectedIndex < 0 ||
                m_checkedListBoxFunctions.SelectedIndex > m_modelStepView.Model.Functions.Count - 1)
            {
                // No - ignore event.
                return;
            }
            else
            {
                // Set the 'Filter' property of the relevant function.
                m_modelStepView.Model.Functions[m_checkedListBoxFunctions.SelectedIndex].Filter = m_checkedListBoxFunctions.CheckedIndices.Contains(
                    m_checkedListBoxFunctions.SelectedIndex);
            }
        }

        /// <summary>
        /// NumericUpDown ValueChanged event handler.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">EventArgs.</param>
        private void OnNumericUpDownValueChanged(object sender, EventArgs e)
        {
            if (sender == m_numericUpDownKernelXSize)
            {
                // MakeOdd keeps the width odd so the neighbourhood has a centre pixel; a typed 4
                // is stored as 5. The up-downs start at 3 and step by 2, so only typed values can
                // be even.
                m_kernelSize.X = MakeOdd((Int32)m_numericUpDownKernelXSize.Value);
            }
            if (sender == m_numericUpDownKernelYSize)
            {
                // Same odd-size rule for the height as for the width.
                m_kernelSize.Y = MakeOdd((Int32)m_numericUpDownKernelYSize.Value);
            }
        }

        /// <summary>
        /// Button (filter) Click event handler.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">EventArgs.</param>
        private void OnButtonFilterClick(object sender, EventArgs e)
        {
            // Allocate new list of images.
            ImageCollection list = new ImageCollection();

            // Add the images that have been checked.
            foreach (Jaltevio.Images.Image image in m_variogramStepView.CheckedImages)
            {
                // Copies the image references into a new collection, so the filter works on the
                // images that were checked at the time of the click.
                list.Add(image);
            }

            // Allocate ImageList for OutputImages.
            ImageCollection imagesOut = new ImageCollection();
            
            // Check the user whishes to overwrite the input images.
            if (m_checkBoxOverwriteImages.Checked)
            {
                // When overwriting, input and output are the same collection, so results go into
                // the source images. Otherwise imagesOut starts empty. The loop below then reads
                // imagesOut[nIndex] for every index of list, so it needs at least list.Count
                // entries.
                imagesOut = list;
            }

            // Filter the images.
            Filtering.Functions.Kriging(list, imagesOut, m_modelStepView.Model, false);

            // Only add extra iamges to the image manager if the user doesn't wish to overwrite input images.
            if (!m_checkBoxOverwriteImages.Checked)
            {
                // Loop through the new list, by index.
                for (Int32 nIndex = 0; nIndex < list.Count; nIndex++)
                {
                    // Add postfix to name.
                    imagesOut[nIndex].SetName(new LIString(string.Format(
                        "{0}{1}", list[nIndex].Name(), m_outputNamePostfix)));

                    // Add to ImageManager.
                    Library.ScriptableApplication.Images.Add(imagesOut[nIndex]);
                }
            }
        }

        /// <summary>
        /// ModelStepView PropertyChanged event handler.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">EventArgs.</param>
        private void OnModelStepViewPropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            // Check Property name.
            if (e.PropertyName == "Model")
            {
                // Check there is a new Model.
                if (m_modelStepView.Model != null)
                {
                    // Check there is and old Model.
                    if (m_model != null)
                    {
                        // Remove event handler from old Model.
                        (m_model as IPropertyChangeEvents).PropertyChanged -= new PropertyChangedEventHandler(OnModelPropertyChanged);
                    }

                    // Store refrence to new Model.
                    m_model = m_modelStepView.Model;

                    // Clear CheckedListBox.
                    m_checkedListBoxFunctions.Items.Clear();

                    // Check there is a new Model.
                    if (m_model != null)
                    {
                        // Rebuild CheckedListBox.
                        RebuildCheckedListBox();

                        // Copy KernelSize.
                        m_kernelSize.X = m_model.KernelSize.X;
                        // Assigning X and Y raises the kernel size's PropertyChanged, which copies
                        // the model's size into the up-down controls.
                        m_kernelSize.Y = m_model.KernelSize.Y;

                        // Add event handler to new Model.
                        (m_model as IPropertyChangeEvents).PropertyChanged += new PropertyChangedEventHandler(OnModelPropertyChanged);
                    }
                }
            }
        }

        /// <summary>
        /// Model PropertyChanged event handler.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">EventArgs.</param>
        private void OnModelPropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            // Check Property name.
            if (e.PropertyName == "Functions")
            {
                // Rebuild CheckedListBox.
                RebuildCheckedListBox();
            }
        }

        /// <summary>
        /// KernelSize PropertyChanged event handler.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">EventArgs.</param>
        private void OnKernelSizePropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            // Check new KernelSize and update NumericUpDowns.
            m_numericUpDownKernelXSize.Value = (Int32)m_kernelSize.X;
            // Setting Value raises ValueChanged, which writes the value back through MakeOdd. Odd
            // values are stored unchanged, so this round trip settles after one pass.
            m_numericUpDownKernelYSize.Value = (Int32)m_kernelSize.Y;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Rebuild the CheckedListBox.
        /// </summary>
        private void RebuildCheckedListBox()
        {
            // Clear CheckedListBox.
            m_checkedListBoxFunctions.Items.Clear();

            // Check Model
            foreach (IFunction function in m_modelStepView.Model.Functions)
            {
                // Temporary string for storing individual rows.
                string content = Library.LocalizedString(string.Format(
                    "{0}.ft{1}", typeof(FunctionTypeEnum).FullName, function.Name));

                // Check the parameter count.
                if (function.ParameterCount == 2)
                {
                    // Append the parameters.
                    content += string.Format(
                        " ({0})", function.Parameter[1]);
                }
                else if (function.ParameterCount == 3)
                {
                    // Append the parameters.
                    content += string.Format(
                        " ({0}, {1})", function.Parameter[1], function.Parameter[2]);
                }

                // Add row to the CheckedListBox.
                m_checkedListBoxFunctions.Items.Add(content, function.Filter);
            }
        }

        /// <summary>
        /// Makes a value odd by incrementing even values.
        /// </summary>
        /// <param name="value">Value.</param>
        /// <returns>Odd value.</returns>
        private int MakeOdd(int value)
        {
            // Only even values change, so the result is always odd: 4 gives 5, 7 stays 7, -4 gives
            // -3. The largest even int plus one is int.MaxValue, so this cannot overflow.
            return value % 2 == 0 ? value + 1 : value;
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="variogramStepView">VariogramStepView.</param>
        /// <param name="modelStepView">ModelStepView.</param>
        public FilterStepView(VariogramStepView variogramStepView, ModelStepView modelStepView)
        {
            // Initialize component.
            InitializeComponent();

            // Store a refrence to the stepviews.
            m_modelStepView = modelStepView;
            m_variogramStepView = variogramStepView;
            // The model step gets its back reference before any of the event handlers below are
            // attached.
            m_modelStepView.FilterStepView = this;

            // Copy default KernelSize where 'X' and 'Y' are the only active coordinates.
            m_numericUpDownKernelXSize.Value = (Int32)m_kernelSize.X;
            // ValueChanged is already hooked by InitializeComponent, so this replaces the designer
            // default of 3 with the field default of 5 and stores it back unchanged.
            m_numericUpDownKernelYSize.Value = (Int32)m_kernelSize.Y;

            // Add event handlers.
            m_checkedListBoxFunctions.SelectedIndexChanged +=
                new EventHandler(OnCheckedListBoxFunctionsSelectedIndexChanged);

            // Hookup event handlers.
            (m_kernelSize as IPropertyChangeEvents).PropertyChanged +=
                new PropertyChangedEventHandler(OnKernelSizePropertyChanged);
            // Only later "Model" notifications are handled. A model already present on the model
            // step is not shown here until it raises "Model" again.
            m_modelStepView.PropertyChanged +=
                new PropertyChangedEventHandler(OnModelStepViewPropertyChanged);
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(FilterStepView));
            this.m_labelNeighborhood = new Label();
            this.m_numericUpDownKernelXSize = new NumericUpDownEx();
            this.m_numericUpDownKernelYSize = new NumericUpDownEx();
            this.m_labelX = new Label();
            this.m_groupBox = new GroupBox();
            this.m_checkedListBoxFunctions = new VariableHeightCheckedListBox();
            this.m_buttonFilter = new Button();
            this.m_checkBoxOverwriteImages = new CheckBox();
            ((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownKernelXSize)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownKernelYSize)).BeginInit();
            this.m_groupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_labelNeighborhood
            // 
            resources.ApplyResources(this.m_labelNeighborhood, "m_labelNeighborhood");
            this.m_labelNeighborhood.Name = "m_labelNeighborhood";
            // 
            // m_numericUpDownKernelXSize
            // 
            resources.ApplyResources(this.m_numericUpDownKernelXSize, "m_numericUpDownKernelXSize");
            this.m_numericUpDownKernelXSize.Increment = new decimal(new int[] { 2, 0, 0, 0 });
            this.m_numericUpDownKernelXSize.Minimum = new decimal(new int[] { 3, 0, 0, 0 });
            this.m_numericUpDownKernelXSize.Name = "m_numericUpDownKernelXSize";
            this.m_numericUpDownKernelXSize.Value = new decimal(new int[] { 3, 0, 0, 0 });
            this.m_numericUpDownKernelXSize.ValueChanged += new EventHandler(this.OnNumericUpDownValueChanged);
            // 
            // m_numericUpDownKernelYSize
            // 
            resources.ApplyResources(this.m_numericUpDownKernelYSize, "m_numericUpDownKernelYSize");
            this.m_numericUpDownKernelYSize.Increment = new decimal(new int[] { 2, 0, 0, 0 });
            this.m_numericUpDownKernelYSize.Minimum = new decimal(new int[] { 3, 0, 0, 0 });
            this.m_numericUpDownKernelYSize.Name = "m_numericUpDownKernelYSize";
            this.m_numericUpDownKernelYSize.Value = new decimal(new int[] { 3, 0, 0, 0 });
            this.m_numericUpDownKernelYSize.ValueChanged += new EventHandler(this.OnNumericUpDownValueChanged);
            // 
            // m_labelX
            // 
            resources.ApplyResources(this.m_labelX, "m_labelX");
            this.m_labelX.Name = "m_labelX";
            // 
            // m_groupBox
            // 
            resources.ApplyResources(this.m_groupBox, "m_groupBox");
            this.m_groupBox.Controls.Add(this.m_checkedListBoxFunctions);
            this.m_groupBox.Name = "m_groupBox";
            this.m_groupBox.TabStop = false;
            // 
            // m_checkedListBoxFunctions
            // 
            resources.ApplyResources(this.m_checkedListBoxFunctions, "m_checkedListBoxFunctions");
            this.m_checkedListBoxFunctions.BackColor = SystemColors.Control;
            this.m_checkedListBoxFunctions.BorderStyle = BorderStyle.None;
            this.m_checkedListBoxFunctions.CheckOnClick = true;
            this.m_checkedListBoxFunctions.ExtraHeight = 4;
            this.m_checkedListBoxFunctions.FormattingEnabled = true;
            this.m_checkedListBoxFunctions.Name = "m_checkedListBoxFunctions";
            this.m_checkedListBoxFunctions.ThreeDCheckBoxes = true;
            // 
            // m_buttonFilter
            // 
            resources.ApplyResources(this.m_buttonFilter, "m_buttonFilter");
            this.m_buttonFilter.Name = "m_buttonFilter";
            this.m_buttonFilter.UseVisualStyleBackColor = true;
            this.m_buttonFilter.Click += new EventHandler(this.OnButtonFilterClick);
            // 
            // m_checkBoxOverwriteImages
            // 
            resources.ApplyResources(this.m_checkBoxOverwriteImages, "m_checkBoxOverwriteImages");
            this.m_checkBoxOverwriteImages.Name = "m_checkBoxOverwriteImages";
            this.m_checkBoxOverwriteImages.UseVisualStyleBackColor = true;
            // 
            // FilterStepView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.m_checkBoxOverwriteImages);
            this.Controls.Add(this.m_buttonFilter);
            this.Controls.Add(this.m_groupBox);
            this.Controls.Add(this.m_labelX);
            this.Controls.Add(this.m_numericUpDownKernelYSize);
            this.Controls.Add(this.m_numericUpDownKernelXSize);
            this.Controls.Add(this.m_labelNeighborhood);
            this.Name = "FilterStepView";
            ((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownKernelXSize)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownKernelYSize)).EndInit();
            this.m_groupBox.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
