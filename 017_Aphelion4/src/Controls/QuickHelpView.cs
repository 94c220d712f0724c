using System.Windows.Forms;

namespace Aphelion4.Controls
{
	/// <summary>
	/// Quick help panel of an activity: shows its help text (RTF) read-only. The context names
	/// the help topic the text belongs to ("Editing", "Developer", "Python", ...).
	/// </summary>
	public class QuickHelpView : UserControl
	{
		private RichTextBox m_richTextBox = new RichTextBox();
		private string m_context;

		public QuickHelpView(string rtf, string context)
		{
			Text = Jaltevio.Library.LocalizedString("QuickHelpView.Quick Help");
			m_richTextBox.ReadOnly = true;
			m_richTextBox.BorderStyle = BorderStyle.None;
			m_richTextBox.Dock = DockStyle.Fill;
			Controls.Add(m_richTextBox);
			Rtf = rtf;
			m_context = context;
		}

		/// <summary>
		/// The help text; a null or empty one leaves the panel empty.
		/// </summary>
		public string Rtf
		{
			get { return m_richTextBox.Rtf; }
			set
			{
				if (string.IsNullOrEmpty(value))
					m_richTextBox.Clear();
				else
					m_richTextBox.Rtf = value;
			}
		}

		public string Context
		{
			get { return m_context; }
			set { m_context = value; }
		}
	}
}
