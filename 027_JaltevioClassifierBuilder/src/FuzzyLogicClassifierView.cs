/*
 * Shows and edits one class's fuzzy logic parameters in a grid, with one row per classifier
 * variable. Setting Classifier or ClassIndex rebuilds every row through UpdateGrid, which formats
 * numbers with the invariant culture. The validating handler holds numeric edits open until the
 * text parses. When a cell's edit ends, the value is written back into the classifier's [class,
 * variable] tables and CellEdited is raised. Classifier must be set before ClassIndex or any edit,
 * because both paths read m_classifier directly.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using Jaltevio.Math.Classification.FuzzyLogic;
using Jaltevio.System;

namespace Jaltevio.ClassifierBuilder
{
    public class FuzzyLogicClassifierView : UserControl
    {
        /// <summary>
        /// Selects which class's entries in the classifier's per-class tables the grid shows and
        /// edits. It stays 0 until ClassIndex is set.
        /// </summary>
        private int m_classIndex = 0;

        /// <summary>
        /// Created on the first subscription and null until then; OnDataGridViewCellEndEdit checks
        /// for null before raising.
        /// </summary>
        private WeakMulticastDelegate m_cellEdited;

        private global::System.Windows.Forms.DataGridView m_dataGridView;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn Variable;
        private global::System.Windows.Forms.DataGridViewComboBoxColumn Type;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn Min;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn Max;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn SD;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn Factor;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn Weight;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private global::System.ComponentModel.IContainer components = null;

        public event EventHandler CellEdited
        {
            add
            {
                if ( m_cellEdited == null )
                    m_cellEdited = new WeakMulticastDelegate();
                m_cellEdited.Add( value );
            }
            remove
            {
                if ( m_cellEdited != null )
                    m_cellEdited.Remove( value );
            }
        }

        private IClassifier m_classifier;

        /// <summary>
        /// Assigning a classifier, even the same instance again, clears the grid and refills it
        /// from that classifier.
        /// </summary>
        public IClassifier Classifier
        {
            get { return m_classifier; }
            set
            {
                m_classifier = value;
                UpdateGrid();
            }
        }

        /// <summary>
        /// The value is not range-checked here, so it must be a valid class index for the current
        /// classifier.
        /// </summary>
        public int ClassIndex
        {
            get { return m_classIndex; }
            set
            {
                m_classIndex = value;
                UpdateGrid();
            }
        }

        public FuzzyLogicClassifierView()
        {
            InitializeComponent();
            // The combo items are the localized names of the four variable types, and ToEnum maps
            // a chosen item back by comparing it with the same localized strings.
            Type.Items.AddRange( FromEnum( VariableTypeEnum.vtTrapezoidal ), FromEnum( VariableTypeEnum.vtShoulderLeft ), FromEnum( VariableTypeEnum.vtShoulderRight ), FromEnum( VariableTypeEnum.vtShoulderBoth ) );
        }

        private void OnDataGridViewCellEndEdit( object sender, DataGridViewCellEventArgs e )
        {
            // The row index is used as the variable index. This holds because UpdateGrid adds rows
            // in variable order and the grid lets users neither add nor delete rows.
            string value = (string) m_dataGridView[e.ColumnIndex, e.RowIndex].Value;
            // Columns 0 (Variable) and 4 (SD) are read-only, so only Type, Min, Max, Factor and
            // Weight have cases here.
            switch ( e.ColumnIndex )
            {
                case 1:
                    m_classifier.VariableType[m_classIndex, e.RowIndex] = ToEnum( value );
                    break;
                case 2:
                    // Numbers are parsed with the invariant culture to match how UpdateGrid
                    // formats them; text that does not parse never gets here, as
                    // OnDataGridViewCellValidating keeps the edit open.
                    m_classifier.VariableRange[m_classIndex, e.RowIndex].Minimum = double.Parse( value, NumberFormatInfo.InvariantInfo );
                    break;
                case 3:
                    m_classifier.VariableRange[m_classIndex, e.RowIndex].Maximum = double.Parse( value, NumberFormatInfo.InvariantInfo );
                    break;
                case 5:
                    m_classifier.FuzzyFactor[m_classIndex, e.RowIndex] = double.Parse( value, NumberFormatInfo.InvariantInfo );
                    break;
                case 6:
                    m_classifier.VariableWeight[m_classIndex, e.RowIndex] = double.Parse( value, NumberFormatInfo.InvariantInfo );
                    break;
            }

            // Fire an event in case a user of the classifier view needs to do something.
            if ( m_cellEdited != null )
                m_cellEdited.Invoke( this, EventArgs.Empty );
        }

        /// <summary>
        /// Keeps the edit of a Min, Max, Factor or Weight cell open until its text parses as
        /// OnDataGridViewCellEndEdit parses it.
        /// </summary>
        private void OnDataGridViewCellValidating( object sender, DataGridViewCellValidatingEventArgs e )
        {
            // Every column after Type is numeric. For example, "2.5e3" and "1,234.5" pass, while
            // "abc" cancels the validation and keeps the cell in edit mode. The styles match
            // double.Parse's defaults, so any text accepted here also parses in
            // OnDataGridViewCellEndEdit.
            e.Cancel = e.ColumnIndex > 1 && !double.TryParse( e.FormattedValue as string, NumberStyles.Float | NumberStyles.AllowThousands, NumberFormatInfo.InvariantInfo, out _ );
        }

        private void UpdateGrid()
        {
            // Variable names come from an extended property on the classifier and are indexed by
            // variable number, so that list needs at least VariableCount entries.
            LIStringCollection variables = (LIStringCollection) ExtendedPropertiesHelper.Value[m_classifier, Project.m_attributesClassifierPropertyName];
            // Rows are cleared before refilling, so a rebuild never keeps rows from an earlier
            // classifier or class.
            m_dataGridView.Rows.Clear();
            for ( int i = 0; i < m_classifier.VariableCount; i++ )
            {
                // Min and Max keep six significant digits, while SD, Factor and Weight keep three.
                // For example, a factor of 0.123456 shows as "0.123".
                m_dataGridView.Rows.Add( variables[i].LocalizedString, FromEnum( m_classifier.VariableType[m_classIndex, i] ), m_classifier.VariableRange[m_classIndex, i].Minimum.ToString( "G6", NumberFormatInfo.InvariantInfo ), m_classifier.VariableRange[m_classIndex, i].Maximum.ToString( "G6", NumberFormatInfo.InvariantInfo ), m_classifier.VariableSD[m_classIndex, i].ToString( "G3", NumberFormatInfo.InvariantInfo ), m_classifier.FuzzyFactor[m_classIndex, i].ToString( "G3", NumberFormatInfo.InvariantInfo ), m_classifier.VariableWeight[m_classIndex, i].ToString( "G3", NumberFormatInfo.InvariantInfo ) );
            }
        }

        private string FromEnum( VariableTypeEnum variableType )
        {
            switch ( variableType )
            {
                case VariableTypeEnum.vtShoulderLeft: return Library.LocalizedString( "CB.Shoulder Left" );
                case VariableTypeEnum.vtShoulderRight: return Library.LocalizedString( "CB.Shoulder Right" );
                case VariableTypeEnum.vtShoulderBoth: return Library.LocalizedString( "CB.Shoulder Both" );
                case VariableTypeEnum.vtTrapezoidal: return Library.LocalizedString( "CB.Trapezoidal" );
            }
            // Any enumeration value other than the four listed yields null.
            return null;
        }

        private VariableTypeEnum ToEnum( string variableTypeName )
        {
            if ( variableTypeName == Library.LocalizedString( "CB.Shoulder Left" ) ) return VariableTypeEnum.vtShoulderLeft;
            if ( variableTypeName == Library.LocalizedString( "CB.Shoulder Right" ) ) return VariableTypeEnum.vtShoulderRight;
            if ( variableTypeName == Library.LocalizedString( "CB.Shoulder Both" ) ) return VariableTypeEnum.vtShoulderBoth;
            // Any text that does not match a shoulder name, including the trapezoidal name itself,
            // maps to vtTrapezoidal.
            return VariableTypeEnum.vtTrapezoidal;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager( typeof( FuzzyLogicClassifierView ) );
            DataGridViewCellStyle SDCellStyle = new DataGridViewCellStyle();
            this.m_dataGridView = new global::System.Windows.Forms.DataGridView();
            this.Variable = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Type = new global::System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Min = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Max = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SD = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Factor = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Weight = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            ( (global::System.ComponentModel.ISupportInitialize) ( m_dataGridView ) ).BeginInit();
            this.SuspendLayout();
            // 
            // m_dataGridView
            // 
            this.m_dataGridView.AllowUserToAddRows = false;
            this.m_dataGridView.AllowUserToDeleteRows = false;
            this.m_dataGridView.ColumnHeadersHeightSizeMode = global::System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.m_dataGridView.Columns.AddRange( new global::System.Windows.Forms.DataGridViewColumn[] {
            this.Variable,
            this.Type,
            this.Min,
            this.Max,
            this.SD,
            this.Factor,
            this.Weight} );
            resources.ApplyResources( this.m_dataGridView, "m_dataGridView" );
            this.m_dataGridView.Name = "m_dataGridView";
            this.m_dataGridView.CellEndEdit += new global::System.Windows.Forms.DataGridViewCellEventHandler( this.OnDataGridViewCellEndEdit );
            this.m_dataGridView.CellValidating += new global::System.Windows.Forms.DataGridViewCellValidatingEventHandler( this.OnDataGridViewCellValidating );
            // 
            // Variable
            // 
            resources.ApplyResources( this.Variable, "Variable" );
            this.Variable.Name = "Variable";
            this.Variable.SortMode = global::System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Variable.ReadOnly = true;
            // 
            // Type
            // 
            resources.ApplyResources( this.Type, "Type" );
            this.Type.Name = "Type";
            this.Type.Resizable = global::System.Windows.Forms.DataGridViewTriState.True;
            // 
            // Min
            // 
            resources.ApplyResources( this.Min, "Min" );
            this.Min.Name = "Min";
            this.Min.Resizable = global::System.Windows.Forms.DataGridViewTriState.True;
            this.Min.SortMode = global::System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Max
            // 
            resources.ApplyResources( this.Max, "Max" );
            this.Max.Name = "Max";
            this.Max.SortMode = global::System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // SD
            // 
            SDCellStyle.BackColor = global::System.Drawing.Color.FromArgb( ( (int) ( ( (byte) ( 224 ) ) ) ), ( (int) ( ( (byte) ( 224 ) ) ) ), ( (int) ( ( (byte) ( 224 ) ) ) ) );
            this.SD.DefaultCellStyle = SDCellStyle;
            resources.ApplyResources( this.SD, "SD" );
            this.SD.Name = "SD";
            this.SD.SortMode = global::System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.SD.ReadOnly = true;
            // 
            // Factor
            // 
            resources.ApplyResources( this.Factor, "Factor" );
            this.Factor.Name = "Factor";
            this.Factor.SortMode = global::System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Weight
            // 
            resources.ApplyResources( this.Weight, "Weight" );
            this.Weight.Name = "Weight";
            this.Weight.SortMode = global::System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // FuzzyLogicClassifierView
            // 
            resources.ApplyResources( this, "$this" );
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.m_dataGridView );
            this.Name = "FuzzyLogicClassifierView";
            ( (global::System.ComponentModel.ISupportInitialize) ( m_dataGridView ) ).EndInit();
            this.ResumeLayout( false );

        }
        #endregion
    }
}
