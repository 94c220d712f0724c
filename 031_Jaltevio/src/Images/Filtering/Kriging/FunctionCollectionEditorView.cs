/*
 * Edits a kriging model's list of variogram functions as a one-column-per-role table: each row
 * holds a function-type drop-down and a remove button, and a single add button sits in the last
 * row. Assigning Model subscribes to the model's change notifications and rebuilds every row
 * through UpdateControl. The add, delete and type-change handlers edit the model's collection and
 * the table together, so row index always equals collection index, and they raise m_skipEvent so
 * the model's resulting notification does not trigger a second rebuild. Selection flows through
 * SelectedFunction, which raises this control's own PropertyChanging/PropertyChanged and moves the
 * one SelectedValueChanged subscription to that function's combo box. New function objects are
 * created by reflection from FunctionTypeEnum names.
 */
using Jaltevio.System;
using System;
using System.Collections.Generic;

namespace Jaltevio.Images.Filtering.Kriging
{
    /// <summary>
    /// The function collection editor view.
    /// </summary>
    public partial class FunctionCollectionEditorView : global::System.Windows.Forms.UserControl, IPropertyChangeEvents
    {
        #region Fields (14) 

        /// <summary>
        /// Shared by every row so dynamically added buttons match the designer's 23x23 buttons.
        /// </summary>
        global::System.Drawing.Size m_buttonSize = new global::System.Drawing.Size(23, 23);
        global::System.Windows.Forms.Button m_buttonAdd;
        global::System.Windows.Forms.Button m_buttonDelete;
        global::System.Drawing.Size m_comboBoxSize = new global::System.Drawing.Size(105, 21);
        EnumComboBox m_comboBoxFunction;
        IModel m_model;
        WeakMulticastDelegate m_propertyChanging;
        WeakMulticastDelegate m_propertyChanged;
        /// <summary>
        /// The only combo box with OnComboBoxSelectedValueChanged attached, so type changes in
        /// other rows are not applied until that row is selected.
        /// </summary>
        EnumComboBox m_selectedComboBox;
        IFunction m_selectedFunction;
        /// <summary>
        /// Height added or removed per row; it equals the designer's single-row panel height of 27,
        /// so with three functions the control is 27 + 2 * 27 = 81 high.
        /// </summary>
        int m_rowHeight = 27;
        /// <summary>
        /// While true, OnModelPropertyChanged ignores model notifications; it is raised through
        /// PropertyRestore around this control's own edits to the collection.
        /// </summary>
        bool m_skipEvent = false;
        global::System.Windows.Forms.ToolTip m_tooltip;
        global::System.Windows.Forms.TableLayoutPanel m_tableLayoutPanel;

        #endregion Fields 

        #region Constructors (1) 

        /// <summary>
        /// Initializes a new instance of the FunctionCollectionEditorView class.
        /// </summary>
        public FunctionCollectionEditorView()
        {
            // Must run first, because the lines below adjust the designer-created first-row
            // controls.
            InitializeComponent();

            m_tooltip = new global::System.Windows.Forms.ToolTip();

            m_comboBoxFunction.Margin = new global::System.Windows.Forms.Padding(2);
            m_comboBoxFunction.Size = m_comboBoxSize;
            // The first row's drop-down lists FunctionTypeEnum values, the same as rows added
            // later in AddRow.
            m_comboBoxFunction.Type = typeof(FunctionTypeEnum);
            m_comboBoxFunction.Click += OnComboBoxGotFocus;

            m_buttonAdd.Margin = new global::System.Windows.Forms.Padding(2);
            m_buttonAdd.Size = m_buttonSize;
            m_tooltip.SetToolTip(m_buttonAdd, Library.LocalizedString("Kriging.Add Function"));

            m_buttonDelete.Margin = new global::System.Windows.Forms.Padding(2);
            m_buttonDelete.Size = m_buttonSize;
            m_tooltip.SetToolTip(m_buttonDelete, Library.LocalizedString("Kriging.Remove Function"));
            // With only the designer row present there is nothing to remove; AddRow enables this
            // button once a second row exists.
            m_buttonDelete.Enabled = false;

            // ...keep editing unavailable until model is set

            Enabled = false;
        }

