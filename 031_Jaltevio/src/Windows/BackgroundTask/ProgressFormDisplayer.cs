/*
 * Shows the shared progress form over a parent form for the length of a using block. The parent's
 * UseWaitCursor and Enabled properties are handed to PropertyRestore objects for that time. Nested
 * displayers reuse the existing form, and only the displayer that created the form closes it.
 */
using System;
using System.Windows.Forms;
using Jaltevio.System;

namespace Jaltevio.Windows.BackgroundTask
{
	public class ProgressFormDisplayer : IDisposable
	{
		PropertyRestore m_useWaitCursorPropRestore;
		PropertyRestore m_formEnabledPropRestore;

		public ProgressFormDisplayer(Form parentForm, string message)
			: this(parentForm, message, null)
		{}

		private bool m_isMainDisplayer = false;
		public ProgressFormDisplayer(Form parentForm, string message, AsyncInteractions asyncInteractions)
		{
			if (ProgressForm.Instance == null )
			{
				m_isMainDisplayer = true;
				ProgressForm.Instance = new ProgressForm(asyncInteractions);

				ProgressForm.Instance.Show(parentForm);

				// Centres the form over the parent: with the parent at X 100 and width 800, and a
				// form width of 300, X is 100 + (800 - 300) / 2 = 350.
				ProgressForm.Instance.Location = new global::System.Drawing.Point(
																					parentForm.Location.X + (parentForm.Size.Width - ProgressForm.Instance.Size.Width) / 2,
																					parentForm.Location.Y + (parentForm.Size.Height - ProgressForm.Instance.Size.Height) / 2
																				);
			}

			m_useWaitCursorPropRestore = new PropertyRestore(parentForm, "UseWaitCursor", true);
			m_formEnabledPropRestore = new PropertyRestore(parentForm, "Enabled", false);

			ProgressForm.Instance.Message = message;
		}

		#region IDisposable Members

		public void Dispose()
		{
             m_formEnabledPropRestore.Dispose();
		     m_useWaitCursorPropRestore.Dispose();
			
			if (m_isMainDisplayer)
			{
				ProgressForm.Instance.Close();
				ProgressForm.Instance = null;
			}
		}
		#endregion
	}
}
