using System;
using System.Windows.Forms;

using Jaltevio.System.Functions;

namespace Jaltevio.System
{
	/// <summary>
	/// The editor of the arguments that no other editor takes: a text box whose text is the value.
	/// </summary>
	public class StringArgumentEditor : TextBox, IArgumentEditor
	{
		private WeakMulticastDelegate m_valueChanged;

		public StringArgumentEditor()
		{
			TextChanged += OnTextChanged;
		}

		public event EventHandler ValueChanged
		{
			add
			{
				if (m_valueChanged == null)
					m_valueChanged = new WeakMulticastDelegate();

				m_valueChanged.Add(value);
			}
			remove
			{
				if (m_valueChanged != null)
					m_valueChanged.Remove(value);
			}
		}

		public object Value
		{
			get { return Text; }
			set { Text = (value == null) ? "" : value.ToString(); }
		}

		public void SetMethod(FunctionView.Method method, int argIndex)
		{
		}

		private void OnTextChanged(object sender, EventArgs e)
		{
			if (m_valueChanged != null)
				m_valueChanged.Invoke(this, EventArgs.Empty);
		}
	}
}