        #endregion Constructors 

        #region Properties (2) 

        /// <summary>
        /// Gets and sets a value indicating the model being edited.
        /// </summary>
        public IModel Model
        {
            get
            {
                return m_model as IModel;
            }
            set
            {
                // Unsubscribing before replacing the reference stops the previous model from
                // driving rebuilds of this view.
                if (m_model != null)
                {
                    (m_model as IPropertyChangeEvents).PropertyChanged -= OnModelPropertyChanged;
                }

                m_model = value;

                if (m_model != null)
                {
                    (m_model as IPropertyChangeEvents).PropertyChanged += OnModelPropertyChanged;
                }

                // A null model disables the whole control, matching the constructor's initial
                // state.
                Enabled = m_model != null;

                UpdateControl();
            }
        }

        /// <summary>
        /// Gets or sets indicating the function for editing (and highlighting).
        /// </summary>
        public IFunction SelectedFunction
        {
            get
            {
                return m_selectedFunction;
            }
            set
            {
                // The private SetSelectedFunction is passed by name, so it is the method that
                // actually stores the value and must keep that name.
                PropertyChangeEventsHelper.Assign(this, "SelectedFunction", "SetSelectedFunction", value,
                    m_propertyChanging, m_propertyChanged);
            }
        }

        #endregion Properties 

        #region Events (2) 

