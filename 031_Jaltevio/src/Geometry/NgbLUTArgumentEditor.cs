/*
 * Lets a user pick a neighbourhood lookup table as a method argument, using two enum combo boxes:
 * one for the table and one for the neighbourhood graph. SetMethod finds the argument that
 * supplies the axes and subscribes to its editor, so each change there sets the dimension. A new
 * dimension refills both boxes, whose item filters read the dimension and any allowed-value list.
 * A change in either box builds a new NgbLUT from both selections, or null if either is
 * unselected, and stores it through Value, which raises ValueChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Jaltevio.System;
using Jaltevio.System.Functions;


namespace Jaltevio.Geometry
{
    [Jaltevio.System.EditorAttribute(typeof(INgbLUT))]
    public class NgbLUTArgumentEditor : UserControl, IArgumentEditor
    {
        /// <summary>
        /// Current edited value; null whenever either combo box has no selection.
        /// </summary>
        private INgbLUT m_value;
        /// <summary>
        /// Starts at 0, so both item filters return null for every item until an axes editor
        /// reports a dimension.
        /// </summary>
        private int m_dimension = 0;
        /// <summary>
        /// Null means every LUT value is allowed; filled only when an EnumAttribute targets this
        /// argument.
        /// </summary>
        private List<int> m_allowedValues;
        /// <summary>
        /// Created on the first subscription, so raising the event checks it for null first.
        /// </summary>
        private WeakMulticastDelegate m_valueChanged;
        private EnumComboBox m_comboBoxLUT;
        private EnumComboBox m_comboBoxGraph;
        private IContainer components = null;

        public event EventHandler ValueChanged
        {
            add
            {
                if (m_valueChanged == null) m_valueChanged = new WeakMulticastDelegate();
                m_valueChanged.Add(value);
            }
            remove { if (m_valueChanged != null) m_valueChanged.Remove(value); }
        }

        public object Value
        {
            get { return m_value; }
            set
            {
                // Reference comparison against the stored value; repeated assignments stop here
                // without raising ValueChanged.
                if (value == Value) return;
                m_value = (INgbLUT)value;
                if (m_value != null)
                {
                }
                else
                {
                    // m_value is already null here, so if clearing a selection re-enters this
                    // setter through OnSelectedIndexValueChanged, the null assignment stops at the
                    // equality check.
                    m_comboBoxGraph.SelectedIndex = -1;
                    m_comboBoxLUT.SelectedIndex = -1;
                }

                if (m_valueChanged != null) m_valueChanged.Invoke(this, EventArgs.Empty);
            }
        }

        public void SetMethod(FunctionView.Method method, int argIndex)
        {
            // hook up listener to axes provider argument changes
            var attributes = method.MethodInfo.GetCustomAttributes(typeof(AxesProviderAttribute), false);
            // Stays -1 when no argument qualifies, and then no axes listener is attached.
            int axesProviderArgIndex = -1;
            if (attributes.Length > 0)
            {
                axesProviderArgIndex = (attributes[0] as AxesProviderAttribute).AxesProviderArgumentIndex;
            }
            else
            {
                // Fallback without the attribute: the first parameter deriving from IImage,
                // IAttribute or IObjectSet, in that parameter order, becomes the axes provider.
                for (int i = 0; i < method.Parameters.Length; i++)
                {
                    Type t = method.Parameters[i].ParameterType;
                    if (Jaltevio.System.Helper.IsDerivedFrom(t, typeof(Jaltevio.Images.IImage)))
                    {
                        axesProviderArgIndex = i;
                        break;
                    }
                    if (Jaltevio.System.Helper.IsDerivedFrom(t, typeof(Jaltevio.ObjectSets.IAttribute)))
                    {
                        axesProviderArgIndex = i;
                        break;
                    }
                    if (Jaltevio.System.Helper.IsDerivedFrom(t, typeof(Jaltevio.ObjectSets.IObjectSet)))
                    {
                        axesProviderArgIndex = i;
                        break;
                    }
                }
            }
            if (axesProviderArgIndex >= 0)
            {
                method.Editor(axesProviderArgIndex).ValueChanged += OnAxesChanged;
            }

            // Check for custom allowed values for this enum
            attributes = method.MethodInfo.GetCustomAttributes(typeof(EnumAttribute), false);
            if (attributes.Length > 0)
            {
                foreach (EnumAttribute current in attributes)
                {
                    // Only the first EnumAttribute whose ArgumentIndex matches this argument is
                    // used.
                    if (current.ArgumentIndex == argIndex)
                    {
                        m_allowedValues = new List<int>();
                        foreach (int v in current.AllowedValues)
                        {
                            m_allowedValues.Add(v);
                        }
                        break;
                    }
                }
            }
        }


        public NgbLUTArgumentEditor()
        {
            InitializeComponent();
            // Returns text only for graphs whose dimension bits match m_dimension; e.g. with
            // m_dimension 3, a Dimension2 graph gets null and a Dimension3 graph gets its enum
            // text.
            m_comboBoxGraph.GetItemString = delegate(object item)
            {
                if(m_dimension == 2)
                    return ((PredefinedNgbGraphEnum)item & PredefinedNgbGraphEnum.DimensionMask) == PredefinedNgbGraphEnum.Dimension2 ? new EnumArgumentEditor.Item(item).ToString() : null;
                else if (m_dimension == 3)
                    return ((PredefinedNgbGraphEnum)item & PredefinedNgbGraphEnum.DimensionMask) == PredefinedNgbGraphEnum.Dimension3 ? new EnumArgumentEditor.Item(item).ToString() : null;
                else
                    return null;
            };
            m_comboBoxLUT.GetItemString = delegate(object item)
            {
                // LUT entries get text only in two dimensions, and then only if they are in the
                // allowed list when one exists.
                if (m_dimension != 2) return null;                
                if (m_allowedValues != null && !m_allowedValues.Contains(Convert.ToInt32(item))) return null;
                return new EnumArgumentEditor.Item(item).ToString();
            };
            m_comboBoxLUT.SelectedIndexChanged += OnSelectedIndexValueChanged;
            m_comboBoxGraph.SelectedIndexChanged += OnSelectedIndexValueChanged;
        }

        private void OnSelectedIndexValueChanged(object sender, EventArgs e)
        {
            // Both boxes must have a selection before a lookup table can be built.
            if (m_comboBoxLUT.SelectedValue != null && m_comboBoxGraph.SelectedValue != null)
            {
                Value = new NgbLUT(
                    (PredefinedNgbLUTEnum)m_comboBoxLUT.SelectedValue,
                    (PredefinedNgbGraphEnum)m_comboBoxGraph.SelectedValue);
            }
            else
            {
                Value = null;
            }
        }

        private void OnAxesChanged(object sender, EventArgs e)
        {
            // The dimension is derived from the value of the axes editor that raised the event.
            Dimension = DimensionDependentEnumArgumentEditorBase.GetDimension((sender as IArgumentEditor).Value);
        }

        private int Dimension
        {
            set
            {
                // An unchanged dimension skips refilling the boxes.
                if (value == m_dimension) return;
                m_dimension = value;
                UpdateComboBoxes();
            }
        }

        private void UpdateComboBoxes()
        {
            // Type is set to null before each enum type is assigned again, so the later
            // assignments are not a repeat of the current type.
            m_comboBoxGraph.Type = m_comboBoxLUT.Type = null;
            m_comboBoxGraph.Type = typeof (PredefinedNgbGraphEnum);
            m_comboBoxLUT.Type = typeof (PredefinedNgbLUTEnum);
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
            m_comboBoxLUT = new EnumComboBox();
            m_comboBoxGraph = new EnumComboBox();
            SuspendLayout();
            // 
            // m_comboBoxLUT
            // 
            m_comboBoxLUT.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            m_comboBoxLUT.DropDownStyle = ComboBoxStyle.DropDownList;
            m_comboBoxLUT.FormattingEnabled = true;
            m_comboBoxLUT.Location = new Point(0, 0);
            m_comboBoxLUT.Name = "m_comboBoxLUT";
            m_comboBoxLUT.Size = new Size(143, 21);
            m_comboBoxLUT.TabIndex = 0;
            // 
            // m_comboBoxGraph
            // 
            m_comboBoxGraph.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            m_comboBoxGraph.DropDownStyle = ComboBoxStyle.DropDownList;
            m_comboBoxGraph.FormattingEnabled = true;
            m_comboBoxGraph.Location = new Point(0, 24);
            m_comboBoxGraph.Name = "m_comboBoxGraph";
            m_comboBoxGraph.Size = new Size(118, 21);
            m_comboBoxGraph.TabIndex = 1;
            // 
            // NgbLUTArgumentEditor
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(m_comboBoxGraph);
            Controls.Add(m_comboBoxLUT);
            Name = "NgbLUTArgumentEditor";
            Size = new Size(144, 47);
            ResumeLayout(false);
        }
    }
}
