/*
 * Carries the argument editor whose value changed; the editor is set once at construction and
 * exposed read-only.
 */
using System.Windows.Forms;

namespace Jaltevio.System.Functions
{
	public class ArgumentEditorValueChangedEventArgs
	{
		private IArgumentEditor       m_editor;

		public IArgumentEditor Editor
		{
			get
			{
				return m_editor;
			}
		}

		public ArgumentEditorValueChangedEventArgs(IArgumentEditor editor)
        {
			m_editor = editor;
		}
	}
}
