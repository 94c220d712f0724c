/*
 * Abstract argument editor that offers values from a subclass-supplied enumerable in a combo box
 * and can import a file through a button. The constructor calls the abstract GetEnumerable and
 * GetImportButtonTooltip, so those overrides run before the subclass's own constructor body. The
 * button opens a file dialog and passes the chosen path to Import. ValueChanged is raised whenever
 * the combo box's selected value changes.
 */
using System;
using System.Windows.Forms;
using System.Collections;

using Jaltevio.System.Functions;
using Jaltevio.Windows;

namespace Jaltevio.System
{
	public abstract partial class EnumerableArgumentEditor : UserControl, IArgumentEditor
	{
		#region Fields

		/// <summary>
		/// Width taken by the button strip, measured from the designer layout: 149 - 121 = 28.
		/// </summary>
		private int m_comboBoxWidthDecrement;
		private WeakMulticastDelegate m_valueChanged;

		/// <summary>
		/// Shared by every instance and subclass; its filter comes from whichever editor first
		/// clicks import.
		/// </summary>
		private static OpenFileDialog m_openFileDialog;

		#endregion

		#region Events

		public event EventHandler ValueChanged
		{
			add
			{
				if (m_valueChanged == null) m_valueChanged = new WeakMulticastDelegate();
				m_valueChanged.Add(value);
			}
			remove
			{
				if (m_valueChanged != null) m_valueChanged.Remove(value);
			}
		}

		#endregion

		#region Methods

		public EnumerableArgumentEditor()
		{
			InitializeComponent();

			m_comboBoxWidthDecrement = Width - m_comboBox.Width;
			m_comboBox.SelectedValueChanged += OnSelectedValueChanged;
			m_comboBox.Enumerable = GetEnumerable();
			m_toolTip.SetToolTip(m_buttonImport, GetImportButtonTooltip());
		}

		protected abstract IEnumerable GetEnumerable();

		protected abstract string GetImportButtonTooltip();

		protected abstract string GetFilesFilter();

		protected abstract void Import(string fileName);

		private void OnSelectedValueChanged(object sender, EventArgs e)
		{
			if (m_valueChanged != null) m_valueChanged.Invoke(this, EventArgs.Empty);
		}

		private void OnButtonImportClick(object sender, EventArgs e)
		{
			if (m_openFileDialog == null)
			{
				m_openFileDialog = new OpenFileDialog();
				m_openFileDialog.Filter = GetFilesFilter();
			}
			// The first Form returned by Application.Get<Form>(true) owns the dialog; Import runs
			// only on OK.
			if (m_openFileDialog.ShowDialog(Jaltevio.Library.Application.Get<Form>(true)[0]) == DialogResult.OK)
			{
				Import(m_openFileDialog.FileName);
			}
		}

		public void SetMethod(FunctionView.Method method, int argIndex)
		{
		}

		#endregion

		#region Properties

		/// <summary>
		/// Reports and toggles the button's Enabled state. Hiding gives the combo box the control's
		/// full width, and showing shrinks it back by the measured strip.
		/// </summary>
		public bool ImportButtonVisible
		{
			get
			{
				return m_buttonImport.Enabled;
			}
			set
			{
				if (value == ImportButtonVisible) return;
				m_comboBox.Width = value ? Width - m_comboBoxWidthDecrement : Width;
				m_buttonImport.Enabled = value;
			}
		}

		protected EnumerableComboBox ComboBox
		{
			get
			{
				return m_comboBox;
			}
		}

		public object Value
		{
			get
			{
				return m_comboBox.SelectedValue;
			}
			set
			{
				m_comboBox.SelectedValue = value;
			}
		}

		#endregion
	}
}
