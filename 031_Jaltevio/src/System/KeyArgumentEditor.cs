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

            // Keys start at 1. Values are cast to long when read, so the box stops at long.MaxValue.
            numericUpDown.Minimum = 1;
            numericUpDown.Maximum = long.MaxValue;
        }

        Key m_value;
        WeakMulticastDelegate m_valueChanged;
        bool m_settingValue;

        private void OnNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            // Editing in the box updates the value and raises ValueChanged; changes made by the
            // Value setter are raised by the setter itself.
            if (m_settingValue) return;
            m_value = new Key((long)numericUpDown.Value);
            if (m_valueChanged != null) m_valueChanged.Invoke(this, EventArgs.Empty);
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

                m_settingValue = true;
                try { numericUpDown.Value = m_value.Value; }
                finally { m_settingValue = false; }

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
