/*
 * Stores the text in the hidden inner label, which is drawn rotated into the picture box, and
 * makes AutoSize read false and ignore assignments.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Jaltevio.Windows
{
    public partial class VerticalLabel : UserControl
    {
        [Bindable(true)]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public override string Text
        {
            // Invalidating makes OnPaint redraw the rotated bitmap with the new text.
            set { m_label.Text = value; Invalidate(); }
            get
            {
                return m_label.Text;
            }
        }

        public bool AutoSize { set { } get { return false; } }
    }
}