        /// <summary>
        /// Event occurring before property changes.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                // The weak delegate list is created only on the first subscription; removing from
                // a list never created does nothing.
                if (m_propertyChanging == null)
                {
                    m_propertyChanging = new WeakMulticastDelegate();
                }
                m_propertyChanging.Add(value);
            }
            remove
            {
                if (m_propertyChanging != null)
                {
                    m_propertyChanging.Remove(value);
                }
            }
        }

        /// <summary>
        /// Event occurring after property changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                if (m_propertyChanged == null)
                {
                    m_propertyChanged = new WeakMulticastDelegate();
                }
                m_propertyChanged.Add(value);
            }
            remove
            {
                if (m_propertyChanged != null)
                {
                    m_propertyChanged.Remove(value);
                }
            }
        }

        #endregion Events 

        #region Methods (14) 

        // Private Methods (11) 

        void OnComboBoxGotFocus(object sender, EventArgs e)
        {
            // ...adjust function for editing in form below and update control
            // ...if changed from the outside

            SelectedFunction = (sender as global::System.Windows.Forms.Control).Tag as IFunction;
        }

        /// <summary>
        /// Replaces the function in the changed row with a new one of the chosen type, keeping as
        /// much of the old function's settings as both types share.
        /// </summary>
        void OnComboBoxSelectedValueChanged(object sender, EventArgs e)
        {
            // ...update function collection on type changes

            int position = m_tableLayoutPanel.GetRow(sender as global::System.Windows.Forms.Control);

            // The row of the combo box equals the function's index in the model collection, as
            // kept by AddRow and DeleteRow.
            IFunction oldFunction = m_model.Functions[position];
            IFunction newFunction = KrigingFunction(m_model, (FunctionTypeEnum)(sender as EnumComboBox).SelectedValue, m_model.VariableCount);

            // ...provided function structure match, copy sills and parameters

            for (int n = m_model.VariableCount * (m_model.VariableCount + 1) / 2, i = 0; i < n; i++)
            {
                // Sills cover the triangle of a symmetric variable matrix; for 3 variables n = 3 *
                // 4 / 2 = 6 entries are copied.
                newFunction.Sill[i] = oldFunction.Sill[i];
            }

            // Parameter 0 is never carried over; parameters 1 and 2 are copied only when both old
            // and new types define that index.
            if (oldFunction.ParameterCount > 1 && newFunction.ParameterCount > 1)
            {
                newFunction.Parameter[1] = oldFunction.Parameter[1];
            }

            if (oldFunction.ParameterCount > 2 && newFunction.ParameterCount > 2)
            {
                newFunction.Parameter[2] = oldFunction.Parameter[2];
            }

            // ...copy anisotropic attributes

            newFunction.Angle = oldFunction.Angle;
            newFunction.Anisotropy = oldFunction.Anisotropy;

            // Writing back at the same index keeps the row-to-index mapping intact.
            m_model.Functions[position] = newFunction;

            SelectedFunction = m_model.Functions[position];
        }

        /// <summary>
        /// Appends a default function to the model and a matching row, then selects it.
        /// </summary>
        void OnButtonAddClick(object sender, EventArgs e)
        {
            // ...add new function to collection
            // ...skip event to prevent unnecessary updates

            using (new PropertyRestore(this, "m_skipEvent", true))
            {
                // The first function added to a collection without a Nugget is a Nugget; once one
                // exists, further additions default to Spherical.
                IFunction function = KrigingFunction(m_model, NuggetIsAlreadyPresent ? 
                    FunctionTypeEnum.ftSpherical : FunctionTypeEnum.ftNugget, m_model.VariableCount);

                m_model.Functions.Add(function);
                AddRow(function);
                SelectedFunction = function;
            }
        }
        
        /// <summary>
        /// Removes the row of the clicked remove button and the function at the same index in the
        /// model.
        /// </summary>
        void OnButtonDeleteClick(object sender, EventArgs e)
        {
            // ...delete function at button clicked

            int position = m_tableLayoutPanel.GetRow(sender as global::System.Windows.Forms.Control);

            // The table row is removed first so that, once the model's notification is skipped,
            // the table and collection still agree.
            DeleteRow(position);
            using (new PropertyRestore(this, "m_skipEvent", true))
            {
                m_model.Functions.RemoveAt(position);
            }

            // Selects the function that moved into the deleted slot, or the new last one; deleting
            // row 2 of rows 0..2 leaves RowCount 2, so Min(2, 1) selects index 1.
            SelectedFunction = m_model.Functions[global::System.Math.Min(position, m_tableLayoutPanel.RowCount - 1)];
        }

        /// <summary>
        /// Rebuilds the table when the model reports a change to its function collection that this
        /// control did not cause itself.
        /// </summary>
        void OnModelPropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            // ...model or variogram function collection updated

            if (m_skipEvent)
            {
                return;
            }

            if (e.PropertyName == "Functions")
            {
                // Notifications that carry forwarded IPropertyChangedEventArgs are ignored, so
                // only changes reported directly on Functions rebuild the rows.
                if ((e.ForwardedArgs as IPropertyChangedEventArgs) == null)
                {
                    UpdateControl();
                }
            }
        }

        /// <summary>
        /// Target of the name-based assignment in the SelectedFunction setter.
        /// </summary>
        void SetSelectedFunction(IFunction value)
        {
            // ...set selected function and combo box

            m_selectedFunction = value;
            // A function with no row yields null, which leaves no combo box listening for type
            // changes.
            SelectedComboBox = GetComboBox(value);
        }

        /// <summary>
        /// Moves the SelectedValueChanged subscription so that exactly one combo box, the selected
        /// one, can change a function's type.
        /// </summary>
        EnumComboBox SelectedComboBox
        {
            set
            {
                // ...detach and deselect event selection

                if (m_selectedComboBox != null)
                {
                    // Detaching from the previous box first avoids stacking handlers when the same
                    // box is selected again.
                    m_selectedComboBox.SelectedValueChanged -= OnComboBoxSelectedValueChanged;
                }

                m_selectedComboBox = value;

                // ...attach and select event selection

                if (m_selectedComboBox != null)
                {
                    m_selectedComboBox.SelectedValueChanged += OnComboBoxSelectedValueChanged;
                    m_selectedComboBox.Focus();
                }
            }
        }

        /// <summary>
        /// Linear search down column 0 for the combo box whose Tag is the same function reference;
        /// null when none matches.
        /// </summary>
        EnumComboBox GetComboBox(IFunction function)
        {
            for (int position = 0; position < m_tableLayoutPanel.RowCount; position++)
            {
                if (m_tableLayoutPanel.GetControlFromPosition(0, position).Tag == function)
                {
                    return m_tableLayoutPanel.GetControlFromPosition(0, position) as EnumComboBox;
                }
            }
            return null;
        }

        /// <summary>
        /// Maps a function to its enum value by name, for example a class named Spherical gives
        /// ftSpherical; a class without a matching enum member makes Enum.Parse throw.
        /// </summary>
        FunctionTypeEnum GetFunctionType(IFunction function)
        {
            return (FunctionTypeEnum)Enum.Parse(typeof(FunctionTypeEnum), "ft" + function.GetType().Name);
        }

        /// <summary>
        /// Detects an existing Nugget by the runtime type's short name; false when there is no
        /// model.
        /// </summary>
        bool NuggetIsAlreadyPresent
        {
            get
            {
                if (m_model == null)
                {
                    return false;
                }

                foreach (IFunction function in m_model.Functions)
                {
                    if (function.GetType().Name == "Nugget")
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Rebuilds all rows from the model's collection and selects its first function, with model
        /// notifications skipped throughout.
        /// </summary>
        void UpdateControl()
        {
            // ...update controls in edit view panel

            using (new PropertyRestore(this, "m_skipEvent", true))
            {
                try
                {
                    m_tableLayoutPanel.SuspendLayout();

                    // Shrinks the table to the designer's first row, which is reused rather than
                    // recreated.
                    ClearFunctionsTable();

                    if (m_model != null)
                    {
                        for (int position = 0; position < m_model.Functions.Count; position++)
                        {
                            IFunction function = m_model.Functions[position];

                            // ...add new row for new functions

                            if (position > 0)
                            {
                                AddRow(function);
                            }
                            else
                            {
                                // Row 0 reuses the designer combo box, so only its Tag needs to
                                // point at the first function.
                                m_tableLayoutPanel.GetControlFromPosition(0, 0).Tag = function;
                            }

                            // Shows each function's current type in its row's drop-down.
                            GetComboBox(function).SelectedValue = GetFunctionType(function);
                        }

                        // ...select first function

                        if (m_model.Functions.Count > 0)
                        {
                            // Selecting here also attaches the type-change handler to the first
                            // row's combo box.
                            SelectedFunction = m_model.Functions[0];
                        }
                    }
                }
                finally
                {
                    m_tableLayoutPanel.ResumeLayout();
                }
            }
        }

        /// <summary>
        /// Grows the control by one row, fills it with a type drop-down and a remove button for the
        /// function, and moves the add button down to it.
        /// </summary>
        void AddRow(IFunction function)
        {
            // ...add new row for given function...

            // ...dynamically adjust height (excluding padding/margins)

            Size = new global::System.Drawing.Size(Size.Width, Size.Height + m_rowHeight);

            // RowCount - 1 below is the index of this new row.
            m_tableLayoutPanel.RowCount += 1;
            m_tableLayoutPanel.Size = Size;

            // ...combo box for function type

            EnumComboBox comboBoxFunction = new EnumComboBox();

            comboBoxFunction.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboBoxFunction.Margin = new global::System.Windows.Forms.Padding(2);
            comboBoxFunction.Size = m_comboBoxSize;
            comboBoxFunction.Type = typeof(FunctionTypeEnum);

            // GetComboBox and OnComboBoxGotFocus find the row's function through this Tag.
            comboBoxFunction.Tag = function; // "Tag" is used in nearly all controls

            comboBoxFunction.SelectedValue = GetFunctionType(function);
            comboBoxFunction.GotFocus += OnComboBoxGotFocus;

            // ...button to remove this function

            global::System.Windows.Forms.Button buttonAdd = new global::System.Windows.Forms.Button();

            buttonAdd.Margin = new global::System.Windows.Forms.Padding(2);
            buttonAdd.Size = m_buttonSize;

            buttonAdd.Text = "-";
            buttonAdd.Click += OnButtonDeleteClick;

            m_tooltip.SetToolTip(buttonAdd, Library.LocalizedString("Kriging.Remove Function")); 

            // ...add new controls in edit view panel

            m_tableLayoutPanel.Controls.Add(comboBoxFunction, 0, m_tableLayoutPanel.RowCount - 1);
            // Column 1 holds the remove button; column 2 is left to the shared add button.
            m_tableLayoutPanel.Controls.Add(buttonAdd, 1, m_tableLayoutPanel.RowCount - 1);

            // ...move add button to next row

            m_tableLayoutPanel.SetRow(m_buttonAdd, m_tableLayoutPanel.RowCount - 1);

            // ...now deleteable

            if (m_tableLayoutPanel.RowCount > 1)
            {
                // As soon as a second row exists, the first row's remove button becomes usable.
                m_tableLayoutPanel.GetControlFromPosition(1, 0).Enabled = true;
            }
        }

        /// <summary>
        /// Removes the controls of one row, shifts the rows below it up by one, and shrinks the
        /// control by one row height.
        /// </summary>
        void DeleteRow(int position)
        {
            // ...delete row at given position from function table...

            // ...delete related controls - quickly find columns

            for (int column = 0; column < m_tableLayoutPanel.ColumnCount - 1; column++)
            {
                // Only columns 0 and 1 are cleared; the last column holds the shared add button,
                // which is moved rather than removed.
                m_tableLayoutPanel.Controls.Remove(m_tableLayoutPanel.GetControlFromPosition(column, position));
            }

            // ...swap remaining controls

            for (int index = position + 1; index < m_tableLayoutPanel.RowCount; index++)
            {
                for (int column = 0; column < m_tableLayoutPanel.ColumnCount - 1; column++)
                {
                    // Shifting up keeps row numbers equal to collection indexes after the
                    // collection item is removed.
                    m_tableLayoutPanel.SetRow(m_tableLayoutPanel.GetControlFromPosition(column, index), index - 1);
                }
            }

            // ...move add button to last row

            m_tableLayoutPanel.SetRow(m_buttonAdd, m_tableLayoutPanel.RowCount - 2);

            m_tableLayoutPanel.RowCount--;

            // ...dynamically adjust height (excluding padding/margins)

            Size = new global::System.Drawing.Size(Size.Width, Size.Height - m_rowHeight);
            m_tableLayoutPanel.Size = Size;

            // Back to a single row, so that row's remove button is disabled.
            if (m_tableLayoutPanel.RowCount == 1)
            {
                m_tableLayoutPanel.GetControlFromPosition(1, 0).Enabled = false;
            }
        }

        /// <summary>
        /// Deletes from the last row upward until only the first row remains.
        /// </summary>
        void ClearFunctionsTable()
        {
            // ...free all controls not belonging to first row (always available)

            while (m_tableLayoutPanel.RowCount > 1)
            {
                DeleteRow(m_tableLayoutPanel.RowCount - 1);
            }
        }

        /// <summary>
        /// Creates a FunctionCollection by looking up its type name and calling its parameterless
        /// constructor.
        /// </summary>
        IFunctionCollection NewFunctionCollection()
        {
            // ...new function collection from dynamic type - avoid binary dependence

            return Helper.GetType("Jaltevio.Images.Filtering.Kriging.FunctionCollection").
                GetConstructor(new Type[] { }).Invoke(null) as IFunctionCollection;
        }

        // Internal Methods (1) 

        internal static IFunction KrigingFunction(IModel model, FunctionTypeEnum functionType, int VariableCount)
        {
            // ...function from dynamic type - avoid binary dependence

            int n = VariableCount * (VariableCount + 1) / 2;

            // Strips the two-character prefix from the enum name to find the class, for example
            // ftNugget gives Functions.Nugget, and passes the sill count n to its Int32
            // constructor.
            IFunction function = Helper.GetType("Jaltevio.Images.Filtering.Kriging.Functions." + functionType.ToString().Substring(2)).
                GetConstructor(new Type[] { typeof(Int32) }).Invoke(new object[] { n }) as IFunction;

            // ...anisotropic only - copy isotropic attributes

            function.IsAnisotropic = model.IsAnisotropic;

            // New functions start with the model's own orientation and anisotropy settings.
            function.Angle = model.Angle;
            function.Anisotropy = model.Anisotropy;

            return function;
        }

        #endregion Methods 

    }
}
