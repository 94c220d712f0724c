/*
 * Edits a double array as semicolon-separated text. The designer's text box is removed in the
 * constructor, and on first paint a fresh copy is added with Validated hooked. Validated raises
 * ValueChanged through a weak multicast delegate. Value parses the text into an array and joins an
 * array back into text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Drawing;

namespace Jaltevio.System
{
    [Editor(typeof(double[]))]
    public partial class NumberArrayArgumentEditor : UserControl, Functions.IArgumentEditor
    {
        public NumberArrayArgumentEditor()
        {
            InitializeComponent();
            // Until the first paint, m_textBox still refers to this removed box; Value reads and
            // writes it, and OnPaint copies its Text over.
            Controls.Remove(m_textBox);
        }

        #region IArgumentEditor Members

        public event EventHandler ValueChanged { add { if (m_valueChanged == null) m_valueChanged = new WeakMulticastDelegate(); m_valueChanged.Add(value); } remove { if (m_valueChanged != null) m_valueChanged.Remove(value); } }
        WeakMulticastDelegate m_valueChanged;

        public object Value
        {
            get
            {
                // Empty or whitespace-only text gives an empty array; "1;2.5" gives {1, 2.5}.
                // double.Parse uses the current culture and throws on an empty piece such as in
                // "1;;2".
                return String.IsNullOrWhiteSpace(m_textBox.Text) ? 
                    new double[0] :
                    m_textBox.Text.Split(';').Select(s => double.Parse(s)).ToArray();
            }
            set
            {
                // null gives empty text; the numbers are written with their default formatting.
                m_textBox.Text = value == null ?
                    "" :
                    String.Join(";", (double[])value);
            }
        }

        public void SetMethod(Functions.FunctionView.Method method, int argIndex)
        {
        }

        #endregion

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Runs only once, while the box is not yet among Controls.
            if (!this.Controls.Contains(m_textBox))
            {
                var tb = new TextBox();

                tb.Anchor = m_textBox.Anchor;
                tb.Location = m_textBox.Location;
                tb.Margin = m_textBox.Margin;
                tb.Name = m_textBox.Name;
                tb.Size = m_textBox.Size;
                tb.TabIndex = m_textBox.TabIndex;
                tb.Text = m_textBox.Text;

                // Only leaving an edited box raises ValueChanged; setting Value does not.
                tb.Validated += OnTextBoxValidated;

                m_textBox = tb;

                this.Controls.Add(m_textBox);
            }
        }

        private void OnTextBoxValidated(object sender, EventArgs e)
        {
            if (m_valueChanged != null) m_valueChanged.Invoke(this, EventArgs.Empty);
        }

        private void OnButtonEditClick(object sender, EventArgs e)
        {

        }
    }
}
