using System.Windows.Forms;

namespace Aphelion4.Controls
{
    /// <summary>
    /// The quick help of an activity: a read-only rich text shown beside its views.
    /// </summary>
    public class QuickHelpView : UserControl
    {
        private RichTextBox m_richTextBox;
        private string m_context;

        /// <param name="rtf">The help text, in RTF or plain text.</param>
        /// <param name="context">The activity (help context) the text belongs to; null when none.</param>
        public QuickHelpView(string rtf, string context)
        {
            m_richTextBox = new RichTextBox();
            m_richTextBox.Dock = DockStyle.Fill;
            m_richTextBox.ReadOnly = true;
            m_richTextBox.BorderStyle = BorderStyle.None;
            Controls.Add(m_richTextBox);
            m_context = context;
            Rtf = rtf;
        }

        /// <summary>
        /// The help text shown. A text that is not RTF is shown as plain text.
        /// </summary>
        public string Rtf
        {
            get { return m_richTextBox.Rtf; }
            set
            {
                if (value != null && value.StartsWith(@"{\rtf"))
                    m_richTextBox.Rtf = value;
                else
                    m_richTextBox.Text = value ?? "";
            }
        }

        /// <summary>
        /// The activity (help context) the text shown belongs to; empty for a function's help.
        /// </summary>
        public string Context
        {
            get { return m_context; }
            set { m_context = value; }
        }
    }
}
