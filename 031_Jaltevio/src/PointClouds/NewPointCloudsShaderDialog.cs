/*
 * Collects a name for a new point-cloud shader and an optional shader to copy from. OK is enabled
 * only when the name is non-empty and matches no shader's localized name in the collection; the
 * check runs on every edit and once before the dialog shows.
 */
using System;
using System.Windows.Forms;

namespace Jaltevio.PointClouds
{
	public partial class NewPointCloudsShaderDialog : Form
	{
		IPointCloudsShaderCollection m_shaders;

		public string ShaderName { get { return m_textBoxName.Text; } }

		public IPointCloudsShader CopyFrom { get { return m_comboBoxCopyFrom.SelectedValue as IPointCloudsShader; } }

		/// <summary>
		/// Hides Form.ShowDialog, so the initial check runs only when called through this type.
		/// </summary>
		public new DialogResult ShowDialog(IWin32Window owner)
		{
			OnTextBoxNameTextChanged(null, null);
			return base.ShowDialog(owner);
		}

		public NewPointCloudsShaderDialog(IPointCloudsShaderCollection shaders)
		{
			InitializeComponent();

			m_shaders = shaders;
			m_comboBoxCopyFrom.Enumerable = m_shaders;
		}

		private void OnTextBoxNameTextChanged(object sender, EventArgs e)
		{
			if (string.IsNullOrEmpty(m_textBoxName.Text))
			{
				m_buttonOK.Enabled = false;
				// An empty message clears the error icon; an empty name just disables OK.
				m_errorProvider.SetError(m_textBoxName, "");
			}
			else
			{
				// check if the name is already used
				if (m_shaders != null)
				{
					foreach (IPointCloudsShader shader in m_shaders)
					{
						// Exact, case-sensitive comparison against each shader's localized name.
						if (Jaltevio.System.ExtendedPropertiesHelper.Name[shader].LocalizedString == m_textBoxName.Text)
						{
							m_buttonOK.Enabled = false;
							m_errorProvider.SetError(m_textBoxName, Library.LocalizedString("NewPointCloudsShaderDialog.Name already used"));
							return;
						}
					}
				}
				m_buttonOK.Enabled = true;
				m_errorProvider.SetError(m_textBoxName, "");
			}
		}
	}
}
