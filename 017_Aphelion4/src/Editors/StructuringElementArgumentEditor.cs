/*
 * Edits a structuring-element argument of a function. A drop-down lists the names in
 * Application.Project.StructuringElements, a numeric box sets the chosen element's Size, and a
 * button opens a modal StructuringElementEditorWindow whose name list and selection are copied
 * back afterwards. The chosen element is held in m_value and exposed through Value, and
 * ValueChanged is raised when the selection changes or the dialog closes. SetMethod must be called
 * before the control is useful: it hooks the edit button and links the control to another
 * argument's editor, whose value switches it on or off.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Jaltevio.Images;
using Jaltevio.System;
using Jaltevio.System.Functions;
using System.Drawing;
using Jaltevio.Geometry;
using Jaltevio.Math;

namespace Aphelion4.Editors
{    
    [Jaltevio.System.Editor(typeof(IStructuringElement))]
    public class StructuringElementArgumentEditor : System.Windows.Forms.UserControl, IArgumentEditor
    {        
        private StructuringElement m_value;        
        private WeakMulticastDelegate m_valueChanged;
        private Button m_buttonStructuringElementEdit;
        /// <summary>
        /// One dialog instance per editor, reused on every edit so its lists and position persist.
        /// </summary>
        private StructuringElementEditorWindow m_seEditorWindow = new StructuringElementEditorWindow ();
        private System.Windows.Forms.ComboBox m_comboBoxSEName;
        private System.Windows.Forms.NumericUpDownEx m_numericUpDownSize;
        private System.Windows.Forms.ToolTip m_toolTipSize;
        
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public StructuringElementArgumentEditor()
        {                     
            InitializeComponent();

            this.m_comboBoxSEName.Items.Clear();

            foreach (StructuringElement se in Application.Project.StructuringElements)
            {
                this.m_comboBoxSEName.Items.Add (ExtendedPropertiesHelper.Name[se].LocalizedString);
            }

            if (Application.Project.StructuringElements.Count > 0)
            {
                // Selecting here already fires OnSENameSelectedIndexChanged, wired in
                // InitializeComponent, so m_value and the size box hold the first element once the
                // constructor ends; no ValueChanged subscribers exist yet.
                this.m_comboBoxSEName.SelectedIndex = 0;
            }
            else
            {                
                this.m_comboBoxSEName.SelectedIndex = -1;                
            }

            // Stays disabled until the linked axes-provider editor reports a value.
            this.Enabled = false;            
        }
        
        public event System.EventHandler ValueChanged 
        {
            // The handler store is created on the first subscription; removing before any add does
            // nothing.
            add
            {
                if (m_valueChanged == null)
                    m_valueChanged = new WeakMulticastDelegate();

                m_valueChanged.Add(value);    
            }

            remove
            {
                if (m_valueChanged != null)
                    m_valueChanged.Remove(value);
            }
        }

        public object Value
        {
            get
            {
                return m_value;
            }
            // A value that is not a StructuringElement throws InvalidCastException; null is
            // accepted. Neither the drop-down nor ValueChanged is updated.
            set
            {
                m_value = (StructuringElement)value;
            }
        }
                       
        /// <summary>
        /// Looks through the method's AxesProviderAttribute entries for the one whose ArgumentIndex
        /// is argIndex; if several match, the last wins. Each call adds another Click handler to
        /// the edit button, so calling it twice would open the dialog twice per click.
        /// </summary>
        public void SetMethod(Jaltevio.System.Functions.FunctionView.Method method, int argIndex)
        {
            int iAxesProviderIndex = -1;

            object[] theAttributes = method.MethodInfo.GetCustomAttributes(typeof(AxesProviderAttribute), false);

            foreach (AxesProviderAttribute attribute in theAttributes)
            {
                if (attribute.ArgumentIndex == argIndex)
                {
                    iAxesProviderIndex = attribute.AxesProviderArgumentIndex;
                }
            }

            if (iAxesProviderIndex != -1)
            {
                method.Editor(iAxesProviderIndex).ValueChanged += new EventHandler(OnAxesProviderValueChanged);
            }

            this.m_buttonStructuringElementEdit.Click += new System.EventHandler(this.OnButtonSEEdit_Click);
        }

        private void OnAxesProviderValueChanged(object sender, EventArgs e)
        {            
            object providedObject = (sender as IArgumentEditor).Value;

            
            if (providedObject is IImage)
            {
                AxisEnum axes = (providedObject as IImage).Size.Axes;

                int axesCount = ((int)axes & (int)AxisEnum.B) != 0 ? // remove RGB axis as it should not be counted
                    ((providedObject as IImage).Size.AxisCount - 1) : (providedObject as IImage).Size.AxisCount;

                if (axes != AxisEnum.XY)
                {
                    this.Enabled = false;
                }
            }            

            // A provider with no value disables this editor; any other value enables it.
            this.Enabled = providedObject != null;            
        }
        private void OnButtonSEEdit_Click (object sender, EventArgs e)
        {           
            // ShowDialog blocks until the window closes; Manual placement then makes later
            // showings use the window's current Location.
            m_seEditorWindow.ShowDialog ();
            m_seEditorWindow.StartPosition = FormStartPosition.Manual;
            
            m_comboBoxSEName.Items.Clear ();
            for (int i = 0; i < m_seEditorWindow.GetStructuringElementCombo().Items.Count; ++i)
            {
                string name = m_seEditorWindow.GetStructuringElementCombo().GetItemText(
                    m_seEditorWindow.GetStructuringElementCombo().Items[i]);                
                m_comboBoxSEName.Items.Add(name);
            }            
            // Mirrors the dialog's selection, so elements created or deleted there are reflected
            // here; an index of -1 leaves m_value null and resets the dialog's view.
            m_comboBoxSEName.SelectedIndex = m_seEditorWindow.GetStructuringElementCombo().SelectedIndex;

            if (m_comboBoxSEName.SelectedIndex >= 0) 
            {
                m_value = m_seEditorWindow.GetSEFromName(m_comboBoxSEName.Text);
            }
            else 
            {
                m_value = null;
                m_seEditorWindow.CreateNewSEView ();                                               
            }

            if (m_valueChanged != null) m_valueChanged.Invoke(this, EventArgs.Empty);
        }

        private void OnSENameSelectedIndexChanged (object sender, EventArgs e)
        {
            // Keeps the dialog's selection in step so the next edit opens on the same element.
            m_seEditorWindow.GetStructuringElementCombo().SelectedIndex = m_comboBoxSEName.SelectedIndex;

            if (m_comboBoxSEName.SelectedIndex >= 0) 
            {
                m_value = m_seEditorWindow.GetSEFromName(m_comboBoxSEName.Text);
                m_seEditorWindow.ShowStructuringElement (m_value);
                // Setting the size box fires OnNumericUpDownSize_ValueChanged, which writes the
                // same size back to m_value.
                m_numericUpDownSize.Value = (decimal)m_value.Size;                               
            }
            else 
            {
                m_value = null;
                m_seEditorWindow.CreateNewSEView ();                                               
            }

            if (m_valueChanged != null) m_valueChanged.Invoke(this, EventArgs.Empty);
        }

        private void OnNumericUpDownSize_ValueChanged(object sender, EventArgs e)
        {
            // Writes directly into the element held in m_value and does not raise ValueChanged;
            // with nothing selected the value is ignored.
            if (m_value != null) m_value.Size = (int)m_numericUpDownSize.Value;
        }          

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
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
            this.components = new System.ComponentModel.Container();
            this.m_buttonStructuringElementEdit = new System.Windows.Forms.Button();
            this.m_comboBoxSEName = new System.Windows.Forms.ComboBox();
            this.m_numericUpDownSize = new System.Windows.Forms.NumericUpDownEx();
            this.m_toolTipSize = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.m_numericUpDownSize)).BeginInit();
            this.SuspendLayout();
            // 
            // m_buttonStructuringElementEdit
            // 
            this.m_buttonStructuringElementEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));			
            this.m_buttonStructuringElementEdit.Image = global::Aphelion4.Properties.Resources.edit;
            this.m_buttonStructuringElementEdit.Location = new System.Drawing.Point(146, 0);
            this.m_buttonStructuringElementEdit.Name = "m_buttonStructuringElementEdit";
            this.m_buttonStructuringElementEdit.Size = new System.Drawing.Size(25, 23);
            this.m_buttonStructuringElementEdit.TabIndex = 0;
            this.m_buttonStructuringElementEdit.UseVisualStyleBackColor = true;
            // 
            // m_comboBoxSEName
            // 
            this.m_comboBoxSEName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));            
            this.m_comboBoxSEName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_comboBoxSEName.DropDownWidth = 141;
            this.m_comboBoxSEName.FormattingEnabled = true;
            this.m_comboBoxSEName.Location = new System.Drawing.Point(0, 1);
            this.m_comboBoxSEName.Name = "m_comboBoxSEName";
            this.m_comboBoxSEName.Size = new System.Drawing.Size(146, 21);
            this.m_comboBoxSEName.TabIndex = 20;
            this.m_comboBoxSEName.SelectedIndexChanged += new System.EventHandler(this.OnSENameSelectedIndexChanged);
            // 
            // m_numericUpDownSize
            // 
            this.m_numericUpDownSize.Location = new System.Drawing.Point(0, 25);
            this.m_numericUpDownSize.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.m_numericUpDownSize.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_numericUpDownSize.Name = "m_numericUpDownSize";
            this.m_numericUpDownSize.Size = new System.Drawing.Size(53, 20);
            this.m_numericUpDownSize.TabIndex = 21;
            this.m_toolTipSize.SetToolTip(this.m_numericUpDownSize, "Number of Iterations");
            this.m_numericUpDownSize.Value = new decimal(new int[] {1, 0, 0, 0});
            this.m_numericUpDownSize.ValueChanged += new System.EventHandler(this.OnNumericUpDownSize_ValueChanged);
            // 
            // StructuringElementArgumentEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_numericUpDownSize);
            this.Controls.Add(this.m_comboBoxSEName);
            this.Controls.Add(this.m_buttonStructuringElementEdit);
            this.Name = "StructuringElementArgumentEditor";
            this.Size = new System.Drawing.Size(170, 48);
            ((System.ComponentModel.ISupportInitialize)(this.m_numericUpDownSize)).EndInit();
            this.ResumeLayout(false);

        }      
        #endregion
    }    
}
