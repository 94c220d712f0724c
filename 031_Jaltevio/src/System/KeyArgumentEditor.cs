using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Design;
using System.ComponentModel;

using Jaltevio.ObjectSets;
using Jaltevio.System.Functions;

namespace Jaltevio.System
{
    [Editor(typeof(Key))]
    public partial class KeyArgumentEditor : UserControl, IArgumentEditor
    {
        public KeyArgumentEditor()
        {
            InitializeComponent();

            // Keys start at 1. Values are cast to long when read, and a value beyond long.MaxValue
            // makes that cast throw OverflowException.
            numericUpDown.Minimum = 1;
            numericUpDown.Maximum = decimal.MaxValue;
        }

        Key m_value;
        WeakMulticastDelegate m_valueChanged;

        private void OnNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            // Editing in the box updates the value but raises no ValueChanged; only the Value
            // setter raises it.
            m_value = new Key((long)numericUpDown.Value);
        }

        #region IArgumentEditor Members

        public event EventHandler ValueChanged { add { if (m_valueChanged == null) m_valueChanged = new WeakMulticastDelegate(); m_valueChanged.Add(value); } remove { if (m_valueChanged != null) m_valueChanged.Remove(value); } }

        public object Value
        {
            get
            {
                return m_value;
            }
            set
            {
                m_value = (Key)value;

                numericUpDown.Value = m_value.Value;

                if (m_valueChanged != null) m_valueChanged.Invoke(this, EventArgs.Empty);
            }
        }

        public void SetMethod(FunctionView.Method method, int argIndex)
        {
            // The edit handler is attached here, not in the constructor, so edits before SetMethod
            // are not tracked. Each further call attaches it once more.
            numericUpDown.ValueChanged += OnNumericUpDown_ValueChanged;
        }

        #endregion
    }
}
